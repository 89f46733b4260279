/*
 * Coordinates the game's ad providers. Awake builds each wrapper and connects its reward delegate.
 * Video requests go through ShowAllVideo, which cycles through AdMob, AppLovin, AdColony and
 * Fyber, and offer walls go through ShowIronOffer, ShowFyberOffer and ShowMyOffer. After a video
 * starts, a request sets one of the flags videoOfferRew, doubleReward or videoGift. When a
 * provider later reports a reward, VideoRewardFunction pays out by those flags and clears them.
 * AdMob rewards pass through rewardAdMob and are paid in Update, while offer-wall credits skip the
 * flags and go straight to OfferRewardedFunction.
 */
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdManager_H : MonoBehaviour
{
    public static AdManager_H Instance;

    public ApLovList_S apList;

    private APLov_S adApLov;

    private IronSonicAd_S adSonic;

    private FyberMScr adFyber;

    private ColonyAdScr adColony;

    private StartMyScr adStartApp;

    private MyOffers myOffers;

    private AdMobScr adMob;

    /// <summary>
    /// The next provider ShowAllVideo tries first: 0 AdMob, 1 AppLovin, 2 AdColony, 3 Fyber.
    /// </summary>
    int videoQueueIndex=0;
    bool videoOfferRew;
    bool wasCrazy;

    bool doubleReward;
    int doubleRewardClicks;

    bool videoGift;

    /// <summary>
    /// True while ShowDoubleVideo polls for a video; ShowVideo and ShowVideoGift refuse to start
    /// another video meanwhile.
    /// </summary>
    [HideInInspector]
    public bool waitDoubleReward;

    /// <summary>
    /// Set by AdMobReward and consumed by Update, which pays the AdMob reward on the next frame on
    /// Unity's main thread.
    /// </summary>
    bool rewardAdMob;

    #region methodsInUnity
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        adSonic = new IronSonicAd_S();

        adSonic.rewardedOfferFunc += OfferRewardedFunction;

        adFyber = new FyberMScr();

        adFyber.rewarded += VideoRewardFunction;

        adFyber.rewardedOfferFunc += OfferRewardedFunction;

        adColony = new ColonyAdScr();

        adColony.rewarded += VideoRewardFunction;

        adStartApp = new StartMyScr();
        
        myOffers = new MyOffers();

        myOffers.reward += OfferRewardedFunction;

        adApLov = new APLov_S();

        adApLov.rewarded += VideoRewardFunction;

        // apList must be set before Awake runs, or this line throws; it lets ApLovList_S forward
        // AppLovin events to adApLov.
        apList.ap = adApLov;

        adMob = new AdMobScr();

        adMob.rewarded += AdMobReward;
    }

    private void Start()
    {
        if (!TutorialsManag_G.showTut)
        {
            ShowBanner();
        }

    }
    private void Update()
    {
        if(rewardAdMob)
        {
            VideoRewardFunction();
            rewardAdMob = false;
        }
    }

    #endregion


    #region AdFuncs
    public void ShowBanner()
    {
        if (adMob != null)
        {
            adMob.ShowBanner();
        }
    }

    public void HideBanner()
    {
        if (adMob != null)
        {
            adMob.HideBanner();
        }
    }

    /// <summary>
    /// Reward clicks are subtracted from Saves_J.clicksNeed, so a lower value means more progress;
    /// ResetFlags afterwards stops the same flags from paying twice.
    /// </summary>
    void VideoRewardFunction()
    {
        if (videoOfferRew)
        {
            UiManager_O.Instance.ShowOfferCongr(500);
            if (wasCrazy)
            {
                Saves_J.lastCrazy = System.DateTime.Now;
            }
        }

        if(doubleReward)
        {
            Saves_J.clicksNeed -= doubleRewardClicks;
        }

        if(videoGift)
        {
            Saves_J.clicksNeed -= 100;
            Saves_J.lastGift = System.DateTime.Now;
            ToastManager_r.showToastOnUiThread("You earned 100 clicks");
        }

        ResetFlags();

        
    }

    void OfferRewardedFunction(int clicks)
    {
        UiManager_O.Instance.ShowOfferCongr(clicks);


    }

    public void ShowIronOffer()
    {
        UiManager_O.Instance.CheckInternetConnection(()=> 
        {
            adSonic.ShowOffer();
        });
    }

    public void ShowMyOffer()
    {
        UiManager_O.Instance.CheckInternetConnection(() =>
        {
            myOffers.showMyOffer();
        });
    }

    public void ShowFyberOffer()
    {
        UiManager_O.Instance.CheckInternetConnection(() =>
        {
            adFyber.ShowOfferWall();
        });
    }

    /// <summary>
    /// Tries providers from videoQueueIndex onward without wrapping and returns true on the first
    /// that starts a video; either way the index moves past every provider tried. Example: at index
    /// 1, AppLovin is not ready and AdColony is ready, so the index becomes 3 and true is returned,
    /// and the next call starts at Fyber. If every provider from the start index fails, the index
    /// passes 3, is reset to 0, and false is returned.
    /// </summary>
    public bool ShowAllVideo()
    {
        if(videoQueueIndex>3)
        {
            videoQueueIndex = 0;
        }

        if (videoQueueIndex == 0)
        {
            if (adMob.ShowVideo())
            {
                videoQueueIndex++;
                Debug.Log("AdMob");
                return true;
            }
            else
            {
                Debug.Log("Ap++");
                videoQueueIndex++;
            }
        }

        if (videoQueueIndex == 1)
        {
            if (adApLov.ShowVideo())
            {
                videoQueueIndex++;
                Debug.Log("ApShow");
                return true;
            }
            else
            {
                Debug.Log("Ap++");
                videoQueueIndex++;
            }
        }

        if (videoQueueIndex == 2)
        {
            if (adColony.ShowVideo())
            {
                Debug.Log("ColShow");
                videoQueueIndex++;
                return true;
            }
            else
            {
                Debug.Log("Col++");
                videoQueueIndex++;
            }
        }


        if (videoQueueIndex == 3)
        {
            if (adFyber.ShowVideo())
            {
                Debug.Log("FybSHow");
                videoQueueIndex++;
                return true;
            }
            else
            {
                Debug.Log("Fyb++");
                videoQueueIndex++;
            }
        }

        if(videoQueueIndex>3)
        {
            videoQueueIndex = 0;
        }
        Debug.Log("Close1");
        return false;

    }

    public void ShowVideo(int type)
    {
        UiManager_O.Instance.CheckInternetConnection(() =>
        {
            var elapsed = System.DateTime.Now - Saves_J.lastCrazy;
            // The crazy offer has a five-minute cooldown, and the toast counts down from 04:59.
            // Example: 1 min 20 s elapsed gives 03:39.
            if (elapsed.TotalMinutes< 5)
            {
                ToastManager_r.showToastOnUiThread("Crazy offer will be available in " + (4 - elapsed.Minutes).ToString("00") + ":" + (59 - elapsed.Seconds).ToString("00"));
            }
            else if (waitDoubleReward)
            {
                ToastManager_r.showToastOnUiThread("Please wait for server connection!");
            }
            else
            {
                // Only type 1 shows a video; other values do nothing.
                if (type == 1)
                {
                    // Clears any flags left from an earlier video that was closed unpaid.
                    ResetFlags();
                    if (ShowAllVideo())
                    {
                        wasCrazy = true;
                        videoOfferRew = true;
                    }
                }
            }
        });
    }

    public void ShowInterstitial()
    {
        adMob.ShowInterstitial();
    }

    public void DoubleReward(int clicks)
    {
        ResetFlags();
        doubleRewardClicks = clicks;
        StartCoroutine(ShowDoubleVideo());
    }

    
    /// <summary>
    /// Retries ShowAllVideo every half second until a provider starts a video; each failed pass
    /// leaves videoQueueIndex at 0, so the next pass tries all four providers from AdMob.
    /// </summary>
    IEnumerator ShowDoubleVideo()
    {
        waitDoubleReward = true;
        while(waitDoubleReward)
        {
            if (ShowAllVideo())
            {
                doubleReward = true;
                waitDoubleReward = false;
                break;
            }
            else
            {
                yield return new WaitForSeconds(0.5f); 
            }
        }
    }

    void ResetFlags()
    {
        wasCrazy = false;
        doubleRewardClicks = 0;
        doubleReward = false;
        videoOfferRew = false;
        videoGift = false;
    }

    public void ShowVideoGift()
    {
        if (waitDoubleReward)
        {
            ToastManager_r.showToastOnUiThread("Please wait for server connection!");
            return;
        }
        UiManager_O.Instance.CheckInternetConnection(() =>
        {
            if ((System.DateTime.Now - Saves_J.lastGift).TotalMinutes < 10)
            {
                // The gift has a ten-minute cooldown. Example: 3 min 15 s since lastGift leaves
                // 06:45 in the toast.
                var timeLeft = new System.TimeSpan(0,10,0) - (System.DateTime.Now - Saves_J.lastGift);
                ToastManager_r.showToastOnUiThread("Next in " + timeLeft.Minutes.ToString("00") + ":" + timeLeft.Seconds.ToString("00"));
            }
            else
            {
                ResetFlags();
                if(ShowAllVideo())
                {
                    videoGift = true;
                }
            }
        });
    }

    void AdMobReward()
    {
        rewardAdMob = true;
    }

    #endregion


}
