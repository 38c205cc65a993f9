/*
 * Runs the steak-house upgrade popup. It shows the coin and gem totals, turns a stored upgrade
 * count into a progress bar and a percentage, unlocks up to three gift buttons at progress
 * thresholds, and highlights one recommended item while switching to the tab that holds it. Start
 * locks the gift buttons and wires the listeners once, and each OnEnable reruns the recommendation
 * and plays the open animation. OnUpdateData calls OnRefreshData and OnUpdateProgress, and
 * OnUpdateProgress passes the fraction on to OnCheckReward, so one OnUpdateData call refreshes the
 * totals, the bar and the gifts together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GameSupport;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradeSteakHouse : MonoBehaviour
{
    /// <summary>
    /// Single live instance: Awake keeps the first one and destroys the GameObject of any later
    /// copy.
    /// </summary>
    public static UIUpgradeSteakHouse Instance { get; private set; }
    private SqliteConnection _conn;
    private SqliteCommand _cmd;
    private SqliteCommand _cmd1;
    private SqliteDataReader _reader;
    private SqliteDataReader _reader1;
    [SerializeField] private Image imgBlack;
    [Header("Info")] [SerializeField] private Text txtCoin;
    [SerializeField] private Text txtGem;
    [SerializeField] private Text txtPercent;
    [SerializeField] private Image imgFill;

    [Header("Button")] [SerializeField] private Button btnKitchen;
    [SerializeField] private Button btnIngredient;
    [SerializeField] private Button btnClose;
    [SerializeField] private Button btnGift1;
    [SerializeField] private Button btnGift2;
    [SerializeField] private Button btnGift3;

    [Header("Scroll Rect")] [SerializeField]
    private ScrollRect scrollKitchen;

    [SerializeField] private ScrollRect scrollIngredient;

    [Header("Sprite Handle")] public Sprite spriteButtonSelected;
    public Sprite spriteButtonDeselect;
    public Sprite spriteLockUpgrade;
    public Sprite spriteLightLock;
    public Sprite spriteLightFull;
    public GameObject prefabEffectUpgrade;
    public UIRewardHandle uiRewardHandle;
    public CanvasGroup canvasKitchen;
    public CanvasGroup canvasIngredient;
    /// <summary>
    /// CheckRecomend pairs key i with LstItemHandle[i - 1], so this array must list items whose ids
    /// run 1..N in array order.
    /// </summary>
    public ItemSteakHouse[] LstItemHandle;
    private Tweener tween1;
    private Tweener tween2;
    private Tweener tween3;
    /// <summary>
    /// Set to true on each OnEnable and cleared after the first tab switch in CheckRecomend, so a
    /// popup opening jumps to the recommended tab only once.
    /// </summary>
    private bool checkrecoment;
    private string path = string.Empty;
    /// <summary>
    /// One-based position of the recommended item, where 1..4 fall on the kitchen tab and higher
    /// values fall on the ingredient tab.
    /// </summary>
    private int index;
    private int min;
    /// <summary>
    /// Guards OnClickCloseButton against a second click while the close is running, and OnEnable
    /// clears it again.
    /// </summary>
    private bool isClosePopup;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Gift buttons are disabled before onInitData runs, because OnCheckReward only enables a
    /// button and starts its pulse when that button is still disabled.
    /// </summary>
    private void Start()
    {
        Input.multiTouchEnabled = false;
        OnLockGiftButtons();
        onInitData();
    }

    /// <summary>
    /// Puts the default slot background back on every item, which undoes the "recommend" highlight
    /// set by CheckRecomend.
    /// </summary>
    public void ResetCheckRecomend()
    {
        for (int i = 0; i < LstItemHandle.Length; i++)
        {
            LstItemHandle[i].imgBg.sprite = Resources.Load<Sprite>("img-slot");
        }
    }

    /// <summary>
    /// Refreshes every item's unlock state, then picks the unlocked item with the smallest positive
    /// recommendation value below 30 that isn't showing imgBest. Because the comparison is strict,
    /// the first of several equal values wins. For example, values {1:5, 2:3, 3:3} select index 2.
    /// </summary>
    public void CheckRecomend()
    {
        GameSetting.IndexRecomedArray.Clear();
        for (int i = 0; i < LstItemHandle.Length; i++)
        {
            LstItemHandle[i].LoadUnlockUpgrade();
        }

        for (int i = 0; i < LstItemHandle.Length; i++)
        {
            GameSetting.IndexRecomedArray.Add(LstItemHandle[i].id, LstItemHandle[i].indexRecomed);
        }

        // A value must be below this starting bound to be picked at all.
        min = 30;
        // The loop looks values up by key i rather than by position.
        for (int i = 1; i < GameSetting.IndexRecomedArray.Count + 1; i++)
        {
            if (min > GameSetting.IndexRecomedArray[i] && GameSetting.IndexRecomedArray[i] > 0 &&
                LstItemHandle[i - 1].levelUnlock <= GameSetting.Num_Levels &&
                !LstItemHandle[i - 1].imgBest.gameObject.activeSelf)
            {
                index = i;
                min = GameSetting.IndexRecomedArray[i];
            }
        }

        // Indexes above 4 belong to the ingredient list. An index of 6, for example, opens the
        // ingredient tab and moves LstItemHandle[5] to the front.
        if (index > 4)
        {
            if (checkrecoment == true)
            {
                OnClickIngredientsButton();
                checkrecoment = false;
            }

            LstItemHandle[index - 1].imgBg.sprite = Resources.Load<Sprite>("recommend");
            // Making the item the first sibling places it at the start of its scroll list.
            LstItemHandle[index - 1].transform.SetAsFirstSibling();
        }
        else if (index > 0)
        {
            if (checkrecoment == true)
            {
                OnClickKitchenButton();
                checkrecoment = false;
            }

            LstItemHandle[index - 1].imgBg.sprite = Resources.Load<Sprite>("recommend");
            LstItemHandle[index - 1].transform.SetAsFirstSibling();
        }
    }

    /// <summary>
    /// Each opening first reruns the recommendation, then scales the popup up from zero. The first
    /// tween eases to 0.92 with overshoot, then settles at realScale * 0.9 while the black overlay
    /// fades in. SetUpdate(true) makes these tweens ignore Time.timeScale.
    /// </summary>
    void OnEnable()
    {
        checkrecoment = true;
        isClosePopup = false;
        CheckRecomend();
        if (TopBarMap.instance)
        {
            TopBarMap.instance.HideTopBar();
        }

        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        transform.DOScale(Vector3.one * 0.92f, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true)
            .OnComplete(() =>
            {
                transform.DOScale(GameSupportUI.realScale * 0.9f, GameSupportUI.timeStart2).SetUpdate(true);
                imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
            });
        // The kitchen scroll is reset after the frame ends, so the reset comes after this frame's
        // UI updates.
        StartCoroutine(OnResetScroll());
    }

    private void OnDestroy()
    {
    }

    private void onInitData()
    {
        imgFill.fillAmount = 0;
        OnSettingButtons();
        OnUpdateData(false);
    }

    void OnLockGiftButtons()
    {
        btnGift1.enabled = false;
        btnGift2.enabled = false;
        btnGift3.enabled = false;
    }

    /// <summary>
    /// These listeners are added only from Start through onInitData, so reopening the popup does
    /// not add them again.
    /// </summary>
    private void OnSettingButtons()
    {
        btnKitchen.onClick.AddListener(OnClickKitchenButton);
        btnIngredient.onClick.AddListener(OnClickIngredientsButton);
        btnClose.onClick.AddListener(OnClickCloseButton);
        btnGift1.onClick.AddListener(() =>
        {
            OnClickGiftButton(1);
            btnGift1.gameObject.SetActive(false);
            // Kill(true) completes the pulse tween before killing it, so the button is left at the
            // tween's end scale.
            tween1.Kill(true);
            AudioManage.instance.PlayButtonClick();
        });
        btnGift2.onClick.AddListener(() =>
        {
            OnClickGiftButton(2);
            btnGift2.gameObject.SetActive(false);
            tween2.Kill(true);
            AudioManage.instance.PlayButtonClick();
        });
        btnGift3.onClick.AddListener(() =>
        {
            OnClickGiftButton(3);
            btnGift3.gameObject.SetActive(false);
            tween3.Kill(true);
            AudioManage.instance.PlayButtonClick();
        });
    }

    /// <summary>
    /// The click sound plays before the guard, so repeated clicks still make a sound but close only
    /// once.
    /// </summary>
    private void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();

        if (isClosePopup) return;
        isClosePopup = true;
        if (GameSetting.isGamewin)
        {
            // An interstitial is shown only when the end-game counter is positive and a multiple
            // of Ads_Num, ads are on, and no "NoAds" key exists. With Ads_Num 3, for example,
            // counts 3 and 6 show an ad and count 4 doesn't. The counter is then reset to 0 and
            // saved.
            if (GameSetting.MaxAdsEndgameTemp > 0 &&
                GameSetting.MaxAdsEndgameTemp % GameSetting.Ads_Num == 0 &&
                GameSetting.Ads_On == 1 &&
                PlayerPrefs.HasKey("NoAds") == false)
            {
                AdsController.instance.ShowAdMobInter(AdsController.AdLocation.LevelComplete);
                GameSetting.OnLogEvent("Ads GameWin", 1);
                GameSetting.MaxAdsEndgameTemp = 0;
                PlayerPrefs.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
            }

            if (TopBar.instance != null)
            {
                TopBar.instance.Loading(0, GameConstan.id_map);
            }
        }
        else
        {
            // When no game has been won, the popup shrinks and then deactivates itself. The top
            // bar comes back only if the map's level screen isn't active.
            GameSupportUI.OnSetAlphaImage(imgBlack, 0);
            transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
            {
                if (UIMapHandle.Instance && !UIMapHandle.Instance.levelSreen.gameObject.activeSelf && TopBarMap.instance)
                {
                    TopBarMap.instance.ShowTopBar();
                }

                gameObject.SetActive(false);
            });
        }
    }

    IEnumerator OnResetScroll()
    {
        yield return new WaitForEndOfFrame();
        scrollKitchen.horizontalNormalizedPosition = 0;
    }

    /// <summary>
    /// The active tab's button is disabled so it can't be clicked again, and the other tab's button
    /// is enabled.
    /// </summary>
    void OnClickKitchenButton()
    {
        scrollKitchen.gameObject.SetActive(true);
        scrollIngredient.gameObject.SetActive(false);
        scrollKitchen.horizontalNormalizedPosition = 0;
        btnKitchen.image.sprite = spriteButtonSelected;
        btnIngredient.image.sprite = spriteButtonDeselect;
        btnKitchen.enabled = false;
        btnIngredient.enabled = true;
        AudioManage.instance.PlayButtonClick();
    }

    void OnClickIngredientsButton()
    {
        scrollKitchen.gameObject.SetActive(false);
        scrollIngredient.gameObject.SetActive(true);
        scrollIngredient.horizontalNormalizedPosition = 0;
        btnKitchen.image.sprite = spriteButtonDeselect;
        btnIngredient.image.sprite = spriteButtonSelected;
        btnKitchen.enabled = true;
        btnIngredient.enabled = false;
        AudioManage.instance.PlayButtonClick();

    }

    /// <summary>
    /// Hides both lists and deselects both tab buttons, leaving both clickable.
    /// </summary>
    void OnClickFashsionButton()
    {
        scrollKitchen.gameObject.SetActive(false);
        scrollIngredient.gameObject.SetActive(false);
        btnKitchen.image.sprite = spriteButtonDeselect;
        btnIngredient.image.sprite = spriteButtonDeselect;
        btnKitchen.enabled = true;
        btnIngredient.enabled = true;
        AudioManage.instance.PlayButtonClick();
    }

    void OnClickGiftButton(int typeReward)
    {
        uiRewardHandle.gameObject.SetActive(true);
        uiRewardHandle.OnRewardUpgradeSteakHouse(typeReward);
    }

    /// <summary>
    /// The three checks are independent, so a full bar handles all three gifts. A value of 0.8, for
    /// example, enables gifts 1 and 2 only. A saved STEAKHOUSE_REWARD_UPGRADE_n key hides gift n,
    /// and the enabled check keeps a running pulse from being restarted on every update.
    /// </summary>
    void OnCheckReward(float percent)
    {
        if (percent >= 1)
        {
            if (!PlayerPrefs.HasKey("STEAKHOUSE_REWARD_UPGRADE_3"))
            {
                if (!btnGift3.enabled)
                {
                    btnGift3.enabled = true;
                    OnPlayEffectLoop(btnGift3.gameObject, ref tween3);
                }
            }
            else
            {
                btnGift3.gameObject.SetActive(false);
                tween3.Kill(true);
            }
        }

        if (percent >= 0.75f)
        {
            if (!PlayerPrefs.HasKey("STEAKHOUSE_REWARD_UPGRADE_2"))
            {
                if (!btnGift2.enabled)
                {
                    btnGift2.enabled = true;
                    OnPlayEffectLoop(btnGift2.gameObject, ref tween2);
                }
            }
            else
            {
                btnGift2.gameObject.SetActive(false);
                tween2.Kill(true);
            }
        }


        if (percent >= 0.5f)
        {
            if (!PlayerPrefs.HasKey("STEAKHOUSE_REWARD_UPGRADE_1"))
            {
                if (!btnGift1.enabled)
                {
                    btnGift1.enabled = true;
                    OnPlayEffectLoop(btnGift1.gameObject, ref tween1);
                }
            }
            else
            {
                btnGift1.gameObject.SetActive(false);
                tween1.Kill(true);
            }
        }
    }

    /// <summary>
    /// The tweener is passed by ref so the caller's field keeps the new handle for a later Kill.
    /// The chain scales the button to 1.2 over 0.5s, to 0.9 and back to 1 over 0.2s each, then
    /// holds for 0.2s. When loop is true, the first tween repeats with no end.
    /// </summary>
    void OnPlayEffectLoop(GameObject obj, ref Tweener tweenEffect, bool loop = true)
    {
        tweenEffect.Kill(false);
        tweenEffect.Restart();
        tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).SetUpdate(true).OnComplete(() =>
            obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1), 0.2f).SetUpdate(true).OnComplete(() =>
                obj.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetUpdate(true).OnComplete(() =>
                    obj.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetUpdate(true).OnComplete((() =>
                    {
                    }))
                )
            )
        );
        if (loop) tweenEffect.SetLoops(-1, LoopType.Restart).SetUpdate(true);
    }

    /// <summary>
    /// Uses the data folder on non-Android platforms and the persistent folder on Android. If that
    /// file is missing, it reads the bundled copy from the APK assets, waits in a loop until the
    /// read is done, and writes the bytes out. A stored PATH_DATABASE that exists on disk takes
    /// precedence. Any exception is only logged, which leaves _conn unopened.
    /// </summary>
    void ConnectDB()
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

            if (!System.IO.File.Exists(path))
            {
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!load.isDone)
                {
                }

                System.IO.File.WriteAllBytes(path, load.bytes);
            }

            if (PlayerPrefs.HasKey("PATH_DATABASE") &&
                System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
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

    public void OnRefreshData(bool playEffect = false)
    {
        txtCoin.text = GameConstan.GetCoin() + string.Empty;
        txtGem.text = GameConstan.GetGem() + string.Empty;
    }

    public void OnUpdateData(bool isPlayAnimation = false)
    {
        OnRefreshData();
        OnUpdateProgress(isPlayAnimation);
    }

    /// <summary>
    /// Divides the stored count by 26 to get the fraction. A count of 13, for example, gives 0.5,
    /// shows "50%" and reaches gift 1. A count of 20 gives 0.769, and the int cast shows "76%". The
    /// fill animates over 0.5s only when requested and when the value actually changes.
    /// </summary>
    public void OnUpdateProgress(bool isPlayAnimation)
    {
        int progress = PlayerPrefs.GetInt("STEAKHOUSE_UPGRADE_PROGRESS", 0);

        float progressFloat = progress / 26.0f;
        if (isPlayAnimation)
        {
            if (imgFill.fillAmount != progressFloat)
            {
                imgFill.DOFillAmount(progressFloat, 0.5f).SetUpdate(true);
            }
            else
            {
                imgFill.fillAmount = progressFloat;
            }
        }
        else
        {
            imgFill.fillAmount = progressFloat;
        }

        txtPercent.text = (int) (progressFloat * 100) + "%";
        OnCheckReward(progressFloat);
    }

    /// <summary>
    /// The new effect is parented under the given transform at unit scale and placed at startPos,
    /// which is the local origin by default.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = default(Vector3))
    {
        var itemEffect = Instantiate(prefabEffectUpgrade, parent);
        itemEffect.transform.localScale = new Vector3(1, 1, 1);
        itemEffect.transform.localPosition = startPos;
    }

    /// <summary>
    /// Turns off horizontal dragging on both lists; OnUnLockScrolls turns it back on.
    /// </summary>
    public void OnLockScrolls()
    {
        scrollIngredient.horizontal = false;
        scrollKitchen.horizontal = false;
    }

    public void OnUnLockScrolls()
    {
        scrollIngredient.horizontal = true;
        scrollKitchen.horizontal = true;
    }

    /// <summary>
    /// With blocksRaycasts off, no element under either canvas group receives pointer clicks until
    /// OnUnlockRaycast is called.
    /// </summary>
    public void OnLockRaycast()
    {
        canvasKitchen.blocksRaycasts = false;
        canvasIngredient.blocksRaycasts = false;
    }

    public void OnUnlockRaycast()
    {
        canvasKitchen.blocksRaycasts = true;
        canvasIngredient.blocksRaycasts = true;
    }
}
