/*
 * Runs a shop panel of seven boosts, numbered 0 to 6, that shows for each one the count owned and
 * either its price or its unlock level, sells packs of three for gems, and opens an info popup per
 * boost. OnEnable rebuilds every slot from GameData counts and PlayerPrefs keys through
 * ShowOpenItem or ShowLockItem, which write into parallel arrays indexed by the same slot number.
 * ClickBuyBoost takes gems, adds three to the matching GameData counter, mirrors it into
 * GameSetting and refreshes the slot and the shop's gem label; when gems fall short,
 * ShowStarterPack chooses which offer to show.
 */
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class BuyBosster : MonoBehaviour
{
	#region PRIVATE_VARIABLE
	/// <summary>
	/// Dialog shared by the purchase confirmations and the not-enough-gems case; its ID must be set
	/// before ShowWarning to pick the message.
	/// </summary>
	[SerializeField] private WarningManage _warning;
	[SerializeField] private Text[] txtPrice;
	/// <summary>
	/// One label per slot 0 to 6 holding the owned count, or "+" when the count is zero or less.
	/// </summary>
	[SerializeField] public Text[] txtNumBosst;
	[SerializeField] private Image[] LstBtnPrice;
	[SerializeField] private Image[] LstIcon;
	[SerializeField] private Sprite Spr_Lock;
	[SerializeField] public Text[] txtLvUnlock;
	[SerializeField] public GameObject PopupInfor;
	[SerializeField] public GameObject PopupMoney;
	[SerializeField] private Image[] LstIconBoost;
	[SerializeField] public Text txtNameBoost;
	[SerializeField] public Text txtContent;
	[SerializeField] public Image iconBoost;
	/// <summary>
	/// Indexed by slot number; supplies both the slot icon in ShowOpenItem and the popup icon in
	/// ShowInforBoost.
	/// </summary>
	[SerializeField] private Sprite[] listIcon;
	/// <summary>
	/// Animated previews for the info popup; ShowInforBoost turns on at most one: entries 0 to 2
	/// for slots 0 to 2 and entry 3 for slot 5.
	/// </summary>
	[SerializeField] private GameObject[] listSpine;

	#endregion

	/// <summary>
	/// Runs on every enable, so counts and lock states pick up changes made since the panel was
	/// last shown; for example, boostTimer 0 shows "+" and 6 shows "6".
	/// </summary>
	private void OnEnable()
	{
		if (GameData.boostNoFire > 0)
			txtNumBosst[0].text = "" + GameData.boostNoFire;
		else
			txtNumBosst[0].text = "+";

		if (GameData.boostTimer > 0)
			txtNumBosst[1].text = "" + GameData.boostTimer;
		else
			txtNumBosst[1].text = "+";

		if (GameData.boostPrice > 0)
			txtNumBosst[2].text = "" + GameData.boostPrice;
		else
			txtNumBosst[2].text = "+";

		if (GameData.boostNeedMoreCus > 0)
			txtNumBosst[3].text = "" + GameData.boostNeedMoreCus;
		else
			txtNumBosst[3].text = "+";

		if (GameData.boostNeedMoreTime > 0)
			txtNumBosst[4].text = "" + GameData.boostNeedMoreTime;
		else
			txtNumBosst[4].text = "+";

		if (GameData.boostPatience > 0)
			txtNumBosst[5].text = "" + GameData.boostPatience;
		else
			txtNumBosst[5].text = "+";

		if (GameData.boostShoeSpeed > 0)
			txtNumBosst[6].text = "" + GameData.boostShoeSpeed;
		else
			txtNumBosst[6].text = "+";

		// Slots 0 to 2 count as unlocked as soon as their PlayerPrefs key exists, whatever value
		// it holds; otherwise the text names the level from GameSetting.
		if (PlayerPrefs.HasKey("BossterNofire")) {
			ShowOpenItem(0, GameSetting.PriceNoFire);
		}
		else {
			ShowLockItem(0, "Unlock at lvl " + GameSetting.LevBossterNofire);
		}

		if (PlayerPrefs.HasKey("BossterTimer")) {
			ShowOpenItem(1, GameSetting.PriceSpeedCook);
		}
		else {
			ShowLockItem(1, "Unlock at lvl " + GameSetting.LevBossterTimer);
		}

		if (PlayerPrefs.HasKey("BossterPrice")) {
			ShowOpenItem(2, GameSetting.PriceDoubleCoin);
		}
		else {
			ShowLockItem(2, "Unlock at lvl " + GameSetting.LevBossterPrice);
		}

		// Slots 3 to 5 have no lock check and are always shown open.
		ShowOpenItem(3, GameSetting.Price3Customer);
		ShowOpenItem(4, GameSetting.Price30s);
		ShowOpenItem(5, GameSetting.PricePartience);

		// Strict comparison: with LevSpeedCharacter 5 the slot stays locked at level 5 and opens
		// at level 6. SetNativeSize on the locked path replaces the 80 by 80 size that
		// ShowLockItem just set.
		if (PlayerPrefs.GetInt("Levels") > GameSetting.LevSpeedCharacter) {
			ShowOpenItem(6, GameSetting.PriceSpeedCharacter);
		}
		else {
			ShowLockItem(6, "Unlock at lvl " + GameSetting.LevSpeedCharacter);
			LstIconBoost[6].SetNativeSize();
		}
	}

	/// <summary>
	/// Reads the price back from the slot's label with int.Parse, so the label must hold a plain
	/// number. With enough gems only slots 0 to 2 open the warning, as IDs 1 to 3, and other slots
	/// do nothing; with too few gems any slot opens it with ID 0.
	/// </summary>
	public void BuyBossterItem(int id)
	{
		AudioManage.instance.PlayButtonClick();
		var gem = GameConstan.GetGem();

		if (gem >= int.Parse(txtPrice[id].text)) {
			switch (id) {
			case 0:
				_warning.gameObject.SetActive(true);
				_warning.ID = 1;
				_warning.ShowWarning();
				break;
			case 1:
				_warning.gameObject.SetActive(true);
				_warning.ID = 2;
				_warning.ShowWarning();
				break;
			case 2:
				_warning.gameObject.SetActive(true);
				_warning.ID = 3;
				_warning.ShowWarning();
				break;
			}
		}
		else {
			_warning.gameObject.SetActive(true);
			_warning.ID = 0;
			_warning.ShowWarning();
		}
	}

	/// <summary>
	/// Every case runs the same order: check gems, subtract the price, add three to the GameData
	/// count, copy it to GameSetting, show it, refresh the shop's gem text, then log the purchase.
	/// The gem text is read after AddGem, so it shows the reduced balance: 50 gems and a price of
	/// 20 leave 30, and a count of 2 becomes 5. A typeBoost outside 0 to 6 does nothing.
	/// </summary>
	public void ClickBuyBoost(int typeBoost)
	{
		AudioManage.instance.PlayButtonClick();
		switch (typeBoost) {
		case 0:
			if (GameConstan.GetGem() >= GameSetting.PriceNoFire) {
				GameConstan.AddGem(-GameSetting.PriceNoFire, true);
				GameSupport.GameData.boostNoFire += 3;
				GameSetting.BossterNofire = GameSupport.GameData.boostNoFire;
				txtNumBosst[0].text = "" + GameSetting.BossterNofire;
				ShopController.Instance.txtGems.text = GameConstan.GetGem().ToString();
				// send event firebase
				AnalyticsController.ClickBuyItem("boost_pack_0", "booster_no_fire", false);
			}
			else {
				ShowStarterPack();
			}
			break;

		case 1:
			if (GameConstan.GetGem() >= GameSetting.PriceSpeedCook) {
				GameConstan.AddGem(-GameSetting.PriceSpeedCook, true);
				GameSupport.GameData.boostTimer += 3;
				GameSetting.BossterTimer = GameSupport.GameData.boostTimer;
				txtNumBosst[1].text = "" + GameSetting.BossterTimer;
				ShopController.Instance.txtGems.text = GameConstan.GetGem().ToString();
				// send event firebase
				AnalyticsController.ClickBuyItem("boost_pack_1", "booster_timer", false);
			}
			else {
				ShowStarterPack();
			}
			break;

		case 2:
			if (GameConstan.GetGem() >= GameSetting.PriceDoubleCoin) {
				GameConstan.AddGem(-GameSetting.PriceDoubleCoin, true);
				GameSupport.GameData.boostPrice += 3;
				GameSetting.BossterPrice = GameSupport.GameData.boostPrice;
				txtNumBosst[2].text = "" + GameSetting.BossterPrice;
				ShopController.Instance.txtGems.text = GameConstan.GetGem().ToString();
				// send event firebase
				AnalyticsController.ClickBuyItem("boost_pack_2", "booster_price", false);
			}
			else {
				ShowStarterPack();
			}
			break;

		case 3:
			if (GameConstan.GetGem() >= GameSetting.Price3Customer) {
				GameConstan.AddGem(-GameSetting.Price3Customer, true);
				GameSupport.GameData.boostNeedMoreCus += 3;
				GameSetting.BoostCustomer = GameSupport.GameData.boostNeedMoreCus;
				txtNumBosst[3].text = "" + GameSetting.BoostCustomer;
				ShopController.Instance.txtGems.text = GameConstan.GetGem().ToString();
				// send event firebase
				AnalyticsController.ClickBuyItem("boost_pack_3", "booster_customer", false);
			}
			else {
				ShowStarterPack();
			}
			break;

		case 4:
			if (GameConstan.GetGem() >= GameSetting.Price30s) {
				GameConstan.AddGem(-GameSetting.Price30s, true);
				GameSupport.GameData.boostNeedMoreTime += 3;
				GameSetting.Boost30s = GameSupport.GameData.boostNeedMoreTime;
				txtNumBosst[4].text = "" + GameSetting.Boost30s;
				ShopController.Instance.txtGems.text = GameConstan.GetGem().ToString();
				// send event firebase
				AnalyticsController.ClickBuyItem("boost_pack_4", "booster_30s", false);
			}
			else {
				ShowStarterPack();
			}
			break;

		case 5:
			if (GameConstan.GetGem() >= GameSetting.PricePartience) {
				GameConstan.AddGem(-GameSetting.PricePartience, true);
				GameSupport.GameData.boostPatience += 3;
				GameSetting.BoostPatience = GameSupport.GameData.boostPatience;
				txtNumBosst[5].text = "" + GameSetting.BoostPatience;
				ShopController.Instance.txtGems.text = GameConstan.GetGem().ToString();
				// send event firebase
				AnalyticsController.ClickBuyItem("boost_pack_5", "booster_gameplay2", false);
			}
			else {
				ShowStarterPack();
			}
			break;

		case 6:
			if (GameConstan.GetGem() >= GameSetting.PriceSpeedCharacter) {
				GameConstan.AddGem(-GameSetting.PriceSpeedCharacter, true);
				GameSupport.GameData.boostShoeSpeed += 3;
				GameSetting.BossterSpeed = GameSupport.GameData.boostShoeSpeed;
				txtNumBosst[6].text = "" + GameSetting.BossterSpeed;
				ShopController.Instance.txtGems.text = GameConstan.GetGem().ToString();
				// send event firebase
				AnalyticsController.ClickBuyItem("boost_pack_6", "booster_gameplay1", false);
			}
			else {
				ShowStarterPack();
			}
			break;
		}
	}

	/// <summary>
	/// Fills the popup with the slot's name, description and icon. Slots 0, 1, 2 and 5 hide the
	/// static icon and show one animated preview; slots 3, 4 and 6 show the icon and hide every
	/// preview.
	/// </summary>
	public void ShowInforBoost(int typeBoost)
	{
		AudioManage.instance.PlayButtonClick();
		PopupInfor.SetActive(true); 
		iconBoost.sprite =  listIcon[typeBoost];
      
		switch (typeBoost) {
		case 0:
			txtNameBoost.text = "Super cooker";
			txtContent.text = "Food won't get overcooked with this boost.";
			iconBoost.gameObject.SetActive(false);

			for (int i = 0; i < listSpine.Length; i++) {
				if (i == 0) {
					listSpine[i].SetActive(true);
				}
				else {
					listSpine[i].SetActive(false);
				}
			}
			break;

		case 1:
			txtNameBoost.text = "Cook Doubler";
			txtContent.text = "Your food will be cooked instantly.";
			iconBoost.gameObject.SetActive(false);

			for (int i = 0; i < listSpine.Length; i++) {
				if (i == 1) {
					listSpine[i].SetActive(true);
				}
				else {
					listSpine[i].SetActive(false);
				}
			}
			break;

		case 2:
			txtNameBoost.text = "Double profit";
			txtContent.text = "Doubles your earned coins for one level.";
			iconBoost.gameObject.SetActive(false);

			for (int i = 0; i < listSpine.Length; i++) {
				if (i == 2) {
					listSpine[i].SetActive(true);
				}
				else {
					listSpine[i].SetActive(false);
				}
			}

			break;

		case 3:
			txtNameBoost.text = "+3 customers";
			txtContent.text = "Add 3 more customers to level.";
			iconBoost.gameObject.SetActive(true);

			for (int i = 0; i < listSpine.Length; i++) {
				listSpine[i].SetActive(false);
			}
			break;

		case 4:
			txtNameBoost.text = "+30 seconds";
			txtContent.text = "Add 30 more seconds to level.";
			iconBoost.gameObject.SetActive(true);

			for (int i = 0; i < listSpine.Length; i++) {
				listSpine[i].SetActive(false);
			}
			break;

		case 5:
			txtNameBoost.text = "Patience";
			txtContent.text = "Give back patience to All customers.";
			iconBoost.gameObject.SetActive(false);

			for (int i = 0; i < listSpine.Length; i++) {
				if (i == 3) {
					listSpine[i].SetActive(true);
				}
				else {
					listSpine[i].SetActive(false);
				}
			}
			break;

		case 6:
			txtNameBoost.text = "Speed";
			txtContent.text = "Speed up character to run faster.";
			iconBoost.gameObject.SetActive(true);

			for (int i = 0; i < listSpine.Length; i++) {
				listSpine[i].SetActive(false);
			}
			break;

		}
	}

	public void CloseInfor()
	{
		AudioManage.instance.PlayButtonClick();
		PopupInfor.SetActive(false);
	}

	/// <summary>
	/// Swaps in the lock sprite at 80 by 80, hides the price button and makes it non-interactable,
	/// hides the icon's first child, and shows the unlock text in size 23 below the icon. Slot 6
	/// puts the text lower, at -116 instead of -64.
	/// </summary>
	void ShowLockItem(int id, string textUnlock)
	{
		LstIconBoost[id].sprite = Spr_Lock;
		LstIconBoost[id].rectTransform.sizeDelta = new Vector2(80f, 80f);
		LstBtnPrice[id].gameObject.SetActive(false);
		LstBtnPrice[id].GetComponent<Button>().interactable = false;
		LstIconBoost[id].transform.GetChild(0).gameObject.SetActive(false);

		txtLvUnlock[id].text = textUnlock;
		txtLvUnlock[id].fontSize = 23;
		txtLvUnlock[id].transform.localPosition = new Vector3(0, -64, 0);

		LstIconBoost[id].rectTransform.anchoredPosition = new Vector2(0, 15);

		if (id == 6) {
			txtLvUnlock[id].transform.localPosition = new Vector3(0, -116, 0);
		}
	}

	/// <summary>
	/// Sets only the slot's sprite, the button's interactable flag, the price text and the "Buy 3"
	/// label in size 25. It leaves the size, positions and active states that ShowLockItem changes
	/// unchanged.
	/// </summary>
	void ShowOpenItem(int id, int price)
	{
		LstIconBoost[id].sprite = listIcon[id];
		LstBtnPrice[id].GetComponent<Button>().interactable = true;
			
		txtPrice[id].text = "" + price;
		txtLvUnlock[id].text = "Buy 3";
		txtLvUnlock[id].fontSize = 25;
	}

	/// <summary>
	/// Offers the starter pack only while no "BuyStaterPack" key exists and a MapController
	/// instance is present; in any other case it opens the money popup.
	/// </summary>
	void ShowStarterPack()
	{
		if (!PlayerPrefs.HasKey("BuyStaterPack") && MapController.instance) {
			MapController.instance.OnShowStarterPack();
		}
		else {
			PopupMoney.SetActive(true);
		}
	}
}
