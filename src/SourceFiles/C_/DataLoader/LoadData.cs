/*
 * Loads game configuration from a bundled SQLite database into static fields on GameSetting,
 * Common and GameSupport.GameData. Each database loader follows one pattern: ConnectDB opens a
 * fresh connection into the shared _conn field, and the query runs through the shared _cmd and
 * _reader fields. Every row read overwrites its targets, and the loader then closes the
 * connection. Start runs the loaders one after another, and LoadStateGame chains into
 * LoadSpeedChar, LoadMaxAds, LoadInfoBosster and LoadValueParFromDB. Because all loaders share
 * those fields, a loader must finish before another one starts. OnEnable loads the thanks text and
 * seeds the DayWatchAds date that CheckDayVideoAds parses.
 */
using UnityEngine;
using DG.Tweening;
using Mono.Data.Sqlite;
using System.Data;
using LitJson;
using System;
using RyanNielson.NativeAlerts;

public class LoadData : MonoBehaviour {


	public static LoadData instance = null;
	public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    /// <summary>
    /// Filled by LoadDataMission and returned by GetCurResult.
    /// </summary>
    private int CurResultNumber;
    /// <summary>
    /// Reassigned by ConnectDB on every call to the database file for the current platform.
    /// </summary>
    private string path = string.Empty;
    private JsonData jsonData;
    private void Awake()
    {
    }


    private void OnEnable()
    {
		LoadThanksUpdate();

        // Stores the current date and time only the first time the game runs. Unity calls OnEnable
        // before Start, so CheckDayVideoAds in Start always finds this key.
        if (!PlayerPrefs.HasKey("DayWatchAds")) {
            PlayerPrefs.SetString("DayWatchAds", System.DateTime.Now.ToString());
        }
    }

    // Use this for initialization
    void Start () {

		LoadStateGame();
		LoadMorgame();
        // Also loads the gem and boost rows of DailyReward, each with its own connection.
        LoadDailyBonus();
        LoadStarterPackData();
        LoadRewardWatchVideo();
        LoadPriceBoostShop();
        CheckDayVideoAds();
        OnLoadTextOfferStarterPack();
        LoadSpecialOfferCoin();
        LoadSpecialOfferGem();

    }

    public void LoadInfoBosster() {
		ConnectDB ();
		string query = "select * from BossterShop where ID='1'";
		_cmd =new  SqliteCommand(query, _conn);
		_reader =_cmd.ExecuteReader ();
		// Columns are read by position, starting at column 1, so reordering the BossterShop
		// columns would change which setting receives which value.
		while (_reader.Read ()) {
			GameSetting.LevBossterNofire = _reader.GetInt32 (1);
			GameSetting.LevBossterTimer = _reader.GetInt32 (2);
			GameSetting.LevBossterPrice = _reader.GetInt32 (3);
			GameSetting.LevBossterSpeed = _reader.GetInt32 (4);
			GameSetting.LevSpeedCharacter = _reader.GetInt32 (5);

		}
		_reader.Close ();
		_conn.Close ();
	}

	public void  LoadMorgame(){
		ConnectDB ();
		string query = "select * from Moregame";
		_cmd =new  SqliteCommand(query, _conn);
		_reader =_cmd.ExecuteReader ();
		while (_reader.Read ()) {
            // Entries are appended without clearing the lists first, so calling LoadMorgame twice
            // duplicates every entry. The three lists stay aligned by index, one index per row.
            GameSetting.LstAppName.Add(_reader.GetString(1));
			GameSetting.LstLinkGoodglePlay.Add (_reader.GetString (2));
            GameSetting.LstLinkAppStore.Add(_reader.GetString(3));
        }
        _reader.Close ();
		_conn.Close ();
	}


	 public void LoadStateGame(){

		ConnectDB ();
		string query = "select * from StateGame where ID='1'";
		_cmd =new  SqliteCommand(query, _conn);
		_reader =_cmd.ExecuteReader ();
		while (_reader.Read ()) {
			// A stored value other than 0 or 1 leaves isStartGame unchanged.
			if (_reader.GetInt32 (1) == 0) {
                GameSetting.isStartGame = false;
            } else if (_reader.GetInt32(1) == 1) {
                GameSetting.isStartGame = true;
			}
        }
		_reader.Close ();
		_conn.Close ();
		LoadSpeedChar();
		LoadValueParFromDB();
	}
	public void ConnectDB(){
        Debug.Log(GameConstan.dataName);
        try
        {
            // On Android the working copy is kept in persistentDataPath because a file packed
            // inside the APK cannot be opened directly. Other platforms read the database next to
            // dataPath.
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;

            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;

            }

            // When no working copy exists, the database is copied out of the APK's assets with a
            // jar:file URL. The empty loop blocks the main thread until that read finishes.
            if (!System.IO.File.Exists(path))
            {
                WWW w2 = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!w2.isDone)
                {
                }
                System.IO.File.WriteAllBytes(path, w2.bytes);
            }

