using UnityEngine;

public static class Connectivity
{
    /// <summary>
    /// Reports only whether a network is up, not whether any server answers.
    /// </summary>
    public static bool HasInternet()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
