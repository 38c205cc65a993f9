/*
 * Holds the game's shared state as static fields that any scene can read and write: prices,
 * upgrade and unlock levels, booster counts, shop packs, flags and customer lists. The static
 * helpers act on that state and on Unity services. They log Facebook events, write PlayerPrefs
 * keys that mark progress as done, mute or restore the audio mixer, apply speed and cooking boosts
 * to the timing values in Common, and show native alert dialogs and Android local notifications.
 * No member is per-instance; the MonoBehaviour base gives the static methods access to Instantiate
 * and FindObjectsOfType.
 */
using System.Collections.Generic;
using Assets.SimpleAndroidNotifications;
using Facebook.Unity;
using GameSupport;
using TheNextFlow.UnityPlugins;
using UnityEngine;

public class GameSetting : MonoBehaviour
{
    #region

    public static bool isSceneIPAD = false;

    public static int IndextCup1 = 3;//= 2 move ads , = 3 not full cup 5

    public static int IndextCup2 = 2;

    public static int IndextCup3 = 2;

    public static int IndextCup4 = 2;

    public static int IndextCup5 = 2;

    public static int IndextCup6 = 2;

    #endregion

    public static float priceBoostSpeed;

    public static LEVEL_TYPE levelType;

    //id upgrade:
    public static bool isUpgradeMeat = false;
    public static bool isUpgradePanburger = false;
    public static bool isUpgradeBunBurger = false;
    public static bool isUpgradeLectuce = false;
    public static bool isUpgradeTomato = false;
    public static bool isUpgradeSauce = false;
    public static bool isUpgradePanHotdog = false;
    public static bool isUpgradeBunHotdog = false;
    public static bool isUpgradeKetchup = false;
    public static bool isUpgradeCoffee = false;
    public static bool isUpgradeFried = false;

    public static bool isUpgradeFish = false;
    public static bool isUpgradePanFish = false;
    public static bool isUpgradeFishVegie = false;
    public static bool isUpgradeFishSauce = false;
    public static bool isUpgradeLobster = false;
    public static bool isUpgradePanLobster = false;
    public static bool isUpgradeLemon = false;
    public static bool isUpgradeSalad = false;
    public static bool isUpgradeCoca = false;
    public static bool isUpgradeSoup = false;

    public static bool isUpgradeBittet = false;
    public static bool isUpgradePanBitet = false;
    public static bool isUpgradeMangtay = false;
    public static bool isUpgradeBap = false;
    public static bool isUpgradeBitetSauce = false;
    public static bool isUpgradeDuiga = false;
    public static bool isUpgradePanDuiga = false;
    public static bool isUpgradeKhoaitay = false;
    public static bool isUpgradeRau = false;
    public static bool isUpgradeDuigaSauce = false;
    public static bool isUpgradeMayruou = false;
    public static bool isUpgradePotSoup = false;

    //Gem shop
    public static int PriceCup1;
    public static int PriceCup2;
    public static int PriceCup3;
    public static int PriceCup4;
    public static int PriceCup5;
    public static int PriceCup6;

    public static List<string> localPriceArray = new List<string>();

    public static int IDWatchAds;

    public static Dictionary<int, int> IndexRecomedArray = new Dictionary<int, int>();

    public static int ADS_COUNTRY = 0;

    public static string COUNTRY_LIST;

    public static bool SHOW_ADS = true;

    public static string strVersion = string.Empty;

    public static int PlayerCoins = 0;

    public static int PlayerGems = 3;

    public static string VipUser = "KM";

    public static List<int> ListId;
    public static List<TypePosChar> ListTypePos;

    public static Dictionary<int, List<LeaderboadInfo>> LstLeaderboadItems =
        new Dictionary<int, List<LeaderboadInfo>>();

    public static List<LeaderboadInfo> LstLeaderboadDetail = new List<LeaderboadInfo>();

    public static List<string> LstIDFriends = new List<string>();
    public static List<string> LstNameFriends = new List<string>();
    public static List<string> LstIDAsk = new List<string>();
    public static List<string> LstIDSend = new List<string>();

    public static List<string> LstLinkAppStore = new List<string>();
    public static List<string> LstLinkGoodglePlay = new List<string>();
    public static List<string> LstAppName = new List<string>();

    public static int CountPointNull = 0;

    public static int
        Speed_UpBurger, //Decrease the time walking of characters serving burger.
        Speed_UpSeafood; //Decrease the time walking of characters serving seafood.

