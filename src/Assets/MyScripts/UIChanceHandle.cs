/*
 * Second-chance popup, shown after the player fails a level by burning food, losing a customer or
 * trashing an item. Each time it is enabled it sets the need-chance flag, works out the single-use
 * gem price, picks buttons from the stored chance count, animates in, and applies the title and
 * icon for the stored levelType. The player can use a stored chance, pay gems for one chance or
 * for a bundle, watch an ad (RewardAds then applies the chance after a short real-time wait), or
 * quit, which runs the game-lose routine. Every success path ends in OnUseBoost, which restores
 * time scale and flags, reopens the round and undoes the failure through OnRefreshState. levelType
 * persists between openings, so OnSetContent must be called for the right failure before or while
 * the popup shows.
 */
using System.Collections;
using DG.Tweening;
using Facebook.Unity;
using GameSupport;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIChanceHandle : MonoBehaviour
{
    #region field
    public Image imgBlack;

    public Text txtQuanity;
    public Text txtContent;
    public Text txtTitle;
    public Text txtPrice1;
    public Text txtPrice3;

    public Image imgIcon;
    public Button btnOK;
    public Button btnClose;
    public Button btnBuy1;
    public Button btnBuy3;
    public Button btnWatch;

    /// <summary>
    /// Gem price of a single chance, recalculated in OnEnable.
    /// </summary>
    private int priceBoost = 0;

    public Sprite spriteNoBurn;
    public Sprite spriteNoCusLeave;
    public Sprite spriteNoRecycle;
    /// <summary>
    /// The failure that opened the popup. OnSetContent sets it, and OnInitData and OnRefreshState
    /// read it.
    /// </summary>
    GameSupport.LEVEL_TYPE levelType;

    public GameObject prefabNoInternetConnect;
    public GameObject canvas;

    #endregion

    #region SingletonPattern
    public static UIChanceHandle Instance
    {
        get;
        private set;
    }
    /// <summary>
    /// Instance keeps the first component to awake; later copies don't replace it, and it is never
    /// cleared here.
    /// </summary>
    void Awake()
    {

        if (Instance == null)
        {
            Instance = this;
        }
    }
    #endregion

    #region Init Start

    /// <summary>
    /// Runs on every activation, in this order: flag, price, button layout, open animation, then
    /// title and icon. OnSetData needs priceBoost set first.
    /// </summary>
    void OnEnable()
    {
        GameSetting.isNeedBoostChance = true;
        // Integer division: priceBoostChance 30 gives 10 + 1 = 11, 10 gives 3 + 1 = 4, and 0 gives
        // 1.
        priceBoost = GameSetting.priceBoostChance / 3 + 1;
        OnSetData();
        OnShow();
        OnInitData();
    }

    void Start()
    {
        // Input.multiTouchEnabled is global, so multi-touch stays off for the whole app after this
        // popup starts.
        Input.multiTouchEnabled = false;
        OnSettingButtons();
    }

    /// <summary>
    /// There are two layouts, chosen by the stored count. With 0 or fewer left, it shows "+" and
    /// the purchase buttons. With some left, it shows "x" plus the count (e.g. "x2") and only the
    /// OK button.
    /// </summary>
    public void OnSetData()
    {
        txtPrice1.text = priceBoost + "";
        txtPrice3.text = GameSetting.priceBoostChance + "";
        int x = GameSupport.GameData.boost2ndChance;
        if (x <= 0)
        {
            txtQuanity.text = "+";
            txtQuanity.fontSize = 30;
            txtContent.text = "Want more 2nd chances?";
            btnOK.gameObject.SetActive(false);
            btnBuy1.gameObject.SetActive(true);

            // When ADS_COUNTRY is 1, the watch-ad button replaces the bundle purchase.
            if (GameSetting.ADS_COUNTRY == 1)
            {
                btnBuy3.gameObject.SetActive(false);
                btnWatch.gameObject.SetActive(true);
            }
            else
            {
                btnBuy3.gameObject.SetActive(true);
                btnWatch.gameObject.SetActive(false);
            }
        }
        else
        {
            txtQuanity.text = "x" + x;
            txtQuanity.fontSize = 20;
            txtContent.text = "Use 2nd chance.";
            btnOK.gameObject.SetActive(true);
            btnBuy1.gameObject.SetActive(false);
            btnBuy3.gameObject.SetActive(false);
            btnWatch.gameObject.SetActive(false);
        }
    }

    Vector2 startTextPos = new Vector2(70, 6);
    Vector2 centerTextPos = new Vector2(25, 6);
    /// <summary>
    /// Listeners are added in Start, which runs once per component lifetime, while OnEnable runs on
    /// every opening, so reopening adds no duplicate handlers.
    /// </summary>
    void OnSettingButtons()
    {

        btnClose.onClick.AddListener(Quit);
        btnBuy1.onClick.AddListener(onClickBuy1Button);
        btnBuy3.onClick.AddListener(onClickBuy3Button);
        btnOK.onClick.AddListener(OnClickUseBoostItem);
        btnWatch.onClick.AddListener(WatchAds);
    }
    #endregion
    /// <summary>
    /// WaitForSecondsRealtime waits 0.1 real seconds even while Time.timeScale is 0, then grants
    /// the chance without touching the stored count.
    /// </summary>
    private IEnumerator PlesswaitReward()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        OnUseBoost();
    }
    /// <summary>
    /// adjust time scale for useboost
    /// </summary>
    public void RewardAds()
    {
        StartCoroutine(PlesswaitReward());
    }
    /// <summary>
    /// This grants nothing itself. Online, it sets IDWatchAds to 4 and shows a rewarded ad;
    /// RewardAds is the method that applies the chance. Offline, it creates the no-internet prefab
    /// under canvas.
    /// </summary>
    public void WatchAds()
    {
        if (Connectivity.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();
            if (gameObject)
            {
                GameSetting.IDWatchAds = 4;
                AdsController.instance.ShowAdMobRewarded();
            }
        }
        else
        {
            GameObject go = Instantiate(prefabNoInternetConnect, canvas.transform);
            go.SetActive(true);
        }

    }

    private void HideComplete()
    {
        gameObject.SetActive(false);
    }
    #region Hide & Show

    /// <summary>
    /// Audio resumes and the backdrop hides at once. The shrink tween uses unscaled time, and
    /// deactivation waits for it to finish.
    /// </summary>
    public void OnHide()
    {
        GameSetting.PlayAllAudio();
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose)
        .SetUpdate(true)
        .OnComplete(() =>
        {
            HideComplete();
        });
    }

    /// <summary>
    /// Starts at scale 0 with a transparent backdrop, then grows with OutBack to 1.02 over 0.5s. It
    /// then settles to 1 over 0.2s while the backdrop fades to alpha 0.5 over 0.4s, and all tweens
    /// ignore Time.timeScale.
    /// </summary>
    public void OnShow()
    {
        AudioManage.instance.PlaySoundSlide();
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart)
        .SetEase(Ease.OutBack)
        .SetUpdate(true)
        .OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2)
                .SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade)
                .SetUpdate(true);
            ShowObject();
        });
    }

    void ShowObject()
    {
        // All audio stops once the popup has settled; OnHide starts it again.
        GameSetting.StopAllAudio();
    }

    #endregion


    /// <summary>
    /// Declining the chance: time scale goes back to 1 and the lose routine runs. Restaurant 1 uses
    /// GamePlay; restaurants 2 and 3 use GameManage and also set _endGame. Any other id only closes
    /// the popup.
    /// </summary>
    public void Quit()
    {
        Time.timeScale = 1;
        AudioManage.instance.PlayButtonClick();

        OnHide();
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                Singleton<GamePlay>.Instance.InitGameLose();
                break;
            case 2:
            case 3:
                Singleton<GameManage>.Instance.InitGameLose();
                Singleton<GameManage>.Instance._endGame = true;
                break;
            default:
                break;
        }
        GameSetting.isNeedBoostChance = false;
        // Deactivates at once instead of waiting for OnHide's close tween.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Buy gem set times use boost
    /// </summary>
    public void BuyGem()
    {
        // Opens the gem shop and keeps isNeedBoostChance true; offline, it shows the no-internet
        // popup instead and stays open.
        AudioManage.instance.PlayButtonClick();
        if (Connectivity.HasInternet())
        {
            OnHide();
            GameSetting.isNeedBoostChance = true;
            TopBar.instance.BuyGems();
        }
        else
        {
            GameSetting.showNoInternetPopup();
        }
    }

    /// <summary>
    /// Reachable only when OK is shown, i.e. the count is above 0. The count is lowered by one
    /// through the PlayerPrefs property, then the chance is applied.
    /// </summary>
    private void OnClickUseBoostItem()
    {
        AudioManage.instance.PlayButtonClick();
        int x = GameSupport.GameData.boost2ndChance;
        x--;
        GameSupport.GameData.boost2ndChance = x;
        OnUseBoost();
    }

    /// <summary>
    /// Common success path for the OK, gem purchase and ad buttons. It clears the failure flags so
    /// the round can continue.
    /// </summary>
    void OnUseBoost()
    {
        Time.timeScale = 1;
        GameSetting.isUsedChanceBoost = true;
        GameSetting.isNeedBoostChance = false;
        GameSetting.isHungry = false;
        GameSetting.isItemFire = false;
        GameSetting.isItemRecebin = false;

        OnHide();
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                // The customer counter goes back to 0 if it had reached Max_Cus; otherwise it is
                // kept.
                if (Singleton<GamePlay>.Instance.CountCusTus >= GameSetting.Max_Cus)
                {
                    Singleton<GamePlay>.Instance.CountCusTus = 0;
                }
                Singleton<GamePlay>.Instance._endGame = false;
                OnRefreshState(levelType);
                break;
            case 2:
            case 3:
                if (Singleton<GameManage>.Instance.CountCusTus >= GameSetting.Max_Cus)
                {
                    Singleton<GameManage>.Instance.CountCusTus = 0;
                }
                Singleton<GameManage>.Instance._endGame = false;
                OnRefreshState(levelType);
                break;
            default:
                break;
        }

        // The event name includes the version string, e.g. strVersion "2" gives "Use_Boost_9_v2",
        // and its one parameter carries Num_Levels.
        System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
        parameters["Use_Boost_9_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
        FB.LogAppEvent("Use_Boost_9_v" + GameSetting.strVersion, 1, parameters);
    }

    void OnRefreshState(GameSupport.LEVEL_TYPE type)
    {
        switch (type)
        {
            case GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE:
                for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
                {
                    var item = GameSetting.LstCustomerCreate[i].GetComponent<CustomerObject>();
                    if (item.MoveTarget == Target.TAKEACHAIR || item.MoveTarget == Target.GOTOBAR)
                    {
                        // Only customers who are seated or heading to the bar get more time:
                        // TIME_CUS plus the OnGetDeltaSpeed result. Other customers are unchanged.
                        item.StatusObj.TimeLest.AddTimesBoost(GameSetting.TIME_CUS + GameData.OnGetDeltaSpeed());
                    }
                }
                break;
            case GameSupport.LEVEL_TYPE.NO_BURN:
                // Every active clock is reset, its effect is stopped if it has one, and its image
                // is restored.
                ClockManage[] clockObjs = FindObjectsOfType<ClockManage>();
                foreach (var item in clockObjs)
                {
                    if (item.gameObject.activeSelf)
                    {
                        item.ResetUsingBoost();
                        if (item._clockEffect)
                        {
                            item._clockEffect.StopEffect();
                        }

                        item.OnRevertClockImg();
                    }
                }
                break;
            // No extra state is reset for a trashed item.
            case GameSupport.LEVEL_TYPE.NO_RECYLE:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Onclick buy - active button
    /// </summary>
    private void onClickBuy1Button()
    {
        // With enough gems, one chance is paid for and used at once, and the stored count stays as
        // it is. Otherwise the popup hides only when online, the flag stays true and the gem shop
        // opens.
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= priceBoost)
        {
            GameConstan.AddGem(-priceBoost, true);
            OnUseBoost();
        }
        else
        {
            if (GameSupport.GameSupportUI.OnGetNetworkStatus())
            {
                OnHide();
            }
            GameSetting.isNeedBoostChance = true;
            TopBar.instance.BuyGems();
        }
    }

    private void onClickBuy3Button()
    {
        AudioManage.instance.PlayButtonClick();
        // Pays the full price. The stored count is set (not added) to 2 and one chance is used
        // now, and since OnUseBoost doesn't decrement, three chances come from one purchase.
        if (GameConstan.GetGem() >= GameSetting.priceBoostChance)
        {
            GameConstan.AddGem(-GameSetting.priceBoostChance, true);
            GameSupport.GameData.boost2ndChance = 2;//set boost times to 2
            OnUseBoost();
        }
        else
        {
            if (GameSupport.GameSupportUI.OnGetNetworkStatus())
            {
                OnHide();
            }
            GameSetting.isNeedBoostChance = true;
            TopBar.instance.BuyGems();
        }
    }

    /// <summary>
    /// ONclick Buy - show buy button
    /// </summary>
    public void onClickBuyButton()
    {
        // Same gem check and price as the single purchase. It only resumes play: it doesn't clear
        // the failure flags, doesn't call OnRefreshState and doesn't log the event.
        AudioManage.instance.PlayButtonClick();

        int x = GameSupport.GameData.boost2ndChance;
        if (GameConstan.GetGem() >= priceBoost)
        {
            Time.timeScale = 1;
            GameConstan.AddGem(-priceBoost, true);
            GameSetting.isNeedBoostChance = false;
            OnHide();
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    if (Singleton<GamePlay>.Instance.CountCusTus >= GameSetting.Max_Cus)
                    {
                        Singleton<GamePlay>.Instance.CountCusTus = 0;
                    }
                    Singleton<GamePlay>.Instance._endGame = false;
                    break;
                case 2:
                case 3:
                    if (Singleton<GameManage>.Instance.CountCusTus >= GameSetting.Max_Cus)
                    {
                        Singleton<GameManage>.Instance.CountCusTus = 0;
                    }
                    Singleton<GameManage>.Instance._endGame = false;
                    break;
                default:
                    break;
            }
        }
        else
        {
            if (GameSupport.GameSupportUI.OnGetNetworkStatus())
            {
                OnHide();
            }
            GameSetting.isNeedBoostChance = true;
            TopBar.instance.BuyGems();
        }
    }

    #region Custom

    /// <summary>
    /// Content for 3 type
    /// </summary>
    public void OnSetContent(GameSupport.LEVEL_TYPE type)
    {
        // Only these three types set the title, icon and levelType; any other value leaves all
        // three unchanged.
        switch (type)
        {
            case GameSupport.LEVEL_TYPE.NO_BURN:
                txtTitle.text = "You burnt something!";
                imgIcon.sprite = spriteNoBurn;
                levelType = type;
                break;
            case GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE:
                txtTitle.text = "You lost a customer!";
                imgIcon.sprite = spriteNoCusLeave;
                levelType = type;
                break;
            case GameSupport.LEVEL_TYPE.NO_RECYLE:
                txtTitle.text = "You trashed something!";
                imgIcon.sprite = spriteNoRecycle;
                levelType = type;
                break;
            default:
                break;
        }
    }
    #endregion

    /// <summary>
    /// Init title and icon for Boost popup
    /// </summary>
    public void OnInitData()
    {
        // Reapplies the stored levelType, so the title matches the last failure passed to
        // OnSetContent.
        OnSetContent(levelType);
    }

    void PlayAllCharacter()
    {
        // Resumes customers who are moving toward any target other than START, then resumes the
        // player character if it is moving. Restaurant 1 uses GamePlay; every other id uses
        // GameManage.
        if (GameSetting.IDRestaurant == 1)
        {
            for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
            {
                CustomerObject item = GameSetting.LstCustomerCreate[i].GetComponent<CustomerObject>();
                if (item.IsMoving && item.MoveTarget != Target.START)
                {
                    item.ObjSkeleton.timeScale = 1;
                    item.StartActionMoveCustomer();
                }
            }
            CharacterObject character = Singleton<GamePlay>.Instance.ObjCharacter;
            if (character.IsMoving)
            {
                character.ObjSkeleton.state.TimeScale = 1;
                character.StartActionMoveCharacter();
            }
        }
        else
        {
            for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
            {
                CustomerObject item = GameSetting.LstCustomerCreate[i].GetComponent<CustomerObject>();
                if (item.IsMoving && item.MoveTarget != Target.START)
                {
                    item.ObjSkeleton.timeScale = 1;
                    item.StartActionMoveCustomer();
                }
            }
            CharacterObject character = Singleton<GameManage>.Instance.ObjCharacter;
            if (character.IsMoving)
            {
                character.ObjSkeleton.state.TimeScale = 1;
                character.StartActionMoveCharacter();
            }
        }

    }

}
