/*
 * Squash-and-stretch bounce effects built from chained 0.1 s LeanTween steps. Each squashes to 1.1
 * × 0.95, then stretches to 1.2 height, squashes again and returns to its rest scale; all but
 * OnPlayEffectItem also hop up and back in local Y alongside the stretch. The variants differ in
 * the rest state they assume. OnPlayEffectUpgrade uses the position and scale cached in OnEnable,
 * and PlayEffect reads Y at call time. OnPlayEffect and OnPlayEffect1 use fixed Y values, and
 * OnPlayEffectItem only scales.
 */
using UnityEngine;

public class UIEffectItem : MonoBehaviour
{
    /// <summary>
    /// Cached in OnEnable. OnDisable restores the scale so that an interrupted bounce does not
    /// leave the object squashed the next time it is shown.
    /// </summary>
    private float _localY;
    private Vector3 _localScale = Vector3.one;
    public void OnPlayEffectUpgrade()
    {
        // Scales relative to the cached scale. Example: a rest scale of (2,2,1) goes to
        // (2.2,1.9,1), then (2,2.4,0), then (2.2,1.9,1), and back to (2,2,1).
        LeanTween.scale(gameObject, new Vector3(_localScale.x * 1.1f, _localScale.y * 0.95f, 1), 0.1f).setOnComplete(() => {

            // Hops 5 units above the cached Y and returns to it, taking 0.2 s alongside the
            // stretch.
            LeanTween.moveLocalY(gameObject, _localY + 5f, 0.1f).setOnComplete(() => {
                LeanTween.moveLocalY(gameObject, _localY, 0.1f);

            });
            LeanTween.scale(gameObject, new Vector3(_localScale.x, _localScale.y * 1.2f, 0), 0.1f).setOnComplete(() => {
                LeanTween.scale(gameObject, new Vector3(_localScale.x * 1.1f, _localScale.y * 0.95f, 1), 0.1f).setOnComplete(() => {
                    LeanTween.scale(gameObject, _localScale, 0.1f);
                });


            });
           
        });
    }

    private void OnEnable()
    {
        _localY = transform.localPosition.y;
        _localScale = transform.localScale;
    }

    private void OnDisable()
    {
        transform.localScale = _localScale;
    }

    public void OnPlayEffect()
    {
        LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() => {

            // These Y values are absolute, so the object ends at local Y 4 wherever it started.
            LeanTween.moveLocalY(gameObject, 9f, 0.1f).setOnComplete(() => {
                LeanTween.moveLocalY(gameObject, 4f, 0.1f);

            });
            LeanTween.scale(gameObject, new Vector3(1, 1.2f, 0), 0.1f).setOnComplete(() => {
                LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() => {
                    LeanTween.scale(gameObject, new Vector3(1, 1, 1), 0.1f);
                });


            });
        });
    }
    public void PlayEffect()
    {
        // Captured before any tween, so the hop returns to the Y the object had when called.
        float tdy = transform.localPosition.y;
        LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() => {

            LeanTween.moveLocalY(gameObject, tdy + 5, 0.1f).setOnComplete(()=> {
                LeanTween.moveLocalY(gameObject, tdy, 0.1f);

            });
            LeanTween.scale(gameObject, new Vector3(1, 1.2f, 0), 0.1f).setOnComplete(()=> {
                LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(()=> {
                    LeanTween.scale(gameObject, new Vector3(1, 1, 1), 0.1f);
                });


            });
        });
    }

    public void OnPlayEffect1()
    {
        LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() => {

            // The hop is absolute here too and ends at local Y 0.
            LeanTween.moveLocalY(gameObject, 5f, 0.1f).setOnComplete(() => {
                LeanTween.moveLocalY(gameObject, 0, 0.1f);

            });
            LeanTween.scale(gameObject, new Vector3(1, 1.2f, 0), 0.1f).setOnComplete(() => {
                LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() => {
                    LeanTween.scale(gameObject, new Vector3(1, 1, 1), 0.1f);
                });


            });
        });
    }

    /// <summary>
    /// Scale only, with no movement, so the object's position is never changed.
    /// </summary>
    public void OnPlayEffectItem()
    {
        LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() => {
            LeanTween.scale(gameObject, new Vector3(1, 1.2f, 0), 0.1f).setOnComplete(() => {
                LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() => {
                    LeanTween.scale(gameObject, new Vector3(1, 1, 1), 0.1f);
                });


            });
        });
    }
}
