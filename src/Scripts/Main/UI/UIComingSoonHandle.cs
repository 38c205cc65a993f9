/*
 * Shows a popup that animates in over a fading black backdrop, checks an email entry, and on
 * subscribe saves player details through analytics, grants gems and plays a reward box sequence.
 * OnEnable runs the opening tweens, Start wires the input and button listeners, and
 * OnClickSubscribe leads through ShowReward and ShowStep2 to the OK button, whose CloseReward
 * destroys the popup. Every tween uses SetUpdate(true), so it runs independently of
 * Time.timeScale.
 */
using DG.Tweening;
using GameSupport;
using Spine.Unity;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class UIComingSoonHandle : MonoBehaviour
{
    public Image imgBlack;

    [SerializeField]
    Text txtNumCoinIAP, txtNumGemIAP;
    [SerializeField]
    GameObject boxGroup, groupCoin, groupGem, groupReward, btnOK;
    [SerializeField]
    SkeletonGraphic box;

    public InputField inputField;
    public Toggle toggleAccept;
    public Text txtEmail, txtValid;
    public Image imgCheck,imgAccept;
    public Text txtRestaurant, txtContent;
    public Image imgRestaurant;
    public Button btnSubcribe, btnClose,btnClaim;

    DataAnanlytics.PlayerInfo playerData;

    /// <summary>
    /// The panel starts at scale zero and the backdrop at alpha 0. It grows with OutBack overshoot
    /// to startScale, then settles to realScale while the backdrop fades to fadeAmount.
    /// </summary>
    void OnEnable()
    {
        imgCheck.gameObject.SetActive(false);
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate ()
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }


    // Use this for initialization
    void Start()
    {
        inputField.onValueChanged.AddListener(delegate (string input)
        {
            OnInputFieldChanged();
        });
        inputField.onEndEdit.AddListener(delegate {
            onEndEdited();
        });
        btnSubcribe.onClick.AddListener(OnClickSubscribe);
        btnClose.onClick.AddListener(OnClickCloseButton);
        btnClaim.onClick.AddListener(CloseReward);

        // The stored Facebook email fills the text only when it is non-empty; otherwise the
        // scene's text stays.
        string email = GameData.userFacebookEmail;
        if(!string.IsNullOrEmpty(email))
        { 
            txtEmail.text = email;
        }
    }

    void OnClickSubscribeButton()
    {
        AudioManage.instance.PlayButtonClick();
        imgBlack.gameObject.SetActive(false);
        // The backdrop hides at once, and the link opens and the popup is destroyed only after the
        // shrink to endScale completes.
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            Application.OpenURL("https://newsletter.example/support");
            Destroy(gameObject);
        });
    }

    void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            Destroy(gameObject);
        });
    }


    private void OnInputFieldChanged()
    {
    }

    private void onEndEdited()
    {
        Regex regex = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
        if (regex.IsMatch(txtEmail.text))
        {
            imgCheck.gameObject.SetActive(false);
            btnSubcribe.enabled = true;
        }
        else
        {
            // An invalid address shows the warning image and disables the Button component, so
            // clicks are not handled until a valid edit ends.
            imgCheck.gameObject.SetActive(true);
            btnSubcribe.enabled = false;
        }
    }

    private void OnClickSubscribe()
    {
        AudioManage.instance.PlayButtonClick();
        // Requires the accept toggle and non-empty displayed text; otherwise only the warning
        // image is shown.
        if (!toggleAccept.isOn || inputField.textComponent.text.Length <= 0)
        {
            imgCheck.gameObject.SetActive(true);
            return;
        }

        // Offline, the no-internet UI opens and nothing is saved or granted.
        if (!Connectivity.HasInternet())
        {
            UIMapHandle.Instance.OnInitUINoInternet();
            return;
        }


        playerData.level = GameData.OnGetLevel();
        playerData.email = txtEmail.text;
        playerData.coins = GameConstan.GetCoin();
        playerData.gems = GameConstan.GetGem();
        playerData.device = SystemInfo.deviceName;
        playerData.typeUser = GameSetting.VipUser;

        DataAnanlytics.OnSaveUserData(playerData, true);

        // Marks the player as a subscriber and adds 5 gems before the reward animation starts.
        GameData.isSubscriber = true;
        GameConstan.AddGem(5, true);
        
        ShowReward();
        // The button is disabled after granting, so further taps do not add more gems.
        btnSubcribe.enabled = false;
    }

    public void ShowReward()
    {
        boxGroup.SetActive(true);
        // The 2.5 second scale to one also delays the second reward step.
        boxGroup.transform.DOScale(Vector3.one, 2.5f).SetUpdate(true).OnComplete(delegate
        {
            ShowStep2();
        });
    }

    void ShowStep2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
        groupGem.SetActive(true);
        // Moves the reward group to y 69, pops it to 1.3 and back to 1, each step taking 0.2
        // seconds, so the OK button appears after about 0.6 seconds.
        groupReward.transform.DOLocalMoveY(69, 0.2f).SetUpdate(true).OnComplete(delegate
        {
            
            groupReward.transform.DOScale(new Vector3(1.3f, 1.3f, 1), 0.2f).SetUpdate(true).OnComplete(delegate
            {
                groupReward.transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(delegate
                {
                    btnOK.SetActive(true);
                });
            });
        });
    }

    public void CloseReward()
    {
        AudioManage.instance.PlayButtonClick();
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        btnOK.SetActive(false);
        // Resets the box skeleton before the groups hide.
        box.Initialize(true);
        
        groupCoin.SetActive(false);
        groupGem.SetActive(false);
        // A zero-length move puts the reward group back to y -65, and its completion destroys the
        // popup.
        groupReward.transform.DOLocalMoveY(-65, 0f).SetUpdate(true).OnComplete(delegate
        {
            Destroy(gameObject);
        });
    }

}
