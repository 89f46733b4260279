/*
 * Starts Fyber with user notifications off, requests one offer wall and one rewarded video, and
 * turns finished ads into rewards. A video closed as CLOSE_FINISHED calls rewarded. A finished
 * offer wall triggers a virtual-currency request, and a positive delta from it goes to
 * rewardedOfferFunc as clicks. Each finished ad is requested again so the next show can find one.
 */
using FyberPlugin;
using UnityEngine;

/// <summary>
/// Wrapper for Fyber with one offer wall and one rewarded video. Their availability arrives through
/// the static FyberCallback events and is cached in offerWallAd and fyberVideo.
/// </summary>
public class FyberMScr
{
    private OfferWallRequester offerWallRequester;
    private RewardedVideoRequester fyberVideoRequester;


    /// <summary>
    /// Set by OnAdAvailable and cleared by OnAdNotAvailable or after being started; null means
    /// there is nothing to show.
    /// </summary>
    private Ad fyberVideo;
    private Ad offerWallAd;

    private VirtualCurrencyRequester virtRequester;

    public rewardedDelFunc rewarded;

    public rewarderOfferFunc rewardedOfferFunc;

    public FyberMScr()
    {
        Debug.Log("Fyber init");
        Fyber.With("YOUR_FYBER_APP_ID").WithSecurityToken("YOUR_FYBER_SECURITY_TOKEN").Start().NotifyUserOnReward(false).NotifyUserOnCompletion(false); 

        virtRequester = VirtualCurrencyRequester.Create();

        offerWallRequester = OfferWallRequester.Create();

        fyberVideoRequester = RewardedVideoRequester.Create();

        offerWallRequester.Request();
        fyberVideoRequester.Request();

        FyberCallback.AdAvailable += OnAdAvailable;
        FyberCallback.AdNotAvailable += OnAdNotAvailable;
        FyberCallback.RequestFail += OnRequestFail;
        FyberCallback.AdFinished += OnAdFinished;

        FyberCallback.VirtualCurrencySuccess += OnCurrencyResponse;
    }

    /// <summary>
    /// The two checks run independently, so one callback updates only the cache for its own format.
    /// </summary>
    private void OnAdAvailable(Ad ad)
    {
        if (ad.AdFormat == AdFormat.OFFER_WALL)
        {
            offerWallAd = ad;
        }
        if (ad.AdFormat == AdFormat.REWARDED_VIDEO)
        {
            fyberVideo = ad;
        }
    }

    private void OnAdNotAvailable(AdFormat adFormat)
    {
        if (adFormat == AdFormat.OFFER_WALL)
        {
            offerWallAd = null;
        }
        if (adFormat == AdFormat.REWARDED_VIDEO)
        {
            fyberVideo = null;
        }
        Debug.Log("Fyber Not Avialable");
    }

    private void OnRequestFail(RequestError error)
    {
        Debug.Log("OnRequestError: " + error.Description);
    }

    /// <summary>
    /// Clears the cached wall after starting it, so a second call returns false until the next
    /// OnAdAvailable.
    /// </summary>
    public bool ShowOfferWall()
    {
        if (offerWallAd != null)
        {
            offerWallAd.Start();
            offerWallAd = null;
            return true;
        }
        return false;
    }

    /// <summary>
    /// A video Ad is used once, like the offer wall. The next one comes when the request made in
    /// OnAdFinished reports back.
    /// </summary>
    public bool ShowVideo()
    {
        if (fyberVideo !=null)
        {
            fyberVideo.Start();
            fyberVideo = null;
            return true;
        }
        return false;
    }

    public void OnAdFinished(AdResult result)
    {
        if (result.AdFormat == AdFormat.OFFER_WALL)
        {
            // Asks for the currency earned in the wall; the answer arrives in OnCurrencyResponse.
            virtRequester.Request();

            offerWallRequester = OfferWallRequester.Create();
            
            offerWallRequester.Request();
        }
        if (result.AdFormat == AdFormat.REWARDED_VIDEO)
        {
            // Only a video watched to the end pays; other close messages just lead to the next
            // request.
            if(result.Message == "CLOSE_FINISHED")
            {
                rewarded();
            }
            
            fyberVideoRequester.Request();   
            // Forces portrait after every finished video.
            Screen.orientation = ScreenOrientation.Portrait;
        }
    }

    public void OnCurrencyResponse(VirtualCurrencyResponse response)
    {

        // The delta is parsed from its string form; a zero or negative delta gives no reward.
        if (int.Parse(response.DeltaOfCoins.ToString()) > 0)
        {
            var clicks = int.Parse(response.DeltaOfCoins.ToString());
            rewardedOfferFunc(clicks);
        }
    }


    public delegate void rewardedDelFunc();

    public delegate void rewarderOfferFunc(int click);
}
