/*
 * Runs the seafood upgrade popup: coin and gem totals, a progress bar with three milestone gift
 * buttons, and two tabbed scroll lists of upgrade items, one of which is marked as recommended.
 * Each time the popup is enabled it picks the recommended item, switches to the tab that holds it
 * and plays a scale-in animation. Start wires the button listeners once and loads the first
 * progress values. Progress is a PlayerPrefs count out of 22, and gifts unlock at 50%, 75% and
 * 100% unless a PlayerPrefs key marks them claimed. Public methods refresh totals and progress,
 * spawn an upgrade effect, and lock or unlock scrolling and raycasts on both lists. Every tween
 * uses SetUpdate(true), so the tweens keep running when Time.timeScale is zero.
 */
using DG.Tweening;
using Mono.Data.Sqlite;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIUpgradeSeafood : MonoBehaviour {
    /// <summary>
    /// Set by ConnectDB; stays null or unopened if that method throws.
    /// </summary>
    private SqliteConnection _conn;
    private SqliteCommand _cmd;
    private SqliteCommand _cmd1;
    private SqliteDataReader _reader;
    private SqliteDataReader _reader1;

    [SerializeField]
    private Image imgBlack;

    [Header("Info")]
    [SerializeField]
    private Text txtCoin;

    [Header("Info")]
    [SerializeField]
    private Text txtGem;

    [Header("Info")]
    [SerializeField]
    private Text txtPercent;

    [SerializeField]
    private Image imgFill;

    [Header("Button")]
    [SerializeField]
    private Button btnKitchen;

    [Header("Button")]
    [SerializeField]
    private Button btnIngredient;

    [Header("Button")]
    [SerializeField]
    private Button btnClose;

    [SerializeField]
    private Button btnGift1;

    [SerializeField]
    private Button btnGift2;

    [SerializeField]
    private Button btnGift3;

    [Header("Scroll Rect")]
    [SerializeField]
    private ScrollRect scrollKitchen;

    [Header("Scroll Rect")]
    [SerializeField]
    private ScrollRect scrollIngredient;

    [Header("Sprite Handle")]
    [SerializeField]
    public Sprite spriteButtonSelected;

    [Header("Sprite Handle")]
    [SerializeField]
    public Sprite spriteButtonDeselect;

    [Header("Sprite Handle")]
    [SerializeField]
    public Sprite spriteLockUpgrade;

    [Header("Sprite Handle")]
    [SerializeField]
    public Sprite spriteLightLock;

    [Header("Sprite Handle")]
    [SerializeField]
    public Sprite spriteLightFull;

    public GameObject prefabEffectUpgrade;
    public UIRewardHandle uiRewardHandle;
    /// <summary>
    /// Set in Awake by the first instance; any later instance destroys its own GameObject.
    /// </summary>
    public static UIUpgradeSeafood Instance { get; private set; }

    public CanvasGroup canvasKitchen;
    public CanvasGroup canvasIngredient;

    public ItemSeafoodHandle[] LstItemHandle;

    private Tweener tween1;
    private Tweener tween2;
    private Tweener tween3;
    /// <summary>
    /// Database file path that ConnectDB picks for the current platform.
    /// </summary>
    private string path = string.Empty;

    /// <summary>
    /// True from OnEnable until CheckRecomend has switched tabs once, so the tab jump happens only
    /// on the first recommendation after each opening.
    /// </summary>
    private bool checkrecoment;
    /// <summary>
    /// 1-based position of the recommended item found by CheckRecomend; it keeps its value between
    /// calls.
    /// </summary>
    private int index;
    private int min;
    /// <summary>
    /// Stops a second close request while the first is still running.
    /// </summary>
    private bool isClosePopup;
    private void Awake() {
        if (Instance == null)
            Instance = this;
        else
            Destroy(this.gameObject);
    }

    private void Start() {
        // This turns off multi-touch for the whole app, not only for this popup.
        Input.multiTouchEnabled = false;

        // Disabling the Button components makes the gifts ignore clicks until OnCheckReward
        // enables them.
        OnLockGiftButtons();
        // Unity calls OnEnable before Start, so the first recommendation and animation run before
        // this, and the listeners are added only once.
        onInitData();
    }

    public void ResetCheckRecomend() {
        for (int i = 0; i < LstItemHandle.Length; i++) {
            LstItemHandle[i].imgBg.sprite = Resources.Load<Sprite>("img-slot");
        }
    }
    public void CheckRecomend() {
        GameSetting.IndexRecomedArray.Clear();
        for (int i = 0; i < LstItemHandle.Length; i++) {
            // Each item is refreshed first because the next loop copies its indexRecomed value.
            LstItemHandle[i].LoadUnlockUpgrade();

        }
        for (int i = 0; i < LstItemHandle.Length; i++) {
            GameSetting.IndexRecomedArray.Add(LstItemHandle[i].id, LstItemHandle[i].indexRecomed);
        }


        // 30 is an upper bound: only values below 30 can be chosen.
        min = 30;

        // Keys 1 to Count are read and key i is paired with LstItemHandle[i-1], so ids must run 1
        // to N in array order. A candidate needs a positive value, levelUnlock no higher than
        // Num_Levels, and an inactive imgBest. The strict comparison keeps the earliest item on
        // ties. Example: values 5, 0, 3, 3 give index 3.
        for (int i = 1; i < GameSetting.IndexRecomedArray.Count + 1; i++) {

            if (min > GameSetting.IndexRecomedArray[i] && GameSetting.IndexRecomedArray[i] > 0 && LstItemHandle[i - 1].levelUnlock <= GameSetting.Num_Levels && LstItemHandle[i - 1].imgBest.gameObject.activeSelf == false) {

                index = i;
                min = GameSetting.IndexRecomedArray[i];
            }
        }

        // Positions 5 and above are in the ingredient tab and 1 to 4 in the kitchen tab. Because
        // index is not reset, a call with no candidate marks the previous item again; the starting
        // value 0 matches neither branch.
        if (index > 4) {
            if (checkrecoment == true) {
                OnClickIngredientsButton();
                checkrecoment = false;
            }

            LstItemHandle[index - 1].imgBg.sprite = Resources.Load<Sprite>("recommend");
            // Moving it to first sibling puts it at the start of its scroll list.
            LstItemHandle[index - 1].transform.SetAsFirstSibling();
        }
        else if (index > 0) {
            if (checkrecoment == true) {
                OnClickKitchenButton();
                checkrecoment = false;
            }
            LstItemHandle[index - 1].imgBg.sprite = Resources.Load<Sprite>("recommend");
            LstItemHandle[index - 1].transform.SetAsFirstSibling();
        }
    }
    private void OnEnable() {
        checkrecoment = true;
        isClosePopup = false;
        CheckRecomend();

        if (TopBarMap.instance) {
            TopBarMap.instance.HideTopBar();
        }
        // The popup starts centred at zero scale, grows to 0.92 with OutBack easing, then settles
        // at realScale * 0.9.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        // The black overlay starts fully transparent and fades to fadeAmount only after the pop-in
        // ends.
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(Vector3.one * 0.92f, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() => {
            transform.DOScale(GameSupport.GameSupportUI.realScale * 0.9f, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
        // The kitchen list is reset to its start on every opening, whichever tab is shown.
        StartCoroutine(OnResetScroll());
    }
    private void OnDestroy() {
    }

    private void onInitData() {
        imgFill.fillAmount = 0;
        OnSettingButtons();
        OnUpdateData();
    }

    private void OnLockGiftButtons() {
        btnGift1.enabled = false;
        btnGift2.enabled = false;
        btnGift3.enabled = false;
    }

    private void OnSettingButtons() {
        btnKitchen.onClick.AddListener(OnClickKitchenButton);
        btnIngredient.onClick.AddListener(OnClickIngredientsButton);
        btnClose.onClick.AddListener(OnClickCloseButton);
        // Each gift handler opens the reward panel with its number, hides its own button and
        // completes its pulse tween.
        btnGift1.onClick.AddListener(() => {
            OnClickGiftButton(1);
            btnGift1.gameObject.SetActive(false);
            tween1.Kill(true);
            AudioManage.instance.PlayButtonClick();
        });
        btnGift2.onClick.AddListener(() => {
            OnClickGiftButton(2);
            btnGift2.gameObject.SetActive(false);
            tween2.Kill(true);
            AudioManage.instance.PlayButtonClick();
        });
        btnGift3.onClick.AddListener(() => {
            OnClickGiftButton(3);
            btnGift3.gameObject.SetActive(false);
            tween3.Kill(true);
            AudioManage.instance.PlayButtonClick();
        });
    }

    private void OnClickCloseButton() {
        AudioManage.instance.PlayButtonClick();
        // The click sound plays before the guard, so repeated taps still make a sound but only the
        // first one closes the popup.
        if (isClosePopup) { return; }
        isClosePopup = true;
        if (GameSetting.isGamewin) // UpgradeIngredient after GameWin + ads
        {
            // An interstitial is shown when the end-game counter is a positive multiple of
            // Ads_Num, ads are on and no NoAds key exists. For example, Ads_Num 3 and a counter of
            // 6 show an ad, then the counter is set to 0 and saved.
            if (GameSetting.MaxAdsEndgameTemp > 0 && GameSetting.MaxAdsEndgameTemp % GameSetting.Ads_Num == 0 && GameSetting.Ads_On == 1 && (PlayerPrefs.HasKey("NoAds") == false)) {
                AdsController.instance.ShowAdMobInter(AdsController.AdLocation.LevelComplete);
                GameSetting.OnLogEvent("Ads GameWin", 1);
                GameSetting.MaxAdsEndgameTemp = 0;
                PlayerPrefs.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);

            }

            if (TopBar.instance != null) {
                TopBar.instance.Loading(0, 2);

            }
        }
        else {
            // The overlay is cleared at once, before the shrink animation starts.
            GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
            transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => {
                // The map top bar comes back only when the level screen is not open.
                if (UIMapHandle.Instance && !UIMapHandle.Instance.levelSreen.gameObject.activeSelf) {
                    if (TopBarMap.instance) {
                        TopBarMap.instance.ShowTopBar();
                    }
                }
                this.gameObject.SetActive(false);
            });
        }



    }

    private IEnumerator OnResetScroll() {
        // Waits until the end of the frame before moving the kitchen list to its left edge.
        yield return new WaitForEndOfFrame();
        scrollKitchen.horizontalNormalizedPosition = 0f;
    }

    private void OnClickKitchenButton() {

        scrollKitchen.gameObject.SetActive(true);
        scrollIngredient.gameObject.SetActive(false);

        scrollKitchen.horizontalNormalizedPosition = 0f;

        btnKitchen.image.sprite = spriteButtonSelected;
        btnIngredient.image.sprite = spriteButtonDeselect;

        // Disabling the active tab's Button stops it being selected again; the other tab becomes
        // clickable.
        btnKitchen.enabled = false;
        btnIngredient.enabled = true;
        AudioManage.instance.PlayButtonClick();
    }

    private void OnClickIngredientsButton() {

        scrollKitchen.gameObject.SetActive(false);
        scrollIngredient.gameObject.SetActive(true);

        scrollIngredient.horizontalNormalizedPosition = 0f;

        btnKitchen.image.sprite = spriteButtonDeselect;
        btnIngredient.image.sprite = spriteButtonSelected;

        btnKitchen.enabled = true;
        btnIngredient.enabled = false;
        AudioManage.instance.PlayButtonClick();

    }

    /// <summary>
    /// Hides both lists and leaves both tabs deselected and clickable.
    /// </summary>
    private void OnClickFashsionButton() {

        scrollKitchen.gameObject.SetActive(false);
        scrollIngredient.gameObject.SetActive(false);

        btnKitchen.image.sprite = spriteButtonDeselect;
        btnIngredient.image.sprite = spriteButtonDeselect;

        btnKitchen.enabled = true;
        btnIngredient.enabled = true;
        AudioManage.instance.PlayButtonClick();

    }
    private void OnClickGiftButton(int typeReward) {
        uiRewardHandle.gameObject.SetActive(true);
        // typeReward is 1, 2 or 3, matching the gift button that was pressed.
        uiRewardHandle.OnRewardUpgradeSeafood(typeReward);
    }

    /// <summary>
    /// A gift unlocks when percent reaches its threshold: 1.0 for gift 3, 0.75 for gift 2, 0.5 for
    /// gift 1. Below a threshold, that button stays as Start left it.
    /// </summary>
    private void OnCheckReward(float percent) {
        if (percent >= 1.0f) {
            if (!PlayerPrefs.HasKey("SEAFOOD_REWARD_UPGRADE_3")) {
                // The enabled check stops the pulse from restarting on every progress update.
                if (!btnGift3.enabled) {
                    btnGift3.enabled = true;
                    OnPlayEffectLoop(btnGift3.gameObject, tween3, true);
                }
            }
            else {
                btnGift3.gameObject.SetActive(false);
                tween3.Kill(true);
            }
        }

        if (percent >= 0.75f) {
            if (!PlayerPrefs.HasKey("SEAFOOD_REWARD_UPGRADE_2")) {
                if (!btnGift2.enabled) {
                    btnGift2.enabled = true;
                    OnPlayEffectLoop(btnGift2.gameObject, tween2, true);
                }
            }
            else {
                btnGift2.gameObject.SetActive(false);
                tween2.Kill(true);
            }
        }

        if (percent >= 0.5f) {
            if (!PlayerPrefs.HasKey("SEAFOOD_REWARD_UPGRADE_1")) {
                if (!btnGift1.enabled) {
                    btnGift1.enabled = true;
                    OnPlayEffectLoop(btnGift1.gameObject, tween1, true);
                }
            }
            else {
                btnGift1.gameObject.SetActive(false);
                tween1.Kill(true);
            }
        }
    }

    private void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop) {
        tweenEffect.Kill(false);
        tweenEffect.Restart(true);

        // The chain scales up to 1.2 over 0.5s, down to 0.9, back to 1, then holds at 1 for 0.2s.
        tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).SetUpdate(true).OnComplete(() => {
            obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetUpdate(true).OnComplete(() => {
                obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(() => {
                    obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(() => {
                    });
                });
            });
        });
        // With loop set, only the first scale tween repeats forever as a yoyo. DOTween fires
        // OnComplete only after the last loop, so the later steps run only when loop is false.
        if (loop) {
            tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
        }
    }
    private void ConnectDB() {
        try {
            // On Android the file lives in persistentDataPath; on other platforms it lives in
            // dataPath.
            if (Application.platform != RuntimePlatform.Android) {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }

            // A missing file is copied out of the APK through a jar URL. The empty while loop
            // blocks the main thread until that load finishes.
            if (!System.IO.File.Exists(path)) {
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!load.isDone) { }
                System.IO.File.WriteAllBytes(path, load.bytes);
            }

            // A path saved under PATH_DATABASE is used instead, but only if that file exists.
            if (PlayerPrefs.HasKey("PATH_DATABASE") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE"))) {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
            }
            else {
                _conn = new SqliteConnection("URI=file:" + path);
            }

            _conn.Open();
        }
        catch (Exception ex) {
            // Errors are only logged, so callers must not assume _conn is open.
            Debug.Log(ex.ToString());
        }
    }

    public void OnRefreshData() {
        // Concatenating an empty string turns the numbers into text.
        txtCoin.text = GameConstan.GetCoin() + string.Empty;
        txtGem.text = GameConstan.GetGem() + string.Empty;
    }

    public void OnUpdateData(bool isPlayAnimation = false) {
        OnRefreshData();
        OnUpdateProgress(isPlayAnimation);
    }

    public void OnUpdateProgress(bool isPlayAnimation) {
        int total = PlayerPrefs.GetInt("SEAFOOD_UPGRADE_PROGRESS", 0);
        // Example: 11 upgrades give 0.5. Values above 22 give a percent over 1, which fillAmount
        // clamps but the label does not.
        float percent = total / 22f;
        if (isPlayAnimation) {
            // The bar is tweened only when its value changes; otherwise it is set directly.
            if (imgFill.fillAmount != percent) {
                imgFill.DOFillAmount(percent, 0.5f).SetUpdate(true);
            }
            else {
                imgFill.fillAmount = percent;
            }

        }
        else {
            imgFill.fillAmount = percent;
        }

        // The cast truncates: 21/22 = 0.9545 shows as 95%.
        txtPercent.text = (int)(percent * 100) + "%";

        OnCheckReward(percent);
    }

    public void OnCreateEffect(Transform parent, Vector3 startPos = new Vector3()) {
        // The effect is parented to the caller's transform, reset to unit scale and placed at
        // startPos, which is zero by default.
        GameObject newEffect = Instantiate(prefabEffectUpgrade, parent);
        newEffect.transform.localScale = new Vector3(1f, 1f, 1f);
        newEffect.transform.localPosition = startPos;
    }

    /// <summary>
    /// Stops horizontal dragging on both lists; OnUnLockScrolls turns it back on.
    /// </summary>
    public void OnLockScrolls() {
        scrollIngredient.horizontal = false;
        scrollKitchen.horizontal = false;
    }

    public void OnUnLockScrolls() {
        scrollIngredient.horizontal = true;
        scrollKitchen.horizontal = true;
    }

    /// <summary>
    /// Stops both list canvases from taking pointer hits until OnUnlockRaycast is called.
    /// </summary>
    public void OnLockRaycast() {
        canvasKitchen.blocksRaycasts = false;
        canvasIngredient.blocksRaycasts = false;
    }

    public void OnUnlockRaycast() {
        canvasKitchen.blocksRaycasts = true;
        canvasIngredient.blocksRaycasts = true;
    }
}
