// Stand-in for the AdColony SDK, not the SDK: one interstitial video a request, delivered and shown
// in memory through the Ads callbacks, always on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AdColony
{
    public enum AdOrientationType
    {
        AdColonyOrientationPortrait
    }

    public class AppOptions
    {
        public AdOrientationType AdOrientation;
        public string UserId;
    }

    public class Zone
    {
        public string Identifier;
    }

    public class InterstitialAd
    {
        public string ZoneId;
    }

    /// <summary>
    /// The callbacks are plain fields, so that a test can clear them.
    /// </summary>
    public static class Ads
    {
        public static Action<List<Zone>> OnConfigurationCompleted;
        public static Action OnRequestInterstitialFailed;
        public static Action<InterstitialAd> OnRequestInterstitial;
        public static Action<InterstitialAd> OnOpened;
        public static Action<InterstitialAd> OnClosed;

        public static void Configure(string appId, AppOptions appOptions, string[] zoneIds)
        {
            Engine.Post(() => OnConfigurationCompleted?.Invoke(zoneIds.Select(id => new Zone { Identifier = id }).ToList()));
        }

        public static void RequestInterstitialAd(string zoneId)
        {
            Engine.Post(() => OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId }));
        }

        public static void ShowAd(InterstitialAd ad)
        {
            Console.WriteLine("AdColony: video on screen");
            Engine.Post(() =>
            {
                OnOpened?.Invoke(ad);
                Engine.Post(() => OnClosed?.Invoke(ad));
            });
        }
    }
}
