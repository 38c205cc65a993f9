/*
 * Pulses this object's scale to 1.05 and back in half-second steps, ignoring time scale,
 * restarting on each enable and looping until the tween is killed.
 */
using DG.Tweening;
using UnityEngine;

public class ZoomBtn : MonoBehaviour
{
    Tween tween;    
    private void OnEnable()
    {
        playBtn();
    }

    public void playBtn()
    {
        // Stops any running pulse so re-enabling does not stack two loops.
        if (tween != null) tween.Kill();
        tween = gameObject.transform.DOScale(new Vector3(1.05f, 1.05f, 1f), 0.5f).SetUpdate(true).OnComplete(delegate {
            // Reassigning the field keeps Kill aimed at the running half.
            tween = gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetUpdate(true).OnComplete(delegate
            {
                playBtn();
            });
        });
    }
    void Update()
    {
    }
    private void OnDestroy()
    {
        tween.Kill();
    }
    public void KillZoom()
    {
        tween.Kill();
    }
}