            // A path saved under PATH_DATABASE takes priority over path, but only when that file
            // exists.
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
        catch(System.Exception ex)
        {
            // Any failure is logged and swallowed, so the calling loader goes on to run its query
            // with whatever _conn then holds.
            Debug.Log(ex.ToString());
        }

    }

	public void LoadDataMission(string id){
		ConnectDB ();
		// Finds the mission whose CONTENT contains id and has the highest FINISH_RESULT. The id is
		// bound as a parameter rather than pasted into the SQL text.
		string query = "SELECT CUR_RESULT FROM MISSION WHERE CONTENT LIKE '%' || @id || '%'"+"order by FINISH_RESULT DESC limit '1'";
		_cmd =new  SqliteCommand(query, _conn);
		// A null id becomes an empty string. The pattern then becomes '%%', which matches every
		// non-null CONTENT.
		_cmd.Parameters.AddWithValue("@id", id ?? string.Empty);
		_reader =_cmd.ExecuteReader ();
		while (_reader.Read ()) {
			CurResultNumber = _reader.GetInt32 (0) ;
		}
		_conn.Close ();


	}
    public void LoadSpeedChar()
    {
        ConnectDB();
        string query = "select * from SpeedChar where Id='1'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            Common.TimeWalkChar = _reader.GetFloat(1);
            Common.TimeWalkCus = _reader.GetFloat(2);
            
        }
        // Only TimeWalkChar is saved to PlayerPrefs. TimeWalkCus is kept only in Common.
        PlayerPrefs.SetFloat("TimeWalkChar",Common.TimeWalkChar);
        _conn.Close();
        LoadMaxAds();
    }

    public void LoadMaxAds() {
        ConnectDB();
        string query = "select * from Ads where Id='1'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.MaxAdsEndgame = _reader.GetInt32(1);
            GameSetting.MaxWatchAds = _reader.GetInt32(2);
            GameSetting.MaxWatchShop = _reader.GetInt32(3);
        }
        _conn.Close();
        LoadInfoBosster();
    }

	void OnLoadTextOfferStarterPack(){
    
        ConnectDB();
        string query = "SELECT * FROM StarterPack where ID=1";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.TextOfferStarterPack = _reader.GetString(1);
        }
        _conn.Close();

    }

    void LoadValueParFromDB() {
        ConnectDB();
        string query = "select * from SingleParams where Level=1";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.gemSkip = _reader.GetInt32(5);
            GameSetting.maxSkip = _reader.GetInt32(4);
        }
        _conn.Close();
    }


    /// <summary>
    /// Runs a fresh query on every call. When no mission matches, it returns the value left by the
    /// previous match, or 0 if nothing has ever matched.
    /// </summary>
    public int GetCurResult(string id){
		LoadDataMission (id);
		return CurResultNumber;
	}
    public void LoadDailyBonus() {
        ConnectDB();
        string query = "select * from DailyReward where ID='coin'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Column 0 is skipped and columns 1 to 7 fill seven daily slots, so CoinDaily needs at
            // least 7 entries. GemDaily and BoostDaily below follow the same layout.
            for (int i = 0; i < 7; i++) {
                GameSetting.CoinDaily[i] = _reader.GetInt32(i+1);
            }
        }
        _reader.Close();
        _conn.Close();
        LoadDailyBonusGem();
        LoadDailyBonusBoost();
    }

    public void LoadDailyBonusGem()
    {
        ConnectDB();
        string query = "select * from DailyReward where ID='gem'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            for (int i = 0; i < 7; i++)
            {
                GameSetting.GemDaily[i] = _reader.GetInt32(i + 1);
            }
        }
        _reader.Close();
        _conn.Close();
    }

    public void LoadDailyBonusBoost()
    {
        ConnectDB();
        string query = "select * from DailyReward where ID='boost'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            for (int i = 0; i < 7; i++)
            {
                GameSetting.BoostDaily[i] = _reader.GetInt32(i + 1);
            }
        }
        _reader.Close();
        _conn.Close();
    }

    public void LoadThanksUpdate() {
        ConnectDB();
        string query = "select * from ThanksUpdate where ID='1'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.textThanks = _reader.GetString(1);
            GameSetting.coinThanks = _reader.GetInt32(2);

        }
        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// This loader is not part of Start's sequence, so the total level counts are set only when
    /// another script calls it.
    /// </summary>
    public void OnLoadTotalLevel() {
        ConnectDB();
        string query = "SELECT * FROM TotalLevel WHERE ID='1'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSupport.GameData.TOTAL_LEVEL_BURGER = _reader.GetInt32(1);
            GameSupport.GameData.TOTAL_LEVEL_SEAFOOD = _reader.GetInt32(2);

        }
        _reader.Close();
        _conn.Close();
    }

    public void LoadStarterPackData() {
        ConnectDB();

        string query = "select * from Shop where ID='1'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Columns 8 and 9 of Shop row 1 hold the starter-pack amounts. LoadSpecialOfferCoin
            // reads column 11 of the same row.
            GameSetting.CoinStarterPack = _reader.GetInt32(8);
            GameSetting.GemStarterPack = _reader.GetInt32(9);
        }
        _conn.Close();
    }

    public void LoadSpecialOfferCoin() {
        ConnectDB();

        string query = "select * from Shop where ID='1'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.CoinSpecialOffer = _reader.GetInt32(11);
        }
        _conn.Close();
    }

    public void LoadSpecialOfferGem()
    {
        ConnectDB();

        string query = "select * from Shop where ID='2'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Reads the same column 11 as the coin offer, but from Shop row 2.
            GameSetting.GemSpecialOffer = _reader.GetInt32(11);
        }
        _conn.Close();
    }


    public void LoadRewardWatchVideo() {
        ConnectDB();
        string query = "select * from RewardWatchVideo where ID='1'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.videoGem1 = _reader.GetInt32(1);
            GameSetting.videoBoost1 = _reader.GetInt32(2);
            GameSetting.videoGem2 = _reader.GetInt32(3);
            GameSetting.videoBoost2 = _reader.GetInt32(4);
            GameSetting.videoGem3 = _reader.GetInt32(5);
            GameSetting.GemsWatchShop = _reader.GetInt32(6);
            GameSetting.CoinsWatchShop = _reader.GetInt32(7);
        }
        _reader.Close();
        _conn.Close();

    }

    public void LoadPriceBoostShop()
    {
        ConnectDB();
        string query = "select * from PriceBoostShop where Level='1'";
        _cmd = new SqliteCommand(query, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.PriceNoFire = _reader.GetInt32(1);
            GameSetting.PriceDoubleCoin = _reader.GetInt32(2);
            GameSetting.PriceSpeedCook = _reader.GetInt32(3);
            GameSetting.Price3Customer = _reader.GetInt32(4);
            GameSetting.Price30s = _reader.GetInt32(5);
            GameSetting.PricePartience = _reader.GetInt32(6);
            GameSetting.PriceSpeedCharacter = _reader.GetInt32(7);
            // Columns 8 and 9 of this row are skipped.
            GameSetting.PriceBoost3 = _reader.GetInt32(10);

            GameSetting.priceBoostChance = _reader.GetInt32(11);
        }
        _conn.Close();

    }

    public void CheckDayVideoAds() {

        // The date is parsed with the current culture, which is the same culture DateTime.ToString
        // used when writing it. If the culture changes between runs, this parse can fail.
        System.DateTime temp = System.DateTime.Parse(PlayerPrefs.GetString("DayWatchAds"));
        System.DateTime _CurrentTime = System.DateTime.Now;
        // Only calendar dates are compared. For example, a date stored at 23:59 yesterday and a
        // check at 00:01 today give a span of 1, which counts as a new day.
        int _TimeSpan = (_CurrentTime.Date - temp.Date).Days;
        if (_TimeSpan == 0)
        {
            // On the same day, the ad counters saved earlier in PlayerPrefs are restored.
            GameSetting.WatchAds = PlayerPrefsX.GetInt("CountWatchAds",0);
            GameSetting.WatchAdsShop = PlayerPrefsX.GetInt("CountWatchAdsShop", 0);
        }
        else
        {
            // Any other span, including a stored date in the future, resets both counters to 0 and
            // stores the current time as the start of a new day.
            GameSetting.WatchAds = 0;
            PlayerPrefs.SetString("DayWatchAds", System.DateTime.Now.ToString());
            GameSetting.WatchAdsShop = 0;
            PlayerPrefs.SetInt("CountWatchAds", 0);
            PlayerPrefs.SetInt("CountWatchAdsShop", 0);
        }
    } 

}
