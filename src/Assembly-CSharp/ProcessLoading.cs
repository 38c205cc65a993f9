/*
 * Runs a loading screen. On enable it resets the fill bar and percentage text to zero and mutes
 * sound 0.2 seconds later. On start it slides a character into place, unpauses the logo animation
 * after half a second and reveals the bar after three seconds. StartGame or StartLoading begins an
 * async scene load whose activation is held back until loading nears completion; then the bar
 * tweens to full and the scene activates. The loadingScene field is the shared state that marks a
 * load in progress.
 */
using System;
using System.Collections;
using DG.Tweening;
using GameSupport;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ProcessLoading : MonoBehaviour
{
	private void OnEnable()
	{
		Debug.Log("ProcessLoading OnEnable");
		// Clearing the pending operation lets StartLoading accept a request again each time the
		// screen is re-enabled.
		this.loadingScene = null;
		this.ImgLoading.fillAmount = 0f;
		this.txtProgress.text = "0%";
		base.StartCoroutine(this.StopAudio());
	}

	private void Start()
	{
		Debug.Log("ProcessLoading Start");
		if (this.rectCharacter)
		{
			// The logo stays frozen until OnShowEffect's delayed call sets its timeScale back to
			// 1.
			this.animationLogo.timeScale = 0f;
			this.OnShowEffect();
			base.Invoke("ShowLoadingBar", 3f);
		}
	}

	private IEnumerator StopAudio()
	{
		yield return new WaitForSeconds(0.2f);
		AudioManage.instance._sound.mute = true;
		yield break;
	}

	private void OnDisable()
	{
		Debug.Log("ProcessLoading OnDisable");
		if (AudioManage.instance != null)
		{
			GameSetting.PlayAllAudio();
		}
	}

	private IEnumerator LoadNewScene(int time, int idScene)
	{
		Debug.Log("ProcessLoading LoadNewScene");
		yield return new WaitForSeconds(0.5f);
		this.loadingScene = SceneManager.LoadSceneAsync(idScene);
		this.loadingScene.allowSceneActivation = false;
		AnalyticsController.ScreenVisit(idScene);
		// While activation is disallowed, Unity stops reported progress at 0.9, so this loop ends
		// once the data is loaded but before the scene switches.
		while (this.loadingScene.progress < 0.9f)
		{
			yield return null;
		}
		base.StartCoroutine(this.OnSwitchScene());
		yield break;
	}

	private IEnumerator OnSwitchScene()
	{
		Debug.Log("ProcessLoading OnSwitchScene");
		yield return new WaitForEndOfFrame();
		// SetUpdate(true) uses unscaled time, so the bar fills even when Time.timeScale is 0.
		// Activation waits until the fill reaches 1.
		this.ImgLoading.DOFillAmount(1f, 1f).OnComplete(delegate()
		{
			this.loadingScene.allowSceneActivation = true;
			this.loadingScene = null;
		}).SetUpdate(true).OnUpdate(delegate()
		{
			// Truncates to a whole percent; a fill of 0.456 shows "45%".
			this.txtProgress.text = (int)(this.ImgLoading.fillAmount * 100f) + "%";
		});
		yield break;
	}

	public void StartLoading(int timeAnimation, int nextScene)
	{
		Debug.Log("ProcessLoading StartLoading");
		// A non-null operation means a load is already running, so this request is ignored.
		if (this.loadingScene != null)
		{
			Debug.Log("ProcessLoading loadingScene !=null return");
			return;
		}
		base.StartCoroutine(this.LoadNewScene(2, nextScene));
	}

	public void StartGame()
	{
		Debug.Log("ProcessLoading StartGame");
		// On first run the saved level is created as 1 and the first interaction is reported;
		// otherwise the stored level is restored.
		if (!PlayerPrefs.HasKey("Levels"))
		{
			PlayerPrefs.SetInt("Levels", 1);
			GameSetting.Num_Levels = 1;
			base.StartCoroutine(this.LoadNewScene(1, GameConstan.id_map));
			AnalyticsController.FirstInteraction();
		}
		else
		{
			GameSetting.Num_Levels = PlayerPrefs.GetInt("Levels");
			base.StartCoroutine(this.LoadNewScene(1, GameConstan.id_map));
		}
	}

	private void OnShowEffect()
	{
		Debug.Log("ProcessLoading OnShowEffect");
		this.OnPlayCharacterAnimation(null);
		// The final true makes the half-second delay ignore time scale.
		DOVirtual.DelayedCall(0.5f, delegate()
		{
			this.OnPlayAnimation(this.animationLogo, true);
		}, true);
	}

	private void OnPlayCharacterAnimation(Action callBack = null)
	{
		Debug.Log("ProcessLoading OnPlayCharacterAnimation");
		Vector2 anchoredPosition;
		// iPad screens use a separate end anchor for the character slide.
		if (GameSupportUI.OnCheckIPADDevice())
		{
			anchoredPosition = this.endCharPosIPAD;
		}
		else
		{
			anchoredPosition = this.endCharPos;
		}
		this.rectCharacter.DOAnchorPos(anchoredPosition, 0.9f, false).SetEase(Ease.OutBack).OnComplete(delegate()
		{
			if (callBack != null)
			{
				callBack();
			}
			Debug.Log("VAO DAY");
		});
	}

	private void OnPlayAnimation(SkeletonAnimation animation, bool isPlay)
	{
		if (isPlay)
		{
			animation.timeScale = 1f;
			return;
		}
		animation.timeScale = 0f;
	}

	private void ShowLoadingBar()
	{
		this.barLoading.SetActive(true);
	}

	public bool isLoadDB;

	public Image ImgLoading;

	public Text txtProgress;

	private AsyncOperation loadingScene;

	public SkeletonAnimation animationLogo;

	public SkeletonAnimation animationCharacter;

	public RectTransform rectCharacter;

	public RectTransform rectLogo;

	public GameObject barLoading;

	private Vector2 endCharPosIPAD = new Vector2(-340f, -413f);

	private Vector2 endCharPos = new Vector2(-397f, -415f);
}
