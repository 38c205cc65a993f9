/*
 * Turns a clickable spot in the restaurant scene into the handler for customer seating,
 * player-character movement and the food picture on a bar slot. StartMoveCustomer sends the
 * customer selected in Singleton<GameManage>.Instance to this spot if the order type fits the
 * spot's TypePos; otherwise it cancels the selection. StartMoveCharacter first checks for a double
 * click that throws away a finished product for 3 coins, then queues this spot in GameManage's
 * ListId and ListTypePos and starts the move at once when the queue was empty. InitFoodBar
 * rebuilds the food visual from GameSetting.IDRestaurant, the given ID and the upgrade levels
 * stored in GameSetting, loading sprites and prefabs through Resources.
 */
using DG.Tweening;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class ItemClick : MonoBehaviour
{
    /// <summary>
    /// Read only by InitFoodBar in restaurant 3 with ID 0, where it picks the BITTET sprite or the
    /// CHICKEN sprite; any other value leaves the slot empty.
    /// </summary>
    public TypeFood BarWaitType;
    /// <summary>
    /// One reusable image for items drawn as a single sprite; InitFoodBar hides it first and shows
    /// it again only in the cases that set a sprite.
    /// </summary>
    public Image Img1;
    /// <summary>
    /// Double-click window in seconds: a second click within 0.5 s of the stored timeClick counts
    /// as a double click in StartMoveCharacter.
    /// </summary>
    private float delay = 0.5f;
    /// <summary>
    /// Set to true when a customer is sent here; while it is true, StartMoveCustomer plays no
    /// bounce and only cancels the current selection.
    /// </summary>
    public bool IsLock;
    public bool isFull;
    /// <summary>
    /// When true, StartMoveCustomer skips the bounce effect; a successful chair move sets it back
    /// to false.
    /// </summary>
    public bool isTableClick;
    /// <summary>
    /// Role of this spot; it decides which order types may be sent here, whether a click cancels a
    /// customer selection, and which slots take part in the double-click discard.
    /// </summary>
    public TypeMovePos TypePos;
    /// <summary>
    /// Holds the customer taken from GameManage's current selection at the moment a move is
    /// attempted.
    /// </summary>
    public CustomerObject ObjCustomerCurrent;
    /// <summary>
    /// Timer read in restaurant 3 for the PAN spots; a double click hides its product only when its
    /// isDone is set.
    /// </summary>
    public ClockManage _clock;
    /// <summary>
    /// Of these, only CoinsMinus (prefab spawned by EffectMinusCoin) and CheckClick (shown on each
    /// character click with no customer selected) are used in this class.
    /// </summary>
    public GameObject CoinsTips, CheckClick, CoinsMinus, _round, ObjException;
    /// <summary>
    /// Optional; StartMoveCharacter checks it for null before playing its upgrade effect.
    /// </summary>
    public UIEffectItem ItemClickEffect;
    public int idFood;
    /// <summary>
    /// Restaurant 2 panel whose first two LstClock entries are checked in order for a finished
    /// product to discard.
    /// </summary>
    public ControlPan _controPan;
    /// <summary>
    /// Time of the click that opened the current double-click window; it is reset to 0 after a
    /// double click.
    /// </summary>
    private float timeClick;
    /// <summary>
    /// True once a first click has opened a double-click window; after a double click it is set
    /// back to false.
    /// </summary>
    private bool onClick;

    /// <summary>
    /// Parent transform for spawned food prefabs; InitFoodBar clears its children from index 1 on,
    /// and RemoveFoodBar clears all of them.
    /// </summary>
    [SerializeField] private Transform LstFoodBar;
    
    /// <summary>
    /// Squash-and-stretch bounce made of four chained 0.1 s LeanTween scales, about 0.4 s in all.
    /// Each step starts from the previous one's completion callback, and the last step brings the
    /// scale back to (1, 1, 1).
    /// </summary>
    public void OnPlayEffect()
    {
        LeanTween.scale(this.gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(delegate()
        {
            LeanTween.scale(this.gameObject, new Vector3(1f, 1.2f, 0), 0.1f).setOnComplete(delegate()
            {
                LeanTween.scale(this.gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(delegate()
                {
                    LeanTween.scale(this.gameObject, new Vector3(1f, 1f, 1), 0.1f);
                });
            });
        });
    }

    /// <summary>
    /// The index is passed unchanged to GameManage.MoveCustomer. A customer is sent only when one
    /// is selected, is not moving, and this spot is unlocked and matches the order type. Every
    /// other case clears IsSelectedCustomer, so a click never leaves a selection pending.
    /// </summary>
    public void StartMoveCustomer(int index)
    {
        // The bounce plays for any unlocked spot, before any checks, even when the order type will
        // reject it.
        if (!isTableClick && !IsLock)
        {
            OnPlayEffect();
        }

        if (!IsLock)
        {
            // Both conditions are read from the GameManage singleton. A customer that is still
            // moving can't be redirected, and that case falls through to the branch that clears
            // the selection.
            if (Singleton<GameManage>.Instance.IsSelectedCustomer &&
                !Singleton<GameManage>.Instance.ObjCustomerCurrentSelect.IsMoving)
            {
                ObjCustomerCurrent = Singleton<GameManage>.Instance.ObjCustomerCurrentSelect;

                // Bar orders may go only to BAR1 or BAR2. Locking the spot before MoveCustomer
                // stops a second customer from taking it.
                if (ObjCustomerCurrent.TypeOrder == OrderType.ORDERONBAR)
                {
                    if (TypePos == TypeMovePos.BAR1 || TypePos == TypeMovePos.BAR2)
                    {
                        IsLock = true;
                        Singleton<GameManage>.Instance.MoveCustomer(index, Target.GOTOBAR, this.transform);
                    }
                    else
                    {
                        // Wrong spot for a bar order: the customer's animation state is rechecked
                        // and the selection is dropped, with no move.
                        ObjCustomerCurrent.CheckStateAnim();
                        Singleton<GameManage>.Instance.IsSelectedCustomer = false;
                    }
                }
                else if (ObjCustomerCurrent.TypeOrder == OrderType.ORDERONCHAIR)
                {
                    // Chair orders accept any spot that is not BAR1 or BAR2, so PAN or POINT spots
                    // pass this test as well.
                    if (TypePos != TypeMovePos.BAR1 &&
                        TypePos != TypeMovePos.BAR2
                       )
                    {
                        IsLock = true;
                        Singleton<GameManage>.Instance.MoveCustomer(index, Target.TAKEACHAIR, this.transform);
                        // Cleared after a chair move, so the next click on this spot plays the
                        // bounce again if the spot is unlocked.
                        isTableClick = false;
                    }
                    else
                    {
                        ObjCustomerCurrent.CheckStateAnim();
                        Singleton<GameManage>.Instance.IsSelectedCustomer = false;
                    }
                }
            }
            else if (Singleton<GameManage>.Instance.IsSelectedCustomer)
            {
                Singleton<GameManage>.Instance.IsSelectedCustomer = false;
                CheckAnimAllCus();
            }
        }
        else
        {
            // Locked spot: the click only clears any selection and rechecks the animations of
            // selected customers. No move is made.
            Singleton<GameManage>.Instance.IsSelectedCustomer = false;
            CheckAnimAllCus();
        }
    }

    /// <summary>
    /// Calls CheckStateAnim on every customer in GameSetting.LstCustomerCreate whose isSelect is
    /// true; isSelect itself is not changed here.
    /// </summary>
    private void CheckAnimAllCus()
    {
        foreach (CustomerObject cus in GameSetting.LstCustomerCreate)
        {
            if (cus.isSelect)
            {
                cus.CheckStateAnim();
            }
        }
    }

    /// <summary>
    /// A click on a station runs in three stages: a restaurant-specific double-click discard check,
    /// a button sound, and then either cancelling a customer selection or queuing a character move
    /// to this spot. The discard check never returns early, so both clicks of a double click also
    /// reach the queuing code below.
    /// </summary>
    public void StartMoveCharacter(int index)
    {
        // Only restaurants 2 and 3 have a discard rule; for any other ID the switch does nothing.
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                // In restaurant 2, only the POINT2 and POINT6 spots take part in the double click.
                if (TypePos == TypeMovePos.POINT2 || TypePos == TypeMovePos.POINT6)
                {
                    // First click: opens the window. For example, a click at Time.time 10.0 stores
                    // 10.0; a second click at 10.3 gives 0.3 <= 0.5 and counts as a double click.
                    if (!onClick)
                    {
                        onClick = true;
                        timeClick = Time.time;
                    }
                    else if (Time.time - timeClick <=
                             delay) // Check double click and single click
                    {
                        // Slot 0 is checked before slot 1, so one double click discards at most
                        // one finished product.
                        if (_controPan.LstClock[0].isDone)
                        {
                            // The product image is hidden and the slot's done, null and open flags
                            // are all cleared, making the slot ready again.
                            _controPan.LstClock[0].ImgProduct.gameObject.SetActive(false);
                            _controPan.LstClock[0].isDone = false;
                            _controPan.LstClock[0].isNull = false;
                            _controPan.LstClock[0].isOpenClock = false;
                            // The "-3" popup is shown on the item at index 15 of
                            // GameManage.LstItemClick, not on this item.
                            Singleton<GameManage>.Instance.LstItemClick[15].EffectMinusCoin();
                            // The coin total drops by 3, matching the "-3" popup text, and the top
                            // bar is refreshed to show the new value.
                            GameSetting.Current_Coins -= 3;
                            TopBar.instance.updateProgressCoin();
                            // A global flag is raised for other code to read after a discard.
                            GameSetting.isItemRecebin = true;
                        }
                        else if (_controPan.LstClock[1].isDone)
                        {
                            _controPan.LstClock[1].ImgProduct.gameObject.SetActive(false);
                            _controPan.LstClock[1].isDone = false;
                            _controPan.LstClock[1].isNull = false;
                            _controPan.LstClock[1].isOpenClock = false;
                            Singleton<GameManage>.Instance.LstItemClick[15].EffectMinusCoin();
                            GameSetting.Current_Coins -= 3;
                            TopBar.instance.updateProgressCoin();
                            GameSetting.isItemRecebin = true;
                        }

                        // The window closes after a double click whether or not anything was
                        // discarded, so a third quick click starts a new window.
                        onClick = false;
                        timeClick = 0;
                    }
                    else if (Time.time - timeClick > delay)
                    {
                        timeClick = Time.time;
                    }
                }

                break;
            case 3:
                // In restaurant 3 the check covers the four PAN spots, and each uses its own
                // _clock instead of the panel list.
                if (TypePos == TypeMovePos.PAN1 || TypePos == TypeMovePos.PAN2 || TypePos == TypeMovePos.PAN3 ||
                    TypePos == TypeMovePos.PAN4)
                {
                    if (!onClick)
                    {
                        onClick = true;
                        timeClick = Time.time;
                    }
                    else if (Time.time - timeClick <=
                             delay) // Check double click and single click
                    {
                        // Same reset as in restaurant 2, except that isOpenClock is not touched.
                        if (_clock.isDone)
                        {
                            _clock.ImgProduct.gameObject.SetActive(false);
                            _clock.isDone = false;
                            _clock.isNull = false;
                            // Here the popup appears on the item at index 19 of LstItemClick.
                            Singleton<GameManage>.Instance.LstItemClick[19].EffectMinusCoin();
                            GameSetting.Current_Coins -= 3;
                            TopBar.instance.updateProgressCoin();
                            GameSetting.isItemRecebin = true;
                        }

                        onClick = false;
                        timeClick = 0;
                    }
                    else if (Time.time - timeClick > delay)
                    {
                        timeClick = Time.time;
                    }
                }
                break;
        }

        // The click sound plays for every call, whether a discard happened or not.
        AudioManage.instance.PlayButtonClick();
        // While a customer is selected, clicking a spot other than BAR1, BAR2 or CHAIR1 to CHAIR4
        // cancels the selection. Clicks on bar or chair spots leave it unchanged, and no character
        // move is queued in either case.
        if (Singleton<GameManage>.Instance.IsSelectedCustomer)
        {
            if (TypePos != TypeMovePos.BAR1
                && TypePos != TypeMovePos.BAR2
                && TypePos != TypeMovePos.CHAIR1
                && TypePos != TypeMovePos.CHAIR2
                && TypePos != TypeMovePos.CHAIR3
                && TypePos != TypeMovePos.CHAIR4
               )
            {
                CheckAnimAllCus();
                Singleton<GameManage>.Instance.IsSelectedCustomer = false;
            }
        }
        else
        {
            // The upgrade effect plays only when the optional effect is assigned.
            if (ItemClickEffect != null)
            {
                ItemClickEffect.OnPlayEffectUpgrade();
            }
           
            CheckClick.SetActive(true);
            // ListId and ListTypePos are always appended together, so entries at the same index
            // belong together. Only a click on an empty queue starts MoveCharacter toward PAYMENT
            // right away; later clicks are only queued.
            if (Singleton<GameManage>.Instance.ListId.Count == 0)
            {
                Singleton<GameManage>.Instance.ListId.Add(index);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypePos);
                Singleton<GameManage>.Instance.MoveCharacter(index, Target.PAYMENT);
            }
            else if (Singleton<GameManage>.Instance.ListId.Count != 0)
            {
                Singleton<GameManage>.Instance.ListId.Add(index);
                Singleton<GameManage>.Instance.ListTypePos.Add(TypePos);
            }

            // Overwritten on every queued click, so it holds the latest clicked spot even while
            // earlier moves are still pending.
            Singleton<GameManage>.Instance.TypePos = TypePos;
        }
    }

    /// <summary>
    /// Spawns the CoinsMinus prefab as a child of this item, at its local origin with unit scale.
    /// It sets the BonusController text to "-3", matching the 3 coins taken in StartMoveCharacter.
    /// </summary>
    public void EffectMinusCoin()
    {
        GameObject tips = Instantiate(CoinsMinus);
        // The false argument keeps the prefab's local values rather than its world position, and
        // the next two lines then set local position and scale directly.
        tips.transform.SetParent(this.transform, false);
        tips.transform.localPosition = Vector3.zero;
        tips.transform.localScale = Vector3.one;
        tips.GetComponent<BonusController>().textCoin.text = "-3";
    }

    /// <summary>
    /// Destroys every child of LstFoodBar. The index loop works because Unity's Destroy only takes
    /// effect at the end of the frame, so childCount and child order stay the same during the loop.
    /// </summary>
    public void RemoveFoodBar()
    {
        for (var i = 0; i < LstFoodBar.childCount; i++)
        {
            Destroy(LstFoodBar.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Shows the item for the given ID on this bar slot. It clears earlier food, then either shows
    /// Img1 with a sprite or spawns a prefab under LstFoodBar. The asset is picked from
    /// GameSetting.IDRestaurant, the ID and the upgrade levels. An ID with no case, or an upgrade
    /// level outside 1 to 3, leaves the slot empty because Img1 stays hidden and tempFood stays
    /// null.
    /// </summary>
    public void InitFoodBar(int ID)// = stt trong bar
    {
        // reset all
        for (var i = 1; i < LstFoodBar.childCount; i++)
        {
            Destroy(LstFoodBar.GetChild(i).gameObject);
        }
        // Hidden here so that only the case chosen below can show it again.
        Img1.gameObject.SetActive(false);
        
        
        // Stays null for every sprite-only case and for any unmatched level, and then nothing is
        // spawned.
        GameObject tempFood = null;
        if (GameSetting.IDRestaurant == 2)
        {
            switch (ID)
            {
                // Nc un
                case 1:
                    Img1.gameObject.SetActive(true);
                    // The folder comes from the upgrade level; for example, Coca_Up = 2 loads
                    // "Seafood/Up2/cup1". The image is then set to native size, placed and scaled.
                    Img1.sprite = Resources.Load<Sprite>("Seafood/Up"+GameSetting.Coca_Up+"/cup1");
                    Img1.SetNativeSize();
                    Img1.transform.localPosition = new Vector3(0, 26, 0);
                    Img1.transform.localScale = Vector3.one;
                    break;
                //Mn c 1
                case 2:
                    //tao Fish on barr
                    if (GameSetting.Fish_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food1_1") as GameObject;
                    else if (GameSetting.Fish_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food1_2") as GameObject;
                    else if (GameSetting.Fish_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food1_3") as GameObject;
                    break;
                //Mn c 2
                case 3:
                    //tao Fish + rau
                    if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food2_1") as GameObject;
                    else if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food2_2") as GameObject;
                    else if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food2_3") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food2_4") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food2_5") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food2_6") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food2_7") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food2_8") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food2_9") as GameObject;
                    break;
                //Mn c 3
                case 4:
                    //tao Fish + rau + sot
                    if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 1 && GameSetting.Fish_Sauce_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food31_11") as GameObject;
                    else if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 1 && GameSetting.Fish_Sauce_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food31_12") as GameObject;
                    else if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 1 && GameSetting.Fish_Sauce_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food31_13") as GameObject;
                    else if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 2 && GameSetting.Fish_Sauce_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food31_21") as GameObject;
                    else if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 2 && GameSetting.Fish_Sauce_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food31_22") as GameObject;
                    else if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 2 && GameSetting.Fish_Sauce_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food31_23") as GameObject;
                    else if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 3 && GameSetting.Fish_Sauce_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food31_31") as GameObject;
                    else if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 3 && GameSetting.Fish_Sauce_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food31_32") as GameObject;
                    else if (GameSetting.Fish_Up== 1 && GameSetting.Fish_Vegie_Up== 3 && GameSetting.Fish_Sauce_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food31_33") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 1 && GameSetting.Fish_Sauce_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food32_11") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 1 && GameSetting.Fish_Sauce_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food32_12") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 1 && GameSetting.Fish_Sauce_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food32_13") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 2 && GameSetting.Fish_Sauce_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food32_21") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 2 && GameSetting.Fish_Sauce_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food32_22") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 2 && GameSetting.Fish_Sauce_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food32_23") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 3 && GameSetting.Fish_Sauce_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food32_31") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 3 && GameSetting.Fish_Sauce_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food32_32") as GameObject;
                    else if (GameSetting.Fish_Up== 2 && GameSetting.Fish_Vegie_Up== 3 && GameSetting.Fish_Sauce_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food32_33") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 1 && GameSetting.Fish_Sauce_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food33_11") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 1 && GameSetting.Fish_Sauce_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food33_12") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 1 && GameSetting.Fish_Sauce_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food33_13") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 2 && GameSetting.Fish_Sauce_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food33_21") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 2 && GameSetting.Fish_Sauce_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food33_22") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 2 && GameSetting.Fish_Sauce_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food33_23") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 3 && GameSetting.Fish_Sauce_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food33_31") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 3 && GameSetting.Fish_Sauce_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food33_32") as GameObject;
                    else if (GameSetting.Fish_Up== 3 && GameSetting.Fish_Vegie_Up== 3 && GameSetting.Fish_Sauce_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Fish_Food33_33") as GameObject;
                    break;
                //Mn ti 1
                case 5:
                    // Same scheme as the single-part fish case, using Lobster_Up.
                    if (GameSetting.Lobster_Up == 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food1_1") as GameObject;
                    else if (GameSetting.Lobster_Up == 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food1_2") as GameObject;
                    else if (GameSetting.Lobster_Up == 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food1_3") as GameObject;
                    break;
                //Mn ti 2
                case 6:
                    // Same (first - 1) * 3 + second rule as the fish case; for example, Lobster_Up
                    // 3 with Lobster_Lemon_Up 2 gives 6 + 2 = 8, so Lobster_Food2_8 is loaded.
                    if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food2_1") as GameObject;
                    else if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food2_2") as GameObject;
                    else if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food2_3") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food2_4") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food2_5") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food2_6") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food2_7") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food2_8") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food2_9") as GameObject;
                    break;
                //Mn ti 3
                case 7:
                    // Same digit scheme as the three-part fish case; for example, levels 1, 3, 2
                    // load Lobster_Food31_32.
                    if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 1 && GameSetting.Lobster_Salad_Up == 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food31_11") as GameObject;
                    else if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 1 && GameSetting.Lobster_Salad_Up == 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food31_12") as GameObject;
                    else if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 1 && GameSetting.Lobster_Salad_Up == 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food31_13") as GameObject;
                    else if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 2 && GameSetting.Lobster_Salad_Up == 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food31_21") as GameObject;
                    else if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 2 && GameSetting.Lobster_Salad_Up == 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food31_22") as GameObject;
                    else if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 2 && GameSetting.Lobster_Salad_Up == 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food31_23") as GameObject;
                    else if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 3 && GameSetting.Lobster_Salad_Up == 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food31_31") as GameObject;
                    else if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 3 && GameSetting.Lobster_Salad_Up == 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food31_32") as GameObject;
                    else if (GameSetting.Lobster_Up== 1 && GameSetting.Lobster_Lemon_Up== 3 && GameSetting.Lobster_Salad_Up == 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food31_33") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 1 && GameSetting.Lobster_Salad_Up == 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food32_11") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 1 && GameSetting.Lobster_Salad_Up == 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food32_12") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 1 && GameSetting.Lobster_Salad_Up == 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food32_13") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 2 && GameSetting.Lobster_Salad_Up == 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food32_21") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 2 && GameSetting.Lobster_Salad_Up == 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food32_22") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 2 && GameSetting.Lobster_Salad_Up == 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food32_23") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 3 && GameSetting.Lobster_Salad_Up == 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food32_31") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 3 && GameSetting.Lobster_Salad_Up == 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food32_32") as GameObject;
                    else if (GameSetting.Lobster_Up== 2 && GameSetting.Lobster_Lemon_Up== 3 && GameSetting.Lobster_Salad_Up == 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food32_33") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 1 && GameSetting.Lobster_Salad_Up == 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food33_11") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 1 && GameSetting.Lobster_Salad_Up == 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food33_12") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 1 && GameSetting.Lobster_Salad_Up == 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food33_13") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 2 && GameSetting.Lobster_Salad_Up == 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food33_21") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 2 && GameSetting.Lobster_Salad_Up == 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food33_22") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 2 && GameSetting.Lobster_Salad_Up == 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food33_23") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 3 && GameSetting.Lobster_Salad_Up == 1)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food33_31") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 3 && GameSetting.Lobster_Salad_Up == 2)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food33_32") as GameObject;
                    else if (GameSetting.Lobster_Up== 3 && GameSetting.Lobster_Lemon_Up== 3 && GameSetting.Lobster_Salad_Up == 3)
                        tempFood = Resources.Load("SeafoodFood/Lobster_Food33_33") as GameObject;
                    break;
            // Mn sp
                case 8:
                    // Sprite-only items use fixed assets with no upgrade level. Each case sets its
                    // own scale and offset after SetNativeSize.
                    Img1.gameObject.SetActive(true);
                    Img1.sprite = Resources.Load<Sprite>("Seafood/Soup");
                    Img1.SetNativeSize();
                    Img1.transform.localScale = new Vector3(0.7f , 0.7f , 0.7f);
                    Img1.transform.localPosition = new Vector3(0, 3, 0);
                    break;
            // Mn chs 
                case 9:
                    Img1.gameObject.SetActive(true);
                    Img1.sprite = Resources.Load<Sprite>("Seafood/Cheese");
                    Img1.SetNativeSize();
                    Img1.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    Img1.transform.localPosition = new Vector3(0, 8, 0);
                    break;
                case 10:
                    Img1.gameObject.SetActive(true);
                    Img1.sprite = Resources.Load<Sprite>("Seafood/Snack");
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one ;
                    Img1.transform.localPosition = new Vector3(0, 3, 0);
                    break;
            }

            // Resources.Load returns null for a missing path and the "as GameObject" cast does
            // too, so both cases reach this check and nothing is spawned. Spawned food in
            // restaurant 2 is scaled to 0.7 and placed 6 units below the slot's local origin.
            if (tempFood != null)
            {
                // Instantiating with LstFoodBar as parent makes the new object a child there; the
                // local position set two lines below replaces the world position given here.
                GameObject tempBarTaste = Instantiate(tempFood, Vector3.zero, Quaternion.identity, LstFoodBar);
                tempBarTaste.transform.localScale = Vector3.one * 0.7f;
                tempBarTaste.transform.localPosition = new Vector3(0, -6, 0);
            }
        }
        else if (GameSetting.IDRestaurant == 3)
        {
            // The restaurant 3 IDs start at 0; any other IDRestaurant value only clears the slot
            // and hides Img1.
            switch (ID)
            {
                //Nc ung t
                case 0:
                    // ID 0 depends on BarWaitType. The sprite folder follows Bittet_Up or
                    // Duiga_Up; for example, Bittet_Up = 3 loads "Steakhouse/Up3/Bittet_Food".
                    if (BarWaitType == TypeFood.BITTET)
                    {
                        Img1.gameObject.SetActive(true);
                        Img1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food");
                        Img1.SetNativeSize();
                        Img1.transform.localPosition = new Vector3(0, 5, 0);
                        Img1.transform.localScale = Vector3.one ;
                    }
                    else if (BarWaitType == TypeFood.CHICKEN)
                    {
                        Img1.gameObject.SetActive(true);
                        Img1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food");
                        Img1.SetNativeSize();
                        Img1.transform.localPosition = new Vector3(0, 0, 0);
                        Img1.transform.localScale =  Vector3.one ;
                    }
                    break;
                case 1:
                    Img1.gameObject.SetActive(true);
                    // The folder follows Votka_Up. This is the only restaurant 3 sprite drawn at
                    // 0.8 scale.
                    Img1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1");
                    Img1.SetNativeSize();
                    Img1.transform.localPosition = new Vector3(0, 20, 0);
                    Img1.transform.localScale = Vector3.one * 0.8f;
                    break;
                //Mn flet 1
                case 2:
                    // IDs 2 to 8 map to Bittet1 to Bittet7, which is ID - 1; IDs 9 to 15 map to
                    // Duiga1 to Duiga7, which is ID - 8. For example, ID 12 loads Duiga4.
                    tempFood = Resources.Load("SteakhouseFood/Bittet1") as GameObject;
                    break;
                //Mn flet 2
                case 3:
                    tempFood = Resources.Load("SteakhouseFood/Bittet2") as GameObject;
                    break;
                //Mn flet 3
                case 4:
                    tempFood = Resources.Load("SteakhouseFood/Bittet3") as GameObject;
                    break;
                //Mn flet 4
                case 5:
                    tempFood = Resources.Load("SteakhouseFood/Bittet4") as GameObject;
                    break;
                //Mn flet 5
                case 6:
                    tempFood = Resources.Load("SteakhouseFood/Bittet5") as GameObject;
                    break;
                //Mn flet 6
                case 7:
                    tempFood = Resources.Load("SteakhouseFood/Bittet6") as GameObject;
                    break;
                //Mn flet 7
                case 8:
                    tempFood = Resources.Load("SteakhouseFood/Bittet7") as GameObject;
                    break;
                //Mn gng 1
                case 9:
                    tempFood = Resources.Load("SteakhouseFood/Duiga1") as GameObject;
                    break;
                //Mn gng 2
                case 10:
                    tempFood = Resources.Load("SteakhouseFood/Duiga2") as GameObject;
                    break;
                //Mn gng 3
                case 11:
                    tempFood = Resources.Load("SteakhouseFood/Duiga3") as GameObject;
                    break;
                //Mn gng 4
                case 12:
                    tempFood = Resources.Load("SteakhouseFood/Duiga4") as GameObject;
                    break;
                //Mn gng 5
                case 13:
                    tempFood = Resources.Load("SteakhouseFood/Duiga5") as GameObject;
                    break;
                //Mn gng 6
                case 14:
                    tempFood = Resources.Load("SteakhouseFood/Duiga6") as GameObject;
                    break;
                //Mn gng 7
                case 15:
                    tempFood = Resources.Load("SteakhouseFood/Duiga7") as GameObject;
                    break;
                 // Mn sp
                case 16:
                    // Sprite-only soup item with its own offset, including a small x shift.
                    Img1.gameObject.SetActive(true);
                    Img1.sprite = Resources.Load<Sprite>("Steakhouse/Soup");
                    Img1.SetNativeSize();
                    Img1.transform.localPosition = new Vector3(3.7f, 10, 0);
                    Img1.transform.localScale = Vector3.one;
                    break;
                // Mn kem
                case 17:
                    Img1.gameObject.SetActive(true);
                    Img1.sprite = Resources.Load<Sprite>("Steakhouse/kem");
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one;
                    Img1.transform.localPosition = new Vector3(0, 14, 0);
                    break;
            }

            // Unlike in restaurant 2, food here is spawned at full scale, 6 units below the slot's
            // local origin.
            if (tempFood != null)
            {
                GameObject tempBarTaste = Instantiate(tempFood, Vector3.zero, Quaternion.identity, LstFoodBar);
                tempBarTaste.transform.localScale = Vector3.one;
                tempBarTaste.transform.localPosition = new Vector3(0, -6, 0);
            }
        }
    }
}
