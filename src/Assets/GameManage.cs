/*
 * Runs one restaurant level. On enable it plays any pending upgrade effects and loads each kitchen
 * item's sprite for its upgrade level. Once the level is running, Update spawns pooled customers
 * at random intervals. CountDownTimer, which CountTime starts on a 0.1-second repeat, decides each
 * tick whether the level is over, failed, or should offer a chance popup. EndGame compares the
 * level's score counter (coins, gems or hearts, chosen by GameSetting.Type_Level) with the STAR
 * thresholds and either schedules the win sequence or opens a need-buy popup. Most shared state
 * lives in static GameSetting fields such as CUS_NUM, LstCustomerCreate and the failure flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

/// <summary>
/// Holds scene references assigned in the Inspector plus a few per-level counters; the level-wide
/// counters and flags it reads and writes are mostly static members of GameSetting.
/// </summary>
public class GameManage : Singleton<GameManage>
{
    /// <summary>
    /// Handed to each new customer's InitDataCustomerObject and then incremented, so customers
    /// spawned in this level get 0, 1, 2 and so on; Start resets it to 0.
    /// </summary>
    public int IndexCustomerWait;
    /// <summary>
    /// The end checks in CountDownTimer call EndGame only while this is 0, so outstanding tips hold
    /// the level open; it is public and changed outside this class.
    /// </summary>
    public int CountCoinsTip;

    public GameObject[] ObjCustomerPrefab;
    public GameObject LstCustomer;
    public GameObject _panel;
    /// <summary>
    /// Delay before the next spawn. It is 0 after OnEnable, so the first customer appears on the
    /// first running Update with CUS_NUM above 0; after that it is redrawn at random on each spawn.
    /// </summary>
    float TimeCreateCustomer;
    /// <summary>
    /// Seconds since the last spawn, accumulated in Update and reset to 0 by CreateCustomer.
    /// </summary>
    public float time = 0;

    public List<int> ListId = new List<int>();
    public List<TypeMovePos> ListTypePos = new List<TypeMovePos>();
    public TypeMovePos TypePos;

    /// <summary>
    /// Set by SelectCustomer and consumed by MoveCustomer, so each selection moves at most one
    /// customer.
    /// </summary>
    public bool IsSelectedCustomer;
    public CustomerObject ObjCustomerCurrentSelect;
    public CustomerObject ObjCus;
    public int CurrentIndexTouch;
    /// <summary>
    /// Cycles from 1 up to GameSetting.Max_Cus and back to 1 in CreateCustomer, and is passed to
    /// each new customer.
    /// </summary>
    public int CountCusTus = 0; //Đếm số khách

    public CharacterObject ObjCharacter;
    public bool IsHaveCustomer = false;
    /// <summary>
    /// Once true, CountDownTimer no longer calls EndGame or opens the chance popup, which keeps the
    /// end sequence from starting twice.
    /// </summary>
    public bool _endGame = false;
    public GameWin _GameWin;
    /// <summary>
    /// Round-robin index into ObjCustomerPrefab that picks the prefab for the next spawn.
    /// </summary>
    int Cus_Index = 0;
    public GameLost _GameLose;

    public NeedBuyCus _needCus;
    public NeedBuyTimes _needTimes;

    public GameObject Tutorial;
    public Transform canvas;
    public GameObject you, win, LockClick, starWin;
    public GameObject LstPath;
    public GameObject DoorL, DoorR;
    public bool isPlayGame;

    public ClickCoin _clickCoins;
    public List<ItemClick> LstItemClick;
    public UnityEngine.UI.Image[] LstItem;

    public List<PlayYummy> LstYummy;

    [SerializeField]
    private SelfDestroy[] LstUpgradeEffect;

    [SerializeField]
    private UIEffectItem[] LstEffectItem;

    /// <summary>
    /// Adds 0.1 on each CountDownTimer tick in the timed level types; when it reaches 1 it resets
    /// and CUS_NUM, which there holds the seconds left, drops by one.
    /// </summary>
    private float countSeconds;


    #region CUSTOMER

    /// <summary>
    /// Clears the spawn delay and the spawn counter, and replaces LstCustomerCreate with a new
    /// empty list, so the end checks start from no customers before the item sprites are loaded.
    /// </summary>
    private void OnEnable()
    {
        TimeCreateCustomer = 0;
        // Incremented on every spawn; Update stops spawning while it is 6 or more.
        GameSetting.CountPointNull = 0;
        GameSetting.LstCustomerCreate = new List<CustomerObject>();

        LoadItem();
    }

    /// <summary>
    /// Only restaurant IDs 2 and 3 are handled; any other ID leaves the items unchanged. For each
    /// upgrade flag that is set, it plays the item's effect, shows its upgrade object and clears
    /// the flag, so each effect plays only once. Then each item image is loaded from Resources as
    /// "&lt;folder&gt;/Up&lt;level&gt;/&lt;name&gt;".
    /// </summary>
    protected void LoadItem()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                if (GameSetting.isUpgradeFish == true)
                {
                    LstEffectItem[0].OnPlayEffectUpgrade();
                    LstUpgradeEffect[0].gameObject.SetActive(true);
                    GameSetting.isUpgradeFish = false;
                }

                if (GameSetting.isUpgradePanFish == true)
                {
                    LstEffectItem[1].OnPlayEffectUpgrade();
                    LstUpgradeEffect[1].gameObject.SetActive(true);
                    GameSetting.isUpgradePanFish = false;
                }

                if (GameSetting.isUpgradeFishVegie == true)
                {
                    LstEffectItem[2].OnPlayEffectUpgrade();
                    LstUpgradeEffect[2].gameObject.SetActive(true);
                    GameSetting.isUpgradeFishVegie = false;
                }

                if (GameSetting.isUpgradeFishSauce == true)
                {
                    LstEffectItem[3].OnPlayEffectUpgrade();
                    LstUpgradeEffect[3].gameObject.SetActive(true);
                    GameSetting.isUpgradeFishSauce = false;
                }

                if (GameSetting.isUpgradeLobster == true)
                {
                    LstEffectItem[4].OnPlayEffectUpgrade();
                    LstUpgradeEffect[4].gameObject.SetActive(true);
                    GameSetting.isUpgradeLobster = false;
                }

                if (GameSetting.isUpgradePanLobster == true)
                {
                    LstEffectItem[5].OnPlayEffectUpgrade();
                    LstUpgradeEffect[5].gameObject.SetActive(true);
                    GameSetting.isUpgradePanLobster = false;
                }

                if (GameSetting.isUpgradeLemon == true)
                {
                    LstEffectItem[6].OnPlayEffectUpgrade();
                    LstUpgradeEffect[6].gameObject.SetActive(true);
                    GameSetting.isUpgradeLemon = false;
                }

                if (GameSetting.isUpgradeSalad == true)
                {
                    LstEffectItem[7].OnPlayEffectUpgrade();
                    LstUpgradeEffect[7].gameObject.SetActive(true);
                    GameSetting.isUpgradeSalad = false;
                }

                if (GameSetting.isUpgradeCoca == true)
                {
                    LstEffectItem[8].OnPlayEffectUpgrade();
                    LstUpgradeEffect[8].gameObject.SetActive(true);
                    GameSetting.isUpgradeCoca = false;
                }

                if (GameSetting.isUpgradeSoup == true)
                {
                    LstEffectItem[9].OnPlayEffectUpgrade();
                    LstUpgradeEffect[9].gameObject.SetActive(true);
                    GameSetting.isUpgradeSoup = false;
                }

                // With GameSetting.Fish_Up = 2 the path is "Seafood/Up2/Fish"; Resources.Load
                // returns null when no sprite exists at the path.
                LstItem[0].sprite = Resources.Load<Sprite>("Seafood/Up" + GameSetting.Fish_Up + "/Fish");
                LstItem[0].SetNativeSize();

                LstItem[1].sprite = Resources.Load<Sprite>("Seafood/Up" + GameSetting.Pan_Fish_Up + "/Pan_Fish");
                LstItem[0].SetNativeSize();

                LstItem[2].sprite =
                    Resources.Load<Sprite>("Seafood/Up" + GameSetting.Fish_Vegie_Up + "/Vegie");
                LstItem[0].SetNativeSize();

                LstItem[3].sprite =
                    Resources.Load<Sprite>("Seafood/Up" + GameSetting.Fish_Sauce_Up + "/Sauce");
                LstItem[0].SetNativeSize();

                LstItem[4].sprite =
                    Resources.Load<Sprite>("Seafood/Up" + GameSetting.Lobster_Up + "/Lobster");
                LstItem[0].SetNativeSize();

                LstItem[5].sprite =
                    Resources.Load<Sprite>("Seafood/Up" + GameSetting.Pan_Lobster_Up + "/Pan_Lobster");
                LstItem[0].SetNativeSize();

                LstItem[6].sprite =
                    Resources.Load<Sprite>("Seafood/Up" + GameSetting.Lobster_Lemon_Up + "/Lemon");
                LstItem[0].SetNativeSize();

                LstItem[7].sprite =
                    Resources.Load<Sprite>("Seafood/Up" + GameSetting.Lobster_Salad_Up + "/Salad");
                LstItem[0].SetNativeSize();

                LstItem[8].sprite =
                    Resources.Load<Sprite>("Seafood/Up" + GameSetting.Pan_Soup_Up + "/Pan_Soup");
                LstItem[0].SetNativeSize();

                LstItem[9].sprite =
                    Resources.Load<Sprite>("Seafood/Up" + GameSetting.Machine_Soda_Up + "/Machine_Juice");
                LstItem[0].SetNativeSize();
                break;

            // Two flags here (PanBitet and PanDuiga) show only an upgrade object and play no item
            // effect. The indices therefore diverge: LstUpgradeEffect needs entries 0 to 11, while
            // LstEffectItem uses only 0 to 9.
            case 3:
                if (GameSetting.isUpgradeBittet == true)
                {
                    LstEffectItem[0].OnPlayEffectUpgrade();
                    LstUpgradeEffect[0].gameObject.SetActive(true);
                    GameSetting.isUpgradeBittet = false;
                }

                if (GameSetting.isUpgradePanBitet == true)
                {
                    LstUpgradeEffect[1].gameObject.SetActive(true);
                    GameSetting.isUpgradePanBitet = false;
                }

                if (GameSetting.isUpgradeMangtay == true)
                {
                    LstEffectItem[1].OnPlayEffectUpgrade();
                    LstUpgradeEffect[2].gameObject.SetActive(true);
                    GameSetting.isUpgradeMangtay = false;
                }

                if (GameSetting.isUpgradeBap == true)
                {
                    LstEffectItem[2].OnPlayEffectUpgrade();
                    LstUpgradeEffect[3].gameObject.SetActive(true);
                    GameSetting.isUpgradeBap = false;
                }

                if (GameSetting.isUpgradeBitetSauce == true)
                {
                    LstEffectItem[3].OnPlayEffectUpgrade();
                    LstUpgradeEffect[4].gameObject.SetActive(true);
                    GameSetting.isUpgradeBitetSauce = false;
                }

                if (GameSetting.isUpgradeDuiga == true)
                {
                    LstEffectItem[4].OnPlayEffectUpgrade();
                    LstUpgradeEffect[5].gameObject.SetActive(true);
                    GameSetting.isUpgradeDuiga = false;
                }

                if (GameSetting.isUpgradePanDuiga == true)
                {
                    LstUpgradeEffect[6].gameObject.SetActive(true);
                    GameSetting.isUpgradePanDuiga = false;
                }

                if (GameSetting.isUpgradeKhoaitay == true)
                {
                    LstEffectItem[5].OnPlayEffectUpgrade();
                    LstUpgradeEffect[7].gameObject.SetActive(true);
                    GameSetting.isUpgradeKhoaitay = false;
                }

                if (GameSetting.isUpgradeRau == true)
                {
                    LstEffectItem[6].OnPlayEffectUpgrade();
                    LstUpgradeEffect[8].gameObject.SetActive(true);
                    GameSetting.isUpgradeRau = false;
                }

                if (GameSetting.isUpgradeDuigaSauce == true)
                {
                    LstEffectItem[7].OnPlayEffectUpgrade();
                    LstUpgradeEffect[9].gameObject.SetActive(true);
                    GameSetting.isUpgradeDuigaSauce = false;
                }

                if (GameSetting.isUpgradeMayruou == true)
                {
                    LstEffectItem[8].OnPlayEffectUpgrade();
                    LstUpgradeEffect[10].gameObject.SetActive(true);
                    GameSetting.isUpgradeMayruou = false;
                }

                if (GameSetting.isUpgradePotSoup == true)
                {
                    LstEffectItem[9].OnPlayEffectUpgrade();
                    LstUpgradeEffect[11].gameObject.SetActive(true);
                    GameSetting.isUpgradePotSoup = false;
                }

                // The sprite slots here do not follow the flag order: slot 0 takes the Mayruou
                // sprite, and Bittet through Noisoup fill slots 1 to 9.
                LstItem[0].sprite =
                    Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Machine_Votka_Up + "/Mayruou");
                LstItem[0].SetNativeSize();

                LstItem[1].sprite =
                    Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet");
                LstItem[0].SetNativeSize();

                LstItem[2].sprite =
                    Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Mangtay_Up + "/Mangtay");
                LstItem[0].SetNativeSize();

                LstItem[3].sprite =
                    Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bap_Up + "/Bap");
                LstItem[0].SetNativeSize();

                LstItem[4].sprite =
                    Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.SotBittet_Up + "/Sauce");
                LstItem[0].SetNativeSize();

                LstItem[5].sprite =
                    Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga");
                LstItem[0].SetNativeSize();

                LstItem[6].sprite =
                    Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Khoaitay_Up + "/Khoaitay");
                LstItem[0].SetNativeSize();

                LstItem[7].sprite =
                    Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Rauga_Up + "/Lectuce");
                LstItem[0].SetNativeSize();

                LstItem[8].sprite =
                    Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Tuongot_Up + "/Ketchup");
                LstItem[0].SetNativeSize();

                LstItem[9].sprite =
                    Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Pot_Soup_Up + "/Noisoup");
                LstItem[0].SetNativeSize();
                break;
        }
    }

    /// <summary>
    /// Zeroes the score counters and clears the failure flags that CountDownTimer and EndGame read,
    /// so a level starts with no coins, gems or hearts.
    /// </summary>
    private void ResetData()
    {
        CountCusTus = 0;
        GameSetting.isHungry = false;
        GameSetting.isItemFire = false;
        GameSetting.isItemRecebin = false;
        GameSetting.Current_Coins = 0;
        GameSetting.Current_Gems = 0;
        GameSetting.Current_Heart = 0;
        GameSetting.Coins_Tip = 0;
        GameSetting.Coins_Combo = 0;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Runs after OnEnable. It resets the counters and the spawn clock, and leaves no customer
        // selected.
        ResetData();
        IndexCustomerWait = 0;
        time = 0;
        CountCusTus = 0;
        IsHaveCustomer = false;
        IsSelectedCustomer = false;
    }

    /// <summary>
    /// Calls CountDownTimer at once and then every 0.1 seconds until StopCountTimes cancels it.
    /// Without this call the level never ends on its own.
    /// </summary>
    public void CountTime()
    {
        InvokeRepeating("CountDownTimer", 0, .1f);
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing spawns during the tutorial or before isPlayGame is set true.
        if (TutorialHC.Instance != null || !isPlayGame)
        {
            return;
        }

        // A win, a loss, any open boost popup, or 6 or more uncleared spawns freezes the spawn
        // clock as well as spawning.
        if (GameSetting.isGamewin || GameSetting.isGameLose || GameSetting.isNeedCus || GameSetting.isNeedTimer ||
            GameSetting.isNeedBoostChance || GameSetting.CountPointNull >= 6)
        {
            return;
        }

        time += Time.deltaTime;
        // For example, with TimeCreateCustomer at 3 a customer spawns after 3 seconds, and the
        // next delay is drawn from TimeInitCusMin to TimeInitCusMax. Both ends are inclusive for
        // the float Random.Range.
        if (GameSetting.CUS_NUM > 0 && time >= TimeCreateCustomer)
        {
            CreateCustomer();
            TimeCreateCustomer = Random.Range(GameSetting.TimeInitCusMin, GameSetting.TimeInitCusMax);
        }
    }

    /// <summary>
    /// Tweens both doors linearly to their open local positions over Common.TimeWalkCus; the iPad
    /// layout uses y = 179 and the other layout y = -80.
    /// </summary>
    public void OpenDoor()
    {
        if (GameSetting.isSceneIPAD)
        {
            iTween.MoveTo(DoorL,
                iTween.Hash("position", new Vector3(-485, 179, 0), "islocal", true, "time", Common.TimeWalkCus,
                    "easetype", iTween.EaseType.linear));
            iTween.MoveTo(DoorR,
                iTween.Hash("position", new Vector3(-220, 179, 0), "islocal", true, "time", Common.TimeWalkCus,
                    "easetype", iTween.EaseType.linear));
        }
        else
        {
            iTween.MoveTo(DoorL,
                iTween.Hash("position", new Vector3(-485, -80, 0), "islocal", true, "time", Common.TimeWalkCus,
                    "easetype", iTween.EaseType.linear));
            iTween.MoveTo(DoorR,
                iTween.Hash("position", new Vector3(-220, -80, 0), "islocal", true, "time", Common.TimeWalkCus,
                    "easetype", iTween.EaseType.linear));
        }

        // The doors finish opening after one walk time and close one walk time later, because
        // CloseDoor is scheduled at twice the walk time.
        Invoke("CloseDoor", Common.TimeWalkCus * 2);
    }

    /// <summary>
    /// Slides both doors back to their closed local positions over one walk time, using the same
    /// iPad or other y value as OpenDoor.
    /// </summary>
    public void CloseDoor()
    {
        if (GameSetting.isSceneIPAD)
        {
            iTween.MoveTo(DoorL,
                iTween.Hash("position", new Vector3(-398, 179, 0), "islocal", true, "time", Common.TimeWalkCus,
                    "easetype", iTween.EaseType.linear));
            iTween.MoveTo(DoorR,
                iTween.Hash("position", new Vector3(-308, 179, 0), "islocal", true, "time", Common.TimeWalkCus,
                    "easetype", iTween.EaseType.linear));
        }
        else
        {
            iTween.MoveTo(DoorL,
                iTween.Hash("position", new Vector3(-397, -80, 0), "islocal", true, "time", Common.TimeWalkCus,
                    "easetype", iTween.EaseType.linear));
            iTween.MoveTo(DoorR,
                iTween.Hash("position", new Vector3(-308, -80, 0), "islocal", true, "time", Common.TimeWalkCus,
                    "easetype", iTween.EaseType.linear));
        }
    }

    /// <summary>
    /// Returns false for exactly the level types that CountDownTimer treats as timed, where CUS_NUM
    /// counts seconds left instead of customers left.
    /// </summary>
    private bool CheckTimesInitCus()
    {
        switch (GameSetting.Type_Level)
        {
            case 6: ///Thu nhân viên
            case 7: ///Taco
            case 8: ///Domino
            case 10: ///Hotdog
            case 12: ///Hoa quả
            case 2: ///Hải lý
            case 18: ///Đồ uống
                return false;
        }

        return true;
    }


    public void CreateCustomer()
    {
        // In timed levels this blocks spawning once 5 or fewer seconds remain. For example,
        // CUS_NUM = 5 in level type 2 returns here without spawning.
        if (CheckTimesInitCus() == false && GameSetting.CUS_NUM <= 5)
        {
            return;
        }

        // Cleared before the new customer is set up.
        Common.IsFinishMoveToWaitPosition = false;
        time = 0;
        CountCusTus++;
        // With Max_Cus = 4 the values passed to customers run 1, 2, 3, 4, 1, 2 and so on.
        if (CountCusTus > GameSetting.Max_Cus)
        {
            CountCusTus = 1;
        }

        // The customer is taken from the object pool under LstCustomer and moved to the end of its
        // sibling list; for UI elements this draws it above the earlier ones.
        GameObject CustomerObj = ObjectPoolExtensions.Spawn(ObjCustomerPrefab[Cus_Index], LstCustomer.transform);
        CustomerObj.transform.SetAsLastSibling();
        CustomerObj.GetComponent<CustomerObject>().InitDataCustomerObject(IndexCustomerWait, CountCusTus);
        // During the tutorial the new customer becomes the selection directly, without a
        // SelectCustomer call.
        if (TutorialHC.Instance != null)
        {
            ObjCustomerCurrentSelect = CustomerObj.GetComponent<CustomerObject>();
        }

        // The end checks, DestroyAllCus and EndgameLevelTime all walk this list, so every spawn
        // must be recorded here.
        GameSetting.LstCustomerCreate.Add(CustomerObj.GetComponent<CustomerObject>());
        IndexCustomerWait++;

        // With three prefabs the spawn order is prefab 0, 1, 2, 0, and so on.
        Cus_Index++;
        if (Cus_Index == ObjCustomerPrefab.Length)
        {
            Cus_Index = 0;
        }

        // Only the customer-count level types use up one customer here and refresh the top-bar
        // number; in the timed types CUS_NUM is a clock that CountDownTimer decrements instead.
        switch (GameSetting.Type_Level)
        {
            case 1: ///CoffeShop
            case 3: ///Cake
            case 4: ///Broccoli
            case 5: ///Seafood
            case 9: ///Domino
            case 11: ///Takoyaki
            case 13: ///Steakhouse
            case 14: ///Burger
            case 15: ///Icream
            case 16: ///Pizza
            case 17: ///Sushi
                GameSetting.CUS_NUM--;
                TopBar.instance.txtCUS_NUM.text = GameSetting.CUS_NUM.ToString();
                break;
        }

        GameSetting.CountPointNull++;
    }

    /// <summary>
    /// Records which customer the next MoveCustomer call will move.
    /// </summary>
    public void SelectCustomer(CustomerObject ObjCustomer)
    {
        IsSelectedCustomer = true;
        ObjCustomerCurrentSelect = ObjCustomer;
    }

    /// <summary>
    /// Does nothing unless a customer is selected. It consumes the selection, gives the customer
    /// its touch index and target, hides its status popup, and then starts its move.
    /// </summary>
    public void MoveCustomer(int index, Target MoveTarget, Transform target)
    {
        if (IsSelectedCustomer)
        {
            IsHaveCustomer = true;
            IsSelectedCustomer = false;
            CurrentIndexTouch = index;
            ObjCustomerCurrentSelect.CurrentIndexTouch = CurrentIndexTouch;
            ObjCustomerCurrentSelect.MoveTarget = MoveTarget;
            ObjCustomerCurrentSelect.StatusPopup.SetActive(false);
            ObjCustomerCurrentSelect.MoveCustomer();
        }
    }

    #endregion

    #region CHARACTER

    /// <summary>
    /// Hands the tapped index and target to the character and starts its move; this method keeps no
    /// selection state.
    /// </summary>
    public void MoveCharacter(int index, Target MoveTarget)
    {
        ObjCharacter.CurrentIndexTouch = index;
        ObjCharacter.MoveTarget = MoveTarget;
        ObjCharacter.MoveCharacter();
    }

    /// <summary>
    /// Picks the level's counter by type: coins for 1, 2, 5, 6, 7, 8, 9 and 11; gems for 4, 14, 16,
    /// 17 and 18; hearts for 3, 10, 12, 13 and 15. Reaching STAR3 wins. Otherwise the
    /// customer-count types open the need-customers popup and the timed types open the need-timer
    /// popup, with type STAR once the counter reaches STAR1. For example, with STAR1 = 100 and
    /// STAR3 = 300, 150 coins gives STAR and 50 gives NORMAL.
    /// </summary>
    public void EndGame()
    {

                switch (GameSetting.Type_Level)
                {
                    case 1:
                    case 5:
                    case 9:
                    case 11:
                        if (GameSetting.Current_Coins >= GameSetting.STAR3)
                        {
                            // Win sequence: the character cheers, the star effect and win flag
                            // follow after 1 second, and the win panel appears after 3.5 seconds.
                            ObjCharacter.CharHappy();
                            Invoke("startAnimGameWin", 1f);
                            Invoke("InitGameWin", 3.5f);
                            _endGame = true;
                        }
                        else if (GameSetting.Current_Coins >= GameSetting.STAR1 && onCheckStar())
                        {
                            InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.STAR);
                        }
                        else
                        {
                            InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.NORMAL);
                        }

                        break;

                    case 4:
                    case 14:
                    case 16:
                    case 17:
                        if (GameSetting.Current_Gems >= GameSetting.STAR3)
                        {
                            ObjCharacter.CharHappy();
                            Invoke("startAnimGameWin", 1f);
                            Invoke("InitGameWin", 3.5f);
                            _endGame = true;
                        }
                        else if (GameSetting.Current_Gems >= GameSetting.STAR1 && onCheckStar())
                        {
                            InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.STAR);
                        }
                        else
                        {
                            InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.NORMAL);
                        }

                        break;
                    case 3:
                    case 13:
                    case 15:
                        if (GameSetting.Current_Heart >= GameSetting.STAR3)
                        {
                            ObjCharacter.CharHappy();
                            Invoke("startAnimGameWin", 1f);
                            Invoke("InitGameWin", 3.5f);
                            _endGame = true;
                        }
                        else if (GameSetting.Current_Heart >= GameSetting.STAR1 && onCheckStar())
                        {
                            InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.STAR);
                        }
                        else
                        {
                            InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.NORMAL);
                        }

                        break;
                    case 6:
                    case 7:
                    case 8:
                        if (GameSetting.Current_Coins >= GameSetting.STAR3)
                        {
                            ObjCharacter.CharHappy();
                            Invoke("startAnimGameWin", 1f);
                            Invoke("InitGameWin", 3.5f);
                            _endGame = true;
                        }
                        else if (GameSetting.Current_Coins >= GameSetting.STAR1 && onCheckStar())
                        {
                            InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.STAR);
                        }
                        else
                        {
                            InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.NORMAL);
                        }

                        break;
                    case 18:
                        if (GameSetting.Current_Gems >= GameSetting.STAR3)
                        {
                            ObjCharacter.CharHappy();
                            Invoke("startAnimGameWin", 1f);
                            Invoke("InitGameWin", 3.5f);
                            _endGame = true;
                        }
                        else if (GameSetting.Current_Gems >= GameSetting.STAR1 && onCheckStar())
                        {
                            InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.STAR);
                        }
                        else
                        {
                            InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.NORMAL);
                        }

                        break;
                    case 10:
                    case 12:
                        if (GameSetting.Current_Heart >= GameSetting.STAR3)
                        {
                            ObjCharacter.CharHappy();
                            Invoke("startAnimGameWin", 1f);
                            Invoke("InitGameWin", 3.5f);
                            _endGame = true;
                        }
                        else if (GameSetting.Current_Heart >= GameSetting.STAR1 && onCheckStar())
                        {
                            InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.STAR);
                        }
                        else
                        {
                            InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.NORMAL);
                        }

                        break;
                    case 2:
                        if (GameSetting.Current_Coins >= GameSetting.STAR3)
                        {
                            ObjCharacter.CharHappy();
                            Invoke("startAnimGameWin", 1f);
                            Invoke("InitGameWin", 3.5f);
                            _endGame = true;
                        }
                        else if (GameSetting.Current_Coins >= GameSetting.STAR1 && onCheckStar())
                        {
                            InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.STAR);
                        }
                        else
                        {
                            InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.NORMAL);
                        }

                        break;
                }
                // Set whichever branch ran, including a type with no case here, so CountDownTimer
                // never calls EndGame a second time.
                _endGame = true;

    }

    #endregion

    #region GAME WIN LOSE

    /// <summary>
    /// Cancels the repeat that CountTime set up; the end, win and lose paths call this before
    /// showing their panels.
    /// </summary>
    public void StopCountTimes()
    {
        CancelInvoke("CountDownTimer");
    }

    #endregion

    /// <summary>
    /// ID 1 sets all three counters to STAR3 and runs the win sequence with shorter delays of 0 and
    /// 3 seconds. ID 2 goes straight to the lose path.
    /// </summary>
    public void TestButton(int ID)
    {
        switch (ID)
        {
            case 1:
                GameSetting.Current_Coins = GameSetting.STAR3;
                GameSetting.Current_Gems = GameSetting.STAR3;
                GameSetting.Current_Heart = GameSetting.STAR3;
                ObjCharacter.CharHappy();
                Invoke("startAnimGameWin", 0f);
                Invoke("InitGameWin", 3f);
                _endGame = true;
                break;
            case 2:
                InitGameLose();
                break;
        }
    }

    #region Animation

    void startAnimGameWin()
    {
        // Sets the exposed mixer parameter "MusicVol" to -80 dB, the audio mixer's lowest level,
        // which silences the music.
        AudioManage.instance.ManageSound.SetFloat("MusicVol", -80.0f);
        // Setting the win flag also makes Update stop spawning customers.
        GameSetting.isGamewin = true;
        starWin.SetActive(true);
    }

    void PlayParticle()
    {
        starWin.SetActive(true);
    }

    /// <summary>
    /// Marks the level as won and shows the "you" and "win" objects; EndAnim hides the same two
    /// objects.
    /// </summary>
    void PlayAnim()
    {
        GameSetting.isGamewin = true;
        you.SetActive(true);
        win.SetActive(true);
    }

    void EndAnim()
    {
        you.SetActive(false);
        win.SetActive(false);
    }

    #endregion

    /// <summary>
    /// Always hides the star effect. If the chance popup is open it stops there, leaving the timer
    /// running and the win panel hidden; otherwise it stops the timer, destroys the customers and
    /// shows the win panel.
    /// </summary>
    private void InitGameWin()
    {
        starWin.SetActive(false);
        if (UIGamePlayHandle.Instance.uiChanceHandle.gameObject.activeSelf)
        {
            return;
        }

        StopCountTimes();
        DestroyAllCus();
        _GameWin.gameObject.SetActive(true);
        _GameWin.ShowGamewin();
    }

    /// <summary>
    /// Shows the need-customers popup with the given boost type; the game keeps running behind it.
    /// </summary>
    public void InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE type = GameSupport.NEED_BOOST_TYPE.NORMAL)
    {
        UIGamePlayHandle.Instance.needBuyCus.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.needBuyCus.ShowNeedCus(type);
    }

    /// <summary>
    /// Removes the customers through GameSetting.DestroyAllCus and sets Time.timeScale to 0 before
    /// showing the popup. The timer ticks, Invoke calls and deltaTime all stop until something
    /// restores the time scale.
    /// </summary>
    public void InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE type = GameSupport.NEED_BOOST_TYPE.NORMAL)
    {
        GameSetting.DestroyAllCus();
        Time.timeScale = 0;
        UIGamePlayHandle.Instance.needBuyTimes.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.needBuyTimes.ShowNeedTime(type);
    }

    /// <summary>
    /// Does nothing while the top bar reports the game paused. Otherwise it destroys the character
    /// object, stops the timer, removes the customers and shows the lose panel.
    /// </summary>
    public void InitGameLose()
    {
        if (TopBar.instance.isPauseGame)
        {
            return;
        }

        Destroy(ObjCharacter.gameObject);
        StopCountTimes();
        DestroyAllCus();
        _GameLose.gameObject.SetActive(true);
        _GameLose.ShowGamelose();
    }

    /// <summary>
    /// Destroys each customer's GameObject and skips entries that are already destroyed, which
    /// compare equal to null. The list itself keeps its entries.
    /// </summary>
    void DestroyAllCus()
    {
        for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
        {
            if (GameSetting.LstCustomerCreate[i] != null)
            {
                Destroy(GameSetting.LstCustomerCreate[i].gameObject);
            }
        }
    }


    /// <summary>
    /// Settles every customer when the clock runs out. Paying customers have their coins collected,
    /// customers still at the START target are hidden and dropped from the list, and the rest leave
    /// through ExitTimeLest(false). EndGame then runs 3 seconds later.
    /// </summary>
    void EndgameLevelTime()
    {
        for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
        {
            if (GameSetting.LstCustomerCreate[i].isPayment)
            {
                GameSetting.LstCustomerCreate[i]._clickCoins.ClickBubbleCoins();
            }
            else if (GameSetting.LstCustomerCreate[i].MoveTarget == Target.START)
            {
                GameSetting.LstCustomerCreate[i].gameObject.SetActive(false);
                GameSetting.LstCustomerCreate.Remove(GameSetting.LstCustomerCreate[i]);
                // Removing the entry shifts the next customer into slot i. For example, after
                // removing index 2 the old index 3 is now at 2, so i is stepped back to visit it.
                i--;
            }
            else
            {
                GameSetting.LstCustomerCreate[i].ExitTimeLest(false);
            }
        }

        Invoke("EndGame", 3f);
    }

    /// <summary>
    /// Locks a fixed set of ItemClick entries per restaurant once time is up; OpenGame unlocks the
    /// same indices, so the two lists must change together.
    /// </summary>
    void CloseGame()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                LstItemClick[16].IsLock = true;
                LstItemClick[17].IsLock = true;
                LstItemClick[20].IsLock = true;
                LstItemClick[21].IsLock = true;
                LstItemClick[22].IsLock = true;
                LstItemClick[23].IsLock = true;
                break;
            case 3:
                LstItemClick[9].IsLock = true;
                LstItemClick[10].IsLock = true;
                LstItemClick[15].IsLock = true;
                LstItemClick[16].IsLock = true;
                LstItemClick[17].IsLock = true;
                LstItemClick[18].IsLock = true;
                break;
        }
    }

    public void OpenGame()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                LstItemClick[16].IsLock = false;
                LstItemClick[17].IsLock = false;
                LstItemClick[20].IsLock = false;
                LstItemClick[21].IsLock = false;
                LstItemClick[22].IsLock = false;
                LstItemClick[23].IsLock = false;
                break;
            case 3:
                LstItemClick[9].IsLock = false;
                LstItemClick[10].IsLock = false;
                LstItemClick[15].IsLock = false;
                LstItemClick[16].IsLock = false;
                LstItemClick[17].IsLock = false;
                LstItemClick[18].IsLock = false;
                break;
        }
    }
    

    /// <summary>
    /// Runs every 0.1 seconds of scaled time, so it stops while Time.timeScale is 0. It is also
    /// skipped while paused or during the tutorial. Customer-count types end when nothing is left
    /// to serve. Timed types count CUS_NUM down as seconds. Some types fail on a flag (isHungry,
    /// isItemFire or isItemRecebin) by offering one chance popup, then losing.
    /// </summary>
    private void CountDownTimer()
    {
        if (TopBar.instance.isPauseGame || TutorialHC.Instance != null)
        {
            return;
        }

        switch (GameSetting.Type_Level)
        {
            case 1: //CoffeeShop
            case 3: //Cake
            case 4: //Broccoli
                // Ends only when no customers are left to spawn, none are still in the list, no
                // tips are outstanding, and the level has not already ended.
                if (GameSetting.CUS_NUM == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false &&
                    CountCoinsTip == 0)
                {
                    EndGame();
                }

                break;
            case 5: //Seafood
            case 13: //Steakhouse
            case 14: //Burger
                if (GameSetting.CUS_NUM == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false &&
                    CountCoinsTip == 0 &&
                    GameSetting.isHungry == false)
                {
                    EndGame();
                }
                else if (GameSetting.isHungry == true && _endGame == false)
                {
                    if (GameSetting.isUsedChanceBoost == false)
                    {
                        Time.timeScale = 0;
                        TopBar.instance.RotateIfinish();
                        StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE));
                    }

                    else
                    {
                        OnShowGameLost();
                    }
                }

                break;
            case 6: //Nguoi chuan bi cho thuc an
                if (GameSetting.CUS_NUM > 0)
                {
                    // For example, with CUS_NUM = 30 about ten ticks lower it to 29, and the top
                    // bar shows the result as a time.
                    countSeconds += .1f;
                    if (countSeconds >= 1)
                    {
                        GameSetting.CUS_NUM--;
                        countSeconds = 0f;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);

                    if (GameSetting.isItemFire == true && _endGame == false)
                    {
                        if (GameSetting.isUsedChanceBoost == false)
                        {
                            Time.timeScale = 0;
                            TopBar.instance.RotateIfinish();
                            StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_BURN));
                        }
                        else
                        {
                            OnShowGameLost();
                        }
                    }
                    else if (GameSetting.CUS_NUM == 0 && GameSetting.isItemFire == false)
                    {
                        // The outer CUS_NUM > 0 check means this runs only on the tick that
                        // reaches 0, so the items are locked and EndgameLevelTime is scheduled
                        // once. isNeedTimer also stops Update from spawning.
                        CloseGame();
                        LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        Invoke("EndgameLevelTime", 3f);
                    }
                }

                break;
            case 7: //Lam Taco
                if (GameSetting.CUS_NUM > 0)
                {
                    countSeconds += .1f;
                    if (countSeconds >= 1)
                    {
                        GameSetting.CUS_NUM--;
                        countSeconds = 0f;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);

                    if (GameSetting.isItemRecebin == true && _endGame == false)
                    {
                        if (GameSetting.isUsedChanceBoost == false)
                        {
                            Time.timeScale = 0;
                            TopBar.instance.RotateIfinish();
                            StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_RECYLE));
                        }
                        else

                        {
                            OnShowGameLost();
                        }
                    }
                    else if (GameSetting.CUS_NUM == 0 && GameSetting.isItemRecebin == false)
                    {
                        CloseGame();
                        LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        Invoke("EndgameLevelTime", 3f);
                    }
                }

                break;
            case 8: //Louis
            case 12: //Hoa qua
                if (GameSetting.CUS_NUM > 0)
                {
                    countSeconds += .1f;
                    if (countSeconds >= 1)
                    {
                        GameSetting.CUS_NUM--;
                        countSeconds = 0f;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);

                    if (GameSetting.isHungry == true && _endGame == false)
                    {
                        if (GameSetting.isUsedChanceBoost == false)
                        {
                            Time.timeScale = 0;
                            TopBar.instance.RotateIfinish();
                            StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE));
                        }
                        else
                        {
                            OnShowGameLost();
                        }
                    }
                    else if (GameSetting.CUS_NUM == 0 && GameSetting.isHungry == false)
                    {
                        CloseGame();
                        LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        Invoke("EndgameLevelTime", 3f);
                    }
                }

                break;
            case 9: //DominoPizza
            case 15: //Icream
            case 16: //Pizza
                if (GameSetting.CUS_NUM == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false &&
                    CountCoinsTip == 0 &&
                    GameSetting.isItemRecebin == false)
                {
                    EndGame();
                }
                else if (GameSetting.isItemRecebin == true && _endGame == false)
                {
                    if (GameSetting.isUsedChanceBoost == false)
                    {
                        Time.timeScale = 0;
                        TopBar.instance.RotateIfinish();
                        StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_RECYLE));
                    }
                    else
                    {
                        OnShowGameLost();
                    }
                }

                break;
            case 2: //Hải lý
            case 10: //Hotdog
            case 18: //Mini bar
                if (GameSetting.CUS_NUM > 0)
                {
                    countSeconds += .1f;
                    if (countSeconds >= 1)
                    {
                        GameSetting.CUS_NUM--;
                        countSeconds = 0f;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                    // These timed types have no failure flag, so reaching zero always goes to the
                    // time-up settlement.
                    if (GameSetting.CUS_NUM == 0)
                    {
                        CloseGame();
                        LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        Invoke("EndgameLevelTime", 3f);
                    }
                }

                break;
            case 11: //Cocca
            case 17: //Cá Hồi
                if (GameSetting.CUS_NUM == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false &&
                    CountCoinsTip == 0 &&
                    GameSetting.isItemFire == false)
                {
                    EndGame();
                }
                else if (GameSetting.isItemFire == true && _endGame == false)
                {
                    if (GameSetting.isUsedChanceBoost == false)
                    {
                        Time.timeScale = 0;

                        TopBar.instance.RotateIfinish();
                        StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_BURN));
                    }
                    else

                    {
                        OnShowGameLost();
                    }
                }

                break;
        }
    }

    /// <summary>
    /// Waits in real time because the caller has set Time.timeScale to 0, under which a scaled wait
    /// would never end. Kill(true) completes the top-bar tween before the chance popup opens.
    /// </summary>
    IEnumerator OnShowChancePopup(GameSupport.LEVEL_TYPE levelType)
    {
        yield return new WaitForSecondsRealtime(1.5f);
        TopBar.instance.tween.Kill(true);
        UIGamePlayHandle.Instance.OnShowChancePopup(levelType);
    }

    /// <summary>
    /// _endGame is set even when InitGameLose returns early because the game is paused, so later
    /// ticks do not retry the loss.
    /// </summary>
    private void OnShowGameLost()
    {
        InitGameLose();
        _endGame = true;
    }

    /// <summary>
    /// Win path that other code can call directly. It clears the customers through GameSetting and
    /// then uses the same 1-second and 3.5-second delays as EndGame.
    /// </summary>
    public void OnShowGameWin()
    {
        GameSetting.DestroyAllCus();
        ObjCharacter.CharHappy();
        Invoke("startAnimGameWin", 1f);
        Invoke("InitGameWin", 3.5f);
        _endGame = true;
    }

    /// <summary>
    /// Counts stars from the counter for the level type: below STAR2 is 1 star, STAR3 or more is 3,
    /// and anything between is 2. It returns true when fewer than 3 stars are earned. For example,
    /// with STAR2 = 200 and STAR3 = 300, a score of 250 gives 2 stars and returns true. An unlisted
    /// type leaves the count at 0, which also returns true.
    /// </summary>
    private bool onCheckStar()
    {
        int StarCount = 0;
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
                if (GameSetting.Current_Coins < GameSetting.STAR2)
                {
                    StarCount = 1;
                }
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                {
                    StarCount = 3;
                }
                else
                {
                    StarCount = 2;
                }

                break;
            case 3:
            case 10:
            case 12:
            case 13:
            case 15:
                if (GameSetting.Current_Heart < GameSetting.STAR2)
                {
                    StarCount = 1;
                }
                else if (GameSetting.Current_Heart >= GameSetting.STAR3)
                {
                    StarCount = 3;
                }
                else
                {
                    StarCount = 2;
                }

                break;
            case 4:
            case 14:
            case 16:
            case 17:
            case 18:
                if (GameSetting.Current_Gems < GameSetting.STAR2)
                {
                    StarCount = 1;
                }
                else if (GameSetting.Current_Gems >= GameSetting.STAR3)
                {
                    StarCount = 3;
                }
                else
                {
                    StarCount = 2;
                }

                break;
        }

        if (StarCount < 3)
        {
            return true;
        }

        return false;
    }
}
