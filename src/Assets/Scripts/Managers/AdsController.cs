using System.Collections;
using UnityEngine;

/// <summary>
/// Persistent ad manager. Showing an ad here only logs, and the rewarded callback fires after one
/// second of real time.
/// </summary>
public class AdsController : MonoBehaviour
{
    public enum AdLocation
    {
        Loading,
        Pause,
        LevelComplete
    }

    public static AdsController instance;
    public bool isDebugAndroid;
    private const float TimeRewarded = 1f;
    /// <summary>
    /// One flag per AdLocation, indexed by its enum value. Adding a location needs a longer array.
    /// </summary>
    private bool[] isLoadedInter = new bool[3];

    void Awake()
    {
        // A second copy, such as one created when a scene reloads, destroys itself, so the first
        // instance lives on across scenes.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void AdMobLoadInter(AdLocation location)
    {
        if (!Connectivity.HasInternet())
        {
            return;
        }
        Debug.Log("AdsController: interstitial loaded for " + location);
        isLoadedInter[(int)location] = true;
    }

    public bool HasAdMobInterstial(AdLocation location)
    {
        return isLoadedInter[(int)location];
    }

    public void ShowAdMobInter(AdLocation location)
    {
        if (!Connectivity.HasInternet())
        {
            return;
        }
        // When nothing is loaded, this call only starts a load. The ad shows on a later call.
        if (!HasAdMobInterstial(location))
        {
            AdMobLoadInter(location);
            return;
        }
        Debug.Log("AdsController: interstitial shown at " + location);
        isLoadedInter[(int)location] = false;
    }

    public void ShowAdMobRewarded()
    {
        if (!Connectivity.HasInternet())
        {
            return;
        }
        Debug.Log("AdsController: rewarded video shown");
        StartCoroutine(WaitRewarded());
    }

    IEnumerator WaitRewarded()
    {
        yield return new WaitForSecondsRealtime(TimeRewarded);
        OnRewarded();
    }

    void OnRewarded()
    {
        Debug.Log("AdsController: rewarded video watched");
        int idWatchAds = GameSetting.IDWatchAds;
        // Cleared before dispatch so a reward is routed once. Ids 1 to 4 return early and skip the
        // flag checks below.
        GameSetting.IDWatchAds = 0;
        switch (idWatchAds)
        {
            case 1:
                if (UIBoostInfo.Instance)
                {
                    UIBoostInfo.Instance.RewardAds();
                }
                return;
            case 2:
                if (NeedBuyCus.intance)
                {
                    NeedBuyCus.intance.RewardAds();
                }
                return;
            case 3:
                if (NeedBuyTimes.intance)
                {
                    NeedBuyTimes.intance.RewardAds();
                }
                return;
            case 4:
                if (UIChanceHandle.Instance)
                {
                    UIChanceHandle.Instance.RewardAds();
                }
                return;
        }
        if (GameSetting.isWatchAdsWin)
        {
            GameSetting.isWatchAdsWin = false;
            if (GameWin.Instance)
            {
                GameWin.Instance.ShowRewardVideo();
            }
        }
        else if (GameSetting.isHeart)
        {
            GameSetting.isPlus = true;
            if (PopupHeart.intance)
            {
                PopupHeart.intance.gameObject.SetActive(true);
            }
        }
        else if (GameSetting.isPlusGems || GameSetting.isPlusCoins)
        {
            GameSetting.isPlus = true;
            if (ShopController.Instance)
            {
                ShopController.Instance.OnCheckRewardAd();
            }
        }
        else
        {
            GameObject popupVideo = null;
            if (TopBarMap.instance)
            {
                popupVideo = TopBarMap.instance.popupVideo;
            }
            else if (WatchAd.intance)
            {
                popupVideo = WatchAd.intance.videoPopup;
            }
            if (popupVideo)
            {
                // Toggling off then on runs the popup's OnEnable again so it refreshes its state.
                popupVideo.SetActive(false);
                popupVideo.SetActive(true);
            }
        }
    }
}
