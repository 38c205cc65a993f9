/*
 * Runs a settings popup. Each time it is enabled, it reads the saved sound, music and notification
 * choices and sets matching icons, with green backgrounds for on and pink for off. It also adds a
 * gift-code response listener, which OnDisable removes. The toggle methods flip cached flags,
 * update the sprites and pass the new state to AudioManage, PlayerPrefs or OneSignal. ShowSetting
 * and HideSetting animate the popup's scale with DOTween, and HideComplete deactivates the object
 * only after the close tween ends. Opening the like page sets fbPageOpened; when the app next
 * resumes, it grants a one-time reward of 3 gems and stores it under the "isLikeFB" key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

using System;
using Facebook.Unity;
using Firebase.Analytics;
using UnityEngine.Events;

public class SettingControler : MonoBehaviour
{
	/// <summary>
	/// Singleton: the first instance to run Awake keeps the slot, and any later copy destroys its
	/// own GameObject.
	/// </summary>
	public static SettingControler Instance { get; private set; }
	public Button btnGiftCode;
	public Image btnSound;
	public Image btnMusic;
	public Image imgBlack;
	public Image imgNotifi;
	public Image imgSettingMusic;
	public Image imgSettingSound;
	public Image imgSettingNotifi;
	/// <summary>
	/// These are cached copies of the saved flags, reloaded in OnEnable and flipped by the toggle
	/// methods.
	/// </summary>
	private bool isSound;
	private bool isMusic;

	public Sprite[] fb;
	public Image btnFacebook;
	public TopBarMap _topBarMap;
	public FacebookManager _FBManager;
	public Sprite SprAvata;
	public GameObject btnRestore;
	public GameObject btnSuppot;
	public GameObject btnRateUs;
	public GameObject prefabNoInternetConnect;
	public GameObject canvas;
	public GameObject btnLike;
	public GameObject iconGemPlus;
	public Sprite btnLikeEnable;
	public Sprite btnLikeDisAble;
	/// <summary>
	/// A value of 1 means on, and any other value means off.
	/// </summary>
	private int isOpenNotifi;
	private Dictionary<string, string> tags;
	/// <summary>
	/// Set when the like page is opened and cleared by OnApplicationPause when it grants the
	/// reward.
	/// </summary>
	private bool fbPageOpened;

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
	/// Runs on every activation, so the popup always shows the stored choices even if they changed
	/// while it was hidden. The gift-code button starts hidden each time until OnShowGiftCodeButton
	/// is called.
	/// </summary>
	private void OnEnable()
	{
		OnHideGiftCodeButton();
		// When a key is missing, the defaults are notifications on (1) and sound and music on
		// (true).
		isOpenNotifi = PlayerPrefsX.GetInt("OpenNotifi", 1);
		isSound = PlayerPrefsX.GetBool("SoundVol", true);
		isMusic = PlayerPrefsX.GetBool("MusicVol", true);
		if (!isSound)
		{
			btnSound.sprite = Resources.Load<Sprite>("IconSetting/SoundOff");
			imgSettingSound.sprite = ResoureMapHandle.Instance.spriteBGPink;
		}
		else
		{
			btnSound.sprite = Resources.Load<Sprite>("IconSetting/SoundOn");
			imgSettingSound.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}
		if (!isMusic)
		{
			btnMusic.sprite = Resources.Load<Sprite>("IconSetting/MusicOff");
			imgSettingMusic.sprite = ResoureMapHandle.Instance.spriteBGPink;
		}
		else
		{
			btnMusic.sprite = Resources.Load<Sprite>("IconSetting/MusicOn");
			imgSettingMusic.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}
		if (isOpenNotifi != 1)
		{
			imgNotifi.sprite = Resources.Load<Sprite>("IconSetting/ic-notification-disable");
			imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGPink;
		}
		else
		{
			imgNotifi.sprite = Resources.Load<Sprite>("IconSetting/ic-notification");
			imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}
		// fb must hold at least two sprites: index 0 for logged out and index 1 for logged in.
		if (FB.IsLoggedIn)
		{
			btnFacebook.sprite = fb[1];
		}
		else
		{
			btnFacebook.sprite = fb[0];
		}
		btnRestore.SetActive(value: false);
		btnRateUs.SetActive(value: true);
		// Only whether the key exists matters, not its value. The like button and gem icon stay
		// active only until the reward has been recorded.
		if (PlayerPrefs.HasKey("isLikeFB"))
		{
			btnLike.GetComponent<Button>().enabled = false;
			btnLike.GetComponent<Image>().sprite = btnLikeDisAble;
			iconGemPlus.SetActive(value: false);
		}
		else
		{
			btnLike.GetComponent<Button>().enabled = true;
			btnLike.GetComponent<Image>().sprite = btnLikeEnable;
			iconGemPlus.SetActive(value: true);
		}
		// The listener is added on every enable and removed on every disable, so repeated opening
		// and closing does not stack duplicate listeners. It is added before the check call on the
		// next line.
		CloudConnectorCore.processedResponseCallback.AddListener(UIGiftCodeHandle.OnCallBackCheckGiftCode);
        DataAnanlytics.OnCheckGiftCode(SystemInfo.deviceUniqueIdentifier);

	}

	private void Start()
	{
		btnGiftCode.onClick.AddListener(OnClickButtonGiftCode);
		tags = new Dictionary<string, string>();
	}

	private void OnDisable()
	{
		CloudConnectorCore.processedResponseCallback.RemoveListener(UIGiftCodeHandle.OnCallBackCheckGiftCode);
	}

	/// <summary>
	/// Polled every frame. Once "Rate" exists, the rate button is hidden, but if either restore key
	/// also exists, the second check runs after it and shows the button again and moves the support
	/// button.
	/// </summary>
	private void Update()
	{
		if (PlayerPrefs.HasKey("Rate"))
		{
			btnRateUs.SetActive(value: false);
		}
		if (PlayerPrefs.HasKey("RestoreHeart") || PlayerPrefs.HasKey("RestoreSP"))
		{
			btnRateUs.SetActive(value: true);
			// The bool cast uses Unity's null check, so an unassigned or destroyed support button
			// is skipped.
			if ((bool)btnSuppot)
			{
				btnSuppot.transform.localPosition = new Vector3(-8f, -31f, 0f);
			}
		}
	}

	/// <summary>
	/// Flips the flag, swaps both sprites, then tells AudioManage and directly mutes _sound with
	/// the opposite of the flag.
	/// </summary>
	public void SettingSound()
	{
		AudioManage.instance.PlayButtonClick();
		isSound = !isSound;
		if (!isSound)
		{
			btnSound.sprite = Resources.Load<Sprite>("IconSetting/SoundOff");
			imgSettingSound.sprite = ResoureMapHandle.Instance.spriteBGPink;
		}
		else
		{
			btnSound.sprite = Resources.Load<Sprite>("IconSetting/SoundOn");
			imgSettingSound.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}
		AudioManage.instance.SettingSound(isSound);
        AudioManage.instance._sound.mute = !isSound;
	}

	/// <summary>
	/// Same toggle pattern as SettingSound, but the state goes only to AudioManage.SettingMusic.
	/// </summary>
	public void SettingMusic()
	{
		AudioManage.instance.PlayButtonClick();
		isMusic = !isMusic;
		if (!isMusic)
		{
			btnMusic.sprite = Resources.Load<Sprite>("IconSetting/MusicOff");
			imgSettingMusic.sprite = ResoureMapHandle.Instance.spriteBGPink;
		}
		else
		{
			btnMusic.sprite = Resources.Load<Sprite>("IconSetting/MusicOn");
			imgSettingMusic.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}
		AudioManage.instance.SettingMusic(isMusic);
	}

	/// <summary>
	/// The overlay is hidden right away, before the scale tween starts. SetUpdate(true) runs the
	/// tween on unscaled time, so it still finishes while Time.timeScale is 0.
	/// </summary>
	public void HideSetting()
	{
		AudioManage.instance.PlaySoundSlide();
		imgBlack.gameObject.SetActive(value: false);
		transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
		{
			HideComplete();
		});
	}

	/// <summary>
	/// Position and scale are reset to zero so every opening animates from nothing. The animation
	/// has two stages: an OutBack overshoot to startScale, then a settle to realScale together with
	/// the overlay fade-in.
	/// </summary>
	public void ShowSetting()
	{
		TopBarMap.instance.HideTopBar();
		base.transform.localPosition = Vector3.zero;
		base.transform.localScale = Vector3.zero;
		imgBlack.gameObject.SetActive(value: true);
		// The overlay's alpha is set to 0 so that DOFade fades it in from fully transparent.
		GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);

		transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true)
			.OnComplete(delegate
			{
				transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
				imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(isIndependentUpdate: true);
			});
	}

	private void HideComplete()
	{
		base.gameObject.SetActive(value: false);
		// The static TopBarMap.instance is the guard, but the serialized _topBarMap reference is
		// the one shown.
		if (TopBarMap.instance != null)
		{
			_topBarMap.ShowTopBar();
		}
	}


	public void ClosedPopup()
	{
		AudioManage.instance.PlayButtonClick();
		HideSetting();
	}

	private readonly List<string> readPermission = new List<string>
	{
		"public_profile",
		"user_friends",
		"user_games_activity"
	};

	private readonly List<string> publishPermission = new List<string>
	{
		"publish_actions"
	};

	/// <summary>
	/// When online, it plays the click sound and, if the reward has not been claimed, opens the
	/// like page and sets fbPageOpened so the reward is granted on resume. When offline, it creates
	/// the no-internet prefab under canvas.
	/// </summary>
	public void LogoutFB()
	{
		if (Connectivity.HasInternet())
		{
			AudioManage.instance.PlayButtonClick();
			if (!PlayerPrefs.HasKey("isLikeFB"))
			{
				Application.OpenURL("https://www.facebook.com/ExampleStudioPage");
                fbPageOpened = true;
			}
		}
		else
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(prefabNoInternetConnect, this.canvas.transform);
			gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// Only the offline branch does anything here: it creates the no-internet prefab.
	/// </summary>
	public void Restore()
	{
		AudioManage.instance.PlayButtonClick();
		if (!Connectivity.HasInternet())
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(prefabNoInternetConnect, this.canvas.transform);
			gameObject.SetActive(value: true);
		}
	}

	public void RateUs()
	{
		AudioManage.instance.PlayButtonClick();
		if (Connectivity.HasInternet())
		{
			// Setting "Rate" before leaving the app lets the next Update hide the rate button.
			PlayerPrefs.SetString("Rate", "OK");
			Application.OpenURL("http://onelink.to/example_app");
		}
		else
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(prefabNoInternetConnect, this.canvas.transform);
			gameObject.SetActive(value: true);
		}
	}

	public void SendEmail()
	{
		AudioManage.instance.PlayButtonClick();
		if (Connectivity.HasInternet())
		{
			// VipUser falls back to "KM" when no value has been saved.
			if (!PlayerPrefs.HasKey("VipUser"))
			{
				GameSetting.VipUser = "KM";
			}
			else
			{
				GameSetting.VipUser = PlayerPrefs.GetString("VipUser");
			}
			string text = "support@studio.example";
			string text2 = MyEscapeURL("Cooking Idol_Feedback.");
			string text3 = "Android";
			// The body collects user, level, version, platform and device ID so that support can
			// identify the sender. The platform string is fixed as "Android".
			string text4 = MyEscapeURL(" \n \n \n \n \n \n \n \n \n \n".Replace("\n", "%0D%0A") + "---------------------------------------------------------------------------------\nPlease keep this user infomation:\n[User:]" + GameSetting.VipUser + "\n[Current Level:]" + GameSetting.Num_Levels + "\n[Version:]" + Application.version + "\n[Platform:]" + text3 + " Version " + SystemInfo.operatingSystem + "\n[DeviceID:] " + SystemInfo.deviceUniqueIdentifier + "\n----------------------------------------------------------------------------------\n\n\n\n\n");
			Application.OpenURL("mailto:" + text + "?subject=" + text2 + "&body=" + text4);
		}
		else
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(prefabNoInternetConnect, this.canvas.transform);
			gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// Increments, then wraps anything above 1 to 0. For example, 0 becomes 1 (on), and 1 becomes 2
	/// and then 0 (off). Each branch saves the choice and sends the OneSignal tag "User" as ON or
	/// OFF.
	/// </summary>
	public void SettingNotifi()
	{
		isOpenNotifi++;
		if (isOpenNotifi > 1)
		{
			isOpenNotifi = 0;
		}
		if (isOpenNotifi == 1)
		{
			OneSignal.SendTag("User", "ON");
			PlayerPrefs.SetInt("OpenNotifi", 1);
			imgNotifi.sprite = Resources.Load<Sprite>("IconSetting/ic-notification");
			imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}
		else
		{
			OneSignal.SendTag("User", "OFF");
			PlayerPrefs.SetInt("OpenNotifi", 0);
			imgNotifi.sprite = Resources.Load<Sprite>("IconSetting/ic-notification-disable");
			imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGPink;
		}
	}

	private static UnityAction<CloudConnectorCore.QueryType, List<string>, List<string>> refreshCallback;
	private static UnityAction<CloudConnectorCore.QueryType, List<string>, List<string>> getGiftCodeCallback;

	private string MyEscapeURL(string url)
	{
		return WWW.EscapeURL(url).Replace("+", "%20");
	}

	/// <summary>
	/// When online, this opens the gift-code UI through UIMapHandle; otherwise it opens
	/// UIMapHandle's no-internet UI.
	/// </summary>
	private void OnClickButtonGiftCode()
	{
		AudioManage.instance.PlayButtonClick();
		if(Connectivity.HasInternet())
        {
			UIMapHandle.Instance.OnShowGiftCode();
        }
        else
        {
			UIMapHandle.Instance.OnInitUINoInternet();
        }    
	}

	public void OnShowGiftCodeButton()
	{
		btnGiftCode.gameObject.SetActive(true);
	}

	public void OnHideGiftCodeButton()
	{
		btnGiftCode.gameObject.SetActive(false);
	}

    void OnApplicationPause(bool isPaused)
    {
        // isPaused is false on resume. Clearing the flag first means later resumes do not grant
        // the 3 gems again, and saving "isLikeFB" keeps the button disabled in future OnEnable
        // calls.
        if (!isPaused && fbPageOpened)
        {
            fbPageOpened = false;
            GameConstan.AddGem(3);
            btnLike.GetComponent<Button>().enabled = false;
            btnLike.GetComponent<Image>().sprite = btnLikeDisAble;
            iconGemPlus.SetActive(value: false);
            PlayerPrefs.SetInt("isLikeFB", 1);
            if ((bool)TopBarMap.instance)
            {
                TopBarMap.instance.updateCoinGem();
            }
        }
    }

    /// <summary>
    /// Sends a Graph API GET for the user's likes and routes the reply to APICallback.
    /// </summary>
    void CheckUserLikes()
    {
        FB.API("/me/likes?fields=id", HttpMethod.GET, APICallback, null);
    }

    /// <summary>
    /// Applies the same reward and button changes as the resume path in OnApplicationPause.
    /// </summary>
    private void APICallback(IGraphResult result)
    {
        GameConstan.AddGem(3);
        btnLike.GetComponent<Button>().enabled = false;
        btnLike.GetComponent<Image>().sprite = btnLikeDisAble;
        iconGemPlus.SetActive(value: false);
        PlayerPrefs.SetInt("isLikeFB", 1);
        if ((bool)TopBarMap.instance)
        {
            TopBarMap.instance.updateCoinGem();
        }

    }
}
