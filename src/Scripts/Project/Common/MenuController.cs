/*
 * Drives the menu scene's startup. On Start it may initialize and sign in to Google Play Games,
 * then fills GameSetting with tuning values read from a bundled SQLite database and records the
 * app version. Each loader calls ConnectDB, runs one query through the shared _conn, _cmd and
 * _reader fields, copies columns into static GameSetting or Common fields and closes the
 * connection, so loaders must run one at a time. StartCheckVersion compares the database's version
 * row with the installed build to show an update or thanks popup. Only when neither popup shows
 * does StartGame choose between the first-play level and the map for the loading screen.
 */
using DG.Tweening;
using Facebook.Unity;
using Firebase.Analytics;
using Mono.Data.Sqlite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{
	/// <summary>
	/// Shared by every loader: ConnectDB replaces it with a new connection and each loader closes
	/// it when done, so only one query can be in flight at a time.
	/// </summary>
	public SqliteConnection _conn;

	public SqliteCommand _cmd;

	public SqliteDataReader _reader;

	public AudioSource audio;

	/// <summary>
	/// Database file location chosen by ConnectDB: the data folder off Android, the persistent data
	/// folder on Android.
	/// </summary>
	private string path = string.Empty;

	/// <summary>
	/// Two-slot result buffer filled by LoadFloatDataUpgrade and returned as-is by GetDataUpgrade,
	/// so every caller receives this same array and a later call overwrites what an earlier one
	/// read.
	/// </summary>
	private float[] gtriTempF = new float[2];

	public bool isShowAdsLoading;

	public GameObject fbButton;

	public GameObject ObjUpdateVersion;

	public GameObject popupThanks;

	public GameObject btnUnlockAll;

	[SerializeField]
	private Text txtUnlock;

	public GameObject fadeLoading;

	public ProcessLoading _loading;

	/// <summary>
	/// Filled from the Version table by LoadInfoVersion and read by CheckVersion and
	/// CheckThanksUpdate, so these stay empty until LoadInfoVersion has run.
	/// </summary>
	private string strVersion = string.Empty;

	private string strTitle = string.Empty;

	private string strContent = string.Empty;

	private string strForce = string.Empty;

	private string strState = string.Empty;

	private string strDeviceID = string.Empty;

	/// <summary>
	/// Single-value result slot written by LoadIntDataUpgrade and read by GetDataUpgradeInt; if no
	/// row matches it keeps its previous value.
	/// </summary>
	private int gtriTemp;

	/// <summary>
	/// Stays zero unless the TestButton table has a row for this device; CheckOpenTestButton treats
	/// any nonzero value as enabled.
	/// </summary>
	private int StateTestButton;

	/// <summary>
	/// Set in Awake to the most recently awakened controller, so other scripts can reach it through
	/// this property after Awake.
	/// </summary>
	public static MenuController Instance
	{
		get;
		set;
	}

	private void Awake()
	{
		// Upgrade levels are loaded before Instance is published, so anything reaching the
		// controller through Instance finds GameSetting already filled.
		RefreshUpgrade();
		Instance = this;
	}

	public void StartCheckVersion()
	{
		// CheckVersion must run first because it loads strVersion, which CheckThanksUpdate
		// compares against the installed version.
		CheckVersion();
		CheckThanksUpdate();
	}

	/// <summary>
	/// Appends each dot-separated part of the build version to GameSetting.strVersion, so 1.2.3
	/// adds 123. It appends rather than assigns, so the result depends on what the field already
	/// held.
	/// </summary>
	private void VersionCurrent()
	{
		string text = Application.version.ToString();
		string[] array = text.Split('.');
		for (int i = 0; i < array.Length; i++)
		{
			GameSetting.strVersion += array[i];
		}
	}

	private void Start()
	{
		if (Connectivity.HasInternet())
		{
			// Play Games setup is attempted only when there is connectivity and the player is not
			// already authenticated. The interactive sign-in also needs no user name to be stored
			// yet; SignIn stores one on success.
			if (!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
			{
				GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().EnableSavedGames().AddOauthScope("profile").RequestServerAuthCode(false)
					.Build();
				GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
				if (!PlayerPrefs.HasKey("UserName"))
				{
					GooglePlayGames.PlayGamesPlatform.Activate();
					SignIn();
				}
			}
			else
			{
				GooglePlayGames.PlayGamesPlatform.Instance.GetUserDisplayName();
			}
		}
		// These loaders run whether or not there is connectivity, each opening and closing the
		// database in turn; VersionCurrent runs last.
		GameSetting.isPlayGame = true;
		LoadInfoTestButton();
		LoadPriceBoostShop();
		LoadRateAds();
		LoadUpdateCupcake();
		LoadUpdateCupcakePrice();
		VersionCurrent();
	}

	/// <summary>
	/// Authentication is asynchronous. The user name is written to PlayerPrefs only inside the
	/// success callback, so a failure leaves the key absent and Start tries again on the next
	/// launch.
	/// </summary>
	private void SignIn()
	{
		Social.localUser.Authenticate(delegate(bool success)
		{
			if (success)
			{
				PlayerPrefs.SetString("UserName", GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
			}
		});
	}

	/// <summary>
	/// Reads cached IDs from two JSON files in persistent storage, each an Items array of objects
	/// with an ID string, and appends every ID to GameSetting.LstIDAsk or LstIDSend. Nothing is
	/// read when CheckReadFile rejects the cache, and a missing file is skipped.
	/// </summary>
	private void LoadCache()
	{
		if (!CheckReadFile())
		{
			return;
		}
		if (File.Exists(Application.persistentDataPath + "/pathAsk.txt"))
		{
			string s = File.ReadAllText(Application.persistentDataPath + "/pathAsk.txt");
			IDictionary obj = MiniJSON.Json.Deserialize(s) as IDictionary;
			List<object> list = obj["Items"] as List<object>;
			// IDs are appended without clearing the list first, so a second call adds the same IDs
			// again.
			for (int i = 0; i < list.Count; i++)
			{
				string text = (list[i] as Dictionary<string, object>)["ID"] as string;
				GameSetting.LstIDAsk.Add(text);
			}
		}
		if (File.Exists(Application.persistentDataPath + "/pathSend.txt"))
		{
			string s2 = File.ReadAllText(Application.persistentDataPath + "/pathSend.txt");
			IDictionary obj2 = MiniJSON.Json.Deserialize(s2) as IDictionary;
			List<object> list2 = obj2["Items"] as List<object>;
			for (int j = 0; j < list2.Count; j++)
			{
				string text2 = (list2[j] as Dictionary<string, object>)["ID"] as string;
				GameSetting.LstIDSend.Add(text2);
			}
		}
	}

	/// <summary>
	/// Accepts the timestamp saved under Loadfile only if it falls after the most recent 12:00
	/// boundary; a missing key, or a stamp a full day old or older, gives false.
	/// </summary>
	private bool CheckReadFile()
	{
		if (PlayerPrefs.HasKey("Loadfile"))
		{
			// DateTime.Parse throws if the stored string cannot be parsed as a date.
			DateTime time = DateTime.Parse(PlayerPrefs.GetString("Loadfile"));
			TimeSpan timeSpan = DateTime.Now - time;
			// After noon, the allowed age is the time since today's noon. At 15:30 a stamp from
			// 13:00 is 9000 s old against 12600 s allowed, so true; a stamp from 11:00 is 16200 s
			// old, so false.
			if (DateTime.Now.TimeOfDay.Hours >= 12)
			{
				if (timeSpan.Days >= 1)
				{
					return false;
				}
				int num = timeSpan.Hours * 3600 + timeSpan.Minutes * 60 + timeSpan.Seconds;
				int num2 = (DateTime.Now.TimeOfDay.Hours - 12) * 3600 + DateTime.Now.TimeOfDay.Minutes * 60 + DateTime.Now.TimeOfDay.Seconds;
				if (num > num2)
				{
					return false;
				}
				return true;
			}
			if (timeSpan.Days >= 1)
			{
				return false;
			}
			// Before noon, the allowed age is the time since midnight plus 12 hours, which reaches
			// back to yesterday's noon. At 09:00 a stamp from 20:00 the previous evening is 46800
			// s old against 75600 s allowed, so true.
			int num3 = timeSpan.Hours * 3600 + timeSpan.Minutes * 60 + timeSpan.Seconds;
			int num4 = (DateTime.Now.TimeOfDay.Hours + 12) * 3600 + DateTime.Now.TimeOfDay.Minutes * 60 + DateTime.Now.TimeOfDay.Seconds;
			if (num3 > num4)
			{
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Writing Levels also makes StartGame take the map branch from then on, since the key now
	/// exists.
	/// </summary>
	public void UnlockAllLevels()
	{
		txtUnlock.text = "OK";
		PlayerPrefs.SetInt("Levels", 120);
		PlayerPrefs.SetInt("TutorialMap", 1);
		GameSetting.isUnlockAll = true;
	}

	/// <summary>
	/// Copies each persisted upgrade level into GameSetting. Upgrade ranks default to 1 and the
	/// counters MaxAdsEndgameTemp and countSkip default to 0 when never saved.
	/// </summary>
	public void RefreshUpgrade()
	{
		GameSetting.MaxAdsEndgameTemp = PlayerPrefsX.GetInt("MaxAdsEndgameTemp", 0);
		GameSetting.Pan_Burger_Up = PlayerPrefsX.GetInt("Pan_Burger_Up", 1);
		GameSetting.Pan_Hotdog_Up = PlayerPrefsX.GetInt("Pan_Hotdog_Up", 1);
		GameSetting.Machine_Coffee_Up = PlayerPrefsX.GetInt("Machine_Coffee_Up", 1);
		GameSetting.Machine_Fried_Up = PlayerPrefsX.GetInt("Machine_Fried_Up", 1);
		GameSetting.Microware_Up = PlayerPrefsX.GetInt("Microware_Up", 1);
		GameSetting.Bun_Burger_Up = PlayerPrefsX.GetInt("Bun_Burger_Up", 1);
		GameSetting.Meat_Up = PlayerPrefsX.GetInt("Meat_Up", 1);
		GameSetting.Lectuce_Up = PlayerPrefsX.GetInt("Lectuce_Up", 1);
		GameSetting.Tomato_Up = PlayerPrefsX.GetInt("Tomato_Up", 1);
		GameSetting.Bun_Hotdog_Up = PlayerPrefsX.GetInt("Bun_Hotdog_Up", 1);
		GameSetting.Sausage_Up = PlayerPrefsX.GetInt("Sausage_Up", 1);
		GameSetting.Chetkup_Up = PlayerPrefsX.GetInt("Chetkup_Up", 1);
		GameSetting.Pizza_up = PlayerPrefsX.GetInt("Pizza_up", 1);
		GameSetting.Fried_Up = PlayerPrefsX.GetInt("Fried_Up", 1);
		GameSetting.Cupcake_Up = PlayerPrefsX.GetInt("Cupcake_Up", 1);
		GameSetting.Snack_Up = PlayerPrefsX.GetInt("Snack_Up", 1);
		GameSetting.Coffee_Up = PlayerPrefsX.GetInt("Coffee_Up", 1);
		GameSetting.Pan_Fish_Up = PlayerPrefsX.GetInt("Pan_Fish_Up", 1);
		GameSetting.Fish_Up = PlayerPrefsX.GetInt("Fish_Up", 1);
		GameSetting.Lobster_Lemon_Up = PlayerPrefsX.GetInt("Lobster_Lemon_Up", 1);
		GameSetting.Fish_Vegie_Up = PlayerPrefsX.GetInt("Fish_Vegie_Up", 1);
		GameSetting.Pan_Lobster_Up = PlayerPrefsX.GetInt("Pan_Lobster_Up", 1);
		GameSetting.Lobster_Up = PlayerPrefsX.GetInt("Lobster_Up", 1);
		GameSetting.Lobster_Salad_Up = PlayerPrefsX.GetInt("Lobster_Salad_Up", 1);
		GameSetting.Fish_Sauce_Up = PlayerPrefsX.GetInt("Fish_Sauce_Up", 1);
		GameSetting.Coca_Up = PlayerPrefsX.GetInt("Coca_Up", 1);
		GameSetting.Machine_Soda_Up = PlayerPrefsX.GetInt("Machine_Soda_Up", 1);
		GameSetting.Pan_Soup_Up = PlayerPrefsX.GetInt("Pan_Soup_Up", 1);
		GameSetting.Soup_Up = PlayerPrefsX.GetInt("Soup_Up", 1);
		GameSetting.Machine_Votka_Up = PlayerPrefsX.GetInt("Machine_Votka_Up", 1);
		GameSetting.Pan_Meat_Up = PlayerPrefsX.GetInt("Pan_Meat_Up", 1);
		GameSetting.Pan_Chicken_Up = PlayerPrefsX.GetInt("Pan_Chicken_Up", 1);
		GameSetting.Pot_Soup_Up = PlayerPrefsX.GetInt("Pot_Soup_Up", 1);
		GameSetting.Bittet_Up = PlayerPrefsX.GetInt("Bittet_Up", 1);
		GameSetting.Mangtay_Up = PlayerPrefsX.GetInt("Mangtay_Up", 1);
		GameSetting.Bap_Up = PlayerPrefsX.GetInt("Bap_Up", 1);
		GameSetting.SotBittet_Up = PlayerPrefsX.GetInt("SotBittet_Up", 1);
		GameSetting.Duiga_Up = PlayerPrefsX.GetInt("Duiga_Up", 1);
		GameSetting.Khoaitay_Up = PlayerPrefsX.GetInt("Khoaitay_Up", 1);
		GameSetting.Rauga_Up = PlayerPrefsX.GetInt("Rauga_Up", 1);
		GameSetting.Tuongot_Up = PlayerPrefsX.GetInt("Tuongot_Up", 1);
		GameSetting.Votka_Up = PlayerPrefsX.GetInt("Votka_Up", 1);
		GameSetting.countSkip = PlayerPrefsX.GetInt("countSkip", 0);
	}

	/// <summary>
	/// Opens _conn on the database file. If no file exists at path, its bytes are read from the APK
	/// assets through a jar URL, waiting in a loop until the request finishes, and written to path.
	/// A file named under PATH_DATABASE takes precedence when it exists. Any exception is only
	/// logged, so _conn then keeps its previous object and the caller's query runs against that.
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
			if (!File.Exists(path))
			{
				WWW wWW = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				while (!wWW.isDone)
				{
				}
				File.WriteAllBytes(path, wWW.bytes);
			}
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
		catch (System.Exception ex)
		{
			Debug.Log(ex.ToString());
		}
	}

	/// <summary>
	/// Reads the three boost prices from columns 8 to 10 of the Level 1 row, then chains into
	/// LoadBoostGameplay, which opens its own connection.
	/// </summary>
	public void LoadPriceBoostShop()
	{
		ConnectDB();
		string cmdText = "select * from PriceBoostShop where Level='1'";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		// Each loader loops over all matching rows, so the last row wins, and an empty result
		// leaves the GameSetting values untouched.
		while (_reader.Read())
		{
			GameSetting.PriceBoost1 = _reader.GetInt32(8);
			GameSetting.PriceBoost2 = _reader.GetInt32(9);
			GameSetting.PriceBoost3 = _reader.GetInt32(10);
		}
		_reader.Close();
		_conn.Close();
		LoadBoostGameplay();
	}

	/// <summary>
	/// Reads boost speed, wait time and boost cook time as floats from columns 1 to 3 of row ID 1.
	/// </summary>
	public void LoadBoostGameplay()
	{
		ConnectDB();
		string cmdText = "select * from BoostGameplay where ID='1'";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting._boostSpeed = _reader.GetFloat(1);
			GameSetting.TimeWait = _reader.GetFloat(2);
			GameSetting.TimeBoostCook = _reader.GetFloat(3);
		}
		_conn.Close();
	}

	/// <summary>
	/// Fills the five version fields from columns 1 to 5 of row ID 1; GetString requires these
	/// columns to hold text.
	/// </summary>
	private void LoadInfoVersion()
	{
		ConnectDB();
		string cmdText = "select * from Version where ID='1'";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			strVersion = _reader.GetString(1);
			strTitle = _reader.GetString(2);
			strContent = _reader.GetString(3);
			strForce = _reader.GetString(4);
			strState = _reader.GetString(5);
		}
		_reader.Close();
		_conn.Close();
	}

	/// <summary>
	/// Copies six integer counts and on/off switches from row ID 1 of RateAds into GameSetting.
	/// </summary>
	private void LoadRateAds()
	{
		ConnectDB();
		string cmdText = "select * from RateAds where ID='1'";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.Rate_Num = _reader.GetInt32(1);
			GameSetting.Ads_Num = _reader.GetInt32(2);
			GameSetting.Rate_On = _reader.GetInt32(3);
			GameSetting.Ads_On = _reader.GetInt32(4);
			GameSetting.SP_Num = _reader.GetInt32(5);
			GameSetting.SP_On = _reader.GetInt32(6);
		}
		_reader.Close();
		_conn.Close();
	}

	/// <summary>
	/// Row ID 1 of CupcakeUp supplies six cupcake index values plus NumberAdsPause in column 7;
	/// LoadUpdateCupcakePrice reads row ID 2 of the same table for the six matching prices.
	/// </summary>
	private void LoadUpdateCupcake()
	{
		ConnectDB();
		string cmdText = "select * from CupcakeUp where ID='1'";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.IndextCup1 = _reader.GetInt32(1);
			GameSetting.IndextCup2 = _reader.GetInt32(2);
			GameSetting.IndextCup3 = _reader.GetInt32(3);
			GameSetting.IndextCup4 = _reader.GetInt32(4);
			GameSetting.IndextCup5 = _reader.GetInt32(5);
			GameSetting.IndextCup6 = _reader.GetInt32(6);
			GameSetting.NumberAdsPause = _reader.GetInt32(7);
		}
		_reader.Close();
		_conn.Close();
	}

	private void LoadUpdateCupcakePrice()
	{
		ConnectDB();
		string cmdText = "select * from CupcakeUp where ID='2'";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.PriceCup1 = _reader.GetInt32(1);
			GameSetting.PriceCup2 = _reader.GetInt32(2);
			GameSetting.PriceCup3 = _reader.GetInt32(3);
			GameSetting.PriceCup4 = _reader.GetInt32(4);
			GameSetting.PriceCup5 = _reader.GetInt32(5);
			GameSetting.PriceCup6 = _reader.GetInt32(6);
		}
		_reader.Close();
		_conn.Close();
	}

	/// <summary>
	/// Looks up this device's identifier, bound as a query parameter, in TestButton and keeps
	/// column 1, then applies the result through CheckOpenTestButton.
	/// </summary>
	private void LoadInfoTestButton()
	{
		ConnectDB();
		string cmdText = "select * from TestButton where DeviceID=@deviceId";
		_cmd = new SqliteCommand(cmdText, _conn);
		_cmd.Parameters.AddWithValue("@deviceId", SystemInfo.deviceUniqueIdentifier);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			StateTestButton = _reader.GetInt32(1);
		}
		_reader.Close();
		_conn.Close();
		CheckOpenTestButton();
	}

	/// <summary>
	/// Any nonzero state shows btnUnlockAll and turns AdsController's debug flag on; zero hides the
	/// button and turns the flag off. AdsController.instance must already exist when this runs from
	/// Start.
	/// </summary>
	private void CheckOpenTestButton()
	{
		if (StateTestButton == 0)
		{
			btnUnlockAll.SetActive(false);
			AdsController.instance.isDebugAndroid = false;
		}
		else
		{
			btnUnlockAll.SetActive(true);
			AdsController.instance.isDebugAndroid = true;
		}
	}

	/// <summary>
	/// The update popup appears only when the Version row's state is exactly ON and compareString
	/// finds the database version newer than the installed one.
	/// </summary>
	private void CheckVersion()
	{
		LoadInfoVersion();
		if (string.Compare(strState, "ON") == 0 && compareString(Application.version, strVersion))
		{
			ObjUpdateVersion.SetActive(true);
			ObjUpdateVersion.GetComponent<CheckNewVersion>().ShowInfo(strTitle, strContent, strForce);
		}
	}

	/// <summary>
	/// Returns true when newVersion is newer than oldVersion. It compares dot-separated parts as
	/// integers from the left and stops at the first difference; equal versions give false. For
	/// 1.2.9 against 1.3.0 it stops at the second part, where 2 &lt; 3, so it returns true.
	/// </summary>
	private bool compareString(string oldVersion, string newVersion)
	{
		bool result = false;
		string[] array = oldVersion.Split('.');
		string[] array2 = newVersion.Split('.');
		if (array.Length == array2.Length)
		{
			for (int i = 0; i < array2.Length; i++)
			{
				if (int.Parse(array[i]) > int.Parse(array2[i]))
				{
					result = false;
					break;
				}
				if (int.Parse(array[i]) < int.Parse(array2[i]))
				{
					result = true;
					break;
				}
			}
		}
		else if (array.Length < array2.Length)
		{
			// When the new version has more parts and the shared prefix is equal, the extra part
			// makes it newer: 1.2 against 1.2.1 gives true.
			for (int j = 0; j < array2.Length; j++)
			{
				if (j < array.Length)
				{
					if (int.Parse(array[j]) > int.Parse(array2[j]))
					{
						result = false;
						break;
					}
					if (int.Parse(array[j]) < int.Parse(array2[j]))
					{
						result = true;
						break;
					}
				}
				else if (!result)
				{
					result = true;
				}
			}
		}
		else
		{
			// When the old version has more parts, only the new version's parts are compared, so
			// an equal prefix gives false: 1.2.3 against 1.2 gives false. Any non-numeric part
			// makes int.Parse throw.
			for (int k = 0; k < array2.Length; k++)
			{
				if (int.Parse(array2[k]) > int.Parse(array[k]))
				{
					result = true;
					break;
				}
				if (int.Parse(array2[k]) < int.Parse(array[k]))
				{
					result = false;
					break;
				}
			}
		}
		return result;
	}

	private void OnApplicationPause(bool isPause)
	{
		if (!isPause)
		{
		}
	}

	/// <summary>
	/// Copies level tuning from GamePlay1 into GameSetting, then sets Max_Cus through LoadCusNum.
	/// </summary>
	public void LoadInfoGameplay(int idLevels)
	{
		ConnectDB();
		string cmdText = "select * from GamePlay1 where LEVELS='1'";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.CUS_NUM = _reader.GetInt32(1);
			GameSetting.TIME_CUS = _reader.GetFloat(5);
			GameSetting.STAR1 = _reader.GetInt32(2);
			GameSetting.STAR2 = _reader.GetInt32(3);
			GameSetting.STAR3 = _reader.GetInt32(4);
			GameSetting.NUM_FOOD = _reader.GetInt32(6);
			GameSetting.Type_Level = _reader.GetInt32(7);
			// Column 8 is read as an integer and half a second is added, so a stored 3 becomes a
			// combo time of 3.5.
			GameSetting.Time_Combo = (float)_reader.GetInt32(8) + 0.5f;
			GameSetting.Bonus3Star = _reader.GetInt32(9);
			GameSetting.CoinsBonus3Star = _reader.GetInt32(10);
		}
		_reader.Close();
		_conn.Close();
		LoadCusNum(1);
	}

	/// <summary>
	/// Copies nine unlock values for the burger, hotdog, potato, pizza, cupcake and snack items
	/// from the FOOD row for restaurant 1.
	/// </summary>
	public void LoadUnlockFood()
	{
		ConnectDB();
		string cmdText = "select * from FOOD where IDRestaurant='1'";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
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
		_reader.Close();
		_conn.Close();
	}

	/// <summary>
	/// Looks up cook times and prices for the player's current upgrade ranks in Upgrade_Burger.
	/// Each value is assigned to Common and also saved to PlayerPrefs.
	/// </summary>
	public void LoadPriceFood()
	{
		// Each GetDataUpgrade call re-runs the query and overwrites the shared buffer. The burger
		// row is therefore fetched twice: once for the cook time in slot 0, once for the burnt
		// time in slot 1.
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

	/// <summary>
	/// Builds the query by concatenating the given table name, product id and rank, and stores
	/// column 2 of the last matching row in gtriTemp.
	/// </summary>
	public void LoadIntDataUpgrade(int id, int rank, string tableName)
	{
		ConnectDB();
		string cmdText = "select * from " + tableName + " where IdProduct ='" + id + "' and Rank = '" + rank + "'";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			gtriTemp = _reader.GetInt32(2);
		}
		_conn.Close();
	}

	private int GetDataUpgradeInt(int id, int rank)
	{
		LoadIntDataUpgrade(id, rank, "Upgrade_Burger");
		return gtriTemp;
	}

	private float[] GetDataUpgrade(int id, int rank)
	{
		LoadFloatDataUpgrade(id, rank, "Upgrade_Burger");
		return gtriTempF;
	}

	/// <summary>
	/// Stores columns 2 and 8 of the last matching row, both read as integers, into slots 0 and 1
	/// of gtriTempF; with no match the slots keep their earlier values.
	/// </summary>
	public void LoadFloatDataUpgrade(int id, int rank, string tableName)
	{
		ConnectDB();
		string cmdText = "select * from " + tableName + " where IdProduct ='" + id + "' and Rank = '" + rank + "'";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			gtriTempF[0] = float.Parse(_reader.GetInt32(2).ToString());
			gtriTempF[1] = float.Parse(_reader.GetInt32(8).ToString());
		}
		_conn.Close();
	}

	/// <summary>
	/// Reads the minimum and maximum customer spawn times from columns 2 and 3.
	/// </summary>
	public void LoadTimeInitCus()
	{
		ConnectDB();
		string cmdText = "select * from TimeInitCus where LEVELS='1'";
		_cmd = new SqliteCommand(cmdText, _conn);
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
	/// Resets Max_Cus to zero and adds one per returned row, so it ends as the row count; no rows
	/// leave it at zero.
	/// </summary>
	public void LoadCusNum(int idLevel)
	{
		GameSetting.Max_Cus = 0;
		ConnectDB();
		string empty = string.Empty;
		empty = "select * from Cus_Order1 where ID_Level='1'";
		_cmd = new SqliteCommand(empty, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.Max_Cus++;
		}
		_conn.Close();
	}

	/// <summary>
	/// Shows the thanks popup when the installed version equals the database version and differs
	/// from the version stored under ThanksVersion. The first run only seeds that key with 0, so no
	/// popup appears then.
	/// </summary>
	private void CheckThanksUpdate()
	{
		if (PlayerPrefs.HasKey("ThanksVersion"))
		{
			if (string.Compare(Application.version, strVersion) == 0 && string.Compare(Application.version, PlayerPrefsX.GetString("ThanksVersion", "0")) != 0)
			{
				popupThanks.SetActive(true);
			}
		}
		else
		{
			PlayerPrefs.SetString("ThanksVersion", "0");
		}
		// StartGame is called here only if neither the update nor the thanks popup is open.
		if (!ObjUpdateVersion.active && !popupThanks.active)
		{
			StartGame();
		}
	}

	/// <summary>
	/// A missing Levels key marks a first play. Restaurant and level are set to 1, level data,
	/// spawn times, prices and unlocks are loaded, and loading goes to the burger scene with
	/// argument 3. Otherwise loading goes to the map with argument 1.
	/// </summary>
	public void StartGame()
	{
		if (!PlayerPrefs.HasKey("Levels"))
		{
			GameSetting.IDRestaurant = 1;
			GameSetting.Num_Levels = 1;
			LoadInfoGameplay(1);
			LoadTimeInitCus();
			LoadPriceFood();
			LoadUnlockFood();
			_loading.StartLoading(3, GameConstan.id_burger);
		}
		else
		{
			_loading.StartLoading(1, GameConstan.id_map);
		}
	}
}
