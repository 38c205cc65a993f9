/*
 * Shared static helpers for the restaurant game: PlayerPrefKey names the PlayerPrefs entries,
 * GameData reads and writes those entries for boost counts, the chosen character, bought
 * characters and the current level, GameSupportUI holds popup animation timings and small UI
 * helpers, and SceneName holds scene build indices. Nothing is cached in memory, so every GameData
 * getter reads PlayerPrefs again and sees the latest write. The three OnGetDelta methods depend on
 * TYPE_USE_BURGER holding one of the DELTA key names, which picks the single character bonus that
 * applies. UIChanceHandle uses the second-chance count and the scale and fade values defined here.
 */
using System.Collections.Generic;
using DG.Tweening;
using Facebook.Unity;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace GameSupport
{
    /// <summary>
    /// Data is saved under each constant's string value, not its name, and several values differ
    /// from their names (BOOST_GAMEPLAY_1 is stored as "BoostGameplay1"). Renaming a constant keeps
    /// saved data, but editing a string leaves data saved earlier under the old key.
    /// </summary>
    public class PlayerPrefKey
    {
        public const string BURGER_UPGRADE_PROGRESS = "BURGER_UPGRADE_PROGRESS";
        public const string SEAFOOD_UPGRADE_PROGRESS = "SEAFOOD_UPGRADE_PROGRESS";
        public const string STEAKHOUSE_UPGRADE_PROGRESS = "STEAKHOUSE_UPGRADE_PROGRESS";
        public const string BURGER_REWARD_UPGRADE_1 = "BURGER_REWARD_UPGRADE_1";
        public const string BURGER_REWARD_UPGRADE_2 = "BURGER_REWARD_UPGRADE_2";
        public const string BURGER_REWARD_UPGRADE_3 = "BURGER_REWARD_UPGRADE_3";
        public const string SEAFOOD_REWARD_UPGRADE_1 = "SEAFOOD_REWARD_UPGRADE_1";
        public const string SEAFOOD_REWARD_UPGRADE_2 = "SEAFOOD_REWARD_UPGRADE_2";
        public const string SEAFOOD_REWARD_UPGRADE_3 = "SEAFOOD_REWARD_UPGRADE_3";
        public const string STEAKHOUSE_REWARD_UPGRADE_1 = "STEAKHOUSE_REWARD_UPGRADE_1";
        public const string STEAKHOUSE_REWARD_UPGRADE_2 = "STEAKHOUSE_REWARD_UPGRADE_2";
        public const string STEAKHOUSE_REWARD_UPGRADE_3 = "STEAKHOUSE_REWARD_UPGRADE_3";
        public const string IS_BOUGHT_CHARACTER_BURGER = "IS_BOUGHT_CHARACTER_BURGER";
        public const string USE_CHARACTER_BURGER = "USE_CHARACTER_BURGER";
        public const string INSTRUCTION_DISH_TUTORIAL = "INSTRUCTION_DISH_TUTORIAL";
        public const string UNLOCK_CUPCAKE_MAP = "UNLOCK_CUPCAKE_MAP";
        public const string UNLOCK_CUPCAKE_GAMEPLAY = "UNLOCK_CUPCAKE_GAMEPLAY";
        public const string TIME_PLAY = "TIME_PLAY";
        public const string BOOST_CHANCE_QUANTITY = "BOOST_CHANCE_QUANTITY";
        /// <summary>
        /// These three DELTA names are used twice: each is the key of a stored float bonus, and
        /// each is also a value that TYPE_USE_BURGER may hold to say which bonus is active.
        /// </summary>
        public const string DELTA_SPEED_CHARACTER_BURGER = "DELTA_SPEED_CHARACTER_BURGER";
        public const string DELTA_CUSTOMER_PATIENCE_BURGER = "DELTA_CUSTOMER_PATIENCE_BURGER";
        public const string DELTA_TIPS_BURGER = "DELTA_TIPS_BURGER";
        public const string TYPE_USE_BURGER = "TYPE_USE_BURGER";

        public const string COUNT_DOWN_TIMER = "COUNT_DOWN_TIMER";
        public const string COUNT_DOWN_TIMER_STARTERPACK = "COUNT_DOWN_TIMER_STARTERPACK";
        public const string COUNT_DOWN_TIMER_SPECIAL_OFFER = "COUNT_DOWN_TIMER_SPECIAL_OFFER";

        public const string SCROLL_MAP = "SCROLL_MAP";

        public const string USER_FACEBOOK_EMAIL = "USER_FACEBOOK_EMAIL";

        /// <summary>
        /// Keys behind the boost count properties in GameData; a key that was never written reads
        /// as DEFAULT_BOOST_QUANTITY.
        /// </summary>
        public const string BOOST_GAMEPLAY_1 = "BoostGameplay1";
        public const string BOOST_GAMEPLAY_2 = "BoostGameplay2";
        public const string BOOST_GAMEPLAY_3 = "BoostGameplay3";
        public const string BOOST_NEED_MORE_CUS = "BoosterCustomer";
        public const string BOOST_NEED_MORE_TIME = "Booster30s";
        public const string BOOST_NOFIRE = "BossterNofire";
        public const string BOOST_TIMER = "BossterTimer";
        public const string BOOST_PRICE = "BossterPrice";

        public const string BUY_SPECIAL_OFFER = "BUY_SPECIAL_OFFER";
        public const string Machine_Votka_Up = "Machine_Votka_Up";
        public const string Pan_Meat_Up = "Pan_Meat_Up";
        public const string Pan_Chicken_Up = "Pan_Chicken_Up";
        public const string Pot_Soup_Up = "Pot_Soup_Up";
        public const string Bittet_Up = "Bittet_Up";
        public const string Mangtay_Up = "Mangtay_Up";
        public const string Bap_Up = "Bap_Up";
        public const string SotBittet_Up = "SotBittet_Up";
        public const string Duiga_Up = "Duiga_Up";
        public const string Khoaitay_Up = "Khoaitay_Up";
        public const string Rauga_Up = "Rauga_Up";
        public const string Tuongot_Up = "Tuongot_Up";
        public const string Votka_Up = "Votka_Up";
    }

    /// <summary>
    /// Static front over PlayerPrefs with no fields of its own, plus level and upgrade constants.
    /// </summary>
    public class GameData
    {
        #region Const Var
        public static int REWARD_UPGRADE_1 = 10;
        public static int REWARD_UPGRADE_2 = 20;
        public static int REWARD_UPGRADE_3 = 30;
        public static int TOTAL_LEVEL_BURGER = 40;
        public static int TOTAL_LEVEL_SEAFOOD = 40;

        /// <summary>
        /// Every boost getter returns this when its key is missing, so a fresh install starts with
        /// 3 of each boost. After 0 is written, 0 is stored and the default no longer applies.
        /// </summary>
        public const int DEFAULT_BOOST_QUANTITY = 3;

        public const int TOTAL_LEVEL_RES_1 = 40;
        public const int TOTAL_LEVEL_RES_2 = 40;

        public const int MAX_UPGRADE_BUGER = 26;
        public const int MAX_UPGRADE_SEAFOOD = 22;
        public const int MAX_UPGRADE_STEAKHOUSE = 26;

        public const int ID_BURGER_RESTAURANT = 1;
        public const int ID_SEAFOOD_RESTAURANT = 2;

        public static string userFacebookEmail
        {
            get
            {
                return PlayerPrefs.GetString(PlayerPrefKey.USER_FACEBOOK_EMAIL);
            }
            set
            {
                PlayerPrefs.SetString(PlayerPrefKey.USER_FACEBOOK_EMAIL, value);
            }
        }

        /// <summary>
        /// The getter only checks whether the key exists; the stored number is never read.
        /// </summary>
        public static bool isSubscriber
        {
            get { return PlayerPrefs.HasKey("isSubscriber"); }
            set { PlayerPrefs.SetInt("isSubscriber", 1); }
        }


        #endregion

        #region boost 1:Speed charactor
        /// <summary>
        /// Like each boost property below, this reads and writes PlayerPrefs directly without
        /// calling Save, so a new count is written to disk only when PlayerPrefs is next flushed.
        /// </summary>
        public static int boostShoeSpeed
        {
            get
            {
                return PlayerPrefs.GetInt(PlayerPrefKey.BOOST_GAMEPLAY_1, DEFAULT_BOOST_QUANTITY);
            }
            set
            {
                PlayerPrefs.SetInt(PlayerPrefKey.BOOST_GAMEPLAY_1, value);
            }
        }
        #endregion
        #region boost 2:Max customer patience
        public static int boostPatience
        {
            get
            {
                return PlayerPrefs.GetInt(PlayerPrefKey.BOOST_GAMEPLAY_2, DEFAULT_BOOST_QUANTITY);
            }
            set
            {
                PlayerPrefs.SetInt(PlayerPrefKey.BOOST_GAMEPLAY_2, value);
            }
        }
        #endregion
        #region boost3:speed cook food 
        public static int boostFastCook
        {
            get
            {
                return PlayerPrefs.GetInt(PlayerPrefKey.BOOST_GAMEPLAY_3, DEFAULT_BOOST_QUANTITY);
            }
            set
            {
                PlayerPrefs.SetInt(PlayerPrefKey.BOOST_GAMEPLAY_3, value);
            }
        }
        #endregion
        #region boost4:More Customer & NoCusleave
        public static int boostNeedMoreCus
        {
            get
            {
                return PlayerPrefs.GetInt(PlayerPrefKey.BOOST_NEED_MORE_CUS, DEFAULT_BOOST_QUANTITY);
            }
            set
            {
                PlayerPrefs.SetInt(PlayerPrefKey.BOOST_NEED_MORE_CUS, value);
            }
        }
        #endregion
        #region boost5:More Time & noburn && norecycle
        public static int boostNeedMoreTime
        {
            get
            {
                return PlayerPrefs.GetInt(PlayerPrefKey.BOOST_NEED_MORE_TIME, DEFAULT_BOOST_QUANTITY);
            }
            set
            {
                PlayerPrefs.SetInt(PlayerPrefKey.BOOST_NEED_MORE_TIME, value);
            }
        }
        #endregion
        #region boost second chance
        /// <summary>
        /// UIChanceHandle lowers this count by one when a stored chance is used and sets it to 2 on
        /// the larger gem purchase.
        /// </summary>
        public static int boost2ndChance
        {
            get
            {
                return PlayerPrefs.GetInt(PlayerPrefKey.BOOST_CHANCE_QUANTITY, DEFAULT_BOOST_QUANTITY);
            }
            set
            {
                PlayerPrefs.SetInt(PlayerPrefKey.BOOST_CHANCE_QUANTITY, value);
            }
        }
        #endregion
        #region boost6:No fire
        public static int boostNoFire
        {
            get
            {
                return PlayerPrefs.GetInt(PlayerPrefKey.BOOST_NOFIRE, DEFAULT_BOOST_QUANTITY);
            }
            set
            {
                PlayerPrefs.SetInt(PlayerPrefKey.BOOST_NOFIRE, value);
            }
        }
        #endregion
        #region boost7:No Timer
        public static int boostTimer
        {
            get
            {
                return PlayerPrefs.GetInt(PlayerPrefKey.BOOST_TIMER, DEFAULT_BOOST_QUANTITY);
            }
            set
            {
                PlayerPrefs.SetInt(PlayerPrefKey.BOOST_TIMER, value);
            }
        }
        #endregion
        #region boost8:No Price
        public static int boostPrice
        {
            get
            {
                return PlayerPrefs.GetInt(PlayerPrefKey.BOOST_PRICE, DEFAULT_BOOST_QUANTITY);
            }
            set
            {
                PlayerPrefs.SetInt(PlayerPrefKey.BOOST_PRICE, value);
            }
        }
        #endregion

        /// <summary>
        /// A character counts as owned if a key exists made by appending the id, e.g. id 2 checks
        /// "IS_BOUGHT_CHARACTER_BURGER2"; the stored value is ignored.
        /// </summary>
        public static bool IsBoughtCharacter(int id)
        {
            return PlayerPrefs.HasKey(PlayerPrefKey.IS_BOUGHT_CHARACTER_BURGER + id);
        }
        public static int OnGetUseCharacter()
        {
            if (PlayerPrefs.HasKey(PlayerPrefKey.USE_CHARACTER_BURGER))
            {
                int id = PlayerPrefs.GetInt(PlayerPrefKey.USE_CHARACTER_BURGER, 1) - 12;
                return id;
            }
            else
            {
                // When no choice was ever saved, character 1 is used.
                return 1;
            }
        }

        /// <summary>
        /// Extra walk time applies only when the speed bonus is the selected type: with
        /// TimeWalkChar 2 and a stored percent of 20, the result is 2 * (20 / 100) = 0.4. Any other
        /// selection, or none, gives 0.
        /// </summary>
        public static float OnGetDeltaSpeed()
        {
            string strType = PlayerPrefs.GetString(PlayerPrefKey.TYPE_USE_BURGER);

            switch (strType)
            {
                case PlayerPrefKey.DELTA_SPEED_CHARACTER_BURGER:
                    return Common.TimeWalkChar * (PlayerPrefs.GetFloat(PlayerPrefKey.DELTA_SPEED_CHARACTER_BURGER, 0) / 100);

                default:
                    return 0f;

            }
        }

        /// <summary>
        /// Same pattern, scaled from GameSetting.TIME_CUS: a stored 50 with TIME_CUS 30 gives 15.
        /// It is 0 unless the patience bonus is selected.
        /// </summary>
        public static float OnGetDeltaTimeWait()
        {
            string strType = PlayerPrefs.GetString(PlayerPrefKey.TYPE_USE_BURGER);

            switch (strType)
            {
                case PlayerPrefKey.DELTA_CUSTOMER_PATIENCE_BURGER:
                    return GameSetting.TIME_CUS * (PlayerPrefs.GetFloat(PlayerPrefKey.DELTA_CUSTOMER_PATIENCE_BURGER, 0) / 100);

                default:
                    return 0f;
            }
        }

        /// <summary>
        /// Unlike the other two bonuses, the stored value is returned as is, without a percentage
        /// scale.
        /// </summary>
        public static float OnGetDeltaTipCombo()
        {
            string strType = PlayerPrefs.GetString(PlayerPrefKey.TYPE_USE_BURGER);

            switch (strType)
            {
                case PlayerPrefKey.DELTA_TIPS_BURGER:
                    return PlayerPrefs.GetFloat(PlayerPrefKey.DELTA_TIPS_BURGER, 0);

                default:
                    return 0f;

            }
        }

        public static void OnSetUseCharacter(int id)
        {
            PlayerPrefs.SetInt(PlayerPrefKey.USE_CHARACTER_BURGER, id);
        }

        /// <summary>
        /// The only write in this file followed by PlayerPrefs.Save, so a purchase goes to disk at
        /// once instead of on a later flush.
        /// </summary>
        public static void OnSaveBoughtCharacter(int id)
        {
            PlayerPrefs.SetInt(PlayerPrefKey.IS_BOUGHT_CHARACTER_BURGER + id, 1);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Reads "Levels" (1 when unset) and caps it at TOTAL_LEVEL_RESTAURANT: a stored 150
        /// returns 120, a stored 37 returns 37. There is no lower bound, so 0 or a negative value
        /// passes through.
        /// </summary>
        public static int OnGetLevel()
        {
            int level = PlayerPrefs.GetInt("Levels", 1);
            if (level <= TOTAL_LEVEL_RESTAURANT)
            {
                return level;
            }
            else
            {
                return TOTAL_LEVEL_RESTAURANT;
            }
        }


        public const string URL_MORE_GAME_1 = "http://links.example/more-games";
        public const string URL_LINK_APP_STORE = "http://links.example/app-store";
        public const string URL_SUBCRIBE = "https://mail.example/support";
        public const float TIME_HOLD_DELAY = 0.5f;
        public const int TOTAL_LEVEL_RESTAURANT = 120;
    }

    /// <summary>
    /// Animation timings and UI helpers shared by popups; UIChanceHandle's show and hide tweens
    /// read these values.
    /// </summary>
    public class GameSupportUI
    {
        public static float timeLoadFade = 2f;
        public static float timeLoadFill = 2f;
        public static float timeStart = 0.5f;
        public static float timeStart2 = 0.2f;
        public static float timeClose = 0.1f;
        public static float timeFade = 0.4f;
        public static float fadeAmount = 0.5f;
        /// <summary>
        /// Opening grows the popup past full size to startScale, then settles it on realScale.
        /// Closing shrinks it to endScale before it is deactivated.
        /// </summary>
        public static Vector3 endScale = new Vector3(0.7f, 0.7f, 0.7f);
        public static Vector3 startScale = new Vector3(1.02f, 1.02f, 1.02f);
        public static Vector3 realScale = new Vector3(1f, 1f, 1f);
        /// <summary>
        /// Logs a Facebook app event with valueToSum 1 and one parameter keyed by the event name
        /// itself, so OnLogEvent("win", 5) sends "win" with {"win": 5}.
        /// </summary>
        public static void OnLogEvent(string eventName, int data)
        {
            System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
            parameters[eventName] = data;
            FB.LogAppEvent(eventName, 1, parameters);
        }

        /// <summary>
        /// Only the alpha changes and the RGB values are kept: 0 makes the image fully transparent,
        /// 1 fully opaque.
        /// </summary>
        public static void OnSetAlphaImage(Image img, int alpha = 0)
        {
            Color color = img.color;
            color.a = alpha;
            img.color = color;
        }
        public static void OnSetAlphaText(Text txt, int alpha = 0)
        {
            Color color = txt.color;
            color.a = alpha;
            txt.color = color;
        }
        /// <summary>
        /// Any screen whose width divided by height is at most 1.4 counts as tablet-shaped:
        /// 2048x1536 gives 1.33 (true), 1920x1080 gives 1.78 (false). Portrait screens have a ratio
        /// below 1, so they also return true.
        /// </summary>
        public static bool OnCheckIPADDevice()
        {
            Debug.Log("GameSupport OnCheckIPADDevice begin ");

            int height = Screen.height;
            int width = Screen.width;
            float value = (float)width / height;

            Debug.Log("GameSupport OnCheckIPADDevice end ");

            if (value <= 1.4f)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public static bool OnGetNetworkStatus()
        {
            return Connectivity.HasInternet();

        }

        /// <summary>
        /// Count Effect A->B
        /// </summary>
        /// <param name="countFrom">Count from</param>
        /// <param name="countTo">Count to</param>
        /// <param name="timeCount">Time count</param>
        /// <param name="txtCount">Text Object count</param>
        /// <param name="strAdd">Content add</param>
        /// <param name="callBack">CallBack</param>
        public static void OnPlayCountEffect(int countFrom, int countTo, float timeCount, Text txtCount, string strAdd = "", System.Action callBack = null)
        {
            // This local is captured by both lambdas, and DOTween moves it as an int from
            // countFrom to countTo over timeCount. SetUpdate(true) runs the tween on unscaled
            // time, so it keeps counting while Time.timeScale is 0. On each update the text
            // becomes prefix plus number, e.g. "+" and 40 give "+40".
            int counNum = countFrom;
            DOTween.To(() => counNum, x => counNum = x, countTo, timeCount)
                .SetUpdate(true)
                .OnUpdate(() =>
                {
                    txtCount.text = strAdd + counNum;
                })
                .OnComplete(() =>
                {
                    // The callback runs only once the full count has finished.
                    if (callBack != null)
                    {
                        callBack();
                    }
                });
        }

        /// <summary>
        /// Adds a PointerClick entry that calls callBack, but only if the trigger has no
        /// PointerClick entry yet. If one exists the method returns early, so a second call with a
        /// different callback leaves the first one in place.
        /// </summary>
        public static void OnInitButton(EventTrigger trigger, UnityAction callBack)
        {
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerClick;
            entry.callback.AddListener((data) =>
            {
                callBack();
            });
            if (trigger.triggers.Count > 0)
            {
                foreach (var item in trigger.triggers)
                {
                    if (item.eventID == entry.eventID)
                    {
                        return;
                    }
                }
            }
            trigger.triggers.Add(entry);
        }
    }

    /// <summary>
    /// Scene build indices, used when a scene is loaded by number.
    /// </summary>
    public class SceneName
    {
        public const int DOWNLOAD_DATA = 0;
        public const int SCENE_MAP = 2;
        public const int BURGER_MAP = 6;
        public const int SEAFOOD_MAP = 3;
        public const int BURGER_GAMEPLAY = 3;
        public const int SEAFOOD_GAMEPLAY = 4;
        public const int MAIN_MENU_IPAD = 5;
        public const int BURGER_GAMEPLAY_IPAD = 6;

    }
}
