using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityEngine.U2D;
using Spine.Unity;
using GameSupport;

public class UILoadingHandle : MonoBehaviour
{
    public static UILoadingHandle Instance { get; private set; }
    public SkeletonAnimation animationLogo,  animationCharacter;
    public RectTransform rectCharacter, rectLogo, rectPlay, rectFB, rectLike;
    public Button btnPlay;

    private bool isDisplayed;
    private bool isStart;
    private bool checkNewVersion;

    public MenuController menuControll;

    private Vector2 startCharPos = new Vector2(-1142,-415);
    private Vector2 startLogoPos = new Vector2(-3,500);
    private Vector2 startPlayPos = new Vector2(0,-658);
    private Vector2 startLikePos = new Vector2(0,-857);
    private Vector2 endCharPos = new Vector2(-397,-415);
    private Vector2 endLogoPos = new Vector2(-3,17);
    private Vector2 endPlayPos = new Vector2(0,-85);
    private Vector2 endLikePos = new Vector2(0,-209);
    private Vector2 endCharPosIPAD = new Vector2(-340,-413);

    // Start is called before the first frame update
    void Start()
    {
        animationLogo.timeScale = 0;
        OnLockButtons();
        OnShowEffect();
        OnSettingButtons();
        if(!PlayerPrefs.HasKey("FirstInteraction") )
        {
            ShowTermsOfUsePopup("Important", "By choosing Accept, I agree with Terms of Use and Privacy policy", "https://dalnerio.com/Privacy_Policy.pdf");
            isDisplayed = true;
        }
        else
        {
            menuControll.StartCheckVersion();
        }
    }
    void OnSettingButtons()
    {
        if(btnPlay)
        {
            btnPlay.onClick.AddListener(OnClickPlayButton);
        }
    }
    void OnShowEffect()
    {
        rectPlay.DOAnchorPos(endPlayPos, 0.5f).SetEase(Ease.OutBack).OnComplete(() => {
            if(rectLike.gameObject.activeSelf || rectFB.gameObject.activeSelf)
            {
                rectLike.DOAnchorPos(endLikePos, 0.4f).SetEase(Ease.OutBack).OnComplete(() => {
                    OnPlayCharacterAnimation(() => {
                    });
                });
                rectFB.DOAnchorPos(endLikePos, 0.4f).OnComplete(() => {
                });
            }
            else
            {
                OnPlayCharacterAnimation();
            }
            DOVirtual.DelayedCall(0.5f, () => {
                OnPlayAnimation(animationLogo, true);
            });
        });
    }
    
