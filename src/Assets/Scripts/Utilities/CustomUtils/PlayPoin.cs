/*
 * After timeDelay seconds, this pulses the object's scale forever with DOTween. It grows to 1.2
 * and returns to 1 in 0.2 seconds each, then waits timeDie seconds before repeating.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PlayPoin : MonoBehaviour {

    public float timeDelay, timeDie;
    DG.Tweening.Tween tween;
    // Use this for initialization
    void Start () {
        if (this.gameObject.activeSelf) { 
            Invoke("playNow", timeDelay);
        }
    }
	
    private void playNow() {
        gameObject.SetActive(true);
        tween = gameObject.transform.DOScale(new Vector3(1.2f, 1.2f, 1), 0.2f).OnComplete(()=> {
            tween = gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.2f).OnComplete(() => {
                // Tweening to the scale the object already has changes nothing visible, so this
                // step only waits timeDie seconds before the next pulse.
                tween = gameObject.transform.DOScale(new Vector3(1, 1, 1), timeDie).OnComplete(() => {
                    playNow();
                });
            });
        });

    }
    private void OnDestroy()
    {
        tween.Kill();
    }

    // Update is called once per frame
    void Update () {
		
	}
}
