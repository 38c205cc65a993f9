/*
 * Drives one upgrade card in the steakhouse upgrade panel. On start it reads two rows of the
 * SQLite table Upgrade_Stekhouse for this card's product id: the row for the current level and the
 * row for the next level. It then shows the card as locked, upgradable or fully upgraded. A click
 * checks both currencies and deducts the price. It then copies the next row's stat into the static
 * Common value, saves it and the raised level to PlayerPrefs, and reloads the card. The card
 * animates while the parent panel's raycasts stay locked for 2.5 seconds. Every query reopens the
 * shared connection through ConnectDB and closes it at the end, and the loaded fields are read by
 * the display code and the click code.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data;
using System.IO;
using UnityEngine.UI;
using DG.Tweening;

public class ItemSteakHouse : MonoBehaviour
{
    /// <summary>
    /// Product id, used as IdProduct in every query and as the switch key in OnSetItemData,
    /// OnClickUpgradeButton and CheckRank; a value outside 1–13 matches no case, so the card is
    /// never filled in.
    /// </summary>
    public int id;
    public Text txtName;
    public Image imgItem;
    /// <summary>
    /// Needs at least three entries, because the display code always indexes 0, 1 and 2.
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

    /// <summary>
    /// Set and opened by ConnectDB before each query and closed again by the query method, so no
    /// connection stays open between calls.
    /// </summary>
    private SqliteConnection _conn;
    private SqliteCommand _cmd;
    private SqliteCommand _cmd1;
    private SqliteDataReader _reader;
    private SqliteDataReader _reader1;
    /// <summary>
    /// Database file path resolved by ConnectDB for the current platform.
    /// </summary>
    private string path = string.Empty;

    public string itemName;
    /// <summary>
    /// Stats from the current level's row: [0] is column 2, [1] is column 8 and [2] is column 9,
    /// the last shown as the "Qty" value.
    /// </summary>
    public int[] itemData = new int[3];
    /// <summary>
    /// The same three columns read from the next level's row; the click handler copies [0] (and [1]
    /// for ids 2 and 3) into Common when an upgrade is bought.
    /// </summary>
    public int[] itemDataUpgrade = new int[3];
    /// <summary>
    /// Coin and gem prices come from the next level's row (columns 3 and 6), because they are the
    /// cost of reaching that level.
    /// </summary>
    public int coinPrice;
    public int gemPrice;
    /// <summary>
    /// Column 4, compared with the PlayerPrefs "Levels" value to decide whether the card is locked;
    /// LoadUnlockUpgrade overwrites it with the next level's value.
    /// </summary>
    public int levelUnlock;
    /// <summary>
    /// Column 7 of the next level's row, or 0 once the item is at its top level.
    /// </summary>
    public int indexRecomed;
    /// <summary>
    /// Pending delayed call from OnShowFullItem that moves the card to the end of its siblings; it
    /// is killed in OnDestroy.
    /// </summary>
    Tween tween;
    Tween tween1;
    private string strName = string.Empty;
    /// <summary>
    /// Result of CheckRank, kept as a field, so an id with no case returns whatever the previous
    /// call left there.
    /// </summary>
    int _rank;
    /// <summary>
    /// sortingOrder is true here, so a card that is already fully upgraded moves to the end of its
    /// siblings at once rather than after a delay.
    /// </summary>
    private void Start()
    {
        OnSetItemData(id, true);
        // The delegate reads the id field at click time, so changing id later also changes which
        // item the button upgrades.
        btnUpgrade.onClick.AddListener(delegate { OnClickUpgradeButton(id); });

    }

    private void OnDestroy()
    {
        // Stops a pending sibling move so its callback does not run against this card after it is
        // destroyed.
        tween.Kill();
    }


    /// <summary>
    /// Pairs each product id with its GameSetting level counter (0–3) and a Resources sprite path
    /// whose {0} slot takes a level number; an unknown id does nothing.
    /// </summary>
    private void OnSetItemData(int id, bool sortingOrder = false)
    {
        switch (id)
        {
            case 1:
                OnSetData(1, GameSetting.Machine_Votka_Up, "Steakhouse/Up{0}/Mayruou", sortingOrder);
                break;
            case 2:
                OnSetData(2, GameSetting.Pan_Meat_Up, "Steakhouse/Up{0}/oven-meat", sortingOrder);
                break;
            case 3:
                OnSetData(3, GameSetting.Pan_Chicken_Up, "Steakhouse/Up{0}/oven-chicken", sortingOrder);
                break;
            case 4:
                OnSetData(4, GameSetting.Pot_Soup_Up, "Steakhouse/Up{0}/Noisoup", sortingOrder);
                break;
            case 5:
                OnSetData(5, GameSetting.Bittet_Up, "Steakhouse/Up{0}/Bittet", sortingOrder);
                break;
            case 6:
                OnSetData(6, GameSetting.Mangtay_Up, "Steakhouse/Up{0}/Mangtay", sortingOrder);
                break;
            case 7:
                OnSetData(7, GameSetting.Bap_Up, "Steakhouse/Up{0}/Bap", sortingOrder);
                break;
            case 8:
                OnSetData(8, GameSetting.SotBittet_Up, "Steakhouse/Up{0}/Sauce", sortingOrder);
                break;
            case 9:
                OnSetData(9, GameSetting.Duiga_Up, "Steakhouse/Up{0}/Duiga", sortingOrder);
                break;
            case 10:
                OnSetData(10, GameSetting.Rauga_Up, "Steakhouse/Up{0}/Lectuce", sortingOrder);
                break;
            case 11:
                OnSetData(11, GameSetting.Tuongot_Up, "Steakhouse/Up{0}/Ketchup", sortingOrder);
                break;
            case 12:
                OnSetData(12, GameSetting.Votka_Up, "Steakhouse/Up{0}/cup1", sortingOrder);
                break;
            case 13:
                OnSetData(13, GameSetting.Khoaitay_Up, "Steakhouse/Up{0}/Khoaitay", sortingOrder);
                break;
        }

    }

    /// <summary>
    /// Both currencies must cover their price. For example, with 500 coins for a price of 400 but 2
    /// gems for a price of 3, the result is false.
    /// </summary>
    private bool OnCheckUpgradePrice()
    {
        int gem = GameConstan.GetGem();
        int coin = GameConstan.GetCoin();
        if (coin < coinPrice || gem < gemPrice)
        {

            return false;
        }
        else
        {

            return true;
        }
    }

    /// <summary>
    /// Coins are checked first, so when both currencies are short the coin shop opens. The
    /// analytics event is logged whichever shop is chosen.
    /// </summary>
    private void OnShowPopupIAP()
    {
        int gem = GameConstan.GetGem();
        int coin = GameConstan.GetCoin();

        if (coinPrice > coin)
        {
            OnInitIAP(false);
        }
        else if (gemPrice > gem)
        {
            OnInitIAP(true);
        }
        GameSetting.OnLogEvent("Click_Upgrade_ShowShop", 1);
    }

    /// <summary>
    /// Prefers the map top bar's upgrade purchase entry and falls back to the plain top bar; when
    /// neither instance exists, no shop opens.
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
        else if (TopBar.instance != null)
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

    /// <summary>
    /// OnLoadItemData must run first, since the name, unlock level, prices and stats used below all
    /// come from it. The price labels are only refreshed for cards that are not locked.
    /// </summary>
    private void OnSetData(int idProduct , int indexUpgrade,string path,bool sortingOrder = false)
    {

        // GetInt returns 0 when "Levels" was never saved, so any item with a positive unlock level
        // shows as locked.
        int levelMap = PlayerPrefs.GetInt("Levels");
        OnLoadItemData(idProduct, indexUpgrade);
        txtName.text = itemName;
        if (levelUnlock > levelMap)
        {
            OnShowLockItem();
        } 
        else
        {
            // Levels 0–2 still have a next row to buy, and level 3 is the top.
            if (indexUpgrade < 3)
            {
                OnShowUnlockItem(indexUpgrade,path, sortingOrder);
            }
            else
            {
                OnShowFullItem(path,sortingOrder);
            }
            txtCoin.text = coinPrice.ToString();
            txtGem.text = gemPrice.ToString();
        }

    }
    /// <summary>
    /// Hides every upgrade control and the progress pips, shows the lock sprite from the panel, and
    /// shows the text "Item unlock at level N".
    /// </summary>
    void OnShowLockItem()
    {
        imgItem.sprite = UIUpgradeSteakHouse.Instance.spriteLockUpgrade;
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
    /// Compares column 2 between the current and next levels. If the next value is larger, the
    /// difference is shown as a percentage of the current value with "Price". For example, 100
    /// going to 120 gives txt = -20 and "20% Price". If the next value is smaller, it shows
    /// "Faster": 10 going to 8 gives txt = 2 and "20% Faster". Equal values leave the label
    /// untouched.
    /// </summary>
    void OnCalculatePercent()
    {
        float[] value = new float[2];
        int txt = itemData[0] - itemDataUpgrade[0];
        int txt2 = itemData[0] - itemDataUpgrade[0];
        if (txt < 0)
        {
            if (itemData[0] != 0)
            {
                value[0] = (float)Mathf.Abs(txt) / itemData[0] * 100;
                txtUpgrade1.text = (int)value[0] + "% Price";
            }
        }
        else if (txt > 0)
        {
            if (itemData[1] != 0)
            {
                value[0] = (float)Mathf.Abs(txt) / itemData[0] * 100;
                txtUpgrade1.text = (int)value[0] + "% Faster";
            }
        }
        // The quantity line and its arrow appear only when column 9 changes between the levels,
        // for example "Qty : 1 -> 2". At the top level no next row is read, so itemDataUpgrade
        // still holds values from an earlier load.
        if (itemData[1] != 0)
        {
            value[1] = (float)Mathf.Abs(txt2) / itemData[1] * 100;
            if (itemDataUpgrade[2] != itemData[2])
            {
                txtUpgrade2.text = "Qty : " + itemData[2] + " -> " + itemDataUpgrade[2];
                imgArrow2.gameObject.SetActive(true);
            }
            else
            {
              imgArrow2.gameObject.SetActive(false);
            }


        }
        else
        {
            imgArrow2.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the card as buyable, previewing the next level's art and lighting one pip per level
    /// already owned.
    /// </summary>
    void OnShowUnlockItem(int indexUpgrade,string path,bool sortingOrder)
    {
        OnCalculatePercent();
        imgLight.sprite = UIUpgradeSteakHouse.Instance.spriteLightFull;
        imgLight.gameObject.SetActive(true);
        string pathItemUpgrade = string.Empty;
        if (indexUpgrade < 3)
        {
            // Previews the level being bought. For example, indexUpgrade 1 on id 2 loads
            // "Steakhouse/Up2/oven-meat".
            pathItemUpgrade = string.Format(path, indexUpgrade+1);
        }
        else
        {
            pathItemUpgrade = string.Format(path, indexUpgrade);
        }
        btnUpgrade.gameObject.SetActive(true);
        imgArrow1.gameObject.SetActive(true);
        txtLock.gameObject.SetActive(false);
        imgItem.sprite = Resources.Load<Sprite>(pathItemUpgrade);
        imgInfo.gameObject.SetActive(true);
        imgBest.gameObject.SetActive(false);
        // A currency icon appears only for a positive price, so a coin-only upgrade hides the gem
        // icon.
        if (coinPrice <= 0)
        {
            imgCoin.gameObject.SetActive(false);
        } else
        {
            imgCoin.gameObject.SetActive(true);

        }

        if (gemPrice <= 0)
        {

            imgGem.gameObject.SetActive(false);
        } else
        {
            imgGem.gameObject.SetActive(true);
        }
 
            // All pips are cleared before lighting the first indexUpgrade of them, so a reload
            // after an upgrade never leaves stale pips. Level 2 lights pips 0 and 1.
            for (int i = 0; i < 3; i++)
            {
                imgProgress[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < indexUpgrade; i++)
            {
                imgProgress[i].gameObject.SetActive(true);
            }
        }

    /// <summary>
    /// Shows the level-3 art, hides every purchase control and lights all three pips. isOrder true
    /// moves the card to the end of its parent's children at once; false waits 3 seconds, stored in
    /// tween so OnDestroy can cancel it.
    /// </summary>
    void OnShowFullItem(string path,bool isOrder)
    {
        OnCalculatePercent();
        imgItem.sprite = Resources.Load<Sprite>(string.Format(path, 3));
        imgLight.sprite = UIUpgradeSteakHouse.Instance.spriteLightFull;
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
        if (isOrder)
        {
            transform.SetAsLastSibling();

        }
        else
        {
             tween = DOVirtual.DelayedCall(3f, () => OnSetSibLing());
        }
    }

    /// <summary>
    /// The returned value is ignored by the DelayedCall lambda; only the sibling move matters.
    /// </summary>
    TweenCallback OnSetSibLing()
    {
        transform.SetAsLastSibling();
        return null;
    }
   
    /// <summary>
    /// Runs after the level counter has already been raised, so OnSetItemData reloads the card at
    /// its new level. It passes no sortingOrder, which is why a card that has just reached the top
    /// moves after the 3-second delay. The panel's raycasts stay locked and the item image is drawn
    /// on the "Popup" sorting layer until OnEndEffect runs.
    /// </summary>
    void OnUpgradeSuccess(int id)
    {
        OnPlayEffect();
        OnSetItemData(id);
        OnUpdateProgress();
        UIUpgradeSteakHouse.Instance.OnUpdateData(true);
        UIUpgradeSteakHouse.Instance.OnCreateEffect(imgItem.transform, default(Vector3));
        UIUpgradeSteakHouse.Instance.OnLockRaycast();
        OnRemoveCanvasComponent(false);
        AudioManage.instance.PlayUpgrade();
        // Invoke finds the method by its name string, so renaming OnEndEffect would silently stop
        // the panel from unlocking.
        Invoke("OnEndEffect", 2.5f);
    }

    /// <summary>
    /// Undoes what OnUpgradeSuccess set up: it drops the item's sorting override, re-enables the
    /// button, asks the panel to re-evaluate its recommendation and unlocks its raycasts.
    /// </summary>
    void OnEndEffect()
    {
        OnRemoveCanvasComponent(true);
        btnUpgrade.enabled = true;
        UIUpgradeSteakHouse.Instance.CheckRecomend();
        UIUpgradeSteakHouse.Instance.OnUnlockRaycast();
    }
   /// <summary>
   /// true turns off the item image's Canvas override but keeps the component. false adds a Canvas
   /// if there is none and makes it override sorting on layer "Popup", order 3, so the item draws
   /// above the panel during the effect.
   /// </summary>
   void OnRemoveCanvasComponent(bool isRemove = true)
    {
        Canvas can =   imgItem.gameObject.GetComponent<Canvas>();
        if (isRemove)
        {
            if (can)
            {

                can.overrideSorting = false;
            }
        }
        else
        {
            if (can == null)
            {
                can = imgItem.gameObject.AddComponent(typeof(Canvas)) as Canvas;

            }
            can.overrideSorting = true;
            can.sortingLayerName = "Popup";
            can.sortingOrder = 3;
        }

    }

    /// <summary>
    /// A single counter shared by every steakhouse item, raised by one per purchase and starting
    /// from 0 when the key is missing.
    /// </summary>
    void OnUpdateProgress()
    {
        int progress = PlayerPrefs.GetInt("STEAKHOUSE_UPGRADE_PROGRESS");
        progress++;
        PlayerPrefs.SetInt("STEAKHOUSE_UPGRADE_PROGRESS",progress);
    }
    /// <summary>
    /// Unaffordable clicks return early after opening the shop, so the switch only runs with enough
    /// currency. Each case follows the same steps. It takes both prices and copies the next level's
    /// stat into its Common value. It then saves that value and the level counter, raised by one,
    /// to PlayerPrefs. Finally it calls OnUpgradeSuccess, logs the event and sets that item's
    /// GameSetting upgrade flag.
    /// </summary>
    void OnClickUpgradeButton(int id)
    {

        AudioManage.instance.PlayButtonClick();
        bool ischeck = OnCheckUpgradePrice();
        if (!ischeck)
        {
            OnShowPopupIAP();
            return;
        }
       
        switch (id)
        {
            case 1:
                {

                    if (ischeck)
                    {
                        // Coins go through TruCoin and gems through AddGem with a negated price; a
                        // price of 0 leaves that currency unchanged.
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);
                        Common.TimeCookVotka = itemDataUpgrade[0];
                        PlayerPrefs.SetFloat("TimeCookVotka", Common.TimeCookVotka);
                        // The counter must be raised before OnUpgradeSuccess, because the reload
                        // reads it to pick the new row and sprite.
                        GameSetting.Machine_Votka_Up++;
                        PlayerPrefs.SetInt("Machine_Votka_Up", GameSetting.Machine_Votka_Up);
                        OnUpgradeSuccess(id);
                        // itemName has just been reloaded from the new level's row. For example,
                        // reaching level 2 logs "Upgrade_<itemName>_lvl_2", with the current
                        // Num_Levels as the value.
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Machine_Votka_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradeMayruou = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }
            case 2:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);
                        // Ids 2 and 3 carry two stats, column 2 and column 8 of the next row, and
                        // both are saved as floats.
                        Common.TimeCookBittet = itemDataUpgrade[0];
                        Common.TimeBurntBittet = itemDataUpgrade[1];
                        PlayerPrefs.SetFloat("TimeCookBittet", Common.TimeCookBittet);
                        PlayerPrefs.SetFloat("TimeBurntBittet", Common.TimeBurntBittet);
                        GameSetting.Pan_Meat_Up++;
                        PlayerPrefs.SetInt("Pan_Meat_Up", GameSetting.Pan_Meat_Up);
                        OnUpgradeSuccess(id);
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Pan_Meat_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradePanBitet = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }
            case 3:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);

                        Common.TimeCookDuiga = itemDataUpgrade[0];
                        Common.TimeBurntDuiga = itemDataUpgrade[1];
                        PlayerPrefs.SetFloat("TimeCookDuiga", Common.TimeCookDuiga);
                        PlayerPrefs.SetFloat("TimeBurntDuiga", Common.TimeBurntDuiga);
                        GameSetting.Pan_Chicken_Up++;
                        PlayerPrefs.SetInt("Pan_Chicken_Up", GameSetting.Pan_Chicken_Up);
                        OnUpgradeSuccess(id);
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Pan_Chicken_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradePanDuiga = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }
            case 4:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);
                        Common.TimeCookSoupSH = itemDataUpgrade[0];
                        PlayerPrefs.SetFloat("TimeCookSoupSH", Common.TimeCookSoupSH);
                        GameSetting.Pot_Soup_Up++;
                        PlayerPrefs.SetInt("Pot_Soup_Up", GameSetting.Pot_Soup_Up);
                        OnUpgradeSuccess(id);
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Pot_Soup_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradePotSoup = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }
            case 5:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);
                        // Price-type stats are saved with SetInt, while the cook and burn times
                        // above use SetFloat.
                        Common.Bittet_Price = itemDataUpgrade[0];
                        PlayerPrefs.SetInt("Bittet_Price", Common.Bittet_Price);
                        GameSetting.Bittet_Up++;
                        PlayerPrefs.SetInt("Bittet_Up", GameSetting.Bittet_Up);
                        OnUpgradeSuccess(id);
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Bittet_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradeBittet = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }
            case 6:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);
                        Common.MangTay_Price = itemDataUpgrade[0];
                        PlayerPrefs.SetInt("MangTay_Price", Common.MangTay_Price);
                        GameSetting.Mangtay_Up++;
                        PlayerPrefs.SetInt("Mangtay_Up", GameSetting.Mangtay_Up);
                        OnUpgradeSuccess(id);
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Mangtay_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradeMangtay = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }
            case 7:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);
                        Common.Bap_Price = itemDataUpgrade[0];
                        PlayerPrefs.SetInt("Bap_Price", Common.Bap_Price);
                        GameSetting.Bap_Up++;
                        PlayerPrefs.SetInt("Bap_Up", GameSetting.Bap_Up);
                        OnUpgradeSuccess(id);
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Bap_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradeBap = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }
            case 8:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);
                        Common.Bittet_Sauce_Price = itemDataUpgrade[0];
                        PlayerPrefs.SetInt("Bittet_Sauce_Price", Common.Bittet_Sauce_Price);
                        GameSetting.SotBittet_Up++;
                        PlayerPrefs.SetInt("SotBittet_Up", GameSetting.SotBittet_Up);
                        OnUpgradeSuccess(id);
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.SotBittet_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradeBitetSauce = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }
            case 9:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);

                        Common.Duiga_Price = itemDataUpgrade[0];
                        PlayerPrefs.SetInt("Duiga_Price", Common.Duiga_Price);
                        GameSetting.Duiga_Up++;
                        PlayerPrefs.SetInt("Duiga_Up", GameSetting.Duiga_Up);
                        OnUpgradeSuccess(id);
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Duiga_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradeDuiga = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }
            case 10:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);

                        Common.RauDG_Price = itemDataUpgrade[0];
                        PlayerPrefs.SetInt("RauDG_Price", Common.RauDG_Price);
                        GameSetting.Rauga_Up++;
                        PlayerPrefs.SetInt("Rauga_Up", GameSetting.Rauga_Up);
                        OnUpgradeSuccess(id);
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Rauga_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradeRau = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }
            case 11:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);
                        Common.Duiga_Ketchup_Price = itemDataUpgrade[0];
                        PlayerPrefs.SetInt("Duiga_Ketchup_Price", Common.Duiga_Ketchup_Price);
                        GameSetting.Tuongot_Up++;
                        PlayerPrefs.SetInt("Tuongot_Up", GameSetting.Tuongot_Up);
                        OnUpgradeSuccess(id);
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Tuongot_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradeDuigaSauce = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }
            case 12:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);
                        Common.Votka_Price = itemDataUpgrade[0];
                        PlayerPrefs.SetInt("Votka_Price", Common.Votka_Price);
                        GameSetting.Votka_Up++;
                        PlayerPrefs.SetInt("Votka_Up", GameSetting.Votka_Up);
                        OnUpgradeSuccess(id);
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Votka_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }

            case 13:
                {

                    if (ischeck)
                    {
                        GameConstan.TruCoin(coinPrice);
                        GameConstan.AddGem(-gemPrice,true);

                        Common.Khoaitay_Price = itemDataUpgrade[0];
                        PlayerPrefs.SetInt("Khoaitay_Price", Common.Khoaitay_Price);
                        GameSetting.Khoaitay_Up++;
                        PlayerPrefs.SetInt("Khoaitay_Up", GameSetting.Khoaitay_Up);
                        OnUpgradeSuccess(id);
                 
                        strName = "Upgrade_" + itemName + "_lvl_" + GameSetting.Khoaitay_Up;
                        GameSupport.GameSupportUI.OnLogEvent(strName, GameSetting.Num_Levels);
                        GameSetting.isUpgradeKhoaitay = true;
                    }
                    else
                    {
                        OnShowPopupIAP();
                    }
                    break;
                }

        }
        // Runs after every affordable click, whether or not the id matched a case.
        UIUpgradeSteakHouse.Instance.ResetCheckRecomend();

    }
    /// <summary>
    /// Maps this item's level counter to the rank to look up next: levels 0–2 give 1–3, for example
    /// level 2 gives rank 3. A counter of 3 or more gives 0, meaning nothing is left to buy.
    /// </summary>
    int CheckRank()
    {
        switch (id)
        {
            case 1:
               
                if (GameSetting.Machine_Votka_Up < 3)
                {
                   
                    _rank = GameSetting.Machine_Votka_Up +1;
                }
                else
                {
                
                    _rank = 0;
                }
                
                break;

            case 2:
               
                if (GameSetting.Pan_Meat_Up < 3)
                {
                 
                    _rank = GameSetting.Pan_Meat_Up + 1;
                }
                else
                {
                 
                    _rank = 0;
                }
              

                break;
            case 3:
               
                if (GameSetting.Pan_Chicken_Up < 3)
                {
                 
                    _rank = GameSetting.Pan_Chicken_Up + 1;
                }
                else
                {
                  
                    _rank = 0;
                }
              

                break;
            case 4:
              
                if (GameSetting.Pot_Soup_Up < 3)
                {
                   
                    _rank = GameSetting.Pot_Soup_Up + 1;
                }
                else
                {
                  
                    _rank = 0;
                }
              

                break;
            case 5:
               
                if (GameSetting.Bittet_Up < 3)
                {
                  
                    _rank = GameSetting.Bittet_Up + 1;
                }
                else
                {
                  
                    _rank = 0;
                }

                break;
            case 6:
               
                if (GameSetting.Mangtay_Up < 3)
                {
                   
                    _rank = GameSetting.Mangtay_Up + 1;
                }
                else
                {
                   
                    _rank = 0;
                }

                break;
            case 7:
               
                if (GameSetting.Bap_Up < 3)
                {
                   
                    _rank = GameSetting.Bap_Up + 1;
                }
                else
                {
                   
                    _rank = 0;
                }

                break;
            case 8:
              
                if (GameSetting.SotBittet_Up < 3)
                {
                 
                    _rank = GameSetting.SotBittet_Up + 1;
                }
                else
                {
                   
                    _rank = 0;
                }

                break;
            case 9:
               
                if (GameSetting.Duiga_Up < 3)
                {
                   
                    _rank = GameSetting.Duiga_Up + 1;
                }
                else
                {
                   
                    _rank = 0;
                }
               

                break;
            case 10:
               
                if (GameSetting.Rauga_Up < 3)
                {
                    
                    _rank = GameSetting.Rauga_Up + 1;
                }
                else
                {
                    
                    _rank = 0;
                }

                break;
            case 11:
               

                if (GameSetting.Tuongot_Up < 3)
                {
                   
                    _rank = GameSetting.Tuongot_Up + 1;
                }
                else
                {
                    
                    _rank = 0;
                }

                break;
            case 12:
              
                if (GameSetting.Votka_Up < 3)
                {
                   
                    _rank = GameSetting.Votka_Up + 1;
                }
                else
                {
                    
                    _rank = 0;
                }
                break;

            case 13:

                if (GameSetting.Khoaitay_Up < 3)
                {

                    _rank = GameSetting.Khoaitay_Up + 1;
                }
                else
                {

                    _rank = 0;
                }
                break;
        }

        return _rank;
    }

    /// <summary>
    /// For the rank returned by CheckRank, reads the recommend index (column 7) and the unlock
    /// level (column 4). When several rows match, the last one wins. When none match, both fields
    /// keep their old values. Rank 0 skips the database and sets indexRecomed to 0.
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
            string sql = "select * from Upgrade_Stekhouse where IdProduct=@id and Rank=@rank";
            _cmd = new SqliteCommand(sql, _conn);
            // Both parameters are bound as strings, and SQLite compares them against the IdProduct
            // and Rank columns.
            _cmd.Parameters.AddWithValue("@id", id.ToString());
            _cmd.Parameters.AddWithValue("@rank", rank.ToString());
            _reader = _cmd.ExecuteReader();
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
    /// Runs two queries on one open connection, with both readers open at the same time. The
    /// current level's row supplies the name, stats and unlock level, and the index + 1 row
    /// supplies the prices and next-level stats. At level 3 there is no rank-4 row, so the prices
    /// and itemDataUpgrade keep their previous values. If ConnectDB failed and left no open
    /// connection, ExecuteReader throws here.
    /// </summary>
    void OnLoadItemData(int id,int index)
    {
        ConnectDB();
        string sql = "SELECT * from Upgrade_Stekhouse WHERE IdProduct=@id and Rank=@rank";
        string sql1 = "SELECT * from Upgrade_Stekhouse WHERE IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(sql, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();
        _cmd1 = new SqliteCommand(sql1, _conn);
        _cmd1.Parameters.AddWithValue("@id", id.ToString());
        _cmd1.Parameters.AddWithValue("@rank", (index + 1).ToString());
        _reader1 = _cmd1.ExecuteReader();
        while (_reader.Read())
        {
            itemName = _reader.GetString(5);
            itemData[0] = _reader.GetInt32(2);
            itemData[1] = _reader.GetInt32(8);
            levelUnlock = _reader.GetInt32(4);
            itemData[2] = _reader.GetInt32(9);
        }
        while (_reader1.Read())
        {
            coinPrice = _reader1.GetInt32(3);
            gemPrice = _reader1.GetInt32(6);
            itemDataUpgrade[0] = _reader1.GetInt32(2);
            itemDataUpgrade[1] = _reader1.GetInt32(8);
            itemDataUpgrade[2] = _reader1.GetInt32(9);
        }
        _reader.Close();
        _reader1.Close();
        _conn.Close();


    }

    /// <summary>
    /// A squash-and-stretch that widens the image, hops it to local y 80 and back to 74, and
    /// alternates the scale before settling at 1.
    /// </summary>
    void OnPlayEffectUpgrade()
    {
        imgItem.transform.DOScale(new Vector3(1.2f, 1, 1), 0.1f).OnComplete(() =>
        {
            imgItem.transform.DOLocalMoveY(80, 0.1f).OnComplete(() =>
            {
                imgItem.transform.DOLocalMoveY(74, 0.1f);
            });
            imgItem.transform.DOScale(new Vector3(1, 1.2f, 0), 0.1f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(1.2f, 1, 1), 0.1f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(1, 1, 1), 0.1f);
                });

            });
        });
    }

    /// <summary>
    /// Pops the item image from zero to 1.2, down to 0.9 and back to 1 over 1.1 seconds in total,
    /// well inside the 2.5-second lock set by OnUpgradeSuccess.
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
                    imgItem.transform.DOScale(new Vector3(1, 1, 1), 0.2f).OnComplete(() =>
                    {
                    });
                });
            });
        });
    }

    /// <summary>
    /// Plays the same pop as OnPlayEffect on any object. SetUpdate(true) makes it run on unscaled
    /// time, so it keeps playing while Time.timeScale is 0. Assigning tweenEffect only changes the
    /// local parameter, so the caller's variable still refers to the tween it passed in.
    /// </summary>
    void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop)
    {

        tweenEffect.Kill();
        tweenEffect.Restart(true);
        tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1), 0.5f).SetUpdate(true).OnComplete(() =>
        {
            obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
            {
                obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
                {
                    obj.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetUpdate(true).OnComplete(() =>
                    {
                    });

                });

            });

        });
        if (loop)
        {
            // Only the first 1.2 scale step is set to repeat forever as a yoyo; the chained steps
            // are separate tweens.
            tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
        }




    }
    /// <summary>
    /// Picks the database path: the data folder on non-Android platforms and the persistent data
    /// folder on Android. If the file is missing, it copies the packaged copy out of the APK's
    /// assets. A file path saved under the PlayerPrefs key "PATH_DATABASE" takes precedence when
    /// that file exists. Any exception is logged and swallowed, leaving _conn unopened for the
    /// caller.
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
            if (!File.Exists(path))
            {
               
                var loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
              
                while (!loadDb.isDone) { }
              
                File.WriteAllBytes(path, loadDb.bytes);
            }
            if (PlayerPrefs.HasKey("PATH_DATABASE") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
            {
                // "URI=file:" is the connection-string form that Mono.Data.Sqlite accepts for a
                // file path.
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
}
