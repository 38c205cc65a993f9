/*
 * Each time the object is enabled, it scales to 1.1, then 0.9, then back to 1, giving a pop of
 * about 0.6 seconds.
 */
using UnityEngine;

public class UIBubbleAnimation : MonoBehaviour
{
    void OnEnable()
    {

        // Each later tween starts in the earlier one's completion callback, so the three steps run
        // in order.
        LeanTween.scale(gameObject, new Vector2(1.1f, 1.1f), 0.2f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector2(0.9f, 0.9f), 0.2f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, new Vector2(1f, 1f), 0.2f).setEase(LeanTweenType.easeOutBack);
            });
        });
    }
}
