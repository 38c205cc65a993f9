/*
 * Drives a popup that scales in over a fading dark backdrop when enabled, shows a title, a message
 * and one or two buttons, and then opens the store page, closes itself, or hands over to the menu
 * to start the game. OnEnable plays the open animation and moves the text scroll to its end one
 * frame later; the close path scales the popup down and deactivates it once the tween completes.
 * Every tween uses SetUpdate(true), so it runs even while Time.timeScale is zero.
 */
using System.Collections;
using System.Collections.Generic;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CheckNewVersion : MonoBehaviour
{
	#region PUBLIC_VARIABLE
	[SerializeField]private Image imgBlack;
	[SerializeField]private Text Title;
	[SerializeField]private Text txtContent;
	[SerializeField]private GameObject btnOK;
	[SerializeField]private GameObject btnLater;
	[SerializeField]private ScrollRect scrollContent;
	public GameObject fadeLoading;
	public ProcessLoading _loading;
	#endregion

	#region UNITY_FUNCTION
	private void OnEnable()
	{
		ShowMoreGame();
		StartCoroutine(OnResetScroll());
	}
	#endregion
	/// <summary>
	/// Only a button value exactly equal to "YES" hides the Later button; any other value shows
	/// both OK and Later.
	/// </summary>
	public void ShowInfo(string title, string content, string button)
	{
		Title.text = title;
		txtContent.text = content;
		if (string.Compare(button, "YES") == 0) {
			btnOK.SetActive(true);
			btnLater.SetActive(false);
		}
		else {
			btnOK.SetActive(true);
			btnLater.SetActive(true);
		}
	}

	/// <summary>
	/// Waits until the end of the frame in which the popup was enabled; a normalized position of 0
	/// is the bottom of the scroll view.
	/// </summary>
	IEnumerator OnResetScroll()
    {
		yield return new WaitForEndOfFrame();
		scrollContent.verticalNormalizedPosition = 0f;
	}

	void HideComplete()
	{
		gameObject.SetActive(false);
	}

	public void UpdateLater()
	{
		HideMoregame();
	}

	/// <summary>
	/// Stops the music and hides the backdrop at once, but deactivates the object only when the
	/// scale-down tween completes.
	/// </summary>
	public void HideMoregame()
	{
		AudioManage.instance.Music.Stop();
		AudioManage.instance.PlaySoundSlide();

		imgBlack.gameObject.SetActive(false);
		transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => {
            HideComplete();
		});
	}

	/// <summary>
	/// Starts from zero scale and a transparent backdrop, overshoots to startScale with OutBack,
	/// then settles to realScale while the backdrop fades to fadeAmount.
	/// </summary>
	public void ShowMoreGame()
	{
		AudioManage.instance.PlaySoundSlide();
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.zero;
		imgBlack.gameObject.SetActive(true);
		GameSupportUI.OnSetAlphaImage(imgBlack, 0);
		transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() => {
			transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
			imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
		});
	}

	public void OnClick()
    {
        // Without a connection it loads a warning prefab from Resources and parents it under the
        // object named "Canvas". Setting transform.parent keeps the world transform, so scale and
        // position are reset afterwards.
        if (Connectivity.HasInternet())
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.belronex.CookingStarChef");
        }
        else
        {
            var obj = Instantiate(Resources.Load("Prefabs/UI/UINoInternetWarning")) as GameObject;
            obj.transform.parent = GameObject.Find("Canvas").transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.SetActive(true);
        }
	}

	/// <summary>
	/// Hides the popup at once with no close animation, shows the loading fade and asks
	/// MenuController to start the game.
	/// </summary>
	public void ClickLater() 
	{
		gameObject.SetActive(false);
		fadeLoading.SetActive(true);
		MenuController.Instance.StartGame();
	}
}
