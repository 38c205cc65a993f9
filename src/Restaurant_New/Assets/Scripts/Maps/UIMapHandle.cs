/*
 * Singleton controller for the map screen that shows level progress for three restaurants and
 * opens panels and popups by activating or instantiating them. Start splits the saved level into
 * progress for three 40-level restaurants and hides the upgrade icons that are still locked. It
 * also wires the buttons, starts a looping back-and-forth walk for the boy sprite, and polls every
 * 0.2 s to keep the starter-pack button pointing at the right offer. Several openers check network
 * status and spawn a no-internet popup instead. The ad path retries an interstitial until it is
 * ready or 25 attempts have run.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class UIMapHandle : MonoBehaviour
{
    public static UIMapHandle Instance
    {
        get; private set;
    }
    [Header("UI Handle")]
    public UIUpgradeHandle uiUpgradeBurger;
    public UIUpgradeSeafood uiUpgradeSeafood;
    public UIUpgradeSteakHouse uiUpgradeSteakHouse;
    public UIWarningHandle uiWarningHandle;
    public UIDecorateHandle uiDecorateHandle;
    public WarningAds warningAds;
    public IAPManagerStarterPack iapStarterPack;
    public UISpecialOfferHandle uiSpecialOffer;
    public ShopController shopController;
    public LevelScreen levelSreen;
    public TopBarMap topBarMap;
    public TutorialMap tutorialMap;
    public DailyBonus dailyBonus;
    public UIGiftCodeHandle uiGiftCodeHandle;
    public ProcessLoading loading;
    [Header("Burger Region")]
    public Image imgProgressBurger;
    public Text txtProgressBurger;
    public Button btnUpgrade;
    public Button btnUpgradeSeafood;
    public Button btnUpgradeSteakHouse;
    public Button btnStarterPack;
    public Button btnComingSoon;
    [Header("Seafood Region")]
    public Image imgUpgrade;
    [Header("Seafood Region")]
    public Image imgUpgradeSeafood;
    [Header("Seafood Region")]
    public Image imgSteakHouse;
    public RectTransform rectBoy;
    public Image imgProgressSeafood;
    public Text txtProgressSeafood;
    public Text txtProgressSteakHouse;
    /// <summary>
    /// Hold the current forward and return tweens of the walk loop so OnDisable can kill them.
    /// </summary>
    Tweener callBack1;
    Tweener callBack2;
    int coutNumberLoadAds;
    /// <summary>
    /// Anchored positions the boy walks between, in the rect's parent space.
    /// </summary>
    Vector2 startBoyPos = new Vector2(-190, 20);
    Vector2 endBoyPos = new Vector2(600, -40);
    public GameObject prefabUIRestaurantInfo;
    public GameObject prefabUIComingSoon;
    public GameObject prefabNoInternetConnect;
    public GameObject canvas;
    int level;
    /// <summary>
    /// True only while one of the three upgrade panels or the level screen is active. The shop,
    /// warning and offer popups are not counted.
    /// </summary>
    public bool isActivePopup
    {
        get
        {
            return uiUpgradeBurger.gameObject.activeSelf || uiUpgradeSeafood.gameObject.activeSelf || uiUpgradeSteakHouse.gameObject.activeSelf || levelSreen.gameObject.activeSelf;
        }
    }
    void Awake()
    {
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
        Input.multiTouchEnabled = false;
        // GetInt returns 0 when "Levels" has never been saved, which shows 0 progress everywhere.
        int levelBG = PlayerPrefs.GetInt("Levels");
        // Splits the level into per-restaurant progress. For example, 55 gives burger 40, seafood
        // 15 and steak 0; 95 gives 40, 40 and 15; 130 caps steak at 40. The other two counters are
        // assigned in every branch, so only the steak counter needs a starting value.
        int coutBurger; int coutSeaRes; int coutSteakHouse = 0;
        if (levelBG > 80)
        {
            if (levelBG <= 120)
            {
                coutSteakHouse = levelBG - 80;
            }
            else
            {
                coutSteakHouse = 40;
            }
            coutBurger = 40;
            coutSeaRes = 40;
        }
        else if (levelBG > 40)
        {
            coutBurger = 40;
            coutSeaRes = levelBG - 40;
        }
        else
        {
            coutBurger = levelBG;
            coutSeaRes = 0;
        }
        txtProgressBurger.text = coutBurger + "/" + GameSupport.GameData.TOTAL_LEVEL_BURGER;
        txtProgressSeafood.text = coutSeaRes + "/" + GameSupport.GameData.TOTAL_LEVEL_SEAFOOD;
        // The steak house total is the literal 40, while the other two totals come from GameData.
        txtProgressSteakHouse.text = coutSteakHouse + "/" + 40;
        // Disable button upgrade
        if (!PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            imgUpgrade.gameObject.SetActive(false);
        }
        // The thresholds 41 and 81 match the click handlers, which show restaurant info instead of
        // the panel below these levels.
        if (GameSupport.GameData.OnGetLevel() < 41)
        {
            imgUpgradeSeafood.gameObject.SetActive(false);
        }
        if (GameSupport.GameData.OnGetLevel() < 81)
        {
            imgSteakHouse.gameObject.SetActive(false);
        }
        // Add event
        OnSettingButtons();
        OnMoveBoyPos();
        // Polls by method name from time 0 every 0.2 s. Polling stops only after the special offer
        // has also been bought.
        InvokeRepeating("OnCheckBuyStarterPack", 0.0f, 0.2f);
        OnShowAdsCountry();
        // Written after OnShowAdsCountry has run, so on the very first Start the SHOW_ADS key is
        // missing and OnCheckShowAds skips ads. Later loads pass that check.
        PlayerPrefs.SetInt("SHOW_ADS", 1);
    }
    void OnDisable()
    {
        callBack1.Kill();
        callBack2.Kill();
    }

    /// <summary>
    /// Listeners are added once from Start. AddListener does not deduplicate, so calling this again
    /// would add duplicate handlers.
    /// </summary>
    void OnSettingButtons()
    {
        btnUpgrade.onClick.AddListener(OnClickUpgradeButton);
        btnUpgradeSeafood.onClick.AddListener(OnClickUpgradeSeafoodButton);
        btnUpgradeSteakHouse.onClick.AddListener(OnClickUpgradeSteakHouseButton);
        btnComingSoon.onClick.AddListener(OnInitUIComingSoon);
    }
    /// <summary>
    /// Before the starter pack is bought, the button uses the starter pack sprite and handler.
    /// After that purchase it switches to the special offer. Once the special offer is also bought,
    /// it hides the button and cancels the polling. Clearing listeners before each AddListener
    /// keeps exactly one handler, even though this runs five times a second.
    /// </summary>
    void OnCheckBuyStarterPack()
    {
        if (PlayerPrefs.HasKey("BuyStaterPack"))
        {
            btnStarterPack.gameObject.SetActive(true);
            btnStarterPack.image.sprite = ResoureMapHandle.Instance.spriteSpecialOffer;
            btnStarterPack.onClick.RemoveAllListeners();
            btnStarterPack.onClick.AddListener(OnShowSpecialOffer);
            if (PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
            {

                btnStarterPack.gameObject.SetActive(false);
                CancelInvoke("OnCheckBuyStarterPack");
            }
            return;
        }
        btnStarterPack.image.sprite = ResoureMapHandle.Instance.spriteStarterPack;
        btnStarterPack.gameObject.SetActive(true);
        btnStarterPack.onClick.RemoveAllListeners();
        btnStarterPack.onClick.AddListener(OnShowStarterPack);
    }
    void OnClickUpgradeButton()
    {
        // Clicks are ignored until the TutorialUpgrade key exists, matching the upgrade icon
        // hidden in Start.
        if (!PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            return;
        }
        onShowUpgradeBurger();
    }
    void OnClickUpgradeSeafoodButton()
    {
        // Below level 41 it opens the info popup for restaurant 2 instead of the upgrade panel.
        if (GameSupport.GameData.OnGetLevel() < 41)
        {
            OnInitUIRestaurantInfo(2);
            return;
        }
        onShowUpgradeSeafood();
    }
    void OnClickUpgradeSteakHouseButton()
    {
        // Below level 81 it opens the info popup for restaurant 3 instead.
        if (GameSupport.GameData.OnGetLevel() < 81)
        {
            OnInitUIRestaurantInfo(3);
            return;
        }
        onShowUpgradeSteakHouse();
    }
    /// <summary>
    /// Snaps to the start position, faces forward with scale 1, and walks 8 s to the end.
    /// OnMoveBoyBack mirrors x to -1 and walks 8 s back, then calls this again, giving a 16 s loop
    /// that runs until the tweens are killed.
    /// </summary>
    void OnMoveBoyPos()
    {
        rectBoy.anchoredPosition = startBoyPos;
        callBack1 = rectBoy.DOAnchorPos(endBoyPos, 8.0f)
            .OnStart(() =>
            {
                rectBoy.transform.localScale = Vector3.one;
            })
            .OnComplete(() =>
            {
                OnMoveBoyBack();
            });
    }
    void OnMoveBoyBack()
    {
        rectBoy.transform.localScale = new Vector3(-1, 1, 1);
        callBack2 = rectBoy.DOAnchorPos(startBoyPos, 8.0f)
        .OnComplete(() =>
        {
            OnMoveBoyPos();
        });
    }
    void OnInitUIRestaurantInfo(int idRestaurant)
    {
        AudioManage.instance.PlayButtonClick();
        // Creates a new popup under the canvas on each call and sets its data before activating
        // it, so the data is in place before it becomes active.
        GameObject newInfo = Instantiate(prefabUIRestaurantInfo, canvas.transform);
        UIRestaurantInfo info = newInfo.GetComponent<UIRestaurantInfo>();
        info.OnSetData(idRestaurant);
        newInfo.SetActive(true);
    }

    /// <summary>
    /// Needs both the SHOW_ADS PlayerPrefs key and ADS_COUNTRY 1, then waits 1 s before the first
    /// attempt.
    /// </summary>
    private void OnCheckShowAds()
    {
        if (PlayerPrefs.HasKey("SHOW_ADS"))
        {
            if (GameSetting.ADS_COUNTRY == 1)
            {
                Invoke("LoadAndShowAds", 1.0f);
            }
        }
    }
    /// <summary>
    /// Uses the same retry rule as the gameplay handle, at most 25 calls 0.5 s apart. It logs "Ads
    /// Loading" on every attempt, including the retries made when no ad was ready.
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
            GameSetting.OnLogEvent("Ads Loading", 1);
        }
        else
        {
            if (coutNumberLoadAds < 25)
            {
                AdsController.instance.ShowAdMobInter(AdsController.AdLocation.Loading);
                GameSetting.OnLogEvent("Ads Loading", 1);
                Invoke("LoadAndShowAds", 0.5f);
            }
        }

    }
    // Init Coming Soon
    public void OnInitUIComingSoon()
    {
        // Subscribers never get the coming-soon popup.
        if (GameSupport.GameData.isSubscriber)
        {
            return;
        }
        GameObject newComingSoon = Instantiate(prefabUIComingSoon, canvas.transform);
        newComingSoon.SetActive(true);
    }
    // Show UI Upgrade
    public void onShowUpgradeBurger()
    {
        uiUpgradeBurger.gameObject.SetActive(true);
    }
    // Set active UI Seafood
    public void onShowUpgradeSeafood()
    {
        uiUpgradeSeafood.gameObject.SetActive(true);
    }
    // Set active UI SteakHouse
    public void onShowUpgradeSteakHouse()
    {
        uiUpgradeSteakHouse.gameObject.SetActive(true);
    }
    public void OnShowWarning(string content)
    {
        uiWarningHandle.gameObject.SetActive(true);
        uiWarningHandle.OnSetText(content);
    }
    public void OnShowDecorate()
    {
        AudioManage.instance.PlayButtonClick();
        uiDecorateHandle.gameObject.SetActive(true);
        AnalyticsController.StoreOpened("fashion_shop_btn", false);
    }
    /// <summary>
    /// Offline, it spawns the no-internet popup. Online, it plays the click sound, sets
    /// isAdsStaterPack and opens the panel. The analytics event is logged in both cases.
    /// </summary>
    public void OnShowStarterPack()
    {
        if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
        {
            OnInitUINoInternet();
        }
        else
        {
            AudioManage.instance.PlayButtonClick();
            GameSetting.isAdsStaterPack = true;
            iapStarterPack.gameObject.SetActive(true);
        }
        AnalyticsController.StoreOpened("starter_pack_shop_btn", true);
    }
    public void OnShowSpecialOffer()
    {
        // Returns before logging once the offer is bought. Otherwise the analytics event is logged
        // whether or not the panel could open.
        if (PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
        {
            return;
        }
        if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
        {
            OnInitUINoInternet();
        }
        else
        {
            AudioManage.instance.PlayButtonClick();
            uiSpecialOffer.gameObject.SetActive(true);
        }
        AnalyticsController.StoreOpened("special_offer_show", true);
    }

    /// <summary>
    /// Each call adds another popup instance under the canvas.
    /// </summary>
    public void OnInitUINoInternet()
    {
        GameObject newObject = Instantiate(prefabNoInternetConnect, canvas.transform);
        newObject.SetActive(true);
    }
    public void OnShowGiftCode()
    {
        uiGiftCodeHandle.gameObject.SetActive(true);
    }
    // Show shop
    public void OnShowShop(GameSupport.TAB_IAP tabIAP)
    {
        // Offline, it returns before the event is logged, so "Show_shop_map" counts only shop
        // openings.
        if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
        {
            OnInitUINoInternet();
            return;
        }
        GameSupport.GameSupportUI.OnLogEvent("Show_shop_map", 1);
        shopController.gameObject.SetActive(true);
        shopController.ShowShop(tabIAP);
    }
    // Show tutorial
    public void OnShowTutorial(int step)
    {
        tutorialMap.gameObject.SetActive(true);
        tutorialMap.ActiveTutorial(step);
    }
    /// <summary>
    /// Shows the interstitial at once with no readiness check or retry. Only the NoAds key blocks
    /// it.
    /// </summary>
    public void OnShowAds()
    {
        if (PlayerPrefs.HasKey("NoAds"))
        {
            return;
        }
        AdsController.instance.ShowAdMobInter(AdsController.AdLocation.Loading);
        GameSetting.OnLogEvent("Ads Loading", 1);
    }
    /// <summary>
    /// The GameSetting.SHOW_ADS static flag is separate from the SHOW_ADS PlayerPrefs key checked
    /// in OnCheckShowAds. Both must allow ads, and the gameplay handle's Start sets the static flag
    /// to false.
    /// </summary>
    public void OnShowAdsCountry()
    {
        if (!PlayerPrefs.HasKey("BuyStaterPack"))
        {
            if (GameSetting.SHOW_ADS)
            {
                OnCheckShowAds();
            }
        }
    }
}
