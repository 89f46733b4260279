/*
 * Drives a rate-us prompt whose schedule lives in PlayerPrefs. Start counts launches, records the
 * first-seen time, and shows the prompt once enough launches and days have passed. RateStar
 * records the chosen star count and RateUs acts on it. Four or five stars opens the store page and
 * stops further prompts. Lower ratings reset the counters to a longer wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class RateScr_T : MonoBehaviour {
    string storeUrl = "https://play.google.com/store/apps/details?id=";

    string SHOWRATEUS = "fffsdfsdfsdf";
    string wasInGameStr = "sdfsdfsdfsdfaaaa";
    string TimeToRateStr = "dddasdasdasdaa";
    string needInGameStr = "1231241";
    string needDaysInGame = "PPLOKFPOKMF";

    public Image[] stars;
    int rating;
    public GameObject sorryAlert;
    public GameObject RateUsAlert;

    public GameObject heartBroke, happy;

    public Color blackStars;

    // Use this for initialization
    void Start () {
        // The flag defaults to 1, so prompting stays on until a high rating sets it to 0.
        if (PlayerPrefs.GetInt(SHOWRATEUS, 1) == 1)
        {
            int count = PlayerPrefs.GetInt(wasInGameStr, 0);
            count++;
            PlayerPrefs.SetInt(wasInGameStr, count);
            Debug.Log("Was in Game=" + count);
            if (PlayerPrefs.HasKey(TimeToRateStr))
            {
                // The stored time is DateTime.ToBinary written as a decimal string, and this
                // reverses that encoding.
                System.DateTime showTime = System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString(TimeToRateStr, string.Empty)));

                int needGame = PlayerPrefs.GetInt(needInGameStr, 3);
                Debug.Log("Need in Game=" + needGame);
                if(count >= needGame)
                {
                    
                    Debug.Log("SHow rate Us");
                    
                    System.TimeSpan tm = (System.DateTime.Now - showTime);
                    int needDays = PlayerPrefs.GetInt(needDaysInGame, 3);
                    Debug.Log(tm.TotalDays);
                    Debug.Log(needDays);
                    Debug.Log(showTime);
                    // Compares against needDays minus one, so with the default 3 the prompt
                    // appears after 2 days. After a low rating the stored 8 means 7 days.
                    if (tm.TotalDays >= needDays - 1)
                    {
                         ShowRateUsAllert();
                    }

                }

            }
            else
            {
                // The launch that creates the key only stores the start time, so the prompt cannot
                // appear on that launch.
                PlayerPrefs.SetString(TimeToRateStr, System.DateTime.Now.ToBinary().ToString());
            }
        }

        storeUrl += Application.identifier;

    }
    /// <summary>
    /// Greys all five stars, then whitens the first oc of them: oc 3 lights stars 0 to 2.
    /// </summary>
    public void RateStar(int oc)
    {
        for (int i = 0; i < 5; i++)
        {
            stars[i].color = blackStars;
        }

        for (int i = 0; i < oc; i++)
        {
            stars[i].color = Color.white;
        }
        rating = oc;
    }
    public void RateUs()
    {
        // With no star chosen, rating is still 0 and the button does nothing.
        if (rating <= 0)
            return;
        if (rating >= 4)
        {
            Instantiate(happy, new Vector3(0, 2, -5), Quaternion.identity);
            StartCoroutine(GoToPlay());
            HideRateUsAllert();
            PlayerPrefs.SetInt(SHOWRATEUS, 0);

        }
        else if (rating < 4)
        {
            // A low rating restarts the launch count at 0 and now needs 7 launches and 8 days (7
            // by the check in Start) counted from this moment.
            Instantiate(heartBroke, new Vector3(0, 1, -5), Quaternion.Euler(-90, 0, 0));
            PlayerPrefs.SetInt(needDaysInGame, 8);
            PlayerPrefs.SetInt(wasInGameStr, 0);
            PlayerPrefs.SetInt(needInGameStr, 7);
            PlayerPrefs.SetString(TimeToRateStr, System.DateTime.Now.ToBinary().ToString());
            sorryAlert.SetActive(true);
           
            HideRateUsAllert();
        }
    }

    /// <summary>
    /// Waits 0.8 seconds so the happy effect plays briefly before the store URL opens.
    /// </summary>
    IEnumerator GoToPlay()
    {
        yield return new WaitForSeconds(0.8f);
        Application.OpenURL(storeUrl);
    }

    public void HideRateUsAllert()
    {
        RateUsAlert.SetActive(false);
    }

    public void ShowRateUsAllert()
    {
        RateUsAlert.SetActive(true);
    }

    public void HideAlertSory()
    {
        sorryAlert.SetActive(false);
    }
}
