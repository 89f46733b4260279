// Stand-in for the Google Mobile Ads SDK, not the SDK: a banner, an interstitial and a rewarded
// video, loaded and shown in memory. Every answer comes on a later frame; what would be on the
// screen is printed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public enum AdSize
    {
        Banner
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
    }

    public class BannerView
    {
        readonly AdPosition position;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            Console.WriteLine("AdMob: banner shown at the " + position);
        }

        public void Hide()
        {
            Console.WriteLine("AdMob: banner hidden");
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Post(() => loaded = true);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (OnScreen.Take(ref loaded, "interstitial"))
            {
                Engine.Post(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
            }
        }
    }

    public class RewardBasedVideoAd
    {
        /// <summary>
        /// One shared instance, as in the SDK; a plain field, so that a test can start a new one.
        /// </summary>
        public static RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Engine.Post(() => loaded = true);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// The video pays its reward, then closes.
        /// </summary>
        public void Show()
        {
            if (OnScreen.Take(ref loaded, "rewarded video"))
            {
                Engine.Post(() =>
                {
                    OnAdRewarded?.Invoke(this, new Reward());
                    Engine.Post(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
                });
            }
        }
    }

    static class OnScreen
    {
        /// <summary>
        /// Puts a loaded ad on the screen; it is not loaded any more.
        /// </summary>
        internal static bool Take(ref bool loaded, string ad)
        {
            if (!loaded)
            {
                return false;
            }
            loaded = false;
            Console.WriteLine("AdMob: " + ad + " on screen");
            return true;
        }
    }
}
