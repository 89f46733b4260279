using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using AdColony;
using Area730.Notifications;
using FyberPlugin;
using GoogleMobileAds.Api;
using StartApp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene and the stand-ins are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the game as the host does, on a clean scene, and plays the player's commands. What the
/// game and the stand-ins print is kept in Output.
/// </summary>
static class Play
{
    static readonly StringWriter output = new StringWriter();

    static Play()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "clicker-tests-PlayerPrefs.txt");
        Console.SetOut(output);
    }

    public static string Output
    {
        get { return output.ToString(); }
    }

    public static string Screen
    {
        get { return MainScene.Display(); }
    }

    /// <summary>
    /// A new launch, from clean saves or from those of the launch before. Without the first second,
    /// no frame has run and no network has loaded an ad.
    /// </summary>
    public static void Launch(bool keepSaves = false, bool firstSecond = true)
    {
        if (keepSaves)
        {
            PlayerPrefs.Save();
        }
        else
        {
            File.Delete(PlayerPrefs.path);
        }
        PlayerPrefs.values = null;
        Engine.Reset();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Debug.unityLogger.logEnabled = true;
        UnityEngine.Random.generator = new System.Random();
        RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
        AppLovin.rewardedReady = false;
        foreach (FieldInfo callback in new[] { typeof(Ads), typeof(FyberCallback), typeof(IronSourceEvents) }.SelectMany(t => t.GetFields()))
        {
            callback.SetValue(null, null);
        }
        Fyber.earnedCoins = 0;
        IronSource.earnedCredits = 0;
        StartAppWrapper.initialized = false;
        StartAppWrapper.returnAds = true;
        AndroidNotifications.scheduled.Clear();
        AdManager_H.Instance = null;
        UiManager_O.Instance = null;
        SoundMan.Instance = null;
        TutorialsManag_G.showTut = false;
        typeof(Notif_G).GetProperty("Instance").SetValue(null, null);
        ((ConcurrentQueue<string>)typeof(ToastManager_r).GetField("messages", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        output.GetStringBuilder().Clear();

        MainScene.Build();
        Engine.StartScene();
        if (firstSecond)
        {
            Run(1);
        }
    }

    /// <summary>
    /// A command as the host takes it, then a second of frames.
    /// </summary>
    public static void Tap(string line)
    {
        MainScene.Command(line);
        Run(1);
    }

    public static void Run(float seconds)
    {
        MainScene.Run(seconds);
        Assert.DoesNotContain("Exception", Output);
    }

    /// <summary>
    /// The toast that the command brings up, once the toasts before it are gone; null if none.
    /// </summary>
    public static string Toast(string line)
    {
        Run(2);
        Tap(line);
        Text toast = Object("ToastText").GetComponent<Text>();
        return toast.gameObject.activeSelf ? toast.text : null;
    }

    /// <summary>
    /// The object of that name, active or not.
    /// </summary>
    public static GameObject Object(string name)
    {
        return Engine.objects.First(o => o.name == name);
    }

    public static string[] Lines(string part)
    {
        return Output.Split('\n').Select(l => l.TrimEnd()).Where(l => l.Contains(part)).ToArray();
    }

    /// <summary>
    /// Sets when RateScr_T started counting, under its own key.
    /// </summary>
    public static void RateTimeAgo(double days)
    {
        string key = (string)typeof(RateScr_T).GetField("TimeToRateStr", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(Object("Rate").GetComponent<RateScr_T>());
        PlayerPrefs.SetString(key, DateTime.Now.AddDays(-days).ToBinary().ToString());
    }
}

class FixedRandom : System.Random
{
    readonly int value;

    public FixedRandom(int value)
    {
        this.value = value;
    }

    public override int Next(int minValue, int maxValue)
    {
        return value;
    }
}
