// Stand-in for the OneSignal push SDK: set-up is accepted, tags are printed, no push ever arrives.
using System.Collections.Generic;
using UnityEngine;

public class OSNotificationPayload
{
    public string body;
    public Dictionary<string, object> additionalData;
}

public class OSNotification
{
    public OSNotificationPayload payload;
}

public class OSNotificationAction
{
    public string actionID;
}

public class OSNotificationOpenedResult
{
    public OSNotificationAction action;
    public OSNotification notification;
}

public class OneSignal
{
    public const string kOSSettingsAutoPrompt = "kOSSettingsAutoPrompt";
    public const string kOSSettingsInAppLaunchURL = "kOSSettingsInAppLaunchURL";

    public enum OSInFocusDisplayOption { InAppAlert }

    public delegate void NotificationReceived(OSNotification notification);
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public class UnityBuilder
    {
        public UnityBuilder Settings(Dictionary<string, bool> settings) { return this; }
        public UnityBuilder HandleNotificationReceived(NotificationReceived handler) { return this; }
        public UnityBuilder HandleNotificationOpened(NotificationOpened handler) { return this; }
        public UnityBuilder InFocusDisplaying(OSInFocusDisplayOption display) { return this; }
        public void EndInit() { Debug.Log("OneSignal initialized"); }
    }

    public static UnityBuilder StartInit(string appID) { return new UnityBuilder(); }

    public static void SendTag(string tagName, string tagValue) { Debug.Log("OneSignal tag: " + tagName + "=" + tagValue); }
}