    public static int
        Trays_UpBurger, //Increase the Number of Trays for Burger(maximux 3)
        Trays_UpSeafood; //Increase the Number of Trays for Seafood(maximux 3)

    public static int
        Table_UpBurger, //Increase the Number of Tables for Burger(maximux 3)
        Table_UpSeafood; //Increase the Number of Tables for Seafood(maximux 3)

    public static int
        Pan_Burger_Up, //Increase the Pan Burger(maximux 3)
        Pan_Hotdog_Up, //Increase the Pan Hotdog(maximux 3)
        Machine_Coffee_Up, //Increase the Machine Coffee(maximux 3)
        Machine_Fried_Up, //Increase the Machine Fried Potatoes(maximux 3)
        Bun_Burger_Up, //Increase the Bun Burger(maximux 3)
        Bun_Hotdog_Up, //Increase the Bun Hotdog(maximux 3)
        Meat_Up, //Increase the Meat(maximux 3)
        Tomato_Up, //Increase the Tomato(maximux 3)
        Lectuce_Up, //Increase the Lectuce(maximux 3)
        Sausage_Up, //Increase the Sausage(maximux 3)
        Chetkup_Up, //Increase the Chetkup(maximux 3)
        Coffee_Up, //Increase the Coffee(maximux 3)
        Fried_Up, //Increase the Fried(maximux 3)
        Microware_Up, //Increase the Microware Quantity(maximux 3)
        Pizza_up, //Increase the Pizza Quantity(pizza don't use cook trays)
        Cupcake_Up, //Increase the Cupcake Quantity(Cupcake don't use cook trays)
        Snack_Up, //Increase the Snack stand Quantity(Snack don't use cook trays)
        Machine_Soda_Up; //Increase the Machine Coca Quantity(maximux 3)

    public static int
        Pan_Fish_Up, //Increase the Pan Fish(maximux 3)
        Pan_Lobster_Up, //Increase the Pan Lobster(maximux 3)
        Fish_Up, //Increase the Number of Fish(maximux 3)
        Fish_Vegie_Up, //Increase the Fish-Vegie Quantity(maximux 3)
        Fish_Sauce_Up, //Increase the Fish-Sauce Quantity(maximux 3)
        Lobster_Up, //Increase the Lobster Quantity(maximux 3)
        Lobster_Lemon_Up, //Increase the Lobster lemon Quantity(maximux 3)
        Lobster_Salad_Up, //Increase the Lobster Salad Quantity(maximux 3)
        Coca_Up, //Increase the Machine Coca Quantity(maximux 3)
        Soup_Up, //Increase the Machine soup Quantity(maximux 3)
        Pan_Soup_Up, //Increase the Pan soup Quantity(maximux 3)
        BanhKem1_Up, //Increase the Banh Kem 1 Quantity(maximux 3)
        SSnack_Up; //Increase the Seafood Snack Quantity(maximux 3)


    //Increase the Unlock Fish1(maximux 3)
    public static int UnlockFish1,
        //Increase the Unlock Fish2(maximux 3)
        UnlockFish2,
        //Increase the Unlock Fish3(maximux 3)
        UnlockFish3,
        //Increase the Unlock Lobster1(maximux 3)
        UnlockLobster1,
        //Increase the Unlock Lobster2(maximux 3)
        UnlockLobster2,
        //Increase the soup 1(maximux 3)
        UnlockSoup,
        //Increase the Banh Kem 1(maximux 3)
        UnlockBanhkem1,
        //Increase the Seafood Snack(maximux 3)
        UnlockSnackS,
        //Increase the Unlock Lobster3(maximux 3)
        UnlockLobster3;

    public static int
        Machine_Votka_Up, //Increase the Machine Votka Quantity(maximux 3)
        Pan_Meat_Up, //Increase the Pan Meat(maximux 3)
        Pan_Chicken_Up, //Increase the Pan Chicken(maximux 3)
        Pot_Soup_Up, //Increase the Pot Soup(maximux 3)
        Bittet_Up, //Increase the Number of Bittet(maximux 3)
        Mangtay_Up, //Increase the Number of Mangtay(maximux 3)
        Bap_Up, //Increase the Number of Bap(maximux 3)
        SotBittet_Up, //Increase the SotBittet Quantity(maximux 3)
        Duiga_Up, //Increase the Number of Duiga(maximux 3)
        Khoaitay_Up, //Increase the Number of Khoaitay(maximux 3)
        Rauga_Up, //Increase the Number of Rauga(maximux 3)
        Tuongot_Up, //Increase the Number of Tuongot(maximux 3)
        Votka_Up; //Increase the Machine Votka Quantity(maximux 3)

