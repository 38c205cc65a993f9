/*
 * Runs the level-start popup on the map. When enabled, it shows the level number, the level target
 * (a customer count or a time limit), one or two goal icons with bubble text, the local best
 * score, and the three booster slots. Booster counts are kept in GameSetting and mirrored in
 * PlayerPrefs. Each booster unlocks at a set level, gives three charges the first time with a
 * tutorial step, and is toggled by moving one charge between the stored count and a per-level
 * flag. Pressing play saves the counts, logs used boosters as Facebook app events, reads customer
 * timing from the SQLite database, starts the loading screen and reloads food unlock levels,
 * prices and cook times. Every database read opens a fresh connection through ConnectDB into the
 * shared _conn field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Facebook.Unity;
using GameSupport;
using LitJson;
using Mono.Data.Sqlite;
using TypingFX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;


public class LevelScreen : MonoBehaviour
{
    public LocalScores _localScore;

    /// <summary>
    /// The three booster slot views. The quantity text, icons and spin animation of each are
    /// switched between the locked, buy, unused and in-use states by the OnShow* helpers below.
    /// </summary>
    [Header("Boost Handle")]
    public ModelBooster modelBoosterFire;
    public ModelBooster modelBoosterPrice;
    public ModelBooster modelBoosterTimer;
    [Header("Target Handle")]
    public GameObject goal1Parent;
    [Header("Target Handle")]
    public GameObject goal2Parent;

    /// <summary>
    /// The icon and number for goal 1 and goal 2, and the sentence shown in each goal's bubble, are
    /// filled in by OnSetDataGoal1 and OnSetDataGoal2. imgLine separates the two goals and is shown
    /// only when the level has two of them.
    /// </summary>
    public Image imgGoal1;
    public Image imgGoal2;
    public Text txtGoal1;
    public Text txtGoal2;
    public Text txtGoalBubble1;
    public Text txtGoalBubble2;
    public Image imgLine;
    
    public starFxController _starEffect;
    public FacebookManager _fbManage;
    public WarningManage _warning;
    public GameObject PanelLeft;
    public GameObject PanelRight;
    public Image imgBlack;

    /// <summary>
    /// Indexed by booster: 0 is no-fire, 1 is timer, 2 is price. The UsingBosster handlers write
    /// the remaining count into these after each toggle.
    /// </summary>
    [SerializeField] private Text[] txtNumBosster;
    

    public Button btnUpgrade;
    public Button btnPlay;
    public static int numberStar;
    public AudioSource audio;
    public static LevelScreen instance;
    /// <summary>
    /// Check marks for the booster slots. OnDisable turns every one off. Only UsingBosster2 sets
    /// one, index 1, from the timer flag.
    /// </summary>
    [SerializeField] private Image[] LstCheck;
    public ManageLevel _manageLevel;
    public Text Level;

    /// <summary>
    /// Shared by all database loaders. Each loader calls ConnectDB, which replaces _conn, and then
    /// reuses _cmd and _reader for its own query before closing the connection.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    /// <summary>
    /// Scratch result of LoadIntDataUpgrade, returned by GetDataUpgradeInt. If a query matches no
    /// row, the value from the previous query is kept and returned.
    /// </summary>
    private int gtriTemp;

	/// <summary>
	/// Scratch result of LoadFloatDataUpgrade. Index 0 is the cook time (column 2) and index 1 is
	/// the burn time (column 8). GetDataUpgrade returns this same array, so the next upgrade query
	/// overwrites what a caller holds.
	/// </summary>
	private float[] gtriTempF = new float[2];

    string path = string.Empty;

    [SerializeField] Transform LstItems;

    /// <summary>
    /// Set only by the first LevelScreen to run Awake. The lowercase static instance above is set
    /// by whichever screen was enabled last.
    /// </summary>
    public static LevelScreen Instance { get; private set; }
    [SerializeField] private Image imgTarget;
    [SerializeField] private Text txtTarget;

    public TutorialMap _tutorialMap;

    private GameObject newuserInfo;
    public GameObject userInfo;

    /// <summary>
    /// Chooses the database file and opens a new connection in _conn. Off Android the file sits
    /// next to the game data; on Android it lives in persistent storage. If it is missing there, it
    /// is first copied out of the APK's assets through a jar URL. A path stored under PATH_DATABASE
    /// wins if that file exists. Any exception is only logged, so callers go on with whatever _conn
    /// holds.
    /// </summary>
    public void ConnectDB()
    {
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

            // On first run the file is not yet in persistent storage. Its bytes are read from
            // inside the package and written out, so later runs open the copy directly.
            if (!System.IO.File.Exists(path))
            {
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                // Spins until the request reports it is done, so WriteAllBytes below receives the
                // whole file.
                while (!load.isDone)
                {
                }

                System.IO.File.WriteAllBytes(path, load.bytes);
            }

            if (PlayerPrefs.HasKey("PATH_DATABASE") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
            {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
            }
            else
            {
                _conn = new SqliteConnection("URI=file:" + path);
            }

            _conn.Open();
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    void Awake()
    {

        if (Instance == null)
            Instance = this;
    }

    /// <summary>
    /// Reads the minimum and maximum customer arrival times for the given level (columns 2 and 3)
    /// into GameSetting. If several rows match, the last one wins. If none match, the previous
    /// settings stay. ClickButton calls this just before the level scene is loaded.
    /// </summary>
    public void LoadTimeInitCus(int idLevels)
    {
        ConnectDB();
        string sql = "select * from TimeInitCus where LEVELS=@level";
        _cmd = new SqliteCommand(sql, _conn);
        _cmd.Parameters.AddWithValue("@level", idLevels.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.TimeInitCusMin = _reader.GetInt32(2);
            GameSetting.TimeInitCusMax = _reader.GetInt32(3);
        }

        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// Copies upgrade-dependent cook times, burn times and prices into Common and PlayerPrefs for
    /// the current restaurant. Each block runs only when its food's unlock level from
    /// LoadUnlockFood is at or below the current level. The first argument is the product id row in
    /// that restaurant's upgrade table, and the second is the rank the player has upgraded to. For
    /// example, with Pan_Burger_Up at 2, both burger times come from the Upgrade_Burger row
    /// IdProduct 2, Rank 2. Each call opens and closes its own connection.
    /// </summary>
    public void LoadPriceFood()
    {
        if (GameSetting.IDRestaurant == 1)
        {
            if (GameSetting.UnlockBurger1 <= GameSetting.Num_Levels)
            {
                // GetDataUpgrade is called once per element. Each call runs the same query again
                // and refills the shared array before the index is read.
                Common.TimeCookBurger = GetDataUpgrade(2, GameSetting.Pan_Burger_Up)[0];
                PlayerPrefs.SetFloat("TimeCookBurger", Common.TimeCookBurger);

                Common.TimeBurntBurger = GetDataUpgrade(2, GameSetting.Pan_Burger_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntBurger", Common.TimeBurntBurger);

                Common.TimeCookCoffee = GetDataUpgrade(1, GameSetting.Machine_Coffee_Up)[0];
                PlayerPrefs.SetFloat("TimeCookCoffee", Common.TimeCookCoffee);

                Common.CoffeePrice = GetDataUpgradeInt(12, GameSetting.Coffee_Up);
                PlayerPrefs.SetInt("CoffeePrice", Common.CoffeePrice);

                Common.BunBurgerPrice = GetDataUpgradeInt(5, GameSetting.Bun_Burger_Up);
                PlayerPrefs.SetInt("BunBurgerPrice", Common.BunBurgerPrice);

                Common.MeatPrice = GetDataUpgradeInt(6, GameSetting.Meat_Up);
                PlayerPrefs.SetInt("MeatPrice", Common.MeatPrice);
            }

            if (GameSetting.UnlockBurger2 <= GameSetting.Num_Levels)
            {
                Common.LectucePrice = GetDataUpgradeInt(7, GameSetting.Lectuce_Up);
                PlayerPrefs.SetInt("LectucePrice", Common.LectucePrice);
            }

            if (GameSetting.UnlockBurger3 <= GameSetting.Num_Levels)
            {
                Common.TomatoPrice = GetDataUpgradeInt(8, GameSetting.Tomato_Up);
                PlayerPrefs.SetInt("TomatoPrice", Common.TomatoPrice);
            }

            if (GameSetting.UnlockHotdog1 <= GameSetting.Num_Levels)
            {
                Common.TimeCookHotdog = GetDataUpgrade(3, GameSetting.Pan_Hotdog_Up)[0];
                PlayerPrefs.SetFloat("TimeCookHotdog", Common.TimeCookHotdog);

                Common.TimeBurntHotdog = GetDataUpgrade(3, GameSetting.Pan_Hotdog_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntHotdog", Common.TimeBurntHotdog);
                Common.BunHotdogPrice = GetDataUpgradeInt(9, GameSetting.Bun_Hotdog_Up);

                PlayerPrefs.SetInt("BunHotdogPrice", Common.BunHotdogPrice);

                Common.HotdogPrice = GetDataUpgradeInt(10, GameSetting.Sausage_Up);
                PlayerPrefs.SetInt("HotdogPrice", Common.HotdogPrice);
            }

            if (GameSetting.UnlockHotdog2 <= GameSetting.Num_Levels)
            {
                Common.TuongPrice = GetDataUpgradeInt(11, GameSetting.Chetkup_Up);
                PlayerPrefs.SetInt("TuongPrice", Common.TuongPrice);
            }

            // The potato block is gated on a positive unlock value rather than on the current
            // level, so it runs whenever the FOOD table gives potato any unlock level above zero.
            if (GameSetting.UnlockPotato > 0)
            {
                Common.TimeCookPotato = GetDataUpgrade(4, GameSetting.Machine_Fried_Up)[0];
                PlayerPrefs.SetFloat("TimeCookPotato", Common.TimeCookPotato);

                Common.PotatoPrice = GetDataUpgradeInt(13, GameSetting.Fried_Up);
                PlayerPrefs.SetInt("PotatoPrice", Common.PotatoPrice);
            }

            if (GameSetting.UnlockCupcake <= GameSetting.Num_Levels)
            {
                Common.CupcakePrice = GetDataUpgradeInt(19, GameSetting.Cupcake_Up);
                PlayerPrefs.SetInt("CupcakePrice", Common.CupcakePrice);
            }

            if (GameSetting.UnlockSnack <= GameSetting.Num_Levels)
            {
                Common.SnackPrice = GetDataUpgradeInt(20, GameSetting.Snack_Up);
                PlayerPrefs.SetInt("SnackPrice", Common.SnackPrice);
            }
        }
        else if (GameSetting.IDRestaurant == 3)
        {
            if (GameSetting.UnlockFood1 <= GameSetting.Num_Levels)
            {
                Common.TimeCookBittet = GetDataUpgrade(2, GameSetting.Pan_Meat_Up)[0];
                PlayerPrefs.SetFloat("TimeCookBittet", Common.TimeCookBittet);

                Common.TimeBurntBittet = GetDataUpgrade(2, GameSetting.Pan_Meat_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntBittet", Common.TimeBurntBittet);

                Common.TimeCookVotka = GetDataUpgrade(1, GameSetting.Machine_Votka_Up)[0];
                PlayerPrefs.SetFloat("TimeCookVotka", Common.TimeCookVotka);

                Common.Bittet_Price = GetDataUpgradeInt(5, GameSetting.Bittet_Up);
                PlayerPrefs.SetInt("Bittet_Price", Common.Bittet_Price);

                Common.MangTay_Price = GetDataUpgradeInt(6, GameSetting.Mangtay_Up);
                PlayerPrefs.SetInt("MangTay_Price", Common.MangTay_Price);

                Common.Votka_Price = GetDataUpgradeInt(12, GameSetting.Votka_Up);
                PlayerPrefs.SetInt("Votka_Price", Common.Votka_Price);
            }

            if (GameSetting.UnlockFood2 <= GameSetting.Num_Levels)
            {
                Common.Bap_Price = GetDataUpgradeInt(7, GameSetting.Bap_Up);
                PlayerPrefs.SetInt("Bap_Price", Common.Bap_Price);
            }

            if (GameSetting.UnlockFood3 <= GameSetting.Num_Levels)
            {
                Common.Bittet_Sauce_Price = GetDataUpgradeInt(8, GameSetting.SotBittet_Up);
                PlayerPrefs.SetInt("Bittet_Sauce_Price", Common.Bittet_Sauce_Price);
            }

            if (GameSetting.UnlockFood4 <= GameSetting.Num_Levels)
            {
                Common.TimeCookDuiga = GetDataUpgrade(3, GameSetting.Pan_Chicken_Up)[0];
                PlayerPrefs.SetFloat("TimeCookDuiga", Common.TimeCookDuiga);

                Common.TimeBurntDuiga = GetDataUpgrade(3, GameSetting.Pan_Chicken_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntDuiga", Common.TimeBurntDuiga);

                Common.Duiga_Price = GetDataUpgradeInt(9, GameSetting.Duiga_Up);
                PlayerPrefs.SetInt("Duiga_Price", Common.Duiga_Price);

                Common.Khoaitay_Price = GetDataUpgradeInt(13, GameSetting.Khoaitay_Up);
                PlayerPrefs.SetInt("Khoaitay_Price", Common.Khoaitay_Price);
            }

            if (GameSetting.UnlockFood5 <= GameSetting.Num_Levels)
            {
                Common.RauDG_Price = GetDataUpgradeInt(10, GameSetting.Rauga_Up);
                PlayerPrefs.SetInt("RauDG_Price", Common.RauDG_Price);
            }

            if (GameSetting.UnlockFood6 <= GameSetting.Num_Levels)
            {
                Common.Duiga_Ketchup_Price = GetDataUpgradeInt(11, GameSetting.Tuongot_Up);
                PlayerPrefs.SetInt("Duiga_Ketchup_Price", Common.Duiga_Ketchup_Price);
            }

            if (GameSetting.UnlockFood7 <= GameSetting.Num_Levels)
            {
                Common.TimeCookSoupSH = GetDataUpgrade(4, GameSetting.Pot_Soup_Up)[0];
                PlayerPrefs.SetFloat("TimeCookSoupSH", Common.TimeCookSoupSH);

                Common.SHSoup_Price = GetDataUpgradeInt(14, GameSetting.Pot_Soup_Up);
                PlayerPrefs.SetInt("SHSoup_Price", Common.SHSoup_Price);
            }

            if (GameSetting.UnlockFood8 <= GameSetting.Num_Levels)
            {
                // This item and the two seafood extras below always read rank 1, whatever the
                // player's upgrades.
                Common.SHKem_Price = GetDataUpgradeInt(18, 1);
                PlayerPrefs.SetInt("SHKem_Price", Common.SHKem_Price);
            }
        }
        else if (GameSetting.IDRestaurant == 2)
        {
            if (GameSetting.UnlockFish1 <= GameSetting.Num_Levels)
            {
                Common.TimeCookFish = GetDataUpgrade(2, GameSetting.Pan_Fish_Up)[0];
                PlayerPrefs.SetFloat("TimeCookFish", Common.TimeCookFish);
                Common.TimeBurntFish = GetDataUpgrade(2, GameSetting.Pan_Fish_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntFish", Common.TimeBurntFish);

                Common.TimeCookCoca = GetDataUpgrade(1, GameSetting.Machine_Soda_Up)[0];
                PlayerPrefs.SetFloat("TimeCookCoca", Common.TimeCookCoca);

                Common.FishPrice = GetDataUpgradeInt(5, GameSetting.Fish_Up);
                PlayerPrefs.SetInt("FishPrice", Common.FishPrice);

                Common.CocaPrice = GetDataUpgradeInt(11, GameSetting.Coca_Up);
                PlayerPrefs.SetInt("CocaPrice", Common.CocaPrice);
            }

            if (GameSetting.UnlockFish2 <= GameSetting.Num_Levels)
            {
                Common.Fish_VegiePrice = GetDataUpgradeInt(6, GameSetting.Fish_Vegie_Up);
                PlayerPrefs.SetInt("Fish_VegiePrice", Common.Fish_VegiePrice);
            }

            if (GameSetting.UnlockFish3 <= GameSetting.Num_Levels)
            {
                Common.Fish_SaucePrice = GetDataUpgradeInt(7, GameSetting.Fish_Sauce_Up);
                PlayerPrefs.SetInt("Fish_SaucePrice", Common.Fish_SaucePrice);
            }

            if (GameSetting.UnlockLobster1 <= GameSetting.Num_Levels)
            {
                Common.TimeCookLobster = GetDataUpgrade(3, GameSetting.Pan_Lobster_Up)[0];
                PlayerPrefs.SetFloat("TimeCookLobster", Common.TimeCookLobster);

                Common.TimeBurntLobster = GetDataUpgrade(3, GameSetting.Pan_Lobster_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntLobster", Common.TimeBurntLobster);

                Common.LobsterPrice = GetDataUpgradeInt(8, GameSetting.Lobster_Up);
                PlayerPrefs.SetInt("LobsterPrice", Common.LobsterPrice);
            }

            if (GameSetting.UnlockLobster2 <= GameSetting.Num_Levels)
            {
                Common.Lobster_LemonPrice = GetDataUpgradeInt(9, GameSetting.Lobster_Lemon_Up);
                PlayerPrefs.SetInt("Lobster_LemonPrice", Common.Lobster_LemonPrice);
            }

            if (GameSetting.UnlockLobster3 <= GameSetting.Num_Levels)
            {
                Common.Lobster_SaladPrice = GetDataUpgradeInt(10, GameSetting.Lobster_Salad_Up);
                PlayerPrefs.SetInt("Lobster_SaladPrice", Common.Lobster_SaladPrice);
            }

            if (GameSetting.UnlockSoup <= GameSetting.Num_Levels)
            {
                Common.TimeCookSoup = GetDataUpgrade(4, GameSetting.Pan_Soup_Up)[0];
                PlayerPrefs.SetFloat("TimeCookSoup", Common.TimeCookSoup);

                Common.SoupPrice = GetDataUpgradeInt(12, GameSetting.Soup_Up);
                PlayerPrefs.SetInt("SoupPrice", Common.SoupPrice);
            }

            if (GameSetting.UnlockBanhkem1 <= GameSetting.Num_Levels)
            {
                Common.S_CheesePrice = GetDataUpgradeInt(17, 1);
                PlayerPrefs.SetInt("S_CheesePrice", Common.S_CheesePrice);
            }

            if (GameSetting.UnlockSnackS <= GameSetting.Num_Levels)
            {
                Common.S_SnackPrice = GetDataUpgradeInt(18, 1);
                PlayerPrefs.SetInt("S_SnackPrice", Common.S_SnackPrice);
            }
        }
    }

    /// <summary>
    /// Runs the upgrade query on the named table and stores column 2 of the last matching row in
    /// gtriTemp. The table name is concatenated into the SQL; id and rank are bound as string
    /// parameters.
    /// </summary>
    public void LoadIntDataUpgrade(int id, int rank, string tableName)
    {
        ConnectDB();
        string sql = "select * from " + tableName + " where IdProduct =@id and Rank = @rank";
        _cmd = new SqliteCommand(sql, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", rank.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            gtriTemp = _reader.GetInt32(2);
        }

        _conn.Close();
    }

    /// <summary>
    /// Picks the upgrade table from IDRestaurant (1 burger, 2 seafood, 3 steakhouse) and returns
    /// the integer loaded into gtriTemp. For any other restaurant id, no query runs and the
    /// previous gtriTemp is returned.
    /// </summary>
    int GetDataUpgradeInt(int id, int rank)
    {
        if (GameSetting.IDRestaurant == 1)
        {
            LoadIntDataUpgrade(id, rank, "Upgrade_Burger");
        }
        else if (GameSetting.IDRestaurant == 2)
        {
            LoadIntDataUpgrade(id, rank, "Upgrade_Seafood");
        }
        else if (GameSetting.IDRestaurant == 3)
        {
            LoadIntDataUpgrade(id, rank, "Upgrade_Stekhouse");
        }

        return gtriTemp;
    }

    /// <summary>
    /// The float counterpart of GetDataUpgradeInt. It returns the shared gtriTempF array filled by
    /// LoadFloatDataUpgrade, holding the cook time and the burn time.
    /// </summary>
    float[] GetDataUpgrade(int id, int rank)
    {
        if (GameSetting.IDRestaurant == 1)
        {
            LoadFloatDataUpgrade(id, rank, "Upgrade_Burger");
        }
        else if (GameSetting.IDRestaurant == 2)
        {
            LoadFloatDataUpgrade(id, rank, "Upgrade_Seafood");
        }
        else if (GameSetting.IDRestaurant == 3)
        {
            LoadFloatDataUpgrade(id, rank, "Upgrade_Stekhouse");
        }

        return gtriTempF;
    }

    public void LoadFloatDataUpgrade(int id, int rank, string tableName)
    {
        ConnectDB();
        string sql = "select * from " + tableName + " where IdProduct =@id and Rank = @rank";
        _cmd = new SqliteCommand(sql, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", rank.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Both columns are read as integers and turned into floats by formatting and parsing.
            // Times stored as whole numbers come through unchanged, for example 12 becomes 12.0.
            gtriTempF[0] = float.Parse(_reader.GetInt32(2).ToString());
            gtriTempF[1] = float.Parse(_reader.GetInt32(8).ToString());
        }

        _conn.Close();
    }

    /// <summary>
    /// Reads the current restaurant's FOOD row. Columns 1 to 9 are the level at which each of that
    /// restaurant's foods unlocks, and they are stored in GameSetting. If several rows match, the
    /// last one wins. LoadPriceFood runs afterwards because it compares these thresholds with
    /// Num_Levels, so this order must be kept.
    /// </summary>
    public void LoadUnlockFood()
    {
        ConnectDB();
        string sql = "select * from FOOD where IDRestaurant=@restaurant";
        _cmd = new SqliteCommand(sql, _conn);
        _cmd.Parameters.AddWithValue("@restaurant", GameSetting.IDRestaurant.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            if (GameSetting.IDRestaurant == 1)
            {
                GameSetting.UnlockBurger1 = _reader.GetInt32(1);
                GameSetting.UnlockBurger2 = _reader.GetInt32(2);
                GameSetting.UnlockBurger3 = _reader.GetInt32(3);
                GameSetting.UnlockHotdog1 = _reader.GetInt32(4);
                GameSetting.UnlockHotdog2 = _reader.GetInt32(5);
                GameSetting.UnlockPotato = _reader.GetInt32(6);
                GameSetting.UnlockPizza = _reader.GetInt32(7);
                GameSetting.UnlockCupcake = _reader.GetInt32(8);
                GameSetting.UnlockSnack = _reader.GetInt32(9);
            }
            else if (GameSetting.IDRestaurant == 2)
            {
                GameSetting.UnlockFish1 = _reader.GetInt32(1);
                GameSetting.UnlockFish2 = _reader.GetInt32(2);
                GameSetting.UnlockFish3 = _reader.GetInt32(3);
                GameSetting.UnlockLobster1 = _reader.GetInt32(4);
                GameSetting.UnlockLobster2 = _reader.GetInt32(5);
                GameSetting.UnlockLobster3 = _reader.GetInt32(6);
                GameSetting.UnlockBanhkem1 = _reader.GetInt32(7);
                GameSetting.UnlockSnackS = _reader.GetInt32(8);
                GameSetting.UnlockSoup = _reader.GetInt32(9);
            }
            else if (GameSetting.IDRestaurant == 3)
            {
                GameSetting.UnlockFood1 = _reader.GetInt32(1);
                GameSetting.UnlockFood2 = _reader.GetInt32(2);
                GameSetting.UnlockFood3 = _reader.GetInt32(3);
                GameSetting.UnlockFood4 = _reader.GetInt32(4);
                GameSetting.UnlockFood5 = _reader.GetInt32(5);
                GameSetting.UnlockFood6 = _reader.GetInt32(6);
                GameSetting.UnlockFood7 = _reader.GetInt32(7);
                GameSetting.UnlockFood8 = _reader.GetInt32(8);
                GameSetting.UnlockFood9 = _reader.GetInt32(9);
            }
        }

        _reader.Close();
        _conn.Close();

        LoadPriceFood();
    }

    /// <summary>
    /// For the level types listed, CUS_NUM is a time limit in seconds, shown as m:ss with a clock
    /// icon. For every other type it is shown as a customer count with the customer icon.
    /// </summary>
    private void LoadTarget()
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
                imgTarget.sprite = Resources.Load<Sprite>("Topbar/Icon_Time");
                ConvertIntToTime(GameSetting.CUS_NUM);
                break;
            default:
                imgTarget.sprite = Resources.Load<Sprite>("Topbar/IconCus");
                txtTarget.text = GameSetting.CUS_NUM.ToString();
                break;
        }
    }

    string Minutes;
    string Seconds;

    /// <summary>
    /// Formats seconds as minutes and zero-padded seconds into the target text. For example, 125
    /// gives m = 2 and s = 5, shown as "2:05". 600 shows as "10:00", because minutes are not
    /// padded.
    /// </summary>
    public void ConvertIntToTime(int time)
    {
        int m = time / 60;
        int s = time % 60;
        if (s < 10)
        {
            Seconds = "0" + s;
        }
        else
        {
            Seconds = "" + s;
        }

        txtTarget.text = m + ":" + Seconds;
    }

    /// <summary>
    /// Runs each time the popup is shown. It sets up the upgrade button, clears all three booster
    /// flags so no booster starts selected, and builds each booster slot from its unlock level and
    /// stored count. Because the flags are cleared and the counts are reloaded from PlayerPrefs,
    /// charges taken by toggling without pressing play come back when the popup is reopened.
    /// </summary>
    void OnEnable()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                // In the burger restaurant, the upgrade button appears only from level 5 or after
                // the upgrade tutorial has been recorded. The other restaurants always show it.
                if (GameSetting.Num_Levels >= 5 || PlayerPrefs.HasKey("TutorialUpgrade"))
                {
                    btnUpgrade.gameObject.SetActive(true);
                }
                else
                {
                    btnUpgrade.gameObject.SetActive(false);
                }
                break;
            case 2:
                btnUpgrade.gameObject.SetActive(true);
                break;
            case 3:
                btnUpgrade.gameObject.SetActive(true);
                break;
        }
        GameSetting.isNofire = false;
        GameSetting.isNoPrice = false;
        GameSetting.isNoTimer = false;
        instance = this;
        Level.text = "Level " + GameSetting.Num_Levels;

        LoadTarget();

        // The same pattern repeats for each booster. Once its unlock level is reached, the first
        // visit, seen by the missing PlayerPrefs key, starts a tutorial step and stores three
        // charges. Later visits read the stored count. A count of zero or less shows the buy
        // state, and anything else shows the count. Below the unlock level, a booster that already
        // has a key is still shown, and one without a key is shown locked.
        if (GameSetting.LevBossterNofire <= GameSetting.Num_Levels)
        {
            if (!PlayerPrefs.HasKey("BossterNofire"))
            {
                _tutorialMap.gameObject.SetActive(true);
                _tutorialMap.ActiveTutorial(9);
                // The in-memory count is raised by three here, but OnSetDataNofire below reloads
                // it from the stored value of 3. The displayed count ends up as the stored one.
                GameSetting.BossterNofire += 3;
                PlayerPrefs.SetInt("BossterNofire", 3);
            }
            else
            {
                // This branch alone falls back to 3 when reading. The timer and price branches
                // fall back to 0.
                GameSetting.BossterNofire = PlayerPrefsX.GetInt("BossterNofire", 3);
            }

            if (GameSetting.BossterNofire <= 0)
            {
                OnShowBuyItem(modelBoosterFire);
            }
            else
            {
                OnShowUnUseItem(modelBoosterFire);
                OnSetDataNofire();
            }
        }
        else
        {
            if (PlayerPrefs.HasKey("BossterNofire"))
            {
                GameSetting.BossterNofire = PlayerPrefsX.GetInt("BossterNofire", 0);
                OnSetDataNofire();

                if (GameSetting.BossterNofire <= 0)
                {
                    OnShowBuyItem(modelBoosterFire);
                }
                else
                {
                    OnShowUnUseItem(modelBoosterFire);
                }
            }
            else
            {
                OnShowLockItem(modelBoosterFire);
            }
        }

        if (GameSetting.LevBossterTimer <= GameSetting.Num_Levels)
        {
            if (!PlayerPrefs.HasKey("BossterTimer"))
            {
                _tutorialMap.gameObject.SetActive(true);
                _tutorialMap.ActiveTutorial(10);
                GameSetting.BossterTimer += 3;
                PlayerPrefs.SetInt("BossterTimer", 3);
            }
            else
            {
                GameSetting.BossterTimer = PlayerPrefsX.GetInt("BossterTimer", 0);
            }

            if (GameSetting.BossterTimer <= 0)
            {
                OnShowBuyItem(modelBoosterTimer);
            }
            else
            {
                OnShowUnUseItem(modelBoosterTimer);
                OnSetDataBoostTimer();
            }
        }
        else
        {
            if (PlayerPrefs.HasKey("BossterTimer"))
            {
                GameSetting.BossterTimer = PlayerPrefsX.GetInt("BossterTimer", 0);
                OnSetDataBoostTimer();

                if (GameSetting.BossterTimer <= 0)
                {
                    OnShowBuyItem(modelBoosterTimer);
                }
                else
                {
                    OnShowUnUseItem(modelBoosterTimer);
                }
            }
            else
            {
                OnShowLockItem(modelBoosterTimer);
            }
        }

        if (GameSetting.LevBossterPrice <= GameSetting.Num_Levels)
        {
            if (!PlayerPrefs.HasKey("BossterPrice"))
            {
                _tutorialMap.gameObject.SetActive(true);
                _tutorialMap.ActiveTutorial(11);
                GameSetting.BossterPrice += 3;
                PlayerPrefs.SetInt("BossterPrice", 3);
            }
            else
            {
                GameSetting.BossterPrice = PlayerPrefsX.GetInt("BossterPrice", 0);
            }

            if (GameSetting.BossterPrice <= 0)
            {
                // The extra true marks the price booster, whose slot animation switches between
                // the "Bio" and "idle" clips when it plays or stops.
                OnShowBuyItem(modelBoosterPrice, true);
            }
            else
            {
                OnShowUnUseItem(modelBoosterPrice, true);
                OnSetDataBoostPrice();
            }
        }
        else
        {
            if (PlayerPrefs.HasKey("BossterPrice"))
            {
                GameSetting.BossterPrice = PlayerPrefsX.GetInt("BossterPrice", 0);
                OnSetDataBoostPrice();

                if (GameSetting.BossterPrice <= 0)
                {
                    OnShowBuyItem(modelBoosterPrice, true);
                }
                else
                {
                    OnShowUnUseItem(modelBoosterPrice, true);
                }
            }
            else
            {
                OnShowLockItem(modelBoosterPrice);
            }
        }

        // The leaderboard is cleared in both branches. When logged into Facebook, one row is added
        // for the player, showing the best score stored for this level.
        if (FB.IsLoggedIn)
        {
            ClearLeaderboad();
            designUser(PlayerPrefsX.GetInt("HightScore_Level" + GameSetting.Num_Levels, 0).ToString(), "You",
                GameSetting.AvataMe);
        }
        else
        {
            ClearLeaderboad();
        }

        OnSetGoalLevel();
        OnInitBoost();
        OnSettingButtons();
    }

    /// <summary>
    /// Unlock-level labels do not change while the screen exists, so they are set once here rather
    /// than on every enable.
    /// </summary>
    void Start()
    {
        OnSetLevelUnlock();
    }

    /// <summary>
    /// Only from PlayerPrefs level 5 upward does this replace the upgrade button's click handler
    /// with the restaurant's upgrade panel. Restaurant ids other than 1 and 2 go to the steakhouse
    /// panel. Below level 5, whatever listeners the button already had are left in place.
    /// </summary>
    void OnSettingButtons()
    {
        int levels = PlayerPrefs.GetInt("Levels");
        if (levels < 5)
        {
            return;
        }
        // Clearing first keeps the handlers added here from piling up, since this runs on every
        // enable. Listeners set in the inspector are not removed by RemoveAllListeners.
        btnUpgrade.onClick.RemoveAllListeners();
        if (GameSetting.IDRestaurant == 1)
        {
            btnUpgrade.onClick.AddListener(() => {
                UIMapHandle.Instance.onShowUpgradeBurger();
            } );
        }
        else if (GameSetting.IDRestaurant == 2)
        {
            btnUpgrade.onClick.AddListener(() => {
                UIMapHandle.Instance.onShowUpgradeSeafood();
            } );
        }
        else
        {
            btnUpgrade.onClick.AddListener(() => {
                UIMapHandle.Instance.onShowUpgradeSteakHouse();
            } );
        }
    }

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, so childCount stays the same during
    /// the loop and every existing row is removed. A row added in the same frame by designUser is
    /// not affected.
    /// </summary>
    void ClearLeaderboad()
    {
        for (int i = 0; i < LstItems.childCount; i++)
        {
            Destroy(LstItems.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Sets an object active or inactive after a delay in seconds. The coroutine runs on this
    /// component, so it stops if the popup is deactivated before the delay ends.
    /// </summary>
    public void DisplayButton(GameObject g, float time, bool _isActive)
    {
        StartCoroutine(CallDisPlayButton(time, g, _isActive));
    }

    IEnumerator CallDisPlayButton(float time, GameObject g, bool _active)

    {
        yield return new WaitForSeconds(time);
        DisPlayButton(g, _active);
    }

    void DisPlayButton(GameObject g, bool active)
    {
        g.SetActive(active);
    }

    void HideObject()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the popup with a scale-in. The panel starts at scale zero and tweens with an overshoot
    /// to startScale, then settles to realScale while the black backdrop fades to fadeAmount. The
    /// star effect is shown only after the first tween finishes. SetUpdate(true) makes the tweens
    /// run independently of Time.timeScale, so they still play if the game is paused.
    /// </summary>
    public void Show()
    {
        PanelRight.transform.localPosition = new Vector3(-1200, 0, 0);
        // At exactly level 5, with the upgrade tutorial not yet recorded, tutorial step 5 is shown
        // now and step 6 half a second later through ShowTutorial.
        if (GameSetting.Num_Levels == 5 && !PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            _manageLevel._tutorialMap.gameObject.SetActive(true);
            _manageLevel._tutorialMap.ActiveTutorial(5);
            Invoke("ShowTutorial", 0.5f);
        }

         PanelRight.transform.localScale = Vector3.one;

         GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
         PanelRight.transform.localPosition = new Vector3(0, -5, 0);
         PanelRight.transform.localScale = Vector3.zero;
         imgBlack.gameObject.SetActive(true);
         GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
         PanelRight.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack)
             .SetUpdate(true)
             .OnComplete(() =>
             {
                 PanelRight.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                 imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
                 ShowObject();
             });


        TopBarMap.instance.HideTopBar();
    }

    /// <summary>
    /// Seeds the star effect with the number of stars stored for this level, defaulting to 0.
    /// </summary>
    private void ShowObject()
    {
        _starEffect.gameObject.SetActive(true);
        _starEffect.ea = PlayerPrefsX.GetInt("numberStar" + GameSetting.Num_Levels, 0);
    }

    void ShowTutorial()
    {
        _manageLevel._tutorialMap.ActiveTutorial(6);
    }

    /// <summary>
    /// Shrinks the panel to endScale and deactivates the popup only when the tween completes. The
    /// top bar is shown again at once, not after the tween.
    /// </summary>
    public void Hide()
    {
       
       GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
         PanelRight.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true)
             .OnComplete(() => { HideObject(); });

        TopBarMap.instance.ShowTopBar();
    }

    /// <summary>
    /// Toggles the no-fire booster for the coming level. With charges left, selecting takes one
    /// charge and deselecting returns it. For example, a count of 1 becomes 0 when selected, and
    /// pressing again reaches the second branch (count 0, flag on), which turns the flag off and
    /// restores 1. With no charge and nothing selected, the popup closes and the top bar's booster
    /// purchase opens, marked by isBuyBosster. Counts are only written to PlayerPrefs in
    /// ClickButton.
    /// </summary>
    public void UsingBosster1()
    {
        AudioManage.instance.PlayButtonClick();
        // A missing key means the booster has never been unlocked, since OnEnable creates the key
        // the first time the unlock level is reached.
        if (!PlayerPrefs.HasKey("BossterNofire"))
        {
            UIMapHandle.Instance.OnShowWarning("You must complete level " + GameSetting.LevBossterNofire);
        }
        else
        {
            if (GameSetting.BossterNofire > 0)
            {
                GameSetting.isNofire = !GameSetting.isNofire;
                if (GameSetting.isNofire)
                {
                    GameSetting.BossterNofire--;
                    OnShowUseItem(modelBoosterFire);
                }
                else
                {
                    GameSetting.BossterNofire++;
                    OnShowUnUseItem(modelBoosterFire);
                }

                txtNumBosster[0].text = GameSetting.BossterNofire.ToString();
                if (TutorialMap.instance != null)
                {
                    TutorialMap.instance.ActiveTutorial(12);
                }
            }
            else if (GameSetting.BossterNofire == 0 && GameSetting.isNofire)
            {
                GameSetting.isNofire = !GameSetting.isNofire;
                if (GameSetting.isNofire)
                {
                    GameSetting.BossterNofire--;
                }
                else
                {
                    GameSetting.BossterNofire++;
                }

                txtNumBosster[0].text = GameSetting.BossterNofire.ToString();
                OnShowUnUseItem(modelBoosterFire);
            }
            else
            {
                Closed();
                TopBarMap.instance.BuyBossterOnLevel();
                GameSetting.isBuyBosster = true;
            }
        }
    }

    /// <summary>
    /// Same toggle rules as UsingBosster1 for the timer booster. This one also shows or hides check
    /// mark 1 when charges are available.
    /// </summary>
    public void UsingBosster2()
    {
        AudioManage.instance.PlayButtonClick();
        if (!PlayerPrefs.HasKey("BossterTimer"))
        {
            UIMapHandle.Instance.OnShowWarning("You must complete level " + GameSetting.LevBossterTimer);
        }
        else
        {
            if (GameSetting.BossterTimer > 0)
            {
                GameSetting.isNoTimer = !GameSetting.isNoTimer;
                if (GameSetting.isNoTimer)
                {
                    GameSetting.BossterTimer--;
                    OnShowUseItem(modelBoosterTimer);
                }
                else
                {
                    GameSetting.BossterTimer++;
                    OnShowUnUseItem(modelBoosterTimer);
                }

                txtNumBosster[1].text = GameSetting.BossterTimer.ToString();
                LstCheck[1].gameObject.SetActive(GameSetting.isNoTimer);
                if (TutorialMap.instance != null)
                {
                    TutorialMap.instance.ActiveTutorial(12);
                }
            }
            else if (GameSetting.BossterTimer == 0 && GameSetting.isNoTimer)
            {
                GameSetting.isNoTimer = !GameSetting.isNoTimer;
                if (GameSetting.isNoTimer)
                {
                    GameSetting.BossterTimer--;
                }
                else
                {
                    GameSetting.BossterTimer++;
                }

                txtNumBosster[1].text = GameSetting.BossterTimer.ToString();
                OnShowUnUseItem(modelBoosterTimer);
            }
            else
            {
                Closed();
                TopBarMap.instance.BuyBossterOnLevel();
                GameSetting.isBuyBosster = true;
            }
        }
    }

    /// <summary>
    /// Clears every booster check mark so they do not show the next time the popup opens, when
    /// OnEnable has already reset the flags.
    /// </summary>
    void OnDisable()
    {
        for(int i = 0; i < LstCheck.Length; i++)
        {
            LstCheck[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same toggle rules as UsingBosster1 for the price booster. The purchase branch here runs only
    /// when the count is exactly zero and nothing is selected.
    /// </summary>
    public void UsingBosster3()
    {
        AudioManage.instance.PlayButtonClick();
        if (!PlayerPrefs.HasKey("BossterPrice"))
        {
            UIMapHandle.Instance.OnShowWarning("You must complete level " + GameSetting.LevBossterPrice);
        }
        else
        {
            if (GameSetting.BossterPrice > 0)
            {
                GameSetting.isNoPrice = !GameSetting.isNoPrice;
                if (GameSetting.isNoPrice)
                {
                    GameSetting.BossterPrice--;
                    OnShowUseItem(modelBoosterPrice, true);
                }
                else
                {
                    GameSetting.BossterPrice++;
                    OnShowUnUseItem(modelBoosterPrice, true);
                }

                txtNumBosster[2].text = GameSetting.BossterPrice.ToString();
                if (TutorialMap.instance != null)
                {
                    TutorialMap.instance.ActiveTutorial(12);
                }
            }
            else if (GameSetting.BossterPrice == 0 && GameSetting.isNoPrice)
            {
                GameSetting.isNoPrice = !GameSetting.isNoPrice;
                if (GameSetting.isNoPrice)
                {
                    GameSetting.BossterPrice--;
                }
                else
                {
                    GameSetting.BossterPrice++;
                }

                txtNumBosster[2].text = GameSetting.BossterPrice.ToString();
                OnShowUnUseItem(modelBoosterPrice, true);
            }
            else if (GameSetting.BossterPrice == 0)
            {
                Closed();
                TopBarMap.instance.BuyBossterOnLevel();
                GameSetting.isBuyBosster = true;
            }
        }
    }

    IEnumerator CircleAnimation()
    {
        yield return new WaitForSeconds(0.8f);
    }

    IEnumerator CircleTutorialUpgrade()
    {
        yield return new WaitForSeconds(0.8f);
    }

    /// <summary>
    /// Adds one leaderboard row under LstItems. Only the last space-separated word of the name is
    /// shown, so "You" stays "You", and the rank is always "1". Reparenting with worldPositionStays
    /// false keeps the row's local layout under the list.
    /// </summary>
    private void designUser(string scoreDes, string textname, Sprite avata)
    {
        string[] namesplit = textname.Split(' ');
        string name = namesplit[namesplit.Length - 1];
        newuserInfo = Instantiate(userInfo, transform);
        newuserInfo.transform.SetParent(LstItems, false);
        newuserInfo.transform.localScale = Vector3.one;
        newuserInfo.GetComponent<ItemLeader>().AssignValues(name, scoreDes, "1", avata);
    }

    /// <summary>
    /// Hides the popup and resets the star effect so its stars replay from zero the next time it is
    /// shown.
    /// </summary>
    public void Closed()
    {
        AudioManage.instance.PlayButtonClick();
        Hide();
        for (int i = 0; i < _starEffect.starFX.Length; i++)
        {
            _starEffect.starFX[i].gameObject.SetActive(false);
        }

        _starEffect.gameObject.SetActive(false);
        _starEffect.currentEa = 0;
        _starEffect.isEnd = false;
    }

    public void LoginFBFunctions()
    {
    }

    public void afterLoading()
    {
       
        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Turns on the shared loading overlay and passes it the scene index to load.
    /// </summary>
    public void Loading(int timeAnimation, int nextScene)
    {
        Debug.Log("LevelScreen Loading");
        UIMapHandle.Instance.loading.gameObject.SetActive(true);
        UIMapHandle.Instance.loading.StartLoading(timeAnimation, nextScene);
    }

    /// <summary>
    /// Uses the scene ids from GameConstan. ClickButton uses fixed scene indices instead.
    /// </summary>
    public void Play()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                Loading(0, GameConstan.id_burger);
                break;
            case 2:
                Loading(0, GameConstan.id_seadfood);
                break;
            case 3:
                Loading(0, GameConstan.id_steakhouse);
                break;
        }
    }

    /// <summary>
    /// Starts the level. It hides the popup at once by setting its scale to zero, marks the map
    /// tutorial as done, and saves each unlocked booster's count after its toggle. Each selected
    /// booster is logged as a Facebook app event carrying the level number. It then loads customer
    /// timing, closes the popup and requests the restaurant scene. Tablet layouts use scenes 6 to 8
    /// and others use 3 to 5. Food unlocks and prices are reloaded after the load request is
    /// issued.
    /// </summary>
    public void ClickButton()
    {
        AudioManage.instance.PlayButtonClick();
        gameObject.transform.localScale = Vector3.zero;

        if (!(PlayerPrefs.HasKey("TutorialMap")))
        {
            if (TutorialMap.instance != null)
            {
                TutorialMap.instance.gameObject.SetActive(false);
                PlayerPrefs.SetString("TutorialMap", "Ok");
            }
        }

        if (PlayerPrefs.HasKey("BossterNofire"))
        {
            if (GameSetting.isNofire)
            {
                Dictionary<string, object> _e31 = new Dictionary<string, object>();

                _e31["Use_Boost_1_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
                FB.LogAppEvent("Use_Boost_1_v" + GameSetting.strVersion, 1, _e31);
            }

            // This is where a charge taken by a toggle becomes permanent. Without this write,
            // reopening the popup would restore the stored count.
            PlayerPrefs.SetInt("BossterNofire", GameSetting.BossterNofire);
        }

        if (PlayerPrefs.HasKey("BossterTimer"))
        {
            if (GameSetting.isNoTimer)
            {
                Dictionary<string, object> _e32 = new Dictionary<string, object>();

                _e32["Use_Boost_2_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
                FB.LogAppEvent("Use_Boost_2_v" + GameSetting.strVersion, 1, _e32);
            }

            PlayerPrefs.SetInt("BossterTimer", GameSetting.BossterTimer);
        }

        if (PlayerPrefs.HasKey("BossterPrice"))
        {
            if (GameSetting.isNoPrice)
            {
                Dictionary<string, object> _e33 = new Dictionary<string, object>();

                _e33["Use_Boost_3_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
                FB.LogAppEvent("Use_Boost_3_v" + GameSetting.strVersion, 1, _e33);
            }

            PlayerPrefs.SetInt("BossterPrice", GameSetting.BossterPrice);
        }
        if (TutorialMap.instance != null)
        {
            _tutorialMap.gameObject.SetActive(false);
        }
        LoadTimeInitCus(GameSetting.Num_Levels);

        Closed();
        if (GameSetting.isSceneIPAD)
        {
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    Loading(0, 6);
                    break;
                case 2:
                    Loading(0, 7);
                    break;
                case 3:
                    Loading(0, 8);
                    break;
            }
        }
        else
        {
            if (GameSetting.IDRestaurant == 1)
            {
                Loading(0, 3);
            }
            else if (GameSetting.IDRestaurant == 2)
            {
                Loading(0, 4);
            }
            else if (GameSetting.IDRestaurant == 3)
            {
                Loading(0, 5);
            }
        }

        LoadUnlockFood();
        TopBarMap.instance.HideTopBar();
    }

    /// <summary>
    /// Maps the level type to its goals. Goal 1 always shows STAR1 as a coin, like or dish target.
    /// A second goal, such as no burning, no lost customers or no trashed items, has no number, so
    /// its text is hidden and its bubble shows the plain sentence. Types outside 1 to 18 leave the
    /// goal views as they were.
    /// </summary>
    private void OnSetGoalLevel()
    {
        switch (GameSetting.Type_Level)
        {
            case 1:
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetActive1Goal();
                break;
            case 2:
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetActive1Goal();
                break;
            case 3:
                OnSetDataGoal1(LEVEL_TYPE.LIKE, GameSetting.STAR1);
                OnSetActive1Goal();
                break;
            case 4:
                OnSetDataGoal1(LEVEL_TYPE.DISH, GameSetting.STAR1);
                OnSetActive1Goal();
                break;
            case 5:
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0, false);
                OnSetActive2Goal();
                break;
            case 6:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_BURN, 0, false);
                break;
            case 7:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_RECYLE, 0, false);
                break;
            case 8:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0, false);
                break;
            case 9:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_RECYLE, 0, false);
                break;
            case 10:
                OnSetActive1Goal();
                OnSetDataGoal1(LEVEL_TYPE.LIKE, GameSetting.STAR1);
                break;
            case 11:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_BURN, 0, false);
                break;
            case 12:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.LIKE, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0, false);
                break;
            case 13:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.LIKE, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0, false);
                break;
            case 14:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.DISH, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0, false);
                break;
            case 15:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.LIKE, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_RECYLE, 0, false);
                break;
            case 16:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.DISH, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_RECYLE, 0, false);
                break;
            case 17:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.DISH, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_BURN, 0, false);
                break;
            case 18:
                OnSetActive1Goal();
                OnSetDataGoal1(LEVEL_TYPE.DISH, GameSetting.STAR1);
                break;
        }
    }

    void OnSetActive2Goal()
    {
        goal1Parent.SetActive(true);
        goal2Parent.SetActive(true);
        imgLine.gameObject.SetActive(true);
    }

    void OnSetActive1Goal()
    {
        goal1Parent.SetActive(true);
        goal2Parent.SetActive(false);
        imgLine.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets goal 1's icon and number and fills the number into the bubble sentence. For example,
    /// COIN with STAR1 = 500 gives "Earn 500 coins to complete the level." Every call here passes
    /// COIN, LIKE or DISH, which all have a sentence.
    /// </summary>
    void OnSetDataGoal1(LEVEL_TYPE type, int data = 0 ,bool activeText = true)
    {
        OnSetGoalSprite(type, imgGoal1);
        txtGoal1.text = data.ToString();
        txtGoal1.gameObject.SetActive(activeText);

        var description = OnGetGoalDescription(type);
        txtGoalBubble1.text = string.Format(description, data);
    }
    /// <summary>
    /// With the number hidden, the icon moves to x 0 to sit centred. With the number shown, it
    /// moves to x 55. The number is filled into the sentence only when data is positive, so the
    /// no-number sentences are used as they are.
    /// </summary>
    void OnSetDataGoal2(LEVEL_TYPE type, int data = 0, bool activeText = true)
    {
        OnSetGoalSprite(type, imgGoal2);
        txtGoal2.text = data.ToString();
        txtGoal2.gameObject.SetActive(activeText);

        if (activeText)
        {
            imgGoal2.transform.localPosition = new Vector3(55, 0, 0);
        }else
        {
            imgGoal2.transform.localPosition = new Vector3(0, 0, 0);
        }

        var description = OnGetGoalDescription(type);
        if (data > 0)
        {
            txtGoalBubble2.text = string.Format(description, data);
        }else
        {
            txtGoalBubble2.text = description;
        }
    }

    /// <summary>
    /// Returns a format string for the goal bubble. Only the coin, dish and like sentences have a
    /// {0} slot. Unknown types return null.
    /// </summary>
    private string OnGetGoalDescription(LEVEL_TYPE type)
    {
        switch (type)
        {
            case LEVEL_TYPE.COIN:
                return "Earn {0} coins to complete the level.";
            case LEVEL_TYPE.DISH:
                return "Serve {0} dishes to complete the level.";
            case LEVEL_TYPE.LIKE:
                return "Collect {0} 'likes' from customers to complete the level.";
            case LEVEL_TYPE.NO_BURN:
                return "Don't burn any things.";
            case LEVEL_TYPE.NO_CUSTOMER_LEAVE:
                return "Don't lose any customers.";
            case LEVEL_TYPE.NO_RECYLE:
                return "Don't throw any items to trash.";
            default:
                return null;
        }
    }

    void OnSetGoalSprite(LEVEL_TYPE type, Image imgGoal)
    {
        switch (type)
        {
            case LEVEL_TYPE.COIN:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteCoin;
                break;
            case LEVEL_TYPE.DISH:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteDish;
                break;
            case LEVEL_TYPE.LIKE:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteLike;
                break;
            case LEVEL_TYPE.NO_BURN:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteBurn;
                break;
            case LEVEL_TYPE.NO_CUSTOMER_LEAVE:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteCustomer;
                break;
            case LEVEL_TYPE.NO_RECYLE:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteRecycle;
                break;
        }
    }


    /// <summary>
    /// Starts or freezes a booster slot's spin animation. Playing sets the time scale to 1 before
    /// reinitializing. Stopping reinitializes first and then sets the time scale to 0, so the
    /// animation does not advance. For the price booster, the starting clip is switched to "Bio"
    /// when playing and "idle" when stopped.
    /// </summary>
    void OnPlayAnimation(ModelBooster modelBooster, bool isPlay, bool isCoinAnim = false)
    {
        if (isPlay)
        {
            if (isCoinAnim)
            {
                modelBooster.animationSpin.startingAnimation = "Bio";
            }
            modelBooster.animationSpin.timeScale = 1;
            modelBooster.animationSpin.Initialize(true);
        }
        else
        {
            if (isCoinAnim)
            {
                modelBooster.animationSpin.startingAnimation = "idle";
            }
            modelBooster.animationSpin.Initialize(true);
            modelBooster.animationSpin.timeScale = 0;
        }
    }

    /// <summary>
    /// All three slot animations start frozen. A slot only plays when it is selected through
    /// OnShowUseItem.
    /// </summary>
    void OnInitBoost()
    {
        OnPlayAnimation(modelBoosterFire, false);
        OnPlayAnimation(modelBoosterPrice, false);
        OnPlayAnimation(modelBoosterTimer, false);
    }

    /// <summary>
    /// The locked state shows the lock, the locked background and no icon or quantity badge.
    /// </summary>
    void OnShowLockItem(ModelBooster modelBooster)
    {
        modelBooster.imgBG.sprite = ResoureMapHandle.Instance.spriteLockBoost;
        modelBooster.imgLock.gameObject.SetActive(true);
        modelBooster.imgIcon.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(false);
    }

    /// <summary>
    /// The selected state shows the check mark and a green badge with its number hidden, and plays
    /// the slot animation.
    /// </summary>
    void OnShowUseItem(ModelBooster modelBooster, bool isDoubleCoin = false)
    {
        modelBooster.imgCheck.gameObject.SetActive(true);
        modelBooster.imgQuanity.sprite = ResoureMapHandle.Instance.spriteCircleGreen;
        modelBooster.imgLock.gameObject.SetActive(false);
        modelBooster.txtQuantity.gameObject.SetActive(false);
        OnPlayAnimation(modelBooster, true, isDoubleCoin);
    }

    /// <summary>
    /// The buy state shows a red badge with a plus instead of a count. The quantity text is set to
    /// "+" while it is hidden.
    /// </summary>
    void OnShowBuyItem(ModelBooster modelBooster, bool isDoubleCoin = false)
    {
        modelBooster.imgBG.sprite = ResoureMapHandle.Instance.spriteUnlockBoost;
        modelBooster.imgQuanity.sprite = ResoureMapHandle.Instance.spriteCircleRed;
        modelBooster.imgUse.gameObject.SetActive(false);
        modelBooster.imgCheck.gameObject.SetActive(false);
        modelBooster.txtQuantity.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(true);
        modelBooster.imgPlus.gameObject.SetActive(true);
        modelBooster.txtQuantity.text = "+";
        OnPlayAnimation(modelBooster, false, isDoubleCoin);
    }
    /// <summary>
    /// The unselected state shows the red badge with the remaining count and no lock, check or
    /// plus, with the animation frozen.
    /// </summary>
    void OnShowUnUseItem(ModelBooster modelBooster, bool isDoubleCoin = false)
    {
        modelBooster.imgBG.sprite = ResoureMapHandle.Instance.spriteUnlockBoost;
        modelBooster.imgQuanity.sprite = ResoureMapHandle.Instance.spriteCircleRed;
        modelBooster.imgCheck.gameObject.SetActive(false);
        modelBooster.imgUse.gameObject.SetActive(false);
        modelBooster.imgLock.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(true);
        modelBooster.txtQuantity.gameObject.SetActive(true);
        modelBooster.imgPlus.gameObject.SetActive(false);
        OnPlayAnimation(modelBooster, false, isDoubleCoin);
    }


    /// <summary>
    /// These three methods reload the stored count into GameSetting and show it in the slot. They
    /// overwrite any in-memory change made before they run.
    /// </summary>
    void OnSetDataBoostPrice()
    {
        GameSetting.BossterPrice = PlayerPrefsX.GetInt("BossterPrice", 0);
        modelBoosterPrice.txtQuantity.text = GameSetting.BossterPrice.ToString();
    }

    void OnSetDataBoostTimer()
    {
        GameSetting.BossterTimer = PlayerPrefsX.GetInt("BossterTimer", 0);
        modelBoosterTimer.txtQuantity.text = GameSetting.BossterTimer.ToString();
    }

    void OnSetDataNofire()
    {
        GameSetting.BossterNofire = PlayerPrefsX.GetInt("BossterNofire", 0);
        modelBoosterFire.txtQuantity.text = GameSetting.BossterNofire.ToString();
    }

    void OnSetLevelUnlock()
    {
        modelBoosterPrice.txtUnlockLevel.text = GameSetting.LevBossterPrice.ToString();
        modelBoosterTimer.txtUnlockLevel.text = GameSetting.LevBossterTimer.ToString();
        modelBoosterFire.txtUnlockLevel.text = GameSetting.LevBossterNofire.ToString();
    }

    /// <summary>
    /// Hides the first UIBubbleAnimation found under goal 1, looking through inactive children as
    /// well.
    /// </summary>
    public void OnShowGoalLevel()
    {
        goal1Parent.transform.GetComponentInChildren<UIBubbleAnimation>(true).gameObject.SetActive(false);
    }

}
