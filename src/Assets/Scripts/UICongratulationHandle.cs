/*
 * A congratulation popup that scales in with a fading backdrop each time it is enabled. When OK is
 * pressed it scales out, calls ManageLevel.Instance.moveAvatar and destroys itself. Its tweens use
 * SetUpdate(true), so they ignore the time scale.
 */
using GameSupport;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class UICongratulationHandle : MonoBehaviour
{
    public Image imgBlack;

    public Button btnOK;

    private void OnEnable()
    {
        transform.localPosition = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });


    }

    void Start()
    {
        // Start runs only once, so the listener is not added again when the popup is re-enabled.
        btnOK.onClick.AddListener(OnClickCloseButton);
    }

    private void OnClickCloseButton()
    {
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        this.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            ManageLevel.Instance.moveAvatar();
            // Destroyed rather than disabled, so each showing needs a new instance.
            Destroy(gameObject);
        });

    }
}
