/*
 * Schedules local Android notifications through Area730.Notifications: a reminder, a daily reward
 * alert and a spin refill alert. Each method cancels its own notification ID before building and
 * scheduling a new one. Calling a method again therefore replaces its pending notification instead
 * of adding a second. Instance is set by the first Awake to run, and other scripts call these
 * methods through it.
 */
using UnityEngine;
using Area730.Notifications;

public class Notif_G : MonoBehaviour
{

    public static Notif_G Instance { get; private set; }

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;

        }
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Losing focus is the only trigger here for the reminder.
    /// </summary>
    private void OnApplicationFocus(bool focus)
    {
        if (focus == false)
        {
            SetRememberNotif();
        }
    }

    public void SetRememberNotif()
    {
        System.TimeSpan tms = System.DateTime.Now - Saves_J.lastNotification;
        // Skips rescheduling when the last reminder was set between 1 and 24 hours ago. Under an
        // hour or past a day, a new one-hour reminder replaces the old one: 30 minutes after the
        // last one it reschedules, 5 hours after it does not.
        if (tms.TotalHours > 1 && tms.TotalHours < 24)
        {
            return;
        }

        System.TimeSpan tm = new System.TimeSpan(1, 0, 0);
        Saves_J.lastNotification = System.DateTime.Now;
        AndroidNotifications.cancelNotification(112311);
        NotificationBuilder builder = new NotificationBuilder(112311, "New Offers Available!",
            "New Offers waiting for you!");

        builder.setTicker("Offers Available!")
                .setDefaults((int)NotificationDefaults.All)
                .setAlertOnlyOnce(false)
                .setLargeIcon("ic")
                .setDelay((long)tm.TotalMilliseconds)

               .setRepeating(false)
               .setAutoCancel(true).setGroup("SAS");

        AndroidNotifications.scheduleNotification(builder.build());


    }

    public void SetdDailyNotif()
    {
        // Fires 24 hours from now and then repeats every 24 hours. Daylik_Scr calls this after the
        // reward is taken, so the first alert lands a day later.
        System.TimeSpan tm = new System.TimeSpan(24, 0, 0);
        AndroidNotifications.cancelNotification(64356);
        NotificationBuilder builder = new NotificationBuilder(64356, "Get Your Daily Reward Now!",
            "Get Your Daily Reward Now!");

        builder.setDefaults((int)NotificationDefaults.All)
            .setAlertOnlyOnce(false).setAutoCancel(false).setTicker("PSN CARD!")
               .setDelay((long)tm.TotalMilliseconds).setGroup("PSN CARD")
               .setRepeating(true).setInterval((long)tm.TotalMilliseconds)
               .setLargeIcon("icon");
        
        AndroidNotifications.scheduleNotification(builder.build());
    }

    public void SetSpinNotif()
    {
        // Three hours matches the spin refill period checked in SpinScr.
        System.TimeSpan tm = new System.TimeSpan(3, 0, 0);
        AndroidNotifications.cancelNotification(110011);
        NotificationBuilder builder = new NotificationBuilder(110011, "Spin Again for More Clicks!",
            "Get Free Gift Cards");

        builder.setDefaults((int)NotificationDefaults.All)
            .setAlertOnlyOnce(false).setAutoCancel(false).setTicker("PSN CARD!")
               .setDelay((long)tm.TotalMilliseconds).setGroup("PSN CARD")
               .setRepeating(false)
               .setLargeIcon("ic");
       
        AndroidNotifications.scheduleNotification(builder.build());
    }
}
