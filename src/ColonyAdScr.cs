/*
 * Wraps AdColony for one interstitial zone: the constructor configures the SDK in portrait,
 * requests an ad and subscribes to the static Ads events. A loaded ad is held in colonyAd until it
 * opens, and then the next request goes out. ShowVideo shows the held ad, and every close invokes
 * rewarded.
 */
using AdColony;
using System.Collections.Generic;
using UnityEngine;

public class ColonyAdScr
{
    const string colonyAppId = "YOUR_ADCOLONY_APP_ID";
    const string colonyZoneId = "YOUR_ADCOLONY_ZONE_ID";

    private string[] zoneIdColony;

    InterstitialAd colonyAd;

    bool itIsVideoOffer;

    /// <summary>
    /// Invoked by ColonyEndVideo on each close of a shown ad; AdManager_H subscribes
    /// VideoRewardFunction here.
    /// </summary>
    public rewardedDelFunc rewarded;

    public ColonyAdScr()
    {

        Ads.OnConfigurationCompleted += (List<Zone> obj) =>
        {
            Debug.Log("Colony Configyre");
        };
        
        Ads.OnRequestInterstitialFailed += () => Debug.Log("Failed load colony");
        
        var colonyOption = new AppOptions();
        colonyOption.AdOrientation = AdOrientationType.AdColonyOrientationPortrait;

        // Passes the device identifier to AdColony as the user id.
        colonyOption.UserId = SystemInfo.deviceUniqueIdentifier;

        zoneIdColony = new string[] { colonyZoneId};

        Ads.Configure(colonyAppId, colonyOption,zoneIdColony);

        Ads.RequestInterstitialAd(zoneIdColony[0]);

        Ads.OnRequestInterstitial += ColonyAdRequestInterstital;
        Ads.OnClosed += ColonyEndVideo;
        Ads.OnOpened += ColonyOpen;

    }

    ~ColonyAdScr()
    {
        Ads.OnRequestInterstitial -= ColonyAdRequestInterstital;
        Ads.OnClosed -= ColonyEndVideo;
        Ads.OnOpened -= ColonyOpen;
    }

    public void ColonyAdRequestInterstital(InterstitialAd ad)
    {
        Debug.Log("Colony Request");
        colonyAd = ad;
    }

    public void ColonyEndVideo(InterstitialAd ad)
    {
        rewarded();
    }

    public void ColonyOnRewardedGrant(string zoneId, bool success, string name, int amount)
    {
        if (success)
        {
           
        }
    }

    public void ColonyOpen(InterstitialAd ad)
    {
        // Clearing colonyAd on open makes ShowVideo return false until the new request reports a
        // loaded ad.
        colonyAd = null;
        Ads.RequestInterstitialAd(zoneIdColony[0]);
    }



    public bool ShowVideo()
    {
        if(colonyAd==null)
        {
            return false;
        }
        else
        {
            Ads.ShowAd(colonyAd);
            return true;
        }
    }


    public delegate void rewardedDelFunc();
}
