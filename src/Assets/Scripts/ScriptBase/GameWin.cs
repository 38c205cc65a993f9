/*
 * Drives the level-complete panel: when enabled it rates the finished level with one to three
 * stars, saves progress and best results to PlayerPrefs, then plays a timed reveal of coin totals,
 * tips and combo before showing the next, watch and lucky-box buttons. The reveal is one chain of
 * callbacks: a LeanTween delayed call starts the total count, Invoke schedules the tips pulse and
 * a sound, the tips tween hands off to the combo tween, and that ends in onCompletedAnim3, which
 * unlocks the buttons. Pressing next pays out the coins and walks a fallback chain of popups
 * (rate, starter pack or special offer, upgrade) that ends in a scene load if none applies. State
 * is shared through static GameSetting fields and PlayerPrefs keys that other screens also read
 * and write.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System.Linq;
using Facebook.Unity;
using Mono.Data.Sqlite;
using DG.Tweening;

public class GameWin : MonoBehaviour
{
    /// <summary>
    /// Reassigned on every OnEnable, so it points at whichever panel was enabled most recently.
    /// </summary>
    public static GameWin Instance { get; private set; }
    [SerializeField] Image imgBlack;
    [SerializeField] Text
        txtCoins,
        txtTip,
        txtTotal,
        txtCombo;
    public GameObject particalStar,
        character,
        littleStar,
        ObjEarn,
        ObjTip,
        ObjTotal,
        btnNext,
        btnWatch;

    string path = string.Empty;
    private int i;
    private int star;
    private int score;
    private int numberScore;
    private int tip;
    private int total;
    private int hightScore;
    public Mono.Data.Sqlite.SqliteConnection _conn = null;
    public Mono.Data.Sqlite.SqliteCommand _cmd = null;
    public Mono.Data.Sqlite.SqliteDataReader _reader = null;

    int CountClick;
    public ControlStar starEffect;

    /// <summary>
    /// Copy of GameSetting.Current_Coins taken when the win is processed; reset to zero at the
    /// start of each OnEnable before being set.
    /// </summary>
    int CurrentCoins_Temp = 0;

    public GameObject Tips, Combos;


    #region luckybox
    public UnityEngine.UI.Image btnLuckybox;
    public GameObject starBox1;
    public GameObject starBox2;
    public GameObject starBox3;
    /// <summary>
    /// Which reward box was opened last: ShowLuckyBox sets 1 and ShowRewardVideo sets 2. Static, so
    /// other scripts can read it after the panel is gone.
    /// </summary>
    public static int checkTypeBox = 0;
    public Sprite luckyBoxOn;
    public Sprite luckyBoxOff;
    /// <summary>
    /// True when this win's star count beats the stored record for the level. It must be computed
    /// before the record is overwritten further down OnEnable.
    /// </summary>
    bool checkOpenBox = false;
    /// <summary>
    /// True only on a three-star win of a level that had no star record yet. onCompletedAnim3 reads
    /// it to decide whether to open the level-1 tutorial step.
    /// </summary>
    bool checkShowTus = false;

    public GameObject popupRewardVideo;
    public GameObject popupLuckyBox;
    public GameObject popupLuckyBox1;
    public GameObject prefabNoInternetConnect;
    public GameObject canvas;
    /// <summary>
    /// Set to true by either box-opening method. It is static, so the value outlives this panel.
    /// </summary>
    public static bool isReward;

    #endregion


    private void HideComplete()
    {
        gameObject.SetActive(false);
    }

    public void HideGamewin()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);

        // SetUpdate(true) runs the tween on unscaled time, so the panel still closes while
        // Time.timeScale is 0. The object is deactivated only after the shrink finishes, which in
        // turn fires OnDisable and cancels any pending delayed call.
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }

    public void ShowGamewin()
    {
        AudioManage.instance.PlaySoundSlide();

        // Position and scale are reset to zero and the overlay alpha to 0 so that every opening
        // starts from the same state, even if a previous close tween was cut short.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        // Two-stage pop: an OutBack scale to startScale, then a settle to realScale while the
        // black overlay fades up to fadeAmount. All steps use unscaled time.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
                   {
                       transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                       imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
                   });
    }

    void set_activeBtn()
    {
        btnNext.SetActive(true);
    }

    void OnEnable()
    {
        // Instance is set first so that other scripts reached during the rest of this method
        // already see this panel.
        Instance = this;
        StopSoundClock();

        CurrentCoins_Temp = 0;
        // The interstitial for the level-complete slot is requested here so it can load while the
        // win animation plays.
        AdsController.instance.AdMobLoadInter(AdsController.AdLocation.LevelComplete);

        // The rate counter only advances while the player has never answered the rate prompt.
        // OnShowNextPopup shows the prompt when the counter exactly equals Rate_Num.
        if (!PlayerPrefs.HasKey("Rate"))
        {
            GameSetting._showRate++;
        }

        GameSetting._showSP++;
        // ScaleFrom jumps the character to five times its size and animates it back to its current
        // scale over one second.
        iTween.ScaleFrom(character, iTween.Hash(
                "scale", Vector3.one * 5f,
                "time", 1f
            ));

        // The stat that is graded depends on the level type: coins, hearts or gems. Below STAR2
        // gives 1 star, at or above STAR3 gives 3, anything between gives 2. For example, with
        // STAR2=100 and STAR3=200, 150 coins gives 2 stars and 200 gives 3. A level type not
        // listed leaves star unchanged, which is 0 on the first enable.
        switch (GameSetting.Type_Level)
        {
            #region Check Star win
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
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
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
                else if (GameSetting.Current_Heart >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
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
                else if (GameSetting.Current_Gems >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
                    star = 2;
                }
                break;
                #endregion
        }

        #region save hightScore
        // The per-level coin high score holds the maximum ever reached. The first win just writes
        // the value, and later wins overwrite it only when they beat it strictly.
        if (!PlayerPrefs.HasKey("HightScore_Level" + GameSetting.Num_Levels))
        {
            PlayerPrefs.SetInt("HightScore_Level" + GameSetting.Num_Levels, GameSetting.Current_Coins);
        }
        else if (GameSetting.Current_Coins > PlayerPrefs.GetInt("HightScore_Level" + GameSetting.Num_Levels))
        {
            PlayerPrefs.SetInt("HightScore_Level" + GameSetting.Num_Levels, GameSetting.Current_Coins);
        }
        #endregion

        #region save file win game
        CurrentCoins_Temp = GameSetting.Current_Coins;
        // The next level to unlock. For example, winning level 5 gives 6, which is stored under
        // "Levels" only when it exceeds the saved value (default 1). It is clamped to 140, so
        // winning level 140 or higher never stores more than 140.
        int CheckLevel = GameSetting.Num_Levels + 1;

        #region code moi
        // Both flags compare against the stored star record before it is updated below. This keeps
        // checkOpenBox meaning "new star record on this win" and checkShowTus meaning "first
        // three-star result".
        if (star > PlayerPrefsX.GetInt("numberStar" + GameSetting.Num_Levels, 1))
        {
            checkOpenBox = true;
        }

        if (star == 3 && !PlayerPrefs.HasKey("numberStar" + GameSetting.Num_Levels))
        {
            checkShowTus = true;
        }

        if (CheckLevel > PlayerPrefsX.GetInt("Levels", 1))
        {
            if (CheckLevel > 140)
            {
                CheckLevel = 140;
            }

            PlayerPrefs.SetInt("Levels", CheckLevel);

            // On a first-time clear, the star record is written when it is equal to or above the
            // previous value. This also covers levels that had no key yet, since the default read
            // is 1.
            if (star >= PlayerPrefsX.GetInt("numberStar" + GameSetting.Num_Levels, 1))
            {
                PlayerPrefs.SetInt("numberStar" + GameSetting.Num_Levels, star);
            }

            // The flag and the explicit Save are written only when a new level is unlocked.
            PlayerPrefsX.SetBool("openNewLevel", true);
            PlayerPrefs.Save();
        }
        else
        {
            // On a replay, the star record is updated only when the new result exceeds
            // GameSetting.STAR and is not below the stored value.
            if (star > GameSetting.STAR)
            {
                if (star >= PlayerPrefsX.GetInt("numberStar" + GameSetting.Num_Levels, 1))
                {
                    PlayerPrefs.SetInt("numberStar" + GameSetting.Num_Levels, star);
                }
            }
        }
        #endregion
        #endregion

        if (score > PlayerPrefsX.GetInt("highScoreLevel" + GameSetting.Num_Levels, 0))
        {
            PlayerPrefs.SetInt("highScoreLevel" + GameSetting.Num_Levels, score);
        }

        #region win box effect
        SoundGameWin();

        // The star effect is given the count before the delayed reveal starts. The reveal delay
        // grows with the star count: 0.25, 0.5 or 0.75 seconds.
        starEffect.numberStar = star;

        // One- and two-star wins, and three-star wins without a new record, increment
        // checkDoneOpenBox and disable the lucky box through KillBox. Only a three-star win that
        // sets a new record keeps the box live and switches it to the "on" sprite.
        if (star == 1)
        {
            GameSetting.checkDoneOpenBox++;
            starBox1.SetActive(true);
            KillBox();
            OnStarEffectGameWin(0.25f);
        }
        else if (star == 2)
        {
            GameSetting.checkDoneOpenBox++;
            starBox2.SetActive(true);
            KillBox();
            OnStarEffectGameWin(0.5f);
        }
        else if (star == 3)
        {
            starBox3.SetActive(true);

            if (checkOpenBox == true)
            {
                btnLuckybox.sprite = luckyBoxOn;
            }
            else
            {
                GameSetting.checkDoneOpenBox++;
                KillBox();
            }

            OnStarEffectGameWin(0.75f);
        }
        #endregion
    }

    void OnHideStarWin()
    {
        // Restaurant 1 keeps its star banner on GamePlay, while restaurants 2 and 3 keep it on
        // GameManage. Any other ID does nothing.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                Singleton<GamePlay>.Instance.starWin.SetActive(false);
                break;

            case 2:
            case 3:
                Singleton<GameManage>.Instance.starWin.SetActive(false);
                break;
        }
    }

    void OnInitUpgrade()
    {
        // Upgrade screens open only from level 5 on, and each restaurant ID has its own screen.
        if (GameSetting.Num_Levels >= 5)
        {
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    UIGamePlayHandle.Instance.onShowUpgradeBurger();
                    break;

                case 2:
                    UIGamePlayHandle.Instance.onShowUpgradeSeafood();
                    break;

                case 3:
                    UIGamePlayHandle.Instance.onShowUpgradeSteakhouse();
                    break;
            }
        }
    }

    void Start()
    {
        int CheckIndex = 0;
        // A lifetime count of level-complete panels. Start runs once per object, while OnEnable
        // runs on every show.
        CheckIndex = PlayerPrefs.GetInt("IndextGameWin") + 1;
        PlayerPrefs.SetInt("IndextGameWin", CheckIndex);
        PlayerPrefs.Save();

        Dictionary<string, object> parameters = new Dictionary<string, object>();
        // The event name and parameter key both include the version string, so each build version
        // reports under its own event.
        parameters["Win_level_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
        FB.LogAppEvent("Win_level_v" + GameSetting.strVersion, 1, parameters);

        if (GameSetting.Num_Levels == 120)
        {
            // The level-120 event is guarded by its own key, so it is logged once per install no
            // matter how often that level is won.
            if (!PlayerPrefs.HasKey("Win_level120"))
            {
                PlayerPrefs.SetInt("Win_level120", 1);
                Dictionary<string, object> parameters1 = new Dictionary<string, object>();
                parameters1["Win_level120"] = GameSetting.Num_Levels;
                FB.LogAppEvent("Win_level120", 1, parameters1);
            }
        }

        AnalyticsController.LevelComplete();

    }

    void OnDestroy()
    {
        // Cancelling the stored LeanTween id stops beginAnimationWin from firing on a panel that
        // has been hidden or destroyed.
        LeanTween.cancel(idDelayCall);
    }

    void OnDisable()
    {
        LeanTween.cancel(idDelayCall);
    }

    int idDelayCall = 0;
    void OnStarEffectGameWin(float timeDelay)
    {
        // Only the id of the latest delayed call is kept, and it is what OnDisable and OnDestroy
        // cancel.
        idDelayCall = LeanTween.delayedCall(timeDelay, beginAnimationWin).id;
    }

    /// <summary>
    /// Starts the timeline: the total count begins at once, the tips pulse follows after 0.5 s, and
    /// the congratulation sound plays after 1.1 s. These Invoke calls are pending work that
    /// CancelInvoke in onCompletedAnim3 would drop if it ran first.
    /// </summary>
    void beginAnimationWin()
    {
        OnPlayEffectTotal();
        Invoke("OnPlayEffectTips", 0.5f);
        Invoke("OnPlaySound", 1.1f);
    }

    void OnPlayEffectTotal()
    {
        ObjTotal.SetActive(true);
        txtTotal.gameObject.SetActive(true);
        // Counts the total text up from 0 to Current_Coins over half a second, with a "+" prefix.
        GameSupport.GameSupportUI.OnPlayCountEffect(0, GameSetting.Current_Coins, 0.5f, txtTotal, "+");
    }

    void OnPlayEffectCombo()
    {
        // With no combo coins, the combo display is skipped and the chain goes straight to
        // onCompletedAnim3, so the buttons still unlock.
        if (GameSetting.Coins_Combo > 0)
        {
            Tips.SetActive(false);
            Combos.SetActive(true);

            GameSupport.GameSupportUI.OnPlayCountEffect(0, GameSetting.Coins_Combo, 0.3f, txtCombo, "+");

            // The pulse is 0.2 s up to 1.2x and 0.2 s back to 1x. The third tween to the same
            // scale acts as a 0.6 s hold before the buttons appear.
            Combos.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).OnComplete(() =>
            {
                Combos.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
                {
                    Combos.transform.DOScale(new Vector3(1f, 1f, 1f), 0.6f).OnComplete(() =>
                    {
                        onCompletedAnim3();
                    });
                });
            });
        }
        else
        {
            onCompletedAnim3();
        }
    }

    void OnPlayEffectTips()
    {
        Tips.SetActive(true);
        // Started by Invoke 0.5 s into the reveal. The pulse takes 0.2 s, 0.2 s and a 0.6 s hold,
        // so the combo step begins about 1 s later.
        GameSupport.GameSupportUI.OnPlayCountEffect(0, GameSetting.Coins_Tip, 0.3f, txtTip, "+");

        Tips.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).OnComplete(() =>
        {
            Tips.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
            {
                Tips.transform.DOScale(new Vector3(1f, 1f, 1f), 0.6f).OnComplete(() =>
                {
                    OnPlayEffectCombo();
                });
            });
        });
    }

    void changeAlphaVal(float a)
    {
        character.GetComponent<Image>().color = new Color(1f, 1f, 1f, a);
    }

    void ShowRewardGems()
    {
        // Both reward buttons lose raycasts while the gem popup is open, so the player can't open
        // a box or video on top of it.
        btnLuckybox.raycastTarget = false;
        btnWatch.GetComponent<Image>().raycastTarget = false;
        popupLuckyBox1.SetActive(true);
        popupLuckyBox1.GetComponent<RanDomRewardVideo>().ShowReward();
    }

    void onCompletedAnim3()
    {
        // The tutorial step fires only on level 1, on its first three-star clear, and only while
        // the reward tutorial key has not been written.
        if (checkShowTus && !PlayerPrefs.HasKey("TusReward") && GameSetting.Num_Levels == 1)
        {
            Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
            TutorialHC.Instance.SetStep(44);
        }

        // Stops any Invoke still pending on this component, such as the scheduled sound.
        CancelInvoke();

        // Milestone levels 15–40, 50–80, 90–120 (steps of 5) open the gem popup once, until the
        // matching "GetGemsLv" key exists; after that, or on any other level, both buttons become
        // clickable. Levels 45 and 85 are not listed and fall to the default.
        switch (GameSetting.Num_Levels)
        {
            case 15:
                if (!PlayerPrefs.HasKey("GetGemsLv15"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget=true;
                }
                break;
            case 20:
                if (!PlayerPrefs.HasKey("GetGemsLv20"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 25:
                if (!PlayerPrefs.HasKey("GetGemsLv25"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 30:
                if (!PlayerPrefs.HasKey("GetGemsLv30"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 50:
                if (!PlayerPrefs.HasKey("GetGemsLv50"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 55:
                if (!PlayerPrefs.HasKey("GetGemsLv55"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 60:
                if (!PlayerPrefs.HasKey("GetGemsLv60"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 65:
                if (!PlayerPrefs.HasKey("GetGemsLv65"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 70:
                if (!PlayerPrefs.HasKey("GetGemsLv70"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 90:
                if (!PlayerPrefs.HasKey("GetGemsLv90"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 95:
                if (!PlayerPrefs.HasKey("GetGemsLv95"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 100:
                if (!PlayerPrefs.HasKey("GetGemsLv100"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 105:
                if (!PlayerPrefs.HasKey("GetGemsLv105"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 110:
                if (!PlayerPrefs.HasKey("GetGemsLv110"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 35:
                if (!PlayerPrefs.HasKey("GetGemsLv35"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 75:
                if (!PlayerPrefs.HasKey("GetGemsLv75"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 80:
                if (!PlayerPrefs.HasKey("GetGemsLv80"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 115:
                if (!PlayerPrefs.HasKey("GetGemsLv115"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 120:
                if (!PlayerPrefs.HasKey("GetGemsLv120"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case 40:
                if (!PlayerPrefs.HasKey("GetGemsLv40"))
                {
                    ShowRewardGems();
                }
                else
                {
                    btnLuckybox.raycastTarget = true;
                    btnWatch.GetComponent<Image>().raycastTarget = true;
                }
                break;
            default:
                btnLuckybox.raycastTarget = true;
                btnWatch.GetComponent<Image>().raycastTarget = true;
                break;

        }

        // The buttons are shown whichever branch ran above. When the gem popup is open they are
        // visible but do not take clicks.
        btnWatch.SetActive(true);
        btnNext.SetActive(true);

        btnLuckybox.gameObject.SetActive(true);
    }


    #region play sound game win
    void OnPlaySound()
    {
        AudioManage.instance.PlayCongrat();
    }

    void SoundGameWin()
    {
        // Each call adds a new AudioSource component rather than reusing one. The clip follows the
        // star count, and any count other than 1 or 2, including 0, plays the three-star clip.
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();

        if (star == 1)
        {
            audioSource.clip = Resources.Load<AudioClip>("Music/gamewin_1");
        }
        else if (star == 2)
        {
            audioSource.clip = Resources.Load<AudioClip>("Music/gamewin_2");
        }
        else
        {
            audioSource.clip = Resources.Load<AudioClip>("Music/gamewin_3");
        }

        audioSource.loop = false;
        audioSource.Play();
    }
    #endregion

    public void btnGameWin()
    {
        AudioManage.instance.PlayButtonClick();

        // The three per-level booster flags are cleared before leaving, so the next level starts
        // without them.
        GameSetting.isNofire = false;
        GameSetting.isNoPrice = false;
        GameSetting.isNoTimer = false;

        HideGamewin();

        // The level's coins are added to the wallet here, when the player presses next, and not
        // when the panel opens. Num_Levels is copied to Num_LevelsTmp before the popup chain runs.
        GameConstan.AddCoin(GameSetting.Current_Coins, true);
        GameSetting.Num_LevelsTmp = GameSetting.Num_Levels;
        GameSetting.UsingTestButton(GameSetting.Num_Levels);

        OnShowNextPopup();

        // Players without the NoAds key get the end-of-game ad counter incremented and saved, so
        // it carries across sessions.
        if (!PlayerPrefs.HasKey("NoAds"))
        {
            GameSetting.MaxAdsEndgameTemp++;
            PlayerPrefs.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
        }
    }

    void OnShowNextPopup()
    {
        OnHideStarWin();

        if (!PlayerPrefs.HasKey("Rate"))
        {
            // The rate popup appears only when the counter exactly equals Rate_Num, the popup is
            // not already open, and there is internet. Every other case falls through to
            // OnShowSBR.
            if (GameSetting._showRate == GameSetting.Rate_Num && !UIGamePlayHandle.Instance.rate.gameObject.activeSelf && Connectivity.HasInternet())
            {
                UIGamePlayHandle.Instance.rate.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.rate.ShowRate();
            }
            else
            {
                OnShowSBR();
            }
        }
        else
        {
            OnShowSBR();
        }
    }

    void OnShowSBR()
    {
        #region code mới
        // The starter pack is offered first, until it is bought, and after that the special offer.
        // Either one shows when SP_On is 1 and _showSP is a multiple of SP_Num, and the device is
        // online. For example, with SP_Num=3 the offer appears on every third win, because showing
        // it resets _showSP to 0. Otherwise the chain moves on to the upgrade step.
        if (!PlayerPrefs.HasKey("BuyStaterPack"))
        {
            if (GameSetting.SP_On == 1 && GameSetting._showSP % GameSetting.SP_Num == 0)
            {
                if (GameSupport.GameSupportUI.OnGetNetworkStatus() == true)
                {
                    UIGamePlayHandle.Instance.OnShowStarterPack();
                    GameSetting._showSP = 0;
                }
                else
                {
                    OnShowUpgradePopup();
                }
            }
            else
            {
                OnShowUpgradePopup();
            }
        }
        else if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
        {
            if (GameSupport.GameSupportUI.OnGetNetworkStatus() == true)
            {
                if (GameSetting.SP_On == 1 && GameSetting._showSP % GameSetting.SP_Num == 0)
                {
                    UIGamePlayHandle.Instance.OnShowSpecialOffer();
                    GameSetting._showSP = 0;
                }
                else
                {
                    OnShowUpgradePopup();
                }
            }
            else
            {
                OnShowUpgradePopup();
            }

        }
        else
        {
            OnShowUpgradePopup();
        }
        #endregion
    }

    void OnShowUpgradePopup()
    {
        // Until the upgrade tutorial key exists, the panel skips the upgrade step and loads the
        // map scene straight away with no loading animation.
        if (PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            OnShowUpgrade();
        }
        else
        {
            Loading(0, GameConstan.id_map);
        }
    }

    public void OnShowUpgrade()
    {
        switch (GameSetting.IDRestaurant)
        {
            // Restaurant 1 below level 5 has no upgrade screen, so it loads the map. For
            // restaurants 2 and 3, only the star banner is hidden here, and OnInitUpgrade decides
            // by level whether an upgrade screen opens.
            case 1:
                if (GameSetting.Num_Levels >= 5)
                {
                    OnHideStarWin();
                }
                else
                {
                    Loading(0, GameConstan.id_map);
                }
                break;

            case 2:
            case 3:
                OnHideStarWin();
                break;
        }

        // The box counter is reset before the upgrade screen opens, whichever branch ran above.
        GameSetting.checkDoneOpenBox = 0;
        OnInitUpgrade();
    }


    //method share score on facebook.

    #region postScore
    public void GetPublishPermission()
    {
        List<string> permissions = new List<string>();
        permissions.Add("publish_actions");
        FB.LogInWithPublishPermissions(permissions, (loginResult) =>
        {
            // Scores are posted only when the login returns a token that holds the publish
            // permission, with no error and no cancellation. Any other result is silently dropped.
            if (AccessToken.CurrentAccessToken != null && AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions") && string.IsNullOrEmpty(loginResult.Error) && !loginResult.Cancelled)
            {

                LocalScores.instance.localScoresbutton();
            }
        });
    }

    public void PostScore()
    {
        // The flag is set before the permission check, so it is already true on both the direct
        // path and the login path.
        GameSetting.isPostScore = true;
        if (AccessToken.CurrentAccessToken == null || !AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
        {
            GetPublishPermission();
        }
        else
        {
            LocalScores.instance.localScoresbutton();
        }
    }
    #endregion

    void Loading(int timeAnimation, int nextScene)
    {
        // The loader object is activated before StartLoading is called on it.
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(timeAnimation, nextScene);
    }

    public void WatchVideo()
    {
        // When offline, a fresh no-internet popup is instantiated under the canvas. When online,
        // the rewarded ad is requested, with isWatchAdsWin set first so the reward can be
        // attributed to this panel.
        if (Connectivity.HasInternet() == true)
        {
            AudioManage.instance.PlayButtonClick();

            if (gameObject)
            {
                if (Connectivity.HasInternet() == true)
                {
                    GameSetting.isWatchAdsWin = true;
                    AdsController.instance.ShowAdMobRewarded();
                }
                else
                {
                    // If connectivity drops between the two checks, the shared no-internet screen
                    // from UIGamePlayHandle is used instead of the prefab.
                    ContentInternet();
                }
            }
        }
        else
        {
            GameObject popup = Instantiate(prefabNoInternetConnect, canvas.transform);
            popup.SetActive(true);
        }
    }

    private void ContentInternet()
    {
        UIGamePlayHandle.Instance.OnInitNoInternet();
    }

    void PlayTextTip()
    {
        // Sets both texts at once with no count-up, then pulses the tips, holds for 1 s, hides
        // them and moves on to the combo.
        txtTip.text = "+" + GameSetting.Coins_Tip;
        txtCombo.text = "+" + GameSetting.Coins_Combo;

        Tips.SetActive(true);
        LeanTween.scale
        (
            Tips,
            new Vector3(1.2f, 1.2f, 1f),
            0.2f
        ).setOnComplete
        (() =>
        {
            LeanTween.scale
            (
                 Tips,
                 new Vector3(1f, 1f, 1f),
                 0.2f
             ).setOnComplete
            (() =>
            {
                LeanTween.scale
                (
                    Tips,
                    new Vector3(1f, 1f, 1f),
                    1f
                ).setOnComplete
                (() =>
                {
                    Tips.SetActive(false);
                    PlayTextCombo();
                });
            });
        });
    }

    void PlayTextCombo()
    {

        // Unlike OnPlayEffectCombo, this has no branch for zero combo coins, so onCompletedAnim3
        // is reached only when Coins_Combo is above 0.
        if (GameSetting.Coins_Combo > 0)
        {
            Combos.SetActive(true);
            LeanTween.scale
            (
                Combos,
                new Vector3(1.2f, 1.2f, 1f),
                0.2f
            ).setOnComplete
            (() =>
            {
                LeanTween.scale
                (
                    Combos,
                    new Vector3(1f, 1f, 1f),
                    0.2f
                ).setOnComplete
                (() =>
                {

                    LeanTween.scale
                    (
                         Combos,
                         new Vector3(1f, 1f, 1f),
                         0.6f
                     ).setOnComplete
                    (() =>
                    {
                        onCompletedAnim3();
                    });
                });
            });
        }
    }


    public void ShowRewardVideo()
    {
        // Marks the video box as used: the sprite switches to off, its DOTweenAnimation is killed
        // and raycasts are disabled, so it can be tapped once per win.
        isReward = true;

        checkTypeBox = 2;
        btnWatch.GetComponent<Image>().sprite = luckyBoxOff;
        btnWatch.GetComponent<DOTweenAnimation>().DOKill();
        btnWatch.GetComponent<Image>().raycastTarget = false;
        popupRewardVideo.SetActive(true);
        GameSupport.GameSupportUI.OnLogEvent("Watch_ads_level_complete", 1);
    }

    public void ShowLuckyBox()
    {
        // The box opens only on a three-star win with checkOpenBox set, which is the OnEnable
        // branch that sets the "on" sprite and skips KillBox.
        if (star == 3 && checkOpenBox == true)
        {
            isReward = true;
            AudioManage.instance.PlayButtonClick();

            checkTypeBox = 1;
            btnLuckybox.transform.GetComponent<DOTweenAnimation>().DOKill();
            btnLuckybox.sprite = luckyBoxOff;
            btnLuckybox.raycastTarget = false;
            popupLuckyBox.SetActive(true);
        }
    }

    void KillBox()
    {
        // Destroying the DOTweenAnimation component, and not just killing its tween, removes the
        // box's idle animation for the rest of this object's life.
        Destroy(btnLuckybox.transform.GetComponent<DOTweenAnimation>());
        btnLuckybox.raycastTarget = false;
        btnLuckybox.sprite = luckyBoxOff;
    }

    void StopSoundClock()
    {
        // FindObjectsOfType returns only active objects, so this deactivates every running clock,
        // which silences its ticking during the win screen.
        ClockManage[] listClockManage = FindObjectsOfType<ClockManage>();

        foreach (ClockManage clockManage in listClockManage)
        {
            clockManage.gameObject.SetActive(false);
        }
    }

    public void OnUpdateTotal(int coinQuanity)
    {
        // The count-up starts from the current coin amount. For example, with 200 current coins
        // and 50 added, the text counts from 200 to 250 and sound 11 plays. A zero quantity plays
        // neither. GameSetting.Current_Coins itself is not changed.
        int total = coinQuanity + GameSetting.Current_Coins;

        if (total != GameSetting.Current_Coins)
        {
            GameSupport.GameSupportUI.OnPlayCountEffect(GameSetting.Current_Coins, total, 0.5f, txtTotal, "+");
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[11]);
        }
    }
}
