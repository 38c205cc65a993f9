/*
 * Shows a seven-day daily reward popup and credits the reward for CurDay when the player closes
 * it. ShowDailyBonus scales the panel in, then ShowDaily paints the day slots. A click on the
 * center box runs ClaimButton, which plays a box animation and, 2.5 seconds later, calls
 * ShowReward to list the coin, gem and boost amounts. Close writes those amounts to PlayerPrefs
 * and scales the panel out. CurDay is 1-based and every per-day array is read at CurDay - 1, so
 * CurDay must be set before ShowDailyBonus.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using Spine.Unity;
using System;

public class DailyBonus : MonoBehaviour
{
    /// <summary>
    /// Day slot icons, indexed 0 to 6 as day minus one. ShowDaily loops over seven slots, so this
    /// array and the other per-slot arrays need at least seven entries.
    /// </summary>
    [SerializeField]
    private Image[] LstIcon;

    [SerializeField]
    private Image[] LstToday;

    [SerializeField]
    private Sprite[] LstSprIconUnlock;

    /// <summary>
    /// Icon for each day index, shown for past and future days and swapped in once the current day
    /// is claimed.
    /// </summary>
    [SerializeField]
    private Sprite[] LstSprIconLock;

    public Sprite SprUnlock;

    public Sprite SprLock;
    [SerializeField]
    private Image imgBlack;

    [SerializeField]
    private GameObject _panel;

    [SerializeField]
    private GameObject btnOK;

    public TopBarMap _topBarMap;

    [SerializeField]
    private Image[] ListBg;

    [SerializeField]
    private Sprite bgActive1;

    [SerializeField]
    private Sprite bgActive2;

    [SerializeField]
    private Sprite bgActive7;

    [SerializeField]
    private Sprite bgLock1;

    [SerializeField]
    private Sprite bgLock2;

    [SerializeField]
    private Sprite bgLock7;

    /// <summary>
    /// Current reward day, from 1 to 7. Day 7 uses the big box and the seventh slot's backgrounds.
    /// </summary>
    public int CurDay;

    [SerializeField]
    private Image BigBox;

    [SerializeField]
    private Image IconBoost;

    [SerializeField]
    private Image imgBoxCenter;

    [SerializeField]
    private GameObject BoxGroup;

    [SerializeField]
    private GameObject groupCoin;

    [SerializeField]
    private GameObject groupGem;

    [SerializeField]
    private GameObject groupBoost;

    [SerializeField]
    private GameObject groupReward;

    [SerializeField]
    private GameObject boxSmall;

    [SerializeField]
    private GameObject boxBig;

    [SerializeField]
    private Text coinNum;

    [SerializeField]
    private Text boostNum;

    [SerializeField]
    private Text gemNum;

    [SerializeField]
    private Sprite iconX2;

    [SerializeField]
    private Sprite iconPan;

    [SerializeField]
    private Sprite iconTime;

    [SerializeField]
    private Button objBoxCenter;

    /// <summary>
    /// Roll from 0 to 99, made in RandomBoost and read again by RewardBoost, so the boost granted
    /// matches the icon shown.
    /// </summary>
    private int randomBoost;

    /// <summary>
    /// Runs when the closing scale tween ends: it deactivates the popup and brings the top bar
    /// back.
    /// </summary>
    private void HideComplete()
    {
        gameObject.SetActive(false);
        if (TopBarMap.instance != null)
        {
            _topBarMap.ShowTopBar();
        }
    }

    void OnEnable()
    {
        if (TopBarMap.instance != null)
        {
            _topBarMap.ShowTopBar();
        }

        // Always passes CurDay, so ClaimButton's day check passes for clicks on the center box.
        objBoxCenter.onClick.AddListener(() =>
        {
            ClaimButton(CurDay);
        });
    }

    public void HideDailyBonus()
    {
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // SetUpdate(true) runs the tween on unscaled time, so the popup still closes while
        // Time.timeScale is zero.
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }

    public void ShowDailyBonus()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // Opens in two stages: an OutBack ease to startScale, then a settle to realScale while the
        // backdrop fades in. The slots are painted only after the first stage.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
            ShowDaily(CurDay);
        });
    }

    private void ShowDaily(int day)
    {
        objBoxCenter.gameObject.SetActive(true);
        boxSmall.GetComponent<SkeletonGraphic>().Initialize(true);
        groupReward.SetActive(true);
        // Zero-based index of the current slot. For day 3, a is 2, so slots 0 and 1 show as
        // claimed, slot 2 as today, and slots 3 to 6 are hidden.
        int a = day - 1;
        imgBoxCenter.sprite = LstSprIconUnlock[CurDay - 1];
        for (int i = 0; i < 7; i++)
        {
            if (i < a)
            {
                // The first and seventh slots have their own background sprites; slots 1 to 5
                // share the middle one.
                if (i == 0)
                {
                    ListBg[i].sprite = bgLock1;
                }
                else if (i == 6)
                {
                    ListBg[i].sprite = bgLock7;
                }
                else
                {
                    ListBg[i].sprite = bgLock2;
                }
                // Claimed slots stop taking raycasts and lose their zoom effect, so only today's
                // slot reacts to input.
                ListBg[i].transform.parent.GetComponent<Image>().raycastTarget = false;
                LstIcon[i].sprite = LstSprIconLock[i];
                LstIcon[i].transform.GetComponent<ZoomBtn>().KillZoom();
                LstIcon[i].transform.GetComponent<ZoomBtn>().enabled = false;
            }
            else if (i == a)
            {
                if (i == 0)
                {
                    ListBg[i].sprite = bgActive1;
                }
                else if (i == 6)
                {
                    ListBg[i].sprite = bgActive7;
                }
                else
                {
                    ListBg[i].sprite = bgActive2;
                }
                LstIcon[i].sprite = LstSprIconUnlock[i];
                LstToday[i].gameObject.SetActive(true);
                ListBg[i].gameObject.SetActive(true);
                BigBox.sprite = LstSprIconUnlock[i];
                ListBg[i].transform.parent.GetComponent<Image>().raycastTarget = true;
                LstIcon[i].transform.GetComponent<ZoomBtn>().enabled = true;
            }
            else if (i > a)
            {
                ListBg[i].gameObject.SetActive(false);
                LstIcon[i].sprite = LstSprIconLock[i];
                LstIcon[i].transform.GetComponent<ZoomBtn>().KillZoom();
                LstIcon[i].transform.GetComponent<ZoomBtn>().enabled = false;
                ListBg[i].transform.parent.GetComponent<Image>().raycastTarget = false;
            }
        }
    }

    public void ClaimButton(int id)
    {
        AudioManage.instance.PlayButtonClick();
        
        // Hidden before the day check, so a second click on the center box cannot start the claim
        // again.
        objBoxCenter.gameObject.SetActive(false);
        if (id == CurDay)
        {
            BoxGroup.SetActive(true);
            if (CurDay == 7)
            {
                boxBig.SetActive(true);
            }
            else
            {
                boxSmall.SetActive(true);
            }
            LstIcon[id - 1].transform.GetComponent<ZoomBtn>().KillZoom();
            LstIcon[id - 1].transform.GetComponent<ZoomBtn>().enabled = false;
            // Swapping in the locked sprite marks today's slot as claimed.
            LstIcon[id - 1].sprite = LstSprIconLock[id - 1];
            // Invoke looks up ShowReward by name, so this string must follow any rename of that
            // method.
            Invoke("ShowReward", 2.5f);
        }
        else
        {
            return;
        }
    }

    public void Close()
    {
        AudioManage.instance.PlayButtonClick();
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]); 
        // Resets the reward group's position after ShowReward moved it to local y 90.
        groupReward.transform.localPosition = new Vector2(20, -50);
        BoxGroup.SetActive(false);
        groupCoin.SetActive(false);
        groupGem.SetActive(false);
        groupBoost.SetActive(false);
        boxSmall.SetActive(false);
        LstToday[CurDay - 1].gameObject.SetActive(false);
        boxBig.SetActive(false);
        BigBox.gameObject.SetActive(false);
        btnOK.SetActive(false);

        // Counts one more claimed day. On day 1 the count is then overwritten with 1, and the
        // claim time is stored under TimeLogin.
        PlayerPrefs.SetInt("DailyBonus", PlayerPrefs.GetInt("DailyBonus") + 1);

        if (CurDay == 1) 
        {
            PlayerPrefs.SetString("TimeLogin", DateTime.Now.ToString());
            PlayerPrefs.SetInt("DailyBonus", 1);
        }

        int a = CurDay - 1;

        // Rewards are added to the current stored totals; a day with 0 coins or gems leaves that
        // total untouched.
        if (GameSetting.CoinDaily[a] > 0)
        {
            PlayerPrefs.SetInt("PlayerCoins", GameConstan.GetCoin() + GameSetting.CoinDaily[a]);
        }

        if (GameSetting.GemDaily[a] > 0)
        {
            PlayerPrefs.SetInt("PlayerGems1", GameConstan.GetGem() + (GameSetting.GemDaily[a]));
        }

        // Uses the same condition as ShowReward, so a boost is granted only when it was shown.
        // RewardBoost reuses the roll made there.
        if (GameSetting.BoostDaily[a] > 0 && PlayerPrefs.GetInt("Levels") > GameSetting.LevBossterPrice)
        {
            RewardBoost();
        }

        if (TopBarMap.instance)
        {
            TopBarMap.instance.updateCoinGem();
        }

        HideDailyBonus();

        // Offers the starter pack when the Starterpark key exists and BuyStaterPack has not been
        // set.
        if (PlayerPrefs.HasKey("Starterpark") && !PlayerPrefs.HasKey("BuyStaterPack"))
        {
            MapController.instance.OnShowStarterPack();
        }
    }

    private void ShowReward()
    {
        // Chained tweens, each 0.2 seconds: move up to local y 90, grow to 1.4, then settle back
        // to 1.
        groupReward.gameObject.transform.DOLocalMoveY(90, 0.2f).OnComplete(() =>
        {
            groupReward.gameObject.transform.DOScale(new Vector3(1.4f, 1.4f,1f), .2f).OnComplete(() =>
            {
                groupReward.gameObject.transform.DOScale(Vector3.one, .2f).OnComplete(() =>
                {

                });
            });
        });
        AudioManage.instance.PlayCongrat();
        int a = CurDay - 1;
        // Each reward group appears only when its amount for this day is above zero.
        if (GameSetting.CoinDaily[a] > 0)
        {
            coinNum.text = "+" + GameSetting.CoinDaily[a].ToString();
            groupCoin.SetActive(true);
        }

        if (GameSetting.GemDaily[a] > 0)
        {
            gemNum.text = "+" + GameSetting.GemDaily[a].ToString();
            groupGem.SetActive(true);
        }

        if (GameSetting.BoostDaily[a] > 0 && PlayerPrefs.GetInt("Levels") > GameSetting.LevBossterPrice)
        {
            boostNum.text = "+" + GameSetting.BoostDaily[a].ToString();
            RandomBoost();
            groupBoost.SetActive(true);
        }
        btnOK.SetActive(true);
    }

    private void RandomBoost()
    {
        int a = CurDay - 1;
        // Integer Range excludes 100, so 0 to 32 gives the pan icon, 33 to 65 the x2 icon and 66
        // to 99 the time icon.
        randomBoost = UnityEngine.Random.Range(0, 100);
        if (randomBoost < 33)
        {
            IconBoost.sprite = iconPan;
        }
        else if (randomBoost < 66)
        {
            IconBoost.sprite = iconX2;
        }
        else
        {
            IconBoost.sprite = iconTime;
        }
    }

    private void RewardBoost()
    {
        int a = CurDay - 1;
        // Thresholds match RandomBoost: a roll of 50 shows the x2 icon there and calls
        // AddNumberDoubleCoin here.
        if (randomBoost < 33)
        {
            GameConstan.AddNumberNotFire(GameSetting.BoostDaily[a]);
        }
        else if (randomBoost < 66)
        {
            GameConstan.AddNumberDoubleCoin(GameSetting.BoostDaily[a]);
        }
        else
        {
            GameConstan.AddNumberFastCook(GameSetting.BoostDaily[a]);
        }
    }
}
