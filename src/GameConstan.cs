/*
 * Holds game-wide settings and mutable flags as static fields, and wraps the PlayerPrefs keys that
 * store the player's coins, gems, hearts, XP, boosters, stars, mission count and language. Coins,
 * gems, hearts and XP are read through PlayerPrefsX.GetInt, the other values through PlayerPrefs,
 * and every write uses PlayerPrefs.SetInt or SetString. The Add methods read the current value,
 * add the delta and write it back to the same key. AddCoin and AddGem then, when refresh is true,
 * ask whichever currency UI singletons currently exist to redraw. Hearts are clamped to
 * 0..maxHeart and booster counts to zero or above.
 */
using System;
using UnityEngine;

public class GameConstan
{
	/// <summary>
	/// Ten values from 100 to 1000 in steps of 100, so valid indexes are 0 through 9.
	/// </summary>
	public static int[] XP = new int[]
	{
		100,
		200,
		300,
		400,
		500,
		600,
		700,
		800,
		900,
		1000
	};

	/// <summary>
	/// Eleven ids: a run from 3 to 8 followed by a run from 32 to 36.
	/// </summary>
	public static int[] unlockFood = new int[]
	{
		3,
		4,
		5,
		6,
		7,
		8,
		32,
		33,
		34,
		35,
		36
	};

	public const int Test = 1;

	/// <summary>
	/// File name of the SQLite database that RanDomRewardVideo.ConnectDB copies out and opens.
	/// </summary>
	public static string dataName = "DataCSC_11.db";

	public static bool gemChoose = false;

	public static bool coinChoose = false;

	/// <summary>
	/// Same prefix that RanDomRewardVideo places in front of the database path to form a
	/// Mono.Data.Sqlite connection string.
	/// </summary>
	public const string databasePath = "URI=file:";

	public const string path = "jar:file:";

	public const string keyBoostShopHeart = "BoostShopHeart";

	public const int coinRecycleBin = 3;

	public const int MaxUpgrade = 3;

	public const int levelTutorialUpgrade = 5;

	public const int timeCoutHeart = 1800;

	public static int LevelUnlockWhenNoHeart;

	public const int id_scene_menu = 1;

	public const int id_scene_map = 2;

	public const int id_scene_gameplay = 3;

	public const int id_scene_seafood = 4;

	public const int id_scene_steakhouse = 5;

	public const int id_scene_gameplayIPAD = 6;

	public const int id_scene_seafoodIPAD = 7;

	public const int id_scene_steakhouseIPAD = 8;

	public const int id_scene_mapIPAD = 9;

	public const int id_scene_MenuIPAD = 10;

	/// <summary>
	/// Mutable counterparts of the scene ids above, initialised to the phone values. As static
	/// fields rather than const, they can be reassigned at runtime.
	/// </summary>
	public static int id_burger = 3;

	public static int id_seadfood = 4;

	public static int id_steakhouse = 5;

	public static int id_map = 2;

	public static int id_menu = 1;

	public static bool activeUpgrade = false;

	public const int time_run_animation_loading = 0;

	public const int time_cookCheese = 3;

	public const int gem_buyCus = 2;

	public const int gem_buyTime = 2;

	public const int gem_buyBoost = 5;

	public const string Mission_No1 = "SERVE";

	public const string Mission_No2 = "DRINK";

	public const string Mission_No3 = "SANDWICH";

	public const string Mission_No4 = "COINS";

	public const string Mission_No5 = "TIPS";

	public const string Mission_No6 = "LOSE";

	public const string Mission_No7 = "THROW";

	public const int level_TimeNoItemBurn = 6;

	public const int level_CustomerNoItemBurn = 11;

	public const int level_CustomerNoCustomerLeft = 5;

	public const int level_TimeNoCustomerLeft = 8;

	public const int level_CustomerHeartNoCustomerLeft = 14;

	public const int level_NoItemsRecycleBin = 12;

	public const string NumberVersionCode = "16";

	public const string NumberBuild = "TestModeBuild";

	public const string NumberVersion = "TestModeVersion";

	public const string APP_BUNDLE_ID = "com.belronex.CookingStarChef";

	/// <summary>
	/// Store product ids for in-app purchases; each must match the id registered with the store
	/// exactly.
	/// </summary>
	public const string IAP_2500_COINS = "com.belronex.cookingstarchef.coinpack1";

	public const string IAP_5000_COINS = "com.belronex.cookingstarchef.coinpack2";

	public const string IAP_15000_COINS = "com.belronex.cookingstarchef.coinpack3";

	public const string IAP_30000_COINS = "com.belronex.cookingstarchef.coinpack4";

	public const string IAP_50000_COINS = "com.belronex.cookingstarchef.coinpack5";

