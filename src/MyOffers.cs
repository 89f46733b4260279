using UnityEngine;

/// <summary>
/// The game's own offer: it opens the offer page, and pays its clicks the first time only.
/// </summary>
public class MyOffers
{
    const string myOfferUrl = "YOUR_MY_OFFER_URL";
    const string MY_OFFER_DONE = "myOfferDone";
    const int offerClicks = 1000;

    public rewInt reward;

    public void showMyOffer()
    {
        Application.OpenURL(myOfferUrl);
        if (PlayerPrefs.GetInt(MY_OFFER_DONE, 0) == 0)
        {
            PlayerPrefs.SetInt(MY_OFFER_DONE, 1);
            reward(offerClicks);
        }
    }

    public delegate void rewInt(int clicks);
}
