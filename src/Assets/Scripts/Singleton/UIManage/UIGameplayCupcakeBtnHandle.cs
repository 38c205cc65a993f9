/*
 * Handles the in-game cupcake button, whose count is loaded from and saved to PlayerPrefs. Each
 * click spends one cupcake on the customer whose Timebar-tagged bar has the lowest timeTemp. It
 * flags that bar's HeartTimeLest as animating, clears its sad and angry state, and starts a
 * coroutine that flies a cupcake image from the button to the bar and then refills the bar. If a
 * customer heading to DONTSERVE was found, the flight starts half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Spine.Unity;


public class UIGameplayCupcakeBtnHandle : MonoBehaviour
{

    public Button useCupcakeBtn;
    public Text cupcakeNumberTxt;

    public GameObject cupcakeImgPrefab;
    public GameObject canvas;
    GameObject[] customerList;
    GameObject[] timeBarList;
    /// <summary>
    /// Mirrors the cupcake_number PlayerPrefs value and is written back after each use.
    /// </summary>
    int currentCupcakeNumber;
    public Image creamImg;

    GameObject shortestTimeBar;
    GameObject cupcakeImg;

    /// <summary>
    /// Chosen bar's HeartTimeLest; UseCupcakeAnimate copies it into a local before its first yield,
    /// so a later click reassigning this field does not change that coroutine's callbacks.
    /// </summary>
    HeartTimeLest scriptHasMinTimeTemp;

    //Use for Steak House
    bool isThereAnyDontServeCustomer;
    /// <summary>
    /// True only in the SteakHouse and SeaFood scenes; only then does UseCupcakeAnimate clear the
    /// don't-serve flag.
    /// </summary>
    bool isSteakHouse;
    CustomerObject cusObj;


    void Awake()
    {
        shortestTimeBar = new GameObject();
        cupcakeImg = new GameObject();

    }

    // Use this for initialization
    void Start()
    {
        // Without a saved key the count stays 0 and 0 is stored, so the first run starts empty.
        if (PlayerPrefs.HasKey("cupcake_number"))
        {
            currentCupcakeNumber = PlayerPrefs.GetInt("cupcake_number");
            cupcakeNumberTxt.text = "" + currentCupcakeNumber;
        }
        else
        {
            PlayerPrefs.SetInt("cupcake_number", 0);
        }


        string currentScene = SceneManager.GetActiveScene().name;
        if (currentScene == "SteakHouse" || currentScene == "SeaFood")
        {
            isSteakHouse = true;
        }
    }

    public void OnUseCupcakeBtnClick()
    {
        AudioManage.instance.PlayButtonClick();
        // Only counts from 1 to 25 allow a use; 0 or anything above 25 just logs.
        if (currentCupcakeNumber > 0 && currentCupcakeNumber <= 25)
        {
            timeBarList = GameObject.FindGameObjectsWithTag("Timebar");
            if (timeBarList.Length > 0)
            {
                shortestTimeBar = timeBarList[0];
                scriptHasMinTimeTemp = shortestTimeBar.GetComponent<HeartTimeLest>();
                // The don't-serve scan and the minimum search only run with two or more bars.
                // Example: timeTemp 7, 3 and 5 picks the bar at 3. On a tie the earlier bar stays,
                // since the comparison is strict.
                if (timeBarList.Length > 1)
                {
                    deactiveCreamImgIfCustomerLeave();
                    foreach (GameObject t in timeBarList)
                    {
                        HeartTimeLest heartTimeLest = t.GetComponent<HeartTimeLest>();
                        if (heartTimeLest.timeTemp < scriptHasMinTimeTemp.timeTemp)
                        {
                            scriptHasMinTimeTemp = heartTimeLest;
                            shortestTimeBar = t;
                        }
                    }
                }
                // If the chosen bar is still animating, no cupcake is spent. The flag is set
                // before the coroutine starts, so repeat clicks on that bar do nothing until the
                // refill completes.
                if (scriptHasMinTimeTemp.isCupcakeAnimationRunning == false)
                {
                    scriptHasMinTimeTemp.isCupcakeAnimationRunning = true;
                    if (isThereAnyDontServeCustomer)
                    {
                        StartCoroutine(UseCupcakeAnimate(shortestTimeBar, 0.5f));
                    }
                    else
                    {
                        StartCoroutine(UseCupcakeAnimate(shortestTimeBar));
                    }
                    scriptHasMinTimeTemp.isSad = false;
                    scriptHasMinTimeTemp.isAngry = false;

                    StartCoroutine(scriptHasMinTimeTemp.CheckStateAnim(1));
                    currentCupcakeNumber--;
                    cupcakeNumberTxt.text = "" + currentCupcakeNumber;
                    PlayerPrefs.SetInt("cupcake_number", currentCupcakeNumber);
                }
            }
        }
        else
        {
            Debug.Log("Running out of cupcake, blackout Button, show dialog?");
        }
    }

    public void deactiveCreamImgIfCustomerLeave()
    {
        customerList = GameObject.FindGameObjectsWithTag("Customer");
        foreach (GameObject t in customerList)
        {
            cusObj = t.GetComponent<CustomerObject>();
            if (cusObj != null)
            {
                if (cusObj.MoveTarget == Target.DONTSERVE)
                {
                    isThereAnyDontServeCustomer = true;
                }
            }
        }
    }

    /// <summary>
    /// Waits delayTime, then spawns the image on the canvas half a unit down-left of the button at
    /// scale 1.5 and shrinks it to 1 over 0.8 s. For bubble type 1 or 2 it jumps to the bar,
    /// shifted right by fill times 0.4 or 0.6. Example: fill 0.5 with type 2 gives +0.3. Other
    /// types skip the jump. After 0.8 s the bar fills to 1 over 0.4 s, then the flag clears and the
    /// time is boosted and reset.
    /// </summary>
    IEnumerator UseCupcakeAnimate(GameObject timeBar, float delayTime = 0f)
    {
        HeartTimeLest scriptHasMinTimeTemp = this.scriptHasMinTimeTemp;
        yield return new WaitForSeconds(delayTime);
        scriptHasMinTimeTemp.isCupcakeAnimationRunning = true;
        GameObject cupcakeImg = Instantiate(cupcakeImgPrefab, canvas.transform) as GameObject;
        cupcakeImg.transform.position = new Vector3(useCupcakeBtn.transform.position.x - 0.5f, useCupcakeBtn.transform.position.y - 0.5f);
        cupcakeImg.transform.localScale = new Vector3(1.5f, 1.5f);
        if (isSteakHouse == true && isThereAnyDontServeCustomer)
        {
            cupcakeImg.SetActive(true);
            isThereAnyDontServeCustomer = false;
        }
        else
        {
            cupcakeImg.SetActive(true);
        }

        cupcakeImg.transform.DOScale(1f, 0.8f);

        Image timeBarImg = timeBar.transform.Find("TimeFull").gameObject.GetComponent<Image>();

        if (timeBarImg != null)
        {
            // Read before the refill tween starts, so the jump target uses the fill left at the
            // moment of the click.
            float fixFillAmount = timeBarImg.fillAmount;
            int _typeBubble = scriptHasMinTimeTemp.GetTypeBubble();

            Vector3 startPos = timeBar.transform.position;
            switch (_typeBubble)
            {
                case 1:
                    startPos = new Vector3(timeBar.transform.position.x + fixFillAmount * 0.4f, timeBar.transform.position.y);
                    cupcakeImg.transform.DOJump(startPos, 4f, 1, 0.8f).OnComplete(() =>
                    {
                        cupcakeImg.SetActive(false);
                        scriptHasMinTimeTemp.runCupcakeAnimation();
                    });
                    break;

                case 2:
                    startPos = new Vector3(timeBar.transform.position.x + fixFillAmount * 0.6f, timeBar.transform.position.y);
                    cupcakeImg.transform.DOJump(startPos, 4f, 1, 0.8f).OnComplete(() =>
                    {
                        cupcakeImg.SetActive(false);
                        scriptHasMinTimeTemp.runCupcakeAnimation();
                    });
                    break;

                default:
                    break;
            }
            timeBarImg.DOFillAmount(1, 0.4f).SetDelay(0.8f).OnComplete(() =>
            {
                scriptHasMinTimeTemp.isCupcakeAnimationRunning = false;
                scriptHasMinTimeTemp.AddTimesBoost(100);
                scriptHasMinTimeTemp.ResetTime();
            });
        }
    }
}
