/*
 * Runs a 60-second x2 click boost with a ten-minute cooldown. StartBoostBooster sends 2 through
 * boostEevnt and shows the timer, Update counts down the seconds shown, and EndBoostBooster sends
 * 1 to restore the normal rate.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[Serializable]
public class EventInt : UnityEvent<int>
{

}
public class Boosters : MonoBehaviour
{
    public GameObject timerClick;

    public Text clikText;

    bool clickActive;

    /// <summary>
    /// Seconds since the boost started; Update stops the boost once this reaches 60.
    /// </summary>
    float timer;

    public EventInt boostEevnt;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (clickActive)
        {
            if (timer >= 60f)
            {
                EndBoostBooster();
            }
            else
            {
                timer += Time.deltaTime;
                clikText.text = (60f - timer).ToString("00");
            }
        }
    }
    public void StartBoostBooster()
    {
        UiManager_O.Instance.CheckInternetConnection(() =>
        {
            var calcDiff = System.DateTime.Now - Saves_J.lastBoost;
            Debug.Log(calcDiff.TotalMinutes);
            if (calcDiff.TotalMinutes < 10)
            {
                // Example: 2 min 30 s since the last boost shows 07:29.
                ToastManager_r.showToastOnUiThread("Boost x2 will be available in " + (9 - calcDiff.Minutes).ToString("00") + ":" + (59 - calcDiff.Seconds).ToString("00") + " minutes ");
            }
            else
            {
                clickActive = true;
                timer = 0;
                // The boost starts whether or not a video is shown, since the result is ignored.
                AdManager_H.Instance.ShowAllVideo();
                boostEevnt.Invoke(2);

                Saves_J.lastBoost = System.DateTime.Now;
                timerClick.SetActive(true);

            }
        });
    }

    void EndBoostBooster()
    {
        clickActive = false;
        boostEevnt.Invoke(1);

        timerClick.SetActive(false);
    }
}