    //Increase the Unlock Food1(maximux 3)
    public static int UnlockFood1,
        //Increase the Unlock Food2(maximux 3)
        UnlockFood2,
        //Increase the Unlock Food3(maximux 3)
        UnlockFood3,
        //Increase the Unlock Food4(maximux 3)
        UnlockFood4,
        //Increase the Unlock Food5(maximux 3)
        UnlockFood5,
        //Increase the Unlock Food6(maximux 3)
        UnlockFood6,
        //Increase the Unlock Food7(maximux 3)
        UnlockFood7,
        //Increase the Unlock Food8(maximux 3)
        UnlockFood8,
        //Increase the Unlock Food9(maximux 3)
        UnlockFood9,
        //Increase the Unlock Food10(maximux 3)
        UnlockFood10;

    public static Sprite AvataMe;

    public static int
        Current_Coins,
        Current_XP,
        Current_Heart,
        Current_Gems,
        TimeInitCusMin; //Time Customer Init Min

    public static int
        TimeInitCusMax, //Time Customer Init max
        Coins_Tip, //Coins Get Each Customer
        Coins_Combo;
    //Booster	 
    public static int
        BossterNofire, //Increase Time cooking item 
        BossterTimer, //Add 5s Timer
        BossterPrice, //Increase Price New Food
        BossterSpeed, //Speed up walk speed x 2
        BoostCustomer, //Orders 3 customer
        Boost30s, //Orders 30s
        BoostPatience,
        LevBossterNofire, //Increase Time cooking item 
        LevBossterTimer, //Add 5s Timer
        LevBossterPrice, //Increase Price New Food
        LevBossterSpeed; //Speed up walk speed


    //Init Price In IAP
    public static int
        LevSpeedCharacter,
        //GemBooster 
        PriceNoFire,
        PriceDoubleCoin, // DoubleCoinPrice
        PriceSpeedCook,
        Price3Customer,
        Price30s,
        PricePartience,
        PriceSpeedCharacter,
        PriceBoost1,
        PriceBoost2,
        PriceBoost3,
        priceBoostChance;

    public static bool isNofire, isNoTimer, isNoPrice, isBuyBosster, isPlusCoins, isPlusGems, isPostScore;

    public static bool isGetAllLevels = false;

    public static bool isPlus;

    /// <summary>
    /// UsingTestButton checks this flag first and writes nothing to PlayerPrefs while it is false.
    /// </summary>
    public static bool
        isUnlockAll;

    public static bool isUsedChanceBoost;
    //Game Score
    public static int
        //Numbers of Customer in 1 level
        CUS_NUM,
        //Coins Level 1
        COINS_LEVEL;

    /// <summary>
    /// Num_Levels is the value UsingTestButton compares with LevBossterTimer and LevBossterPrice,
    /// in place of its level argument.
    /// </summary>
    public static int TIME_LEVEL,
        STAR,
        STAR1,
        STAR2,
        STAR3,
        NUM_FOOD,
        NumPizza,
        isShowPopupBoost,
        Num_Levels,
        Max_Cus,
        Num_LevelsTmp,
        Type_Level,
        _showRate,
        Rate_Num,
        Ads_Num,
        Rate_On,
        Ads_On,
        SP_Num,
        SP_On,
        _showSP;

    public static string IAP_Currency;
    public static string userName;
    public static string userID;
    public static string fbID;
    public static string ogscoresId;
    public static string checkAction;

    public static bool is_IAP_Screen;
    //notice
    public static bool
        isHungry,
        isItemFire,
        isItemRecebin,
        isTruHeart,
        isApplicationPause;

    public static string
        startPackCost,
        starterPackSaleCost;

    public static bool
        isTestGame,
        isStartGameplay,
        isLoadInfo,
        isWatchAdsWin,
        isCompleteDownloadPlist,
        isStartGame,
        isLoginFBLoad,
        isSpeedBoost,
        isPlayGame,
        isCompleteDownloadXML,
        isLoadComplete,
        isEnableMusic,
        isEnableSound;

    public static bool unlock_aLl_level;

    public static float timeCoutCombo;

