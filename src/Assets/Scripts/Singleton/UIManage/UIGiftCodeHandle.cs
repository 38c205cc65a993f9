/*
 * Runs the gift-code popup. When there is internet and the typed code has at least eight
 * characters, the code goes to DataAnanlytics.OnGetGiftCode and a loading overlay shows. Responses
 * arrive through CloudConnectorCore.processedResponseCallback, which the popup listens to only
 * between OnEnable and OnDisable. The static OnCallBack picks a ModelGiftCode row. For a valid row
 * on this device it credits coins and gems, reports the code to DataAnanlytics.OnUpdateGiftCode
 * and starts the reward animation; otherwise it shows the error mark. OnCallBackCheckGiftCode only
 * decides whether SettingControler shows the gift-code button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;
using Spine;
using AnimationState = Spine.AnimationState;

public class UIGiftCodeHandle : MonoBehaviour
{
    [SerializeField] public Image imgBlack;
    [SerializeField] public Button btnClaim;
    [SerializeField] public Button btnClaimReward;
    [SerializeField] public Button btnClose;
    [SerializeField] public Image imgX;
    [SerializeField] public Image imgBGLoading;
    [SerializeField] public InputField inputField;
    [SerializeField] Text txtNumCoinIAP;
    [SerializeField] Text txtNumGemIAP;
    [SerializeField] GameObject boxGroup;
    [SerializeField] GameObject groupCoin;
    [SerializeField] GameObject groupGem;
    [SerializeField] GameObject groupReward;
    [SerializeField] GameObject btnOK;
    [SerializeField] SkeletonGraphic box;

    public static UIGiftCodeHandle Instance { get; private set; }
    public const string giftCodeSheet = "GiftCode";
    /// <summary>
    /// Static so the static callbacks and the instance reward animation share the chosen row.
    /// ShowStep2 clears it after reading, and OnCallBackCheckGiftCode clears it after deciding.
    /// </summary>
    public static ModelGiftCode modelGiftCode = null;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Each opening clears the typed text and error mark before the shared open animation. The
    /// response listener added here is removed in OnDisable.
    /// </summary>
    private void OnEnable()
    {
        inputField.text = string.Empty;
        imgX.gameObject.SetActive(false);
        // Gán lại size của UI
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);

        //Set truong hop config cac gia tri
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });

        CloudConnectorCore.processedResponseCallback.AddListener(OnCallBack);
    }

    // Start is called before the first frame update
    private void Start()
    {
        //setting button
        btnClaim.onClick.AddListener(OnClickClaimButton);
        btnClose.onClick.AddListener(OnClickCloseButton);
        btnClaimReward.onClick.AddListener(CloseReward);
        inputField.onEndEdit.AddListener(delegate { OnEndEdited(); });
    }

    private void OnDisable()
    {
        CloudConnectorCore.processedResponseCallback.RemoveListener(OnCallBack);
    }

    #region setting button
    private void OnClickClaimButton()
    {
        AudioManage.instance.PlayButtonClick();
        if (!Connectivity.HasInternet())
        {
            UIMapHandle.Instance.OnInitUINoInternet();
            return;
        }
        else
        {
            // Length is read from the displayed text component rather than inputField.text; codes
            // under eight characters only show the error mark and send nothing.
            if (inputField.textComponent.text.Length < 8)
            {
                imgX.gameObject.SetActive(true);
            }
            else
            {
                DataAnanlytics.OnGetGiftCode(inputField.textComponent.text, true);
                imgBGLoading.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Runs when editing ends, so the error mark reflects the latest entry: shown under eight
    /// characters, hidden otherwise.
    /// </summary>
    private void OnEndEdited()
    {
        if (inputField.textComponent.text.Length < 8)
        {
            imgX.gameObject.SetActive(true);
        }
        else
        {
            imgX.gameObject.SetActive(false);
        }
    }

    private void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }
    #endregion

    public void ShowReward()
    {
        boxGroup.SetActive(true);
        box.gameObject.SetActive(true);
        // boxGroup scales to one over 2.5 s on unscaled time before the reward counters appear.
        boxGroup.transform.DOScale(Vector3.one, 2.5f).SetUpdate(true).OnComplete(() =>
        {
            ShowStep2();
        });
    }

    /// <summary>
    /// Shows only counters above zero; for example, 500 coins and 0 gems shows just "+500". The
    /// reward group moves to local y 69, then pops to 1.3 scale and back in 0.2 s steps before the
    /// OK button appears. modelGiftCode is cleared at the end, so this must run while OnCallBack's
    /// row is still set.
    /// </summary>
    private void ShowStep2()
    {
        AudioManage.instance.PlayCongrat();
        if (modelGiftCode.amountCoin > 0)
        {
            groupCoin.SetActive(true);
            txtNumCoinIAP.text = "+" + modelGiftCode.amountCoin;
        }
        if (modelGiftCode.amountGem > 0)
        {
            groupGem.SetActive(true);
            txtNumGemIAP.text = "+" + modelGiftCode.amountGem;
        }
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
        groupReward.transform.DOLocalMoveY(69, 0.2f).SetUpdate(true).OnComplete(() =>
        {
            groupReward.transform.DOScale(new Vector3(1.3f, 1.3f, 1), 0.2f).SetUpdate(true).OnComplete(() =>
             {
                 groupReward.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetUpdate(true).OnComplete(() =>
                 {
                     btnOK.SetActive(true);
                 });
             });
        });
        modelGiftCode = null;
    }

    /// <summary>
    /// Resets the view for the next opening by re-initializing the box skeleton and hiding the
    /// counters. A zero-length move to y -65 then completes by deactivating the popup and restoring
    /// the group's local position to (20, -50). Afterwards the gift-code button is hidden and the
    /// top bar's coin and gem display is refreshed.
    /// </summary>
    public void CloseReward()
    {
        AudioManage.instance.PlayButtonClick();
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        btnOK.SetActive(false);
        box.Initialize(true);
        groupCoin.SetActive(false);
        groupGem.SetActive(false);
        groupReward.transform.DOLocalMoveY(-65, 0).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
            groupReward.transform.localPosition = new Vector2(20, -50);
            boxGroup.SetActive(false);
            groupCoin.SetActive(false);
            groupGem.SetActive(false);
            box.gameObject.SetActive(false);
            btnOK.SetActive(false);
        });
        SettingControler.Instance.OnHideGiftCodeButton();
        if (TopBarMap.instance)
        {
            TopBarMap.instance.updateCoinGem();

        }
    }

    public void OnHideLoading()
    {
        imgBGLoading.gameObject.SetActive(false);
    }

    public void OnShowLoading()
    {
        imgBGLoading.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the error mark and hides the loading overlay, used whenever a response does not lead
    /// to a reward.
    /// </summary>
    public void OnShowNotify()
    {
        imgX.gameObject.SetActive(true);
        OnHideLoading();
    }

    /// <summary>
    /// dùng UnityAction listener
    /// </summary>
    /// <param name="query">lệnh gì</param>
    /// <param name="objTypeNames">Tên sheet</param>
    /// <param name="jsonData">string chứa Json</param>
    public static void OnCallBack(CloudConnectorCore.QueryType query, List<string> objTypeNames, List<string> jsonData)
    {
        // Only getObjects responses for the GiftCode sheet are handled, and only the first JSON
        // string is parsed. The first row is the default, replaced by the first row with state 0
        // and this device's ID. Example: rows [state 1, state 0 for this device] pick the second;
        // with no match the first row stays.
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        if (query.Equals(CloudConnectorCore.QueryType.getObjects))
        {
            if (string.Compare(objTypeNames[0], giftCodeSheet) == 0)
            {
                ModelGiftCode[] lstData = GSFUJsonHelper.JsonArray<ModelGiftCode>(jsonData[0]);
                if (lstData.Length > 0)
                {
                    modelGiftCode = lstData[0];
                    for (int i = 0; i < lstData.Length; i++)
                    {
                        if (lstData[i].state == 0 && deviceId.Equals(lstData[i].deviceID))
                        {
                            modelGiftCode = lstData[i];
                            break;
                        }
                    }
                }
                if (modelGiftCode != null)
                {
                    // A row with a nonzero state only triggers the error mark.
                    if (modelGiftCode.state != 0)
                    {
                        if (UIGiftCodeHandle.Instance)
                        {
                            UIGiftCodeHandle.Instance.OnShowNotify();
                        }
                    }
                    else
                    {
                        // A state 0 row for another device also just shows the error mark; coins
                        // and gems are credited only for a row matching this device.
                        if (modelGiftCode.deviceID.Equals(SystemInfo.deviceUniqueIdentifier))
                        {
                            if (modelGiftCode.amountCoin > 0)
                            {
                                GameConstan.AddCoin(modelGiftCode.amountCoin, false);
                            }
                            if (modelGiftCode.amountGem > 0)
                            {
                                GameConstan.AddGem(modelGiftCode.amountGem, false);
                            }
                            DataAnanlytics.OnUpdateGiftCode(modelGiftCode.code, true);
                            UIGiftCodeHandle.Instance.ShowReward();
                            UIGiftCodeHandle.Instance.OnHideLoading();
                            if (SettingControler.Instance)
                            {
                                SettingControler.Instance.OnHideGiftCodeButton();
                            }
                        }
                        else
                        {
                            if (UIGiftCodeHandle.Instance)
                            {
                                UIGiftCodeHandle.Instance.OnShowNotify();
                            }
                        }
                    }
                }
                else
                {
                    // No row is held: hide loading, show the error mark and hide the gift-code
                    // button.
                    UIGiftCodeHandle.Instance.OnHideLoading();
                    UIGiftCodeHandle.Instance.OnShowNotify();
                    if (SettingControler.Instance)
                    {
                        SettingControler.Instance.OnHideGiftCodeButton();
                    }
                }
            }
            else
            {
                // A response for any other sheet only hides loading and the gift-code button.
                UIGiftCodeHandle.Instance.OnHideLoading();
                if (SettingControler.Instance)
                {
                    SettingControler.Instance.OnHideGiftCodeButton();
                }
            }
        }
    }

    /// <summary>
    /// Uses the same search as OnCallBack but without the first-row fallback. Shows the gift-code
    /// button when modelGiftCode is non-null after the search and hides it otherwise, then clears
    /// modelGiftCode either way.
    /// </summary>
    public static void OnCallBackCheckGiftCode(CloudConnectorCore.QueryType query, List<string> objTypeNames, List<string> jsonData)
    {
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        if (query.Equals(CloudConnectorCore.QueryType.getObjects))
        {
            if (string.Compare(objTypeNames[0], giftCodeSheet) == 0)
            {
                ModelGiftCode[] lstData = GSFUJsonHelper.JsonArray<ModelGiftCode>(jsonData[0]);
                if (lstData.Length > 0)
                {
                    for (int i = 0; i < lstData.Length; i++)
                    {
                        if (lstData[i].state == 0 && deviceId.Equals(lstData[i].deviceID))
                        {
                            modelGiftCode = lstData[i];
                            break;
                        }
                    }
                }
                if (modelGiftCode == null)
                {
                    SettingControler.Instance.OnHideGiftCodeButton();
                    modelGiftCode = null;
                }
                else
                {
                    SettingControler.Instance.OnShowGiftCodeButton();
                    modelGiftCode = null;
                }
            }
        }
    }

}
