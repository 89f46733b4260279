// Stand-in for the Fyber SDK, not the SDK: an offer wall and a rewarded video, requested and shown
// in memory, and the virtual currency that the player earned in the wall. Every answer comes
// through FyberCallback on a later frame; what would be on the screen is printed.
using System;
using UnityEngine;

namespace FyberPlugin
{
    public enum AdFormat
    {
        OFFER_WALL,
        REWARDED_VIDEO
    }

    public class AdResult
    {
        public AdFormat AdFormat;
        public string Message;
    }

    public class RequestError
    {
        public string Description;
    }

    public class VirtualCurrencyResponse
    {
        public double DeltaOfCoins;
    }

    /// <summary>
    /// The callbacks are plain fields, so that a test can clear them.
    /// </summary>
    public static class FyberCallback
    {
        public static Action<Ad> AdAvailable;
        public static Action<AdFormat> AdNotAvailable;
        public static Action<RequestError> RequestFail;
        public static Action<AdResult> AdFinished;
        public static Action<VirtualCurrencyResponse> VirtualCurrencySuccess;
    }

    public class Fyber
    {
        /// <summary>
        /// Coins earned in the offer wall and not yet asked for; the host's earn command adds to it.
        /// </summary>
        public static double earnedCoins;

        public static Fyber With(string appId)
        {
            return new Fyber();
        }

        public Fyber WithSecurityToken(string securityToken)
        {
            return this;
        }

        public Fyber Start()
        {
            return this;
        }

        public Fyber NotifyUserOnReward(bool notify)
        {
            return this;
        }

        public Fyber NotifyUserOnCompletion(bool notify)
        {
            return this;
        }
    }

    public class Ad
    {
        public AdFormat AdFormat;

        /// <summary>
        /// Shows the ad; a later frame reports that it finished, a video as watched to the end.
        /// </summary>
        public void Start()
        {
            bool video = AdFormat == AdFormat.REWARDED_VIDEO;
            Console.WriteLine(video ? "Fyber: rewarded video on screen" : "Fyber: offer wall on screen");
            AdResult result = new AdResult { AdFormat = AdFormat, Message = video ? "CLOSE_FINISHED" : "CLOSE" };
            Engine.Post(() => FyberCallback.AdFinished?.Invoke(result));
        }

        internal static void Offer(AdFormat format)
        {
            Engine.Post(() => FyberCallback.AdAvailable?.Invoke(new Ad { AdFormat = format }));
        }
    }

    public class OfferWallRequester
    {
        public static OfferWallRequester Create()
        {
            return new OfferWallRequester();
        }

        public void Request()
        {
            Ad.Offer(AdFormat.OFFER_WALL);
        }
    }

    public class RewardedVideoRequester
    {
        public static RewardedVideoRequester Create()
        {
            return new RewardedVideoRequester();
        }

        public void Request()
        {
            Ad.Offer(AdFormat.REWARDED_VIDEO);
        }
    }

    public class VirtualCurrencyRequester
    {
        public static VirtualCurrencyRequester Create()
        {
            return new VirtualCurrencyRequester();
        }

        /// <summary>
        /// Answers the coins earned since the last ask, zero when there are none.
        /// </summary>
        public void Request()
        {
            VirtualCurrencyResponse response = new VirtualCurrencyResponse { DeltaOfCoins = Fyber.earnedCoins };
            Fyber.earnedCoins = 0;
            Engine.Post(() => FyberCallback.VirtualCurrencySuccess?.Invoke(response));
        }
    }
}
