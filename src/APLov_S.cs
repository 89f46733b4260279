/*
 * Wraps the AppLovin rewarded interstitial: it loads an ad when constructed, reports a granted
 * reward through rewarded, and loads again after the ad is hidden or after a first failed load.
 * Event strings reach ApplovinEvent through ApLovList_S, whose ap field AdManager_H sets.
 */
using System;
using UnityEngine;

public class APLov_S
{
    public rewardedDelFunc rewarded;

    /// <summary>
    /// Limits the reload after a failed load to one try per instance, since nothing clears it.
    /// </summary>
    bool wasTryLoad;
    public APLov_S()
    {
        AppLovin.InitializeSdk();
        AppLovin.LoadRewardedInterstitial();
        AppLovin.SetUnityAdListener("AplOvEventListener");
    }

    public void ApplovinEvent(string ev)
    {           
        Debug.Log("Applovin event end");   
        Debug.Log(ev);

        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            rewarded();
        }
        else if(ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }

        if (ev.Contains("LOADREWARDEDFAILED"))
        {
            if (!wasTryLoad)
            {
                AppLovin.LoadRewardedInterstitial();
                wasTryLoad = true;
            }
        }

    }

    public bool ShowVideo()
    {
        if(AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            return true;
        }
        return false;
    }

    public void ShowInterstitial()
    {
        AppLovin.ShowInterstitial();
    }

    public delegate void rewardedDelFunc();
}