    void OnPlayCharacterAnimation(System.Action callBack = null)
    {
        Vector2 enPosChar;
        if (GameSupportUI.OnCheckIPADDevice())
        {
            enPosChar = endCharPosIPAD;
        }
        else
        {
            enPosChar = endCharPos;
        }
                    
       rectCharacter.DOAnchorPos(enPosChar, 0.9f).SetEase(Ease.OutBack).OnComplete(() => {
           if (callBack != null)
           {
               callBack();
           }
           OnUnlockButtons();
       });
    }
    void OnLockButtons()
    {
        if(btnPlay)
        {
            btnPlay.enabled = false;
        }   
    }
    void OnUnlockButtons()
    {
        if(!PlayerPrefs.HasKey("FirstInteraction"))
        {
            StartCoroutine(EnablePlayButton());
        }
        else if(btnPlay)
        {
            btnPlay.enabled = true;
        }
    }
    void OnPlayAnimation(SkeletonAnimation animation, bool isPlay)
    {
        if(isPlay)
        {
            animation.timeScale = 1;
        }
        else
        {
            animation.timeScale = 0;
        }
    }
    public void OnClickPlayButton()
    {
        OnLockButtons();
        rectPlay.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).SetEase(Ease.OutQuad);
        rectPlay.DOAnchorPos(startPlayPos, 0.8f).SetEase(Ease.InBack);
        rectLogo.DOAnchorPos(startLogoPos, 0.8f).SetEase(Ease.InBack).SetDelay(0.3f);
        rectCharacter.DOAnchorPos(startCharPos, 0.8f).SetEase(Ease.InBack).SetDelay(0.4f);
        if(rectFB.gameObject.activeSelf)
        {
            rectFB.DOAnchorPos(startLikePos, 0.8f).SetDelay(0.8f).SetEase(Ease.OutBack).OnComplete(() => {

            });
        }
        if(rectLike.gameObject.activeSelf)
        {
            rectLike.DOAnchorPos(startLikePos, 0.8f).SetDelay(0.8f).SetEase(Ease.OutBack).OnComplete(() => {

            });
        }
    }
    private IEnumerator EnablePlayButton()
    {
        yield return   new WaitForSeconds(0.7f);
        if(btnPlay)
        {
            btnPlay.enabled = true;
        }   
    }


    // Terms Of Use
    public void StartShowPopup()
    {
        isStart = true;
        if(!PlayerPrefs.HasKey("FirstInteraction"))
        {
            ShowTermsOfUsePopup("Important", "By choosing Accept, I agree with the Terms of Use and Privacy policy", "https://dalnerio.com/Privacy_Policy.pdf");
            isDisplayed = true;
        }
        
    }
    void Update()
    {
        
    }
    public void StartFirstGamePlayLevel()
    {
        Debug.Log ("Start level 1 button clicked!");
    }
    //Terms Of Use
    public void ShowTermsOfUsePopup(string title, string content, string url)
    {
        Debug.Log ("Terms of use panel displayed!");
        Analytics.CustomEvent("terms_dialog_displayed", new Dictionary<string, object>
        {
        { "terms_dialog_displayed", 1 }
        });
        #if UNITY_ANDROID
        new PaperPlaneTools.Alert(title, content)
                    .SetPositiveButton("Accept", () => {
                        Analytics.CustomEvent("terms_accept_btn_clicked", new Dictionary<string, object>
                        {
                        { "terms_accept_btn_clicked", 1 }
                        });

                        Debug.Log("Accept was pressed");
                        PlayerPrefs.SetInt("FirstInteraction", 1);
                        StartFirstGamePlayLevel();
                        menuControll.StartCheckVersion();

                    })
                    .SetNegativeButton("Terms of Use", () => {
                        Analytics.CustomEvent("terms_show_btn_clicked", new Dictionary<string, object>
                        {
                        { "terms_show_btn_clicked", 1 }
                        });

                        Application.OpenURL(url);
                        isDisplayed = false;
                        ShowTermsOfUsePopup(title, content, url);
                    })
                    
                    .AddOptions(new PaperPlaneTools.AlertAndroidOptions { Cancelable = false})
                    .Show();
        #endif

        #if UNITY_IOS
        new PaperPlaneTools.Alert(title, content)
                    
                    .SetNegativeButton("Accept", () => {
                        Analytics.CustomEvent("terms_accept_btn_clicked", new Dictionary<string, object>
                        {
                        { "terms_accept_btn_clicked", 1 }
                        });

                        Debug.Log("Accept was pressed");
                        PlayerPrefs.SetInt("FirstInteraction", 1);
                        StartFirstGamePlayLevel();
                    })
                    .SetPositiveButton("Terms of Use", () => {
                        Analytics.CustomEvent("terms_show_btn_clicked", new Dictionary<string, object>
                        {
                        { "terms_show_btn_clicked", 1 }
                        });

                        Application.OpenURL(url);
                        isDisplayed = false;
                    })
                    
                    .AddOptions(new PaperPlaneTools.AlertAndroidOptions { Cancelable = false})
                    .Show();
        #endif
        
        
        
    }
    IEnumerator ShowTermsOfUsePopup()
    {
        yield return new WaitForSeconds(4f);
        StartShowPopup();
    }
}
