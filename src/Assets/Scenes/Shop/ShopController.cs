/*
 * Drives a shop screen. On Awake it reads six rows of the SQLite table Shop (IDs 1 to 6) into
 * static pack sizes, sale percents and sale quantities on GameSetting, and on Start it fixes a
 * saved offer deadline and wires the tab buttons. Each frame, Update compares that deadline with
 * the clock and switches the coin and gem lists between sale and normal data behind an
 * hours:minutes:seconds countdown. A free-reward button is gated by a timestamp in PlayerPrefs,
 * which is rechecked on enable and after the reward popup closes, while a coroutine counts down to
 * the unlock. ShowShop and HideShop animate the panel with DOTween on unscaled time, and Close
 * then reopens whichever game or map popup the static GameSetting flags ask for.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using Mono.Data.Sqlite;
using Spine.Unity;
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using GameSupport;

/// <summary>
/// MonoBehaviour for the shop panel; other code reaches it through the static Instance, and it
/// reads and writes many static GameSetting flags that the game and map screens also use.
/// </summary>
public class ShopController : MonoBehaviour
{

    /// <summary>
    /// Assigned in OnEnable rather than Awake, so it points at the most recently enabled shop;
    /// CloseRewardIAP goes through it to rerun CheckBtnFree.
    /// </summary>
    public static ShopController Instance = null;
    /// <summary>
    /// Shared by every Load method: ConnectDB replaces the connection, each loader replaces the
    /// command and reader, and the connection is closed at the end of each loader.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    /// <summary>
    /// Free-reward button; CheckBtnFree and the countdown coroutine toggle whether it is
    /// interactable, and the Boost tab hides it.
    /// </summary>
    public Button btnFree;
    public Image imgBlack;
    public Image imgIcon;
    public GameObject countDownParent;
    public Text txtCoins;
    public Text txtGems;
    /// <summary>
    /// Offer countdown label, rewritten every frame while the offer deadline lies in the future.
    /// </summary>
    public Text txtCountDown;
    /// <summary>
    /// Shows "Free" when the reward is available, otherwise the time left as written by
    /// CountDownTimeLast.
    /// </summary>
    public Text txtFree;
    /// <summary>
    /// After any OnClickBtn method exactly one of these three tab panels is active.
    /// </summary>
    public GameObject tabCoin;
    public GameObject tabGem;
    public GameObject tabBoost;
    /// <summary>
    /// Hidden on the Boost tab and shown on the Coin and Gem tabs.
    /// </summary>
    public GameObject removeAds;
    public Button btnCoin;
    public Button btnGem;
    public Button btnBoost;
    /*Reward*/
    [SerializeField]
    private Text txtNumCoinIAP;
    [SerializeField]
    private Text txtNumGemIAP;
    /// <summary>
    /// Popup shared by purchase rewards (ShowRewardBuyIAP) and ad rewards (OnShowRewardAd);
    /// CloseRewardIAP resets it for the next use.
    /// </summary>
    [SerializeField]
    private GameObject PopupRewardIAP;
    [SerializeField]
    private GameObject groupCoin;
    [SerializeField]
    private GameObject groupGem;
    [SerializeField]
    private GameObject groupReward;
    [SerializeField]
    private GameObject btnOK;
    /// <summary>
    /// Spine graphic on the reward popup; CloseRewardIAP reinitializes it so its animation starts
    /// over next time.
    /// </summary>
    [SerializeField]
    private SkeletonGraphic box;
    /*END_Reward*/
    /*Sprite*/
    public Sprite spriteSelectBtn;
    /// <summary>
    /// The select and deselect sprites are swapped onto the three tab buttons to mark the current
    /// tab.
    /// </summary>
    public Sprite spriteDeselectBtn;
    public Sprite spriteGem;
    public Sprite spriteCoin;
    /// <summary>
    /// OnShowSales and OnHideSales switch these pack lists between sale data and normal data.
    /// </summary>
    public IAPGems iapGems;
    public IAPCoins iapCoins;
    /// <summary>
    /// Static flag copied each frame from the offer countdown: true while the deadline lies ahead,
    /// false once it has passed. While the Boost tab is shown it is not updated and keeps its last
    /// value.
    /// </summary>
    public static bool isOffer;
    /// <summary>
    /// Database file path that ConnectDB picks for the platform.
    /// </summary>
    private string path = string.Empty;
    /// <summary>
    /// Offer deadline; Start loads it from PlayerPrefs key COUNT_DOWN_TIMER or creates and stores
    /// it there.
    /// </summary>
    private DateTime timeCount;
    private TimeSpan timeSpan;
    /// <summary>
    /// The tab shown now; BOOST makes OnCountDownOffer hide the countdown and return early.
    /// </summary>
    private TAB_IAP tabIAPHandle;
    /*END_Sprite*/
    /*ICON_MOVE*/
    private Vector2 startPosYIcon = new Vector2(0f, 17f);
    private Vector2 endPosYIcon = new Vector2(0f, 32f);
    private Vector2 startPosYButton = new Vector2(0f, 17f);
    private Vector2 endPosYButton = new Vector2(0f, 32f);
    private Vector2 startPosTextFree = new Vector2(19f, 0f);
    /*END_ICON_MOVE*/
    public GameObject prefabNoInternetConnect;
    public GameObject canvas;
    /// <summary>
    /// Set to true each time the shop is enabled.
    /// </summary>
    public static bool showAdsStarterPack;

    /// <summary>
    /// Fills all the GameSetting pack values from the database before this component's OnEnable and
    /// Start run. Each loader opens its own connection through ConnectDB and closes it afterwards.
    /// </summary>
    private void Awake()
    {
        LoadCoinsData();
        LoadGemsData();
        LoadGemSalesPercent();
        LoadGemSalesQuantity();
        LoadCoinSalesPercent();
        LoadCoinSalesQuantity();
    }

    private void Start()
    {

        // The deadline is created once. The first launch sets it 75 hours ahead and saves it as
        // text, and later launches parse that text back, so the offer window carries over across
        // restarts. The text uses DateTime's default format, and Parse reads it back with the same
        // current culture.
        if (PlayerPrefs.HasKey("COUNT_DOWN_TIMER"))
        {
            timeCount = DateTime.Parse(PlayerPrefs.GetString("COUNT_DOWN_TIMER"));
        }
        else
        {
            // Example: a first launch at 10:00 on day 1 gives a deadline of 13:00 on day 4,
            // because 75 hours is 3 days and 3 hours.
            timeCount = DateTime.Now.AddHours(75);
            PlayerPrefs.SetString("COUNT_DOWN_TIMER", timeCount.ToString());
        }
        // Listeners are added only here, once in the component's lifetime, while OnEnable can run
        // many times.
        OnSettingButtons();
    }

    /// <summary>
    /// Runs each time the shop is shown. It refreshes Instance, the currency labels from
    /// GameConstan and the free-button state, since time may have passed while the shop was hidden.
    /// </summary>
    public void OnEnable()
    {
        showAdsStarterPack = true;
        Instance = this;
        txtCoins.text = GameConstan.GetCoin().ToString();
        txtGems.text = GameConstan.GetGem().ToString();
        CheckBtnFree();
    }

    private void Update()
    {
        OnCountDownOffer();
    }

    /// <summary>
    /// Called every frame from Update. On the Boost tab it only hides the countdown panel, so
    /// isOffer and the pack data stay as they were.
    /// </summary>
    private void OnCountDownOffer()
    {
        timeSpan = timeCount - DateTime.Now;
        if (tabIAPHandle == TAB_IAP.BOOST)
        {
            countDownParent.SetActive(false);
            return;
        }

        if (timeSpan.TotalSeconds > 0)
        {
            OnShowCountDown();
            // Runs every frame while the offer is active, so the sale data is applied again on
            // each frame.
            OnShowSales();
            ShopController.isOffer = true;
            // TimeSpan.Hours only ranges from 0 to 23, so whole days are folded into the hour
            // field: 1 day 5 h 3 m 9 s shows as 29:03:09.
            int timeHour = timeSpan.Days * 24;
            this.txtCountDown.text = (timeSpan.Hours + timeHour).ToString().PadLeft(2, '0') + ":" + timeSpan.Minutes.ToString().PadLeft(2, '0') + ":" + timeSpan.Seconds.ToString().PadLeft(2, '0');
        }
        else
        {
            ShopController.isOffer = false;
            OnHideCountDown();
            OnHideSales();
        }

    }

    /// <summary>
    /// Puts both pack lists back to normal data and hides their extra text; after the deadline this
    /// runs every frame.
    /// </summary>
    private void OnHideSales()
    {
        iapGems.OnDisableTextMore();
        iapGems.OnSetData();
        iapCoins.OnSetData();
        iapCoins.OnDisableTextMore();
    }

    private void OnShowSales()
    {
        iapGems.OnSetDataSales();
        iapGems.OnSetActiveTextMore();
        iapCoins.OnSetDataSales();
        iapCoins.OnSetActiveTextMore();
    }

    /// <summary>
    /// Reads the row with ID 1 into CoinsPack1 to CoinsPack8. Columns 1 to 7 fill packs 1 to 7 and
    /// pack 8 comes from column 10, so columns 0, 8 and 9 are not read. If no row matches, the loop
    /// body never runs and the static values keep what they held before.
    /// </summary>
    public void LoadCoinsData()
    {
        // ConnectDB catches its own exceptions, so a failure to open the database only shows up
        // when the command below runs.
        ConnectDB();
        string sql = "select * from Shop where ID='1'";
        _cmd = new SqliteCommand(sql, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.CoinsPack1 = _reader.GetInt32(1);
            GameSetting.CoinsPack2 = _reader.GetInt32(2);
            GameSetting.CoinsPack3 = _reader.GetInt32(3);
            GameSetting.CoinsPack4 = _reader.GetInt32(4);
            GameSetting.CoinsPack5 = _reader.GetInt32(5);
            GameSetting.CoinsPack6 = _reader.GetInt32(6);
            GameSetting.CoinsPack7 = _reader.GetInt32(7);
            GameSetting.CoinsPack8 = _reader.GetInt32(10);
        }
        // Closing after each query means each loader reconnects through ConnectDB.
        _conn.Close();
    }

    /// <summary>
    /// Row ID 3 fills CoinsPack1SalesOff to CoinsPack7SalesOff from columns 1 to 7; no eighth coin
    /// pack value is read from this row.
    /// </summary>
    void LoadCoinSalesPercent()
    {
        ConnectDB();
        string sql = "select * from Shop where ID='3'";
        _cmd = new SqliteCommand(sql, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.CoinsPack1SalesOff = _reader.GetInt32(1);
            GameSetting.CoinsPack2SalesOff = _reader.GetInt32(2);
            GameSetting.CoinsPack3SalesOff = _reader.GetInt32(3);
            GameSetting.CoinsPack4SalesOff = _reader.GetInt32(4);
            GameSetting.CoinsPack5SalesOff = _reader.GetInt32(5);
            GameSetting.CoinsPack6SalesOff = _reader.GetInt32(6);
            GameSetting.CoinsPack7SalesOff = _reader.GetInt32(7);
        }
        _conn.Close();
    }

    /// <summary>
    /// Row ID 5 fills CoinsPack1Sales to CoinsPack7Sales from columns 1 to 7.
    /// </summary>
    void LoadCoinSalesQuantity()
    {
        ConnectDB();
        string sql = "select * from Shop where ID='5'";
        _cmd = new SqliteCommand(sql, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.CoinsPack1Sales = _reader.GetInt32(1);
            GameSetting.CoinsPack2Sales = _reader.GetInt32(2);
            GameSetting.CoinsPack3Sales = _reader.GetInt32(3);
            GameSetting.CoinsPack4Sales = _reader.GetInt32(4);
            GameSetting.CoinsPack5Sales = _reader.GetInt32(5);
            GameSetting.CoinsPack6Sales = _reader.GetInt32(6);
            GameSetting.CoinsPack7Sales = _reader.GetInt32(7);
        }
        _conn.Close();
    }

    /// <summary>
    /// Row ID 4 fills GemsPack1SalesOff to GemsPack7SalesOff from columns 1 to 7.
    /// </summary>
    void LoadGemSalesPercent()
    {
        ConnectDB();
        string sql = "select * from Shop where ID='4'";
        _cmd = new SqliteCommand(sql, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.GemsPack1SalesOff = _reader.GetInt32(1);
            GameSetting.GemsPack2SalesOff = _reader.GetInt32(2);
            GameSetting.GemsPack3SalesOff = _reader.GetInt32(3);
            GameSetting.GemsPack4SalesOff = _reader.GetInt32(4);
            GameSetting.GemsPack5SalesOff = _reader.GetInt32(5);
            GameSetting.GemsPack6SalesOff = _reader.GetInt32(6);
            GameSetting.GemsPack7SalesOff = _reader.GetInt32(7);
        }
        _conn.Close();
    }

    /// <summary>
    /// Row ID 6 fills GemsPack1Sales to GemsPack7Sales from columns 1 to 7.
    /// </summary>
    void LoadGemSalesQuantity()
    {
        ConnectDB();
        string sql = "select * from Shop where ID='6'";
        _cmd = new SqliteCommand(sql, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.GemsPack1Sales = _reader.GetInt32(1);
            GameSetting.GemsPack2Sales = _reader.GetInt32(2);
            GameSetting.GemsPack3Sales = _reader.GetInt32(3);
            GameSetting.GemsPack4Sales = _reader.GetInt32(4);
            GameSetting.GemsPack5Sales = _reader.GetInt32(5);
            GameSetting.GemsPack6Sales = _reader.GetInt32(6);
            GameSetting.GemsPack7Sales = _reader.GetInt32(7);
        }
        _conn.Close();
    }

    /// <summary>
    /// Row ID 2 fills GemsPack1 to GemsPack8. As with coins, pack 8 comes from column 10 and
    /// columns 8 and 9 are not read.
    /// </summary>
    public void LoadGemsData()
    {
        ConnectDB();
        string sql = "select * from Shop where ID='2'";
        _cmd = new SqliteCommand(sql, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.GemsPack1 = _reader.GetInt32(1);
            GameSetting.GemsPack2 = _reader.GetInt32(2);
            GameSetting.GemsPack3 = _reader.GetInt32(3);
            GameSetting.GemsPack4 = _reader.GetInt32(4);
            GameSetting.GemsPack5 = _reader.GetInt32(5);
            GameSetting.GemsPack6 = _reader.GetInt32(6);
            GameSetting.GemsPack7 = _reader.GetInt32(7);
            GameSetting.GemsPack8 = _reader.GetInt32(10);
        }
        _conn.Close();
    }

    /// <summary>
    /// Decides from the timestamp under WatchAdsShop whether the free reward is available. With no
    /// timestamp the button is enabled. With ADS_COUNTRY equal to 1 the cooldown is 30 minutes from
    /// the stored time. Otherwise the button unlocks once today's calendar date is later than the
    /// stored one. On unlock it deletes the timestamp, resets and saves the watch count as 0, and
    /// stops the countdown; otherwise it starts CountDownTimeLast.
    /// </summary>
    public void CheckBtnFree()
    {
        if (!PlayerPrefs.HasKey("WatchAdsShop"))
        {
            OnActiveImgIcon();
        }
        else
        {
            // The button is disabled first; each unlock branch enables it again through
            // OnActiveImgIcon.
            btnFree.interactable = false;
            // Kept in a field because the 30-minute countdown in CountDownTimeLast measures from
            // this same time.
            oldDate = DateTime.Parse(PlayerPrefs.GetString("WatchAdsShop"));
            DateTime newDate = DateTime.Now;
            if (GameSetting.ADS_COUNTRY == 1)
            {
                // Example: stored 14:10, now 14:45 gives 35 minutes, so it unlocks; at 14:30 only
                // 20 minutes have passed, so the countdown starts.
                if ((newDate - oldDate).TotalMinutes >= 30)
                {
                    OnActiveImgIcon();
                    if (PlayerPrefs.HasKey("WatchAdsShop"))
                    {
                        PlayerPrefs.DeleteKey("WatchAdsShop");
                    }
                    GameSetting.WatchAdsShop = 0;
                    PlayerPrefs.SetInt("CountWatchAdsShop", GameSetting.WatchAdsShop);
                    if (countTime != null)
                    {
                        StopCoroutine(countTime);
                    }
                }
                else
                {
                    // Each call starts a new coroutine and overwrites countTime with its handle.
                    countTime = StartCoroutine(CountDownTimeLast());
                }
            }
            else
            {
                // The year is compared first because DayOfYear restarts at 1 each January. Stored
                // 31 December (day 365) and now 1 January (day 1) would otherwise fail the day
                // test.
                if (newDate.Year > oldDate.Year)
                {
                    if (PlayerPrefs.HasKey("WatchAdsShop"))
                    {
                        PlayerPrefs.DeleteKey("WatchAdsShop");
                    }
                    OnActiveImgIcon();
                    GameSetting.WatchAdsShop = 0;
                    PlayerPrefs.SetInt("CountWatchAdsShop", GameSetting.WatchAdsShop);
                    if (countTime != null)
                    {
                        StopCoroutine(countTime);
                    }
                }
                else
                {
                    // Same year, later day: stored day 40 at 23:50 and now day 41 at 00:05
                    // unlocks, although only 15 minutes have passed.
                    if (newDate.DayOfYear > oldDate.DayOfYear)
                    {
                        if (PlayerPrefs.HasKey("WatchAdsShop"))
                        {
                            PlayerPrefs.DeleteKey("WatchAdsShop");
                        }
                        OnActiveImgIcon();
                        GameSetting.WatchAdsShop = 0;
                        PlayerPrefs.SetInt("CountWatchAdsShop", GameSetting.WatchAdsShop);
                        if (countTime != null)
                        {
                            StopCoroutine(countTime);
                        }
                    }
                    else
                    {
                        countTime = StartCoroutine(CountDownTimeLast());
                        // Only this branch also moves the label back to its origin; the 30-minute
                        // branch leaves txtFree where it was.
                        OnDeactiveImgIcon();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the label to "Free" and makes the button clickable.
    /// </summary>
    private void OnActiveImgIcon()
    {
        txtFree.text = "Free";
        btnFree.interactable = true;
    }

    /// <summary>
    /// Moves the label back to the anchor origin and disables the button. It leaves the text alone,
    /// since the countdown coroutine writes it.
    /// </summary>
    private void OnDeactiveImgIcon()
    {
        txtFree.rectTransform.anchoredPosition = Vector2.zero;
        btnFree.interactable = false;
    }

    /// <summary>
    /// Set in CheckBtnFree from the saved timestamp; the 30-minute countdown counts from it.
    /// </summary>
    DateTime oldDate;
    /// <summary>
    /// Handle of the latest countdown coroutine, used to stop it when the button unlocks.
    /// </summary>
    Coroutine countTime;

    /// <summary>
    /// Writes the time left into txtFree once per second. The end point is 30 minutes after oldDate
    /// when ADS_COUNTRY is 1, or 23:59:00 today otherwise. Hours are shown only when above zero: 1
    /// h 2 m 5 s reads 01:02:05, and 4 m 7 s reads 04:07. When the end test passes it clears the
    /// timestamp and count and enables the button, the same way CheckBtnFree does.
    /// </summary>
    IEnumerator CountDownTimeLast()
    {
        if (GameSetting.ADS_COUNTRY == 1)
        {
            while (true)
            {
                // oldDate 14:10 gives a target of 14:40; at 14:32:15 tp is 7 m 45 s, shown as
                // 07:45.
                DateTime dt = oldDate.AddMinutes(30);
                TimeSpan tp = dt - DateTime.Now;
                string hour, minute, second;
                if (tp.Hours >= 10)
                {
                    hour = tp.Hours.ToString();
                }
                else
                {
                    hour = "0" + tp.Hours;
                }

                if (tp.Minutes >= 10)
                {
                    minute = tp.Minutes.ToString();
                }
                else
                {
                    minute = "0" + tp.Minutes;
                }

                if (tp.Seconds >= 10)
                {
                    second = tp.Seconds.ToString();
                }
                else
                {
                    second = "0" + tp.Seconds;
                }

                if (tp.Hours > 0)
                {
                    txtFree.text = hour + ":" + minute + ":" + second;
                }
                else
                {
                    txtFree.text = minute + ":" + second;
                }

                // After the target passes, the TimeSpan parts turn negative, which also satisfies
                // this test.
                if (tp.Hours <= 0 && tp.Minutes <= 0 && tp.Seconds <= 0)
                {
                    PlayerPrefs.DeleteKey("WatchAdsShop");
                    GameSetting.WatchAdsShop = 0;
                    PlayerPrefs.SetInt("CountWatchAdsShop", GameSetting.WatchAdsShop);
                    btnFree.interactable = true;
                    txtFree.text = "Free";
                    if (countTime != null)
                    {
                        StopCoroutine(countTime);
                    }
                }
                // The realtime wait keeps the countdown ticking even when Time.timeScale is 0.
                yield return new WaitForSecondsRealtime(1f);
            }
        }
        else
        {
            while (true)
            {
                // The target is rebuilt on each tick from the current date, so after midnight it
                // moves to 23:59:00 of the new day.
                DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 00);
                TimeSpan tp = dt - DateTime.Now;
                string hour, minute, second;
                if (tp.Hours >= 10)
                {
                    hour = tp.Hours.ToString();
                }
                else
                {
                    hour = "0" + tp.Hours;
                }

                if (tp.Minutes >= 10)
                {
                    minute = tp.Minutes.ToString();
                }
                else
                {
                    minute = "0" + tp.Minutes;
                }

                if (tp.Seconds >= 10)
                {
                    second = tp.Seconds.ToString();
                }
                else
                {
                    second = "0" + tp.Seconds;
                }

                if (tp.Hours > 0)
                {
                    txtFree.text = hour + ":" + minute + ":" + second;
                }
                else
                {
                    txtFree.text = minute + ":" + second;
                }

                // TimeSpan parts are cut toward zero, so this test passes while less than one
                // second remains before 23:59:00 or has passed since it.
                if (tp.Hours == 0 && tp.Minutes == 0 && tp.Seconds == 0)
                {
                    PlayerPrefs.DeleteKey("WatchAdsShop");
                    GameSetting.WatchAdsShop = 0;
                    PlayerPrefs.SetInt("CountWatchAdsShop", GameSetting.WatchAdsShop);
                    btnFree.interactable = true;
                    txtFree.text = "Free";
                    if (countTime != null)
                    {
                        StopCoroutine(countTime);
                    }
                }
                yield return new WaitForSecondsRealtime(1f);
            }
        }
    }

    /// <summary>
    /// Hands off to GameSetting to show the no-internet popup.
    /// </summary>
    void ContentInternet()
    {
        GameSetting.showNoInternetPopup();
    }
    /// <summary>
    /// With a connection, it plays the click sound and shows the ad warning of whichever UI handler
    /// exists, checking the map handler before the gameplay one. Without a connection it places the
    /// no-internet prefab under canvas. The inner else branch runs only if the second HasInternet
    /// call returns false.
    /// </summary>
    public void WatchVideo()
    {
        if (Connectivity.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();
            if (Connectivity.HasInternet())
            {
               
                if (UIMapHandle.Instance)
                {
                    UIMapHandle.Instance.warningAds.gameObject.SetActive(true);
                }
                else if (UIGamePlayHandle.Instance)
                {
                    UIGamePlayHandle.Instance.warningAds.gameObject.SetActive(true);
                }
            }
            else
            {
                if (UIGamePlayHandle.Instance)
                {
                    UIGamePlayHandle.Instance.OnInitNoInternet();

                }
                else if (UIMapHandle.Instance)
                {
                    UIMapHandle.Instance.OnInitUINoInternet();
                }


            }
        
    }
    else
        {
            GameObject noInternet = Instantiate(prefabNoInternetConnect, canvas.transform);
            noInternet.SetActive(true);
        }


    }

   

    /// <summary>
    /// Hides the shop, then reopens what the shop interrupted using one-shot GameSetting flags,
    /// clearing each as it goes. It shows a boost info popup chosen by isShowPopupBoost (1 Speed, 2
    /// Patience, 3 Fast Cooking), then at most one of the need-customer, need-timer or boost-chance
    /// prompts in that order. Next come the lose screen and the map level screen. Last, when online
    /// on the map after a purchase click, it offers the starter pack or else the special offer.
    /// </summary>
    public void Close()
    {
        AudioManage.instance.PlayButtonClick();
        this.HideShop();
        // 0 means no popup. Any other value opens the popup and is reset to 0, but only 1, 2 and 3
        // fill in its info.
        if (GameSetting.isShowPopupBoost != 0)
        {
            BoostGameplay.Instance.popupInfoBoost.SetActive(true);
            BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
            if (GameSetting.isShowPopupBoost == 1)
            {
                BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(1, "Speed", GameSetting.PriceSpeedCharacter + "", "Chef will run faster 30%.");
            }
            else if (GameSetting.isShowPopupBoost == 2)
            {
                BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(2, "Patience", GameSetting.PricePartience + "", "Waiting Time for customers are ordering will restart.");
            }
            else if (GameSetting.isShowPopupBoost == 3)
            {
                BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(3, "Fast Cooking", GameSetting.PriceBoost3 + "", "Cook foods super fast.");
            }
            GameSetting.isShowPopupBoost = 0;
        }
        if (GameSetting.isNeedCus)
        {
            GameSetting.isNeedCus = false;
            if (UIGamePlayHandle.Instance)
            {
                UIGamePlayHandle.Instance.needBuyCus.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.needBuyCus.ShowNeedCus(UIGamePlayHandle.Instance.needBuyCus.type);
            }
        }
        else
        {
            if (GameSetting.isNeedTimer)
            {
                GameSetting.isNeedTimer = false;
                if (UIGamePlayHandle.Instance)
                {
                    UIGamePlayHandle.Instance.needBuyTimes.gameObject.SetActive(true);
                    UIGamePlayHandle.Instance.needBuyTimes.ShowNeedTime(UIGamePlayHandle.Instance.needBuyTimes.type);
                }
            }
            else
            {
                if (GameSetting.isNeedBoostChance)
                {
                    GameSetting.isNeedBoostChance = false;
                    if (UIGamePlayHandle.Instance)
                    {
                        UIGamePlayHandle.Instance.OnUpdateChancePopup();
                    }
                }
            }
        }
        // Checked apart from the need-prompt chain above, so the lose screen can open together
        // with one of those prompts.
        if (GameSetting.isGameLose)
        {
            if (UIGamePlayHandle.Instance)
            {
                UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.gameLost.ShowGamelose();
            }
        }
        if (GameSetting.isBuyBosster)
        {
            MapController.instance.levelScreen.SetActive(true);
            MapController.instance.levelScreen.GetComponent<LevelScreen>().Show();
            GameSetting.isBuyBosster = false;
        }

        // The starter pack is offered until BuyStaterPack exists in PlayerPrefs, and after that
        // the special offer until BUY_SPECIAL_OFFER exists. clickBuyShop is cleared only on this
        // online map path.
        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
        {
            if (UIMapHandle.Instance && GameSetting.clickBuyShop)
            {
                GameSetting.clickBuyShop = false;
                if (!PlayerPrefs.HasKey("BuyStaterPack"))
                {
                    GameSetting.isAdsStaterPack = true;
                    UIMapHandle.Instance.OnShowStarterPack();
                }
                else
                {
                    if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                    {
                        UIMapHandle.Instance.OnShowSpecialOffer();
                    }
                }
            }
        }

    }

    /// <summary>
    /// Runs when the close tween finishes. It brings back the map top bar only if a map handler
    /// exists and has no popup active.
    /// </summary>
    private void HideComplete()
    {
        this.gameObject.SetActive(false);
        if ((UIMapHandle.Instance) && !UIMapHandle.Instance.isActivePopup && (TopBarMap.instance))
        {
            TopBarMap.instance.ShowTopBar();
        }
    }

    /// <summary>
    /// The backdrop is hidden at once while the panel shrinks to endScale. SetUpdate(true) puts the
    /// tween on unscaled time, so it completes even when timeScale is 0.
    /// </summary>
    public void HideShop()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        this.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }

    /// <summary>
    /// Starts the panel at scale zero at its parent's origin and pops it to 0.92 with OutBack
    /// easing. It then settles at realScale times 0.9 while the backdrop fades from alpha 0 to
    /// fadeAmount. The tab is picked at once, not after the tween.
    /// </summary>
    public void ShowShop(TAB_IAP tabIAP)
    {
        if (TopBarMap.instance)
        {
            TopBarMap.instance.HideTopBar();
        }
        this.transform.localPosition = Vector3.zero;
        this.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        this.transform.DOScale(Vector3.one * 0.92f, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            this.transform.DOScale(GameSupport.GameSupportUI.realScale * 0.9f, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
        OnShowShop(tabIAP);
    }

    /// <summary>
    /// Called once from Start; each button's listener selects its own tab.
    /// </summary>
    private void OnSettingButtons()
    {
        btnCoin.onClick.AddListener(OnClickBtnCoin);
        btnGem.onClick.AddListener(OnClickBtnGem);
        btnBoost.onClick.AddListener(OnClickBtnBoost);
    }

    /// <summary>
    /// Defaults to COIN; a value outside the three cases leaves the tabs as they were.
    /// </summary>
    private void OnShowShop(GameSupport.TAB_IAP tabIAP = GameSupport.TAB_IAP.COIN)
    {
        switch (tabIAP)
        {
            case TAB_IAP.COIN:
                this.OnClickBtnCoin();
                break;
            case TAB_IAP.GEM:
                this.OnClickBtnGem();
                break;
            case TAB_IAP.BOOST:
                this.OnClickBtnBoost();
                break;
        }
    }

    /// <summary>
    /// The button for the selected tab is disabled so it can't be clicked again. Boost also hides
    /// the free button and remove-ads, and its tabIAPHandle value makes OnCountDownOffer hide the
    /// offer countdown.
    /// </summary>
    private void OnClickBtnBoost()
    {
        tabBoost.SetActive(true);
        tabCoin.SetActive(false);
        tabGem.SetActive(false);
        btnGem.image.sprite = spriteDeselectBtn;
        btnCoin.image.sprite = spriteDeselectBtn;
        btnBoost.image.sprite = spriteSelectBtn;
        btnBoost.enabled = false;
        btnGem.enabled = true;
        btnCoin.enabled = true;
        btnFree.gameObject.SetActive(false);
        tabIAPHandle = TAB_IAP.BOOST;
        removeAds.SetActive(false);
        AnalyticsController.StoreOpened("store_boost_tab", false);
    }

    /// <summary>
    /// Shows the gem panel, the free button and remove-ads, and marks the gem button as selected.
    /// </summary>
    private void OnClickBtnGem()
    {
        tabGem.SetActive(true);
        tabCoin.SetActive(false);
        tabBoost.SetActive(false);
        btnBoost.image.sprite = spriteDeselectBtn;
        btnCoin.image.sprite = spriteDeselectBtn;
        btnGem.image.sprite = spriteSelectBtn;
        btnGem.enabled = false;
        btnBoost.enabled = true;
        btnCoin.enabled = true;
        btnFree.gameObject.SetActive(true);
        tabIAPHandle = TAB_IAP.GEM;
        removeAds.SetActive(true);
        AnalyticsController.StoreOpened("store_gem_tab", true);
    }

    /// <summary>
    /// Shows the coin panel, the free button and remove-ads, and marks the coin button as selected.
    /// </summary>
    private void OnClickBtnCoin()
    {
        tabCoin.SetActive(true);
        tabGem.SetActive(false);
        tabBoost.SetActive(false);
        btnGem.image.sprite = spriteDeselectBtn;
        btnBoost.image.sprite = spriteDeselectBtn;
        btnCoin.image.sprite = spriteSelectBtn;
        btnCoin.enabled = false;
        btnGem.enabled = true;
        btnBoost.enabled = true;
        btnFree.gameObject.SetActive(true);
        tabIAPHandle = TAB_IAP.COIN;
        AnalyticsController.StoreOpened("store_coin_tab", true);
        removeAds.SetActive(true);
    }

    /// <summary>
    /// Compares the numbers in the labels with the stored balances and updates only those that
    /// differ. With playEffectCount, each changed label counts over one second of unscaled time
    /// (for example from 100 up to 250) and a sound plays per changed currency. The labels must
    /// hold plain integers, or int.Parse throws. The map top bar is refreshed in every case.
    /// </summary>
    public void UpdateCoinGemShop(bool playEffectCount = false)
    {
        int gemText = int.Parse(txtGems.text);
        int coinText = int.Parse(txtCoins.text);
        if (gemText != GameConstan.GetGem())
        {
            if (playEffectCount)
            {
                // The tween drives the local gemText captured by both lambdas, and OnUpdate copies
                // it into the label on each step.
                DOTween.To(() => gemText, x => gemText = x, GameConstan.GetGem(), 1f).SetUpdate(true).OnUpdate(() =>
                {
                    txtGems.text = gemText.ToString();
                });
                AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
            }
            else
            {
                txtGems.text = GameConstan.GetGem().ToString();
            }

        }
        if (coinText != GameConstan.GetCoin())
        {
            if (playEffectCount)
            {
                DOTween.To(() => coinText, x => coinText = x, GameConstan.GetCoin(), 1f).SetUpdate(true).OnUpdate(() =>
                {
                    txtCoins.text = coinText.ToString();
                });
                AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
            }
            else
            {
                txtCoins.text = GameConstan.GetCoin().ToString();
            }
        }

        if (TopBarMap.instance)
        {
            TopBarMap.instance.updateCoinGem();
        }
    }

    /// <summary>
    /// The 2.5-second scale to one works as a delay before ShowStep2 fills in the amounts; even if
    /// the popup is already at scale one, the tween still lasts its full time.
    /// </summary>
    public void ShowRewardBuyIAP()
    {
        GameSetting.clickBuyShop = false;
        PopupRewardIAP.SetActive(true);
        PopupRewardIAP.transform.DOScale(Vector3.one, 2.5f).SetUpdate(true).OnComplete(() =>
        {
            ShowStep2();
        });
    }

    /// <summary>
    /// Either group or both can show, depending on the isBuyCoin and isBuyGem flags; CloseRewardIAP
    /// clears those flags.
    /// </summary>
    private void ShowStep2()
    {
        if (GameSetting.isBuyCoin)
        {
            groupCoin.SetActive(true);
            txtNumCoinIAP.text = "+" + GameSetting.numberBuyCoin;
        }
        if (GameSetting.isBuyGem)
        {
            groupGem.SetActive(true);
            txtNumGemIAP.text = "+" + GameSetting.numberBuyGem;
        }
        OnPlayEffect();
    }

    /// <summary>
    /// Chained tweens move the reward group up to local y 69, grow it to 1.3, shrink it back to 1,
    /// and only then show OK, so the button appears after about 0.6 seconds of animation.
    /// </summary>
    private void OnPlayEffect()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
        groupReward.transform.DOLocalMoveY(69f, 0.2f).SetUpdate(true).OnComplete(() =>
        {
            groupReward.transform.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
            {
                groupReward.transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(() =>
                {
                    btnOK.SetActive(true);
                });
            });
        });
    }

    /// <summary>
    /// Resets the popup for reuse. It hides OK and both groups, restarts the Spine box, snaps the
    /// group back to local y -65, clears the buy flags, and counts the labels up to the new
    /// balances. When the ad watch count equals MaxWatchShop it saves the current time as the
    /// cooldown start, keeping any time already saved, and reruns CheckBtnFree so the button locks.
    /// </summary>
    public void CloseRewardIAP()
    {
        AudioManage.instance.PlayButtonClick();
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        btnOK.SetActive(false);
        UpdateCoinGemShop(true);
        GameSetting.isBuyCoin = false;
        GameSetting.isBuyGem = false;
        box.Initialize(true);
        groupCoin.SetActive(false);
        groupGem.SetActive(false);
        groupReward.transform.DOLocalMoveY(-65f, 0f).SetUpdate(true);
        PopupRewardIAP.SetActive(false);
        // This is an equality test, so the cooldown starts only when the count equals the maximum
        // exactly.
        if (GameSetting.WatchAdsShop == GameSetting.MaxWatchShop)
        {
            if (!PlayerPrefs.HasKey("WatchAdsShop"))
            {
                PlayerPrefs.SetString("WatchAdsShop", System.DateTime.Now.ToString());
            }
            if (Instance)
            {
                Instance.CheckBtnFree();
            }
        }

    }

    /// <summary>
    /// Hides the offer countdown panel.
    /// </summary>
    private void OnHideCountDown()
    {
        countDownParent.SetActive(false);
    }
    /// <summary>
    /// Shows the offer countdown panel; OnCountDownOffer calls this every frame while the offer
    /// runs.
    /// </summary>
    private void OnShowCountDown()
    {
        countDownParent.SetActive(true);
    }
    /// <summary>
    /// Same popup sequence as purchases, but the amounts come in as arguments.
    /// </summary>
    private void OnShowRewardAd(int coin, int gem)
    {
        PopupRewardIAP.SetActive(true);
        PopupRewardIAP.transform.DOScale(Vector3.one, 2.5f).SetUpdate(true).OnComplete(() =>
        {
            ShowStepRewardAd(coin, gem);
        });
    }
    /// <summary>
    /// A zero amount leaves that group hidden, since CloseRewardIAP turned both groups off.
    /// </summary>
    private void ShowStepRewardAd(int coin, int gem)
    {
        if (coin > 0)
        {
            groupCoin.SetActive(true);
            txtNumCoinIAP.text = "+" + coin;
        }
        if (gem > 0)
        {
            groupGem.SetActive(true);
            txtNumGemIAP.text = "+" + gem;
        }
        OnPlayEffect();
    }
    /// <summary>
    /// Grants a pending ad reward only when isPlus is set, with gems taking priority over coins.
    /// The currency is added at once and the popup follows 0.5 seconds later. The watch counter
    /// goes up and is saved even when neither reward flag is set, and clearing isPlus makes a
    /// repeat call do nothing.
    /// </summary>
    public void OnCheckRewardAd()
    {
        if (GameSetting.isPlus)
        {
            if (GameSetting.isPlusGems)
            {
                GameConstan.AddGem(GameSetting.GemsWatchShop, false);
                DOVirtual.DelayedCall(0.5f, () =>
                {
                    OnShowRewardAd(0, GameSetting.GemsWatchShop);
                });
                GameSetting.isPlusGems = false;
                GameSetting.OnLogEvent("Ads_Gems_Shop", 1);
            }
            else if (GameSetting.isPlusCoins)
            {
                GameConstan.AddCoin(GameSetting.CoinsWatchShop, false);
                DOVirtual.DelayedCall(0.5f, () =>
                {
                    OnShowRewardAd(GameSetting.CoinsWatchShop, 0);
                });
                GameSetting.isPlusCoins = false;
                GameSetting.OnLogEvent("Ads_Coins_Shop", 1);

            }
            // This counter is what CloseRewardIAP compares with MaxWatchShop to start the
            // cooldown.
            GameSetting.WatchAdsShop++;
            PlayerPrefs.SetInt("CountWatchAdsShop", GameSetting.WatchAdsShop);
            GameSetting.isPlus = false;
        }
    }

    /// <summary>
    /// Chooses the database file: dataPath on platforms other than Android, persistentDataPath on
    /// Android. A missing file is copied there from the package assets. A path saved under
    /// PATH_DATABASE takes priority when that file exists. Any exception is logged and swallowed,
    /// so _conn may be left unopened.
    /// </summary>
    public void ConnectDB()
    {
        try
        {
            if (UnityEngine.Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = UnityEngine.Application.persistentDataPath + "/" + GameConstan.dataName;
            }
            if (!File.Exists(path))
            {
                // A jar:file URL with "!/assets/" points at a file inside the Android package,
                // whose path is Application.dataPath on Android.
                WWW wwwPath = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                // Spins on the main thread until the read is done, so the copy finishes before the
                // connection opens.
                while (!wwwPath.isDone) { }
                File.WriteAllBytes(path, wwwPath.bytes);
            }
            // The saved path is used only if the file exists; otherwise the default copy at path
            // is opened.
            if (PlayerPrefs.HasKey("PATH_DATABASE") && File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
            {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
            }
            else
            {
                _conn = new SqliteConnection("URI=file:" + path);
            }
            _conn.Open();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());

        }
    }
}
