/*
 * Shows a daily bonus alert and tracks a streak day in Saves_J. Taking the bonus subtracts its
 * clicks from the saved clicksNeed count. Start decides from the time since the last alert whether
 * to show it. Update shows it once clicksNeed drops below 999950 while the alert has not yet been
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Daylik_Scr : MonoBehaviour {
    public Text daylikAlertText;
    public GameObject daylikAlert;
    public GameObject backgrAl;
    int bonusClicks;
    // Use this for initialization
    void Start()
    {
        if (!Saves_J.firstStart)
        {
            if (Saves_J.wasShownDaylik == false)
            {
                ShowDaylik(1);
                return;
            }
            // Past 24 hours but under 48 keeps the streak at dailyDay, 48 or more resets it to day
            // 1, and 24 hours or less shows nothing.
            System.TimeSpan tm = System.DateTime.Now - Saves_J.lastDaylikTime;
            if (tm.TotalHours > 24)
            {
                if (tm.TotalHours < 48)
                {
                    ShowDaylik(Saves_J.dailyDay);
                }
                else
                {
                    ShowDaylik(1);
                }
            }
        }
        else
        {
            Notif_G.Instance.SetdDailyNotif();
        }
    }

    // Update is called once per frame
    void Update () {
		if (Saves_J.wasShownDaylik == false && Saves_J.clicksNeed < 999950)
        {
            Saves_J.wasShownDaylik = true;
            ShowDaylik(1);
        }
	}

    private void ShowDaylik(int day)
    {
        // Days 1 to 6 give 500 clicks and day 7 onward gives 1000. The day counter keeps
        // advancing, so the streak keeps paying 1000 after that.
        int cl = 500;
        if (day >= 7)
        {
            cl = 1000;
        }
        daylikAlertText.text = "We give you " + cl + " bonus clicks, thank you for being with us!";
        bonusClicks = cl;
        daylikAlert.SetActive(true);
        backgrAl.SetActive(true);
        Saves_J.lastDaylikTime = System.DateTime.Now;
        Saves_J.dailyDay = day + 1;
 
    }

    public void GetDaylikReward()
    {
        daylikAlert.SetActive(false);
        backgrAl.SetActive(false);
        Saves_J.clicksNeed -= bonusClicks;
        Notif_G.Instance.SetdDailyNotif();
        Saves_J.wasShownDaylik = true;
    }

 
}
