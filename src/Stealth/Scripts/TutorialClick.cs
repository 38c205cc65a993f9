/*
 * Runs the scripted tutorial actions that happen when a highlighted object is clicked, choosing
 * one action per click from the serialized _typeClick value. OnClick drives the GamePlay singleton
 * and the static GameSetting.ListId and ListTypePos lists, while OnClickSeafood and
 * OnClickSteakhouse drive the GameManage singleton and its own ListId and ListTypePos. Most steps
 * queue a character id and a destination on the two lists, then call MoveCharacter with that id
 * and Target.PAYMENT. The isClick latch lets most steps fire once per enable, and OnEnable clears
 * it. Several steps and the Unlock methods end a tutorial by saving a PlayerPrefs flag and hiding
 * and clearing TutorialHC.Instance.
 */
using UnityEngine;
using DG.Tweening;

public class TutorialClick : MonoBehaviour
{
    private bool isOnClick = false;
    public GameObject clickEffectPrefab;
    private float timeClick = 0;
    /// <summary>
    /// Chooses which case runs in all three click handlers, so one component instance performs
    /// exactly one kind of tutorial action; being public, Unity serializes it and it is normally
    /// set in the inspector.
    /// </summary>
    public TypeClick _typeClick;
    /// <summary>
    /// One-shot latch: once a latched case has run, further clicks on that case return early until
    /// OnEnable clears it. Step11 in OnClick ignores it, and Step22 reads it without setting it, so
    /// those branches can run on repeated clicks.
    /// </summary>
    private bool isClick;
    private float timeDelay = 3f;
    /// <summary>
    /// Double-click window in seconds for Step11: a second click counts only if it comes at most
    /// 0.5 s after the recorded first click.
    /// </summary>
    private float timeDelayClick = 0.5f;
    /// <summary>
    /// Time.time of the pending first click in the Step11 double-click; set back to 0 after a
    /// successful double click.
    /// </summary>
    private float timeDoubleClick = 0f;
    /// <summary>
    /// True while a Step11 first click is waiting for its second click; it is not reset in
    /// OnEnable, so a pending first click survives disabling and enabling.
    /// </summary>
    private bool onClick;
    [SerializeField]
    private TableClick _tableClick;
    /// <summary>
    /// Clears only the one-shot latch, so a component that is disabled and enabled again can handle
    /// one more latched click; the double-click fields keep their values.
    /// </summary>
    private void OnEnable()
    {
        isClick = false;
    }

