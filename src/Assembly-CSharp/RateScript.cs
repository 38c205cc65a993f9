/*
 * Runs a rating prompt panel. Showing it grows it from zero scale with an overshoot ease, then
 * fades in a dark backdrop. Closing it shrinks the panel and afterwards may open the upgrade
 * screen or start loading the map scene. A "Rate" PlayerPrefs key, saved once the player opens the
 * store page, stops later prompts. Tweens use SetUpdate(true), so they also run while the time
 * scale is zero.
 */
using System;
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class RateScript : MonoBehaviour
{
	public void ShowRate()
	{
		// Once the key exists, the prompt stays hidden for good.
		if (PlayerPrefs.HasKey("Rate"))
		{
			return;
		}
		AudioManage.instance.PlaySoundSlide();
		base.transform.localPosition = Vector3.zero;
		base.transform.localScale = Vector3.zero;
		this.imgBlack.gameObject.SetActive(true);
		// The backdrop starts transparent and fades only after the scale tween finishes, so the
		// two animations play one after the other.
		GameSupportUI.OnSetAlphaImage(this.imgBlack, 0);
		base.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate()
		{
			this.imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
		});
	}

	private void HideComplete()
	{
		base.gameObject.SetActive(false);
		// NoThanks sets _showRate to 0 before hiding, so a decline reaches this branch.
		if (GameSetting._showRate == 0 && UIGamePlayHandle.Instance)
		{
			if (PlayerPrefs.HasKey("TutorialUpgrade"))
			{
				UIGamePlayHandle.Instance.OnShowUpgrade();
				return;
			}
			this.Loading(0, GameConstan.id_map);
		}
	}

	public void HideRate()
	{
		AudioManage.instance.PlaySoundSlide();
		this.imgBlack.gameObject.SetActive(false);
		base.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate()
		{
			this.HideComplete();
		});
	}

	public void Rate()
	{
		if (Connectivity.HasInternet())
		{
			if (AudioManage.instance)
			{
				AudioManage.instance.PlayButtonClick();
			}
			"https://play.google.com/store/apps/details?id=com.belronex.CookingStarChef".Replace("{0}", Application.identifier);
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.belronex.CookingStarChef");
			// Only the key's presence is checked, not its value.
			PlayerPrefs.SetString("Rate", "OK");
			this.HideRate();
			if (GameWin.Instance)
			{
				if (PlayerPrefs.HasKey("TutorialUpgrade"))
				{
					GameWin.Instance.OnShowUpgrade();
					return;
				}
				this.Loading(0, GameConstan.id_map);
				return;
			}
		}
		else
		{
			// Without a connection the key is not saved, so the prompt can show again.
			if (UIGamePlayHandle.Instance)
			{
				UIGamePlayHandle.Instance.OnInitNoInternet();
				return;
			}
			if (UIMapHandle.Instance)
			{
				UIMapHandle.Instance.OnInitUINoInternet();
			}
		}
	}

	public void NoThanks()
	{
		AudioManage.instance.PlayButtonClick();
		GameSetting._showRate = 0;
		this.HideRate();
		if (UIGamePlayHandle.Instance && PlayerPrefs.HasKey("TutorialUpgrade"))
		{
			UIGamePlayHandle.Instance.OnShowUpgrade();
		}
	}

	/// <summary>
	/// This needs UIGamePlayHandle.Instance to exist, because its loader is switched on before
	/// loading starts.
	/// </summary>
	private void Loading(int timeAnimation, int nextScene)
	{
		UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
		UIGamePlayHandle.Instance.loading.StartLoading(timeAnimation, nextScene);
	}

	public Image imgBlack;

	private const string AndroidRatingURI = "https://play.google.com/store/apps/details?id=com.belronex.CookingStarChef";
}