	public const string IAP_100000_COINS = "com.belronex.cookingstarchef.coinpack6";

	public const string IAP_10_GEMS = "com.belronex.cookingstarchef.gempack1";

	public const string IAP_35_GEMS = "com.belronex.cookingstarchef.gempack2";

	public const string IAP_125_GEMS = "com.belronex.cookingstarchef.gempack3";

	public const string IAP_300_GEMS = "com.belronex.cookingstarchef.gempack4";

	public const string IAP_1000_GEMS = "com.belronex.cookingstarchef.gempack5";

	public const string IAP_2500_GEMS = "com.belronex.cookingstarchef.gempack6";

	public const string IAP_BONUS = "com.belronex.cookingstarchef.packx2";

	public const string IAP_STARTERPARK = "com.belronex.cookingstarchef.starterpark";

	public const string IAP_STARTERPARK_SALESOFF = "com.belronex.cookingstarchef.starterparksaleoff";

	public const string IAP_CHEF_COMBO_PACK = "com.belronex.cheffevercombopack";

	public const string IAP_SPECIAL_OFFER = "com.belronex.specialoffer";

	public const string IAP_SPECIAL_OFFER_SALEOFF = "com.belronex.specialoffersaleoff";

	public const string URL_UPDATE = "https://play.google.com/store/apps/details?id=com.belronex.CookingStarChef";

	/// <summary>
	/// PlayerPrefs key: when it holds the path to an existing file, ConnectDB opens that database
	/// instead of the default copy.
	/// </summary>
	public const string PATH_DATABASE = "PATH_DATABASE";

	public const string PATH_DATABASEController = "PATH_DATABASEController";

	public const string KEY_VERSION_CODE = "Version";

	public const string KEY_FORCE_UPDATE = "ForceUpdate";

	public const string KEY_INDEX_GAME_LOST = "indextGameLost";

	public const string KEY_INDEX_GAME_WIN = "IndextGameWin";

	public const string KEY_PLIST_ON = "ON";

	public const string KEY_PLIST_OFF = "OFF";

	public const string KEY_ALREADY_RATE_GAME = "isAlreadyRateGame";

	public const string custom_popup_name = "custom_popup_name";

	public const string custom_popup_text = "custom_popup_text";

	public const string custom_popup_url = "custom_popup_url";

	public const string custom_popup_canShow = "CanshowCustomPopup";

	public const string showCustomPopUp = "ShowCustomPopUp";

	public const string showCustomPopUpInday = "ShowCustomPopUpInday";

	public const string KEY_CONTENT_PLIST = "KEY_CONTENT_PLIST";

	public const string KEY_CONTENT_XML = "KEY_CONTENT_XML";

	public const string KEY_ADS_SHOW = "AdsShowEvery";

	public const string KEY_SP_SHOW = "SPShowEvery";

	public const string KEY_SBR_SHOW = "SBRShowEvery";

	public const string KEY_Number_Open_GameMenu = "NumberOpenGame";

	public const string TestMode_PN = "TestMode_PN";

	public const string rateCounter1 = "rateCounter1";

	public const string rateCounter2 = "rateCounter2";

	public const string CanRate_ = "CanRate_";

	public const string RateSystem = "RateSystem";

	public const string rateTextStand = "rateTextStand";

	public const string rateText = "rateText";

	public const string AdsOnPause = "AdsOnPause";

	public const string AdsOnMenu = "AdsOnMenu";

	public const string numberGemReward = "numberGemReward";

	public const string numberCoinReward = "numberCoinReward";

	public const string disAbleTimeHeart = "disAbleTimeHeart";

	public const string timeCountedHeart = "timeCountHeart";

	public const string CongratualationText = "CongratualationText";

	public const string numberGemRewardCongRat = "numberGemRewardCongRat";

	public const string numberCoinRewardCongRat = "numberCoinRewardCongRat";

	public const string highScore = "highScoreLevel";

	public const string isLoginFB = "isLoginFB";

	public const string isLikeFB = "isLikeFB";

	public const string isReward5GemFB = "isReward5GemFB";

	public const int number_top_FB_leaderbroad = 3;

	public const string addHeartFisrtTime = "addHeartFisrtTime";

	public const string pushOneSignal = "pushOneSignal";

	public const string score_level_1 = "score_level_1";

	public static bool HeatChoo = false;

	public static bool GemChoo = false;

	public static bool whenNoheart = false;

	public const float _timeAds = 5f;

	public static bool watchAds1 = false;

	public static bool watchAds = false;

	public static bool watchAds3 = false;

	public const float _timeAdsForHeart = 30f;

