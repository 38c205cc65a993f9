// Stand-in for Firebase.Analytics (src/ only names the namespace; an event would be printed, nothing is sent).
namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) { UnityEngine.Debug.Log("Firebase: " + name); }
    }
}
