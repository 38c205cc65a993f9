/*
 * Runs the map screen's top bar. It shows coin, gem and life counts, slides the bar in and out
 * with DOTween, and opens the shop on a chosen tab. It also runs two once-per-second countdowns
 * with InvokeRepeating. One gives back a life every 1800 seconds, based on a timestamp under
 * "TimeHeartBar". The other keeps the rewarded-video button locked until a cooldown based on the
 * "WatchAds" timestamp runs out. OnEnable loads balances, runs updateHeart and CheckTimeWatchAds,
 * and parks the bar off-screen; Start then animates it in. Both timers are worked out from
 * wall-clock time, so focus and resume events re-run the checks to credit time spent away.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;




public class TopBarMap : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable, so it points at whichever bar was enabled most recently; BuyHeartForGems
    /// reaches PlusHeart through it.
    /// </summary>
    public static TopBarMap instance;

    public Text txtCoins, txtGems, txtHeart, txtTimeHeart, TimeWatchAds, txtCommentHeart;
    public GameObject DelayTimePopup;
    public GameObject popupVideo, popupVideoFree;
    private DateTime timeToWatchNextAd; // For start task earn 1 gem

    public Button WatchAdsPopup;
    public Button btnBuy, btnWatchAds;
    public ShopController _shop;
    public SettingControler _setting;
    public WarningManage _warning;
    public WatchAd _videoAds;
    public Image btnHeart;
    public GameObject btnAddHeart;
    public GameObject PopupHeart;

    public GameObject ObjMoregame;

    private RectTransform rectTopBar;

    [SerializeField]
    private GameObject btnVideoDeActive;
    [SerializeField]
    private Button btnVideo;
    [SerializeField]
    private Text txtTimeVideo;

    /// <summary>
    /// Timestamp parsed from "WatchAds" by CheckTimeWatchAds; CountDownTimeLast2 counts from it, so
    /// that check has to run before the countdown is scheduled.
    /// </summary>
    private DateTime oldDate;
    private int minute, second;
    private int countMinutes, countSeconds;

    /// <summary>
    /// countTime is the number of seconds left until the next life; heartTem holds how many lives
    /// the last catch-up step in updateHeart granted.
    /// </summary>
    private int countTime, heartTem;
    private bool isCountTime;

    /// <summary>
    /// Base time of the life timer, read from "TimeHeartBar" in updateHeart; CountDownTime adds
    /// 1800 seconds to it when it grants a life.
    /// </summary>
    private DateTime _timeLog;

    private double timeLeft;

    public void ShowMorgame()
    {
        AudioManage.instance.PlayButtonClick();
        ObjMoregame.gameObject.SetActive(true);
    }
    /// <summary>
    /// Recomputes lives from the stored timestamp, so time spent outside the app is credited.
    /// </summary>
    void OnApplicationFocus()
    {
        updateHeart();
    }

    void Awake()
    {
        rectTopBar = transform.GetComponent<RectTransform>();
    }

    void OnEnable()
    {
        instance = this;
         GameSetting.clickBuyShop = false;
        // With full lives there is nothing to buy, so the add-life button is hidden.
        if (GameConstan.GetHeart() == GameConstan.maxHeart)
        {
            if (btnAddHeart)
                btnAddHeart.SetActive(false);
        }
        // On the first run this stores 50 coins and 0 gems; on later runs GameSetting is filled
        // from the stored values so other code sees the same balances.
        if (!PlayerPrefs.HasKey("PlayerCoins"))
        {
            PlayerPrefs.SetInt("PlayerCoins", 50);
            GameSetting.PlayerCoins = 50;
            txtCoins.text = GameSetting.PlayerCoins.ToString();
        }
        else
        {
            GameSetting.PlayerCoins = PlayerPrefs.GetInt("PlayerCoins");
            txtCoins.text = GameSetting.PlayerCoins.ToString();
        }

        if (!PlayerPrefs.HasKey("PlayerGems1"))
        {
            PlayerPrefs.SetInt("PlayerGems1", 0);
            PlayerPrefs.Save();
            GameSetting.PlayerGems = 0;
            txtGems.text = GameSetting.PlayerGems.ToString();
        }
        else
        {
            GameSetting.PlayerGems = PlayerPrefs.GetInt("PlayerGems1");
            txtGems.text = GameSetting.PlayerGems.ToString();
        }

        updateHeart();
        // Parks the bar 200 units up so that ShowTopBar in Start slides it down to y 0; HideTopBar
        // moves it back to this same offset.
        rectTopBar.anchoredPosition = new Vector2(0, 200);
        CheckTimeWatchAds();
    }

    /// <summary>
    /// When the app resumes, the ad cooldown may have run out in the background, so the lock state
    /// is checked again.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if(!isPause)
        {
            CheckTimeWatchAds();
        }
    }

    private void Start()
    {
        ShowTopBar();
    }

    /// <summary>
    /// Each Buy method follows the same pattern: click sound, then nothing if the shop is already
    /// open, otherwise open the shop on a tab and log analytics. Only some of them also set
    /// clickBuyShop or log "Click_ShowShop".
    /// </summary>
    public void BuyCoins()
    {
        GameSetting.clickBuyShop = true;
        AudioManage.instance.PlayButtonClick();
        // Returning here stops the shop from being opened twice and the store-opened event from
        // being logged twice.
        if (_shop.gameObject.activeSelf)
            return;
        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
        {

        }
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
        AnalyticsController.StoreOpened("topbarmap_buycoin", true);
        GameSetting.OnLogEvent("Click_ShowShop",1);
    }
    public void BuyCoinsUpgrade()
    {
        AudioManage.instance.PlayButtonClick();
        if (_shop.gameObject.activeSelf)
            return;
        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
        {

        }
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
        AnalyticsController.StoreOpened("topbarmap_buycoin", true);
    }
    public void BuyGems()
    {
        GameSetting.clickBuyShop = true;
        AudioManage.instance.PlayButtonClick();
        if (_shop.gameObject.activeSelf)
            return;
        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
        {

        }
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
        AnalyticsController.StoreOpened("topbarmap_buygems", true);
        GameSetting.OnLogEvent("Click_ShowShop",1);
    }

    public void BuyGemsOnSelect()
    {
        AudioManage.instance.PlayButtonClick();
        if (_shop.gameObject.activeSelf)
            return;
        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
        {

        }
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
        AnalyticsController.StoreOpened("topbarmap_buygems", true);
        GameSetting.OnLogEvent("Click_ShowShop",1);
    }

    public void BuyGemsUpgrade()
    {
        AudioManage.instance.PlayButtonClick();
        if (_shop.gameObject.activeSelf)
            return;
        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
        {

        }
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
        AnalyticsController.StoreOpened("topbarmap_buygems", true);
    }

    #region Show - Hide topbar

    public void HideTopBar()
    {
        // SetUpdate(true) runs the tween on unscaled time, so the bar still moves while
        // Time.timeScale is 0.
        rectTopBar.DOAnchorPos(new Vector2(rectTopBar.anchoredPosition.x, 200), 0.2f).SetEase(Ease.Linear).SetUpdate(true);
    }

    public void ShowTopBar()
    {
        rectTopBar.DOAnchorPos(new Vector2(rectTopBar.anchoredPosition.x, 0), 0.2f).SetEase(Ease.Linear).SetUpdate(true);
    }

    #endregion

    public void BuyBosster()
    {
        GameSetting.clickBuyShop = true;
        AudioManage.instance.PlayButtonClick();

        if (_shop.gameObject.activeSelf)
            return;

        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
        {

        }
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.BOOST);
        AnalyticsController.StoreOpened("btnShop", true);
        GameSetting.OnLogEvent("Click_ShowShop",1);

    }
    public void BuyBossterOnLevel()
    {
        AudioManage.instance.PlayButtonClick();
        if (_shop.gameObject.activeSelf)
            return;
        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
        {

        }
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.BOOST);
        AnalyticsController.StoreOpened("btnShop", true);
        GameSetting.OnLogEvent("Click_ShowShop",1);
    }

    public void BuyHeart()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetHeart() == GameConstan.maxHeart)
            return;
		else
		{
			PopupHeart.SetActive(true);
	        PopupHeart.transform.GetChild(0).gameObject.SetActive(true);
	        // Below the maximum, the popup offers both buying a life and watching an ad for one.
	        if(GameConstan.GetHeart() < GameConstan.maxHeart)
	        {
	        	btnBuy.gameObject.SetActive(true);
		        btnWatchAds.gameObject.SetActive(true);
		        txtCommentHeart.text = "Get a live!";
	        }
	        else
	        {
				btnBuy.gameObject.SetActive(false);
		        btnWatchAds.gameObject.SetActive(false);
		        txtCommentHeart.text = "You have a full set lives. It's time to play!";
	        }
	    }
    }

    /// <summary>
    /// Swaps 5 gems for 1 life. With fewer than 5 gems it opens the gem shop tab instead.
    /// </summary>
    public void BuyHeartForGems()
    {
        AudioManage.instance.PlayButtonClick();
        if(GameConstan.GetGem() >= 5)
        {
            GameConstan.AddGem(-5,true);
            GameConstan.AddHeart(1);
            instance.PlusHeart();
            // After the close animation the popup is deactivated and its scale reset to one, so
            // the next BuyHeart opens it at full size.
            PopupHeart.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
            {
                PopupHeart.SetActive(false);
                PopupHeart.transform.localScale = Vector3.one;
                PopupHeart.transform.GetChild(0).gameObject.SetActive(false);
            });
        }
        else
        {
            BuyGemsOnSelect();
        }
    }

    public void ShowVideoAds()
    {
        AudioManage.instance.PlayButtonClick();
        if (gameObject)
        {
            // The rewarded ad is only requested when Connectivity reports internet; otherwise the
            // no-internet popup is shown.
            if (Connectivity.HasInternet())
            {
                AdsController.instance.ShowAdMobRewarded();
                GameSupport.GameSupportUI.OnLogEvent("Watch_ads_map", 1);
            }
            else
            {
                GameSetting.showNoInternetPopup();
            }
        }
    }

    /// <summary>
    /// With no "WatchAds" key, the video button can be used. With the key present, the button
    /// starts locked and the cooldown rule depends on ADS_COUNTRY. When it is 1, the lock lasts 30
    /// minutes from the stored time: stored 10:00 and now 10:20 gives 20 minutes, so the countdown
    /// starts; at 10:31 the button unlocks. For other values, it unlocks once the calendar year or
    /// the day of year moves past the stored one.
    /// </summary>
    private void CheckTimeWatchAds()
    {
        if (!PlayerPrefs.HasKey("WatchAds"))
        {
            btnVideo.enabled = true;
            btnVideoDeActive.SetActive(false);
            txtTimeVideo.text = string.Empty;
        }
        else
        {
            btnVideo.enabled = false;
            btnVideoDeActive.SetActive(true);
            // DateTime.Parse throws if the stored text cannot be read as a date in the current
            // culture.
            oldDate = DateTime.Parse(PlayerPrefs.GetString("WatchAds"));
            DateTime curTime = DateTime.Now;


            if (GameSetting.ADS_COUNTRY == 1)
            {
                TimeSpan different1 = curTime - oldDate;

                if (different1.TotalMinutes >= 30)
                {
                    btnVideo.enabled = true;
                    btnVideoDeActive.SetActive(false);
                    txtTimeVideo.text = string.Empty;

                    if (PlayerPrefs.HasKey("WatchAds"))
                        PlayerPrefs.DeleteKey("WatchAds");
                    GameSetting.WatchAds = 0;
                    // Unlocking also resets the watch counter to 0 and stores it under
                    // "CountWatchAds".
                    PlayerPrefs.SetInt("CountWatchAds", GameSetting.WatchAds);

                    CancelInvoke("CountDownTimeLast2");
                }
                else
                {
                    InvokeRepeating("CountDownTimeLast2", 0f, 1f);
                }
            }
            else
            {
                // The year is compared first because DayOfYear restarts each January. On 1 Jan the
                // day of year is 1, which is lower than 365 for 31 Dec, yet the year is greater.
                if (curTime.Year > oldDate.Year)
                {
                    btnVideo.enabled = true;
                    btnVideoDeActive.SetActive(false);
                    txtTimeVideo.text = string.Empty;

                    if (PlayerPrefs.HasKey("WatchAds"))
                        PlayerPrefs.DeleteKey("WatchAds");
                    GameSetting.WatchAds = 0;
                    PlayerPrefs.SetInt("CountWatchAds", GameSetting.WatchAds);

                    CancelInvoke("CountDownTimeLast2");
                }
                else
                {
                    if (curTime.DayOfYear > oldDate.DayOfYear)
                    {
                        btnVideo.enabled = true;
                        btnVideoDeActive.SetActive(false);
                        txtTimeVideo.text = string.Empty;

                        if (PlayerPrefs.HasKey("WatchAds"))
                            PlayerPrefs.DeleteKey("WatchAds");
                        GameSetting.WatchAds = 0;
                        PlayerPrefs.SetInt("CountWatchAds", GameSetting.WatchAds);

                        CancelInvoke("CountDownTimeLast2");
                    }
                    else
                    {
                        InvokeRepeating("CountDownTimeLast2", 0f, 1f);
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Runs once per second and shows the time left on the video lock. When ADS_COUNTRY is 1, the
    /// target is oldDate plus 1800 seconds; otherwise it is 23:59:00 today. Each field is
    /// zero-padded to two digits, and hours appear only when above zero, so 125 seconds left shows
    /// as "02:05".
    /// </summary>
    void CountDownTimeLast2()
    {   
        if(GameSetting.ADS_COUNTRY == 1)
        {
            DateTime dt = oldDate.AddSeconds(1800);
            TimeSpan Checktime = dt - DateTime.Now;
            
            string hours, minutes, seconds;

            if (Checktime.Hours >= 10)
                hours = Checktime.Hours.ToString();
            else
                hours = "0" + Checktime.Hours;

            if (Checktime.Minutes >= 10)
                minutes = Checktime.Minutes.ToString();
            else
                minutes = "0" + Checktime.Minutes;

            if (Checktime.Seconds >= 10)
                seconds = Checktime.Seconds.ToString();
            else
                seconds = "0" + Checktime.Seconds;


            if (Checktime.Hours > 0)
                txtTimeVideo.text = hours + ":" + minutes + ":" + seconds;
            else
                txtTimeVideo.text = minutes + ":" + seconds;


            // TimeSpan parts are truncated toward zero, so the unlock fires on the tick where less
            // than one whole second is left. It clears the key, resets the counter and stops this
            // timer.
            if (Checktime.Hours == 0 && Checktime.Minutes == 0 && Checktime.Seconds == 0)
            {
                PlayerPrefs.DeleteKey("WatchAds");
                GameSetting.WatchAds = 0;
                PlayerPrefs.SetInt("CountWatchAds", GameSetting.WatchAds);

                btnVideo.enabled = true;
                btnVideoDeActive.SetActive(false);
                txtTimeVideo.text = string.Empty;

                CancelInvoke("CountDownTimeLast2");
            }
        }
        else
        {
            // For the daily rule, the countdown ends at one minute before midnight. The day-change
            // test in CheckTimeWatchAds covers launches after midnight.
            DateTime dt = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day, 23,59, 0);
            TimeSpan Checktime = dt - DateTime.Now;
            string hours, minutes, seconds;

            if (Checktime.Hours >= 10)
                hours = Checktime.Hours.ToString();
            else
                hours = "0" + Checktime.Hours;

            if (Checktime.Minutes >= 10)
                minutes = Checktime.Minutes.ToString();
            else
                minutes = "0" + Checktime.Minutes;

            if (Checktime.Seconds >= 10)
                seconds = Checktime.Seconds.ToString();
            else
                seconds = "0" + Checktime.Seconds;


            if (Checktime.Hours > 0)
                txtTimeVideo.text = hours + ":" + minutes + ":" + seconds;
            else
                txtTimeVideo.text = minutes + ":" + seconds;
            

            if (Checktime.Hours == 0 && Checktime.Minutes == 0 && Checktime.Seconds == 0)
            {
                PlayerPrefs.DeleteKey("WatchAds");
                GameSetting.WatchAds = 0;
                PlayerPrefs.SetInt("CountWatchAds", GameSetting.WatchAds);

                btnVideo.enabled = true;
                btnVideoDeActive.SetActive(false);
                txtTimeVideo.text = string.Empty;

                CancelInvoke("CountDownTimeLast2");
            }
        }
       
    }
    /// <summary>
    /// Logs a custom analytics event, then hides the bar and opens settings, unless settings are
    /// already showing.
    /// </summary>
    public void ShowSetting()
    {
        UnityEngine.Analytics.Analytics.CustomEvent("topbarmap_setting_button_click", new Dictionary<string, object>() { { "topbarmap_setting_button_click", 1 } });
        AudioManage.instance.PlayButtonClick();
        if (_setting.gameObject.activeSelf)
            return;
        HideTopBar();
        _setting.gameObject.SetActive(true);
        _setting.ShowSetting();
    }

    public void ShowPopupVideo()
    {
        popupVideo.SetActive(true);
    }
    public void ShowPopupFree()
    {
        popupVideoFree.SetActive(true);
    }

    /// <summary>
    /// Refreshes the life count after a purchase. At the maximum it clears the timer keys and hides
    /// the add button. A running CountDownTime stops itself on its next tick once lives are full.
    /// </summary>
    public void PlusHeart()
    {
        int HeartCount = GameConstan.GetHeart();
        txtHeart.text = HeartCount.ToString();
        if (HeartCount >= GameConstan.maxHeart)
        {
            PlayerPrefs.DeleteKey("TimeHeartBar");
            PlayerPrefs.DeleteKey("heartTem");
            txtTimeHeart.text = "5/5";
            heartTem = 0;
            btnAddHeart.SetActive(false);
        }
    }

    /// <summary>
    /// Elapsed whole seconds since "TimeHeartBar" are reduced by 1800 for each life already
    /// credited through the "heartTem" count. There are three cases. If enough time has passed to
    /// fill every missing life, they are all added. If less than one interval has passed, the
    /// countdown starts with the remainder. Otherwise floor(elapsed/1800) lives are credited and
    /// recorded, and the method calls itself to settle the rest.
    /// </summary>
    public void updateHeart()
    {
        //  Cứ 30 phut get heart
        float dif = 1800;
        int HeartCount = GameConstan.GetHeart();
        
        txtHeart.text = HeartCount.ToString();
        if(HeartCount == GameConstan.maxHeart)
        {
            PlayerPrefs.DeleteKey("TimeHeartBar");
            PlayerPrefs.DeleteKey("heartTem");
            txtTimeHeart.text = "5/5";
            heartTem = 0;
        }
        else
        {
            btnAddHeart.SetActive(true);
            btnHeart.raycastTarget = true;
            // Below the maximum, "TimeHeartBar" has to hold text that parses as a date, or Parse
            // throws.
            _timeLog = DateTime.Parse(PlayerPrefs.GetString("TimeHeartBar"));
            DateTime curTime = DateTime.Now;
            TimeSpan different = curTime - _timeLog;

            // Builds whole seconds from the TimeSpan parts, which drops fractions. Example: 4000 s
            // elapsed with a heartTem read of 0 gives 4000. With a maximum of 5 and 2 lives, 5400
            // seconds are needed to fill up, so the last branch grants floor(4000/1800) = 2 lives.
            int curSecond = different.Days * 60 * 60 * 24 + different.Hours * 60 * 60 + different.Minutes * 60 + different.Seconds - PlayerPrefsX.GetInt("heartTem", 0) * 1800;
            if (curSecond > (GameConstan.maxHeart - GameConstan.GetHeart()) * dif)// reset time khi claim len nhieu
            {

                // All missing lives are granted at once. The recursive call then finds the count
                // at the maximum and deletes the timer keys.
                DateTime resetTime = _timeLog.AddSeconds(dif * (GameConstan.maxHeart - GameConstan.GetHeart()));
                PlayerPrefs.SetString("TimeHeartBar", resetTime.ToString());
                GameConstan.AddHeart(GameConstan.maxHeart - GameConstan.GetHeart());
                updateHeart();
            }
            else if (curSecond < dif) // Dem thoi gian
            {
                // The remainder becomes the countdown: 400 seconds into an interval leaves 1400.
                countTime = 1800 - curSecond;

                // This guard keeps repeated focus calls from stacking more than one per-second
                // schedule.
                if (!IsInvoking("CountDownTime"))
                    InvokeRepeating("CountDownTime", 0f, 1f);
            }
            else
            {
                heartTem = (int)(curSecond / 1800);

                // The credited lives are added to the stored heartTem count, so the next pass
                // subtracts their 1800-second intervals from the elapsed time.
                PlayerPrefs.SetInt("heartTem", PlayerPrefsX.GetInt("heartTem", 0) + heartTem);
                GameConstan.AddHeart(heartTem);
                updateHeart();
            }
        }
    }

    /// <summary>
    /// Each tick takes one second off countTime. When it reaches zero, one life is granted,
    /// "TimeHeartBar" is saved as _timeLog plus 1800 seconds, and the count restarts at 1799.
    /// </summary>
    void CountDownTime()
    {
        if (GameConstan.GetHeart() < GameConstan.maxHeart)
        {

            if (countTime > 0)
            {
                countTime--;
            }
            else // set time heart
            {
                DateTime curTime = _timeLog.AddSeconds(1800);
                PlayerPrefs.SetString("TimeHeartBar", curTime.ToString());

                GameConstan.AddHeart(1);
                txtHeart.text = GameConstan.GetHeart().ToString();
                countTime = 1800;
                countTime--;
            }
            // Shows the count as minutes:seconds with two digits each, so 1400 seconds shows as
            // "23:20".
            string minutes = (countTime / 60).ToString("00");
            string seconds = (countTime % 60).ToString("00");
            txtTimeHeart.text = minutes + ":" + seconds;

            // Reaching the maximum during the countdown clears the keys, shows "Full" and stops
            // the heart icon from taking clicks.
            if (GameConstan.GetHeart() == GameConstan.maxHeart)
            {
                PlayerPrefs.DeleteKey("TimeHeartBar");
                PlayerPrefs.DeleteKey("heartTem");
                btnAddHeart.SetActive(false);
                btnHeart.raycastTarget = false;
                txtTimeHeart.text = "Full";
                heartTem = 0;
            }
        }
        else
        {
            // Once lives are full, this branch resets the counters and cancels its own repeating
            // invoke.
            heartTem = 0;
            countTime = 0;
            isCountTime = false;
            CancelInvoke("CountDownTime");
        }
    }
    public void updateCoinGem()
    {
        // Negative balances are shown as "0"; the stored values are left unchanged.
        if(GameConstan.GetCoin() >= 0)
            txtCoins.text = GameConstan.GetCoin().ToString();
        else
            txtCoins.text = "0";
        if (GameConstan.GetGem() >= 0)
            txtGems.text = GameConstan.GetGem().ToString();
        else
            txtGems.text = "0";
    }

    /// <summary>
    /// Saves the current time, and that time plus five minutes, as OLE Automation doubles, and sets
    /// a flag.
    /// </summary>
    public void saveTimeAds()
    {
        timeToWatchNextAd = DateTime.Now.AddMinutes(5);
        SetDouble("startVideoEarn1Gem", DateTime.Now.ToOADate());
        SetDouble("reactivatestartVideoEarn1Gem", timeToWatchNextAd.ToOADate());
        PlayerPrefs.SetInt("show ads VideoEarn1Gem", 1);
    }

    /// <summary>
    /// Null or empty text returns 0. Any other text goes to double.Parse, which throws on text it
    /// cannot read as a number.
    /// </summary>
    public static double StringToDouble(string target)
    {
        if (string.IsNullOrEmpty(target))
        {
            return 0;
        }
        else
        {
            return (double.Parse(target));
        }
    }

    static string DoubleToString(Double target)
    {
        // The "R" round-trip format writes the double so that parsing it gives back exactly the
        // same value.
        return target.ToString("R");
    }

    public static double GetDouble(string key)
    {
        return GetDouble(key, 0);
    }

    /// <summary>
    /// The default is turned into the same string format, so a missing key parses back to
    /// defaultValue.
    /// </summary>
    public static double GetDouble(string key, double defaultValue)
    {
        var defaultString = DoubleToString(defaultValue);
        return StringToDouble(PlayerPrefs.GetString(key, defaultString));
    }
    public static void SetDouble(string key, Double value)
    {
        PlayerPrefs.SetString(key, DoubleToString(value));
    }

    public static void DeleTeFileSave(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }
    /// <summary>
    /// GetComponent on the button returns an Image on the button's own GameObject, so this hides
    /// the whole button object and disables its click handling.
    /// </summary>
    private void DisableButton(Button button)
    {
        button.GetComponent<Image>().gameObject.SetActive(false);
        button.enabled = false;
    }

    private void EnableButton(Button button)
    {
        button.GetComponent<Image>().gameObject.SetActive(true);
        button.enabled = true;
    }
}
