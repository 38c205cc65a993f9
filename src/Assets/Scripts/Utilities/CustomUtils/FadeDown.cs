/*
 * Fades the attached Image to zero alpha over 1.2 seconds with DOTween each time the object is
 * enabled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FadeDown : MonoBehaviour {

    private static TweenCallback afs;
    private void OnEnable()
    {
        gameObject.SetActive(true);
        gameObject.GetComponent<Image>().DOFade(0,1.2f).OnComplete(() => {
        });
    }

	private void Start () {

    }
	
	// Update is called once per frame
	private void Update () {
		
	}
}
