// Stand-in for the StartApp SDK, not the SDK: it records that it was set up, and prints its banner.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType
        {
            STANDARD
        }

        public enum BannerPosition
        {
            BOTTOM
        }

        public static bool initialized;
        public static bool returnAds = true;

        public static void init()
        {
            initialized = true;
        }

        public static void disableReturnAds()
        {
            returnAds = false;
        }

        public static void addBanner(BannerType type, BannerPosition position)
        {
            Console.WriteLine("StartApp: banner shown at the " + position);
        }

        public static void removeBanner(BannerPosition position)
        {
            Console.WriteLine("StartApp: banner hidden");
        }
    }
}
