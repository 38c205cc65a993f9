using UnityEngine;

public static class SkeletonIRVExample
{
    public static bool HasInternet()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
