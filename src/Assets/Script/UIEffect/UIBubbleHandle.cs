/*
 * Pops the object from zero scale to full size with an overshooting ease when it starts.
 * SetUpdate(true) keeps the tween running while Time.timeScale is zero.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIBubbleHandle : MonoBehaviour
{
    public float timeTween = 0.6f;

    void Start()
    {
        transform.localScale = Vector3.zero;

        OnPlayEffect();
    }

    void OnPlayEffect()
    {
        transform.DOScale(Vector3.one, timeTween).SetEase(Ease.OutBack).SetUpdate(true).OnComplete((TweenCallback)delegate
        {
        });
    }
}
