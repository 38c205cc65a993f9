/*
 * Singleton hub for the gameplay scene's UI that holds inspector references to panels and opens
 * most of them by activating their GameObjects. Start sets the frame rate, turns off multitouch,
 * resets the session's ad and boost flags, and awards a daily-play achievement point from a
 * timestamp kept in PlayerPrefs. The shop and offer openers check network status first. The ad
 * path retries an interstitial on a timer until one is ready or 25 attempts have run.
 */
using UnityEngine;
using System;

public class UIGamePlayHandle : MonoBehaviour
{
    public static UIGamePlayHandle Instance
    {
        get; private set;
    }
    public UIUpgradeHandle uiUpgradeHandle;
    public UIUpgradeSeafood uiUpgradeSeafood;
    public UIUpgradeSteakHouse uiUpgradeSteakhouse;
    public UIChanceHandle uiChanceHandle;
    public IAPManagerStarterPack iapStarterPack;
    public UISpecialOfferHandle uiSpecialOffer;
    public RateScript rate;
    public GameLost gameLost;
    public GameWin gameWin;
    public PauseGameControll gamePause;

    public NeedBuyCus needBuyCus;

    public NeedBuyTimes needBuyTimes;

    public ShopController shopController;
    public TopBar topBar;
    public ProcessLoading loading;
    public WarningAds warningAds;
    public PopupPause popupPause1;
    public PopupPause popupPause2;

    public GameObject canvas;
    public GameObject prefabNoInternet;
    void Awake()
    {
        // The first instance becomes Instance. A later duplicate destroys its whole GameObject, so
        // only one handle survives in the scene.
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        Application.targetFrameRate = 60;
        GameSetting.SHOW_ADS = false;
        Input.multiTouchEnabled = false;
        GameSetting.isUsedChanceBoost = false;
        OnCheckTimePlay();
    }
    /// <summary>
    /// Freezes game time by setting timeScale to 0, which stops scaled updates and tweens until
    /// timeScale is raised again.
    /// </summary>
    void OnShowTutorial(int step)
    {
        Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
        TutorialHC.Instance.SetStep(step);
        Time.timeScale = 0;
    }
    /// <summary>
    /// On the first run it stores the current time and awards one Type7 point. On later runs it
    /// awards another point once at least one whole day has passed, then resets the stamp. Example:
    /// stored Monday 10:00, now Tuesday 09:00 gives 23 hours, Days 0 and no point; Tuesday 10:00
    /// gives Days 1 and a point.
    /// </summary>
    void OnCheckTimePlay()
    {
        DateTime timeFirst = DateTime.Now;
        if (!PlayerPrefs.HasKey("TIME_PLAY"))
        {
            PlayerPrefs.SetString("TIME_PLAY", timeFirst.ToString());
            AchievementControl.AddScoreAchiment(AchievementType.Type7, 1);
            return;
        }
        // The stamp is written with ToString and read back with DateTime.Parse, both using the
        // current culture's format.
        DateTime timePlayed = DateTime.Parse(PlayerPrefs.GetString("TIME_PLAY"));
        // TimeSpan.Days counts whole days only, so any gap under 24 hours gives 0.
        if ((timeFirst - timePlayed).Days >= 1)
        {
            AchievementControl.AddScoreAchiment(AchievementType.Type7, 1);
            PlayerPrefs.SetString("TIME_PLAY", timeFirst.ToString());
        }
    }
    // Show UI Upgrade
    public void onShowUpgradeBurger()
    {
        uiUpgradeHandle.gameObject.SetActive(true);
    }
    // Set active UI Seafood
    public void onShowUpgradeSeafood()
    {
        uiUpgradeSeafood.gameObject.SetActive(true);
    }
    // Set active UI SteakHouse
    public void onShowUpgradeSteakhouse()
    {
        uiUpgradeSteakhouse.gameObject.SetActive(true);
    }
    // Show shop
    public void OnShowShop()
    {
        shopController.gameObject.SetActive(true);
    }
    // Show Popup Chance
    public void OnShowChancePopup(GameSupport.LEVEL_TYPE type)
    {
        // Set Text Popup
        uiChanceHandle.OnSetContent(type);
        // Show popup
        uiChanceHandle.gameObject.SetActive(true);
    }
    /// <summary>
    /// Reactivates the popup without calling OnSetContent, so it shows whatever content was set
    /// last.
    /// </summary>
    public void OnUpdateChancePopup()
    {
        uiChanceHandle.gameObject.SetActive(true);
    }

