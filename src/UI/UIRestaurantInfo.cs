/*
 * Shows a locked-restaurant info popup with the shared pop-in animation. OnSetData fills its
 * title, image and unlock text. The OK button shrinks and destroys the popup after asking
 * ManageLevel to scroll to its target, while ClosedPopup only deactivates it so it can be shown
 * again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using GameSupport;
using Facebook.Unity;

public class UIRestaurantInfo : MonoBehaviour
{
    public Image imgBlack;
    public Text txtRestaurant;
    public Text txtContent;
    public Image imgRestaurant;
    public Button btnOK;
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
        btnOK.onClick.AddListener(OnClickOKButton);
    }
    void OnClickOKButton()
    {
        AudioManage.instance.PlayButtonClick();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            // Runs after the shrink tween completes, so the scroll starts when the closing
            // animation is done and before the object is destroyed.
            ManageLevel.Instance.OnScrollToTarget();
            Destroy(gameObject);
        });
    }

    public void OnSetData(int id)
    {
        // Only ids 2 and 3 set any text; any other id leaves the title, content and image
        // unchanged.
        switch (id)
        {
            case 2:
                txtRestaurant.text = "Seafood";
                imgRestaurant.sprite = ResoureMapHandle.Instance.spriteSeafoodRes;
                txtContent.text = "Unlock at level 41";
                break;
            case 3:
                txtRestaurant.text = "Steak House";
                imgRestaurant.sprite = ResoureMapHandle.Instance.spriteSteakHouse;
                txtContent.text = "Unlock at level 81";
                break;
            default:
                break;
        }
    }

    public void ClosedPopup()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            // Deactivating instead of destroying lets a later SetActive(true) replay the pop-in
            // from OnEnable.
            gameObject.SetActive(false);
        });
    }
}
