// Stand-in for the Area730 Android notifications plug-in, not the plug-in: scheduled notifications
// are kept by id and printed, since there is no phone here.
using System;
using System.Collections.Generic;

namespace Area730.Notifications
{
    public enum NotificationDefaults
    {
        All = -1
    }

    public class Notification
    {
        public int id;
        public string title;
        public string body;
        public long delay;
        public bool repeating;
        public long interval;
    }

    public class NotificationBuilder
    {
        readonly Notification notification;

        public NotificationBuilder(int id, string title, string body)
        {
            notification = new Notification { id = id, title = title, body = body };
        }

        /// <summary>
        /// This and the next four setters keep nothing in this stub; the plug-in's builder applies
        /// them to the notification.
        /// </summary>
        public NotificationBuilder setTicker(string ticker)
        {
            return this;
        }

        public NotificationBuilder setDefaults(int defaults)
        {
            return this;
        }

        public NotificationBuilder setAlertOnlyOnce(bool alertOnlyOnce)
        {
            return this;
        }

        public NotificationBuilder setLargeIcon(string icon)
        {
            return this;
        }

        public NotificationBuilder setAutoCancel(bool autoCancel)
        {
            return this;
        }

        public NotificationBuilder setGroup(string group)
        {
            return this;
        }

        public NotificationBuilder setDelay(long delayMs)
        {
            notification.delay = delayMs;
            return this;
        }

        public NotificationBuilder setRepeating(bool repeating)
        {
            notification.repeating = repeating;
            return this;
        }

        public NotificationBuilder setInterval(long intervalMs)
        {
            notification.interval = intervalMs;
            return this;
        }

        public Notification build()
        {
            return notification;
        }
    }

    public static class AndroidNotifications
    {
        public static readonly Dictionary<int, Notification> scheduled = new Dictionary<int, Notification>();

        public static void scheduleNotification(Notification notification)
        {
            scheduled[notification.id] = notification;
            Console.WriteLine("Notification " + notification.id + " \"" + notification.title + "\" in " + TimeSpan.FromMilliseconds(notification.delay)
                + (notification.repeating ? ", every " + TimeSpan.FromMilliseconds(notification.interval) : string.Empty));
        }

        public static void cancelNotification(int id)
        {
            scheduled.Remove(id);
        }
    }
}
