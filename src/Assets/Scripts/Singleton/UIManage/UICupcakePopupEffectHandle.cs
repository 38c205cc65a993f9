/*
 * Animates a popup in and out with DOTween. On enable it snaps to zero scale and clears the
 * dimming image's alpha, then grows with an OutBack ease to a start scale. It then settles to the
 * real scale while the dimming image fades in. The close and OK buttons share one close path,
 * which shrinks the popup and then deactivates the dimming image and the popup itself.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UICupcakePopupEffectHandle : MonoBehaviour
{
    [SerializeField] public Image imgBlack;
    [SerializeField] public Button btnClose;
    [SerializeField] public Button btnOK;

    private void OnEnable()
    {
        // Gán lại size của UI
        transform.localScale = Vector3.zero;
        if (imgBlack)
        {
            imgBlack.gameObject.SetActive(true);
        }

        //Set truong hop config cac gia tri
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // SetUpdate(true) runs these tweens on unscaled time, so the popup still animates while
        // Time.timeScale is zero.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    // Start is called before the first frame update
    private void Start()
    {
        if (btnClose)
        {
            btnClose.onClick.AddListener(OnClickCloseButton);
        }

        if (btnOK)
        {
            btnOK.onClick.AddListener(OnClickCloseButton);
        }
    }

    #region setting button
    private void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            imgBlack.gameObject.SetActive(false);
            gameObject.SetActive(false);
        });
    }
    #endregion
}
