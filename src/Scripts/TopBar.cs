/*
 * Runs the in-level top bar: it picks icons for the current level type, shows either a customer
 * count or a clock, fills a progress bar and three stars as coins, gems or hearts reach the
 * STAR1–STAR3 thresholds, and runs a combo timer that pays bonus coins. All level data lives in
 * static GameSetting fields (Type_Level, CUS_NUM, STAR1–3, Current_Coins, Current_Gems,
 * Current_Heart), and this class reads them. Other code changes those fields and then calls the
 * matching updateProgress method to redraw. OnEnable sets the static instance and the level icon
 * before Start writes the texts and icons; UpdateClockCombo starts or extends a combo, and Update
 * drains it each frame and pays it out through AddCoinsCombo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class TopBar : MonoBehaviour
{
    #region singleton

    /// <summary>
    /// Set in OnEnable, so the most recently enabled TopBar is the one reachable here;
    /// updateProgressCoin also reads imgStar1 through it.
    /// </summary>
    static public TopBar instance = null;

    #endregion
    /// <summary>
    /// Spine animations shown only when a combo reaches 3, 4 or 5 hits respectively.
    /// </summary>
    [SerializeField]
    private Spine.Unity.SkeletonAnimation ObjSkeletonAnim3;
    [SerializeField]
    private Spine.Unity.SkeletonAnimation ObjSkeletonAnim4;
    [SerializeField]
    private Spine.Unity.SkeletonAnimation ObjSkeletonAnim5;
    [SerializeField]
    public Text txtCoins;
    [SerializeField]
    public Text txtCUS_NUM;
    [SerializeField]
    public int idXP;
    [SerializeField]
    public Image imgCoin;
    [SerializeField]
    public Image iconCoins, iconFinish;
    [SerializeField]
    public Image IconTypeLevel;
    [SerializeField]
    public Image ClockCombo, imgStar1, imgStar2, imgStar3;
    [SerializeField]
    private Sprite SprIconType;
    [SerializeField]
    private Sprite SprStar_Empty, SprStar_Full;
    [SerializeField]
    private GameObject bg_iconFinish;
    public GameObject _coins;
    /// <summary>
    /// Indexed by CountCombo - 1 with CountCombo capped at 5, so it needs at least five entries;
    /// Update hides every entry when a combo ends.
    /// </summary>
    [SerializeField]
    private List<GameObject> LstItemCombo;
    public bool isPauseGame;
    public GameSupport.LEVEL_TYPE levelType;
    string Minutes, Seconds;
    /// <summary>
    /// Becomes true in Start when CUS_NUM is 30 or more, meaning CUS_NUM is read as seconds; Update
    /// clears it after the one early combo payout near time-out.
    /// </summary>
    public bool isTypeLevelTimes = false;
    /// <summary>
    /// Hits in the current combo, kept between 0 and 5 by UpdateClockCombo and reset to 0 when the
    /// clock runs out.
    /// </summary>
    public int CountCombo;
    bool isCombo;
    /// <summary>
    /// Holds the first step of the RotateIfinish animation, so callers can stop or inspect it.
    /// </summary>
    public DG.Tweening.Tween tween;

    /// <summary>
    /// Only shows the loading overlay and hands it the duration and scene index; the scene change
    /// itself happens inside that loader.
    /// </summary>
    public void Loading(int timeAnimation, int nextScene)
    {
        Debug.Log("Topbar Loading");
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(timeAnimation, nextScene);
    }

    //show popup mien phi
    public void ShowPopupFree()
    {
        UIGamePlayHandle.Instance.warningAds.gameObject.SetActive(true);
    }
    /// <summary>
    /// Level types 2, 6, 7, 8, 10, 12 and 18 get the clock icon and every other type the customer
    /// icon. This choice depends on the type only, while Start decides between count and clock text
    /// from the size of CUS_NUM.
    /// </summary>
    void OnEnable()
    {
        instance = this;
        switch (GameSetting.Type_Level)
        {
            case 6:
            case 7:
            case 8:
            case 10:
            case 12:
            case 18:
            case 2:
                IconTypeLevel.sprite = Resources.Load<Sprite>("Topbar/Icon_Time") as Sprite;
                break;
            default:
                IconTypeLevel.sprite = Resources.Load<Sprite>("Topbar/IconCus") as Sprite;
                break;
        }
    }
    /// <summary>
    /// Splits seconds into minutes and zero-padded seconds, e.g. 125 gives M = 2, S = 5 and shows
    /// "2:05"; minutes are not padded, so 605 shows "10:05".
    /// </summary>
    public void ConvertIntToTime(int time)
    {
        int M = time / 60;
        int S = time % 60;
        if (S < 10)
        {
            Seconds = "0" + S;
        }
        else
        {
            Seconds = "" + S;
        }
        txtCUS_NUM.text = M + ":" + Seconds;
    }
    /// <summary>
    /// The early return keeps a second tap from reopening the shop or switching its tab while it is
    /// already open; BuyGems does the same for the gem tab.
    /// </summary>
    public void BuyCoins()
    {
        AudioManage.instance.PlayButtonClick();
        if (UIGamePlayHandle.Instance.shopController.gameObject.activeSelf)
        {
            return;
        }

        UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
    }

    public void BuyGems()
    {
        AudioManage.instance.PlayButtonClick();
        if (UIGamePlayHandle.Instance.shopController.gameObject.activeSelf)
        {
            return;
        }

        UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
    }

    /// <summary>
    /// Takes a heart when the app goes to the background during a level that has not been won, and
    /// gives it back on the next call that does not take one, which is normally the resume.
    /// isTruHeart records that a heart is owed, so only one heart is returned.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause && !GameSetting.isGamewin)
        {
            GameSetting.isTruHeart = true;
            GameConstan.AddHeart(-1);
            // The timestamp is written only when the key is absent, so an already running heart
            // timer keeps its earlier start time.
            if (!PlayerPrefs.HasKey("TimeHeartBar"))
            {
                PlayerPrefs.SetString("TimeHeartBar", DateTime.Now.ToString());
            }
        }
        else if (GameSetting.isTruHeart)
        {
            GameConstan.AddHeart(1);
            GameSetting.isTruHeart = false;
        }
    }

    /// <summary>
    /// Values below 30 are shown as a plain count; 30 or more are treated as seconds, e.g. 90
    /// becomes "1:30" and marks the level as timed for the combo logic in Update.
    /// </summary>
    void Start()
    {
        isTypeLevelTimes = false;

        if (GameSetting.CUS_NUM < 30)
        {
            txtCUS_NUM.text = GameSetting.CUS_NUM.ToString();
        }
        else
        {
            ConvertIntToTime(GameSetting.CUS_NUM);
            isTypeLevelTimes = true;
        }
        // The bar starts as "0/STAR1"; the updateProgress methods overwrite it later with the
        // current value.
        txtCoins.text = "0/" + GameSetting.STAR1.ToString();

        // Types 1 to 4, 10 and 18 hide the finish badge and set levelType; the other listed types
        // keep the badge with a restriction icon and leave levelType at its inspector value. An
        // unlisted type changes neither.
        switch (GameSetting.Type_Level)
        {
            case 1: //kill monster
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/coinstopbar") as Sprite;
                bg_iconFinish.gameObject.SetActive(false);
                levelType = GameSupport.LEVEL_TYPE.COIN;
                break;
            case 2: //kill destroy
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/coinstopbar") as Sprite;
                bg_iconFinish.gameObject.SetActive(false);
                levelType = GameSupport.LEVEL_TYPE.COIN;
                break;
            case 3:
            case 10:
                bg_iconFinish.gameObject.SetActive(false);
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Like") as Sprite;
                levelType = GameSupport.LEVEL_TYPE.LIKE;
                break;
            case 4:
            case 18:
                bg_iconFinish.gameObject.SetActive(false);
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Dishes") as Sprite;
                levelType = GameSupport.LEVEL_TYPE.DISH;
                break;
            case 5:
            case 8:
                // The inner if is the whole body of the outer one, so the tutorial only opens in
                // restaurant 1 when its PlayerPrefs key is absent and isNofire is false. The
                // sprite lines below run for every restaurant.
                if (GameSetting.IDRestaurant == 1)
                    if (!PlayerPrefs.HasKey("IsFinish3") && !GameSetting.isNofire)
                    {
                        // Steps 47, 48 and 49 follow the IsFinish1, IsFinish2 and IsFinish3 keys
                        // across all these cases, so each restriction icon has its own tutorial
                        // step.
                        Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                        TutorialHC.Instance.SetStep(49);
                    }
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/coinstopbar") as Sprite;
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Angry") as Sprite;
                break;
            case 6:
            case 11:
                if (GameSetting.IDRestaurant == 1)
                    if (!PlayerPrefs.HasKey("IsFinish1") && !GameSetting.isNofire)
                    {
                        Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                        TutorialHC.Instance.SetStep(47);
                    }
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/coinstopbar") as Sprite;
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Fire") as Sprite;
                break;
            case 7:
            case 9:
                if (GameSetting.IDRestaurant == 1)
                    if (!PlayerPrefs.HasKey("IsFinish2") && !GameSetting.isNofire)
                    {
                        Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                        TutorialHC.Instance.SetStep(48);
                    }
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/coinstopbar") as Sprite;
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Recycle") as Sprite;
                break;
            case 12:
            case 13:
                if (GameSetting.IDRestaurant == 1)
                    if (!PlayerPrefs.HasKey("IsFinish3") && !GameSetting.isNofire)
                    {
                        Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                        TutorialHC.Instance.SetStep(49);
                    }
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Like") as Sprite;
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Angry") as Sprite;
                break;
            case 14:
                if (GameSetting.IDRestaurant == 1)
                    if (!PlayerPrefs.HasKey("IsFinish3") && !GameSetting.isNofire)
                    {
                        Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                        TutorialHC.Instance.SetStep(49);
                    }
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Dishes") as Sprite;
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Angry") as Sprite;
                break;
            case 15:
                if (GameSetting.IDRestaurant == 1)
                    if (!PlayerPrefs.HasKey("IsFinish2") && !GameSetting.isNofire)
                    {
                        Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                        TutorialHC.Instance.SetStep(48);
                    }
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Like") as Sprite;
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Recycle") as Sprite;
                break;
            case 16:
                if (GameSetting.IDRestaurant == 1)
                    if (!PlayerPrefs.HasKey("IsFinish2") && !GameSetting.isNofire)
                    {
                        Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                        TutorialHC.Instance.SetStep(48);
                    }
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Dishes") as Sprite;
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Recycle") as Sprite;
                break;
            case 17:
                if (GameSetting.IDRestaurant == 1)
                    if (!PlayerPrefs.HasKey("IsFinish1") && !GameSetting.isNofire)
                    {
                        Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                        TutorialHC.Instance.SetStep(47);
                    }
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Dishes") as Sprite;
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Fire") as Sprite;
                break;

            default:
                break;
        }

    }
    /// <summary>
    /// SetUpdate(true) runs the wobble on unscaled time, so it keeps moving while Time.timeScale is
    /// 0.
    /// </summary>
    public void RotateIfinish()
    {
        tween = iconFinish.transform.DORotate(new Vector3(0, 0, -30), 0.1f).SetUpdate(true).SetEase(Ease.InCirc).OnComplete(delegate ()
        {
            iconFinish.transform.DORotate(new Vector3(0, 0, 30), 0.1f).SetUpdate(true).SetEase(Ease.InCirc).OnComplete(delegate ()
            {
                iconFinish.transform.DORotate(new Vector3(0, 0, 30), 0.1f).SetUpdate(true).SetEase(Ease.InCirc).OnComplete(delegate ()
                {

                });
            });
        });
        // Applied to the stored first rotation: it swings back and forth between its start and -30
        // degrees with no end, until someone kills tween.
        tween.SetLoops(-1, LoopType.Yoyo);

    }
    /// <summary>
    /// Each hit raises the count, capped at 5, refills the clock and lights the matching item. E.g.
    /// the third hit makes CountCombo 3, shows LstItemCombo[2] and plays "idle3" once; hits 1 and 2
    /// only light their items.
    /// </summary>
    public void UpdateClockCombo()
    {
        if (CountCombo < 5)
        {
            CountCombo++;
        }


        // Turning isCombo on is what makes Update start draining the clock each frame.
        isCombo = true;
        ClockCombo.gameObject.SetActive(true);
        ClockCombo.fillAmount = 1;
        LstItemCombo[CountCombo - 1].SetActive(true);
        switch (CountCombo)
        {
            case 3:
                ObjSkeletonAnim3.gameObject.SetActive(true);
                ObjSkeletonAnim3.state.SetAnimation(0, "idle3", false);
                break;
            case 4:
                ObjSkeletonAnim4.gameObject.SetActive(true);
                ObjSkeletonAnim4.state.SetAnimation(0, "idle4", false);
                break;
            case 5:
                ObjSkeletonAnim5.gameObject.SetActive(true);
                ObjSkeletonAnim5.state.SetAnimation(0, "idle5", false);
                break;

            default:
                break;
        }

    }
    /// <summary>
    /// Does nothing until UpdateClockCombo sets isCombo, then empties the clock over a span set by
    /// GameSetting.Time_Combo.
    /// </summary>
    void Update()
    {
        if (isCombo)
        {
            ClockCombo.fillAmount -= (1 / GameSetting.Time_Combo) * Time.deltaTime;
            // A combo ends when the clock runs out or as soon as it reaches the cap of 5, so a
            // fifth hit pays on the next frame without waiting for the clock.
            if (ClockCombo.fillAmount <= 0 || CountCombo == 5)
            {

                for (int i = 0; i < LstItemCombo.Count; i++)
                {
                    LstItemCombo[i].SetActive(false);
                }
                isCombo = false;
                ClockCombo.gameObject.SetActive(false);

                // Pays before the reset, since AddCoinsCombo needs the count that was reached.
                AddCoinsCombo(CountCombo);
                CountCombo = 0;
             
            }
            else
            {
                // On timed levels a running combo pays once early when CUS_NUM falls to 1 or
                // below. Clearing the flag stops a payout every frame, while CountCombo and the
                // clock keep going.
                if (isTypeLevelTimes)
                {
                    if (GameSetting.CUS_NUM <= 1)
                    {
                        AddCoinsCombo(CountCombo);
                        isTypeLevelTimes = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pays 5, 8 or 12 coins for combos of 3, 4 or 5 and counts the matching achievement; a combo
    /// under 3 pays nothing. Coins_Combo keeps a separate total of combo coins.
    /// </summary>
    void AddCoinsCombo(int combo)
    {
        switch (combo)
        {
            case 3:
                GameSetting.Current_Coins += 5;
                GameSetting.Coins_Combo += 5;
                AchievementControl.AddScoreAchiment(AchievementType.Type3, 1);
                break;
            case 4:
                GameSetting.Current_Coins += 8;
                GameSetting.Coins_Combo += 8;
                AchievementControl.AddScoreAchiment(AchievementType.Type4, 1);
                break;
            case 5:
                GameSetting.Current_Coins += 12;
                GameSetting.Coins_Combo += 12;
                AchievementControl.AddScoreAchiment(AchievementType.Type5, 1);
                break;

            default:
                break;
        }

        // Called even when nothing was paid, so the bar is redrawn after every combo ends.
        updateProgressCoin();
    }
    /// <summary>
    /// Redraws the bar and stars only for coin-based level types and does nothing for the others.
    /// It needs STAR1 &lt; STAR2 &lt; STAR3, because each band divides by the gap between two
    /// thresholds.
    /// </summary>
    public void updateProgressCoin()
    {

        switch (GameSetting.Type_Level)
        {
            case 1://kill
            case 2://destroy
            case 5: // dishes fire
            case 6:
            case 7:
            case 8: // angry 
            case 9: //mess
            case 11: // kill monster lunar
                // Bands: under STAR1 the fill runs from 0 toward 0.5, STAR1–STAR2 maps to
                // 0.65–0.8, STAR2–STAR3 maps to 0.8–0.95, and STAR3 or more gives coins/STAR3,
                // which is at least 1.
                if (GameSetting.Current_Coins >= GameSetting.STAR1 && GameSetting.Current_Coins < GameSetting.STAR2)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Empty;
                    imgStar3.sprite = SprStar_Empty;
                    // E.g. STAR1 = 10, STAR2 = 20 and 15 coins give 0.65 + 5 * 0.15 / 10 = 0.725.
                    imgCoin.fillAmount = 0.65f + (((float)GameSetting.Current_Coins - (float)GameSetting.STAR1) * 0.15f / ((float)GameSetting.STAR2 - (float)GameSetting.STAR1));

                    // The star shake and the FairyDust run on every call that lands in a band, not
                    // only when a new star is reached, and each call adds a new particle object
                    // under the star.
                    iTween.ShakeRotation(instance.imgStar1.gameObject, iTween.Hash("z", 25, "time", 0.75f));
                    GameObject g = Instantiate(Resources.Load("FairyDust") as GameObject);
                    g.transform.SetParent(imgStar1.transform);
                    g.transform.localScale = Vector3.one;
                    g.transform.localPosition = Vector3.zero;
                    g.GetComponent<ParticleSystem>().Play();

                }
                else if (GameSetting.Current_Coins >= GameSetting.STAR2 && GameSetting.Current_Coins < GameSetting.STAR3)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Empty;
                    // E.g. STAR2 = 20, STAR3 = 30 and 25 coins give 0.8 + 5 * 0.15 / 10 = 0.875.
                    imgCoin.fillAmount = 0.8f + (((float)GameSetting.Current_Coins - (float)GameSetting.STAR2) * 0.15f / ((float)GameSetting.STAR3 - (float)GameSetting.STAR2));

                    iTween.ShakeRotation(imgStar2.gameObject, iTween.Hash("z", 25, "time", 0.75f));
                    GameObject g = Instantiate(Resources.Load("FairyDust") as GameObject);
                    g.transform.SetParent(imgStar2.transform);
                    g.transform.localScale = Vector3.one;
                    g.transform.localPosition = Vector3.zero;
                    g.GetComponent<ParticleSystem>().Play();
                }
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Full;
                    imgCoin.fillAmount = (float)GameSetting.Current_Coins / (float)GameSetting.STAR3;

                    iTween.ShakeRotation(imgStar3.gameObject, iTween.Hash("z", 25, "time", 0.75f));
                    GameObject g = Instantiate(Resources.Load("FairyDust") as GameObject);
                    g.transform.SetParent(imgStar3.transform);
                    g.transform.localScale = Vector3.one;
                    g.transform.localPosition = Vector3.zero;
                    g.GetComponent<ParticleSystem>().Play();
                }
                else
                {
                    // Below the first star, 5 coins with STAR1 = 10 give 5 * 0.5 / 10 = 0.25; this
                    // band stops at 0.5 and then jumps to 0.65 at STAR1.
                    imgCoin.fillAmount = GameSetting.Current_Coins * 0.5f / (float)GameSetting.STAR1;
                    imgStar1.sprite = SprStar_Empty;
                }

                //show star
                if (GameSetting.Current_Coins <= 0)
                {
                    GameSetting.Current_Coins = 0;
                }
                // The text always compares against STAR1, not against the next star still to
                // reach.
                txtCoins.text = GameSetting.Current_Coins.ToString() + "/" + GameSetting.STAR1.ToString();
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Same bands as updateProgressCoin but reads Current_Gems for the dish level types. It plays
    /// no shake, and with no default branch any other type leaves the bar as it is.
    /// </summary>
    public void updateProgressGem()
    {
        switch (GameSetting.Type_Level)
        {
            case 14:
            case 16:
            case 17:
            case 18:
            case 4: // dishes
                if (GameSetting.Current_Gems >= GameSetting.STAR1 && GameSetting.Current_Gems < GameSetting.STAR2)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Empty;
                    imgStar3.sprite = SprStar_Empty;
                    imgCoin.fillAmount = 0.65f + (((float)GameSetting.Current_Gems - (float)GameSetting.STAR1) * 0.15f / ((float)GameSetting.STAR2 - (float)GameSetting.STAR1));

                    GameObject g = Instantiate(Resources.Load("FairyDust") as GameObject);
                    g.transform.SetParent(imgStar1.transform);
                    g.transform.localScale = Vector3.one;
                    g.transform.localPosition = Vector3.zero;
                    g.GetComponent<ParticleSystem>().Play();

                }
                else if (GameSetting.Current_Gems >= GameSetting.STAR2 && GameSetting.Current_Gems < GameSetting.STAR3)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Empty;
                    imgCoin.fillAmount = 0.8f + (((float)GameSetting.Current_Gems - (float)GameSetting.STAR2) * 0.15f / ((float)GameSetting.STAR3 - (float)GameSetting.STAR2));

                    GameObject g = Instantiate(Resources.Load("FairyDust") as GameObject);
                    g.transform.SetParent(imgStar2.transform);
                    g.transform.localScale = Vector3.one;
                    g.transform.localPosition = Vector3.zero;
                    g.GetComponent<ParticleSystem>().Play();
                }
                else if (GameSetting.Current_Gems >= GameSetting.STAR3)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Full;
                    imgCoin.fillAmount = (float)GameSetting.Current_Gems / (float)GameSetting.STAR3;

                    GameObject g = Instantiate(Resources.Load("FairyDust") as GameObject);
                    g.transform.SetParent(imgStar3.transform);
                    g.transform.localScale = Vector3.one;
                    g.transform.localPosition = Vector3.zero;
                    g.GetComponent<ParticleSystem>().Play();
                }
                else
                {
                    // Below STAR1 this scale reaches 0.65 right at the threshold, e.g. 5 gems with
                    // STAR1 = 10 give 0.325, so the bar has no jump when the first star is earned.
                    imgCoin.fillAmount = GameSetting.Current_Gems * 0.65f / (float)GameSetting.STAR1;
                    imgStar1.sprite = SprStar_Empty;
                }
                //show star
                if (GameSetting.Current_Gems <= 0)
                {
                    GameSetting.Current_Gems = 0;
                }
                txtCoins.text = GameSetting.Current_Gems.ToString() + "/" + GameSetting.STAR1.ToString();
                break;
        }

    }

    /// <summary>
    /// Same bands for the like-based level types, reading Current_Heart; unlike the coin and gem
    /// versions it does not clamp a negative value to 0 before writing the text.
    /// </summary>
    public void updateProgressHeart()
    {
        switch (GameSetting.Type_Level)
        {
            case 10:
            case 12:
            case 13:
            case 15:
            case 3: // like
                if (GameSetting.Current_Heart >= GameSetting.STAR1 && GameSetting.Current_Heart < GameSetting.STAR2)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Empty;
                    imgStar3.sprite = SprStar_Empty;
                    imgCoin.fillAmount = 0.65f + (((float)GameSetting.Current_Heart - (float)GameSetting.STAR1) * 0.15f / ((float)GameSetting.STAR2 - (float)GameSetting.STAR1));

                    GameObject g = Instantiate(Resources.Load("FairyDust") as GameObject);
                    g.transform.SetParent(imgStar1.transform);
                    g.transform.localScale = Vector3.one;
                    g.transform.localPosition = Vector3.zero;
                    g.GetComponent<ParticleSystem>().Play();

                }
                else if (GameSetting.Current_Heart >= GameSetting.STAR2 && GameSetting.Current_Heart < GameSetting.STAR3)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Empty;
                    imgCoin.fillAmount = 0.8f + (((float)GameSetting.Current_Heart - (float)GameSetting.STAR2) * 0.15f / ((float)GameSetting.STAR3 - (float)GameSetting.STAR2));

                    GameObject g = Instantiate(Resources.Load("FairyDust") as GameObject);
                    g.transform.SetParent(imgStar2.transform);
                    g.transform.localScale = Vector3.one;
                    g.transform.localPosition = Vector3.zero;
                    g.GetComponent<ParticleSystem>().Play();
                }
                else if (GameSetting.Current_Heart >= GameSetting.STAR3)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Full;
                    imgCoin.fillAmount = (float)GameSetting.Current_Heart / (float)GameSetting.STAR3;

                    GameObject g = Instantiate(Resources.Load("FairyDust") as GameObject);
                    g.transform.SetParent(imgStar3.transform);
                    g.transform.localScale = Vector3.one;
                    g.transform.localPosition = Vector3.zero;
                    g.GetComponent<ParticleSystem>().Play();
                }
                else
                {
                    // E.g. 4 hearts with STAR1 = 8 give 4 * 0.65 / 8 = 0.325.
                    imgCoin.fillAmount = GameSetting.Current_Heart * 0.65f / (float)GameSetting.STAR1;
                    imgStar1.sprite = SprStar_Empty;
                }
                //show star
                txtCoins.text = GameSetting.Current_Heart.ToString() + "/" + GameSetting.STAR1.ToString();
                break;
        }

    }

    /// <summary>
    /// Opens the pause panel only if it is not already open and the level is not lost. Nothing in
    /// this class sets isPauseGame back to false, so pausing again needs another caller to clear
    /// it.
    /// </summary>
    public void PauseGame()
    {
        AudioManage.instance.PlayButtonClick();
        if (!isPauseGame && !GameSetting.isGameLose)
        {
            UIGamePlayHandle.Instance.gamePause.gameObject.SetActive(true);
            UIGamePlayHandle.Instance.gamePause.ShowPause();
            isPauseGame = true;
        }
    }
}