	/// <summary>
	/// Static and writable, but GetHeart and AddHeart reset it to 5 on every call, so a value set
	/// elsewhere does not survive those calls.
	/// </summary>
	public static int maxHeart = 5;

	public static bool internetAvailable = true;

	public static bool CloseGameobject = false;

	public static bool ClosePupupRewardAdsFreeMenu = false;

	public static bool isGemReward = false;

	public static bool isHeartReward = false;

	public static int totallMissionDone = 0;

	public static bool Earn1GemVideo = false;

	public static bool ClosePopupEarn1GemVideo = false;

	/// <summary>
	/// Defaults to 0 when the key is unset. The same key is written with PlayerPrefs.SetInt in
	/// AddCoin and TruCoin.
	/// </summary>
	public static int GetCoin()
	{
		return PlayerPrefsX.GetInt("PlayerCoins", 0);
	}

	public static int GetGem()
	{
		return PlayerPrefsX.GetInt("PlayerGems1", 0);
	}

	/// <summary>
	/// Defaults to 5 for a new player. A stored negative value is reset to 0 and written back. A
	/// value above maxHeart is capped only in the returned number and stays stored. For example,
	/// stored 7 returns 5, and stored -2 returns 0 and stores 0.
	/// </summary>
	public static int GetHeart()
	{
		GameConstan.maxHeart = 5;
		int @int = PlayerPrefsX.GetInt("PlayerHeart", 5);
		bool flag = @int < 0;
		if (flag)
		{
			@int = 0;
			PlayerPrefs.SetInt("PlayerHeart", 0);
		}
		bool flag2 = @int > GameConstan.maxHeart;
		if (flag2)
		{
			@int = GameConstan.maxHeart;
		}
		return @int;
	}

	/// <summary>
	/// Adds number to the stored coins, so a negative number subtracts. For example, 120 coins plus
	/// 30 stores 150. Unless refresh is false, it then calls the refresh method on each UI
	/// singleton that exists; Unity's bool conversion skips singletons that are unassigned or
	/// destroyed.
	/// </summary>
	public static void AddCoin(int number, bool refresh = true)
	{
		int num = GameConstan.GetCoin() + number;
		PlayerPrefs.SetInt("PlayerCoins", num);
		bool flag = !refresh;
		if (!flag)
		{
			bool flag2 = TopBarMap.instance;
			if (flag2)
			{
				TopBarMap.instance.updateCoinGem();
			}
			bool flag3 = UIUpgradeHandle.Instance;
			if (flag3)
			{
				UIUpgradeHandle.Instance.OnRefreshData();
			}
			bool flag4 = UIUpgradeSeafood.Instance;
			if (flag4)
			{
				UIUpgradeSeafood.Instance.OnRefreshData();
			}
			bool flag5 = UIUpgradeSteakHouse.Instance;
			if (flag5)
			{
				UIUpgradeSteakHouse.Instance.OnRefreshData(false);
			}
		}
	}

	/// <summary>
	/// Subtracts from the stored coins and triggers no UI refresh, unlike AddCoin.
	/// </summary>
	public static void TruCoin(int number)
	{
		int num = GameConstan.GetCoin() - number;
		PlayerPrefs.SetInt("PlayerCoins", num);
	}

	/// <summary>
	/// Same flow as AddCoin, on the gem key, plus one more refresh that asks UICupcakeBtnHandle to
	/// re-check its upgrade state.
	/// </summary>
	public static void AddGem(int number, bool refresh = true)
	{
		int num = GameConstan.GetGem() + number;
		PlayerPrefs.SetInt("PlayerGems1", num);
		bool flag = !refresh;
		if (!flag)
		{
			bool flag2 = TopBarMap.instance;
			if (flag2)
			{
				TopBarMap.instance.updateCoinGem();
			}
			bool flag3 = UIUpgradeHandle.Instance;
			if (flag3)
			{
				UIUpgradeHandle.Instance.OnRefreshData();
			}
			bool flag4 = UIUpgradeSeafood.Instance;
			if (flag4)
			{
				UIUpgradeSeafood.Instance.OnRefreshData();
			}
			bool flag5 = UIUpgradeSteakHouse.Instance;
			if (flag5)
			{
				UIUpgradeSteakHouse.Instance.OnRefreshData(false);
			}
			bool flag6 = UICupcakeBtnHandle.Instance;
			if (flag6)
			{
				UICupcakeBtnHandle.Instance.checkUpgradeCupcake();
			}
		}
	}

