/*
 * Drives a horizontally scrolling map and a navigation panel that slides in and out. On start it
 * caches the map's scroll position and hides restaurant lock icons according to the saved level.
 * Each scroll method tweens scrollPos and writes it into the ScrollRect on every update. All but
 * scrollToIceCreamTruck and ScrollToLevel then call ToggleButton.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class UINaviagteButtonHandle : MonoBehaviour
{
    public ScrollRect scrollMap;
    public GameObject navPanel;
    public Transform navPanelTransform;
    float scrollPos;
    /// <summary>
    /// False at start, so the first ToggleButton call shows the panel.
    /// </summary>
    bool isShown;
    public Image navSeafoodLockImg;
    public Image navSteakHouseLockImg;
    public Button btnComingSoon;
    public Image imgBlack;
    public Button exitBtn;
    // Start is called before the first frame update
    void Start()
    {
        scrollPos = scrollMap.horizontalNormalizedPosition;
        HideLockImages();
       
    }

    void HideLockImages()
    {
        // A missing key reads as 0, so nothing is hidden. Level 80 matches the first branch and
        // hides only the seafood lock; the steak house lock hides from 81 up.
        int currentLevel = PlayerPrefs.GetInt("Levels");
        if(currentLevel>40 && currentLevel < 81)
        {
            navSeafoodLockImg.gameObject.SetActive(false);
        }
        else if(currentLevel >= 80)
        {
            navSeafoodLockImg.gameObject.SetActive(false);
            navSteakHouseLockImg.gameObject.SetActive(false);
        }
    }

    public void ToggleButton()
    {
        AudioManage.instance.PlayButtonClick();
        if (isShown == true)
        {
            // Moves the panel to world y -8 to hide it and to y -5 to show it, over 0.3 seconds
            // each way. The backdrop and exit button follow isShown.
            navPanelTransform.DOMoveY(-8, 0.3f);

            isShown = false;
            imgBlack.gameObject.SetActive(false);
            exitBtn.gameObject.SetActive(false);
        }
        else
        {
            navPanelTransform.DOMoveY(-5, 0.3f);
            isShown = true;
            imgBlack.gameObject.SetActive(true);
            exitBtn.gameObject.SetActive(true);
        }
    }

    public void scrollToBurger()
    {
        scrollPos = scrollMap.horizontalNormalizedPosition;
        // Normalized position 0 is the left end of the map and 1 the right end. SetUpdate(true)
        // runs the tween on unscaled time, so it still moves while Time.timeScale is 0.
        DOTween.To(() => scrollPos, x => scrollPos = x, 0f, 1f).SetUpdate(true).OnUpdate(() => scrollMap.horizontalNormalizedPosition = scrollPos);
        ToggleButton();
    }
    public void scrollToSeafood()
    {
        DOTween.To(() => scrollPos, x => scrollPos = x, 0.32f, 1f).SetUpdate(true).OnUpdate(() => scrollMap.horizontalNormalizedPosition = scrollPos);

        ToggleButton();
    }
    public void scrollToSteakHouse()
    {
        DOTween.To(() => scrollPos, x => scrollPos = x, 0.76f, 1f).SetUpdate(true).OnUpdate(() => scrollMap.horizontalNormalizedPosition = scrollPos);

        ToggleButton();
    }
    public void scrollToComingSoon()
    {
        DOTween.To(() => scrollPos, x => scrollPos = x, 1f, 1f).SetUpdate(true).OnUpdate(() => scrollMap.horizontalNormalizedPosition = scrollPos);

        ToggleButton();
        // Invoking onClick runs the listeners of the coming soon button as if it had been tapped.
        btnComingSoon.onClick.Invoke();
    }
    public void scrollToIceCreamTruck()
    {
        AudioManage.instance.PlayButtonClick();
        scrollPos = scrollMap.horizontalNormalizedPosition;
        DOTween.To(() => scrollPos, x => scrollPos = x, 0.08f, 1f).SetUpdate(true).OnUpdate(() => scrollMap.horizontalNormalizedPosition = scrollPos);

    }

    public void ScrollToLevel()
    {
        float scrollPos = 0;
        // Pans the map from 0 to 1 over 10 seconds, tweening a local variable that hides the
        // scrollPos field.
        DOTween.To(()=>scrollPos,(x)=> scrollPos=x,1,10).SetUpdate(true).OnUpdate(()=>scrollMap.horizontalNormalizedPosition=scrollPos).OnComplete(()=> 
        {
            scrollPos = 1;
            DOTween.To(() => scrollPos, (x) => scrollPos = x, 0f, 8).SetUpdate(true).OnUpdate(() => { }).OnComplete(()=> 
            { });

        });

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
