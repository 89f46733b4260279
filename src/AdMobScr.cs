/*
 * Wraps Google Mobile Ads: the constructor initializes the SDK and starts loading a bottom banner,
 * an interstitial and the rewarded video. The interstitial and the video are loaded again whenever
 * one is closed, so the next show can find a fresh ad, and a rewarded view calls the rewarded
 * delegate.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class AdMobScr
{
    private BannerView banner;
    private InterstitialAd interst;
    private RewardBasedVideoAd video;

    public rewardedDelFunc rewarded;

    const string appId = "YOUR_ADMOB_APP_ID";
    const string bannerId = "YOUR_ADMOB_BANNER_UNIT_ID";
    const string interstId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    const string videoId = "YOUR_ADMOB_REWARDED_UNIT_ID";

    public AdMobScr()
    {
        MobileAds.Initialize(appId);

        banner = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);

        banner.OnAdFailedToLoad += Banner_OnAdFailedToLoad;

        banner.LoadAd(CreateRequest());

        interst = new InterstitialAd(interstId);

        interst.LoadAd(CreateRequest());

        interst.OnAdClosed += Interst_OnAdClosed;

        // RewardBasedVideoAd.Instance is a shared singleton, so these events and loads belong to
        // one object for the whole app.
        video = RewardBasedVideoAd.Instance;

        video.LoadAd(CreateRequest(), videoId);

        video.OnAdClosed += Video_OnAdClosed;
        video.OnAdRewarded += Video_OnAdRewarded;
        video.OnAdFailedToLoad += Video_OnAdFailedToLoad;
    }

    private void Interst_OnAdClosed(object sender, System.EventArgs e)
    {
        interst.LoadAd(CreateRequest());
    }

    private void Banner_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        Debug.Log("FAILED ADMOB BANNER"+e.Message);
    }

    private void Video_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        Debug.Log("FAILED ADMOB " + e.Message);
    }

    private void Video_OnAdRewarded(object sender, Reward e)
    {
        // Needs a subscriber; AdManager_H attaches AdMobReward, which only sets a flag.
        rewarded();
    }

    private void Video_OnAdClosed(object sender, System.EventArgs e)
    {
        video.LoadAd(CreateRequest(), videoId);
    }

    public void ShowBanner()
    {
        Debug.Log("Banner show "+banner);
        if (banner != null)
        {
            banner.Show();
        }
    }
    public void HideBanner()
    {

        if (banner != null)
        {
            banner.Hide();
        }
    }

    /// <summary>
    /// Does nothing if no interstitial has finished loading.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interst.IsLoaded())
        {
            interst.Show();
        }
    }

    /// <summary>
    /// Returns false at once when no video is loaded, letting AdManager_H.ShowAllVideo move on to
    /// the next provider.
    /// </summary>
    public bool ShowVideo()
    {
        if(video.IsLoaded())
        {
            video.Show();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds an empty request with no targeting or test-device settings.
    /// </summary>
    AdRequest CreateRequest()
    {
        return new AdRequest.Builder().Build();
    }
    public delegate void rewardedDelFunc();
}
