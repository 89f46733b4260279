// Stand-in for the ironSource SDK, not the SDK: its offer wall, opened and closed in memory, and
// the credits that the player earned in it. Every answer comes through IronSourceEvents on a later
// frame; what would be on the screen is printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class IronSourceAdUnits
{
    public const string OFFERWALL = "offerwall";
}

public class IronSourceError
{
    readonly string description;

    public IronSourceError(string description)
    {
        this.description = description;
    }

    public string getDescription()
    {
        return description;
    }
}

public class IronSourceConfig
{
    public static readonly IronSourceConfig Instance = new IronSourceConfig();

    public void setClientSideCallbacks(bool status)
    {
    }
}

/// <summary>
/// The callbacks are plain fields, so that a test can clear them.
/// </summary>
public static class IronSourceEvents
{
    public static Action onOfferwallOpenedEvent;
    public static Action onOfferwallClosedEvent;
    public static Action<IronSourceError> onOfferwallShowFailedEvent;
    public static Action<Dictionary<string, object>> onOfferwallAdCreditedEvent;
    public static Action<IronSourceError> onGetOfferwallCreditsFailedEvent;
}

public class IronSource
{
    public static readonly IronSource Agent = new IronSource();

    /// <summary>
    /// Credits earned in the offer wall and not yet asked for; the host's earn command adds to it.
    /// </summary>
    public static int earnedCredits;

    public void init(string appKey, params string[] adUnits)
    {
    }

    public void validateIntegration()
    {
    }

    public void showOfferwall()
    {
        Console.WriteLine("ironSource: offer wall on screen");
        Engine.Post(() =>
        {
            IronSourceEvents.onOfferwallOpenedEvent?.Invoke();
            Engine.Post(() => IronSourceEvents.onOfferwallClosedEvent?.Invoke());
        });
    }

    /// <summary>
    /// Answers the credits earned since the last ask, zero when there are none.
    /// </summary>
    public void getOfferwallCredits()
    {
        Dictionary<string, object> credits = new Dictionary<string, object> { { "credits", earnedCredits } };
        earnedCredits = 0;
        Engine.Post(() => IronSourceEvents.onOfferwallAdCreditedEvent?.Invoke(credits));
    }
}
