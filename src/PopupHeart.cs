/*
 * A popup for refilling hearts that opens with the same pop-in animation and enables its watch
 * button only below the heart cap. When GameSetting.isPlus is set, opening grants one heart,
 * stores a deadline 30 minutes ahead under "TimeHeartVideo" in PlayerPrefs, and clears the flag.
 * CountDownTime then runs once per second, shows the time left until that deadline and keeps the
 * button disabled. When the deadline is reached it deletes the keys, re-enables the button and
 * stops repeating. WatchAdsHeart closes the popup and requests a rewarded ad, or opens a
 * no-internet popup when offline.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PopupHeart : MonoBehaviour
{
    /// <summary>
    /// Points to the most recently awakened instance.
    /// </summary>
    public static PopupHeart intance;
    public Image imgBlack;

    public Button btnClose;
    public Button btnWatch;

    public Text txtTime;

    int minute;
    int second;
    int countMinutes;
    int countSeconds;
    int countTime;
    int heartTem;

    bool isCountTime;

    public GameObject prefabNoInternetConnect;

    public GameObject canvas;

    DateTime _timeLog;

    void Awake()
    {
        intance = this;
    }

    DateTime dtTimeTmp;
    void OnEnable()
    {
        AudioManage.instance.PlaySoundSlide();
        this.transform.localPosition = Vector3.zero;
        this.transform.localScale = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });

        // This state can be overridden at once, because CountDownTime disables the button while a
        // deadline is stored.
        if (GameConstan.GetHeart() == GameConstan.maxHeart)
        {
            btnWatch.enabled = false;
        }
        else
        {
            btnWatch.enabled = true;
        }

        if (GameSetting.isPlus)
        {
            if (GameConstan.GetHeart() < GameConstan.maxHeart)
            {
                GameConstan.AddHeart(1);
            }

            // An existing deadline is kept, so a later grant does not restart the cooldown.
            if (!PlayerPrefs.HasKey("TimeHeartVideo"))
            {
                PlayerPrefs.SetString("TimeHeartVideo", DateTime.Now.AddMinutes(30).ToString());
            }

            // The first call runs immediately, then once per second. The method is looked up by
            // its string name, so renaming CountDownTime would silently break the timer.
            InvokeRepeating("CountDownTime", 0f, 1f);
            // The flags are cleared so that reopening the popup does not grant another heart.
            GameSetting.isPlus = false;
            GameSetting.isHeart = false;
            TopBarMap.instance.updateHeart();
        }
        else
        {
            if (PlayerPrefs.HasKey("TimeHeartVideo"))
            {
                InvokeRepeating("CountDownTime", 0f, 1f);
            }
        }
    }

    void Start()
    {
        btnClose.onClick.AddListener(OnClickCloseButton);
    }

    void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            this.gameObject.SetActive(false);
            imgBlack.gameObject.SetActive(false);
        });
    }

    public void WatchAdsHeart()
    {
        if (Connectivity.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();
            GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
            transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
            {
                this.gameObject.SetActive(false);
                imgBlack.gameObject.SetActive(false);

                // isHeart is set before the rewarded ad is requested.
                GameSetting.isHeart = true;
                AdsController.instance.ShowAdMobRewarded();
            });
        }
        else
        {
            GameObject pop = Instantiate(prefabNoInternetConnect, canvas.transform);
            pop.SetActive(true);
        }
    }

    void CountDownTime()
    {
        if (!PlayerPrefs.HasKey("TimeHeartVideo"))
        {
            return;
        }

        // The deadline round-trips through DateTime.ToString and DateTime.Parse, both of which use
        // the current culture.
        DateTime tem = DateTime.Parse(PlayerPrefs.GetString("TimeHeartVideo"));
        // Rebuilding the deadline drops fractions of a second. For example, with a deadline of
        // 12:30:00 and a current time of 12:05:20.4, ts is 24:39.6, which displays as "24 : 39".
        DateTime dt = new DateTime(tem.Year, tem.Month, tem.Day, tem.Hour, tem.Minute, tem.Second);
        TimeSpan ts = dt - DateTime.Now;
        string countMinuteString;
        // Values are padded to two digits, so 7 becomes "07".
        if (ts.Minutes >= 10)
        {
            countMinuteString = ts.Minutes.ToString();
        }
        else
        {
            countMinuteString = "0" + ts.Minutes.ToString();
        }

        string countSecondString;
        if (ts.Seconds >= 10)
        {
            countSecondString = ts.Seconds.ToString();
        }
        else
        {
            countSecondString = "0" + ts.Seconds.ToString();
        }

        btnWatch.enabled = false;
        txtTime.text = countMinuteString + " : " + countSecondString;
        // A zero remainder means the deadline has been reached. CancelInvoke stops every pending
        // invoke on this component.
        if (ts.Minutes == 0 && ts.Seconds == 0)
        {
            btnWatch.enabled = true;
            PlayerPrefs.DeleteKey("TimeWatchHeart");
            PlayerPrefs.DeleteKey("TimeHeartVideo");
            txtTime.text = "Watch Ads";
            CancelInvoke();
        }
        else if (ts.Minutes < 0 || ts.Seconds < 0)
        {
            btnWatch.enabled = true;
            PlayerPrefs.DeleteKey("TimeWatchHeart");
            PlayerPrefs.DeleteKey("TimeHeartVideo");
            txtTime.text = "Watch Ads";
            CancelInvoke();
        }
    }
}
