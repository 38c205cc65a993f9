/*
 * Shows a no-internet popup that pops in when enabled and is destroyed when closed. OnEnable
 * resets it to zero scale, grows it with an overshoot to startScale, then settles it to realScale
 * while fading the backdrop to fadeAmount. Both buttons share one close handler.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using GameSupport;
using Facebook.Unity;

public class UINoInternetHandle : MonoBehaviour
{
    public Image imgBlack;
    public Text txtContent;
    public Button btnClose,btnOK;
    private void OnEnable()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }
    // Start is called before the first frame update
    void Start()
    {
        // Start runs once per component, so each listener is added only once.
        btnClose.onClick.AddListener(OnClickCloseButton);
        btnOK.onClick.AddListener(OnClickCloseButton);
    }
    void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);


        // Destroy waits for the shrink tween to complete, so the closing animation plays first.
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            Destroy(gameObject);
        });
    }
}
