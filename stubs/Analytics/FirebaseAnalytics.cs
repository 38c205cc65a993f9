// Stand-in for Firebase.Analytics (src/ imports its namespace and calls nothing in it).
namespace Firebase.Analytics
{
    public static class FirebaseAnalytics { }
}