	/// <summary>
	/// Starts from GetHeart's already clamped value, adds number and clamps the sum to 0..5 before
	/// storing. For example, 4 hearts plus 3 stores 5, and 1 heart minus 2 stores 0.
	/// </summary>
	public static void AddHeart(int number)
	{
		GameConstan.maxHeart = 5;
		int num = GameConstan.GetHeart() + number;
		bool flag = num > GameConstan.maxHeart;
		if (flag)
		{
			num = GameConstan.maxHeart;
		}
		bool flag2 = num <= 0;
		if (flag2)
		{
			num = 0;
		}
		bool flag3 = num < 6;
		if (flag3)
		{
			PlayerPrefs.SetInt("PlayerHeart", num);
		}
		else
		{
			PlayerPrefs.SetInt("PlayerHeart", 5);
		}
	}

	public static void SetCurrent_XP(int number)
	{
		PlayerPrefs.SetInt("CurrentXP", number);
	}

	/// <summary>
	/// Read-modify-write through GetCurrent_XP and SetCurrent_XP; no bound or level-up handling
	/// happens here.
	/// </summary>
	public static void AddCurrent_XP(int number)
	{
		int current_XP = GameConstan.GetCurrent_XP() + number;
		GameConstan.SetCurrent_XP(current_XP);
	}

	public static int GetCurrent_XP()
	{
		return PlayerPrefsX.GetInt("CurrentXP", 0);
	}

	/// <summary>
	/// Formats seconds as mm:ss, for example 125.4 gives "02:05". Minutes are floored and not
	/// wrapped, so 6000 seconds gives "100:00".
	/// </summary>
	public static string convertTime(float timeLeft)
	{
		string text = Mathf.Floor(timeLeft / 60f).ToString("00");
		string text2 = (timeLeft % 60f).ToString("00");
		return text + ":" + text2;
	}

	public static int GetNumberNotFire()
	{
		return PlayerPrefs.GetInt("BossterNofire", 0);
	}

	/// <summary>
	/// Booster counts are clamped at zero, so removing more than is held stores 0. For example, 1
	/// plus -3 stores 0.
	/// </summary>
	public static void AddNumberNotFire(int number)
	{
		int num = GameConstan.GetNumberNotFire() + number;
		bool flag = num < 0;
		if (flag)
		{
			num = 0;
		}
		PlayerPrefs.SetInt("BossterNofire", num);
	}

	public static int GetNumberDoubleCoin()
	{
		return PlayerPrefs.GetInt("BossterPrice", 0);
	}

	/// <summary>
	/// Same zero-clamped update as AddNumberNotFire, on its own key.
	/// </summary>
	public static void AddNumberDoubleCoin(int number)
	{
		int num = GameConstan.GetNumberDoubleCoin() + number;
		bool flag = num < 0;
		if (flag)
		{
			num = 0;
		}
		PlayerPrefs.SetInt("BossterPrice", num);
	}

	public static int GetNumberFastCook()
	{
		return PlayerPrefs.GetInt("BossterTimer", 0);
	}

	/// <summary>
	/// Same zero-clamped update as AddNumberNotFire, on its own key.
	/// </summary>
	public static void AddNumberFastCook(int number)
	{
		int num = GameConstan.GetNumberFastCook() + number;
		bool flag = num < 0;
		if (flag)
		{
			num = 0;
		}
		PlayerPrefs.SetInt("BossterTimer", num);
	}

	/// <summary>
	/// Uses the level string itself as the PlayerPrefs key and flushes to disk at once; getStar
	/// reads the same key with a default of 0.
	/// </summary>
	public static void isSaveStar(int star, string level)
	{
		PlayerPrefs.SetInt(level, star);
		PlayerPrefs.Save();
	}

	public static int getStar(string level)
	{
		return PlayerPrefs.GetInt(level, 0);
	}

	/// <summary>
	/// Stores ID under the key ID and flushes to disk immediately.
	/// </summary>
	public static void isSaveSomeThing(string ID)
	{
		PlayerPrefs.SetString(ID, ID);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Adds number to the stored count rather than replacing it. A change that would make the count
	/// negative is dropped entirely rather than clamped, so 2 plus -3 leaves 2.
	/// </summary>
	public static void setNumberMission(int number)
	{
		int numberMission = GameConstan.getNumberMission();
		int num = numberMission + number;
		bool flag = num >= 0;
		if (flag)
		{
			PlayerPrefs.SetInt("Text_mission_done", num);
			PlayerPrefs.Save();
		}
	}

	public static int getNumberMission()
	{
		return PlayerPrefs.GetInt("Text_mission_done", 0);
	}

	/// <summary>
	/// Defaults to language id 1 when nothing has been saved.
	/// </summary>
	public static int GetLanguage()
	{
		return PlayerPrefs.GetInt("Language", 1);
	}

	public static void saveLanguage(int idLanguage)
	{
		PlayerPrefs.SetInt("Language", idLanguage);
	}

	public static void watchRewardVideoAds(GameObject gObject)
	{
	}
}
