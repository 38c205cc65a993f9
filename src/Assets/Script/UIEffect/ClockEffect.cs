/*
 * Scale pop animations for a clock object, each built by chaining LeanTween tweens through their
 * completion callbacks.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class ClockEffect : MonoBehaviour
{
    public void OnPlayEffect1()
    {
        // Grows from zero to 0.65, then settles at 0.6.
        transform.localScale = Vector3.zero;
        LeanTween.scale(gameObject, new Vector3(0.65f, 0.65f, 0.65f), 0.1f).setOnComplete((Action)delegate
        {
            LeanTween.scale(gameObject, new Vector3(0.6f, 0.6f, 0.6f), 0.1f).setOnComplete((Action)delegate
            {
            });
        });
    }

    public void OnPlayEffect2()
    {
        // Shrinks to 0.1, bounces up to 0.65, then settles at 0.6.
        LeanTween.scale(base.gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.08f).setOnComplete((Action)delegate
        {
            LeanTween.scale(base.gameObject, new Vector3(0.65f, 0.65f, 0.65f), 0.15f).setOnComplete((Action)delegate
            {
                LeanTween.scale(base.gameObject, new Vector3(0.6f, 0.6f, 0.6f), 0.15f).setOnComplete((Action)delegate
                {
                });
            });
        });
    }

    public void OnPlayEffect3()
    {
        LeanTween.scale(base.gameObject, new Vector3(0.65f, 0.65f, 0.65f), 0.1f).setOnComplete((Action)delegate
        {
            LeanTween.scale(base.gameObject, new Vector3(0.55f, 0.55f, 0.55f), 0.1f).setOnComplete((Action)delegate
            {
                // Pulses between 0.65 and 0.55 and restarts only while the object stays active.
                // StopEffect cancels every LeanTween tween on this object, which also ends the
                // loop.
                if (base.gameObject.activeSelf)
                {
                    OnPlayEffect3();
                }
            });
        });
    }

    public void StopEffect()
    {
        LeanTween.cancel(base.gameObject);
    }

}
