/*
 * Static accessors for persisted game state. Most values go through EncryptedScr_X under fixed
 * keys, and saveEmail alone uses PlayerPrefs directly. Bools are stored as 1 or 0. DateTimes are
 * stored as the decimal string of DateTime.ToBinary and read back with FromBinary. Every getter
 * reads storage on each access and every setter writes straight through, so nothing is cached
 * between calls.
 */
using UnityEngine;

public class Saves_J : MonoBehaviour
{

    const string CLICKS_NAME = "lllollolkik";
    const string GAME_STATE = "hhbhhbgbn";
    const string FIRST_START = "fiosudfhskjdf";
    const string PLAYER_STATE = "fjshfsfff";
    const string SUB_DAY = "akkikkikikik";
    const string DAYLIK_DAY = "ffojnfbvjsdhfjbh";
    const string LAST_SPIN = "fsksjhfjsbdfb";
    const string LAST_BOOST = "asdabsfabdfjksbdf";
    const string SOUND_PLAY = "fnnfkdi_pl";
    const string SAVE_EMAIL = "sssseeeddsss";
    const string LAST_NOTIFICATION = "asdasdasd";
    const string LAST_GIFT = "lllaaaascvbkj";
    const string LAST_AD_CLICKS = "fkjdslfjslkdfj";
    const string WAS_SHOWN_DAYLIK = "aji9hinbnfnf";
	const string SPIN_LIFES = "dfsiodhf";
	const string LAST_CRAZY_OFF = "asfnakfbnsjdkh";

    /// <summary>
    /// Default 1000000 before any write. Daylik_Scr subtracts bonus clicks from it and treats a
    /// value under 999950 as progress made.
    /// </summary>
    public static int clicksNeed
    {
        get
        {
            return EncryptedScr_X.GetInt(CLICKS_NAME, 1000000);
        }
        set
        {
            EncryptedScr_X.SetInt(CLICKS_NAME, value);
        }
    }

    public static int lastAdClicks
    {
        get
        {
            return EncryptedScr_X.GetInt(LAST_AD_CLICKS, 999600);
        }
        set
        {
            EncryptedScr_X.SetInt(LAST_AD_CLICKS, value);
        }
    }

	public static int spinLifes
	{
		get
		{
			// Starts at 3 spins, matching the three life icons SpinScr refills.
			return EncryptedScr_X.GetInt(SPIN_LIFES, 3);
		}
		set
		{
			EncryptedScr_X.SetInt(SPIN_LIFES, value);
		}
	}

    public static int GameState
    {
        get
        {
            // GameState is 1-based. SetLevelScr subtracts one to index its levels array, so the
            // default 1 selects the first level.
            return EncryptedScr_X.GetInt(GAME_STATE, 1);
        }
        set
        {
            EncryptedScr_X.SetInt(GAME_STATE, value);
        }
    }

    public static bool firstStart
    {
        get
        {
            // Any stored value other than 1 reads as false. The default 1 makes a fresh install
            // count as a first start until TutorialsManag_G.StartGame clears it.
            if (EncryptedScr_X.GetInt(FIRST_START, 1) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        set
        {
            if (value == true)
                EncryptedScr_X.SetInt(FIRST_START, 1);
            else
                EncryptedScr_X.SetInt(FIRST_START, 0);
        }
    }

    public static int crState
    {
        get
        {
            return EncryptedScr_X.GetInt(PLAYER_STATE, 1);
        }
        set
        {
            EncryptedScr_X.SetInt(PLAYER_STATE, value);
        }
    }

    public static int dailyDay
    {
        get
        {
            return EncryptedScr_X.GetInt(SUB_DAY, 1);
        }
        set
        {
            EncryptedScr_X.SetInt(SUB_DAY, value);
        }
    }

    public static System.DateTime lastDaylikTime
    {
        get
        {
            // Without a saved value this returns the current time, so the elapsed time in
            // Daylik_Scr comes out near zero rather than huge.
            if (EncryptedScr_X.HasKey(DAYLIK_DAY))
            {
                return System.DateTime.FromBinary(System.Convert.ToInt64(EncryptedScr_X.GetString(DAYLIK_DAY, string.Empty)));
            }
            else
            {
                return System.DateTime.Now;
            }

        }
        set
        {
            EncryptedScr_X.SetString(DAYLIK_DAY, value.ToBinary().ToString());
        }
    }

    public static System.DateTime lastSpin
    {
        get
        {

             // A missing key falls back to "0", which FromBinary decodes as DateTime.MinValue. The
             // elapsed time since it is then very large, so any hours check against it passes.
             return System.DateTime.FromBinary(System.Convert.ToInt64(EncryptedScr_X.GetString(LAST_SPIN, "0")));
            

        }
        set
        {
            EncryptedScr_X.SetString(LAST_SPIN, value.ToBinary().ToString());
        }
    }
	public static System.DateTime lastCrazy
    {
        get
        {

            // Same "0" fallback and encoding as lastSpin.
            return System.DateTime.FromBinary(System.Convert.ToInt64(EncryptedScr_X.GetString(LAST_CRAZY_OFF, "0")));
			

		}
        set
        {
			EncryptedScr_X.SetString(LAST_CRAZY_OFF, value.ToBinary().ToString());
        }
    }
    public static System.DateTime lastBoost
    {
        get
        {

            return System.DateTime.FromBinary(System.Convert.ToInt64(EncryptedScr_X.GetString(LAST_BOOST, "0")));
          
        }
        set
        {
            EncryptedScr_X.SetString(LAST_BOOST, value.ToBinary().ToString());
        }
    }

    public static bool soundPlay
    {
        get
        {
            if (EncryptedScr_X.GetInt(SOUND_PLAY, 1) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        set
        {
            if (value == true)
                EncryptedScr_X.SetInt(SOUND_PLAY, 1);
            else
                EncryptedScr_X.SetInt(SOUND_PLAY, 0);
        }
    }

    public static bool wasShownDaylik
    {
        get
        {
            // Defaults to 0 (false), unlike firstStart and soundPlay, which default to true.
            if (EncryptedScr_X.GetInt(WAS_SHOWN_DAYLIK, 0) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        set
        {
            if (value == true)
                EncryptedScr_X.SetInt(WAS_SHOWN_DAYLIK, 1);
            else
                EncryptedScr_X.SetInt(WAS_SHOWN_DAYLIK, 0);
        }
    }

    public static string saveEmail
    {
        get
        {
            // Stored with PlayerPrefs directly, not through EncryptedScr_X like the other values.
            return PlayerPrefs.GetString(SAVE_EMAIL, string.Empty);
        }
        set
        {
            PlayerPrefs.SetString(SAVE_EMAIL, value);
        }
    }


    public static System.DateTime lastNotification
    {
        get
        {
           
                // With the "0" fallback, the first reminder sees a very large gap, so
                // Notif_G.SetRememberNotif schedules it.
                return System.DateTime.FromBinary(System.Convert.ToInt64(EncryptedScr_X.GetString(LAST_NOTIFICATION, "0")));
            

        }
        set
        {
            EncryptedScr_X.SetString(LAST_NOTIFICATION, value.ToBinary().ToString());
        }
    }

    public static System.DateTime lastGift
    {
        get
        {
            // Same encoding and "0" fallback as the other DateTime values.
            return System.DateTime.FromBinary(System.Convert.ToInt64(EncryptedScr_X.GetString(LAST_GIFT, "0")));
        }
        set
        {
            EncryptedScr_X.SetString(LAST_GIFT, value.ToBinary().ToString());
        }
    }
}
