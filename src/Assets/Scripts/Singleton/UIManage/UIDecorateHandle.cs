/*
 * Drives the decorate panel, kept as a single Instance. Opening hides the map top bar, plays the
 * shared scale-and-fade open animation and resets the horizontal scroll to its start once the
 * frame ends. Closing shrinks the panel and shows the top bar again when that tween completes.
 * Other code uses Instance to deselect characters, spawn the effect prefab, toggle raycast
 * blocking on the panel's CanvasGroup and refresh one character entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIDecorateHandle : MonoBehaviour
{
    [SerializeField] public ScrollRect scrollDecorate;
    [SerializeField] public Image imgBlack;
    [SerializeField] public Button btnClose;
    [SerializeField] public CanvasGroup canvasDecorate;
    [SerializeField] public GameObject prefabEffect;
    [SerializeField] public List<CharacterBurger> listCharacterBurger = new List<CharacterBurger>();
    [SerializeField] public Sprite spriteLockUpgrade;
    public static UIDecorateHandle Instance { get; private set; }

    /// <summary>
    /// A second copy destroys its whole GameObject, so Instance keeps pointing at the first panel
    /// that woke up.
    /// </summary>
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

    private void OnEnable()
    {
        if (TopBarMap.instance)
        {
            TopBarMap.instance.HideTopBar();
        }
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

        //598; Reset scroll to 0
        StartCoroutine(OnResetScroll());
    }

    // Start is called before the first frame update
    private void Start()
    {
        //setting button
        OnSettingButtons();
    }

    private void OnSettingButtons()
    {
        btnClose.onClick.AddListener(OnClickCloseButton);
    }

    #region setting button
    private void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        //Set truong hop config cac gia tri
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            if (TopBarMap.instance)
            {
                TopBarMap.instance.ShowTopBar();
            }
            gameObject.SetActive(false);
        });
    }
    #endregion

    #region private voids

    /// <summary>
    /// chờ 1 frame set lại 0 cho scroll 
    /// </summary>
    /// <returns></returns>
    private IEnumerator OnResetScroll()
    {
        // The reset is applied at the end of the frame rather than inside OnEnable, after the
        // re-enabled content has been laid out; 0 is the leftmost position.
        yield return new WaitForEndOfFrame();
        scrollDecorate.horizontalNormalizedPosition = 0;
    }
    #endregion

    /// <summary>
    /// Calls OnUnUse on every listed character whose model id differs from the given one and leaves
    /// the matching one alone; if nothing matches, all of them are unused.
    /// </summary>
    public void OnUnUseCharacter(ModelCharacter modelCharacter)
    {
        for (int i = 0; i < listCharacterBurger.Count; i++)
        {
            if (modelCharacter.id != listCharacterBurger[i].modelCharacter.id)
            {
                listCharacterBurger[i].OnUnUse();
            }
        }
    }

    /// <summary>
    /// The effect becomes a child of parent at unit scale; startPos defaults to the zero vector,
    /// which places it at the parent's local origin.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = new Vector3())
    {
        GameObject effect = Instantiate(prefabEffect, parent);
        effect.transform.localScale = new Vector3(1, 1, 1);
        effect.transform.localPosition = startPos;
    }

    /// <summary>
    /// With blocksRaycasts off, the panel and its children ignore clicks until OnUnLockRaycast
    /// turns it back on.
    /// </summary>
    public void OnLockRaycast()
    {
        canvasDecorate.blocksRaycasts = false;
    }

    public void OnUnLockRaycast()
    {
        canvasDecorate.blocksRaycasts = true;
    }

    public void OnRefreshData()
    {
        // Only the fourth listed character is refreshed, with 16 passed to OnInitData, so the list
        // needs at least four entries.
        listCharacterBurger[3].OnInitData(16);
    }
}
