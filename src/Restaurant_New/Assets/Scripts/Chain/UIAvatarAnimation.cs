/*
 * While enabled, scales the object to 0.85 and back once a second in an endless yoyo that ignores
 * timeScale; disabling kills the tween.
 */
using UnityEngine;
using DG.Tweening;
public class UIAvatarAnimation : MonoBehaviour {
    Tween tween;
    void OnEnable()
    {
        tween = transform.DOScale(new Vector3(0.85f, 0.85f, 0.85f), 1.0f).SetUpdate(true).SetEase(Ease.OutQuad);
        tween.SetLoops(-1, LoopType.Yoyo);
    }
    void OnDisable()
    {
        tween.Kill(true);
    }

}
