/*
 * Pulses a button between full size and 1.1 times its size until the button is clicked or
 * disabled, then kills the pulse.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIEffectButton : MonoBehaviour
{
    private Tween tween;

    private Button btnPlay;

    private void Start()
    {
        btnPlay = GetComponent<Button>();
        tween = transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 1f).SetEase(Ease.InOutQuad).OnComplete((TweenCallback)delegate
        {
            transform.DOScale(Vector3.one, 1f).OnComplete((TweenCallback)delegate
            {
            });
        });
        // A loop count of -1 repeats forever, and Yoyo alternates growing and shrinking.
        tween.SetLoops(-1, LoopType.Yoyo);
        btnPlay.onClick.AddListener(OnDestroyEffect);
    }

    private void OnDestroyEffect()
    {
        // Kill(true) completes the tween before killing it.
        tween.Kill(true);
    }

    private void OnDisable()
    {
        OnDestroyEffect();
    }
}
