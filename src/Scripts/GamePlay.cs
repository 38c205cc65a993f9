/*
 * Runs one restaurant level. It spawns customers from a pool on a random delay, passes move
 * requests to the selected customer or the cook, and decides whether the level ends in a win, a
 * purchase offer, a second-chance popup or a loss. OnEnable and Start reset the shared GameSetting
 * lists and counters. After that, Update handles spawning, and CountDownTimer, which CountTime
 * repeats every 0.1 s, watches the end conditions for the current Type_Level. In counted levels
 * CUS_NUM is the number of customers still to arrive; in timed levels (2, 6, 7, 8, 10, 12, 18) it
 * is the seconds left. Much of the state lives in static GameSetting fields, so flags set here
 * also stop spawning in Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GamePlay : Singleton<GamePlay>
{
    #region icon product
    /// <summary>
    /// LoadItem replaces these sprites with the art for each item's current upgrade level.
    /// </summary>
    public Image FoodItemSoda;
    public Image FoodItemFried;
    public Image FoodItemMeat;
    public Image FoodItemBunBurger;
    public Image FoodItemTomato;
    public Image FoodItemLectuce;

    public Image FoodItemSausage;
    public Image FoodItemBunHotdog;
    public Image FoodItemKetchup;

    public Image PanBurger;
    public Image PanHotdog;

    #endregion

    /// <summary>
    /// Each new customer receives this as its wait index, and it goes up by one per spawn. It is
    /// never wrapped, so it counts every customer spawned since Start.
    /// </summary>
    public int IndexCustomerWait;
    /// <summary>
    /// Sequence number handed to each customer, cycling from 1 to GameSetting.Max_Cus. With Max_Cus
    /// 3, spawns receive 1, 2, 3, 1, 2.
    /// </summary>
    public int CountCusTus;
    /// <summary>
    /// Must be 0 before the counted-level checks in CountDownTimer will call EndGame.
    /// </summary>
    public int CountCoinsTip;

    public GameObject[] ObjCustomerPrefab;

    public GameObject LstCustomer;
    public GameObject _panel;
    public GameObject _LockClick;
    /// <summary>
    /// Delay before the next spawn, compared with time in Update. It is 0 after OnEnable, so the
    /// first customer arrives on the first frame that passes every gate. After that it is re-rolled
    /// between TimeInitCusMin and TimeInitCusMax.
    /// </summary>
    float TimeCreateCustomer;

    /// <summary>
    /// Time since the last spawn
    /// </summary>
    public float time;

    public List<PlayYummy> LstYummy;

    public List<ProductObject> ListProductObj; 
    public List<ChairObject> ListChairObj;
    public List<MenuBarAdd> ListMenuBar;

    public TypePosChar TypePos;

    /// <summary>
    /// SelectCustomer sets this and MoveCustomer consumes it, so each selection allows exactly one
    /// move.
    /// </summary>
    public bool IsSelectedCustomer;
    public CustomerObject ObjCustomerCurrentSelect;
    public CustomerObject ObjCus;

    /// <summary>
    /// Last touch index forwarded to a customer or to the cook; both move paths write it.
    /// </summary>
    public int CurrentIndexTouch;

    /// <summary>
    /// Round-robin index into ObjCustomerPrefab, so customer prefabs are used in array order and
    /// then repeat.
    /// </summary>
    int Cus_Index = 0;

    public ClickCoin _clickCoins;
    public CoinEffects _coinsEffect;

    public CharacterObject ObjCharacter;

    public bool IsHaveCustomer;

    //Game Play End
    public bool _endGame;

    public GameWin _GameWin;
    public GameLost _GameLose;
    public NeedBuyCus _needCus;
    public NeedBuyTimes _needTimes;
    public GameObject Tutorial;
    public Transform canvas;

    public GameObject you;
    public GameObject win;
    public GameObject cupcake;
    public GameObject starWin;
    public GameObject LstPath;
    public GameObject DoorL;
    public GameObject DoorR;

    public bool isPlayGame;

    public AudioSource bgMusic;

    #region perfect upgrade
    /// <summary>
    /// LoadItem indexes both arrays from 0 to 10, one slot per upgradable item, so each needs at
    /// least 11 entries.
    /// </summary>
    [SerializeField]
    SelfDestroy[] LstUpgradeEffect;
    [SerializeField]
    UIEffectItem[] LstEffectItem;
    #endregion
    /// <summary>
    /// Runs every time the object is enabled. It blocks input with the click lock, gives the shared
    /// customer, id and position lists fresh instances, and plays any pending upgrade effects
    /// before play starts.
    /// </summary>
    private void OnEnable()
    {
        _LockClick.SetActive(true);
        isPlayGame = false;
        TimeCreateCustomer = 0;
        // The end checks count LstCustomerCreate, so a new list keeps customers from an earlier
        // session out of those counts.
        GameSetting.LstCustomerCreate = new List<CustomerObject>();
        GameSetting.ListId = new List<int>();
        GameSetting.ListTypePos = new List<TypePosChar>();
        LoadItem();
        GameSetting.isPlayGame = false;
        
    }

    /// <summary>
    /// Each pending upgrade flag plays its effect once and is then cleared, so the effect does not
    /// replay next time. Index pairing: 0 meat, 1 burger pan, 2 burger bun, 3 lettuce, 4 tomato, 5
    /// sauce, 6 hotdog pan, 7 hotdog bun, 8 ketchup, 9 coffee, 10 fried.
    /// </summary>
    protected void LoadItem()
    {
        if (GameSetting.isUpgradeMeat)
        {
            LstEffectItem[0].OnPlayEffectUpgrade();
            LstUpgradeEffect[0].gameObject.SetActive(true);
            GameSetting.isUpgradeMeat = false;
        }

        if (GameSetting.isUpgradePanburger)
        {
            LstEffectItem[1].OnPlayEffectUpgrade();
            LstUpgradeEffect[1].gameObject.SetActive(true);
            GameSetting.isUpgradePanburger = false;
        }
        if (GameSetting.isUpgradeBunBurger)
        {
            LstEffectItem[2].OnPlayEffectUpgrade();
            LstUpgradeEffect[2].gameObject.SetActive(true);
            GameSetting.isUpgradeBunBurger = false;
        }

        if (GameSetting.isUpgradeLectuce)
        {
            LstEffectItem[3].OnPlayEffectUpgrade();
            LstUpgradeEffect[3].gameObject.SetActive(true);
            GameSetting.isUpgradeLectuce = false;
        }

        if (GameSetting.isUpgradeTomato)
        {
            LstEffectItem[4].OnPlayEffectUpgrade();
            LstUpgradeEffect[4].gameObject.SetActive(true);
            GameSetting.isUpgradeTomato = false;
        }

        if (GameSetting.isUpgradeSauce)
        {
            LstEffectItem[5].OnPlayEffectUpgrade();
            LstUpgradeEffect[5].gameObject.SetActive(true);
            GameSetting.isUpgradeSauce = false;
        }

        if (GameSetting.isUpgradePanHotdog)
        {
            LstEffectItem[6].OnPlayEffectUpgrade();
            LstUpgradeEffect[6].gameObject.SetActive(true);
            GameSetting.isUpgradePanHotdog = false;
        }

        if (GameSetting.isUpgradeBunHotdog)
        {
            LstEffectItem[7].OnPlayEffectUpgrade();
            LstUpgradeEffect[7].gameObject.SetActive(true);
            GameSetting.isUpgradeBunHotdog = false;
        }

        if (GameSetting.isUpgradeKetchup)
        {
            LstEffectItem[8].OnPlayEffectUpgrade();
            LstUpgradeEffect[8].gameObject.SetActive(true);
            GameSetting.isUpgradeKetchup = false;
        }

        if (GameSetting.isUpgradeCoffee)
        {
            LstEffectItem[9].OnPlayEffectUpgrade();
            LstUpgradeEffect[9].gameObject.SetActive(true);
            GameSetting.isUpgradeCoffee = false;
        }

        if (GameSetting.isUpgradeFried)
        {
            LstEffectItem[10].OnPlayEffectUpgrade();
            LstUpgradeEffect[10].gameObject.SetActive(true);
            GameSetting.isUpgradeFried = false;
        }

        // Sprites come from one Resources folder per upgrade level; Pan_Burger_Up 2 loads
        // "Burger/Up2/burgerpan". Resources.Load returns null for a missing path, which leaves
        // that Image without a sprite.
        PanBurger.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Pan_Burger_Up.ToString() + "/burgerpan");
        PanHotdog.sprite = Resources.Load<Sprite>("Burger/Up"+ GameSetting.Pan_Hotdog_Up.ToString() + "/sausagepan");

        FoodItemSoda.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Machine_Coffee_Up.ToString() + "/coffee");
        FoodItemFried.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Machine_Fried_Up.ToString() + "/potato_machine");

        FoodItemMeat.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Meat_Up.ToString() + "/meat_disk");
        FoodItemBunBurger.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up.ToString() + "/hbg_bun");
        FoodItemTomato.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Tomato_Up.ToString() + "/tomato");
        FoodItemLectuce.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Lectuce_Up.ToString() + "/lettuce");

        FoodItemSausage.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Sausage_Up.ToString() + "/sausage_disk");
        FoodItemBunHotdog.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up.ToString() + "/hd_bun");
        FoodItemKetchup.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Chetkup_Up.ToString() + "/sauce");
    }

    /// <summary>
    /// Zeroes the per-level scores and failure flags that EndGame, onCheckStar and CountDownTimer
    /// read.
    /// </summary>
    void ResetData()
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

    void Start()
    {
        // The cupcake object is shown only when the OpenCupcake key exists in PlayerPrefs.
        if (PlayerPrefs.HasKey("OpenCupcake"))
        {
            cupcake.SetActive(true);
        }
        else
        {
            cupcake.SetActive(false);
        }

        ResetData();
        IndexCustomerWait= 0;
        time = 0;
        IsHaveCustomer = false;
        IsSelectedCustomer = false;
    }

    /// <summary>
    /// Starts CountDownTimer at once and repeats it every 0.1 s. Call it once per level, because
    /// each call adds its own repeat; StopCountTimes cancels all repeats of that name.
    /// </summary>
    public void CountTime()
    {
        InvokeRepeating("CountDownTimer", 0f, 0.1f);
    }
    public void StopCountTimes()
    {
       
        CancelInvoke("CountDownTimer");
    }

    /// <summary>
    /// Spawns customers. It does nothing while the tutorial instance exists.
    /// </summary>
    void Update()
    {
        if (TutorialHC.Instance != null)
        {
            return;
        }

        // Spawning pauses in these cases: the level has not started, any win, loss or
        // purchase-popup flag is set, or CountPointNull is 6 or more. CreateCustomer raises
        // CountPointNull by one per customer.
        if (!isPlayGame || GameSetting.isGamewin || GameSetting.isGameLose || GameSetting.isNeedCus || GameSetting.isNeedTimer || GameSetting.isNeedBoostChance || GameSetting.CountPointNull >= 6)
        {
            return;
        }

        // On level 10, no customer arrives until the UNLOCK_CUPCAKE_GAMEPLAY key exists.
        if (GameSetting.Num_Levels == 10 && !PlayerPrefs.HasKey("UNLOCK_CUPCAKE_GAMEPLAY")){
            return;
        }

        time += Time.deltaTime;

        // CUS_NUM above 0 means customers remain in counted levels, or seconds remain in timed
        // levels.
        if (GameSetting.CUS_NUM > 0)
        {
            if (time >= TimeCreateCustomer)
            {
                CreateCustomer();
                // The float overload of Random.Range can return either bound. The delay is
                // re-rolled after every call, even when CreateCustomer returned early without
                // resetting time, in which case the check passes again on the next frame.
                TimeCreateCustomer = UnityEngine.Random.Range(GameSetting.TimeInitCusMin, GameSetting.TimeInitCusMax);
            }
        }
    }

    /// <summary>
    /// Slides both door halves outward in local space over TimeWalkCus. CloseDoor runs after twice
    /// that time, so the doors stay fully open for one walk duration.
    /// </summary>
    public void OpenDoor()
    {
        iTween.MoveTo(DoorL, iTween.Hash("position", new Vector3(-491, 28, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));      
        iTween.MoveTo(DoorR, iTween.Hash("position", new Vector3(-240, 28, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));      
        Invoke("CloseDoor",Common.TimeWalkCus*2);
    }

    /// <summary>
    /// Moves the halves back on x: the left from -491 to -405 and the right from -240 to -322.
    /// </summary>
    public void CloseDoor()
    {
        iTween.MoveTo(DoorL, iTween.Hash("position", new Vector3(-405, 28, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));     
        iTween.MoveTo(DoorR, iTween.Hash("position", new Vector3(-322, 28, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));       
    }
    /// <summary>
    /// Returns false for the timed level types, where CUS_NUM counts seconds. CreateCustomer uses
    /// this to stop spawning near the end of the clock.
    /// </summary>
    bool CheckTimesInitCus()
    {
        switch (GameSetting.Type_Level)
        {
            case 6:
            case 7:
            case 8:
            case 10:
            case 12:
            case 2:
            case 18:
                return false;
        }
        return true;
    }
    /// <summary>
    /// Create a customer from the pool
    /// </summary>
    public void CreateCustomer()
    {
        // In a timed level with 5 or fewer seconds left, no customer spawns. For example, CUS_NUM
        // 5 returns here and CUS_NUM 6 spawns.
        if (CheckTimesInitCus() == false && GameSetting.CUS_NUM <= 5)
        {
            return;
        }

        // Clears the shared move-finished flag and restarts the spawn delay that Update measures.
        Common.IsFinishMoveToWaitPosition = false;
        time = 0;
        
        CountCusTus++;
        if (CountCusTus > GameSetting.Max_Cus)
        {
            CountCusTus = 1;
        }
        // Takes a customer from the pool under LstCustomer. SetAsLastSibling moves it to the end
        // of its siblings, which draws it on top in a UI hierarchy.
        GameObject objCustomer = ObjectPoolExtensions.Spawn(ObjCustomerPrefab[Cus_Index], LstCustomer.transform);
        objCustomer.transform.SetAsLastSibling();
        objCustomer.GetComponent<CustomerObject>().InitDataCustomerObject(IndexCustomerWait, CountCusTus);
        // During the tutorial, the newest customer becomes the current selection automatically.
        if (TutorialHC.Instance != null)
        {
            ObjCustomerCurrentSelect = objCustomer.GetComponent<CustomerObject>();
        }
        GameSetting.LstCustomerCreate.Add(objCustomer.GetComponent<CustomerObject>());
        IndexCustomerWait++;
        Cus_Index++;
        if (Cus_Index == ObjCustomerPrefab.Length)
        {
            Cus_Index = 0;
        }

        // Only counted level types lower CUS_NUM per spawn and refresh the counter text. Timed
        // types leave CUS_NUM to CountDownTimer, which lowers it once per second.
        switch (GameSetting.Type_Level)
        {
            case 1:
            case 3:
            case 4:
            case 5:
            case 9:
            case 11:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
                GameSetting.CUS_NUM--;
                TopBar.instance.txtCUS_NUM.text = GameSetting.CUS_NUM.ToString();
                break;
        }
        GameSetting.CountPointNull ++;
    }

    /// <summary>
    /// Stores the customer that the next MoveCustomer call will act on.
    /// </summary>
    public void SelectCustomer(CustomerObject ObjCustomer)
    {
        IsSelectedCustomer = true;
        ObjCustomerCurrentSelect= ObjCustomer;
    }

    /// <summary>
    /// Acts only after SelectCustomer and clears the flag, so a second call without a new selection
    /// does nothing. It hands the touch index and target to the selected customer, hides its status
    /// popup and starts the walk. IsHaveCustomer is set here and is not cleared by this method.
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

    /// <summary>
    /// Unlike MoveCustomer, this needs no prior selection.
    /// </summary>
    public void MoveCharacter(int index, Target MoveTarget)
    {
        CurrentIndexTouch = index;
        ObjCharacter.CurrentIndexTouch = CurrentIndexTouch;
        ObjCharacter.MoveTarget = MoveTarget;
        ObjCharacter.MoveCharacter();
    }

    /// <summary>
    /// Scores the metric for the level type: coins for 1, 2, 5, 6, 7, 8, 9 and 11; gems for 4, 14,
    /// 16, 17 and 18; hearts for 3, 10, 12, 13 and 15. Reaching STAR3 wins: the cook cheers, the
    /// win animation starts now and the win panel follows 3 s later. Below STAR3, counted levels
    /// offer more customers and timed levels offer more time.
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
                    ObjCharacter.CharHappy();
                    Invoke("startAnimGameWin", 0);
                    Invoke("InitGameWin", 3);
                    _endGame = true;
                }
                else
                {
                    // In this branch the total is below STAR3, so onCheckStar returns true and the
                    // STAR offer depends only on reaching STAR1. For example, with STAR1 50, 60
                    // coins gives STAR and 40 gives NORMAL.
                    if(GameSetting.Current_Coins >= GameSetting.STAR1 && onCheckStar())
                    {
                        InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.STAR);
                    } else
                    {
                        InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.NORMAL);
                    }
                }
                break;
            case 4:
            case 14:
            case 16:
            case 17:
                if (GameSetting.Current_Gems >= GameSetting.STAR3)
                {
                    ObjCharacter.CharHappy();
                    Invoke("startAnimGameWin", 0);
                    Invoke("InitGameWin", 3);
                    _endGame = true;
                }
                else
                {
                    if (GameSetting.Current_Gems >= GameSetting.STAR1 && onCheckStar())
                    {
                        InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.STAR);
                    }
                    else
                    {
                        InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.NORMAL);
                    }
                }
                break;
            case 3:
            case 13:
            case 15:
                if (GameSetting.Current_Heart >= GameSetting.STAR3)
                {
                    ObjCharacter.CharHappy();
                    Invoke("startAnimGameWin", 0);
                    Invoke("InitGameWin", 3);
                    _endGame = true;
                }
                else
                {
                    if (GameSetting.Current_Heart >= GameSetting.STAR1 && onCheckStar())
                    {
                        InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.STAR);
                    }
                    else
                    {
                        InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE.NORMAL);
                    }
                }
                break;
            // From here on, the timed level types offer extra time through InitNeedBuyTimer
            // instead of extra customers.
            case 6:
            case 7:
            case 8:
                if (GameSetting.Current_Coins >= GameSetting.STAR3)
                {
                    ObjCharacter.CharHappy();
                    Invoke("startAnimGameWin", 0);
                    Invoke("InitGameWin", 3);
                    _endGame = true;
                }
                else
                {
                    if (GameSetting.Current_Coins >= GameSetting.STAR1 && onCheckStar())
                    {
                        InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.STAR);
                    }
                    else
                    {
                        InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.NORMAL);
                    }
                }
                break;
            case 18:
                if (GameSetting.Current_Gems >= GameSetting.STAR3)
                {
                    ObjCharacter.CharHappy();
                    Invoke("startAnimGameWin", 0);
                    Invoke("InitGameWin", 3);
                    _endGame = true;
                }
                else
                {
                    if (GameSetting.Current_Gems >= GameSetting.STAR1 && onCheckStar())
                    {
                        InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.STAR);
                    }
                    else
                    {
                        InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.NORMAL);
                    }
                }
                break;
            case 10:
            case 12:
                if (GameSetting.Current_Heart >= GameSetting.STAR3)
                {
                    ObjCharacter.CharHappy();
                    Invoke("startAnimGameWin", 0);
                    Invoke("InitGameWin", 3);
                    _endGame = true;
                }
                else
                {
                    if (GameSetting.Current_Heart >= GameSetting.STAR1 && onCheckStar())
                    {
                        InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.STAR);
                    }
                    else
                    {
                        InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.NORMAL);
                    }
                }
                break;
            case 2:
                if (GameSetting.Current_Coins >= GameSetting.STAR3)
                {
                    ObjCharacter.CharHappy();
                    Invoke("startAnimGameWin", 0);
                    Invoke("InitGameWin", 3);
                    _endGame = true;
                }
                else
                {
                    if (GameSetting.Current_Coins >= GameSetting.STAR1 && onCheckStar())
                    {
                        InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.STAR);
                    }
                    else
                    {
                        InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE.NORMAL);
                    }
                }
                break;
        }    
        // Set for every level type, including one that matches no case, so the counted-level
        // checks in CountDownTimer do not call EndGame again.
        _endGame = true;
    }

    /// <summary>
    /// ID 1 sets all three scores to STAR3 and runs the same win sequence as EndGame. ID 2 goes
    /// straight to the loss panel. Any other ID does nothing.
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
                Invoke("startAnimGameWin", 0);
                Invoke("InitGameWin", 3);
                _endGame = true;
                break;
            case 2:
                InitGameLose();
                break;
        }
    }

    /// <summary>
    /// Sets the sound manager's "MusicVol" value to -80 and pauses the background music. It also
    /// sets isGamewin, which stops spawning in Update, and shows the star effect.
    /// </summary>
    void startAnimGameWin()
    {
        AudioManage.instance.ManageSound.SetFloat("MusicVol", -80);
        GameSetting.isGamewin = true;
        starWin.SetActive(true);
        bgMusic.Pause();
    }

    void PlayParticle()
    {
        starWin.SetActive(true);
    }

    void EndAnim()
    {
        you.SetActive(false);
        win.SetActive(false);
    }

    /// <summary>
    /// Runs after the win delay and hides the star effect. If the chance popup is open, it stops
    /// there without showing the win panel. Otherwise it stops the timer, removes every customer
    /// and shows the win screen.
    /// </summary>
    void InitGameWin()
    {
        starWin.SetActive(false);
        if (UIGamePlayHandle.Instance.uiChanceHandle.gameObject.activeSelf)
        {
            return;
        }
        StopCountTimes();
        GameSetting.DestroyAllCus();
        _GameWin.gameObject.SetActive(true);
        _GameWin.ShowGamewin();
    }
    

    /// <summary>
    /// Shows the offer without freezing time or removing customers, unlike InitNeedBuyTimer.
    /// </summary>
    public void InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE type = GameSupport.NEED_BOOST_TYPE.NORMAL)
    {
        UIGamePlayHandle.Instance.needBuyCus.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.needBuyCus.ShowNeedCus(type);
    }

    public void InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE type = GameSupport.NEED_BOOST_TYPE.NORMAL)
    {
        // Customers are cleared and Time.timeScale is set to 0 before the popup appears. While the
        // scale is 0, Time.deltaTime is 0, so Update's spawn timer does not advance.
        GameSetting.DestroyAllCus();
        Time.timeScale = 0;
        UIGamePlayHandle.Instance.needBuyTimes.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.needBuyTimes.ShowNeedTime(type);
    }

    /// <summary>
    /// Does nothing while the top bar reports a pause. Otherwise it destroys the cook object,
    /// leaving ObjCharacter pointing at a destroyed object, then stops the timer, clears the
    /// customers and shows the loss panel.
    /// </summary>
    public void InitGameLose()
    {
        if (TopBar.instance.isPauseGame) 
        {
            return;
        }
        Destroy(ObjCharacter.gameObject);
        StopCountTimes();
        GameSetting.DestroyAllCus();
        _GameLose.gameObject.SetActive(true);
        _GameLose.ShowGamelose();
    }

    /// <summary>
    /// Also marks the level as ended, so the failure branches in CountDownTimer, which require
    /// !_endGame, stop firing.
    /// </summary>
    private void OnShowGameLost()
    {
        InitGameLose();

        _endGame = true;
    }

    /// <summary>
    /// WaitForSecondsRealtime ignores Time.timeScale, so the 1.5 s wait still finishes after
    /// callers set the scale to 0. Kill(true) completes the top bar tween before removing it; then
    /// the chance popup for the given failure type opens.
    /// </summary>
    private IEnumerator OnShowChancePopup(GameSupport.LEVEL_TYPE levelType)
    {
        yield return new WaitForSecondsRealtime(1.5f);
        TopBar.instance.tween.Kill(true);
        UIGamePlayHandle.Instance.OnShowChancePopup(levelType);
    }

    /// <summary>
    /// Runs 3 s after a timed level's clock reaches 0. Paying customers have their coin bubble
    /// collected, and unpaid customers whose target is still START are hidden and removed. Every
    /// other customer is sent out through ExitTimeLest(false), and EndGame follows 3 s later.
    /// </summary>
    void EndgameLevelTime()
    {
        for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
        {
            if (GameSetting.LstCustomerCreate[i].isPayment)
            {
                GameSetting.LstCustomerCreate[i]._clickCoins.ClickBubbleCoins();
            }
            else
            {
                if (GameSetting.LstCustomerCreate[i].MoveTarget == Target.START)
                {
                    GameSetting.LstCustomerCreate[i].gameObject.SetActive(false);
                    GameSetting.LstCustomerCreate.Remove(GameSetting.LstCustomerCreate[i]);
                    // Removing an entry shifts later entries down one slot, so i steps back to
                    // visit the element that moved into position i.
                    i--;
                }
                else
                {
                    GameSetting.LstCustomerCreate[i].ExitTimeLest(false);
                }

            }
        }
        Invoke("EndGame", 3f);

    }

    /// <summary>
    /// Locks product slots 7 and 8 and every chair, and OpenGame clears the same locks.
    /// ListProductObj therefore needs at least 9 entries.
    /// </summary>
    void CloseGame()
    {
        ListProductObj[7].IsLock = true;
        ListProductObj[8].IsLock = true;
        for (int i = 0; i < ListChairObj.Count; i++)
        {
            ListChairObj[i].IsLock = true;
        }
    }

    public void OpenGame()
    {
        ListProductObj[7].IsLock = false;
        ListProductObj[8].IsLock = false;
        for (int i = 0; i < ListChairObj.Count; i++)
        {
            ListChairObj[i].IsLock = false;
        }
    }

    /// <summary>
    /// Fraction of a second that CountDownTimer builds up in 0.1 steps. After about ten ticks it
    /// resets to 0 and CUS_NUM loses one second.
    /// </summary>
    float countSeconds = 0f;

    /// <summary>
    /// Skipped while paused or during the tutorial. Counted levels call EndGame once nothing
    /// remains to spawn, LstCustomerCreate is empty, CountCoinsTip is 0 and the level's failure
    /// flag is clear. Timed levels count CUS_NUM down; when it reaches 0 they lock input, set
    /// isNeedTimer, which stops spawning, and run EndgameLevelTime 3 s later.
    /// </summary>
    void CountDownTimer()
    {
        if (TopBar.instance.isPauseGame)
        {
            return;
        }
        if (TutorialHC.Instance != null)
        {
            return;
        }
        switch (GameSetting.Type_Level)
        {
            case 1:
            case 3:
            case 4:
                if (GameSetting.CUS_NUM == 0 && GameSetting.LstCustomerCreate.Count == 0 && !_endGame && CountCoinsTip == 0)
                {
                    EndGame();
                }
                break;
            case 5:
            case 13:
            case 14:
                if (GameSetting.CUS_NUM == 0 && GameSetting.LstCustomerCreate.Count == 0 && !_endGame && CountCoinsTip == 0 && !GameSetting.isHungry)
                {
                    EndGame();
                }
                else if (GameSetting.isHungry && !_endGame)
                {
                    // The first time a failure flag is seen, the game freezes and the one-time
                    // chance popup opens. Once isUsedChanceBoost is set, the same flag ends the
                    // level as a loss.
                    if (!GameSetting.isUsedChanceBoost)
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
            // Example: CUS_NUM 30 is shown as the time and drops to 29 about a second later. The
            // decrement and the zero check share one tick, so the end sequence starts in the tick
            // that reaches 0, and the outer CUS_NUM > 0 check keeps it from being scheduled twice.
            case 6:
                if (GameSetting.CUS_NUM > 0)
                {
                    countSeconds += 0.1f;
                    if (countSeconds >= 1f)
                    {
                        GameSetting.CUS_NUM --;
                        countSeconds = 0;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                    // isItemFire sends the level down the NO_BURN chance path. The clock ends the
                    // level normally only while this flag is clear.
                    if (GameSetting.isItemFire && !_endGame)
                    {
                        if (!GameSetting.isUsedChanceBoost)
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
                    else if (GameSetting.CUS_NUM == 0 && !GameSetting.isItemFire)
                    {
                        _LockClick.SetActive(true);

                        GameSetting.isNeedTimer = true;
                        CloseGame();
                        Invoke("EndgameLevelTime", 3f);
                    }
                }
                break;
            // Same timed flow as level 6, but the failure flag is isItemRecebin and the popup type
            // is NO_RECYLE.
            case 7:
                if (GameSetting.CUS_NUM > 0)
                {
                    countSeconds += 0.1f;
                    if (countSeconds >= 1f)
                    {
                        GameSetting.CUS_NUM--;
                        countSeconds = 0;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                    if (GameSetting.isItemRecebin && !_endGame)
                    {
                        if (!GameSetting.isUsedChanceBoost)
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
                    else if (GameSetting.CUS_NUM == 0 && !GameSetting.isItemRecebin)
                    {
                        CloseGame();
                        _LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        Invoke("EndgameLevelTime", 3f);
                    }
                }
                break;
            // Same timed flow, failing on isHungry with the NO_CUSTOMER_LEAVE popup type.
            case 8:
            case 12:
                if (GameSetting.CUS_NUM > 0)
                {
                    countSeconds += 0.1f;
                    if (countSeconds >= 1f)
                    {
                        GameSetting.CUS_NUM--;
                        countSeconds = 0;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                    if (GameSetting.isHungry && !_endGame)
                    {
                        if (!GameSetting.isUsedChanceBoost)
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
                    else if (GameSetting.CUS_NUM == 0 && !GameSetting.isHungry)
                    {
                        CloseGame();
                        _LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        Invoke("EndgameLevelTime", 3f);
                    }
                }
                break;
            case 9:
            case 15:
            case 16:
                if (GameSetting.CUS_NUM == 0 && GameSetting.LstCustomerCreate.Count == 0 && !_endGame && CountCoinsTip == 0 && !GameSetting.isItemRecebin)
                {
                    EndGame();
                }
                else if (GameSetting.isItemRecebin && !_endGame)
                {
                    if (!GameSetting.isUsedChanceBoost)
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
            // Timed levels with no failure flag, so only the clock ends them.
            case 2:
            case 10:
            case 18:
                if (GameSetting.CUS_NUM > 0)
                {
                    countSeconds += 0.1f;
                    if (countSeconds >= 1f)
                    {
                        GameSetting.CUS_NUM--;
                        countSeconds = 0;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                    if (GameSetting.CUS_NUM == 0)
                    {
                        CloseGame();
                        _LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        Invoke("EndgameLevelTime", 3f);
                    }
                }
                break;
            // Counted levels that fail on isItemFire through the NO_BURN popup.
            case 11:
            case 17:
                if (GameSetting.CUS_NUM == 0 && GameSetting.LstCustomerCreate.Count == 0 && !_endGame && CountCoinsTip == 0 && !GameSetting.isItemFire)
                {
                    EndGame();
                }
                else if (GameSetting.isItemFire && !_endGame)
                {
                    if (!GameSetting.isUsedChanceBoost)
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
    /// Win path with later timings than EndGame: customers are cleared at once, the win animation
    /// starts after 1 s and the panel appears after 3.5 s.
    /// </summary>
    public void OnShowGameWin()
    {
        GameSetting.DestroyAllCus();
        ObjCharacter.CharHappy();
        Invoke("startAnimGameWin", 1);
        Invoke("InitGameWin", 3.5f);
        _endGame = true;
    }

    /// <summary>
    /// Rates the metric for the level type as 1 star below STAR2, 3 stars at or above STAR3 and 2
    /// stars otherwise, and returns true when the rating is under 3. With STAR2 100 and STAR3 200,
    /// 150 coins rates 2 and returns true. A level type not listed leaves star at 0 and also
    /// returns true.
    /// </summary>
    bool onCheckStar() {
        int star = 0;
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
                    star = 1;
                }
                else
                {
                    if (GameSetting.Current_Coins >= GameSetting.STAR3)
                    {
                        star = 3;
                    }
                    else
                        star = 2;
                }
                break;
            case 3:
            case 10:
            case 12:
            case 13:
            case 15:
                if (GameSetting.Current_Heart < GameSetting.STAR2)
                {
                    star = 1;
                }
                else
                {
                    if (GameSetting.Current_Heart >= GameSetting.STAR3)
                    {
                        star = 3;
                    }
                    else
                        star = 2;
                }
                break;
            case 4:
            case 14:
            case 16:
            case 17:
            case 18:
                if (GameSetting.Current_Gems < GameSetting.STAR2)
                {
                    star = 1;
                }
                else
                {
                    if (GameSetting.Current_Gems >= GameSetting.STAR3)
                    {
                        star = 3;
                    }
                    else
                        star = 2;
                }
                break;
        }
        if (star < 3)
        {
            return true;
        } else
        {
            return false;
        }
    }
}
