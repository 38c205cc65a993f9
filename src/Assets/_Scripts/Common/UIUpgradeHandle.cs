/*
 * Runs the burger upgrade panel: tab switching, the upgrade progress bar, three milestone gift
 * buttons, and a highlighted recommended item. OnEnable resets the close guard and picks the tab
 * or recommendation, then plays the open animation. Saved progress is divided by 26 to give the
 * bar's fraction. At 50 %, 75 % and 100 % it unlocks gifts 1 to 3 until their claim keys exist.
 * Clicking a gift hands off to UIRewardHandle, which adds the coins, sets the claim key and later
 * calls OnRefreshData here. Instance is a single shared reference to the first copy.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using GameSupport;

public class UIUpgradeHandle : MonoBehaviour
{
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

	[SerializeField]
	private Button btnGift1;

	[SerializeField]
	private Button btnGift2;

	[SerializeField]
	private Button btnGift3;

	[Header("Button")]
	[SerializeField]
	private Button btnKitchen;

	[Header("Button")]
	[SerializeField]
	private Button btnIngredient;

	[Header("Button")]
	[SerializeField]
	private Button btnFashion;

	[Header("Button")]
	[SerializeField]
	private Button btnClose;

	[Header("Scroll Rect")]
	[SerializeField]
	private ScrollRect scrollKitchen;

	[Header("Scroll Rect")]
	[SerializeField]
	private ScrollRect scrollIngredient;

	[Header("Sprite Handle")]
	public Sprite spriteButtonSelected;

	[Header("Sprite Handle")]
	public Sprite spriteButtonDeselect;

	[Header("Sprite Handle")]
	public Sprite spriteLockUpgrade;

	[Header("Sprite Handle")]
	public Sprite spriteLightLock;

	[Header("Sprite Handle")]
	public Sprite spriteLightFull;

	[Header("Sprite Handle")]
	public Sprite spriteMark;

	public GameObject prefabEffectUpgrade;

	public ItemHandle itemMachineCoffee;

	public ItemHandle[] LstItemHandle;

	public UIRewardHandle uiRewardHandle;

	public CanvasGroup canvasKitchen;

	public CanvasGroup canvasIngredient;

	private Tweener tween1;

	private Tweener tween2;

	private Tweener tween3;

	/// <summary>
	/// Set true by OnEnable, so only the first CheckRecomend after opening switches to the tab
	/// holding the recommended item.
	/// </summary>
	private bool checkrecoment;

	/// <summary>
	/// One-based position of the recommended item in LstItemHandle, or 0 before any item has been
	/// picked.
	/// </summary>
	private int index;

	/// <summary>
	/// Lowest recommendation value seen in the current CheckRecomend scan.
	/// </summary>
	private int min;

	/// <summary>
	/// Stops a second close from running while the close animation or scene load is already under
	/// way.
	/// </summary>
	private bool isClosePopup;

	public static UIUpgradeHandle Instance { get; private set; }

	private void Awake()
	{
		// The first instance becomes Instance, and any later copy destroys its own GameObject.
		if (Instance == null)
		{
			Instance = this;
		}
		else
		{
			Object.Destroy(base.gameObject);
		}
	}

	private void Start()
	{
		Input.multiTouchEnabled = false;
		OnLockGiftButtons();
		onInitData();
	}

	public void ResetCheckRecomend()
	{
		// Puts every slot back on the plain background, which clears the recommended highlight.
		for (int i = 0; i < LstItemHandle.Length; i++)
		{
			LstItemHandle[i].imgBg.sprite = Resources.Load<Sprite>("img-slot");
		}
	}

	public void CheckRecomend()
	{
		// Rebuilds the id-to-value table from fresh item data on every call.
		GameSetting.IndexRecomedArray.Clear();
		for (int i = 0; i < LstItemHandle.Length; i++)
		{
			LstItemHandle[i].LoadUnlockUpgrade();
		}
		for (int j = 0; j < LstItemHandle.Length; j++)
		{
			GameSetting.IndexRecomedArray.Add(LstItemHandle[j].id, LstItemHandle[j].indexRecomed);
		}
		// 30 is the starting ceiling, so only values below 30 can be picked.
		min = 30;
		// Keys are looked up as 1 to Count while items are read at k - 1, so item ids are expected
		// to run from 1 in list order. An item qualifies if its value is positive and lowest, it
		// is unlocked at the current level count, and its best marker is hidden. Example: values
		// 0, 5, 3 pick index 3.
		for (int k = 1; k < GameSetting.IndexRecomedArray.Count + 1; k++)
		{
			if (min > GameSetting.IndexRecomedArray[k] && GameSetting.IndexRecomedArray[k] > 0 && LstItemHandle[k - 1].levelUnlock <= GameSetting.Num_Levels && !LstItemHandle[k - 1].imgBest.gameObject.activeSelf)
			{
				index = k;
				min = GameSetting.IndexRecomedArray[k];
			}
		}
		// Indexes above 4 belong to the ingredient tab, and 1 to 4 to the kitchen tab. The chosen
		// item gets the recommend background and is moved to the front of its list.
		if (index > 4)
		{
			if (checkrecoment)
			{
				OnClickIngredientsButton();
				checkrecoment = false;
			}
			LstItemHandle[index - 1].imgBg.sprite = Resources.Load<Sprite>("recommend");
			LstItemHandle[index - 1].transform.SetAsFirstSibling();
		}
		else if (index > 0)
		{
			if (checkrecoment)
			{
				OnClickKitchenButton();
				checkrecoment = false;
			}
			LstItemHandle[index - 1].imgBg.sprite = Resources.Load<Sprite>("recommend");
			LstItemHandle[index - 1].transform.SetAsFirstSibling();
		}
	}

	private void OnEnable()
	{
		checkrecoment = true;
		isClosePopup = false;
		// Until the tutorial key exists, the panel simply opens on the kitchen tab with no
		// recommendation.
		if (PlayerPrefs.HasKey("TutorialUpgrade"))
		{
			CheckRecomend();
		}
		else
		{
			OnClickKitchenButton();
		}
		if ((bool)TopBarMap.instance)
		{
			TopBarMap.instance.HideTopBar();
		}
		// Opens from zero scale to 0.92 with an OutBack ease. It then eases to 0.9 × realScale
		// while the black backdrop fades from 0 to fadeAmount. All of this runs on unscaled time.
		base.transform.localPosition = Vector3.zero;
		base.transform.localScale = Vector3.zero;
		imgBlack.gameObject.SetActive(value: true);
		GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
		base.transform.DOScale(Vector3.one * 0.92f, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true)
			.OnComplete(delegate
			{
				base.transform.DOScale(GameSupport.GameSupportUI.realScale * 0.9f, GameSupport.GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
				imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(isIndependentUpdate: true);
			});
		// Resets the kitchen scroll once more at the end of the frame in which the panel was
		// enabled.
		StartCoroutine(OnResetScroll());
	}

	private void OnDestroy()
	{
		tween1.Kill();
		tween2.Kill();
		tween3.Kill();
	}

	private void onInitData()
	{
		imgFill.fillAmount = 0f;
		OnSettingButtons();
		OnUpdateData();
	}

	private void OnSettingButtons()
	{
		btnKitchen.onClick.AddListener(OnClickKitchenButton);
		btnFashion.onClick.AddListener(OnClickFashsionButton);
		btnIngredient.onClick.AddListener(OnClickIngredientsButton);
		btnClose.onClick.AddListener(OnClickCloseButton);
		// Each gift gives its reward, then hides its button and completes its pulse tween.
		// OnCheckReward keeps the button hidden once the claim key exists.
		btnGift1.onClick.AddListener(delegate
		{
			OnClickGiftButton(1);
			btnGift1.gameObject.SetActive(value: false);
			tween1.Kill(complete: true);
		});
		btnGift2.onClick.AddListener(delegate
		{
			OnClickGiftButton(2);
			btnGift2.gameObject.SetActive(value: false);
			tween2.Kill(complete: true);
		});
		btnGift3.onClick.AddListener(delegate
		{
			OnClickGiftButton(3);
			btnGift3.gameObject.SetActive(value: false);
			tween3.Kill(complete: true);
		});
	}

	public void OnClickCloseButton()
	{
		AudioManage.instance.PlayButtonClick();
		if (isClosePopup)
		{
			return;
		}
		isClosePopup = true;
		if (GameSetting.isGamewin)
		{
			// An interstitial is shown only when the counter is positive and a multiple of
			// Ads_Num, ads are on, and NoAds is unset. Example: Ads_Num 3 with a counter of 6
			// shows the ad and saves the counter as 0.
			if (GameSetting.MaxAdsEndgameTemp > 0 && GameSetting.MaxAdsEndgameTemp % GameSetting.Ads_Num == 0 && GameSetting.Ads_On == 1 && !PlayerPrefs.HasKey("NoAds"))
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
			// Outside a won game, the panel shrinks to endScale and deactivates itself. The map
			// top bar comes back only if the level screen is not showing.
			GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
			base.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
			{
				if ((bool)UIMapHandle.Instance && !UIMapHandle.Instance.levelSreen.gameObject.activeSelf && (bool)TopBarMap.instance)
				{
					TopBarMap.instance.ShowTopBar();
				}
				base.gameObject.SetActive(value: false);
			});
		}
	}

	/// <summary>
	/// The active tab's button is disabled so it cannot be clicked again, and the other tab's
	/// button is re-enabled.
	/// </summary>
	private void OnClickKitchenButton()
	{
		scrollKitchen.gameObject.SetActive(value: true);
		scrollIngredient.gameObject.SetActive(value: false);
		scrollKitchen.horizontalNormalizedPosition = 0f;
		btnKitchen.image.sprite = spriteButtonSelected;
		btnIngredient.image.sprite = spriteButtonDeselect;
		btnKitchen.enabled = false;
		btnIngredient.enabled = true;
		AudioManage.instance.PlayButtonClick();
	}

	private void OnClickIngredientsButton()
	{
		scrollKitchen.gameObject.SetActive(value: false);
		scrollIngredient.gameObject.SetActive(value: true);
		scrollIngredient.horizontalNormalizedPosition = 0f;
		btnKitchen.image.sprite = spriteButtonDeselect;
		btnIngredient.image.sprite = spriteButtonSelected;
		btnKitchen.enabled = true;
		btnIngredient.enabled = false;
		AudioManage.instance.PlayButtonClick();
	}

	/// <summary>
	/// Hides both scroll lists and deselects both tabs, leaving both buttons clickable.
	/// </summary>
	private void OnClickFashsionButton()
	{
		scrollKitchen.gameObject.SetActive(value: false);
		scrollIngredient.gameObject.SetActive(value: false);
		btnKitchen.image.sprite = spriteButtonDeselect;
		btnIngredient.image.sprite = spriteButtonDeselect;
		btnKitchen.enabled = true;
		btnIngredient.enabled = true;
		AudioManage.instance.PlayButtonClick();
	}

	private void OnClickGiftButton(int typeReward)
	{
		AudioManage.instance.PlayButtonClick();
		uiRewardHandle.gameObject.SetActive(value: true);
		uiRewardHandle.OnRewardUpgrade(typeReward);
	}

	private System.Collections.IEnumerator OnResetScroll()
	{
		yield return new WaitForEndOfFrame();
		scrollKitchen.horizontalNormalizedPosition = 0f;
	}

	/// <summary>
	/// Kills and restarts the passed tween, then scales obj to 1.2, 0.9, 1 and 1 in a chain. When
	/// loop is true, the first 0.5 s step is set to yoyo with no end.
	/// </summary>
	private void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop)
	{
		tweenEffect.Kill();
		tweenEffect.Restart(includeDelay: true);
		tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
		{
			obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
			{
				obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(isIndependentUpdate: true)
					.OnComplete(delegate
					{
						obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
						{
						});
					});
			});
		});
		if (loop)
		{
			tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(isIndependentUpdate: true);
		}
	}

	/// <summary>
	/// Gifts start non-clickable; OnCheckReward enables each one when its threshold is reached.
	/// </summary>
	private void OnLockGiftButtons()
	{
		btnGift1.enabled = false;
		btnGift2.enabled = false;
		btnGift3.enabled = false;
	}

	/// <summary>
	/// The thresholds are cumulative: 0.5 unlocks gift 1, 0.75 gifts 1 and 2, and 1 all three. The
	/// enabled check starts the pulse only once. A gift whose claim key exists is hidden instead.
	/// </summary>
	private void OnCheckReward(float percent)
	{
		if (percent >= 1f)
		{
			if (!PlayerPrefs.HasKey("BURGER_REWARD_UPGRADE_3"))
			{
				if (!btnGift3.enabled)
				{
					btnGift3.enabled = true;
					OnPlayEffectLoop(btnGift3.gameObject, tween3, loop: true);
				}
			}
			else
			{
				btnGift3.gameObject.SetActive(value: false);
				tween3.Kill(complete: true);
			}
		}
		if (percent >= 0.75f)
		{
			if (!PlayerPrefs.HasKey("BURGER_REWARD_UPGRADE_2"))
			{
				if (!btnGift2.enabled)
				{
					btnGift2.enabled = true;
					OnPlayEffectLoop(btnGift2.gameObject, tween2, loop: true);
				}
			}
			else
			{
				btnGift2.gameObject.SetActive(value: false);
				tween2.Kill(complete: true);
			}
		}
		if (percent >= 0.5f)
		{
			if (!PlayerPrefs.HasKey("BURGER_REWARD_UPGRADE_1"))
			{
				if (!btnGift1.enabled)
				{
					btnGift1.enabled = true;
					OnPlayEffectLoop(btnGift1.gameObject, tween1, loop: true);
				}
			}
			else
			{
				btnGift1.gameObject.SetActive(value: false);
				tween1.Kill(complete: true);
			}
		}
	}

	public void OnRefreshData()
	{
		txtCoin.text = GameConstan.GetCoin() + "";
		txtGem.text = GameConstan.GetGem() + "";
	}

	public void OnUpdateData(bool isPlayAnimation = false)
	{
		OnRefreshData();
		OnUpdateProgress(isPlayAnimation);
	}

	public void OnUpdateProgress(bool isPlayAnimation)
	{
		// The progress count is divided by 26. Example: 20 gives 0.769, so the text reads 76 % and
		// gifts 1 and 2 unlock.
		int @int = PlayerPrefs.GetInt("BURGER_UPGRADE_PROGRESS", 0);
		float num = (float)@int / 26f;
		if (isPlayAnimation)
		{
			// The fill is animated over 0.5 s only when asked and when the value changed;
			// otherwise it is set directly.
			if (imgFill.fillAmount != num)
			{
				imgFill.DOFillAmount(num, 0.5f).SetUpdate(isIndependentUpdate: true);
			}
			else
			{
				imgFill.fillAmount = num;
			}
		}
		else
		{
			imgFill.fillAmount = num;
		}
		txtPercent.text = (int)(num * 100f) + "%";
		OnCheckReward(num);
	}

	public void OnClickUpgradeTutorial()
	{
		itemMachineCoffee.OnClickUpgradeButton(1);
	}

	/// <summary>
	/// Shows the coffee machine upgrade as free with no gem icon and moves it to the front of its
	/// list.
	/// </summary>
	public void OnSetDataUpgrade()
	{
		itemMachineCoffee.txtCoin.text = "Free";
		itemMachineCoffee.imgGem.gameObject.SetActive(value: false);
		itemMachineCoffee.transform.SetAsFirstSibling();
	}

	/// <summary>
	/// Spawns the upgrade effect under parent at unit scale, at startPos, which defaults to the
	/// parent's origin.
	/// </summary>
	public void OnCreateEffect(Transform parent, Vector3 startPos = default(Vector3))
	{
		GameObject obj = Object.Instantiate(prefabEffectUpgrade, parent);
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
		obj.transform.localPosition = startPos;
	}

	/// <summary>
	/// Turns off horizontal dragging for both lists; OnUnLockScrolls turns it back on.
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
	/// Stops both tab canvases from receiving clicks; OnUnlockRaycast undoes this.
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