    public static float TIME_CUS;

    public static int CurBurger, NeedBurger, CountListInbox, gemSkip, countSkip, maxSkip;

    /// <summary>
    /// Level numbers at which items unlock; UsingTestButton compares several of these with its
    /// level argument to decide which NewItem keys to write.
    /// </summary>
    public static int
        UnlockBurger1,
        UnlockBurger2,
        UnlockBurger3,
        UnlockHotdog1,
        UnlockHotdog2,
        UnlockPizza,
        UnlockPotato,
        UnlockCupcake,
        UnlockSnack,
        UnlockCoffee;

    public static bool isHasInternet, isNeedCus, isNeedTimer, isGameLose, isGamewin, isNeedBoostChance, isRate_Yes;

    public static int CoinsPack1;
    public static int CoinsPack2;
    public static int CoinsPack3;
    public static int CoinsPack4;
    public static int CoinsPack5;
    public static int CoinsPack6;
    public static int CoinsPack7;
    public static int CoinsPack8;
    public static int CoinSpecialOffer;
    public static int CoinsWatchShop;

    public static int GemsPack1;
    public static int GemsPack2;
    public static int GemsPack3;
    public static int GemsPack4;
    public static int GemsPack5;
    public static int GemsPack6;
    public static int GemsPack7;
    public static int GemsPack8;
    public static int GemSpecialOffer;
    public static int GemsWatchShop;

    public static int MaxAdsEndgame;
    public static int MaxAdsEndgameTemp;

    public static int WatchAds;
    public static int MaxWatchAds;
    public static int MaxWatchShop;
    public static int WatchAdsShop;

    public static int CoinsPack1Sales;
    public static int CoinsPack2Sales;
    public static int CoinsPack3Sales;
    public static int CoinsPack4Sales;
    public static int CoinsPack5Sales;
    public static int CoinsPack6Sales;
    public static int CoinsPack7Sales;

    public static int GemsPack1Sales;
    public static int GemsPack2Sales;
    public static int GemsPack3Sales;
    public static int GemsPack4Sales;
    public static int GemsPack5Sales;
    public static int GemsPack6Sales;
    public static int GemsPack7Sales;

    public static int CoinsPack1SalesOff;
    public static int CoinsPack2SalesOff;
    public static int CoinsPack3SalesOff;
    public static int CoinsPack4SalesOff;
    public static int CoinsPack5SalesOff;
    public static int CoinsPack6SalesOff;
    public static int CoinsPack7SalesOff;

    public static int GemsPack1SalesOff;
    public static int GemsPack2SalesOff;
    public static int GemsPack3SalesOff;
    public static int GemsPack4SalesOff;
    public static int GemsPack5SalesOff;
    public static int GemsPack6SalesOff;
    public static int GemsPack7SalesOff;

    public static int NumberAdsPause = 2;

    public static float _timeDelay;
    public static float Time_Combo;

    /// <summary>
    /// DestroyAllCus walks and empties this list, so it must be assigned before that call; null
    /// entries in it are tolerated.
    /// </summary>
    public static List<CustomerObject> LstCustomerCreate;

    public static List<GameObject> LstCustomerWait;

    /// <summary>
    /// Seven entries each, all zero at start.
    /// </summary>
    public static int[] CoinDaily = {0, 0, 0, 0, 0, 0, 0};
    public static int[] GemDaily = {0, 0, 0, 0, 0, 0, 0};
    public static int[] BoostDaily = {0, 0, 0, 0, 0, 0, 0};

    public static int rewardVideoGameWin;

    public static int CoinsTIP_PAYMENT;

    public static int IDRestaurant;

    public static int Coins_Payment;

    public static int Bonus3Star;

    public static int CoinsBonus3Star;

    /// <summary>
    /// A percentage: UsingBoostSpeed removes this share of Common.TimeWalkChar each time it runs.
    /// </summary>
    public static float _boostSpeed;

    public static float TimeWait;

    /// <summary>
    /// Replaces the cooking durations of the current restaurant when UsingBoostCook runs.
    /// </summary>
    public static float TimeBoostCook;

    public static bool isHeart;

    public static bool isAdsStaterPack;

    public static int CoinStarterPack;

    public static int GemStarterPack;

    public static string TextOfferStarterPack;

    public static int videoGem1;
    public static int videoGem2;
    public static int videoGem3;

    public static int videoBoost1;
    public static int videoBoost2;

