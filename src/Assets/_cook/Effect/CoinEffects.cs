/*
 * Tweens this object along the "movecoins" path over one second, and after 0.25 seconds also eases
 * its local x to zero.
 */
using UnityEngine;

public class CoinEffects : MonoBehaviour {

	public void DestroyConis()
	{
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("movecoins"), "time", 1, "easetype", iTween.EaseType.easeOutQuad));
		iTween.MoveTo(gameObject, iTween.Hash("x", 0, "islocal", true, "delay", 0.25f, "time", 0.75f, "easetype", iTween.EaseType.easeInCubic));
	}
}
