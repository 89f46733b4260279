/*
 * Runs a three-spin roulette with a three-hour refill. PlaySpin picks the prize first, starts the
 * roulette animation and uses up one life. CheckSpinRoulette receives the values from the wheel
 * and halts the animation when one matches that prize. When the lives run out, the spin time is
 * saved and Update counts down the rest of the three hours until the lives come back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpinScr : MonoBehaviour
{
    public Text hour;
    public Text minutes1;
    public Text minutes2;
    public Text seconds1;
    public Text seconds2;
    public GameObject timer;

    System.TimeSpan tmSp;
    public Image[] lifes;

    int playerWin;
    public Animator animSpin;
    // Use this for initialization
    void Start()
    {
		if(Saves_J.spinLifes < 1)
		{
			tmSp = System.DateTime.Now - Saves_J.lastSpin;
			// Refills at launch when more than three hours have passed since the last life was
			// used.
			if (tmSp.TotalHours > 3)
			{
				Saves_J.spinLifes = 3;
			}
			if(Saves_J.spinLifes < 3)
			{
				timer.SetActive(true);
			}
		}
		SetLifes();
    }

    // Update is called once per frame
    void Update()
    {
		if(Saves_J.spinLifes < 1)
		{
			tmSp = System.DateTime.Now - Saves_J.lastSpin;
			if (tmSp.TotalHours >= 3)
			{
				Saves_J.spinLifes = 3;
				timer.SetActive(false);
				SetLifes();
			}
			// Turns elapsed time into remaining time: after 1 h 20 min elapsed, 1:40:00 is shown
			// as the digits 1, 4, 0, 0, 0.
			tmSp = new System.TimeSpan(3, 0, 0) - tmSp;
			hour.text = tmSp.Hours.ToString("0");
			minutes1.text = tmSp.Minutes.ToString("00")[0].ToString();
			minutes2.text = tmSp.Minutes.ToString("00")[1].ToString();
			seconds1.text = tmSp.Seconds.ToString("00")[0].ToString();
			seconds2.text = tmSp.Seconds.ToString("00")[1].ToString();
		}
    }

    public void PlaySpin()
    {
		if(Saves_J.spinLifes < 1)
		{
			// tmSp holds the remaining time computed by the last Update.
			ToastManager_r.showToastOnUiThread("New spins will be available in " + tmSp.Hours.ToString("0") + ":" +
			 tmSp.Minutes.ToString("00") + ":" + tmSp.Seconds.ToString("00"));
			return;
		}
		if(animSpin.GetBool("play"))
		{
			return;
		}
		playerWin = 0;
        int r = Random.Range(0, 101);
		// Range(0, 101) returns 0 to 100. The bands cover 31, 25, 20, 15, 6 and 4 of those values
		// for 500 through 1000 clicks.
		if(r <= 30)
		{
			playerWin = 500;

		}
		else if(r <= 55)
		{
            playerWin = 600;

        }
		else if(r <= 75)
		{
            playerWin = 700;

        }
		else if(r <= 90)
		{
            playerWin = 800;

        }
		else if(r <= 96)
		{
            playerWin = 900;

        }
		else
		{
            playerWin = 1000;
        }
        SoundMan.Instance.PlayRoulette();
        animSpin.SetBool("play", true);
        animSpin.Play("roulette", 0, 0);
        animSpin.speed = 1;
		Color c = Color.white;
		c.a = 0.5f;
		Saves_J.spinLifes--;
		Debug.Log(Saves_J.spinLifes);
		// After the decrement, spinLifes equals the index of the life just used, so going from 3
		// lives dims icon 2.
		lifes[Saves_J.spinLifes].color = c;
		if(Saves_J.spinLifes < 1)
		{
			Notif_G.Instance.SetSpinNotif();
			Saves_J.lastSpin = System.DateTime.Now;
			timer.SetActive(true);
		}
    }


    public void CheckSpinRoulette(int sp)
    {
        // Values that do not match the chosen prize leave the wheel turning.
        if (sp == playerWin)
        {
            animSpin.speed = 0;
            animSpin.SetBool("play", false);
			SoundMan.Instance.StopPlay();
			UiManager_O.Instance.ShowSpinCongr(sp);

		}
	}

	void SetLifes()
	{
		for(int i=0; i<Saves_J.spinLifes; i++)
		{
			lifes[i].color = Color.white;
		}
	}
}
