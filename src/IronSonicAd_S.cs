/*
 * Wraps the ironSource offer wall: the constructor initializes only the OFFERWALL unit and
 * subscribes to its events. Closing the wall requests the user's credits, and a credited event
 * with a positive credits value is passed to rewardedOfferFunc as clicks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IronSonicAd_S
{

    public rewarderOffer rewardedOfferFunc;

    string ironSourceKey = "YOUR_IRONSOURCE_APP_KEY";

    public IronSonicAd_S()
    {
        IronSourceConfig.Instance.setClientSideCallbacks(false);

        IronSource.Agent.init(ironSourceKey, IronSourceAdUnits.OFFERWALL);

        IronSource.Agent.validateIntegration();

        IronSourceEvents.onOfferwallClosedEvent += SonicOfferwallClosed;

        IronSourceEvents.onOfferwallOpenedEvent += SonicOfferwallOpenedEvent;
        IronSourceEvents.onOfferwallShowFailedEvent += SonicOfferwallShowFailedEvent;

        IronSourceEvents.onOfferwallAdCreditedEvent += SonicOfferwallAdCreditedEvent;
        IronSourceEvents.onGetOfferwallCreditsFailedEvent += SonicGetOfferwallCreditsFailedEvent;

    }

    void SonicOfferwallOpenedEvent()
    {
        Debug.Log("Open event");
    }
    void SonicOfferwallShowFailedEvent(IronSourceError error)
    {

    }

    /// <summary>
    /// Example: a credits entry of 250 calls rewardedOfferFunc(250), while 0 calls nothing.
    /// </summary>
    void SonicOfferwallAdCreditedEvent(Dictionary<string, object> dict)
    {
        if (int.Parse(dict["credits"].ToString()) > 0)
        {
            rewardedOfferFunc(Convert.ToInt32(dict["credits"].ToString()));
        }
    }

    void SonicGetOfferwallCreditsFailedEvent(IronSourceError error)
    {
        Debug.Log("SonicOfferwalRewardFails" + error.getDescription());
    }

    void SonicOfferwallClosed()
    {
        // Credits arrive later through SonicOfferwallAdCreditedEvent or, on failure, through
        // SonicGetOfferwallCreditsFailedEvent.
        IronSource.Agent.getOfferwallCredits();
    }

    public void ShowOffer()
    {
        IronSource.Agent.showOfferwall();
    }


    public delegate void rewarderOffer(int click);
}
