/*
 * Drives the map screen's daily login bonus, its starter-pack and special-offer popups, and a
 * network-status icon, using PlayerPrefs keys as the only state kept between sessions.
 * ShowDailyBonus compares the stored "TimeLogin" date with today and chooses which day of a
 * seven-day run the DailyBonus component should display. It runs when the app resumes and when
 * onCheckShowDailyBonus finds the "ShowDaily" key. Once a day has passed, no bonus is picked; a
 * pending "Starterpark" flag then opens OnShowStarterPack instead. A repeating timer started in
 * Start keeps imgNetwork in step with connectivity.
 */
using GameSupport;
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MapController : MonoBehaviour
{
    public Text textMission;
   
    public Image imgNetwork;
    public GameObject levelScreen;
    public GameObject _loadinfo;
    /// <summary>
    /// Set again in OnEnable, so it points at whichever MapController was enabled most recently.
    /// </summary>
    public static MapController instance;
    public GameObject starterpark;

    AsyncOperation async;
    public DailyBonus _dailyBonus;
    public GameObject popupWatchAds;
    /// <summary>
    /// Interval in seconds between network icon refreshes; Start reads it only once, so changing it
    /// later has no effect.
    /// </summary>
    float timeRefreshNetwork = 30f;

    void OnEnable()
    {
        instance = this;
        async = null;
    }


    /// <summary>
    /// Runs only when the app resumes, not when it pauses, and only if the watch-ads popup is
    /// hidden, so the bonus never covers it. A player with no stored login date gets nothing here.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (!popupWatchAds.activeSelf)
        {
            if (!isPause)
            {
                if (PlayerPrefs.HasKey("TimeLogin"))
                {
                    DateTime date = DateTime.Parse(PlayerPrefs.GetString("TimeLogin"));
                    DateTime today = DateTime.Now;

                    TimeSpan span = today - date;

                    ShowDailyBonus();
                }
            }
        }



    }

    // Use this for initialization
    void Start()
    {
        // The first refresh happens immediately, then one every 30 seconds while this component is
        // active.
        InvokeRepeating("OnRefreshNetworkState", 0f, timeRefreshNetwork);
    }

    public void onCheckShowDailyBonus()
    {
        if (PlayerPrefs.HasKey("ShowDaily"))
        {
            ShowDailyBonus();

        }
    }

    public void ShowDailyBonus()
    {
        // No login date has ever been stored, so the run starts at day 1.
        if (!PlayerPrefs.HasKey("TimeLogin"))
        {
            _dailyBonus.gameObject.SetActive(true);
            _dailyBonus.CurDay = 1;
            _dailyBonus.ShowDailyBonus();

        }

        else
        {
            DateTime date = DateTime.Parse(PlayerPrefs.GetString("TimeLogin"));
            DateTime today = DateTime.Now;
            // Counts calendar days rather than elapsed hours: a login at 23:00 and a check at
            // 01:00 the next day gives 1.
            int day = (today.Date - date.Date).Days;
            TimeSpan span = today - date;

            // For each gap n from 2 to 6, a stored DailyBonus below n resets the count to 0 and
            // restarts at day 1; otherwise, if it is below n + 1, day n + 1 is shown. For example,
            // gap 3 with DailyBonus 3 shows day 4, while DailyBonus 2 restarts at day 1.
            if (day == 1)
            {
                if (PlayerPrefsX.GetInt("DailyBonus", 1) < 2)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 2;
                    _dailyBonus.ShowDailyBonus();
                }

            }
            else if (day == 2)
            {
                // A missing "DailyBonus" key reads as 0 here, so it takes the restart branch.
                if (PlayerPrefs.GetInt("DailyBonus") < 2)
                {
                    PlayerPrefs.SetInt("DailyBonus", 0);
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 1;
                    _dailyBonus.ShowDailyBonus();
                }
                else if (PlayerPrefs.GetInt("DailyBonus") < 3)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 3;
                    _dailyBonus.ShowDailyBonus();
                }



            }
            else if (day == 3)
            {

                if (PlayerPrefs.GetInt("DailyBonus") < 3)
                {
                    PlayerPrefs.SetInt("DailyBonus", 0);
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 1;
                    _dailyBonus.ShowDailyBonus();
                }
                else if (PlayerPrefs.GetInt("DailyBonus") < 4)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 4;
                    _dailyBonus.ShowDailyBonus();
                }



            }
            else if (day == 4)
            {

                if (PlayerPrefs.GetInt("DailyBonus") < 4)
                {
                    PlayerPrefs.SetInt("DailyBonus", 0);
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 1;
                    _dailyBonus.ShowDailyBonus();
                }
                else if (PlayerPrefs.GetInt("DailyBonus") < 5)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 5;
                    _dailyBonus.ShowDailyBonus();
                }

            }
            else if (day == 5)
            {

                if (PlayerPrefs.GetInt("DailyBonus") < 5)
                {
                    PlayerPrefs.SetInt("DailyBonus", 0);
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 1;
                    _dailyBonus.ShowDailyBonus();
                }
                else if (PlayerPrefs.GetInt("DailyBonus") < 6)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 6;
                    _dailyBonus.ShowDailyBonus();
                }

            }
            else if (day == 6)
            {
                if (PlayerPrefs.GetInt("DailyBonus") < 6)
                {
                    PlayerPrefs.SetInt("DailyBonus", 0);
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 1;
                    _dailyBonus.ShowDailyBonus();
                }
                else if (PlayerPrefs.GetInt("DailyBonus") < 7)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 7;
                    _dailyBonus.ShowDailyBonus();
                }

            }
            else if (day > 6)
            {
                // After a gap of seven or more days the login date is removed and the run starts
                // again from day 1.
                PlayerPrefs.DeleteKey("TimeLogin");
                _dailyBonus.gameObject.SetActive(true);
 
                    _dailyBonus.CurDay = 1;
                    _dailyBonus.ShowDailyBonus();
              
            }

            else if (PlayerPrefs.HasKey("Starterpark"))
            {
                // Reached only when the gap is zero or negative, meaning the bonus has already
                // been handled today.
                OnShowStarterPack();
            }


        }
    }

    public void OnShowStarterPack()
    {
        // With no internet, this returns before the "Starterpark" flag is deleted, so the popup
        // can still appear on a later call.
        if (!Connectivity.HasInternet())
        {
            return;
        }
        // If the starter pack has not been bought, it is shown; the special offer appears only
        // after that purchase and only if the offer itself hasn't been bought.
        if (!PlayerPrefs.HasKey("BuyStaterPack"))
        {
                starterpark.SetActive(true);
        }
        else
        {
            if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
            {
                UIMapHandle.Instance.OnShowSpecialOffer();
            }

        }
        // Clearing the flag means each flagged request leads to at most one popup.
        PlayerPrefs.DeleteKey("Starterpark");

    }

    void OnRefreshNetworkState()
    {
        if (Connectivity.HasInternet())
        {
            imgNetwork.sprite = ResoureMapHandle.Instance.spriteNetWorkOn;
        }
        else
        {
            imgNetwork.sprite = ResoureMapHandle.Instance.spriteNetworkOff;
        }
    }
}
