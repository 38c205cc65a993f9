/*
 * Runs a small warning popup. Whatever text OnSetText supplies is shown with the same scale-in and
 * overlay fade as other popups. Close and OK both hide the popup.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class UIWarningHandle : MonoBehaviour
{
    public Image imgBlack;
    public Text txtContent;
    public Button btnClose;
    public Button btnOK;

    private void OnEnable()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true)
            .OnComplete(() =>
            {
                transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
                imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
            });
    }

    /// <summary>
    /// Listeners are added only in Start, so re-enabling the popup does not add them again.
    /// </summary>
    void Start()
    {
        btnClose.onClick.AddListener(OnClickCloseButton);
        btnOK.onClick.AddListener(OnClickCloseButton);
    }

    /// <summary>
    /// The overlay is hidden right away, before the shrink tween, and the object is deactivated
    /// only when that tween completes.
    /// </summary>
    void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }

    public void OnSetText(string content)
    {
        txtContent.text = content;
    }
}
