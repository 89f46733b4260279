// Stand-in for the AppLovin SDK, not the SDK: a rewarded video loaded and shown in memory. Its
// events reach the game, on later frames, as strings sent to the listener object by SendMessage.
using System;
using UnityEngine;

public static class AppLovin
{
    public static string listenerName;
    public static bool rewardedReady;

    public static void InitializeSdk()
    {
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        listenerName = gameObjectName;
    }

    public static void LoadRewardedInterstitial()
    {
        Engine.Post(() => rewardedReady = true);
    }

    public static bool IsIncentInterstitialReady()
    {
        return rewardedReady;
    }

    /// <summary>
    /// The video pays its reward, then is hidden.
    /// </summary>
    public static void ShowRewardedInterstitial()
    {
        if (!rewardedReady)
        {
            return;
        }
        rewardedReady = false;
        Console.WriteLine("AppLovin: rewarded video on screen");
        Engine.Post(() =>
        {
            Send("REWARDAPPROVEDINFO");
            Engine.Post(() => Send("HIDDENREWARDED"));
        });
    }

    public static void ShowInterstitial()
    {
        Console.WriteLine("AppLovin: interstitial on screen");
    }

    static void Send(string ev)
    {
        GameObject.Find(listenerName).SendMessage("onAppLovinEventReceived", ev);
    }
}
