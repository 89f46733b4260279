/*
 * Initializes StartApp with return ads disabled, and adds or removes a standard bottom banner on
 * request.
 */
using StartApp;
using UnityEngine;

public class StartMyScr
{
    public StartMyScr()
    {
        StartAppWrapper.init();
        StartAppWrapper.disableReturnAds();
    }

    public void ShowBanner()
    {
        StartAppWrapper.addBanner(StartAppWrapper.BannerType.STANDARD, StartAppWrapper.BannerPosition.BOTTOM);
    }

    public void HideBanner()
    {

        StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.BOTTOM);
    }
}
