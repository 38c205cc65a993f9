/*
 * Drives one card of the seafood upgrade screen, where the inspector-set id (1 to 11 in
 * OnSetItemData) picks an item whose current rank is held in a GameSetting counter. OnSetItemData
 * loads the current-rank and next-rank rows of the Upgrade_Seafood table from a local SQLite file,
 * then draws the card as locked, upgradable or fully upgraded. A click on the upgrade button
 * checks coins and gems, opens the shop if either is short, and otherwise pays, saves the new item
 * value and rank to Common, GameSetting and PlayerPrefs, and redraws the card with an animation
 * through OnUpgradeSuccess. Each query method opens the shared _conn through ConnectDB and closes
 * it again at its end.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using System.Data;
using System;
using DG.Tweening;

public class ItemSeafoodHandle : MonoBehaviour
{

    /// <summary>
    /// Resolved database file path, rebuilt by every ConnectDB call.
    /// </summary>
    string path = string.Empty;
    /// <summary>
    /// Set in the inspector; selects which item, GameSetting counter and sprite path this card uses
    /// in OnSetItemData, OnClickUpgradeButton and CheckRank.
    /// </summary>
    public int id;
    public Text txtName;
    public Image imgItem;
    /// <summary>
    /// Rank pips; the show methods index 0 to 2, so at least three entries must be assigned.
    /// </summary>
    public Image[] imgProgress;
    public Text txtUpgrade1;
    public Text txtUpgrade2;
    public Text txtCoin;
    public Text txtGem;
    public Text txtLock;
    public Button btnUpgrade;
    public Image imgArrow1;
    public Image imgArrow2;
    public Image imgLight;
    public Image imgCoin;
    public Image imgGem;
    public Image imgInfo;
    public Image imgBest;
    public Image imgBg;
    SqliteConnection _conn;
    SqliteCommand _cmd;
    SqliteCommand _cmd1;
    SqliteDataReader _reader;
    SqliteDataReader _reader1;

    public string itemName;
    public int coinPrice;
    public int gemPrice;
    public int levelUnlock;
    public int indexRecomed;
    /// <summary>
    /// Current-rank values read from columns 2, 8 and 9 of the current row; slot 2 is shown as the
    /// "Qty" before the arrow.
    /// </summary>
    public int[] itemData = new int[3];
    /// <summary>
    /// Same three columns read from the next-rank row; slot 0 is what an upgrade writes into Common
    /// and PlayerPrefs.
    /// </summary>
    public int[] itemDataUpgrade = new int[3];

    /// <summary>
    /// Holds the delayed sibling reorder started by OnShowFullItem so OnDestroy can cancel it
    /// before the object is gone.
    /// </summary>
    Tween tween;
    Tween tween1;

    // Use this for initialization
    void Start()
    {
        // First draw passes true so a fully upgraded card moves to the end of its siblings at once
        // instead of after the three-second delay.
        OnSetItemData(id, true);
        // The lambda reads the id field at click time, so changing id later changes which item a
        // click upgrades.
        btnUpgrade.onClick.AddListener(() => OnClickUpgradeButton(id));
    }

    private void OnDestroy()
    {
        tween.Kill(false);
    }

    /// <summary>
    /// Analytics event name, rebuilt on each successful upgrade.
    /// </summary>
    string strName = string.Empty;
    /// <summary>
    /// Kept as a field, so an id outside CheckRank's cases returns whatever rank the previous call
    /// left.
    /// </summary>
    private int _rank;

    /// <summary>
    /// Maps the item id to its rank counter and a sprite path whose {0} is later filled with a rank
    /// from 1 to 3; an unknown id leaves the card untouched.
    /// </summary>
    void OnSetItemData(int id, bool sortingOrder = false)
    {
        switch (id)
        {
            case 1:
                OnSetData(1, GameSetting.Machine_Soda_Up, "Seafood/Up{0}/Machine_Juice", sortingOrder);
                break;
            case 2:
                OnSetData(2, GameSetting.Pan_Fish_Up, "Seafood/Up{0}/Pan_Fish", sortingOrder);
                break;
            case 3:
                OnSetData(3, GameSetting.Pan_Lobster_Up, "Seafood/Up{0}/Pan_Lobster", sortingOrder);
                break;
            case 4:
                OnSetData(4, GameSetting.Pan_Soup_Up, "Seafood/Up{0}/Pan_Soup", sortingOrder);
                break;
            case 5:
                OnSetData(5, GameSetting.Fish_Up, "Seafood/Up{0}/Fish", sortingOrder);
                break;
            case 6:
                OnSetData(6, GameSetting.Fish_Vegie_Up, "Seafood/Up{0}/Vegie", sortingOrder);
                break;
            case 7:
                OnSetData(7, GameSetting.Fish_Sauce_Up, "Seafood/Up{0}/Sauce", sortingOrder);
                break;
            case 8:
                OnSetData(8, GameSetting.Lobster_Up, "Seafood/Up{0}/Lobster", sortingOrder);
                break;
            case 9:
                OnSetData(9, GameSetting.Lobster_Lemon_Up, "Seafood/Up{0}/Lemon", sortingOrder);
                break;
            case 10:
                OnSetData(10, GameSetting.Lobster_Salad_Up, "Seafood/Up{0}/Salad", sortingOrder);
                break;
            case 11:
                OnSetData(11, GameSetting.Coca_Up, "Seafood/Up{0}/cup1", sortingOrder);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Both balances must cover their price; a price of 0 always passes for that currency.
    /// </summary>
    private bool OnCheckUpgradePrice()
    {
        int _gem = GameConstan.GetGem();
        int _coin = GameConstan.GetCoin();
        if (_coin >= coinPrice && _gem >= gemPrice)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Coin shortfall wins: when both currencies are short, the coin tab opens. The event is logged
    /// even when neither branch runs.
    /// </summary>
    private void OnShowPopupIAP()
    {
        int _gem = GameConstan.GetGem();
        int _coin = GameConstan.GetCoin();
        if (coinPrice > _coin)
        {
            OnInitIAP(false);
        }
        else if (gemPrice > _gem)
        {
            OnInitIAP(true);
        }
        GameSetting.OnLogEvent("Click_Upgrade_ShowShop", 1);
    }

    /// <summary>
    /// Prefers the map top bar and falls back to the regular one; if neither instance exists the
    /// shop silently does not open.
    /// </summary>
    private void OnInitIAP(bool isGemTab)
    {
        if (TopBarMap.instance != null)
        {
            if (!isGemTab)
            {
                TopBarMap.instance.BuyCoinsUpgrade();
            }
            else
            {
                TopBarMap.instance.BuyGemsUpgrade();
            }
        }
        else
        {
            if (TopBar.instance != null)
            {
                if (!isGemTab)
                {
                    TopBar.instance.BuyCoins();
                }
                else
                {
                    TopBar.instance.BuyGems();
                }
            }
        }
    }

    /// <summary>
    /// Loads the database rows first, because levelUnlock, itemName and the prices used below are
    /// all set by OnLoadItemData.
    /// </summary>
    void OnSetData(int idProduct, int indexUpgrade, string path, bool sortingOrder = false)
    {
        // Player level from PlayerPrefs; a missing key reads as 0, so any item with levelUnlock
        // above 0 shows as locked.
        int itemLevel = PlayerPrefs.GetInt("Levels");

        OnLoadItemData(idProduct, indexUpgrade);

        txtName.text = itemName;
        // A locked card returns before the price texts are set, so they keep their previous text.
        if (levelUnlock > itemLevel)
        {
            OnShowLockItem();
            return;
        }
        else
        {
            // Ranks 0 to 2 still have a next rank to buy; rank 3 or more shows the finished card.
            if (indexUpgrade < 3)
            {
                OnShowUnlockItem(indexUpgrade, path, sortingOrder);
            }
            else
            {
                OnShowFullItem(path, sortingOrder);
            }
        }
        txtCoin.text = coinPrice.ToString();
        txtGem.text = gemPrice.ToString();
    }

    /// <summary>
    /// Hides every purchase control and all rank pips and shows only the lock sprite and the unlock
    /// level.
    /// </summary>
    void OnShowLockItem()
    {
        imgItem.sprite = UIUpgradeSeafood.Instance.spriteLockUpgrade;
        btnUpgrade.gameObject.SetActive(false);
        imgArrow1.gameObject.SetActive(false);
        imgArrow2.gameObject.SetActive(false);
        imgGem.gameObject.SetActive(false);
        imgCoin.gameObject.SetActive(false);
        imgInfo.gameObject.SetActive(false);
        imgBest.gameObject.SetActive(false);
        txtLock.gameObject.SetActive(true);
        txtLock.text = "Item unlock at level " + levelUnlock;
        for (int i = 0; i < 3; i++)
        {
            imgProgress[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Builds the upgrade hint from the change in the first value. Example: itemData[0] = 10 and
    /// itemDataUpgrade[0] = 8 give num1 = 2, so 2 / 10 * 100 = 20 and the text "20% Faster"; 100
    /// going to 120 gives num1 = -20 and "20% Price".
    /// </summary>
    private void OnCalculatePercent()
    {
        float[] percenf = new float[2];
        int num1 = itemData[0] - itemDataUpgrade[0];
        int num2 = itemData[0] - itemDataUpgrade[0];

        // When the values are equal neither branch runs and txtUpgrade1 keeps its previous text.
        if (num1 < 0)
        {
            if (itemData[0] != 0)
            {
                percenf[0] = (float)(Mathf.Abs(num1)) / itemData[0] * 100;
                // The cast truncates, so 33.3 shows as "33% Price".
                txtUpgrade1.text = (int)percenf[0] + "% Price";
            }
        }
        else if (num1 > 0)
        {
            if (itemData[1] != 0)
            {
                percenf[0] = (float)(Mathf.Abs(num1)) / itemData[0] * 100;
                txtUpgrade1.text = (int)percenf[0] + "% Faster";
            }
        }

        if (itemData[1] != 0)
        {
            percenf[1] = (float)(Mathf.Abs(num2)) / itemData[1] * 100;

            // The quantity row shows only when the next rank changes slot 2, as in "Qty : 2 -> 3".
            if (itemData[2] == itemDataUpgrade[2])
            {
                imgArrow2.gameObject.SetActive(false);
            }
            else
            {
                imgArrow2.gameObject.SetActive(true);
                txtUpgrade2.text = "Qty : " + itemData[2] + " -> " + itemDataUpgrade[2];
            }
        }
        else
        {
            imgArrow2.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Draws a card that can still be upgraded: item sprite for the next rank, price icons only for
    /// nonzero prices, and one pip per rank already bought.
    /// </summary>
    void OnShowUnlockItem(int indexUpgrade, string path, bool sortingOrder)
    {
        OnCalculatePercent();
        imgLight.sprite = UIUpgradeSeafood.Instance.spriteLightFull;
        imgLight.gameObject.SetActive(true);
        string itemPath;
        if (indexUpgrade < 3)
        {
            // Example: path "Seafood/Up{0}/Pan_Fish" at rank 1 loads "Seafood/Up2/Pan_Fish", so
            // the card previews the sprite of the rank being bought.
            itemPath = string.Format(path, indexUpgrade + 1);
        }
        else
        {
            itemPath = string.Format(path, indexUpgrade);
        }

        btnUpgrade.gameObject.SetActive(true);
        imgArrow1.gameObject.SetActive(true);
        txtLock.gameObject.SetActive(false);
        imgItem.sprite = Resources.Load<Sprite>(itemPath);
        imgInfo.gameObject.SetActive(true);
        imgBest.gameObject.SetActive(false);
        if (coinPrice <= 0)
        {
            imgCoin.gameObject.SetActive(false);
        }
        else
        {
            imgCoin.gameObject.SetActive(true);
        }
        if (gemPrice <= 0)
        {
            imgGem.gameObject.SetActive(false);
        }
        else
        {
            imgGem.gameObject.SetActive(true);
        }
        // All pips are turned off first because the card is redrawn after each upgrade and old
        // pips would otherwise stay on.
        for (int i = 0; i < 3; i++)
        {
            imgProgress[i].gameObject.SetActive(false);
        }
        // Rank 2 lights pips 0 and 1; rank 0 lights none.
        for (int i = 0; i < indexUpgrade; i++)
        {
            imgProgress[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Draws the finished card with the rank-3 sprite, all pips on, the best badge shown and every
    /// purchase control hidden.
    /// </summary>
    void OnShowFullItem(string path, bool isOrder)
    {
        OnCalculatePercent();
        imgItem.sprite = Resources.Load<Sprite>(string.Format(path, 3));
        imgLight.sprite = UIUpgradeSeafood.Instance.spriteLightFull;
        imgCoin.gameObject.SetActive(false);
        imgGem.gameObject.SetActive(false);
        btnUpgrade.gameObject.SetActive(false);
        imgInfo.gameObject.SetActive(false);
        imgArrow1.gameObject.SetActive(false);
        imgArrow2.gameObject.SetActive(false);
        imgBest.gameObject.SetActive(true);
        for (int i = 0; i < 3; i++)
        {
            imgProgress[i].gameObject.SetActive(true);
        }

        // The first draw reorders at once; a redraw after an upgrade waits three seconds so the
        // upgrade animation plays in place before the card jumps to the end.
        if (isOrder)
        {
            this.transform.SetAsLastSibling();
        }
        else
        {
            tween = DOVirtual.DelayedCall(3, () => OnSetSibLing());
        }
    }

    /// <summary>
    /// Moves the card to the end of its parent's children, which draws it over its siblings and
    /// places it last in any sibling-ordered layout.
    /// </summary>
    TweenCallback OnSetSibLing()
    {
        this.transform.SetAsLastSibling();
        return null;
    }

    /// <summary>
    /// Runs after the rank counter has been incremented, so OnSetItemData redraws the card at the
    /// new rank before the screen-wide data refresh.
    /// </summary>
    void OnUpgradeSuccess(int id)
    {
        OnPlayEffect();
        OnSetItemData(id);
        OnUpdateProgress();
        UIUpgradeSeafood.Instance.OnUpdateData(true);
        UIUpgradeSeafood.Instance.OnCreateEffect(this.imgItem.transform, Vector3.zero);
        // Input is blocked and the item image is raised to the Popup sorting layer for the effect;
        // OnEndEffect undoes both after 2.5 seconds.
        UIUpgradeSeafood.Instance.OnLockRaycast();
        OnRemoveCanvasComponent(false);
        AudioManage.instance.PlayUpgrade();
        Invoke("OnEndEffect", 2.5f);
    }

    /// <summary>
    /// Ends the upgrade effect: refreshes the recommendation, re-enables the button, drops the
    /// image's sorting override and restores raycasts.
    /// </summary>
    void OnEndEffect()
    {
        UIUpgradeSeafood.Instance.CheckRecomend();
        btnUpgrade.enabled = true;
        OnRemoveCanvasComponent();
        UIUpgradeSeafood.Instance.OnUnlockRaycast();
    }

    /// <summary>
    /// True only switches the override off and keeps the Canvas component for reuse; false adds a
    /// Canvas if none exists and draws the image at order 3 of the Popup layer.
    /// </summary>
    void OnRemoveCanvasComponent(bool isRemove = true)
    {
        Canvas canvas = imgItem.gameObject.GetComponent<Canvas>();

        if (isRemove)
        {
            if (canvas)
            {
                canvas.overrideSorting = false;
            }
        }
        else
        {
            if (canvas == null)
            {
                canvas = imgItem.gameObject.AddComponent(typeof(Canvas)) as Canvas;
            }
            canvas.overrideSorting = true;
            canvas.sortingLayerName = "Popup";
            canvas.sortingOrder = 3;
        }
    }

    /// <summary>
    /// Counts successful upgrades across all seafood items; a missing key starts at 0, so the first
    /// upgrade stores 1.
    /// </summary>
    void OnUpdateProgress()
    {
        int progress = PlayerPrefs.GetInt("SEAFOOD_UPGRADE_PROGRESS");
        progress++;
        PlayerPrefs.SetInt("SEAFOOD_UPGRADE_PROGRESS", progress);
    }

    /// <summary>
    /// Handles one upgrade purchase for the card's id.
    /// </summary>
    void OnClickUpgradeButton(int id)
    {
        AudioManage.instance.PlayButtonClick();
        // The early return sends a player who cannot pay to the shop and skips ResetCheckRecomend.
        if (!OnCheckUpgradePrice())
        {
            OnShowPopupIAP();
            return;
        }

        switch (id)
        {
            case 1:
                if (OnCheckUpgradePrice())
                {
                    // Coins go through TruCoin, while gems are taken by adding the negative gem
                    // price.
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    // The next rank's first value becomes the live game value and is persisted
                    // under its own key so it survives a restart.
                    Common.TimeCookCoca = itemDataUpgrade[0];
                    PlayerPrefs.SetFloat("TimeCookCoca", Common.TimeCookCoca);
                    // The counter must rise before OnUpgradeSuccess, because the redraw reads it
                    // to pick the new rank's rows and sprite.
                    GameSetting.Machine_Soda_Up++;
                    PlayerPrefs.SetInt("Machine_Soda_Up", GameSetting.Machine_Soda_Up);
                    OnUpgradeSuccess(id);
                    // Built after OnUpgradeSuccess, so itemName already comes from the new rank's
                    // row; e.g. level 2 gives "Upgrade_<name>_lvl_2".
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Machine_Soda_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                    GameSetting.isUpgradeCoca = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 2:
                if (OnCheckUpgradePrice())
                {
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    // Pan items save two values: slot 0 of the next rank into TimeCook and slot 1
                    // into TimeBurnt.
                    Common.TimeCookFish = itemDataUpgrade[0];
                    Common.TimeBurntFish = itemDataUpgrade[1];
                    PlayerPrefs.SetFloat("TimeCookFish", Common.TimeCookFish);
                    PlayerPrefs.SetFloat("TimeBurntFish", Common.TimeBurntFish);
                    GameSetting.Pan_Fish_Up++;
                    PlayerPrefs.SetInt("Pan_Fish_Up", GameSetting.Pan_Fish_Up);
                    OnUpgradeSuccess(id);
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Pan_Fish_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                    GameSetting.isUpgradePanFish = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 3:
                if (OnCheckUpgradePrice())
                {
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    Common.TimeCookLobster = itemDataUpgrade[0];
                    Common.TimeBurntLobster = itemDataUpgrade[1];
                    PlayerPrefs.SetFloat("TimeCookLobster", Common.TimeCookLobster);
                    PlayerPrefs.SetFloat("TimeBurntLobster", Common.TimeBurntLobster);
                    GameSetting.Pan_Lobster_Up++;
                    PlayerPrefs.SetInt("Pan_Lobster_Up", GameSetting.Pan_Lobster_Up);
                    OnUpgradeSuccess(id);
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Pan_Lobster_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                    GameSetting.isUpgradePanLobster = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 4:
                if (OnCheckUpgradePrice())
                {
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    Common.TimeCookSoup = itemDataUpgrade[0];
                    PlayerPrefs.SetFloat("TimeCookSoup", Common.TimeCookSoup);
                    GameSetting.Pan_Soup_Up++;
                    PlayerPrefs.SetInt("Pan_Soup_Up", GameSetting.Pan_Soup_Up);
                    OnUpgradeSuccess(id);
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Pan_Soup_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                    GameSetting.isUpgradeSoup = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 5:
                if (OnCheckUpgradePrice())
                {
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    // From this case on, the saved value is an integer price written with SetInt,
                    // whereas the pan and machine cases store floats.
                    Common.FishPrice = itemDataUpgrade[0];
                    PlayerPrefs.SetInt("FishPrice", Common.FishPrice);
                    GameSetting.Fish_Up++;
                    PlayerPrefs.SetInt("Fish_Up", GameSetting.Fish_Up);
                    OnUpgradeSuccess(id);
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Fish_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                    GameSetting.isUpgradeFish = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 6:
                if (OnCheckUpgradePrice())
                {
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    Common.Fish_VegiePrice = itemDataUpgrade[0];
                    PlayerPrefs.SetInt("Fish_VegiePrice", Common.Fish_VegiePrice);
                    GameSetting.Fish_Vegie_Up++;
                    PlayerPrefs.SetInt("Fish_Vegie_Up", GameSetting.Fish_Vegie_Up);
                    OnUpgradeSuccess(id);
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Fish_Vegie_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                    GameSetting.isUpgradeFishVegie = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 7:
                if (OnCheckUpgradePrice())
                {
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    Common.Fish_SaucePrice = itemDataUpgrade[0];
                    PlayerPrefs.SetInt("Fish_SaucePrice", Common.Fish_SaucePrice);
                    GameSetting.Fish_Sauce_Up++;
                    PlayerPrefs.SetInt("Fish_Sauce_Up", GameSetting.Fish_Sauce_Up);
                    OnUpgradeSuccess(id);
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Fish_Sauce_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                    GameSetting.isUpgradeFishSauce = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 8:
                if (OnCheckUpgradePrice())
                {
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    Common.LobsterPrice = itemDataUpgrade[0];
                    PlayerPrefs.SetInt("LobsterPrice", Common.LobsterPrice);
                    GameSetting.Lobster_Up++;
                    PlayerPrefs.SetInt("Lobster_Up", GameSetting.Lobster_Up);
                    OnUpgradeSuccess(id);
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Lobster_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                    GameSetting.isUpgradeLobster = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 9:
                if (OnCheckUpgradePrice())
                {
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    Common.Lobster_LemonPrice = itemDataUpgrade[0];
                    PlayerPrefs.SetInt("Lobster_LemonPrice", Common.Lobster_LemonPrice);
                    GameSetting.Lobster_Lemon_Up++;
                    PlayerPrefs.SetInt("Lobster_Lemon_Up", GameSetting.Lobster_Lemon_Up);
                    OnUpgradeSuccess(id);
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Lobster_Lemon_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                    GameSetting.isUpgradeLemon = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 10:
                if (OnCheckUpgradePrice())
                {
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    Common.Lobster_SaladPrice = itemDataUpgrade[0];
                    PlayerPrefs.SetInt("Lobster_SaladPrice", Common.Lobster_SaladPrice);
                    GameSetting.Lobster_Salad_Up++;
                    PlayerPrefs.SetInt("Lobster_Salad_Up", GameSetting.Lobster_Salad_Up);
                    OnUpgradeSuccess(id);
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Lobster_Salad_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                    GameSetting.isUpgradeSalad = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 11:
                if (OnCheckUpgradePrice())
                {
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    Common.CocaPrice = itemDataUpgrade[0];
                    PlayerPrefs.SetInt("CocaPrice", Common.CocaPrice);
                    GameSetting.Coca_Up++;
                    PlayerPrefs.SetInt("Coca_Up", GameSetting.Coca_Up);
                    OnUpgradeSuccess(id);
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Coca_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 12:
                if (OnCheckUpgradePrice())
                {
                    GameConstan.TruCoin(coinPrice);
                    GameConstan.AddGem(-gemPrice, true);
                    Common.SoupPrice = itemDataUpgrade[0];
                    PlayerPrefs.SetInt("SoupPrice", Common.SoupPrice);
                    GameSetting.Soup_Up++;
                    PlayerPrefs.SetInt("Soup_Up", GameSetting.Soup_Up);
                    OnUpgradeSuccess(id);
                    strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Soup_Up;
                    GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            default:
                break;
        }
        // Runs after every path that reaches the switch, including ids with no matching case.
        UIUpgradeSeafood.Instance.ResetCheckRecomend();
    }

    /// <summary>
    /// Returns the rank the player would buy next. Example: Pan_Fish_Up = 1 gives rank 2; a counter
    /// of 3 or more gives 0, meaning nothing is left to buy.
    /// </summary>
    private int CheckRank()
    {
        switch (id)
        {
            case 1:
                if (GameSetting.Machine_Soda_Up < 3)
                {
                    _rank = GameSetting.Machine_Soda_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 2:
                if (GameSetting.Pan_Fish_Up < 3)
                {
                    _rank = GameSetting.Pan_Fish_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 3:
                if (GameSetting.Pan_Lobster_Up < 3)
                {
                    _rank = GameSetting.Pan_Lobster_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 4:
                if (GameSetting.Pan_Soup_Up < 3)
                {
                    _rank = GameSetting.Pan_Soup_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 5:
                if (GameSetting.Fish_Up < 3)
                {
                    _rank = GameSetting.Fish_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 6:
                if (GameSetting.Fish_Vegie_Up < 3)
                {
                    _rank = GameSetting.Fish_Vegie_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 7:
                if (GameSetting.Fish_Sauce_Up < 3)
                {
                    _rank = GameSetting.Fish_Sauce_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 8:
                if (GameSetting.Lobster_Up < 3)
                {
                    _rank = GameSetting.Lobster_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 9:
                if (GameSetting.Lobster_Lemon_Up < 3)
                {
                    _rank = GameSetting.Lobster_Lemon_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 10:
                if (GameSetting.Lobster_Salad_Up < 3)
                {
                    _rank = GameSetting.Lobster_Salad_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 11:
                if (GameSetting.Coca_Up < 3)
                {
                    _rank = GameSetting.Coca_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            default:
                break;
        }
        return _rank;
    }
    /// <summary>
    /// Fills indexRecomed and levelUnlock from the next-rank row for the recommendation logic; a
    /// fully upgraded item sets indexRecomed to 0 and skips the database.
    /// </summary>
    public void LoadUnlockUpgrade()
    {
        int rank = CheckRank();
        if (rank == 0)
        {
            indexRecomed = 0;
        }
        else
        {
            ConnectDB();
            // Parameters are bound as strings, leaving the comparison with the stored columns to
            // SQLite.
            string sql = "select * from Upgrade_Seafood where IdProduct=@id and Rank=@rank";
            _cmd = new SqliteCommand(sql, _conn);
            _cmd.Parameters.AddWithValue("@id", id.ToString());
            _cmd.Parameters.AddWithValue("@rank", rank.ToString());
            _reader = _cmd.ExecuteReader();

            // With no matching row both fields keep their previous values; with several rows the
            // last one read wins.
            while (_reader.Read())
            {
                indexRecomed = _reader.GetInt32(7);
                levelUnlock = _reader.GetInt32(4);
            }
            _cmd.Dispose();
            _reader.Close();
            _conn.Close();
        }
    }
    /// <summary>
    /// Reads two rows of the same table at once on one open connection: rank index for what the
    /// card shows now and rank index + 1 for the price and the values after upgrading.
    /// </summary>
    void OnLoadItemData(int id, int index)
    {
        ConnectDB();
        string sql = "SELECT * from Upgrade_Seafood WHERE IdProduct=@id and Rank=@rank";
        string sql1 = "SELECT * from Upgrade_Seafood WHERE IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(sql, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();

        _cmd1 = new SqliteCommand(sql1, _conn);
        _cmd1.Parameters.AddWithValue("@id", id.ToString());
        // At rank 3 this asks for rank 4; if no such row exists, the prices and itemDataUpgrade
        // keep whatever they held before.
        _cmd1.Parameters.AddWithValue("@rank", (index + 1).ToString());
        _reader1 = _cmd1.ExecuteReader();
        // data1
        while (_reader.Read())
        {
            // Column 5 is the display name, 2, 8 and 9 the compared values, and 4 the player level
            // needed to unlock this rank.
            itemName = _reader.GetString(5);
            itemData[0] = _reader.GetInt32(2);
            itemData[1] = _reader.GetInt32(8);
            levelUnlock = _reader.GetInt32(4);
            itemData[2] = _reader.GetInt32(9);
        }
        while (_reader1.Read())
        {
            // The price shown on the card comes from the next rank's row, i.e. the price of buying
            // that rank, with coins in column 3 and gems in column 6.
            coinPrice = _reader1.GetInt32(3);
            gemPrice = _reader1.GetInt32(6);
            itemDataUpgrade[0] = _reader1.GetInt32(2);
            itemDataUpgrade[1] = _reader1.GetInt32(8);
            itemDataUpgrade[2] = _reader1.GetInt32(9);
        }
        // Both readers close before the connection, since they share it.
        _reader.Close();
        _reader1.Close();
        _conn.Close();
    }

    /// <summary>
    /// Squash-and-stretch bounce in chained 0.1-second steps: widen, then narrow while hopping to
    /// local y 80 and back to 74, then settle at scale 1.
    /// </summary>
    void OnPlayEffectUpgrade()
    {
        imgItem.transform.DOScale(new Vector3(1.2f, 1f, 1), 0.1f).OnComplete(() =>
        {
            imgItem.transform.DOLocalMoveY(80, 0.1f).OnComplete(() =>
            {
                imgItem.transform.DOLocalMoveY(74f, 0.1f);
            });
            imgItem.transform.DOScale(new Vector3(1, 1.2f, 0f), 0.1f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(1.2f, 1f, 1), 0.1f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f);
                });
            });
        });
    }

    /// <summary>
    /// Pops the item in from scale zero: 1.2 over 0.5 s, 0.9 over 0.2 s, then 1 over 0.2 s; the
    /// last step tweens to the same scale and adds 0.2 s with no visible change.
    /// </summary>
    void OnPlayEffect()
    {
        imgItem.transform.localScale = Vector3.zero;
        imgItem.transform.DOScale(new Vector3(1.2f, 1.2f, 1), 0.5f).OnComplete(() =>
        {
            imgItem.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
                    {

                    });
                });
            });
        });
    }

    /// <summary>
    /// Same pop animation on any object; SetUpdate(true) runs it on unscaled time, so it still
    /// plays while Time.timeScale is 0.
    /// </summary>
    void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop)
    {
        tweenEffect.Kill(false);
        tweenEffect.Restart();
        tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1), 0.5f).SetUpdate(true).OnComplete(() =>
        {
            obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
            {
                obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
                {
                    obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
                    {

                    });
                });
            });
        });
        if (loop)
        {
            // With loop set, the first scale-up repeats forever, going back and forth between its
            // start and 1.2.
            tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
        }
    }
    /// <summary>
    /// Opens _conn on the game database; every failure is only logged, so _conn may be left
    /// unopened or from an earlier call and the next query then fails.
    /// </summary>
    void ConnectDB()
    {
        try
        {
            // Android reads from persistentDataPath; every other platform uses the data folder
            // next to the build.
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }

            // Copies the database out of the Android package on first run; the empty loop blocks
            // the calling thread until the whole file is read.
            if (!System.IO.File.Exists(path))
            {
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!loadDB.isDone) { }
                System.IO.File.WriteAllBytes(path, loadDB.bytes);
            }
            
            // A path saved under PATH_DATABASE takes priority, but only while that file still
            // exists; otherwise the copied or local file is used.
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
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }
}
