/*
 * Runs a map popup that offers a rewarded video and locks its button until the next day once a
 * timestamp is stored under WatchAds. OnEnable reads that timestamp. With none, the button is
 * clickable; with one from an earlier day or year, the stored timestamp is deleted and
 * CountWatchAds is reset to zero; otherwise a once-per-second countdown runs until 23:59 and then
 * unlocks the button. ShowVideoAd and HideVideoAd scale the popup in and out while hiding and
 * restoring the map top bar. Static helpers store doubles in PlayerPrefs as round-trip strings.
 */
using System;
using DG.Tweening;
using GameSupport;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WatchAd : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static WatchAd intance;

    public TextMeshProUGUI TimeWatchAds;

    private DateTime timeToWatchNextAd;

    [SerializeField]
    private Image btnWatch;

    public GameObject videoPopup;

    public Button WatchAdsPopup;

    public Image imgBlack;

    [SerializeField]
    private GameObject _panel;

    [SerializeField]
    private TopBarMap _topBar;

    private double timeLeft;

    private void Awake()
    {
        intance = this;
    }

    private void HideComplete()
    {
        base.gameObject.SetActive(false);
        if (TopBarMap.instance != null)
        {
            _topBar.ShowTopBar();
        }
    }

    public void HideVideoAd()
    {
        AudioManage.instance.PlayButtonClick();
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(value: false);
        base.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            HideComplete();
        });
    }

    public void ShowVideoAd()
    {
        AudioManage.instance.PlaySoundSlide();
        // ShowPanel activates the inner panel 0.4 seconds later. Any CancelInvoke on this
        // component before then also drops that call.
        Invoke("ShowPanel", 0.4f);
        _topBar.HideTopBar();
        base.transform.localPosition = Vector3.zero;
        base.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(value: true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        base.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            base.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    private void ShowPanel()
    {
        _panel.SetActive(value: true);
    }

    private void OnEnable()
    {
        if (!PlayerPrefs.HasKey("WatchAds"))
        {
            btnWatch.raycastTarget = true;
            TimeWatchAds.text = "Watch";
        }
        else
        {
            // Clicks stay blocked while a timestamp exists, unless the checks below find it
            // belongs to an earlier day.
            btnWatch.raycastTarget = false;
            DateTime dateTime = DateTime.Parse(PlayerPrefs.GetString("WatchAds"));
            DateTime now = DateTime.Now;
            // The year is compared first, so a timestamp from the last day of a year unlocks on
            // the first day of the next, even though its day-of-year number is larger.
            if (now.Year > dateTime.Year)
            {
                btnWatch.raycastTarget = true;
                TimeWatchAds.text = "Watch";
                if (PlayerPrefs.HasKey("WatchAds"))
                {
                    PlayerPrefs.DeleteKey("WatchAds");
                }
                GameSetting.WatchAds = 0;
                PlayerPrefs.SetInt("CountWatchAds", GameSetting.WatchAds);
                // CancelInvoke with no arguments stops every pending Invoke on this component,
                // including a running countdown and a queued ShowPanel.
                CancelInvoke();
            }
            else if (now.DayOfYear > dateTime.DayOfYear)
            {
                btnWatch.raycastTarget = true;
                TimeWatchAds.text = "Watch";
                if (PlayerPrefs.HasKey("WatchAds"))
                {
                    PlayerPrefs.DeleteKey("WatchAds");
                }
                GameSetting.WatchAds = 0;
                PlayerPrefs.SetInt("CountWatchAds", GameSetting.WatchAds);
                CancelInvoke();
            }
            else
            {
                // For a timestamp from today, the countdown starts immediately and repeats every
                // second.
                InvokeRepeating("CountDownTimeLast", 0f, 1f);
            }
        }
    }

    private void CountDownTimeLast()
    {
        // Counts down to 23:59:00 today, not midnight. At 22:58:30 the span is 1:00:30 and shows
        // 01:00:30. At 23:58:30 the hours are zero and are dropped, so it shows 00:30.
        DateTime endOfDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 0);
        TimeSpan timeSpan = endOfDay - DateTime.Now;
        string text;
        if (timeSpan.Hours >= 10)
        {
            text = timeSpan.Hours.ToString();
        }
        else
        {
            text = "0" + timeSpan.Hours;
        }
        string text2;
        if (timeSpan.Minutes >= 10)
        {
            text2 = timeSpan.Minutes.ToString();
        }
        else
        {
            text2 = "0" + timeSpan.Minutes;
        }
        string text3;
        if (timeSpan.Seconds >= 10)
        {
            text3 = timeSpan.Seconds.ToString();
        }
        else
        {
            text3 = "0" + timeSpan.Seconds;
        }
        if (timeSpan.Hours > 0)
        {
            TimeWatchAds.text = text + ":" + text2 + ":" + text3;
        }
        else
        {
            TimeWatchAds.text = text2 + ":" + text3;
        }
        // When hours, minutes and seconds all read zero, the lock is lifted the same way OnEnable
        // lifts it for a new day.
        if (timeSpan.Hours == 0 && timeSpan.Minutes == 0 && timeSpan.Seconds == 0)
        {
            PlayerPrefs.DeleteKey("WatchAds");
            GameSetting.WatchAds = 0;
            PlayerPrefs.SetInt("CountWatchAds", GameSetting.WatchAds);
            btnWatch.raycastTarget = true;
            TimeWatchAds.text = "Watch";
            CancelInvoke();
        }
    }

    public void WatchVideo()
    {
        AudioManage.instance.PlayButtonClick();
        // Unity's bool conversion is false once this object has been destroyed.
        if ((bool)base.gameObject)
        {
            // Without a connection the popup is closed and the shared no-internet popup is shown
            // instead of an ad.
            if (Connectivity.HasInternet())
            {
                AdsController.instance.ShowAdMobRewarded();
                GameSetting.OnLogEvent("Show Ads Reward Map", 1);
            }
            else
            {
                ContentInternet();
            }
        }
    }

    public void ResetWatch()
    {
        // Reruns the stored-timestamp check so the button and countdown match the current
        // PlayerPrefs state.
        OnEnable();
    }

    private void ContentInternet()
    {
        base.gameObject.SetActive(value: false);
        GameSetting.showNoInternetPopup();
    }

    public void saveTimeAds()
    {
    }

    public void Closed()
    {
        AudioManage.instance.PlayButtonClick();
        HideVideoAd();
    }

    private void DisableButton(Button button)
    {
        // The Image sits on the button's own GameObject, so this deactivates the whole button
        // object, not only its graphic.
        button.GetComponent<Image>().gameObject.SetActive(value: false);
        button.enabled = false;
    }

    private void EnableButton(Button button)
    {
        button.GetComponent<Image>().gameObject.SetActive(value: true);
        button.enabled = true;
    }

    public static double StringToDouble(string target)
    {
        // Null or empty input gives 0.0. Any other text goes through double.Parse, which uses the
        // current culture and throws on a malformed number.
        if (string.IsNullOrEmpty(target))
        {
            return 0.0;
        }
        return double.Parse(target);
    }

    private static string DoubleToString(double target)
    {
        // The "R" round-trip format keeps enough digits for the string to parse back to the same
        // double.
        return target.ToString("R");
    }

    public static double GetDouble(string key)
    {
        return GetDouble(key, 0.0);
    }

    public static double GetDouble(string key, double defaultValue)
    {
        // The default is passed as a string so that PlayerPrefs.GetString returns it when the key
        // is absent, and it then parses back to the same value.
        string defaultValue2 = DoubleToString(defaultValue);
        return StringToDouble(PlayerPrefs.GetString(key, defaultValue2));
    }

    public static void SetDouble(string key, double value)
    {
        PlayerPrefs.SetString(key, DoubleToString(value));
    }

    public static void DeleTeFileSave(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }
}