    public static int checkDoneOpenBox = 0;

    public static bool isBuyGem;
    public static bool isBuyCoin;

    public static bool isTutorial;

    public static bool clickBuyShop;

    public static int numberBuyCoin;
    public static int numberBuyGem;

    public static string textThanks;

    public static int coinThanks;

    /// <summary>
    /// Sends one Facebook app event with a value to sum of 1 and a single parameter; calls made
    /// before the SDK is initialized are dropped, not queued.
    /// </summary>
    public static void OnLogEvent(string eventName, int data)
    {
        if (!FB.IsInitialized)
        {
            return;
        }

        var dictionary = new Dictionary<string, object>();
        // The parameter key is the event name itself and its value is data, so
        // OnLogEvent("StopGame 3 day.", 1) sends { "StopGame 3 day." : 1 }.
        dictionary[eventName] = data;
        FB.LogAppEvent(
            eventName,
            1,
            dictionary
        );
    }

    /// <summary>
    /// Writes PlayerPrefs keys so that progress up to the given level reads as done: stars for
    /// earlier levels, finish flags, starting booster counts, tutorial flags and new-item flags.
    /// Most keys are written only when absent, so values already saved are kept.
    /// </summary>
    public static void UsingTestButton(int level)
    {
        if (!isUnlockAll) return;

        // Starts at 1 and stops before level: level 10 gives numberStar1 to numberStar9 three
        // stars each, and a level of 1 or less writes none.
        for (var i = 1; i < level; i++)
        {
            PlayerPrefs.SetInt("numberStar" + i, 3);
        }

        // From level 40 up, all three finish flags are set, regardless of the star loop.
        if (level >= 40)
        {
            PlayerPrefs.SetString("IsFinish1", "Ok");
            PlayerPrefs.SetString("IsFinish2", "Ok");
            PlayerPrefs.SetString("IsFinish3", "Ok");
        }

        // The Nofire booster threshold is checked against level, while the Timer and Price
        // thresholds below are checked against Num_Levels; each grants 3 only when its key does
        // not exist yet.
        if (LevBossterNofire <= level)
        {
            if (!PlayerPrefs.HasKey("BossterNofire"))
            {
                PlayerPrefs.SetInt("BossterNofire", 3);
            }
        }

        if (LevBossterTimer <= Num_Levels)
        {
            if (!PlayerPrefs.HasKey("BossterTimer"))
            {
                PlayerPrefs.SetInt("BossterTimer", 3);
            }
        }

        if (LevBossterPrice <= Num_Levels)
        {
            if (!PlayerPrefs.HasKey("BossterPrice"))
            {
                // Price is the only booster whose in-memory count is raised too, by 3, along with
                // the saved value.
                BossterPrice = BossterPrice + 3;
                PlayerPrefs.SetInt("BossterPrice", 3);
            }
        }

        // Past level 5, the upgrade tutorial is marked as seen.
        if (level > 5)
        {
            if (!PlayerPrefs.HasKey("TutorialUpgrade"))
            {
                PlayerPrefs.SetString("TutorialUpgrade", "OK");
            }
        }

        // Strictly past level 41 the Congratulation key is set to 1; level 41 itself does not set
        // it.
        if (level > 41)
        {
            if (!PlayerPrefs.HasKey("Congratulation"))
            {
                PlayerPrefs.SetInt("Congratulation", 1);
            }
        }

        // Each NewItem flag is set when its unlock level is strictly below level: with
        // UnlockHotdog1 = 7, level 8 sets NewItem1 but level 7 does not. The keys follow the order
        // written, Hotdog1, Burger2, Burger3, Hotdog2, Potato, Cupcake, Snack.
        if (UnlockHotdog1 < level && !PlayerPrefs.HasKey("NewItem1"))
        {
            PlayerPrefs.SetString("NewItem1", "OK");
        }

        if (UnlockBurger2 < level && !PlayerPrefs.HasKey("NewItem2"))
        {
            PlayerPrefs.SetString("NewItem2", "OK");
        }

        if (UnlockBurger3 < level && !PlayerPrefs.HasKey("NewItem3"))
        {
            PlayerPrefs.SetString("NewItem3", "OK");
        }

        if (UnlockHotdog2 < level && !PlayerPrefs.HasKey("NewItem4"))
        {
            PlayerPrefs.SetString("NewItem4", "OK");
        }

        if (UnlockPotato < level && !PlayerPrefs.HasKey("NewItem5"))
        {
            PlayerPrefs.SetString("NewItem5", "OK");
        }

        if (UnlockCupcake < level && !PlayerPrefs.HasKey("NewItem6"))
        {
            PlayerPrefs.SetString("NewItem6", "OK");
        }

        if (UnlockSnack < level && !PlayerPrefs.HasKey("NewItem7"))
        {
            PlayerPrefs.SetString("NewItem7", "OK");
        }

        // Seafood item flags are written only strictly past level 40, using keys SNewItem1 to
        // SNewItem7 and SNewItem9, each with the same strict unlock-level test.
        if (level > 40)
        {
            if (UnlockFish1 < level && !PlayerPrefs.HasKey("SNewItem1"))
            {
                PlayerPrefs.SetString("SNewItem1", "OK");
            }

            if (UnlockFish2 < level && !PlayerPrefs.HasKey("SNewItem2"))
            {
                PlayerPrefs.SetString("SNewItem2", "OK");
            }

            if (UnlockFish3 < level && !PlayerPrefs.HasKey("SNewItem3"))
            {
                PlayerPrefs.SetString("SNewItem3", "OK");
            }

            if (UnlockLobster1 < level && !PlayerPrefs.HasKey("SNewItem4"))
            {
                PlayerPrefs.SetString("SNewItem4", "OK");
            }

            if (UnlockLobster2 < level && !PlayerPrefs.HasKey("SNewItem5"))
            {
                PlayerPrefs.SetString("SNewItem5", "OK");
            }

            if (UnlockLobster3 < level && !PlayerPrefs.HasKey("SNewItem6"))
            {
                PlayerPrefs.SetString("SNewItem6", "OK");
            }

            if (UnlockBanhkem1 < level && !PlayerPrefs.HasKey("SNewItem7"))
            {
                PlayerPrefs.SetString("SNewItem7", "OK");
            }

            if (UnlockSoup < level && !PlayerPrefs.HasKey("SNewItem9"))
            {
                PlayerPrefs.SetString("SNewItem9", "OK");
            }
        }

        // Food unlock flags are written only strictly past level 80, and cover UnlockFood1 through
        // UnlockFood8.
        if (level > 80)
        {
            if (UnlockFood1 < level && !PlayerPrefs.HasKey("UnlockFood1"))
            {
                PlayerPrefs.SetString("UnlockFood1", "OK");
            }

            if (UnlockFood2 < level && !PlayerPrefs.HasKey("UnlockFood2"))
            {
                PlayerPrefs.SetString("UnlockFood2", "OK");
            }

            if (UnlockFood3 < level && !PlayerPrefs.HasKey("UnlockFood3"))
            {
                PlayerPrefs.SetString("UnlockFood3", "OK");
            }

            if (UnlockFood4 < level && !PlayerPrefs.HasKey("UnlockFood4"))
            {
                PlayerPrefs.SetString("UnlockFood4", "OK");
            }

            if (UnlockFood5 < level && !PlayerPrefs.HasKey("UnlockFood5"))
            {
                PlayerPrefs.SetString("UnlockFood5", "OK");
            }

            if (UnlockFood6 < level && !PlayerPrefs.HasKey("UnlockFood6"))
            {
                PlayerPrefs.SetString("UnlockFood6", "OK");
            }

            if (UnlockFood7 < level && !PlayerPrefs.HasKey("UnlockFood7"))
            {
                PlayerPrefs.SetString("UnlockFood7", "OK");
            }

            if (UnlockFood8 < level && !PlayerPrefs.HasKey("UnlockFood8"))
            {
                PlayerPrefs.SetString("UnlockFood8", "OK");
            }
        }

        // Past level 5, the dish instruction tutorial is marked as shown.
        if (level > 5)
        {
            if (!PlayerPrefs.HasKey("INSTRUCTION_DISH_TUTORIAL"))
            {
                PlayerPrefs.SetInt("INSTRUCTION_DISH_TUTORIAL", 1);
            }
        }
    }

