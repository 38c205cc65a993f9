/*
 * Runs the level-lost popup. On enable it preloads an interstitial ad, resets per-level flags,
 * takes one heart once per loss, animates a heart flying off and marks the failed level condition.
 * Start decides whether the skip button is offered and logs a lose event to Facebook. ShowGamelose
 * scales the panel in and fades in a black backdrop, and HideGamelose scales it out and then
 * deactivates it. The exit buttons BackMap, SkipLevel and Replay all leave through Loading, which
 * passes a scene id to the loading screen; BackMap and SkipLevel also count toward an interstitial
 * shown every Ads_Num exits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using Facebook.Unity;

public class GameLost : MonoBehaviour
{
    public PopupPause _warning;
    [SerializeField] private Image imgBlack;
    [SerializeField] private Image imgCheck;
    [SerializeField] private TextMeshProUGUI txtBarCoins;
    [SerializeField] private TextMeshProUGUI txtCondation;
    [SerializeField] private GameObject heart;
    [SerializeField] private GameObject _panel;
    [SerializeField] private Text txtConis;
    [SerializeField] private GameObject character;
    [SerializeField] private GameObject btnSkip;
    [SerializeField] private Image IconCheck1;
    [SerializeField] private Image IconCheck2;
    [SerializeField] private Image IconCheck3;
    [SerializeField] private Image Condation1;
    [SerializeField] private Image Condation2;
    public ProcessLoading _loading;
    public static bool errorPlay;
    public AudioSource _audio;
    public static GameLost intance;
    int CountClick = 0;
    public Text txtTarget;
    public Sprite spriteMark;
    public Sprite spriteX;

    public GameObject prefabNoInternetConnect;
    public GameObject canvas;
    DateTime _timeLog;
    void HideComplete()
    {
        this.gameObject.SetActive(false);
    }
    public void HideGamelose()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }
    public void ShowGamelose()
    {
        // When the top bar reports a paused game nothing happens, so there is no sound, animation
        // or fail analytics.
        if (TopBar.instance.isPauseGame)
        {
            return;
        }
        AudioManage.instance.PlaySoundSlide();
        StopSoundClock();
        txtTarget.text = TopBar.instance.txtCoins.text;
        OnShowTarget();
        // The panel starts at zero scale at its parent's origin so the tween grows it from
        // nothing.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        // The backdrop starts fully transparent and only fades to fadeAmount after the first scale
        // step finishes.
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // SetUpdate(true) runs the tweens on unscaled time, so they still play when Time.timeScale
        // is 0.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });

        AnalyticsController.LevelFail();
    }
    void OnEnable()
    {
        AdsController.instance.AdMobLoadInter(AdsController.AdLocation.LevelComplete);
        intance = this;
        // Negative coin counts are clamped to 0 before being shown.
        if (GameSetting.Current_Coins <= 0) GameSetting.Current_Coins = 0;
        txtConis.text = GameSetting.Current_Coins.ToString();
        GameSetting.isNofire = false;
        GameSetting.isNoPrice = false;
        GameSetting.isNoTimer = false;
        iTween.ScaleFrom(character, iTween.Hash("scale", Vector3.one * 5f, "time", 1f));

        StartCoroutine(waitTime());
        LoadTargetLevel();
        // The isGameLose flag makes sure the heart is taken once per loss: while it stays true,
        // enabling the panel again deducts nothing.
        if (!GameSetting.isGameLose)
        {
            GameConstan.AddHeart(-1);
            GameSetting.isGameLose = true;
        }

        // Starts the heart-refill timestamp only if none exists, so a countdown already running is
        // kept. CheckHeart reads this key.
        if (!PlayerPrefs.HasKey("TimeHeartBar"))
        {
            PlayerPrefs.SetString("TimeHeartBar", DateTime.Now.ToString());
        }
    }

    private void Start()
    {
        // With no stored skip timestamp, reaching maxSkip skips hides the button and stores the
        // current time as that timestamp.
        if (!PlayerPrefs.HasKey("SkipLevel"))
        {
            if (GameSetting.countSkip >= GameSetting.maxSkip)
            {
                btnSkip.SetActive(false);
                PlayerPrefs.SetString("SkipLevel", DateTime.Now.ToString());
            }
        }
        else
        {
            DateTime _timeLog = DateTime.Parse(PlayerPrefs.GetString("SkipLevel"));
            DateTime now = DateTime.Now;
            // Year, month and day are compared separately and joined with OR. For example, a stamp
            // from the 31st checked on the 1st of the next month passes through the month test.
            if (now.Year > _timeLog.Year || now.Month > _timeLog.Month || now.Day > _timeLog.Day)
            {
                btnSkip.SetActive(true);
                PlayerPrefs.DeleteKey("SkipLevel");
            }
            else
            {
                btnSkip.SetActive(false);
            }
        }



        // Any star record for this level hides the skip button. SkipLevel writes a 0-star record,
        // so a skipped level also counts.
        if (PlayerPrefs.HasKey("numberStar" + GameSetting.Num_Levels))
        {
            btnSkip.SetActive(false);
        }

        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["Lose_level_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
        FB.LogAppEvent("Lose_level_v" + GameSetting.strVersion, 1, eventValues);
    }
    void OnShowTarget()
    {
        // Chooses the counter to compare with STAR1. Types 1, 2, 5–9 and 11 use coins; 3, 10, 12,
        // 13 and 15 use hearts; every other type uses gems.
        switch (GameSetting.Type_Level)
        {
            case 1:
            case 2:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
                OnCheckTarget(GameSetting.Current_Coins);
                break;
            case 3:
            case 10:
            case 12:
            case 13:
            case 15:
                OnCheckTarget(GameSetting.Current_Heart);
                break;
            default:
                OnCheckTarget(GameSetting.Current_Gems);
                break;
        }
    }
    void OnCheckTarget(int num)
    {
        // A value below STAR1 shows the X sprite, and a value equal to or above it shows the check
        // mark. For example, with STAR1 = 100, 99 gives X and 100 gives the mark.
        if (num < GameSetting.STAR1)
        {
            imgCheck.sprite = spriteX;
        }
        else
        {
            imgCheck.sprite = spriteMark;
        }

    }

    void CheckItem(bool _check)
    {
        // This only ever activates Condation2; a false value leaves its current active state as it
        // is.
        if (_check)
        {
            Condation2.gameObject.SetActive(true);
        }
    }

    protected void LoadTargetLevel()
    {
        // Types 1–4 and 10 match no case, so Condation2 keeps its sprite and is not activated
        // here.
        switch (GameSetting.Type_Level)
        {
            case 5:
            case 8:
                Condation2.sprite = Resources.Load<Sprite>("Topbar/No_Angry");
                CheckItem(GameSetting.isHungry);
                break;
            case 6:
            case 11:
                Condation2.sprite = Resources.Load<Sprite>("Topbar/No_Fire");
                CheckItem(GameSetting.isItemFire);
                break;
            case 7:
            case 9:
                Condation2.sprite = Resources.Load<Sprite>("Topbar/No_Recycle");
                CheckItem(GameSetting.isItemRecebin);
                break;
            case 12:
            case 13:
                Condation2.sprite = Resources.Load<Sprite>("Topbar/No_Angry");
                CheckItem(GameSetting.isHungry);
                break;
            case 14:
                Condation2.sprite = Resources.Load<Sprite>("Topbar/No_Angry");
                CheckItem(GameSetting.isHungry);
                break;
            case 15:
                Condation2.sprite = Resources.Load<Sprite>("Topbar/No_Recycle");
                CheckItem(GameSetting.isItemRecebin);
                break;
            case 16:
                Condation2.sprite = Resources.Load<Sprite>("Topbar/No_Recycle");
                CheckItem(GameSetting.isItemRecebin);
                break;
            case 17:
                Condation2.sprite = Resources.Load<Sprite>("Topbar/No_Fire");
                CheckItem(GameSetting.isItemFire);
                break;
        }
    }
    IEnumerator waitTime()
    {
        // After 0.5 s the heart moves 100 left over 1 s. At the same time it rises to y 30 in 0.4
        // s and then drops to -130 in 0.6 s, while it scales to 1 and then to 0 on the same
        // timing, so it arcs and vanishes at about 1.5 s.
        yield return new WaitForSeconds(0.5f);
        heart.SetActive(true);
        LeanTween.moveLocalX(heart.gameObject, -100f, 1f);
        LeanTween.moveLocalY(heart.gameObject, 30f, 0.4f).setEase(LeanTweenType.easeInOutSine).setOnComplete(() =>
        {
            LeanTween.moveLocalY(heart.gameObject, -130f, 0.6f);
        });

        LeanTween.scale(heart.gameObject, Vector3.one, 0.4f).setOnComplete(() =>
        {
            LeanTween.scale(heart.gameObject.gameObject, Vector3.zero, 0.6f).setOnComplete(() =>
            {
            });
        });
    }
    public void BackMap()
    {
        AudioManage.instance.PlayButtonClick();
        GameSetting.MaxAdsEndgameTemp += 1;
        PlayerPrefs.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
        // The exit counter is stored. An interstitial shows when the counter is a multiple of
        // Ads_Num, no NoAds key exists and Ads_On is 1, and then the counter resets. For example,
        // with Ads_Num 3, exits 1 and 2 show nothing and exit 3 shows the ad and resets to 0.
        if (GameSetting.MaxAdsEndgameTemp > 0 && GameSetting.MaxAdsEndgameTemp % GameSetting.Ads_Num == 0 && !PlayerPrefs.HasKey("NoAds") && GameSetting.Ads_On == 1)
        {
            AdsController.instance.ShowAdMobInter(AdsController.AdLocation.LevelComplete);
            GameSetting.OnLogEvent("Ads GameWin", 1);
            GameSetting.MaxAdsEndgameTemp = 0;
            PlayerPrefs.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
        }
        
        HideGamelose();

        Loading(0, GameConstan.id_map);
        errorPlay = false;
    }
    public void SkipLevel()
    {
        // The skip needs at least gemSkip gems. For example, gemSkip 10 with exactly 10 gems
        // succeeds and leaves 0.
        if (GameSetting.gemSkip <= GameConstan.GetGem())
        {
            GameConstan.AddGem(-GameSetting.gemSkip, true);
            int NewLevel = GameSetting.Num_Levels + 1;
            
            // Writes a 0-star record only when the level has none, so earned stars are never
            // overwritten.
            if (!PlayerPrefs.HasKey("numberStar" + GameSetting.Num_Levels))
            {
                PlayerPrefs.SetInt("numberStar" + GameSetting.Num_Levels, 0);
            }
            // The unlocked level only ever increases and is capped at 140. For example, skipping
            // level 140 gives NewLevel 141, which becomes 140.
            if (NewLevel > PlayerPrefsX.GetInt("Levels", 1))
            {
                if (NewLevel > 140) NewLevel = 140;
                PlayerPrefs.SetInt("Levels", NewLevel);
            }
            AudioManage.instance.PlayButtonClick();
            GameSetting.MaxAdsEndgameTemp += 1;
            PlayerPrefs.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
            if (GameSetting.MaxAdsEndgameTemp > 0 && GameSetting.MaxAdsEndgameTemp % GameSetting.Ads_Num == 0 && !PlayerPrefs.HasKey("NoAds") && GameSetting.Ads_On == 1)
            {
                AdsController.instance.ShowAdMobInter(AdsController.AdLocation.LevelComplete);
                GameSetting.OnLogEvent("Ads GameWin", 1);
                GameSetting.MaxAdsEndgameTemp = 0;
                PlayerPrefs.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
            }
            HideGamelose();

            Loading(0, GameConstan.id_map);
            errorPlay = false;

            GameSetting.countSkip++;
            PlayerPrefs.SetInt("countSkip", GameSetting.countSkip);
        }
        else
        {
            // With too few gems the gem shop opens when online; offline, a no-internet popup is
            // created under the canvas instead.
            if (Connectivity.HasInternet())
            {
                UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
            }
            else
            {
                GameObject AccHeart = Instantiate(prefabNoInternetConnect, canvas.transform);
                AccHeart.SetActive(true);
            }
        }

    }
    void CheckHeart()
    {
        // With 0 hearts and at least 1800 s since TimeHeartBar, one heart is added and the stamp
        // moves forward by exactly 1800 s, so leftover time counts toward the next heart. For
        // example, 2500 s elapsed gives +1 heart and carries 700 s. A call grants at most one
        // heart.
        if(GameConstan.GetHeart() == 0)
        {
            _timeLog = DateTime.Parse(PlayerPrefs.GetString("TimeHeartBar"));
            DateTime now = DateTime.Now;
            TimeSpan diff3 = now - _timeLog;
            int totalSec = (int)diff3.TotalSeconds;
            if (totalSec >= 1800)
            {
                GameConstan.AddHeart(1);
                DateTime newTimeLog = _timeLog.AddSeconds(1800);
                PlayerPrefs.SetString("TimeHeartBar", newTimeLog.ToString());
            }
        }
    }
    public void Replay()
    {
        // The refill check runs first, so a heart that has come due can be used for this replay.
        CheckHeart();
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetHeart() > 0)
        {
            // The panel is deactivated at once with no closing tween. Only restaurant ids 1–3 load
            // a scene; the matching singleton's time is reset to 0.
            HideComplete();
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    Loading(0, GameConstan.id_burger);
                    Singleton<GamePlay>.Instance.time = 0f;
                    break;
                case 2:
                    Loading(0, GameConstan.id_seadfood);
                    Singleton<GameManage>.Instance.time = 0f;
                    break;
                case 3:
                    Loading(0, GameConstan.id_steakhouse);
                    Singleton<GameManage>.Instance.time = 0f;

                    break;
            }
        }
        else
        {
            // With no hearts the warning popup is shown instead of reloading.
            _warning.gameObject.SetActive(true);
            _warning.ShowWarning();
        }
       // isUsedChanceBoost is cleared whether or not the replay happens.
       GameSetting.isUsedChanceBoost = false;
    }
    public void Loading(int timeAnimation, int nextScene)
    {
        // The loading object is activated before StartLoading is called on it.
        _loading.gameObject.SetActive(true);
        _loading.StartLoading(timeAnimation, nextScene);
    }

    void StopSoundClock()
    {
        // FindObjectsOfType returns only active ClockManage objects, and each one is deactivated
        // before the popup appears.
        ClockManage[] _objClock = FindObjectsOfType<ClockManage>();

        foreach (var t in _objClock)
        {
            t.gameObject.SetActive(false);
        }
    }
}
