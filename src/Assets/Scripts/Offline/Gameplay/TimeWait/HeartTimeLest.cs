/*
 * Runs the wait-time bubble above a customer and turns the remaining time into the customer's
 * mood. ResetTime sets the total from GameSetting.TIME_CUS plus a data-driven delta, and OnEnable
 * copies that total into times and timeTemp. Update counts timeTemp down every frame unless a
 * global flag, a tutorial, a boost or the cupcake animation pauses it. The fill ratio picks green
 * (at least 0.5), yellow and sad (0.25 up to 0.5) or red and angry (below 0.25). CheckStateAnim
 * plays the matching customer animation. When the fill reaches zero, the customer's ExitTimeLest
 * is called.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class HeartTimeLest : MonoBehaviour
{
    [SerializeField]
    public UnityEngine.UI.Image TimeBar;

    [SerializeField]
    public UnityEngine.UI.Image _heart;

    [SerializeField]
    public UnityEngine.UI.Image BgBubble;

    public float times;

    public float timeTemp;

    public Sprite Yellow;

    public Sprite Red;

    public Sprite Green;

    public Sprite SprBubble1;

    public Sprite SprBubble2;

    public CustomerObject _CusScript;

    private Coroutine _timeWait;

    public bool isSad;

    public bool isAngry;

    public bool isAddTime;

    public bool isAddTimeBoost;

    private float _fillAmount = 1f;

    [SerializeField]
    private RectTransform RftTimeBar;

    [SerializeField]
    private RectTransform ObjTime;

    public float deltaWaitTime;

    /// <summary>
    /// Bubble layout, 1 or 2; runCupcakeAnimation uses it to decide where the cream sits on the
    /// bar.
    /// </summary>
    private int currentBubbleType = 1;
    private float timeWait;

    public bool isCupcakeAnimationRunning;

    /// <summary>
    /// Half the local length of the type-1 bar: cream x runs from -42 at empty to +42 at full.
    /// </summary>
    private const int timeBarType1Lengh = 42;

    private const int timeBarType2Lengh = 75;

    public Image creamImg;

    /// <summary>
    /// IDs other than 1 and 2 change nothing. Type 1 also squeezes the bar to 0.65 of its width to
    /// fit the smaller bubble.
    /// </summary>
    public void SetTypeBubble(int ID)
    {
        switch (ID)
        {
            case 1:
                currentBubbleType = 1;
                BgBubble.sprite = SprBubble1;
                BgBubble.SetNativeSize();
                RftTimeBar.localScale = new Vector3(0.65f, 1, 1);
                break;
            case 2:
                currentBubbleType = 2;
                RftTimeBar.localScale = Vector3.one;
                BgBubble.sprite = SprBubble2;
                BgBubble.SetNativeSize();
                break;
        }
    }

    public int GetTypeBubble()
    {
        return currentBubbleType;
    }

    /// <summary>
    /// Adds seconds, capped at times. Example: times 40, timeTemp 35, add 10 gives 45, which is
    /// clamped to 40. _fillAmount is not recomputed here, so the mood checks below use the fill
    /// from the last Update. isAddTime makes CheckStateAnim wait 1 s before animating.
    /// </summary>
    public void AddTimes(float _time)
    {
        isAddTime = true;
        timeTemp += _time;

        if (timeTemp > times)
        {
            timeTemp = times;
        }

        if (_fillAmount >= 0.5f)
        {
            if (isSad || isAngry)
            {
                TimeBar.sprite = Green;
                isSad = false;
                isAngry = false;
                _timeWait = StartCoroutine(CheckStateAnim(1));
            }
        }
        else if ((_fillAmount < 0.5f) && !isSad && (_fillAmount >= 0.25f))
        {
            TimeBar.sprite = Yellow;
            isSad = true;
            isAngry = false;
            _CusScript.isSad = true;
            _CusScript.isAngry = false;
            _timeWait = StartCoroutine(CheckStateAnim(2));
            _CusScript.isPlusHeart = true;
            _heart.gameObject.SetActive(false);
        }
        else if ((_fillAmount < 0.25f) && (!isAngry))
        {
            _timeWait = StartCoroutine(CheckStateAnim(3));
            TimeBar.sprite = Red;
            _CusScript.isSad = false;
            _CusScript.isAngry = true;
            isSad = false;
            isAngry = true;
        }
    }

    /// <summary>
    /// Unlike AddTimes, this refreshes the fill at once and forces the green sprite. isAddTimeBoost
    /// stops Update's countdown until StopBosst30s runs GameSetting.TimeWait seconds later.
    /// </summary>
    public void AddTimesBoost(float _time)
    {
        isAddTimeBoost = true;
        timeTemp += _time;

        if (timeTemp > times)
        {
            timeTemp = times;
        }

        TimeBar.sprite = Green;

        _fillAmount = timeTemp / times;
        TimeBar.fillAmount = _fillAmount;

        // isPlusHeart is set when the customer enters the sad band. A boost clears sad and hungry
        // and shows the heart again for level types 3, 10, 12, 13 and 15.
        if (_CusScript.isPlusHeart)
        {
            _CusScript.isSad = _CusScript.isHungry = false;

            switch (GameSetting.Type_Level)
            {
                case 10:
                case 12:
                case 13:
                case 15:
                case 3:
                    _heart.gameObject.SetActive(true);
                    break;
                default:
                    _heart.gameObject.SetActive(false);
                    break;
            }

            _CusScript.isPlusHeart = false;
        }

        // Invoke finds the method by its name, so this string must match the method name exactly.
        Invoke("StopBosst30s", GameSetting.TimeWait);
    }

    void StopBosst30s()
    {
        isAddTimeBoost = false;
    }

    /// <summary>
    /// Example: TIME_CUS 30 plus a delta of 5 gives a 35 s wait, which is both the total and the
    /// remaining time, with the bar full.
    /// </summary>
    public void ResetTime()
    {
        timeWait = GameSetting.TIME_CUS;
        timeWait += GameSupport.GameData.OnGetDeltaTimeWait();
        timeTemp = times = timeWait;
        TimeBar.fillAmount = 1;
    }

    private void OnEnable()
    {
        // Customers not sweeping get a fresh full green bar in bubble type 2. Sweeping customers
        // keep their remaining time and only take timeWait when times was never set.
        if (_CusScript.MoveTarget != Target.SWEEPFORWARD && _CusScript.MoveTarget != Target.SWEEPRIGHT)
        {
            SetTypeBubble(2);

            _CusScript.isSad = false;
            _CusScript.isAngry = false;

            TimeBar.sprite = Green;
            timeTemp = times = timeWait;
            TimeBar.fillAmount = 1;

            // When a tutorial instance exists, the customer reference is replaced by the currently
            // selected customer. It comes from GamePlay in restaurant 1 and from GameManage
            // otherwise.
            if (TutorialHC.Instance != null)
            {
                if (GameSetting.IDRestaurant == 1)
                {
                    _CusScript = Singleton<GamePlay>.Instance.ObjCustomerCurrentSelect;
                }
                else
                {
                    _CusScript = Singleton<GameManage>.Instance.ObjCustomerCurrentSelect;
                }
            }
        }
        else
        {
            if (times == 0)
            {
                timeTemp = times = timeWait;
            }
        }

        // The heart is shown only for the listed level types, and only while the customer hasn't
        // been marked isPlusHeart by reaching the sad band.
        if (!_CusScript.isPlusHeart)
        {
            switch (GameSetting.Type_Level)
            {
                case 10:
                case 12:
                case 13:
                case 15:
                case 3:
                    _heart.gameObject.SetActive(true);
                    break;
                default:
                    _heart.gameObject.SetActive(false);
                    break;
            }
        }
        else
        {
            _heart.gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        // _timeWait holds only the most recently started CheckStateAnim, so that is the one
        // stopped.
        if (_timeWait != null)
        {
            StopCoroutine(_timeWait);
        }
    }

    /// <summary>
    /// After a time addition it waits 1 s; otherwise it yields a zero-second wait, which still
    /// defers the animation by a frame. Id 1 plays normal, 2 sad and 3 angry. It uses skeleton
    /// asset 0 while the customer is going to the bar and asset 2 otherwise.
    /// </summary>
    public IEnumerator CheckStateAnim(int id)
    {
        if (isAddTime)
        {
            yield return new WaitForSeconds(1);
        }
        else
        {
            yield return new WaitForSeconds(0);
        }

        switch (id)
        {
            case 1:
                if (_CusScript.MoveTarget == Target.GOTOBAR)
                    _CusScript.AnimationPlay(_CusScript.LstSkeletonAsset[0], "idle-normal");
                else
                    _CusScript.AnimationPlay(_CusScript.LstSkeletonAsset[2], "wait");
                break;
            case 2:
                if (_CusScript.MoveTarget == Target.GOTOBAR)
                    _CusScript.AnimationPlay(_CusScript.LstSkeletonAsset[0], "sad");
                else
                    _CusScript.AnimationPlay(_CusScript.LstSkeletonAsset[2], "sad");

                break;
            case 3:
                if (_CusScript.MoveTarget == Target.GOTOBAR)
                    _CusScript.AnimationPlay(_CusScript.LstSkeletonAsset[0], "angry");
                else
                    _CusScript.AnimationPlay(_CusScript.LstSkeletonAsset[2], "angry");
                break;
        }

        isAddTime = false;
    }

    void Update()
    {
        // Any of these flags, or an active tutorial, freezes the countdown and the mood checks for
        // this frame.
        if (TutorialHC.Instance != null || GameSetting.isGamewin || GameSetting.isNeedCus || GameSetting.isNeedTimer
               || isAddTimeBoost || GameSetting.isNeedBoostChance)
            return;


        if (isCupcakeAnimationRunning) return;

        timeTemp -= Time.deltaTime;
        // Example: times 40, timeTemp 19 gives a fill of 0.475, which falls in the yellow, sad
        // band.
        _fillAmount = timeTemp / times;
        TimeBar.fillAmount = _fillAmount;


        // The isSad and isAngry flags make each band change fire only once, on the first frame the
        // fill enters that band.
        if (_fillAmount >= 0.5f)
        {
            if (isSad || isAngry)
            {
                TimeBar.sprite = Green;
                isSad = false;
                isAngry = false;
                _timeWait = StartCoroutine(CheckStateAnim(1));
            }
        }
        else if ((_fillAmount < 0.5f) && !isSad && (_fillAmount >= 0.25f))
        {
            TimeBar.sprite = Yellow;
            isSad = true;
            isAngry = false;
            _CusScript.isSad = true;
            _CusScript.isAngry = false;
            _timeWait = StartCoroutine(CheckStateAnim(2));
            _CusScript.isPlusHeart = true;
            _heart.gameObject.SetActive(false);
        }
        else if ((_fillAmount < 0.25f) && (!isAngry))
        {
            _timeWait = StartCoroutine(CheckStateAnim(3));
            TimeBar.sprite = Red;
            _CusScript.isSad = false;
            _CusScript.isAngry = true;
            isSad = false;
            isAngry = true;
        }
        else if (_fillAmount <= 0)
        {
            _CusScript.ExitTimeLest(true);
        }
    }

    /// <summary>
    /// Seconds remaining as of the last fill update; it does not include time added by AddTimes
    /// since then.
    /// </summary>
    public float GetTimeWait()
    {
        return _fillAmount * times;
    }

    /// <summary>
    /// Places the cream at the current fill point on the bar, pops its scale through 1.6, 0.9 and
    /// 1.2 (0.2 s each), then slides it to the full end and hides it. For type 2, y = -15 +
    /// fill*82, so a fill of 1 gives 67, the same end point as the final move.
    /// </summary>
    public void runCupcakeAnimation()
    {
        creamImg.gameObject.SetActive(true);
        switch (currentBubbleType)
        {
            case 1:
                // Example: a fill of 0.5 gives x = -42 + 0.5*84 = 0, the middle of the bar.
                creamImg.transform.localPosition = new Vector3(-timeBarType1Lengh + _fillAmount * timeBarType1Lengh * 2, -4, 0);
                creamImg.transform.DOScale(new Vector3(1.6f, 1.6f, 1f), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    creamImg.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                    {
                        creamImg.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                        {
                            creamImg.transform.DOLocalMoveX(42, 0.4f).OnComplete(() =>
                            {
                                creamImg.gameObject.SetActive(false);
                            });
                        });
                    });
                });
                break;
            case 2:
                creamImg.transform.localPosition = new Vector3(-108, -15 + _fillAmount * 82, 0);
                creamImg.transform.DOScale(new Vector3(1.6f, 1.6f, 1f), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    creamImg.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                    {
                        creamImg.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                        {
                            creamImg.transform.DOLocalMoveY(67, 0.4f).OnComplete(() =>
                            {
                                creamImg.gameObject.SetActive(false);
                            });
                        });
                    });
                });
                break;

        }
    }
}