    /// <summary>
    /// Sets both exposed mixer parameters to -80 dB, which is silent on Unity's mixer scale; saved
    /// preferences are left alone, so PlayAllAudio can restore them.
    /// </summary>
    public static void StopAllAudio()
    {
        AudioManage.instance.ManageSound.SetFloat("MusicVol", -80);
        AudioManage.instance.ManageSound.SetFloat("SoundVol", -80);
    }

    /// <summary>
    /// Deactivates each customer object instead of destroying it, skips null slots, then empties
    /// the list; the deactivated objects stay in the scene.
    /// </summary>
    public static void DestroyAllCus()
    {
        for (var i = 0; i < LstCustomerCreate.Count; i++)
        {
            if (LstCustomerCreate[i] != null)
            {
                LstCustomerCreate[i].gameObject.SetActive(false);
            }
        }

        LstCustomerCreate.Clear();
    }

    /// <summary>
    /// Cached loading-ads popup; InitLoadAds creates it once and reuses it afterwards.
    /// </summary>
    public static LoadAds popupLoadAds = null;

    /// <summary>
    /// Loads the prefab from Resources at "Prefab/LoadAds" and parents it under the object named
    /// "Canvas", which must exist in the scene. Passing false to SetParent keeps canvas-local
    /// layout, and the popup is then centred at scale one.
    /// </summary>
    public static void InitLoadAds()
    {
        // Unity's null check also holds for a destroyed object, so a popup lost with its scene is
        // created again.
        if (popupLoadAds != null) return;
        GameObject popupLoadAdsObj = Instantiate(Resources.Load("Prefab/LoadAds")) as GameObject;
        popupLoadAdsObj.SetActive(true);
        popupLoadAdsObj.transform.SetParent(GameObject.Find("Canvas").transform, false);
        popupLoadAdsObj.transform.localPosition = new Vector3(0, 0, 0);
        popupLoadAdsObj.transform.localScale = Vector3.one;
        popupLoadAds = popupLoadAdsObj.GetComponent<LoadAds>();
    }