    /// <summary>
    /// Click handler for the GamePlay-based tutorials. The click sound plays before the switch, so
    /// it is heard even when a latched case returns without doing anything. Any _typeClick value
    /// with no matching case only plays the sound.
    /// </summary>
    public void OnClick()
    {
        AudioManage.instance.PlayButtonClick();
        switch (_typeClick)
        {
            case TypeClick.Step1:
                // A return here leaves the whole method, not just the case, so nothing after the
                // switch runs for an already handled step.
                if (isClick)
                    return;
                // Marks the current customer as selected and refreshes its status display; Step2
                // and Step20/21 later require IsSelectedCustomer before they move a customer.
                Singleton<GamePlay>.Instance.IsSelectedCustomer = true;
                Singleton<GamePlay>.Instance.ObjCustomerCurrentSelect.StatusObj.SelectStatus();
                // The next tutorial step depends on the level: level 1 goes to step 1, levels 3,
                // 12, 18 and 25 go to step 51, and any other level advances nothing but still sets
                // the latch.
                if (GameSetting.Num_Levels == 1)
                {
                    TutorialHC.Instance.SetStep(1);
                }
                else if (GameSetting.Num_Levels == 12 ||
                    GameSetting.Num_Levels == 18 ||
                    GameSetting.Num_Levels == 25 ||
                    GameSetting.Num_Levels == 3)
                {
                    TutorialHC.Instance.SetStep(51);
                }
                isClick = true;
                break;
            case TypeClick.Step2:
                if (isClick)
                    return;
                // Customer 0 is sent to product 7 only when a customer is selected and not already
                // walking. The effect and lock below apply either way, so with IsSelectedCustomer
                // false the click still locks product 7 but moves nobody.
                if (Singleton<GamePlay>.Instance.IsSelectedCustomer && !Singleton<GamePlay>.Instance.ObjCustomerCurrentSelect.IsMoving)
                {
                    Singleton<GamePlay>.Instance.MoveCustomer(0, Target.GOTOBAR, Singleton<GamePlay>.Instance.ListProductObj[7].transform);
                }
                Singleton<GamePlay>.Instance.ListProductObj[7].OnPlayEffect();
                Singleton<GamePlay>.Instance.ListProductObj[7].IsLock = true;
                isClick = true;
                break;
            case TypeClick.Step3:
                if (isClick)
                    return;
                // Each of these cases adds one entry to ListId and one to ListTypePos, so the two
                // lists grow together, and then asks for character 3 to walk to payment. Both
                // entries are added before MoveCharacter is called, and the order of the two Adds
                // varies between cases.
                GameSetting.ListId.Add(3);
                GameSetting.ListTypePos.Add(TypePosChar.DISKMEAT);
                Singleton<GamePlay>.Instance.MoveCharacter(3, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step4:
                if (isClick)
                    return;
                GameSetting.ListTypePos.Add(TypePosChar.PANBURGER);
                GameSetting.ListId.Add(3);
                Singleton<GamePlay>.Instance.MoveCharacter(3, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step5:
                if (isClick)
                    return;
                GameSetting.ListId.Add(3);
                GameSetting.ListTypePos.Add(TypePosChar.BUNBURGER);
                Singleton<GamePlay>.Instance.MoveCharacter(3, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step6:
                if (isClick)
                    return;
                GameSetting.ListId.Add(2);
                GameSetting.ListTypePos.Add(TypePosChar.BAR1);
                Singleton<GamePlay>.Instance.MoveCharacter(2, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step7:
                if (isClick)
                    return;
                // Starts a timed chain: NextStep1 shows step 11 and schedules step 12 two seconds
                // later, while the latch stops a second click from restarting the chain.
                NextStep1();
                isClick = true;
                break;
            case TypeClick.Step9:
                if (isClick)
                    return;
                Singleton<GamePlay>.Instance.ListProductObj[18].OnPlayEffect();
                Singleton<GamePlay>.Instance.MoveCharacter(0, Target.PAYMENT);
                GameSetting.ListId.Add(0);
                GameSetting.ListTypePos.Add(TypePosChar.SODA);
                isClick = true;
                break;
            // Double-click gate without the isClick latch. Example: a first click at 10.0 s
            // records 10.0. A second click at 10.4 s gives 0.4 ≤ 0.5, so the action runs and the
            // state resets. A second click at 10.7 s instead records 10.7 as the new first click,
            // so a third click at 11.0 s (0.3) runs the action.
            case TypeClick.Step11:
                if (!onClick)
                {
                    onClick = true;
                    timeDoubleClick = Time.time;
                }
                else if (Time.time - timeDoubleClick <= timeDelayClick)
                {
                    // Successful double click: the tutorial moves to step 22 before the bin
                    // animation, the coin change and the character move are applied.
                    TutorialHC.Instance.SetStep(22);

                    // Plays the non-looping "open" animation on track 0 of product 2's skeleton
                    // and shows its coin-minus effect.
                    Singleton<GamePlay>.Instance.ListProductObj[2].ObjSkeleton.AnimationState.SetAnimation(0, "open", false);
                    Singleton<GamePlay>.Instance.ListProductObj[2].EffectMinusCoin();
                    // Deducts 3 coins from the global balance, then refreshes the top bar so the
                    // displayed coins match the new value.
                    GameSetting.Current_Coins -= 3;
                    TopBar.instance.updateProgressCoin();
                    GameSetting.isItemRecebin = true;
                    GameSetting.ListId.Add(0);
                    GameSetting.ListTypePos.Add(TypePosChar.SODA);
                    Singleton<GamePlay>.Instance.MoveCharacter(0, Target.PAYMENT);
                    // Clearing both fields makes the next click start a fresh double-click,
                    // because onClick is false again.
                    onClick = false;
                    timeDoubleClick = 0;
                }
                else if (Time.time - timeDoubleClick > timeDelayClick)
                {
                    timeDoubleClick = Time.time;
                }
                break;

            case TypeClick.Step14:
                if (isClick)
                    return;
                // Only advances the tutorial to step 3; no character or list is touched.
                TutorialHC.Instance.SetStep(3);
                isClick = true;
                break;
            case TypeClick.Step12:
                if (isClick)
                    return;
                // Plays product 10's effect and queues character 3 for the pan position.
                Singleton<GamePlay>.Instance.ListProductObj[10].OnPlayEffect();
                GameSetting.ListTypePos.Add(TypePosChar.PANBURGER);
                GameSetting.ListId.Add(3);
                Singleton<GamePlay>.Instance.MoveCharacter(3, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step13:
                if (isClick)
                    return;
                // Plays product 2's effect and queues character 1 for the recycle bin position.
                Singleton<GamePlay>.Instance.ListProductObj[2].OnPlayEffect();
                GameSetting.ListTypePos.Add(TypePosChar.RECYCLEBIN);
                GameSetting.ListId.Add(1);
                Singleton<GamePlay>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step15:
                if (isClick)
                    return;
                // The effect comes from the first menu bar entry rather than from a product, and
                // character 1 is queued for the first bar waiting spot.
                Singleton<GamePlay>.Instance.ListMenuBar[0].OnPlayEffect();
                GameSetting.ListTypePos.Add(TypePosChar.BARWAIT1);
                GameSetting.ListId.Add(1);
                Singleton<GamePlay>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step17:
                if (isClick)
                    return;
                // Same selection as Step1, but it always advances to step 18 without any level
                // check.
                Singleton<GamePlay>.Instance.IsSelectedCustomer = true;
                Singleton<GamePlay>.Instance.ObjCustomerCurrentSelect.StatusObj.SelectStatus();
                TutorialHC.Instance.SetStep(18);
                isClick = true;
                break;
            case TypeClick.Step18:
                if (isClick)
                    return;
                // Highlights the serialized table and sends customer 0 to sit on chair 0; no
                // selection check is made here, unlike the bar moves.
                _tableClick.OnPlayEffect();
                Singleton<GamePlay>.Instance.MoveCustomer(0, Target.TAKEACHAIR, Singleton<GamePlay>.Instance.ListChairObj[0].transform);
                isClick = true;
                break;
            case TypeClick.Step33:
                if (isClick)
                    return;
                _tableClick.OnPlayEffect();
                // The table's TypePos is assigned before StartMoveCharacterBurger(5) is called, so
                // the position is already in place when the move starts.
                _tableClick.TypePos = TypePosChar.TABLE1;
                _tableClick.StartMoveCharacterBurger(5);
                isClick = true;
                break;
            case TypeClick.Step19:
                if (isClick)
                    return;
                // Selects the current customer and moves the tutorial to step 21.
                Singleton<GamePlay>.Instance.IsSelectedCustomer = true;
                Singleton<GamePlay>.Instance.ObjCustomerCurrentSelect.StatusObj.SelectStatus();
                TutorialHC.Instance.SetStep(21);
                isClick = true;
                break;
            case TypeClick.Step20:
                // Step20 and Step21 share TutorialHC.isSelectBar. Whichever of the two is clicked
                // first sets it, and after that both return early, so only one of bars 7 and 8
                // receives customer 0 or 1 and gets locked.
                if (isClick || TutorialHC.Instance.isSelectBar)
                    return;
                if (Singleton<GamePlay>.Instance.IsSelectedCustomer && !Singleton<GamePlay>.Instance.ObjCustomerCurrentSelect.IsMoving)
                {
                    Singleton<GamePlay>.Instance.MoveCustomer(0, Target.GOTOBAR, Singleton<GamePlay>.Instance.ListProductObj[7].transform);
                }
                Singleton<GamePlay>.Instance.ListProductObj[7].IsLock = true;
                TutorialHC.Instance.isSelectBar = true;
                isClick = true;
                break;
            case TypeClick.Step21:
                if (isClick || TutorialHC.Instance.isSelectBar)
                    return;
                if (Singleton<GamePlay>.Instance.IsSelectedCustomer && !Singleton<GamePlay>.Instance.ObjCustomerCurrentSelect.IsMoving)
                {
                    // Sends customer 1 to product 8 under the same selected-and-not-moving rule
                    // used for customer 0 and product 7 in Step20.
                    Singleton<GamePlay>.Instance.MoveCustomer(1, Target.GOTOBAR, Singleton<GamePlay>.Instance.ListProductObj[8].transform);
                }
                Singleton<GamePlay>.Instance.ListProductObj[8].IsLock = true;
                TutorialHC.Instance.isSelectBar = true;
                isClick = true;
                break;
            case TypeClick.Step22:
                if (isClick)
                    return;
                // Restores the normal time scale first, then collects the coins from the payment
                // bubble of the customer on chair 0 and moves the tutorial to step 60. This path
                // throws if that chair has no current customer or the bubble has no ClickCoin.
                Time.timeScale = 1f;
                Singleton<GamePlay>.Instance.ListChairObj[0].ObjCustomerCurrent.BubblePayment.GetComponent<ClickCoin>().ClickBubbleCoins();
                TutorialHC.Instance.SetStep(60);
                break;

            case TypeClick.Step27:
                if (isClick)
                    return;
                // Steps 27 to 30 queue character 4 for the hot dog plate, pan, bun and sauce
                // positions. Steps 31 and 32 queue character 3 for lettuce and tomato. Each
                // follows the list-then-move pattern.
                GameSetting.ListId.Add(4);
                GameSetting.ListTypePos.Add(TypePosChar.DISKHOTDOG);
                Singleton<GamePlay>.Instance.MoveCharacter(4, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step28:
                if (isClick)
                    return;
                GameSetting.ListTypePos.Add(TypePosChar.PANHOTDOG);
                GameSetting.ListId.Add(4);
                Singleton<GamePlay>.Instance.MoveCharacter(4, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step29:
                if (isClick)
                    return;
                GameSetting.ListId.Add(4);
                GameSetting.ListTypePos.Add(TypePosChar.BUNHOTDOG);
                Singleton<GamePlay>.Instance.MoveCharacter(4, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step30:
                if (isClick)
                    return;
                GameSetting.ListId.Add(4);
                GameSetting.ListTypePos.Add(TypePosChar.TUONG);
                Singleton<GamePlay>.Instance.MoveCharacter(4, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step31:
                if (isClick)
                    return;
                GameSetting.ListId.Add(3);
                GameSetting.ListTypePos.Add(TypePosChar.LECTUCE);
                Singleton<GamePlay>.Instance.MoveCharacter(3, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step32:
                if (isClick)
                    return;
                GameSetting.ListId.Add(3);
                GameSetting.ListTypePos.Add(TypePosChar.TOMATO);
                Singleton<GamePlay>.Instance.MoveCharacter(3, Target.PAYMENT);
                isClick = true;
                break;
           
        }
    }

    /// <summary>
    /// Click handler for the GameManage-based tutorial with TypeMovePos destinations. It uses the
    /// same latch and sound rules as OnClick, and its ids and positions go to the singleton's own
    /// lists, not to the static GameSetting lists. Step12 and Step13 end the tutorial.
    /// </summary>
    public void OnClickSeafood()
    {
        AudioManage.instance.PlayButtonClick();
        switch (_typeClick)
        {
            case TypeClick.Step1:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.IsSelectedCustomer = true;
                Singleton<GameManage>.Instance.ObjCustomerCurrentSelect.StatusObj.SelectStatus();
                TutorialHC.Instance.SetStep(1);
                isClick = true;
                break;
            case TypeClick.Step2:
                if (isClick)
                    return;
                // Customer 0 walks to clickable item 16 only when selected and idle; item 16's
                // effect and lock apply regardless.
                if (Singleton<GameManage>.Instance.IsSelectedCustomer && !Singleton<GameManage>.Instance.ObjCustomerCurrentSelect.IsMoving)
                {
                    Singleton<GameManage>.Instance.MoveCustomer(0, Target.GOTOBAR, Singleton<GameManage>.Instance.LstItemClick[16].transform);
                }
                Singleton<GameManage>.Instance.LstItemClick[16].OnPlayEffect();
                Singleton<GameManage>.Instance.LstItemClick[16].IsLock = true;
                isClick = true;
                break;
            case TypeClick.Step3:
                if (isClick)
                    return;
                // Steps 3 to 7 queue character 1 through POINT1..POINT4 and BAR1, one destination
                // per click. Steps 8 to 11 queue character 3 for POINT5..POINT8.
                Singleton<GameManage>.Instance.ListId.Add(1);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT1);
                Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step4:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT2);
                Singleton<GameManage>.Instance.ListId.Add(1);
                Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step5:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListId.Add(1);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT3);
                Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step6:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListId.Add(1);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT4);
                Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step7:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListId.Add(1);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.BAR1);
                Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step8:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT5);
                Singleton<GameManage>.Instance.ListId.Add(3);
                Singleton<GameManage>.Instance.MoveCharacter(3, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step9:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT6);
                Singleton<GameManage>.Instance.ListId.Add(3);
                Singleton<GameManage>.Instance.MoveCharacter(3, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step10:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT7);
                Singleton<GameManage>.Instance.ListId.Add(3);
                Singleton<GameManage>.Instance.MoveCharacter(3, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step11:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT8);
                Singleton<GameManage>.Instance.ListId.Add(3);
                Singleton<GameManage>.Instance.MoveCharacter(3, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step12:
                if (isClick)
                    return;
                // Queues character 0, then ends this tutorial. The PlayerPrefs flag is written
                // first, then TutorialHC is hidden through Instance, and only then is Instance
                // cleared, because clearing it first would make the SetActive call throw.
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.BANHKEM1);
                Singleton<GameManage>.Instance.ListId.Add(0);
                Singleton<GameManage>.Instance.MoveCharacter(0, Target.PAYMENT);
                PlayerPrefs.SetString("Tutorial45", "Ok");
                TutorialHC.Instance.gameObject.SetActive(false);
                TutorialHC.Instance = null;
                isClick = true;
                break;
            case TypeClick.Step13:
                if (isClick)
                    return;
                // Same ending as Step12 but with the soup destination and its own saved key. After
                // either ending, TutorialHC.Instance is null, so any later step that calls SetStep
                // would throw.
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.SOUP);
                Singleton<GameManage>.Instance.ListId.Add(0);
                Singleton<GameManage>.Instance.MoveCharacter(0, Target.PAYMENT);
                PlayerPrefs.SetString("Tutorial46", "Ok");
                TutorialHC.Instance.gameObject.SetActive(false);
                TutorialHC.Instance = null;
                isClick = true;
                break;
        }
    }
    /// <summary>
    /// Click handler for a second GameManage tutorial. Its flow matches OnClickSeafood, but the bar
    /// target is item 9, character ids 1, 3 and 4 are used, and Step14 and Step15 end the tutorial.
    /// </summary>
    public void OnClickSteakhouse()
    {
        AudioManage.instance.PlayButtonClick();
        switch (_typeClick)
        {
            case TypeClick.Step1:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.IsSelectedCustomer = true;
                Singleton<GameManage>.Instance.ObjCustomerCurrentSelect.StatusObj.SelectStatus();
                TutorialHC.Instance.SetStep(1);
                isClick = true;
                break;
            case TypeClick.Step2:
                if (isClick)
                    return;
                if (Singleton<GameManage>.Instance.IsSelectedCustomer && !Singleton<GameManage>.Instance.ObjCustomerCurrentSelect.IsMoving)
                {
                    // Customer 0 walks to item 9 only when selected and idle; item 9's effect and
                    // lock apply either way.
                    Singleton<GameManage>.Instance.MoveCustomer(0, Target.GOTOBAR, Singleton<GameManage>.Instance.LstItemClick[9].transform);
                }
                Singleton<GameManage>.Instance.LstItemClick[9].OnPlayEffect();
                Singleton<GameManage>.Instance.LstItemClick[9].IsLock = true;
                isClick = true;
                break;
            case TypeClick.Step3:
                if (isClick)
                    return;
                // Steps 3 to 7 queue character 1 through POINT1, PAN1, POINT2, POINT3 and POINT4,
                // and Step8 then sends it to BAR1.
                Singleton<GameManage>.Instance.ListId.Add(1);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT1);
                Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step4:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.PAN1);
                Singleton<GameManage>.Instance.ListId.Add(1);
                Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step5:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListId.Add(1);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT2);
                Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step6:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListId.Add(1);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT3);
                Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step7:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListId.Add(1);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT4);
                Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step8:
                if (isClick)
                    return;
                if (GameSetting.isSceneIPAD)
                {
                    Singleton<GameManage>.Instance.ListId.Add(1);
                    Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.BAR1);
                    Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                }
                else
                {
                    Singleton<GameManage>.Instance.ListId.Add(1);
                    Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.BAR1);
                    Singleton<GameManage>.Instance.MoveCharacter(1, Target.PAYMENT);
                }
                isClick = true;
                break;
            case TypeClick.Step9:
                if (isClick)
                    return;
                // Steps 9 to 13 queue character 4 through POINT5, PAN3, POINT6, POINT7 and POINT8.
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT5);
                Singleton<GameManage>.Instance.ListId.Add(4);
                Singleton<GameManage>.Instance.MoveCharacter(4, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step10:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.PAN3);
                Singleton<GameManage>.Instance.ListId.Add(4);
                Singleton<GameManage>.Instance.MoveCharacter(4, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step11:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT6);
                Singleton<GameManage>.Instance.ListId.Add(4);
                Singleton<GameManage>.Instance.MoveCharacter(4, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step12:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT7);
                Singleton<GameManage>.Instance.ListId.Add(4);
                Singleton<GameManage>.Instance.MoveCharacter(4, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step13:
                if (isClick)
                    return;
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.POINT8);
                Singleton<GameManage>.Instance.ListId.Add(4);
                Singleton<GameManage>.Instance.MoveCharacter(4, Target.PAYMENT);
                isClick = true;
                break;
            case TypeClick.Step14:
                if (isClick)
                    return;
                // Final soup delivery for character 4. It saves the completion key, then hides and
                // clears TutorialHC in that order.
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.SOUP);
                Singleton<GameManage>.Instance.ListId.Add(4);
                Singleton<GameManage>.Instance.MoveCharacter(4, Target.PAYMENT);
                PlayerPrefs.SetString("Tutorial85", "Ok");
                TutorialHC.Instance.gameObject.SetActive(false);
                TutorialHC.Instance = null;
                isClick = true;
                break;
            case TypeClick.Step15:
                if (isClick)
                    return;
                // Alternative ending for character 3 with the BANHKEM1 destination and its own
                // completion key, using the same hide-then-clear order.
                Singleton<GameManage>.Instance.ListTypePos.Add(TypeMovePos.BANHKEM1);
                Singleton<GameManage>.Instance.ListId.Add(3);
                Singleton<GameManage>.Instance.MoveCharacter(3, Target.PAYMENT);
                PlayerPrefs.SetString("Tutorial86", "Ok");
                TutorialHC.Instance.gameObject.SetActive(false);
                TutorialHC.Instance = null;
                isClick = true;
                break;
        }
    }

    /// <summary>
    /// Shows the clock on product 8 and moves to step 11, then schedules NextStep2 by name after 2
    /// seconds. Invoke follows Time.timeScale, so a lower scale stretches the delay. The name is
    /// only a string, so renaming NextStep2 silently stops the call.
    /// </summary>
    void NextStep1()
    {
        Singleton<GamePlay>.Instance.ListProductObj[8]._clock.gameObject.SetActive(true);
        TutorialHC.Instance.SetStep(11);
        Invoke("NextStep2", 2);
    }
    void NextStep2()
    {
        // Second half of the timed chain; it needs TutorialHC.Instance to still be set when the
        // delay ends.
        TutorialHC.Instance.SetStep(12);
    }

    /// <summary>
    /// Public action that does not depend on _typeClick or the latch. It queues character 1 for the
    /// cupcake spot, saves the "Tutorial7" flag and hides and clears the tutorial. A second call
    /// would add more list entries and then throw on the null Instance.
    /// </summary>
    public void UnlockBanhkem()
    {
        GameSetting.ListId.Add(1);
        GameSetting.ListTypePos.Add(TypePosChar.CUPCAKE);
        Singleton<GamePlay>.Instance.MoveCharacter(1, Target.PAYMENT);
        PlayerPrefs.SetString("Tutorial7", "Ok");
        TutorialHC.Instance.gameObject.SetActive(false);
        TutorialHC.Instance = null;
    }

    /// <summary>
    /// Same sequence as UnlockBanhkem for the snack position, saving the "Tutorial9" key.
    /// </summary>
    public void UnlockSnack()
    {
        GameSetting.ListId.Add(1);
        GameSetting.ListTypePos.Add(TypePosChar.SNACK);
        Singleton<GamePlay>.Instance.MoveCharacter(1, Target.PAYMENT);
        PlayerPrefs.SetString("Tutorial9", "Ok");
        TutorialHC.Instance.gameObject.SetActive(false);
        TutorialHC.Instance = null;
    }

    /// <summary>
    /// Same sequence using character 2 and the fries machine position, saving the "Tutorial21" key.
    /// </summary>
    public void UnlockKhoaitay()
    {
        GameSetting.ListId.Add(2);
        GameSetting.ListTypePos.Add(TypePosChar.FRIESMACHINE);
        Singleton<GamePlay>.Instance.MoveCharacter(2, Target.PAYMENT);
        PlayerPrefs.SetString("Tutorial21", "Ok");
        TutorialHC.Instance.gameObject.SetActive(false);
        TutorialHC.Instance = null;
    }
}
