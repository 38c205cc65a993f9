// Stand-in for the Simple Android Notifications plug-in: a notification is kept in a list and printed, never shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Heart }

    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public bool Sound;
        public bool Vibrate;
        public bool Light;
        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
    }

    public static class NotificationManager
    {
        public static readonly List<NotificationParams> Scheduled = new List<NotificationParams>();

        public static int SendCustom(NotificationParams notificationParams)
        {
            Scheduled.Add(notificationParams);
            Debug.Log("Notification scheduled: " + notificationParams.Title + " in " + notificationParams.Delay);
            return notificationParams.Id;
        }

        public static void CancelAll()
        {
            Debug.Log("Notifications cancelled: " + Scheduled.Count);
            Scheduled.Clear();
        }
    }
}