    /// <summary>
    /// Shortens Common.TimeWalkChar by _boostSpeed percent. With a walk time of 2.0 and _boostSpeed
    /// 25, addspeed is 0.5 and the walk time becomes 1.5; a second call compounds to 1.125.
    /// </summary>
    public static void UsingBoostSpeed()
    {
        var addspeed = Common.TimeWalkChar * _boostSpeed / 100f;
        Common.TimeWalkChar -= addspeed;
        isSpeedBoost = true;
    }

    /// <summary>
    /// Sets the four cooking timers in Common for the current restaurant to TimeBoostCook (1
    /// burger, 2 seafood, 3 the third menu). Any other IDRestaurant value changes no Common timer,
    /// but the clocks below are still updated.
    /// </summary>
    public static void UsingBoostCook()
    {
        switch (IDRestaurant)
        {
            case 1:
                Common.TimeCookBurger = TimeBoostCook;
                Common.TimeCookHotdog = TimeBoostCook;
                Common.TimeCookCoffee = TimeBoostCook;
                Common.TimeCookPotato = TimeBoostCook;
                break;
            case 2:
                Common.TimeCookFish = TimeBoostCook;
                Common.TimeCookLobster = TimeBoostCook;
                Common.TimeCookCoca = TimeBoostCook;
                Common.TimeCookSoup = TimeBoostCook;
                break;
            case 3:
                Common.TimeCookBittet = TimeBoostCook;
                Common.TimeCookDuiga = TimeBoostCook;
                Common.TimeCookVotka = TimeBoostCook;
                Common.TimeCookSoupSH = TimeBoostCook;
                break;
        }

        // Also writes the boosted duration into each active ClockManage found in the scene, not
        // only into the Common values.
        var findCook = FindObjectsOfType<ClockManage>();
        foreach (var t in findCook)
        {
            if (t.gameObject.activeSelf)
            {
                t.TimeCook = TimeBoostCook;
            }
        }
    }

    /// <summary>
    /// Reads the saved sound and music switches, which default to on, and sets each mixer parameter
    /// to 0 dB when on or -80 dB when off. The _sound source is also muted when sound is off.
    /// </summary>
    public static void PlayAllAudio()
    {
        isEnableSound = PlayerPrefsX.GetBool("SoundVol", true);
        isEnableMusic = PlayerPrefsX.GetBool("MusicVol", true);
        if (isEnableMusic)
        {
            AudioManage.instance.ManageSound.SetFloat("MusicVol", 0);
        }
        else
        {
            AudioManage.instance.ManageSound.SetFloat("MusicVol", -80);
        }

        if (isEnableSound)
        {
            AudioManage.instance.ManageSound.SetFloat("SoundVol", 0);
        }
        else
        {
            AudioManage.instance.ManageSound.SetFloat("SoundVol", -80);
        }

        AudioManage.instance._sound.mute = !isEnableSound;
    }

