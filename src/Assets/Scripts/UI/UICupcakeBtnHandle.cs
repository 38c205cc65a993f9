/*
 * Runs a timed cupcake reward whose state lives entirely in PlayerPrefs. The player may collect a
 * batch once two hours have passed since the saved receive time, and the stored count is capped at
 * 25. The batch size grows with an upgrade level that is bought with gems through GameConstan.
 * Start creates any missing keys. Update then recomputes, every frame, the countdown, the gem
 * price for skipping the wait and whether the notify button shows. The saved receive time is
 * written with DateTime.ToString and read back with DateTime.Parse, so every reader depends on
 * that format.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class UICupcakeBtnHandle : MonoBehaviour
{
    /// <summary>
    /// Set in Awake by the first instance only; a later instance leaves the existing reference in
    /// place.
    /// </summary>
    public static UICupcakeBtnHandle Instance { get; private set; }
    
    [Header("Navigation btn group")]
    public Button cupcakeNotifyBtn;
    public Button upgradeBtn;

    [Header("Upgrade panel group")]
    public Button upgradeAcceptBtn;
    public GameObject cupcakeUpgradePanel;
    public Text upgradeAcceptTxt;
    public Image upgradeLevelProgressBar;
    public Text upgradeIncreaseNumberTxt;
    public Text upgradeCurrentReceiveNumberTxt;
    public GameObject upgradeCreamIconImg;
    

    [Header("Delivery panel group")]
    public GameObject cupcakeDeliveryPanel;
    public Button deliveryNowBtn;
    public Text deliveryCountdownTxt;
    public Text IndextCupcakeText;

    public Button buyDeliveryBtn;
    public Text buyDeliveryTxt;
    public Text deliveryContentTxt;


    [Header("Cupcake Display")]
    public GameObject cupcakeDisplayImg;
    public Text cupcakeDisplayTxt;

    [Header("Cupcake full warning")]
    public GameObject fullCupcakeWarningPanel;

    [Header("Cupcake near full warning")]
    public GameObject nearFullWarningPanel;
    public Image nearFullProgressBar;
    public Text nearFullProgressTxt;
    public Text nearFullContentTxt;

    [Header("Cupcake img for fly receive")]
    public GameObject cupcakeImgPrefab;
    public GameObject canvas;
    public GameObject cupcakeNavBtn;
    public GameObject cupcakeHouse;
    public Text notifyCupcakeNumberTxt;
    public Image navBtnAnimateImg;

    /// <summary>
    /// Cupcakes granted per collection. Handlers reload it from "current_cupcake_receive_number"
    /// before granting, while the upgrade checks overwrite it with the next level's amount.
    /// </summary>
    private int receiveNumber = 5;
    private int upgradeLevel = 1;
    /// <summary>
    /// Countdown parts filled by CanReceiveCupcake from the time remaining and read by the text
    /// setters and by fixDeliveryNowTime; these initial values apply only until the first check.
    /// </summary>
    int countdownHours = 3;
    int countdownMinutes = 59;
    int countdownSeconds = 59;
    /// <summary>
    /// Scratch values shared by CanReceiveCupcake, ReceiveCupcake and SetDeliveryNowPrice; each
    /// call overwrites them before use.
    /// </summary>
    private DateTime currentTime;
    TimeSpan timePassed = new TimeSpan();
    TimeSpan timeRemain = new TimeSpan();
    private int nextLevelUpgradePrice;
    DateTime lastCupcakeReceivedTime = new DateTime();
    private int deliveryNowPrice = 5;
    /// <summary>
    /// Two-hour wait between collections; subtracting it from now also backdates the receive time
    /// so collection becomes available at once.
    /// </summary>
    TimeSpan constTimeToNextReceive = new TimeSpan(2, 0, 0);
    int hoursPassed = 0;
    int currentGemRemain = 0;
    int currentLevel = 0;
    bool isUpgradable;
    bool isMaxLevelReached;

    /// <summary>
    /// Defaults only; LoadCupcakeUpgradeData replaces these prices and receive numbers from
    /// GameSetting during Start.
    /// </summary>
    int upgradeToLevel2Price = 70;
    int upgradeToLevel3Price = 140;
    int upgradeToLevel4Price = 350;
    int upgradeToLevel5Price = 490;
    int upgradeToLevel6Price = 490;

    int level2ReceiveCupcakeNumber = 4;
    int level3ReceiveCupcakeNumber = 6;
    int level4ReceiveCupcakeNumber = 8;
    int level5ReceiveCupcakeNumber = 10;
    int level6ReceiveCupcakeNumber = 10;
    /// <summary>
    /// Storage cap used by the receive checks; SetNearFullProgressValues writes 25 into its text
    /// directly.
    /// </summary>
    int maxCupcakeNumber = 25;
    int warningCupcakeNumber = 22;

    bool isCupcakeDeliveryDialogOpened;

    /// <summary>
    /// Filled by ConnectDB; _conn stays null if ConnectDB throws before creating it.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    string path = string.Empty;

    /// <summary>
    /// Builds a DOTween sequence: a squash (Y 0.8, X 1.2) over 0.25 s, a stretch (Y 1.2, X 0.8)
    /// over 0.25 s, then a return to scale 1 over 1 s, 1.5 s per cycle.
    /// </summary>
    public void playCupcakeButtonAnimate()
    {
        Transform navBtnAnimateTransform = navBtnAnimateImg.transform;
        Sequence sequence = DOTween.Sequence();
        sequence.Append(navBtnAnimateTransform.DOScaleY(0.8f, 0.25f));
        sequence.Join(navBtnAnimateTransform.DOScaleX(1.2f, 0.25f));

        sequence.Append(navBtnAnimateTransform.DOScaleY(1.2f, 0.25f));
        sequence.Join(navBtnAnimateTransform.DOScaleX(0.8f, 0.25f));

        sequence.Append(navBtnAnimateTransform.DOScale(1, 1.0f));
        // A loop count of -1 repeats without end, and Restart jumps back to the first step each
        // time.
        sequence.SetLoops(-1, LoopType.Restart);

    }

    /// <summary>
    /// Awake runs before any Start, so other scripts can read Instance from their own Start.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Start()
    {
        playCupcakeButtonAnimate();

        // The cupcake navigation and house stay hidden while "Levels" is 9 or less; above that the
        // "OpenCupcake" flag is saved.
        var levels = PlayerPrefs.GetInt("Levels");
        if (levels <= 9)
        {
            cupcakeNavBtn.SetActive(false);
            cupcakeHouse.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("OpenCupcake", 1);
        }

        currentTime = DateTime.Now;

        // On first run the count starts at 0 and the receive time is backdated by two hours, so
        // the first collection is ready immediately.
        if (!PlayerPrefs.HasKey("cupcake_number"))
        {
            PlayerPrefs.SetInt("cupcake_number", 0);

            // For example, at 14:00 this saves 12:00, and CanReceiveCupcake then sees exactly two
            // hours elapsed.
            DateTime canReceiveCupcakeTime = DateTime.Now.Subtract(constTimeToNextReceive);
            PlayerPrefs.SetString("last_cupcake_receive_time", canReceiveCupcakeTime.ToString());
            cupcakeDisplayTxt.text = "0";
        }
        else
        {
            int availableCupcake = PlayerPrefs.GetInt("cupcake_number");
            cupcakeDisplayTxt.text = "" + availableCupcake;
        }

        if (!PlayerPrefs.HasKey("cupcake_level"))
        {
            PlayerPrefs.SetInt("cupcake_level", 1);
        }

        // first time receive => default show notification
        if (!PlayerPrefs.HasKey("current_cupcake_receive_number"))
        {
            // First launch shows the notify button and seeds the batch size with the level-1
            // amount from GameSetting.
            cupcakeNotifyBtn.gameObject.SetActive(true);
            PlayerPrefs.SetInt("current_cupcake_receive_number", GameSetting.IndextCup1);
        }

        // 2h delivery time begin with first play
        if (!PlayerPrefs.HasKey("last_cupcake_receive_time"))
        {
            // Reached only when a count exists without a receive time, because the first-run block
            // above writes this key; the two-hour wait then starts from now.
            PlayerPrefs.SetString("last_cupcake_receive_time", currentTime.ToString());
            cupcakeNotifyBtn.gameObject.SetActive(true);
            lastCupcakeReceivedTime = DateTime.Parse(PlayerPrefs.GetString("last_cupcake_receive_time"));
        }
        else
        {
            // Besides returning readiness, this call refreshes the countdown fields and the
            // delivery-now button.
            if (CanReceiveCupcake())
            {
                cupcakeNotifyBtn.gameObject.SetActive(true);
            }
            else
            {
                cupcakeNotifyBtn.gameObject.SetActive(false);
            }         
        }

        // check max level up => hide upgrade btn

        if (PlayerPrefs.HasKey("max_cupcake_lvl_reached"))
        {
            // The persisted max-level flag keeps the upgrade button hidden on later launches.
            upgradeBtn.gameObject.SetActive(false);
        }

        // Prices are loaded before any panel reads them. SetDeliveryNowPrice parses the receive
        // time, which the steps above ensure exists.
        LoadCupcakeUpgradeData();
        SetDeliveryNowPrice();
        SetBuyDeliveryText();
    }

    /// <summary>
    /// Opens the database connection, copying the database file first where it is missing.
    /// </summary>
    public void ConnectDB()
    {
        // On non-Android platforms the file sits in the data folder, and on Android in persistent
        // storage. Any exception is only logged, so _conn may be left null or unopened.
        try
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }

            if (!File.Exists(path))
            {
                // The jar:file URL addresses a file packed inside the Android archive; the copy is
                // made only when no file exists yet at the target path.
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                // Spins until the request completes, so WriteAllBytes runs with the full content;
                // the frame does not advance while waiting.
                while (!load.isDone)
                {
                }

                File.WriteAllBytes(path, load.bytes);
            }

            // A saved "PATH_DATABASE" that points to an existing file takes precedence over the
            // path computed above.
            if (PlayerPrefs.HasKey("PATH_DATABASE") &&
                File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
            {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
            }
            else
            {
                _conn = new SqliteConnection("URI=file:" + path);
            }

            _conn.Open();
        }
        catch (Exception exception)
        {
            Debug.Log(exception.ToString());
        }
    }

    /// <summary>
    /// Pairs each level N's per-collection amount with the price of upgrading to level N, both
    /// taken from GameSetting.
    /// </summary>
    public void LoadCupcakeUpgradeData()
    {
        level2ReceiveCupcakeNumber = GameSetting.IndextCup2;
        upgradeToLevel2Price = GameSetting.PriceCup2;
        level3ReceiveCupcakeNumber = GameSetting.IndextCup3;
        upgradeToLevel3Price = GameSetting.PriceCup3;
        level4ReceiveCupcakeNumber = GameSetting.IndextCup4;
        upgradeToLevel4Price = GameSetting.PriceCup4;
        level5ReceiveCupcakeNumber = GameSetting.IndextCup5;
        upgradeToLevel5Price = GameSetting.PriceCup5;
        level6ReceiveCupcakeNumber = GameSetting.IndextCup6;
        upgradeToLevel6Price = GameSetting.PriceCup6;
    }

    /// <summary>
    /// When a collection is ready the skip button is hidden; otherwise the countdown shows as
    /// two-digit parts, e.g. 1, 5, 9 gives "01:05:09".
    /// </summary>
    void SetDeliveryCountdownTxtValues(bool canDelivered)
    {
        if (canDelivered)
        {
            deliveryNowBtn.gameObject.SetActive(false);
        }
        else
        {
            deliveryNowBtn.gameObject.SetActive(true);

            // PadLeft(2, '0') only adds zeros; a value of two digits or more, or a negative value,
            // is shown as is.
            deliveryCountdownTxt.text = countdownHours.ToString().PadLeft(2, '0') + ":" + countdownMinutes.ToString().PadLeft(2, '0') + ":" + countdownSeconds.ToString().PadLeft(2, '0');
        }
    }

    /// <summary>
    /// Computes elapsed time since the saved receive time, and remaining time as two hours minus
    /// that. Example: saved 10:00, now 11:25:30 gives elapsed 1:25:30, Hours 1, so it returns false
    /// with countdown 00:34:30. At 12:10 Hours is 2, so it returns true. Each call also updates the
    /// shared fields and the button.
    /// </summary>
    bool CanReceiveCupcake()
    {
        currentTime = DateTime.Now;
        lastCupcakeReceivedTime = DateTime.Parse(PlayerPrefs.GetString("last_cupcake_receive_time"));
        timePassed = currentTime.Subtract(lastCupcakeReceivedTime);

        // Uses the Hours component of the TimeSpan rather than TotalHours.
        hoursPassed = timePassed.Hours;

        timeRemain = constTimeToNextReceive.Subtract(timePassed);

        // When ready, the countdown fields keep whatever the last not-ready call stored.
        if (hoursPassed >= 2)
        {
            SetDeliveryCountdownTxtValues(canDelivered: true);
            return true;
        }
        else
        {
            countdownHours = timeRemain.Hours;
            countdownMinutes = timeRemain.Minutes;
            countdownSeconds = timeRemain.Seconds;

            SetDeliveryCountdownTxtValues(canDelivered: false);
            return false;
        }
    }

    /// <summary>
    /// Adds one batch to the stored count, clamps it at 25, hides the notify button, starts the fly
    /// animation and counts the display up over 2 s. It then saves the new count and restarts the
    /// wait.
    /// </summary>
    public void ReceiveCupcake()
    { 
        AudioManage.instance.PlayButtonClick();
        int currentCupcakeNumber = PlayerPrefs.GetInt("cupcake_number");
        receiveNumber = PlayerPrefs.GetInt("current_cupcake_receive_number");
        currentCupcakeNumber += receiveNumber;
        // Example: 20 stored plus a batch of 8 gives 28, clamped to 25.
        if (currentCupcakeNumber >= maxCupcakeNumber)
        {
            currentCupcakeNumber = maxCupcakeNumber;
        }
        cupcakeNotifyBtn.gameObject.SetActive(false);
        deliveryNowBtn.gameObject.SetActive(true);

        StartCoroutine(ReceiveCupcakeAnimate());

        // Must run before SetInt so the effect starts from the previous stored count.
        GameSupport.GameSupportUI.OnPlayCountEffect(PlayerPrefs.GetInt("cupcake_number"), currentCupcakeNumber, 2f, this.cupcakeDisplayTxt);
        PlayerPrefs.SetInt("cupcake_number", currentCupcakeNumber);

        currentTime = DateTime.Now;
        // Saving now restarts the two-hour wait, so the next CanReceiveCupcake returns false until
        // it elapses.
        PlayerPrefs.SetString("last_cupcake_receive_time", currentTime.ToString());
    }

    /// <summary>
    /// Only opens the full warning; passing false leaves it in its current state.
    /// </summary>
    public void showPopupFull(bool isShowFullCupcakePopup)
    {
        if (isShowFullCupcakePopup)
        {
            fullCupcakeWarningPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Launches five images 0.5 s apart from the notify button, whatever the batch size. Each one
    /// jumps to the display icon over 1 s.
    /// </summary>
    IEnumerator ReceiveCupcakeAnimate()
    {
        for (int i = 0; i < 5; i++)
        {
            GameObject cupcakeImg = Instantiate(cupcakeImgPrefab, canvas.transform);
            cupcakeImg.transform.position = cupcakeNotifyBtn.transform.position;
            cupcakeImg.SetActive(true);
            // Jump power 2 with one jump; on arrival the copy is destroyed and the nav button
            // bounces once per image.
            cupcakeImg.transform.DOJump(cupcakeDisplayImg.transform.position, 2f, 1, 1.0f).OnComplete(() =>
            {
                Destroy(cupcakeImg);
                runCupcakeNavBtnAnimate();
            });
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Chooses by stored count and batch size. A count of 25 opens the full popup. Free space
    /// smaller than the batch opens the near-full panel, for example 20 stored with a batch of 8
    /// leaves 5 free. Otherwise the batch is granted, for example 17 plus 8 reaches exactly 25.
    /// </summary>
    public void onReceiveCupcakeBtnClick()
    {
        AudioManage.instance.PlayCollectCream();

        int currentCupcakeNumber = PlayerPrefs.GetInt("cupcake_number");
        // The clamp affects only this local decision; the stored value is not changed here.
        if (currentCupcakeNumber > maxCupcakeNumber)
        {
            currentCupcakeNumber = maxCupcakeNumber;
        }

        if (CanReceiveCupcake())
        {
            receiveNumber = PlayerPrefs.GetInt("current_cupcake_receive_number");

            // check if there any free space for next receive
            int availableCupcakeSpace = maxCupcakeNumber - currentCupcakeNumber;
            // A count at the cap leaves no space, so no partial offer is made.
            if (currentCupcakeNumber == maxCupcakeNumber)
            {
                showPopupFull(isShowFullCupcakePopup: true);
            }
            else if (availableCupcakeSpace < receiveNumber)
            {
                SetNearFullProgressValues();
                nearFullWarningPanel.SetActive(true);

                showPopupFull(isShowFullCupcakePopup: false);
            }
            else
            {
                ReceiveCupcake();
            }
        }
    }

    /// <summary>
    /// Chains LeanTween scales of 1.4, 1.6, 1.4 and 1.6 at 0.15 s each, then returns to 1 over 0.1
    /// s. The second step targets z 0.
    /// </summary>
    public void runCupcakeNavBtnAnimate()
    {
        LeanTween.scale(cupcakeNavBtn, new Vector3(1.4f, 1.4f, 1f), 0.15f).setOnComplete(() =>
        {
            LeanTween.scale(cupcakeNavBtn, new Vector3(1.6f, 1.6f, 0.0f), 0.15f).setOnComplete(() =>
            {
                LeanTween.scale(cupcakeNavBtn, new Vector3(1.4f, 1.4f, 1f), 0.15f).setOnComplete(() =>
                {
                    LeanTween.scale(cupcakeNavBtn, new Vector3(1.6f, 1.6f, 1f), 0.15f).setOnComplete(() =>
                    {
                        LeanTween.scale(cupcakeNavBtn, new Vector3(1.0f, 1.0f, 1.0f), 0.1f);
                    });
                });
            });
        });
    }

    // setValue for UpgradePanel

    public void SetUpgradeProgressBarValue(int nextLevelReceiveNumber)
    {
        // get how many cupcakes player can receive after upgrade to next level
        int currentReceiveNumber = PlayerPrefs.GetInt("current_cupcake_receive_number");
        // Sets the current per-collection amount from GameSetting for the saved level, with any
        // other level falling back to the level-1 value. It also moves the labels and icon to that
        // level's layout.
        currentLevel = PlayerPrefs.GetInt("cupcake_level");

        // The positions are fixed layout offsets per level; level 5 hides the increase label
        // instead of moving it.
        switch (currentLevel)
        {
            case 1:
                currentReceiveNumber = GameSetting.IndextCup1;
                upgradeIncreaseNumberTxt.transform.localPosition = new Vector3(-59f, 4.5f);
                upgradeCreamIconImg.transform.localPosition = new Vector3(-84f, 123);
                upgradeCurrentReceiveNumberTxt.transform.localPosition = new Vector3(22f, -14.8f);
                break;
            case 2:
                currentReceiveNumber = GameSetting.IndextCup2;
                upgradeIncreaseNumberTxt.transform.localPosition = new Vector3(0f, 4.5f);
                upgradeCreamIconImg.transform.localPosition = new Vector3(-23f, 123);
                upgradeCurrentReceiveNumberTxt.transform.localPosition = new Vector3(22f, -14.8f);
                break;
            case 3:
                currentReceiveNumber = GameSetting.IndextCup3;
                upgradeIncreaseNumberTxt.transform.localPosition = new Vector3(68f, 4.5f);
                upgradeCreamIconImg.transform.localPosition = new Vector3(36f, 123);
                upgradeCurrentReceiveNumberTxt.transform.localPosition = new Vector3(22f, -14.8f);
                break;
            case 4:
                currentReceiveNumber = GameSetting.IndextCup4;
                upgradeIncreaseNumberTxt.transform.localPosition = new Vector3(136f, 5f);
                upgradeCreamIconImg.transform.localPosition = new Vector3(100f, 123);
                upgradeCurrentReceiveNumberTxt.transform.localPosition = new Vector3(22f, -14.8f);
                break;
            case 5:
                currentReceiveNumber = GameSetting.IndextCup5;
                upgradeIncreaseNumberTxt.gameObject.SetActive(false);
                upgradeCreamIconImg.transform.localPosition = new Vector3(150f, 123);
                upgradeCurrentReceiveNumberTxt.transform.localPosition = new Vector3(22f, -14.8f);
                break;
            default:
                currentReceiveNumber = GameSetting.IndextCup1;
                upgradeIncreaseNumberTxt.transform.localPosition = new Vector3(-59f, 4.5f);
                upgradeCreamIconImg.transform.localPosition = new Vector3(-84f, 123);
                upgradeCurrentReceiveNumberTxt.transform.localPosition = new Vector3(22f, -14.8f);
                break;
        }
        // Fills in fifths of the bar, e.g. level 3 gives 0.6.
        upgradeLevelProgressBar.fillAmount = (float)currentLevel / 5.0f;

        // Saves the current level's amount; this overrides whatever receive number the caller
        // stored just before.
        PlayerPrefs.SetInt("current_cupcake_receive_number", currentReceiveNumber);
        upgradeCurrentReceiveNumberTxt.text = "" + currentReceiveNumber;
        // Example: a current amount of 4 and a next amount of 6 shows "+ 2". A zero or negative
        // difference, as when 0 is passed at max level, shows "full".
        int increaseReceiveNumber = nextLevelReceiveNumber - currentReceiveNumber;
        if (increaseReceiveNumber > 0)
        {
            upgradeIncreaseNumberTxt.text = "+ " + increaseReceiveNumber;
        }
        else
        {
            upgradeIncreaseNumberTxt.text = "full";
        }
    }

    /// <summary>
    /// Example: 20 stored shows "20/25", fills the bar to 0.8 and offers 5 free cupcakes.
    /// </summary>
    public void SetNearFullProgressValues()
    {
        int currentCupcakeNumber = PlayerPrefs.GetInt("cupcake_number");
        nearFullProgressTxt.text = currentCupcakeNumber + "/25";
        nearFullProgressBar.fillAmount = (float)currentCupcakeNumber / 25.0f;

        receiveNumber = PlayerPrefs.GetInt("current_cupcake_receive_number");

        int availableCupcakeSpace = maxCupcakeNumber - currentCupcakeNumber;
        nearFullContentTxt.text = "You can store 25 Creams at a time.\n Collect " + availableCupcakeSpace + " free Cupcakes now!";
    }

    /// <summary>
    /// Claims through ReceiveCupcake, whose clamp at 25 means only the free space is actually
    /// added, then closes the panel.
    /// </summary>
    public void onNearFullClaimButtonClick()
    {
        AudioManage.instance.PlayButtonClick();
        ReceiveCupcake();
        nearFullWarningPanel.SetActive(false);
        int currentCupcakeNumber = PlayerPrefs.GetInt("cupcake_number");
        receiveNumber = PlayerPrefs.GetInt("current_cupcake_receive_number");

        StartCoroutine(ReceiveCupcakeAnimate());
    }

    /// <summary>
    /// Refreshes the upgrade panel for the saved level. For levels 1 to 4 it sets the price to the
    /// next level and checks affordability against GameConstan.GetGem(). Above 4 it saves the max
    /// flag and hides the button. It finally passes the next level's amount to
    /// SetUpgradeProgressBarValue.
    /// </summary>
    public void checkUpgradeCupcake()
    {
        currentLevel = PlayerPrefs.GetInt("cupcake_level");
        int currentReceiveNumber = 0;

        // Level 0 or below matches no case: the previous price stays and 0 is passed on, which the
        // bar setter shows as "full".
        if (currentLevel <= 4)
        {
            switch (currentLevel)
            {
                case 1:
                    nextLevelUpgradePrice = upgradeToLevel2Price;
                    upgradeAcceptTxt.text = "" + nextLevelUpgradePrice;
                    currentReceiveNumber = level2ReceiveCupcakeNumber;
                    if (GameConstan.GetGem() >= nextLevelUpgradePrice)
                    {
                        receiveNumber = level2ReceiveCupcakeNumber;
                        isUpgradable = true;
                    }
                    else
                    {
                        isUpgradable = false;
                    }
                    break;
                case 2:
                    nextLevelUpgradePrice = upgradeToLevel3Price;
                    upgradeAcceptTxt.text = "" + nextLevelUpgradePrice;
                    currentReceiveNumber = level3ReceiveCupcakeNumber;
                    if (GameConstan.GetGem() >= nextLevelUpgradePrice)
                    {
                        receiveNumber = level2ReceiveCupcakeNumber;
                        isUpgradable = true;
                    }
                    else
                    {
                        isUpgradable = false;
                    }
                    break;
                case 3:
                    nextLevelUpgradePrice = upgradeToLevel4Price;
                    upgradeAcceptTxt.text = "" + nextLevelUpgradePrice;
                    currentReceiveNumber = level4ReceiveCupcakeNumber;
                    if (GameConstan.GetGem() >= nextLevelUpgradePrice)
                    {
                        receiveNumber = level2ReceiveCupcakeNumber;
                        isUpgradable = true;
                    }
                    else
                    {
                        isUpgradable = false;
                    }
                    break;
                case 4:
                    nextLevelUpgradePrice = upgradeToLevel5Price;
                    upgradeAcceptTxt.text = "" + nextLevelUpgradePrice;
                    currentReceiveNumber = level5ReceiveCupcakeNumber;
                    if (GameConstan.GetGem() >= nextLevelUpgradePrice)
                    {
                        receiveNumber = level2ReceiveCupcakeNumber;
                        isUpgradable = true;
                    }
                    else
                    {
                        isUpgradable = false;
                    }
                    break;
            }

            upgradeAcceptTxt.text = "" + nextLevelUpgradePrice;
        }
        else
        {
            // This flag is what Start and OnUpgradeAcceptBtnClick check later.
            isMaxLevelReached = true;
            PlayerPrefs.SetInt("max_cupcake_lvl_reached", 1);
            upgradeBtn.gameObject.SetActive(false);
            upgradeAcceptTxt.text = "full";
        }

        SetUpgradeProgressBarValue(currentReceiveNumber);
    }

    /// <summary>
    /// Opens the upgrade panel and runs the same per-level price and affordability checks, but also
    /// saves receiveNumber and logs an analytics event. The values left in nextLevelUpgradePrice,
    /// isUpgradable, receiveNumber and currentLevel are what OnUpgradeAcceptBtnClick acts on.
    /// </summary>
    public void OnUpgradeBtnClick()
    {
        AudioManage.instance.PlayButtonClick();
        cupcakeUpgradePanel.SetActive(true);

        currentGemRemain = PlayerPrefs.GetInt("PlayerGems1");
        currentLevel = PlayerPrefs.GetInt("cupcake_level");
        int currentReceiveNumber = 0;

        // Only levels 1 to 4 enter the switch; higher levels take the max-level branch.
        if (currentLevel <= 4)
        {
            switch (currentLevel)
            {
                case 1:
                    nextLevelUpgradePrice = upgradeToLevel2Price;
                    upgradeAcceptTxt.text = "" + nextLevelUpgradePrice;
                    currentReceiveNumber = level2ReceiveCupcakeNumber;
                    if (GameConstan.GetGem() >= nextLevelUpgradePrice)
                    {
                        receiveNumber = level2ReceiveCupcakeNumber;
                        isUpgradable = true;
                    }
                    else
                    {
                        isUpgradable = false;
                    }
                    break;
                case 2:
                    nextLevelUpgradePrice = upgradeToLevel3Price;
                    upgradeAcceptTxt.text = "" + nextLevelUpgradePrice;
                    currentReceiveNumber = level3ReceiveCupcakeNumber;
                    if (GameConstan.GetGem() >= nextLevelUpgradePrice)
                    {
                        receiveNumber = level3ReceiveCupcakeNumber;
                        isUpgradable = true;
                    }
                    else
                    {
                        isUpgradable = false;
                    }
                    break;
                case 3:
                    nextLevelUpgradePrice = upgradeToLevel4Price;
                    upgradeAcceptTxt.text = "" + nextLevelUpgradePrice;
                    currentReceiveNumber = level4ReceiveCupcakeNumber;
                    if (GameConstan.GetGem() >= nextLevelUpgradePrice)
                    {
                        receiveNumber = level4ReceiveCupcakeNumber;
                        isUpgradable = true;
                    }
                    else
                    {
                        isUpgradable = false;
                    }
                    break;
                case 4:
                    nextLevelUpgradePrice = upgradeToLevel5Price;
                    upgradeAcceptTxt.text = "" + nextLevelUpgradePrice;
                    currentReceiveNumber = level5ReceiveCupcakeNumber;
                    if (GameConstan.GetGem() >= nextLevelUpgradePrice)
                    {
                        receiveNumber = level5ReceiveCupcakeNumber;
                        isUpgradable = true;
                    }
                    else
                    {
                        isUpgradable = false;
                    }
                    break;
                case 5:
                    nextLevelUpgradePrice = upgradeToLevel5Price;
                    upgradeAcceptTxt.text = "" + nextLevelUpgradePrice;
                    currentReceiveNumber = level6ReceiveCupcakeNumber;
                    if (GameConstan.GetGem() >= nextLevelUpgradePrice)
                    {
                        receiveNumber = level6ReceiveCupcakeNumber;
                        isUpgradable = true;
                    }
                    else
                    {
                        isUpgradable = false;
                    }
                    break;
            }
            // Saved before SetUpgradeProgressBarValue, which then overwrites the key with the
            // current level's amount. If the player cannot afford the upgrade, receiveNumber still
            // holds its earlier value.
            PlayerPrefs.SetInt("current_cupcake_receive_number", receiveNumber);
            upgradeAcceptTxt.text = "" + nextLevelUpgradePrice;
        }
        else
        {
            isMaxLevelReached = true;
            PlayerPrefs.SetInt("max_cupcake_lvl_reached", 1);
            upgradeBtn.gameObject.SetActive(false);
            upgradeAcceptTxt.text = "full";
        }

        // Passes the next level's amount so the panel can show the increase.
        SetUpgradeProgressBarValue(currentReceiveNumber);

        //----------------LOG_CUPCAKE_LVL__Upgrade_dialog_appear------------------
        string name = "Upgrade Cupcake_lvl_" + GameSetting.Num_Levels;
        // The event name and value use GameSetting.Num_Levels, not the cupcake level.
        GameSupport.GameSupportUI.OnLogEvent(name, GameSetting.Num_Levels);
        //----------------LOG_CUPCAKE_LVL__Upgrade_dialog_appear_END------------------
    }

    /// <summary>
    /// Depends on the state left by the last OnUpgradeBtnClick or checkUpgradeCupcake, so the panel
    /// must be opened through one of them first. An affordable upgrade spends the gems and raises
    /// the level by one; otherwise the gem shop opens.
    /// </summary>
    public void OnUpgradeAcceptBtnClick()
    {
        AudioManage.instance.PlayButtonClick();
        // Reads the persisted flag rather than the field, so a max level saved in an earlier
        // session is honoured.
        isMaxLevelReached = PlayerPrefs.HasKey("max_cupcake_lvl_reached");
        if (isMaxLevelReached)
        {
            upgradeBtn.gameObject.SetActive(false);
            cupcakeUpgradePanel.SetActive(false);
        }
        else
        {
            if (isUpgradable) // can upgrade
            {
                GameConstan.AddGem(-nextLevelUpgradePrice, true);
                // Example: level 1 becomes 2, and receiveNumber holds the level-2 amount set when
                // the panel opened.
                currentLevel++;

                // update level
                PlayerPrefs.SetInt("cupcake_level", currentLevel);
                // update receive number
                PlayerPrefs.SetInt("current_cupcake_receive_number", receiveNumber);
                // Reruns the checks for the new level, so the panel shows the next price. Its call
                // to SetUpgradeProgressBarValue saves the new level's amount.
                OnUpgradeBtnClick();
                // Reaching level 5 marks the upgrade line complete and hides its button.
                if (currentLevel >= 5)
                {
                    PlayerPrefs.SetInt("max_cupcake_lvl_reached", 1);
                    upgradeBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
            }
        }
    }

    /// <summary>
    /// Prices a skip of the wait from the whole minutes elapsed. Remaining time is 120 minus that,
    /// and tiers above 90, 60, 30 and 0 minutes cost 8, 6, 4 and 2 gems; otherwise the skip is
    /// free. Example: 25 minutes elapsed leaves 95, costing 8, while 100 elapsed leaves 20, costing
    /// 2.
    /// </summary>
    public void SetDeliveryNowPrice()
    {
        currentTime = DateTime.Now;
        lastCupcakeReceivedTime = DateTime.Parse(PlayerPrefs.GetString("last_cupcake_receive_time"));
        // Casting to int drops partial minutes, so 29.9 minutes counts as 29.
        int timePassed = (int)currentTime.Subtract(lastCupcakeReceivedTime).TotalMinutes;
        int timeRemain = 120 - timePassed;
        int locCost = (timeRemain / 30);

        if (timeRemain > 90)
        {
            deliveryNowPrice = 8;
        }
        else if (timeRemain > 60)
        {
            deliveryNowPrice = 6;
        }
        else if (timeRemain > 30)
        {
            deliveryNowPrice = 4;
        }
        else if (timeRemain > 0)
        {
            deliveryNowPrice = 2;
        }
        else
        {
            deliveryNowPrice = 0;
        }

        // Shows the saved per-collection amount in the delivery panel.
        IndextCupcakeText.text = "" + PlayerPrefs.GetInt("current_cupcake_receive_number");
        if (timeRemain > 0)
        {
            // Uses countdown fields from the last CanReceiveCupcake call; Update runs this first,
            // so the text is one frame behind.
            deliveryContentTxt.text = countdownHours.ToString().PadLeft(2, '0') + ":" + countdownMinutes.ToString().PadLeft(2, '0') + ":" + countdownSeconds.ToString().PadLeft(2, '0');
        }
        else
        {
            // Once the wait is over, an open upgrade panel is closed and the label reads "Get
            // Now".
            if (cupcakeUpgradePanel.activeSelf)
            {
                cupcakeUpgradePanel.SetActive(false);
            }
            deliveryContentTxt.text = "Get Now";
        }
    }

    /// <summary>
    /// Repairs an out-of-range countdown by backdating the receive time exactly two hours, which
    /// makes collection available.
    /// </summary>
    public void fixDeliveryNowTime()
    {
        // A receive time in the future, for example after the device clock is moved back, makes
        // elapsed time negative and the remainder exceed two hours, which triggers this reset.
        if (countdownHours > 2 || countdownHours < 0 || countdownMinutes < 0 || countdownSeconds < 0)
        {
            currentTime = DateTime.Now;
            string timeToSave = currentTime.AddHours(-2).ToString();
            PlayerPrefs.SetString("last_cupcake_receive_time", timeToSave);
        }
    }


    /// <summary>
    /// Uses the price set by the most recent SetDeliveryNowPrice call.
    /// </summary>
    public void SetBuyDeliveryText()
    {
        buyDeliveryTxt.text = "Delivery now for \n" + deliveryNowPrice + " gems";
    }

    /// <summary>
    /// set values for delivery countdown text base on current countdown ,sample "1 h 35 m"
    /// </summary>
    void SetDeliveryDialogContentTxtValues()
    {
        // Clamps negative parts to zero so the text never shows negative numbers, e.g. "0 h 35 m".
        if (countdownHours <= 0)
        {
            countdownHours = 0;
        }
        if (countdownMinutes <= 0)
        {
            countdownMinutes = 0;
        }
        deliveryContentTxt.text = (countdownHours) + " h " + (countdownMinutes) + " m";
    }

    /// <summary>
    /// Opens the skip dialog. While the flag is set, Update rewrites the sentence from
    /// SetBuyDeliveryText with this bare number every frame.
    /// </summary>
    public void OnDeliveryNowBtnClick()
    {
        AudioManage.instance.PlayButtonClick();
        cupcakeDeliveryPanel.SetActive(true);
        isCupcakeDeliveryDialogOpened = true;
        int currentGem = PlayerPrefs.GetInt("PlayerGems1");
        buyDeliveryTxt.text = "" + deliveryNowPrice;
    }

    public void SetDeliveryNowAcceptBtnPriceText()
    {
        buyDeliveryTxt.text = "" + deliveryNowPrice;
    }

    /// <summary>
    /// If the gems cover the current price, backdates the receive time by two hours so the next
    /// CanReceiveCupcake returns true, then deducts the price and closes the dialog; otherwise the
    /// gem shop opens.
    /// </summary>
    public void OnBuyDeliveryBtnClick()
    {
        AudioManage.instance.PlayButtonClick();
        DateTime currentTime = DateTime.Now;
        // Two hours before now is exactly the point CanReceiveCupcake treats as ready.
        DateTime canReceiveCupcakeTime = currentTime.Subtract(constTimeToNextReceive);

        if (GameConstan.GetGem() >= deliveryNowPrice)
        {
            // The price is the one computed in the latest Update, so it matches the tier shown to
            // the player.
            PlayerPrefs.SetString("last_cupcake_receive_time", canReceiveCupcakeTime.ToString());
            GameConstan.AddGem(-deliveryNowPrice, true);
            deliveryNowBtn.gameObject.SetActive(false);
            cupcakeDeliveryPanel.SetActive(false);
        }
        else
        {
            UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
        }
    }

    /// <summary>
    /// Per-frame order matters: price and labels first, then the readiness check, which refreshes
    /// the countdown fields, then the dialog label, and last the out-of-range correction.
    /// </summary>
    void Update()
    {
        SetDeliveryNowPrice();
        SetBuyDeliveryText();

        // The notify button is only shown here; ReceiveCupcake hides it again after a claim.
        if (CanReceiveCupcake())
        {
            cupcakeNotifyBtn.gameObject.SetActive(true);
            receiveNumber = PlayerPrefs.GetInt("current_cupcake_receive_number");
            // Unity's bool check on the Text skips the label when it is unassigned or destroyed.
            if (notifyCupcakeNumberTxt)
                notifyCupcakeNumberTxt.text = "x" + receiveNumber;
        }

        // The price label keeps following the tier while the dialog stays open.
        if (isCupcakeDeliveryDialogOpened)
        {
            currentGemRemain = PlayerPrefs.GetInt("PlayerGems1");
            SetDeliveryNowAcceptBtnPriceText();
        }

        // Runs after CanReceiveCupcake so it checks the countdown values computed this frame.
        fixDeliveryNowTime();
    }
}
