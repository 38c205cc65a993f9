/*
 * Destroys its own game object 0.45 seconds after each enable.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ShowCoins : MonoBehaviour {

	public Text txtCoins;


	void OnEnable(){
		Destroy(gameObject, 0.45f);
	}
}
