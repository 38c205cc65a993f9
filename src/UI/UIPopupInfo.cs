/*
 * Pops an info panel in with the shared scale tweens whenever it is enabled. On disable it hides
 * the backdrop, shrinks the panel toward endScale and deactivates it once the tween completes; its
 * backdrop is never faded in.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using GameSupport;
using Facebook.Unity;

public class UIPopupInfo : MonoBehaviour
{
    public Image imgBlack;
    private void OnEnable()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });
    }
    private void OnDisable()
    {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }
}
