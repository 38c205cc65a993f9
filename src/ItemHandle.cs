/*
 * Drives one entry of the burger upgrade screen, chosen by id 1 to 13. On Start and after each
 * purchase, OnSetItemData maps the id to its current upgrade level from GameSetting and a sprite
 * path template. OnLoadItemData then reads the current-rank and next-rank rows of the
 * Upgrade_Burger SQLite table into shared fields, and one of the OnShow methods picks the locked,
 * upgradable or maxed layout. A click checks coins and gems and opens a shop if either is short;
 * otherwise it charges the price, stores the next-rank value in Common and PlayerPrefs, raises the
 * level and calls OnUpgradeSuccess, which refreshes the view and runs a timed effect that
 * OnEndEffect closes. Each query opens a connection through ConnectDB and closes it when done.
 */
using System;
using System.Collections;
using DG.Tweening;
using Facebook.Unity;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ItemHandle : MonoBehaviour
{
	public int id;

	public Text txtName;

	public Image imgItem;

	/// <summary>
	/// Progress pips; the code indexes slots 0 to 2, so at least three must be assigned.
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

	private SqliteConnection _conn;

	private SqliteCommand _cmd;

	private SqliteCommand _cmd1;

	private SqliteDataReader _reader;

	private SqliteDataReader _reader1;

	public string itemName;

	/// <summary>
	/// Coin cost of the next rank, read from the next-rank row; 0 or less hides the coin icon.
	/// </summary>
	public int coinPrice;

	/// <summary>
	/// Gem cost of the next rank; 0 or less hides the gem icon.
	/// </summary>
	public int gemPrice;

	/// <summary>
	/// Player level needed. OnLoadItemData sets it from the current-rank row and LoadUnlockUpgrade
	/// from the next-rank row, so whichever ran last decides.
	/// </summary>
	public int levelUnlock;

	/// <summary>
	/// Column 7 of the next-rank row, or 0 once the item is maxed.
	/// </summary>
	public int indexRecomed;

	/// <summary>
	/// Current-rank values from columns 2, 8 and 9 in slots 0 to 2; slot 3 is not written here.
	/// </summary>
	public int[] itemData = new int[4];

	/// <summary>
	/// Next-rank values from the same columns, compared against itemData and copied into Common on
	/// purchase.
	/// </summary>
	public int[] itemDataUpgrade = new int[4];

	private string path = string.Empty;

	private string strName = string.Empty;

	/// <summary>
	/// Pending 3-second sibling move from OnShowFullItem, killed in OnDestroy.
	/// </summary>
	private DG.Tweening.Tween tween;

	private DG.Tweening.Tween tween1;

	/// <summary>
	/// Keeps its last value, so CheckRank returns the previous result for an id outside 1 to 13.
	/// </summary>
	private int _rank;

	private void Start()
	{
		// Passing true moves already-maxed items to the end of the list at once instead of after a
		// delay.
		OnSetItemData(id, true);
		btnUpgrade.onClick.AddListener(delegate
		{
			OnClickUpgradeButton(id);
		});
	}

	private void OnDestroy()
	{
		DG.Tweening.TweenExtensions.Kill(tween);
	}

	/// <summary>
	/// Refreshes the entry at the end of the frame with the default false ordering flag.
	/// </summary>
	private IEnumerator OnInitData()
	{
		yield return new WaitForEndOfFrame();
		OnSetItemData(id);
	}

	private void OnSetItemData(int id, bool sortingOrder = false)
	{
		// Each case passes the item's current upgrade level, 0 to 3, and a Resources path whose
		// {0} becomes the rank folder; ids outside 1 to 13 leave the view untouched.
		switch (id)
		{
		case 1:
			OnSetData(1, GameSetting.Machine_Coffee_Up, "Burger/Up{0}/coffee", sortingOrder);
			break;
		case 2:
			OnSetData(2, GameSetting.Pan_Burger_Up, "Burger/Up{0}/burgerpan", sortingOrder);
			break;
		case 3:
			OnSetData(3, GameSetting.Pan_Hotdog_Up, "Burger/Up{0}/sausagepan", sortingOrder);
			break;
		case 4:
			OnSetData(4, GameSetting.Machine_Fried_Up, "Burger/Up{0}/potato_machine", sortingOrder);
			break;
		case 5:
			OnSetData(5, GameSetting.Bun_Burger_Up, "Burger/Up{0}/hbg_bun", sortingOrder);
			break;
		case 6:
			OnSetData(6, GameSetting.Meat_Up, "Burger/Up{0}/meat_disk", sortingOrder);
			break;
		case 7:
			OnSetData(7, GameSetting.Lectuce_Up, "Burger/Up{0}/lettuce", sortingOrder);
			break;
		case 8:
			OnSetData(8, GameSetting.Tomato_Up, "Burger/Up{0}/tomato", sortingOrder);
			break;
		case 9:
			OnSetData(9, GameSetting.Bun_Hotdog_Up, "Burger/Up{0}/hd_bun", sortingOrder);
			break;
		case 10:
			OnSetData(10, GameSetting.Sausage_Up, "Burger/Up{0}/sausage_disk", sortingOrder);
			break;
		case 11:
			OnSetData(11, GameSetting.Chetkup_Up, "Burger/Up{0}/sauce", sortingOrder);
			break;
		case 12:
			OnSetData(12, GameSetting.Coffee_Up, "Burger/Up{0}/coffee-cup", sortingOrder);
			break;
		case 13:
			OnSetData(13, GameSetting.Fried_Up, "Burger/Up{0}/potato", sortingOrder);
			break;
		}
	}

	private bool OnCheckUpgradePrice()
	{
		int gem = GameConstan.GetGem();
		int coin = GameConstan.GetCoin();
		// Both currencies must suffice; a price of 0 always passes its side.
		return coin >= coinPrice && gem >= gemPrice;
	}

	private void OnShowPopupIAP()
	{
		int gem = GameConstan.GetGem();
		int coin = GameConstan.GetCoin();
		// Coins are checked first, so when both are short the coin shop opens; when neither is
		// short no shop opens but the event is still logged.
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

	private void OnInitIAP(bool isGemTab)
	{
		// The map top bar takes precedence; with neither bar present nothing opens.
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

	private void OnSetData(int idProduct, int indexUpgrade, string path, bool sortingOrder = false)
	{
		// Player level from PlayerPrefs, 0 when the key is unset.
		int @int = PlayerPrefs.GetInt("Levels");
		OnLoadItemData(idProduct, indexUpgrade);
		txtName.text = itemName;
		// Locked items return before the price texts, so those keep earlier values.
		if (levelUnlock > @int)
		{
			OnShowLockItem(sortingOrder);
			return;
		}
		// Levels 0 to 2 can still be upgraded; 3 is the top.
		if (indexUpgrade < 3)
		{
			OnShowUnlockItem(indexUpgrade, path, sortingOrder);
		}
		else
		{
			OnShowFullItem(path, sortingOrder);
		}
		txtCoin.text = coinPrice.ToString();
		txtGem.text = gemPrice.ToString();
	}

	private void OnShowLockItem(bool sortingOrder = false)
	{
		imgItem.sprite = UIUpgradeHandle.Instance.spriteLockUpgrade;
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
	/// Builds the comparison text from the current values in itemData and the next-rank values in
	/// itemDataUpgrade, both filled by OnLoadItemData.
	/// </summary>
	private void OnCalculatePercent()
	{
		float[] array = new float[2];
		int num = itemData[0] - itemDataUpgrade[0];
		int num2 = itemData[0] - itemDataUpgrade[0];
		// A rise in slot 0 reads as a price gain: 10 to 12 gives 2 / 10 * 100 = 20, shown as 20%
		// Price; the int cast truncates, so 12.5 shows as 12.
		if (num < 0)
		{
			if (itemData[0] != 0)
			{
				array[0] = (float)Mathf.Abs(num) / (float)itemData[0] * 100f;
				txtUpgrade1.text = (int)array[0] + "% Price";
			}
		}
		else if (num > 0 && itemData[1] != 0)
		{
			// A drop in slot 0, taken only when slot 1 is nonzero, reads as speed: 10 to 8 gives
			// 20% Faster. An unchanged slot 0 leaves txtUpgrade1 as it was.
			array[0] = (float)Mathf.Abs(num) / (float)itemData[0] * 100f;
			txtUpgrade1.text = (int)array[0] + "% Faster";
		}
		// The quantity line appears only for items with a nonzero slot 1 whose slot 2 changes, for
		// example Qty : 1 -> 2.
		if (itemData[1] != 0)
		{
			array[1] = (float)Mathf.Abs(num2) / (float)itemData[1] * 100f;
			if (itemDataUpgrade[2] == itemData[2])
			{
				imgArrow2.gameObject.SetActive(false);
				return;
			}
			imgArrow2.gameObject.SetActive(true);
			txtUpgrade2.text = "Qty : " + itemData[2] + " -> " + itemDataUpgrade[2];
		}
		else
		{
			imgArrow2.gameObject.SetActive(false);
		}
	}

	private void OnShowUnlockItem(int indexUpgrade, string path, bool sortingOrder)
	{
		OnCalculatePercent();
		string path2;
		// Callers pass levels below 3, so the sprite shown is the next rank's: level 0 loads the
		// Up1 folder.
		if (indexUpgrade < 3)
		{
			path2 = string.Format(path, indexUpgrade + 1);
		}
		else
		{
			path2 = string.Format(path, indexUpgrade);
		}
		btnUpgrade.gameObject.SetActive(true);
		imgArrow1.gameObject.SetActive(true);
		txtLock.gameObject.SetActive(false);
		imgItem.sprite = Resources.Load<Sprite>(path2);
		imgInfo.gameObject.SetActive(true);
		imgBest.gameObject.SetActive(false);
		// Each currency icon shows only when that part of the price is positive.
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
		// Clear all three pips, then light one per level bought: level 2 lights pips 0 and 1.
		for (int i = 0; i < 3; i++)
		{
			imgProgress[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < indexUpgrade; j++)
		{
			imgProgress[j].gameObject.SetActive(true);
		}
	}

	private void OnShowFullItem(string path, bool isOrder)
	{
		OnCalculatePercent();
		// Maxed items show the Up3 sprite with every purchase control hidden and the best badge
		// on.
		imgItem.sprite = Resources.Load<Sprite>(string.Format(path, 3));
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
		// Start passes true so maxed items go last immediately; after a live upgrade the move
		// waits 3 seconds, past the 2.5-second effect.
		if (isOrder)
		{
			base.transform.SetAsLastSibling();
		}
		else
		{
			tween = DG.Tweening.DOVirtual.DelayedCall(3f, () => OnSetSibling());
		}
	}

	/// <summary>
	/// The DelayedCall lambda discards the return value; only the sibling move matters.
	/// </summary>
	private DG.Tweening.TweenCallback OnSetSibling()
	{
		base.transform.SetAsLastSibling();
		return null;
	}

	/// <summary>
	/// Runs after the caller has raised the GameSetting level, so OnSetItemData loads the new rank.
	/// The button is disabled, raycasts are locked and the item is drawn on the Popup layer until
	/// OnEndEffect, invoked by name 2.5 seconds later, undoes each of these.
	/// </summary>
	private void OnUpgradeSuccess(int id)
	{
		AudioManage.instance.PlayUpgrade();
		btnUpgrade.enabled = false;
		OnPlayEffect();
		OnSetItemData(id);
		OnUpdateProgress();
		UIUpgradeHandle.Instance.OnUpdateData();
		UIUpgradeHandle.Instance.OnCreateEffect(imgItem.transform, default(Vector3));
		UIUpgradeHandle.Instance.OnLockRaycast();
		OnRemoveCanvasComponent(false);
		Invoke("OnEndEffect", 2.5f);
	}

	private void OnUpdateProgress()
	{
		// One counter for upgrades across all items, raised once per purchase.
		int num = PlayerPrefs.GetInt("BURGER_UPGRADE_PROGRESS");
		num++;
		PlayerPrefs.SetInt("BURGER_UPGRADE_PROGRESS", num);
	}

	public void OnClickUpgradeButton(int id)
	{
		AudioManage.instance.PlayButtonClick();
		// Outside the tutorial the price is checked once here; with a TutorialMap present each
		// case checks for itself.
		if (TutorialMap.instance == null && !OnCheckUpgradePrice())
		{
			OnShowPopupIAP();
			return;
		}
		switch (id)
		{
		case 1:
			// While the tutorial panel is active, the coffee machine upgrade is free and marks
			// TutorialUpgrade as done; with the panel hidden, it is charged like any other.
			if (TutorialMap.instance != null)
			{
				if (TutorialMap.instance.gameObject.activeSelf)
				{
					if (!PlayerPrefs.HasKey("TutorialUpgrade"))
					{
						PlayerPrefs.SetString("TutorialUpgrade", "OK");
					}
				}
				else
				{
					if (!OnCheckUpgradePrice())
					{
						OnShowPopupIAP();
						return;
					}
					// Gems are taken by adding a negative amount.
					GameConstan.TruCoin(coinPrice);
					GameConstan.AddGem(-gemPrice);
				}
			}
			else
			{
				GameConstan.TruCoin(coinPrice);
				GameConstan.AddGem(-gemPrice);
			}
			// The next-rank slot 0 value becomes the live cook time and is saved so it persists.
			Common.TimeCookCoffee = itemDataUpgrade[0];
			PlayerPrefs.SetFloat("TimeCookCoffee", Common.TimeCookCoffee);
			// The level must rise before OnUpgradeSuccess so the refresh reads the new rank.
			GameSetting.Machine_Coffee_Up++;
			PlayerPrefs.SetInt("Machine_Coffee_Up", GameSetting.Machine_Coffee_Up);
			OnUpgradeSuccess(id);
			GameSetting.isUpgradeCoffee = true;
			// Facebook app event carrying GameSetting.Num_Levels.
			FB.LogAppEvent("Upgrade_Lobster", 1f, new System.Collections.Generic.Dictionary<string, object>
			{
				{
					"Upgrade_Lobster",
					GameSetting.Num_Levels
				}
			});
			break;
		case 2:
			// Cases 2 to 13 share one shape: check, charge, copy next-rank values into Common and
			// PlayerPrefs, raise and save the level, then refresh.
			if (OnCheckUpgradePrice())
			{
				GameConstan.TruCoin(coinPrice);
				GameConstan.AddGem(-gemPrice);
				// The pans also take a burn time from slot 1.
				Common.TimeCookBurger = itemDataUpgrade[0];
				Common.TimeBurntBurger = itemDataUpgrade[1];
				PlayerPrefs.SetFloat("TimeCookBurger", Common.TimeCookBurger);
				PlayerPrefs.SetFloat("TimeBurntBurger", Common.TimeBurntBurger);
				GameSetting.Pan_Burger_Up++;
				PlayerPrefs.SetInt("Pan_Burger_Up", GameSetting.Pan_Burger_Up);
				OnUpgradeSuccess(id);
				GameSetting.isUpgradePanburger = true;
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
				GameConstan.AddGem(-gemPrice);
				Common.TimeCookHotdog = itemDataUpgrade[0];
				Common.TimeBurntHotdog = itemDataUpgrade[1];
				PlayerPrefs.SetFloat("TimeCookHotdog", Common.TimeCookHotdog);
				PlayerPrefs.SetFloat("TimeBurntHotdog", Common.TimeBurntHotdog);
				GameSetting.Pan_Hotdog_Up++;
				PlayerPrefs.SetInt("Pan_Hotdog_Up", GameSetting.Pan_Hotdog_Up);
				OnUpgradeSuccess(id);
				GameSetting.isUpgradePanHotdog = true;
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
				GameConstan.AddGem(-gemPrice);
				Common.TimeCookPotato = itemDataUpgrade[0];
				PlayerPrefs.SetFloat("TimeCookPotato", Common.TimeCookPotato);
				GameSetting.Machine_Fried_Up++;
				PlayerPrefs.SetInt("Machine_Fried_Up", GameSetting.Machine_Fried_Up);
				OnUpgradeSuccess(id);
				GameSetting.isUpgradeFried = true;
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
				GameConstan.AddGem(-gemPrice);
				Common.BunBurgerPrice = itemDataUpgrade[0];
				PlayerPrefs.SetInt("BunBurgerPrice", Common.BunBurgerPrice);
				GameSetting.Bun_Burger_Up++;
				PlayerPrefs.SetInt("Bun_Burger_Up", GameSetting.Bun_Burger_Up);
				OnUpgradeSuccess(id);
				GameSetting.isUpgradeBunBurger = true;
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
				GameConstan.AddGem(-gemPrice);
				Common.MeatPrice = itemDataUpgrade[0];
				PlayerPrefs.SetInt("MeatPrice", Common.MeatPrice);
				GameSetting.Meat_Up++;
				PlayerPrefs.SetInt("Meat_Up", GameSetting.Meat_Up);
				OnUpgradeSuccess(id);
				GameSetting.isUpgradeMeat = true;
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
				GameConstan.AddGem(-gemPrice);
				Common.LectucePrice = itemDataUpgrade[0];
				PlayerPrefs.SetInt("LectucePrice", Common.LectucePrice);
				GameSetting.Lectuce_Up++;
				PlayerPrefs.SetInt("Lectuce_Up", GameSetting.Lectuce_Up);
				OnUpgradeSuccess(id);
				GameSetting.isUpgradeLectuce = true;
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
				GameConstan.AddGem(-gemPrice);
				Common.TomatoPrice = itemDataUpgrade[0];
				PlayerPrefs.SetInt("TomatoPrice", Common.TomatoPrice);
				GameSetting.Tomato_Up++;
				PlayerPrefs.SetInt("Tomato_Up", GameSetting.Tomato_Up);
				OnUpgradeSuccess(id);
				GameSetting.isUpgradeTomato = true;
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
				GameConstan.AddGem(-gemPrice);
				Common.BunHotdogPrice = itemDataUpgrade[0];
				PlayerPrefs.SetInt("BunHotdogPrice", Common.BunHotdogPrice);
				GameSetting.Bun_Hotdog_Up++;
				PlayerPrefs.SetInt("Bun_Hotdog_Up", GameSetting.Bun_Hotdog_Up);
				OnUpgradeSuccess(id);
				GameSetting.isUpgradeBunHotdog = true;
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
				GameConstan.AddGem(-gemPrice);
				Common.HotdogPrice = itemDataUpgrade[0];
				PlayerPrefs.SetInt("HotdogPrice", Common.HotdogPrice);
				GameSetting.Sausage_Up++;
				PlayerPrefs.SetInt("Sausage_Up", GameSetting.Sausage_Up);
				OnUpgradeSuccess(id);
				GameSetting.isUpgradeSauce = true;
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
				GameConstan.AddGem(-gemPrice);
				Common.TuongPrice = itemDataUpgrade[0];
				PlayerPrefs.SetInt("TuongPrice", Common.TuongPrice);
				GameSetting.Chetkup_Up++;
				PlayerPrefs.SetInt("Chetkup_Up", GameSetting.Chetkup_Up);
				OnUpgradeSuccess(id);
				GameSetting.isUpgradeKetchup = true;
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
				GameConstan.AddGem(-gemPrice);
				Common.CoffeePrice = itemDataUpgrade[0];
				PlayerPrefs.SetInt("CoffeePrice", Common.CoffeePrice);
				GameSetting.Coffee_Up++;
				PlayerPrefs.SetInt("Coffee_Up", GameSetting.Coffee_Up);
				OnUpgradeSuccess(id);
			}
			else
			{
				OnShowPopupIAP();
			}
			break;
		case 13:
			if (OnCheckUpgradePrice())
			{
				GameConstan.TruCoin(coinPrice);
				GameConstan.AddGem(-gemPrice);
				Common.PotatoPrice = itemDataUpgrade[0];
				PlayerPrefs.SetInt("PotatoPrice", Common.PotatoPrice);
				GameSetting.Fried_Up++;
				PlayerPrefs.SetInt("Fried_Up", GameSetting.Fried_Up);
				OnUpgradeSuccess(id);
			}
			else
			{
				OnShowPopupIAP();
			}
			break;
		}
		// Runs after every path through the switch, including the shop paths inside cases, but not
		// after the early return above.
		UIUpgradeHandle.Instance.ResetCheckRecomend();
	}

	/// <summary>
	/// Maps the item's level to the rank to buy next: Meat_Up 1 gives 2, and level 3 gives 0,
	/// meaning nothing is left to buy.
	/// </summary>
	private int CheckRank()
	{
		switch (id)
		{
		case 1:
			if (GameSetting.Machine_Coffee_Up < 3)
			{
				_rank = GameSetting.Machine_Coffee_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 2:
			if (GameSetting.Pan_Burger_Up < 3)
			{
				_rank = GameSetting.Pan_Burger_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 3:
			if (GameSetting.Pan_Hotdog_Up < 3)
			{
				_rank = GameSetting.Pan_Hotdog_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 4:
			if (GameSetting.Machine_Fried_Up < 3)
			{
				_rank = GameSetting.Machine_Fried_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 5:
			if (GameSetting.Bun_Burger_Up < 3)
			{
				_rank = GameSetting.Bun_Burger_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 6:
			if (GameSetting.Meat_Up < 3)
			{
				_rank = GameSetting.Meat_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 7:
			if (GameSetting.Lectuce_Up < 3)
			{
				_rank = GameSetting.Lectuce_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 8:
			if (GameSetting.Tomato_Up < 3)
			{
				_rank = GameSetting.Tomato_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 9:
			if (GameSetting.Bun_Hotdog_Up < 3)
			{
				_rank = GameSetting.Bun_Hotdog_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 10:
			if (GameSetting.Sausage_Up < 3)
			{
				_rank = GameSetting.Sausage_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 11:
			if (GameSetting.Chetkup_Up < 3)
			{
				_rank = GameSetting.Chetkup_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 12:
			if (GameSetting.Coffee_Up < 3)
			{
				_rank = GameSetting.Coffee_Up + 1;
			}
			else
			{
				_rank = 0;
			}
			break;
		case 13:
			if (GameSetting.Fried_Up < 3)
			{
				_rank = GameSetting.Fried_Up + 1;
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
	/// Reads the next rank's row to fill indexRecomed and levelUnlock; a maxed item just sets
	/// indexRecomed to 0 without touching the database.
	/// </summary>
	public void LoadUnlockUpgrade()
	{
		int num = CheckRank();
		if (num == 0)
		{
			indexRecomed = 0;
			return;
		}
		ConnectDB();
		string cmdText = "select * from Upgrade_Burger where IdProduct=@id and Rank=@rank";
		_cmd = new SqliteCommand(cmdText, _conn);
		_cmd.Parameters.AddWithValue("@id", id);
		_cmd.Parameters.AddWithValue("@rank", num);
		// The loop body is empty; the iterator copies columns 7 and 4 after each row, so the last
		// matching row wins and no match leaves both fields unchanged.
		for (_reader = _cmd.ExecuteReader(); _reader.Read(); indexRecomed = _reader.GetInt32(7), levelUnlock = _reader.GetInt32(4))
		{
		}
		_cmd.Dispose();
		_reader.Close();
		_conn.Close();
	}

	/// <summary>
	/// Reads the row for the given level and the row for the level above it, for item id.
	/// </summary>
	private void OnLoadItemData(int id, int index)
	{
		ConnectDB();
		string cmdText = "select * from Upgrade_Burger where IdProduct=@id and Rank=@rank";
		string cmdText2 = "select * from Upgrade_Burger where IdProduct=@id and Rank=@rank";
		_cmd = new SqliteCommand(cmdText, _conn);
		_cmd.Parameters.AddWithValue("@id", id);
		_cmd.Parameters.AddWithValue("@rank", index);
		// Both readers are opened on the same connection before either is read.
		_reader = _cmd.ExecuteReader();
		_cmd1 = new SqliteCommand(cmdText2, _conn);
		_cmd1.Parameters.AddWithValue("@id", id);
		_cmd1.Parameters.AddWithValue("@rank", index + 1);
		// Current row: name from column 5, values from columns 2, 8 and 9; the iterator then sets
		// levelUnlock from column 4.
		for (_reader1 = _cmd1.ExecuteReader(); _reader.Read(); levelUnlock = _reader.GetInt32(4))
		{
			itemName = _reader.GetString(5);
			itemData[0] = _reader.GetInt32(2);
			itemData[1] = _reader.GetInt32(8);
			itemData[2] = _reader.GetInt32(9);
		}
		_cmd.Dispose();
		_reader.Close();
		// Next row: coin price from column 3, gem price from column 6 and the upgraded values;
		// with no matching row these fields keep their previous values.
		while (_reader1.Read())
		{
			coinPrice = _reader1.GetInt32(3);
			gemPrice = _reader1.GetInt32(6);
			itemDataUpgrade[0] = _reader1.GetInt32(2);
			itemDataUpgrade[1] = _reader1.GetInt32(8);
			itemDataUpgrade[2] = _reader1.GetInt32(9);
		}
		_reader1.Close();
		_conn.Close();
	}

	/// <summary>
	/// Squash-and-stretch in 0.1-second steps: widen, then lift to y 80 and drop to 74 while the
	/// scale swaps axes and returns to 1.
	/// </summary>
	private void OnPlayEffectUpgrade()
	{
		imgItem.transform.DOScale(new Vector3(1.2f, 1f, 1f), 0.1f).OnComplete(delegate
		{
			imgItem.transform.DOLocalMoveY(80f, 0.1f).OnComplete(delegate
			{
				imgItem.transform.DOLocalMoveY(74f, 0.1f);
			});
			imgItem.transform.DOScale(new Vector3(1f, 1.2f, 0f), 0.1f).OnComplete(delegate
			{
				imgItem.transform.DOScale(new Vector3(1.2f, 1f, 1f), 0.1f).OnComplete(delegate
				{
					imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f);
				});
			});
		});
	}

	/// <summary>
	/// Without arguments it only turns override sorting off and leaves the Canvas in place. With
	/// false it adds a Canvas if needed and raises the item to order 3 on the Popup layer, so it
	/// draws above its neighbours during the effect.
	/// </summary>
	private void OnRemoveCanvasComponent(bool isRemove = true)
	{
		Canvas canvas = imgItem.gameObject.GetComponent<Canvas>();
		if (isRemove)
		{
			if ((bool)canvas)
			{
				canvas.overrideSorting = false;
			}
			return;
		}
		if (canvas == null)
		{
			canvas = imgItem.gameObject.AddComponent(typeof(Canvas)) as Canvas;
		}
		canvas.overrideSorting = true;
		canvas.sortingLayerName = "Popup";
		canvas.sortingOrder = 3;
	}

	/// <summary>
	/// Reverses OnUpgradeSuccess: refreshes the recommendation, turns the button back on, restores
	/// normal sorting and unlocks raycasts.
	/// </summary>
	private void OnEndEffect()
	{
		UIUpgradeHandle.Instance.CheckRecomend();
		btnUpgrade.enabled = true;
		OnRemoveCanvasComponent();
		UIUpgradeHandle.Instance.OnUnlockRaycast();
	}

	/// <summary>
	/// Pops the item from zero to 1.2, then settles it at 0.9 and then 1; the steps total 1.1
	/// seconds, inside the 2.5-second window.
	/// </summary>
	private void OnPlayEffect()
	{
		imgItem.transform.localScale = Vector3.zero;
		imgItem.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).OnComplete(delegate
		{
			imgItem.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).OnComplete(delegate
			{
				imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate
				{
					imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
				});
			});
		});
	}

	private void ConnectDB()
	{
		try
		{
			// Android keeps the writable copy under persistentDataPath; other platforms use
			// dataPath.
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
				// A missing file is copied out of the application package; the empty loop blocks
				// the caller until the download finishes.
				WWW wWW = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				while (!wWW.isDone)
				{
				}
				System.IO.File.WriteAllBytes(path, wWW.bytes);
			}
			// A path saved under PATH_DATABASE replaces the default when that file exists.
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
			// Errors are only logged; callers then build their queries on _conn as it stands.
			Debug.Log(ex);
		}
	}
}