    // Show UI Upgrade
    public void OnShowUpgrade()
    {
        // IDRestaurant 1, 2 and 3 open the burger, seafood and steak house panels. Any other value
        // opens nothing.
        switch (GameSetting.IDRestaurant)
        {
            case 1:

                onShowUpgradeBurger();
                break;
            case 2:
                onShowUpgradeSeafood();
                break;
            case 3:
                onShowUpgradeSteakhouse();
                break;
        }
    }
    /// <summary>
    /// Each call creates a new popup under the canvas, so repeated calls stack several copies.
    /// </summary>
    public void OnInitNoInternet()
    {
        GameObject newGame = Instantiate(prefabNoInternet, canvas.transform);
        newGame.SetActive(true);
    }
    /// <summary>
    /// When offline it shows the no-internet popup and returns before the shop opens or the event
    /// is logged.
    /// </summary>
    public void OnShowShop(GameSupport.TAB_IAP tabIAP)
    {
        if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
        {
            OnInitNoInternet();
            return;
        }
        shopController.gameObject.SetActive(true);
        shopController.ShowShop(tabIAP);
        GameSupport.GameSupportUI.OnLogEvent("Show_shop_gameplay", 1);
    }
    /// <summary>
    /// Unlike the shop, going offline here returns silently and shows no popup.
    /// </summary>
    public void OnShowStarterPack()
    {
        if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
        {
            return;
        }
        iapStarterPack.gameObject.SetActive(true);
    }
    /// <summary>
    /// Returns silently once the special offer key exists or when offline. The click sound and
    /// analytics happen only when the panel actually opens.
    /// </summary>
    public void OnShowSpecialOffer()
    {
        if (PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
        {
            return;
        }
        if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
        {
            return;
        }
        AudioManage.instance.PlayButtonClick();
        uiSpecialOffer.gameObject.SetActive(true);
        AnalyticsController.StoreOpened("special_offer_show", true);
    }
    /// <summary>
    /// Ads are considered only while the starter-pack purchase key is absent.
    /// </summary>
    public void OnShowAdsCountry()
    {
        if (!PlayerPrefs.HasKey("BuyStaterPack"))
        {
            OnCheckShowAds();
        }
    }
    private void OnCheckShowAds()
    {
        // Only runs when ADS_COUNTRY is 1. Invoke calls the method by its name string, so renaming
        // LoadAndShowAds breaks this call.
        if (GameSetting.ADS_COUNTRY == 1)
        {
            Invoke("LoadAndShowAds", 1.0f);
        }
    }
    /// <summary>
    /// Counts LoadAndShowAds calls for this handle's lifetime and is never reset.
    /// </summary>
    int coutNumberLoadAds;
    /// <summary>
    /// Stops at once if NoAds is set. A ready interstitial is shown and the retries end. Otherwise
    /// it still calls ShowAdMobInter and reschedules itself every 0.5 s while the count after
    /// incrementing is below 25. That gives at most 25 calls: the first at 1 s, the last at about
    /// 13 s.
    /// </summary>
    private void LoadAndShowAds()
    {
        if (PlayerPrefs.HasKey("NoAds"))
        {
            return;
        }
        coutNumberLoadAds++;
        if (AdsController.instance.HasAdMobInterstial(AdsController.AdLocation.Loading))
        {
            AdsController.instance.ShowAdMobInter(AdsController.AdLocation.Loading);
        }
        else
        {
            if (coutNumberLoadAds < 25)
            {
                AdsController.instance.ShowAdMobInter(AdsController.AdLocation.Loading);
                Invoke("LoadAndShowAds", 0.5f);
            }
        }
    }
}
