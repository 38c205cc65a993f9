/*
 * Moves one coin sprite along a named iTween path; on arrival it credits its Coins to Coins_Tip
 * with the tip combo bonus, pulses the target and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectingAnimation : MonoBehaviour
{
	public GameObject _target;
	public bool _animationRunning;
	public int Coins;
	public Image img;
	public float _time;
	public string path = string.Empty;

	public void Initialize(Transform destination, Transform parent, Vector3 localPosition, Vector3 localScale)
	{
		//enable icon
		img.enabled = true;
		//set parent
		transform.SetParent(parent, false);
		//set local position and scale
		transform.localPosition = localPosition;
		transform.localScale = localScale;
	}

	/// <summary>
	/// iTween calls scaleTopbar by name when the linear move of _time seconds ends.
	/// </summary>
	public void PlayAnim()
	{
		_animationRunning = true;

		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(path), "time", _time,
												 "easetype", iTween.EaseType.linear, "oncomplete", "scaleTopbar"));

	}

	void scaleTopbar()
	{
		int testnum = (int)GameSupport.GameData.OnGetDeltaTipCombo();
		if(testnum>0)
		{
			// The combo works as a truncated percentage bonus: Coins 4 at combo 50 gives 4 + 2 =
			// 6, and a combo of 0 or below adds Coins unchanged.
			int testnumber = Coins + (int)(Coins * ((float)testnum / (float)100));
			GameSetting.Coins_Tip += testnumber;
		}
		else
		{
			GameSetting.Coins_Tip += Coins;
		}
		
		if(TopBar.instance!=null)
		{
			TopBar.instance.updateProgressCoin();
		}
		
		// The target grows to 1.5 over 0.3 s, then returns to unit scale after a 0.5 s delay.
		iTween.ScaleTo(_target, iTween.Hash("scale", Vector3.one * 1.5f, "time", .3f));
		iTween.ScaleTo(_target, iTween.Hash("scale", Vector3.one, "time", .3f,"delay",.5f));
		img.enabled = false;
		_animationRunning = false;
		OnDestroy();
		
	}

	void OnDestroy()
	{
		
		Destroy(this.gameObject);
	}
}