    /// <summary>
    /// Shows the no-internet UI through whichever handler has an instance, preferring gameplay over
    /// the map; if neither exists, nothing is shown.
    /// </summary>
    public static void showNoInternetPopup()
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

    //Gem equal 0
    public static void PopupNotEnoughGem()
    {
        // Native alert with an empty title and one OK button; its callback only writes a log line.
        MobileNativePopups.OpenAlertDialog(string.Empty, "You don't have enough gems. " +
                                                         "You are currently not connected to the internet.",
            "OK", () => { Debug.Log("Cancel was pressed"); });
    }

    public static void PopupNotEnoughCoin()
    {
        MobileNativePopups.OpenAlertDialog(string.Empty, "You don't have enough coins. " +
                                                         "You are currently not connected to the internet.",
            "OK", () => { Debug.Log("Cancel was pressed"); });
    }

    /// <summary>
    /// Two-button native alert: Yes opens url and stores ShowCustomPopUpInday = 1, while No only
    /// logs. The CanshowCustomPopup value is read just for the log line.
    /// </summary>
    public static void customPopup(string title, string content, string url)
    {
        Debug.Log("Canshowcustompopup::" + PlayerPrefs.GetString("CanshowCustomPopup"));
        MobileNativePopups.OpenAlertDialog(title, content, "Yes", "No", () =>
        {
            Application.OpenURL(url);
            PlayerPrefs.SetInt("ShowCustomPopUpInday", 1);
        }, () => { Debug.Log("Cancel was pressed"); });
    }

    /// <summary>
    /// This and the three Restore wrappers below make the same call: a one-button alert whose
    /// callback only logs.
    /// </summary>
    public static void PopupAlertConfirm(string title, string content, string nameButton)
    {
        MobileNativePopups.OpenAlertDialog(title, content, nameButton, () => { Debug.Log("Cancel was pressed"); });
    }

    public static void PopupRestore(string title, string content, string nameButton)
    {
        MobileNativePopups.OpenAlertDialog(title, content, nameButton, () => { Debug.Log("Cancel was pressed"); });
    }

    public static void PopupRestoreLife(string title, string content, string nameButton)
    {
        MobileNativePopups.OpenAlertDialog(title, content, nameButton, () => { Debug.Log("Cancel was pressed"); });
    }

    public static void PopupRestoreSP(string title, string content, string nameButton)
    {
        MobileNativePopups.OpenAlertDialog(title, content, nameButton, () => { Debug.Log("Cancel was pressed"); });
    }

    /// <summary>
    /// Shows the message only; it does not add any hearts by itself.
    /// </summary>
    public static void PopupFreeAddHeart()
    {
        MobileNativePopups.OpenAlertDialog(string.Empty, "You just received 3 heart from us and this is the only time.",
            "OK", () => { Debug.Log("Cancel was pressed"); });
    }


    //Noti khi nguoi chơi thoat game
    public static void showLocalNotification(string content, float numberMinutes, int day)
    {
        // numberMinutes goes to TimeSpan.FromSeconds, so the delay is that many seconds; 3600
        // schedules the notice one hour ahead. The Id is a random int from 0 to int.MaxValue - 1,
        // so each call adds a separate notification rather than replacing one.
        var notificationParams = new NotificationParams
        {
            Id = Random.Range(0, int.MaxValue),
            Delay = System.TimeSpan.FromSeconds(numberMinutes),
            Title = "Cooking Idol",
            Message = content,
            Sound = true,
            Vibrate = true,
            Light = true,
            SmallIcon = NotificationIcon.Heart,
            SmallIconColor = new Color(0, 0.5f, 0),
            LargeIcon = "app_icon"
        };
        NotificationManager.SendCustom(notificationParams);
        // Only day values 1, 3 and 7 log an event, and only once Facebook is initialized; any
        // other day schedules the notice without logging.
        switch (day)
        {
            case 1:
                OnLogEvent("StopGame 1 day.", 1);
                break;
            case 3:
                OnLogEvent("StopGame 3 day.", 1);
                break;
            case 7:
                OnLogEvent("StopGame 7 day.", 1);
                break;
        }
    }

    public static void ScheduleNotification(float numberMinutes, string content)
    {
    }

    public static void RegisterForNotification()
    {
    }
}
