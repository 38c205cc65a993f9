/*
 * Controls a waiter character in one of three restaurant layouts, chosen by
 * GameSetting.IDRestaurant, and handles its walking, the food in its two hands, serving customers
 * and pricing. When enabled it is placed on a start node from Map.LstNodePostion and its hand
 * canvases are put on the skeleton's sorting layer. MoveCharacter cancels any pending idle state,
 * builds a node path for the current restaurant, then hands off to ActionMove or
 * ActionMoveSteakhouse. ActionMove either advances along LstPositionMove or, on arrival, runs the
 * restaurant's target check. ServeCusSeafood matches the foods held in idfoodL and idfoodR against
 * a customer's ProductID list, pays out through the SetPrice methods, and moves right-hand food
 * into the left hand.
 */
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Event = Spine.Event;

public partial class CharacterObject : MonoBehaviour
{
    /// <summary>
    /// Spine skeleton that plays the character's animations; Start sets its skin and re-initialises
    /// it.
    /// </summary>
    public SkeletonAnimation ObjSkeleton;
    /// <summary>
    /// UI transform that is moved on the map; OnEnable puts its anchoredPosition on the start node.
    /// </summary>
    public RectTransform RtfCharacter;
    public RectTransform ObjBG;
    public Target MoveTarget;

    private bool isLeft;
    private bool isRight;
    private bool isDown;
    private bool isUp;
    /// <summary>
    /// True while a hand holds food. Serving clears them, and when the left food is served while
    /// isHandRight is set, the right food moves into the left hand.
    /// </summary>
    private bool isHandLeft;
    private bool isHandRight;
    /// <summary>
    /// Its sortingLayerName is the layer that SetLayer copies onto the hand canvases and the speed
    /// particle renderer.
    /// </summary>
    public MeshRenderer ObjMeshRenderer;
    public ControlHandFood _handFood;

    /// <summary>
    /// Left-hand topping flags, mirrored by the right-hand set below. When food shifts hands in
    /// ServeCusSeafood, flags 2 to 4 are copied from right to left. isServe becomes true once any
    /// item has been handed over, which mutes the wrong-item sound in ServeCusSeafood.
    /// </summary>
    public bool checkFood1L, checkFood2L, checkFood3L, checkFood4L, isServe;
    public bool checkFood1R, checkFood2R, checkFood3R, checkFood4R;
    private MenuBarAdd _menuBar;
    public GameObject FullHand;
    public GameObject LogClick;
    public GameObject SpeedEffect;

    /// <summary>
    /// World position of the start node, read in OnEnable from the node list.
    /// </summary>
    private Vector2 PosOrigin;
    /// <summary>
    /// Next step target, filled by NextPos or NextPosSeafood before StartActionMoveCharacter is
    /// called.
    /// </summary>
    private Vector2 WalkData;
    public int CurrentIndexTouch;
    /// <summary>
    /// Set when the walk ends in ActionMove and cleared at the start of each MoveCharacter.
    /// </summary>
    private bool isDisableAnimation;

    /// <summary>
    /// indexPos of -1 means no step is pending; ActionMove treats it together with currentPos equal
    /// to the path's last node as arrival. currentPos is an index into Map.LstNodePostion.
    /// </summary>
    private int indexPos = -1, currentPos, nextPos;

    public int IndexPos = 0;

    private float time;
    /// <summary>
    /// Starts empty. A path generator must fill it before ActionMove, which reads its last element.
    /// </summary>
    private int[] LstPositionMove = new int[0];
    public string pathName = string.Empty;
    public bool IsMoving;
    public List<GameObject> LstTargetInBar = new List<GameObject>();

    protected ProductObject _productObj;
    protected ItemClick _itemClick;
    protected ChairObject _chairObj;

    /// <summary>
    /// Food ids held in each hand; -1 means the hand is empty. They are reset to -1 each time the
    /// object is enabled.
    /// </summary>
    public int idfoodL = -1, idfoodR = -1;
    public int CurrentIndexTemp;

    /// <summary>
    /// Idle coroutine handle; it is stopped and nulled both in OnDisable and when a move starts, so
    /// a stale idle never overrides walking.
    /// </summary>
    private Coroutine _croutineIdle;
    private float SpeedChar;

    private string DataAssetName = "Front";

    /// <summary>
    /// For restaurants 2 and 3, Start replaces this with the GameManage list, so both share one
    /// list object.
    /// </summary>
    public List<ItemClick> LstItemClick = new List<ItemClick>();

    private int countHappy;
    private bool isIdle;
    private bool CharInBar;
    private bool CharOutBar;

    /// <summary>
    /// Resets hand and path state on every enable, so a pooled or re-enabled character starts
    /// empty-handed at the layout's entry node.
    /// </summary>
    void OnEnable()
    {
        idfoodL = idfoodR = -1;
        indexPos = -1;
        IndexPos = 0;

        // The start node depends on restaurant and screen layout, e.g. restaurant 2 on a non-iPad
        // scene starts at node 66 and on iPad at node 39. Any other restaurant id leaves
        // currentPos at whatever value it last held.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                currentPos = 43;
                break;

            case 2:
                if (GameSetting.isSceneIPAD == true)
                {
                    currentPos = 39;
                }
                else
                {
                    currentPos = 66;
                }
                break;

            case 3:
                if (GameSetting.isSceneIPAD == true)
                {
                    currentPos = 73;
                }
                else
                {
                    currentPos = 74;
                }
                break;
        }

        PosOrigin = Singleton<Map>.Instance.LstNodePostion[currentPos];
        // Copies the node position into the character's anchored position so it appears on the
        // start node at once, without walking there.
        RtfCharacter.anchoredPosition = new Vector2(PosOrigin.x, PosOrigin.y);
        StateIdleAnimation();
        // Runs after the position is set; it aligns the hands and speed particles with the
        // skeleton's render layer.
        SetLayer();
        // PlayerPrefs.GetFloat returns 0 when the key has never been saved, so the walk time
        // starts at 0 in that case.
        Common.TimeWalkChar = PlayerPrefs.GetFloat("TimeWalkChar");

        // Each enable turns the speed boost off; MoveCharacter only shows SpeedEffect while this
        // flag is true.
        GameSetting.isSpeedBoost = false;
    }

    /// <summary>
    /// Stops the idle coroutine when the object is disabled and clears the handle, so
    /// MoveCharacter's null check stays accurate after re-enabling.
    /// </summary>
    void OnDisable()
    {
        if(_croutineIdle != null)
        {
            StopCoroutine(_croutineIdle);
            _croutineIdle = null;
        }
    }

    /// <summary>
    /// Applies the initial skin before Initialize(true) re-initialises the skeleton, so the first
    /// animation plays with that skin.
    /// </summary>
    void Start()
    {
        OnSetInitialSkin();
        ObjSkeleton.Initialize(true);
        deltaSpeed = GameSupport.GameData.OnGetDeltaSpeed();

        // Only the seafood and steakhouse layouts take the shared click-item list from GameManage;
        // restaurant 1 keeps its own list.
        switch (GameSetting.IDRestaurant)
        {
            case 3:
            case 2:
                LstItemClick = Singleton<GameManage>.Instance.LstItemClick;
                break;
        }

        // Level 3 tutorial, shown only until the "Tutorial3" key exists in PlayerPrefs. The
        // character starts holding a burger (food id 0) in the left hand, drawn from the bun
        // upgrade's sprite folder, and checkFood2L is set as for that burger.
        if(GameSetting.Num_Levels == 3 && !PlayerPrefs.HasKey("Tutorial3"))
        {
            isHandLeft = true;
            _handFood.TypeLeft = TypeFoodLeft.BURGER;
            checkFood2L = true;

            idfoodL = 0;
            _handFood.ChangeHandLeft(Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg2"), new Vector3(0.32f,0.32f, 1),new Vector3(0, 4, 0), true);
            StateIdleAnimation();
        }
        else
        {
            // Outside that tutorial the idle animation simply loops at normal speed.
            AnimationPlay("idle", true, 1f, false);
        }

    }

    /// <summary>
    /// Gives both hand canvases and the speed particle renderer the skeleton mesh's sorting layer,
    /// so held food and effects draw in the same layer as the character body.
    /// </summary>
    void SetLayer()
    {
        _handFood.HandLeft.GetComponent<Canvas>().sortingLayerName = ObjMeshRenderer.sortingLayerName;
        _handFood.HandRight.GetComponent<Canvas>().sortingLayerName = ObjMeshRenderer.sortingLayerName;

        SpeedEffect.GetComponent<ParticleSystemRenderer>().sortingLayerName = ObjMeshRenderer.sortingLayerName;
    }

    /// <summary>
    /// Starts a walk. It marks the character moving, shows the speed effect when the boost is on,
    /// and cancels both ways idle can be re-entered: the coroutine and a pending Invoke of
    /// StateIdleAnimation. It then builds the path for the current restaurant.
    /// </summary>
    public void MoveCharacter()
    {
        IsMoving = true;
        if (GameSetting.isSpeedBoost && !SpeedEffect.activeSelf)
        {
            SpeedEffect.SetActive(true);
        }

        if (_croutineIdle != null)
        {
            StopCoroutine(_croutineIdle);
            _croutineIdle = null;
        }

        // Cancelling here stops a delayed StateIdleAnimation call from switching the character to
        // idle in the middle of the walk.
        if (IsInvoking("StateIdleAnimation"))
        {
            CancelInvoke("StateIdleAnimation");
        }

        isIdle = false;

        isDisableAnimation = false;

        switch (GameSetting.IDRestaurant)
        {
            case 1:
                GenerateListPosition();
                ActionMove();
                break;

            case 2:
                GenerateListPositionSeafood();
                ActionMove();
                break;

            // The steakhouse uses its own path generator and move routine instead of ActionMove,
            // which is why ActionMove's switches only handle restaurants 1 and 2.
            case 3:

                GenerateListPositionSteakhouse();
                ActionMoveSteakhouse();

                break;
        }
    }

    /// <summary>
    /// One step of the walk loop. It reads the final node of LstPositionMove, stops and runs the
    /// restaurant's target check on arrival, and otherwise computes the next step and starts moving
    /// toward it.
    /// </summary>
    private void ActionMove()
    {
        // LstPositionMove must hold at least one node at this point; the path generator called in
        // MoveCharacter fills it.
        int LastPos = LstPositionMove[LstPositionMove.Length - 1];

        // Arrival means the character is already on the last node and no step is pending. IsMoving
        // is cleared before the target check so the action code sees a stopped character.
        if (currentPos == LastPos && indexPos == -1)
        {
            IsMoving = false;
            isDisableAnimation = true;

            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    CheckTargetAction();
                    break;

                case 2:
                    CheckTargetActionSeafood();
                    break;
            }

            return;
        }

        // Runs before the indexPos test, so it can change indexPos; the branch below depends on
        // the value it leaves.
        CheckDirection();

        // A pending step gets its target from the layout-specific NextPos variant, and
        // StartActionMoveCharacter then moves toward WalkData.
        if (indexPos != -1)
        {
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    WalkData = NextPos();
                    break;

                case 2:
                    WalkData = NextPosSeafood();
                    break;
            }
            StartActionMoveCharacter();
        }
        else
        {
            // No pending step, although currentPos is not the last node: the walk ends where the
            // character stands and the target check runs there, just as on arrival.
            IsMoving = false;
            isDisableAnimation = true;

            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    CheckTargetAction();
                    break;

                case 2:
                    CheckTargetActionSeafood();
                    break;
            }
        }
    }

    /// <summary>
    /// Clones the effect prefab at index id of LstTargetInBar under parent, centred at zero with
    /// unit scale, and passes it this character's pathName. id must be a valid index, and the
    /// prefab must carry a FoodEffect component.
    /// </summary>
    public void InitEffect(int id, Transform parent)
    {
        GameObject effect = Instantiate(LstTargetInBar[id]);
        effect.transform.SetParent(parent);
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localScale = Vector3.one;

        effect.GetComponent<FoodEffect>().pathName = pathName;
    }

    /// <summary>
    /// Shows a burger-restaurant product image for food id. The sprite path is built from the
    /// matching upgrade level, e.g. Bun_Burger_Up 2 and id 3 give "Burger/Up2/hbg3". SetNativeSize
    /// runs before each scale, so the scale applies to the sprite's own pixel size.
    /// </summary>
    public void InitFoodBar(int id, Image itemProduct)
    {
        if (GameSetting.IDRestaurant == 1)
        {
            // The image is activated before the switch, so an id with no case (7, or anything
            // outside 0 to 10) leaves it visible with its previous sprite.
            itemProduct.gameObject.SetActive(true);

            switch (id)
            {
                case 0:
                    itemProduct.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg2");
                    itemProduct.SetNativeSize();
                    itemProduct.transform.localScale = Vector3.one * 0.3f;
                    itemProduct.transform.localPosition = new Vector3(3.5f, 15, 0);
                    break;

                case 1:
                    itemProduct.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Coffee_Up + "/cup1");
                    itemProduct.SetNativeSize();
                    itemProduct.transform.localScale = Vector3.one * 1.2f;
                    itemProduct.transform.localPosition = new Vector3(3.5f, 8.5f, 0);
                    break;

                case 2:
                    itemProduct.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg4");
                    itemProduct.SetNativeSize();
                    itemProduct.transform.localScale = Vector3.one * 0.3f;
                    itemProduct.transform.localPosition = new Vector3(3.5f, 19, 0);
                    break;

                case 3:
                    itemProduct.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg3");
                    itemProduct.SetNativeSize();
                    itemProduct.transform.localScale = Vector3.one * 0.3f;
                    itemProduct.transform.localPosition = new Vector3(3.5f, 16, 0);
                    break;

                case 4:
                    itemProduct.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg5");
                    itemProduct.SetNativeSize();
                    itemProduct.transform.localScale = Vector3.one * 0.3f;
                    itemProduct.transform.localPosition = new Vector3(3.5f, 19, 0);
                    break;

                case 5:
                    itemProduct.sprite = Resources.Load<Sprite>("Burger/Up"+GameSetting.Bun_Hotdog_Up+"/hd2");
                    itemProduct.SetNativeSize();
                    itemProduct.transform.localScale = Vector3.one * 0.6f;
                    itemProduct.transform.localPosition = new Vector3(3.5f, 6, 0);
                    break;

                case 6:
                    itemProduct.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd3");
                    itemProduct.SetNativeSize();
                    itemProduct.transform.localScale = Vector3.one * 0.6f;
                    itemProduct.transform.localPosition = new Vector3(3.5f, 6, 0);
                    break;

                case 8:
                    itemProduct.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Fried_Up + "/potato");
                    itemProduct.SetNativeSize();
                    itemProduct.transform.localScale = Vector3.one;
                    itemProduct.transform.localPosition = new Vector3(3.5f, 20f, 0);
                    break;

                case 9:
                    itemProduct.sprite = Resources.Load<Sprite>("Burger/Up"+GameSetting.Cupcake_Up+"/muffin");
                    itemProduct.SetNativeSize();
                    itemProduct.transform.localScale = Vector3.one * 0.5f;
                    itemProduct.transform.localPosition = new Vector3(3.5f, 22f, 0);
                    break;

                case 10:
                    // The snack sprite always comes from the Up1 folder, whatever upgrade level is
                    // set.
                    itemProduct.sprite = Resources.Load<Sprite>("Burger/Up1/snack");
                    itemProduct.SetNativeSize();
                    itemProduct.transform.localScale = Vector3.one * 0.8f;
                    itemProduct.transform.localPosition = new Vector3(3.5f, 17f, 0);
                    break;
            }
        }
    }

    /// <summary>
    /// Returns the burger-restaurant price for a served food id. The price is the sum of the
    /// component prices in Common, doubled when GameSetting.isNoPrice is set. For example, id 2
    /// with bun 3, meat 5 and lettuce 2 returns 10, or 20 when doubled. Ids 0 to 6 and 8 also add
    /// one point to an achievement, so each call counts a sale. Unknown ids return 0 and add no
    /// points.
    /// </summary>
    public int SetPrice(int idFood)
    {
        switch (idFood)
        {
            case 0:
                AchievementControl.AddScoreAchiment(AchievementType.Type9, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.BunBurgerPrice + Common.MeatPrice;
                }
                else
                {
                    return (Common.BunBurgerPrice + Common.MeatPrice) * 2;
                }

            case 1:

                AchievementControl.AddScoreAchiment(AchievementType.Type11, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.CoffeePrice;
                }
                else
                {
                    return Common.CoffeePrice * 2;
                }

            case 2:

                AchievementControl.AddScoreAchiment(AchievementType.Type9, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.BunBurgerPrice + Common.MeatPrice + Common.LectucePrice;
                }
                else
                {
                    return (Common.BunBurgerPrice + Common.MeatPrice + Common.LectucePrice) * 2;
                }

            case 3:

                AchievementControl.AddScoreAchiment(AchievementType.Type9, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.BunBurgerPrice + Common.MeatPrice + Common.TomatoPrice;
                }
                else
                {
                    return (Common.BunBurgerPrice + Common.MeatPrice + Common.TomatoPrice) * 2;
                }

            case 4:

                AchievementControl.AddScoreAchiment(AchievementType.Type9, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.BunBurgerPrice + Common.MeatPrice + Common.LectucePrice + Common.TomatoPrice;
                }
                else
                {
                    return (Common.BunBurgerPrice + Common.MeatPrice + Common.LectucePrice + Common.TomatoPrice) * 2;
                }

            case 5:

                AchievementControl.AddScoreAchiment(AchievementType.Type10, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.BunHotdogPrice + Common.HotdogPrice;
                }
                else
                {
                    return (Common.BunHotdogPrice + Common.HotdogPrice) * 2;
                }

            case 6:

                AchievementControl.AddScoreAchiment(AchievementType.Type10, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.BunHotdogPrice + Common.HotdogPrice + Common.TuongPrice;
                }
                else
                {
                    return (Common.BunHotdogPrice + Common.HotdogPrice + Common.TuongPrice) * 2;
                }

            case 7:

                if (!GameSetting.isNoPrice)
                {
                    return Common.PizzaPrice;
                }
                else
                {
                    return Common.PizzaPrice * 2;
                }

            case 8:

                AchievementControl.AddScoreAchiment(AchievementType.Type12, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.PotatoPrice;
                }
                else
                {
                    return Common.PotatoPrice * 2;
                }

            case 9:

                if (!GameSetting.isNoPrice)
                {
                    return Common.CupcakePrice;
                }
                else
                {
                    return Common.CupcakePrice * 2;
                }

            case 10:

                if (!GameSetting.isNoPrice)
                {
                    return Common.SnackPrice;
                }
                else
                {
                    return Common.SnackPrice * 2;
                }

            default:
                return 0;
        }
    }

    /// <summary>
    /// Seafood-restaurant price per food id, built from Common prices and doubled under isNoPrice
    /// like SetPrice. For example, id 4 is fish plus vegie plus sauce, so 4 + 2 + 1 gives 7, or 14
    /// when doubled. Id 2 adds an achievement point to Type13 and id 5 to Type14. Id 0 and any
    /// unlisted id return 0.
    /// </summary>
    public int SetPriceSeafood(int idFood)
    {
        switch (idFood)
        {

            case 1:

                if (!GameSetting.isNoPrice)
                {
                    return Common.CocaPrice;
                }
                else
                {
                    return Common.CocaPrice * 2;
                }

            case 2:

                AchievementControl.AddScoreAchiment(AchievementType.Type13, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.FishPrice;
                }
                else
                {
                    return Common.FishPrice * 2;
                }

            case 3:

                if (!GameSetting.isNoPrice)
                {
                    return Common.FishPrice + Common.Fish_VegiePrice;
                }
                else
                {
                    return (Common.FishPrice + Common.Fish_VegiePrice) * 2;
                }

            case 4:

                if (!GameSetting.isNoPrice)
                {
                    return Common.FishPrice + Common.Fish_VegiePrice + Common.Fish_SaucePrice;
                }
                else
                {
                    return (Common.FishPrice + Common.Fish_VegiePrice + Common.Fish_SaucePrice) * 2;
                }

            case 5:

                AchievementControl.AddScoreAchiment(AchievementType.Type14, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.LobsterPrice;
                }
                else
                {
                    return Common.LobsterPrice * 2;
                }

            case 6:

                if (!GameSetting.isNoPrice)
                {
                    return Common.LobsterPrice + Common.Lobster_LemonPrice;
                }
                else
                {
                    return (Common.LobsterPrice + Common.Lobster_LemonPrice) * 2;
                }

            case 7:

                if (!GameSetting.isNoPrice)
                {
                    return Common.LobsterPrice + Common.Lobster_LemonPrice + Common.Lobster_SaladPrice;
                }
                else
                {
                    return (Common.LobsterPrice + Common.Lobster_LemonPrice + Common.Lobster_SaladPrice) * 2;
                }

            case 8:

                if (!GameSetting.isNoPrice)
                {
                    return Common.SoupPrice;
                }
                else
                {
                    return Common.SoupPrice * 2;
                }

            case 9:

                if (!GameSetting.isNoPrice)
                {
                    return Common.S_CheesePrice;
                }
                else
                {
                    return Common.S_CheesePrice * 2;
                }

            case 10:

                if (!GameSetting.isNoPrice)
                {
                    return Common.S_SnackPrice;
                }
                else
                {
                    return Common.S_SnackPrice * 2;
                }

            default:
                return 0;
        }
    }


    /// <summary>
    /// Steakhouse price per food id from 1 to 17, built like the other price methods. For example,
    /// id 8 sums steak, asparagus, corn and sauce, so 6 + 2 + 2 + 1 gives 11, or 22 under
    /// isNoPrice. Only ids 5 and 14 add a Type14 achievement point. Any other id returns 0.
    /// </summary>
    public int SetPriceSteakhouse(int idFood)
    {
        switch (idFood)
        {
            case 1://Votka

                if (!GameSetting.isNoPrice)
                {
                    return Common.Votka_Price;
                }
                else
                {
                    return Common.Votka_Price * 2;
                }

            case 2://Bit tet Mang tay

                if (!GameSetting.isNoPrice)
                {
                    return Common.Bittet_Price + Common.MangTay_Price;
                }
                else
                {
                    return (Common.Bittet_Price + Common.MangTay_Price) * 2;
                }


            case 3://Bit tet Bap  bap

                if (!GameSetting.isNoPrice)
                {
                    return Common.Bittet_Price + Common.Bap_Price;
                }
                else
                {
                    return (Common.Bittet_Price + Common.Bap_Price) * 2;
                }


            case 4://Bit tet Bap  bap Mang tay

                if (!GameSetting.isNoPrice)
                {
                    return Common.Bittet_Price + Common.MangTay_Price + Common.Bap_Price;
                }
                else
                {
                    return (Common.Bittet_Price + Common.MangTay_Price + Common.Bap_Price) * 2;
                }

            case 5://Bit tet Sauce

                AchievementControl.AddScoreAchiment(AchievementType.Type14, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.Bittet_Price + Common.Bittet_Sauce_Price;
                }
                else
                {
                    return (Common.Bittet_Price + Common.Bittet_Sauce_Price) * 2;
                }

            case 6://Bit tet Sauce Mang tay

                if (!GameSetting.isNoPrice)
                {
                    return Common.Bittet_Price + Common.MangTay_Price + Common.Bittet_Sauce_Price;
                }
                else
                {
                    return (Common.Bittet_Price + Common.MangTay_Price + Common.Bittet_Sauce_Price) * 2;
                }

            case 7://Bit tet Sauce Bap bap

                if (!GameSetting.isNoPrice)
                {
                    return Common.Bittet_Price + Common.Bap_Price + Common.Bittet_Sauce_Price;
                }
                else
                {
                    return (Common.Bittet_Price + Common.Bap_Price + Common.Bittet_Sauce_Price) * 2;
                    
                }

            case 8://Bit tet  Mang tay Bap bap Sauce

                if (!GameSetting.isNoPrice)
                {
                    return Common.Bittet_Price + Common.MangTay_Price + Common.Bap_Price + Common.Bittet_Sauce_Price;
                }
                else
                {
                    return (Common.Bittet_Price + Common.MangTay_Price + Common.Bap_Price + Common.Bittet_Sauce_Price) * 2;
                }


            case 9: //Dui ga Kh oai Tay 

                if (!GameSetting.isNoPrice)
                {
                    return Common.Duiga_Price + Common.Khoaitay_Price;
                }
                else
                {
                    return (Common.Duiga_Price + Common.Khoaitay_Price) * 2;
                }
            case 10://Dui ga raudilatuoi 

                if (!GameSetting.isNoPrice)
                {
                    return Common.Duiga_Price + Common.RauDG_Price;
                }
                else
                {
                    return (Common.Duiga_Price + Common.RauDG_Price) * 2;
                }

            case 11://Dui ga Rau di latuoi Khoaitay

                if (!GameSetting.isNoPrice)
                {
                    return Common.Duiga_Price + Common.RauDG_Price + Common.Khoaitay_Price;
                }
                else
                {
                    return (Common.Duiga_Price + Common.RauDG_Price + Common.Khoaitay_Price) * 2;
                }

            case 12://Dui ga ketchup

                if (!GameSetting.isNoPrice)
                {
                    return Common.Duiga_Price + Common.Duiga_Ketchup_Price;
                }
                else
                {
                    return (Common.Duiga_Price + Common.Duiga_Ketchup_Price) * 2;
                }

            case 13://Dui ga ketchup khoai tay

                if (!GameSetting.isNoPrice)
                {
                    return Common.Duiga_Price + Common.Duiga_Ketchup_Price + Common.Khoaitay_Price;
                }
                else
                {
                    return (Common.Duiga_Price + Common.Duiga_Ketchup_Price + Common.Khoaitay_Price) * 2;
                }

            case 14://Dui ga ketchup rau lat

                AchievementControl.AddScoreAchiment(AchievementType.Type14, 1);

                if (!GameSetting.isNoPrice)
                {
                    return Common.Duiga_Price + Common.Duiga_Ketchup_Price + Common.RauDG_Price;
                }
                else
                {
                    return (Common.Duiga_Price + Common.Duiga_Ketchup_Price + Common.RauDG_Price) * 2;
                }

            case 15://Dui ga ketchup rau lat khoai tay

                if (!GameSetting.isNoPrice)
                {
                    return Common.Duiga_Price + Common.Duiga_Ketchup_Price + Common.RauDG_Price + Common.Khoaitay_Price;
                }
                else
                {
                    return (Common.Duiga_Price + Common.Duiga_Ketchup_Price + Common.RauDG_Price + Common.Khoaitay_Price) * 2;
                }

            case 16: //Soup

                if (!GameSetting.isNoPrice)
                {
                    return Common.SHSoup_Price;
                }
                else
                {
                    return Common.SHSoup_Price * 2;
                }

                case 17://Kem

                if (!GameSetting.isNoPrice)
                {
                    return Common.SHKem_Price;
                }
                else
                {
                    return Common.SHKem_Price * 2;
                }
            default:
                return 0;
        }
    }

    /// <summary>
    /// Clears all four left-hand topping flags; used when the left hand is emptied or takes over
    /// the right hand's food.
    /// </summary>
    void ResetHandLeft()
    {
        checkFood1L = false;
        checkFood2L = false;
        checkFood3L = false;
        checkFood4L = false;
    }

    /// <summary>
    /// Clears the right-hand topping flags once that hand's food is served or moved to the left
    /// hand.
    /// </summary>
    void ResetHandRight()
    {
        checkFood1R = false;
        checkFood2R = false;
        checkFood3R = false;
        checkFood4R = false;
    }

    /// <summary>
    /// Serves the customer on _itemClick1 from both hands. It is used by the seafood and steakhouse
    /// layouts: the SetPrice variant is picked by restaurant id, and restaurant 1 adds no price
    /// here. It scans ProductID for the left food first, then the right. Each match pays out,
    /// removes that product and updates the hands, then recurses while the customer still wants
    /// items. If food is left in a hand afterwards, it serves _itemClick2.
    /// </summary>
    private void ServeCusSeafood(bool isChair, ItemClick _itemClick1, ItemClick _itemClick2)
    {
        // Stores the current target in the shared field. Nested calls overwrite it, so after a
        // recursive call it can point at the second customer.
        _itemClick = _itemClick1;

        for (int i = 0; i < _itemClick.ObjCustomerCurrent.ProductID.Count; i++)
        {
            // The left hand is checked before the right, so when both hands hold the same id the
            // left food is served first.
            if (_itemClick.ObjCustomerCurrent.ProductID[i] == idfoodL)
            {
                TopBar.instance.UpdateClockCombo();

                // Each served item gives one gem, adds 15 to the customer's remaining time and
                // adds the item's price to the customer's PriceFood.
                isServe = true;
                GameSetting.Current_Gems++;
                TopBar.instance.updateProgressGem();
                
                _itemClick.ObjCustomerCurrent.StatusObj.TimeLest.AddTimes(15);

                _itemClick.ObjCustomerCurrent.ServeProductDone(idfoodL);

                if (GameSetting.IDRestaurant == 2)
                {
                    _itemClick.ObjCustomerCurrent.PriceFood += SetPriceSeafood(idfoodL);
                }
                else if (GameSetting.IDRestaurant == 3)
                {
                    _itemClick.ObjCustomerCurrent.PriceFood += SetPriceSteakhouse(idfoodL);
                }

                // Removing from ProductID during the for loop is safe only because every path
                // after it either breaks out or leaves the list empty.
                _itemClick.ObjCustomerCurrent.ProductID.Remove(_itemClick.ObjCustomerCurrent.ProductID[i]);

                _itemClick.ObjCustomerCurrent.PlaySound(false, _itemClick.ObjCustomerCurrent._audioClip[Random.Range(2, 3)]);

                // With food still in the right hand, that food moves into the left hand: id, type
                // and topping flags are copied, and the left sprite is rebuilt, so the left hand
                // always carries the remaining item.
                if (isHandRight)
                {
                    _handFood.RemoveFoodLeft();
                    isHandRight = false;
                    idfoodL = idfoodR;
                    _handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;

                    idfoodR = -1;
                    checkFood2L = checkFood2R;
                    checkFood3L = checkFood3R;
                    checkFood4L = checkFood4R;
                    ResetHandRight();

                    if (GameSetting.IDRestaurant == 2)
                    {
                        _handFood.InitFoodLeft(idfoodL, true);
                    }
                    else if (GameSetting.IDRestaurant == 3)
                    {
                        // In the steakhouse, ids below 1 reuse the right hand's current sprite
                        // directly; other ids rebuild the left food through InitFoodLeftSH.
                        if (idfoodL < 1)
                        {
                            _handFood.ChangeHandLeft(_handFood.FoodRight.sprite, Vector3.one * 0.9f, new Vector3(0, 0, 0), true);
                        }
                        else
                        {
                            _handFood.InitFoodLeftSH(idfoodL, true);
                        }
                    }
                    _handFood.RemoveFoodRight();
                    StateIdleAnimation();
                }
                else
                {
                    // Both hands are now empty, so the left hand is hidden, its type set to NONE
                    // and idfoodL reset to -1.
                    checkFood2L = checkFood3L = checkFood4L = false;
                    ResetHandLeft();
                    _handFood.RemoveFoodLeft();
                    _handFood.TypeLeft = TypeFoodLeft.NONE;
                    _handFood.HandLeft.SetActive(false);
                    isHandLeft = false;
                    idfoodL = -1;
                    StateIdleAnimation();
                }

                // The customer still wants items, so the method calls itself to try the food now
                // in the left hand. The break is needed because ProductID was changed and the loop
                // index is no longer valid.
                if (_itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                {
                    ServeCusSeafood(isChair, _itemClick1, _itemClick2);
                    _itemClick1.ObjCustomerCurrent.CusHappy();
                    break;
                }
                else
                {
                    // Order complete. A customer who is neither sad nor angry gives one heart
                    // unless isPlusHeart is already set, and a tip of 3 if no tip is set yet. A
                    // sad customer with no tip gets a tip of 1. An angry one gets neither.
                    if (!_itemClick.ObjCustomerCurrent.isSad && !_itemClick.ObjCustomerCurrent.isAngry)
                    {
                        if (!_itemClick.ObjCustomerCurrent.isPlusHeart)
                        {
                            GameSetting.Current_Heart++;
                            onAddAchievement();
                            TopBar.instance.updateProgressHeart();
                            _itemClick.ObjCustomerCurrent.ShowLikeEffect();
                        }

                        if (_itemClick.ObjCustomerCurrent._coinsTIP == 0)
                        {
                            _itemClick.ObjCustomerCurrent._coinsTIP += 3;
                        }
                    }
                    else
                    {
                        if (_itemClick.ObjCustomerCurrent.isSad && _itemClick.ObjCustomerCurrent._coinsTIP == 0)
                        {
                            _itemClick.ObjCustomerCurrent._coinsTIP += 1;
                        }
                    }

                    _itemClick.ObjCustomerCurrent.CusHappyDone();
                }
            }
            else if (_itemClick.ObjCustomerCurrent.ProductID[i] == idfoodR)
            {
                TopBar.instance.UpdateClockCombo();

                isServe = true;
                GameSetting.Current_Gems++;
                TopBar.instance.updateProgressGem();

                _itemClick.ObjCustomerCurrent.StatusObj.TimeLest.AddTimes(15);

                _itemClick.ObjCustomerCurrent.ServeProductDone(idfoodR);

                if (GameSetting.IDRestaurant == 2)
                {
                    _itemClick.ObjCustomerCurrent.PriceFood += SetPriceSeafood(idfoodR);
                }
                else if (GameSetting.IDRestaurant == 3)
                {
                    _itemClick.ObjCustomerCurrent.PriceFood += SetPriceSteakhouse(idfoodR);
                }

                _itemClick.ObjCustomerCurrent.ProductID.Remove(_itemClick.ObjCustomerCurrent.ProductID[i]);

                _itemClick.ObjCustomerCurrent.PlaySound(false, _itemClick.ObjCustomerCurrent._audioClip[Random.Range(2, 3)]);

                _handFood.RemoveFoodRight();
                idfoodR = -1;
                _handFood.TypeRight = TypeFoodRight.NONE;
                _handFood.HandRight.SetActive(false);

                checkFood2R = checkFood3R = checkFood4R = false;

                isHandRight = false;

                StateIdleAnimation();

                ResetHandRight();

                if (_itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                {
                    // The recursive call passes null as the second target, but this frame still
                    // checks _itemClick2 after the loop exits.
                    ServeCusSeafood(isChair, _itemClick, null);
                    _itemClick.ObjCustomerCurrent.CusHappy();
                    break;
                }
                else
                {
                    if (!_itemClick.ObjCustomerCurrent.isSad && !_itemClick.ObjCustomerCurrent.isAngry)
                    {
                        if (!_itemClick.ObjCustomerCurrent.isPlusHeart)
                        {
                            GameSetting.Current_Heart++;
                            onAddAchievement();
                            TopBar.instance.updateProgressHeart();
                            _itemClick.ObjCustomerCurrent.ShowLikeEffect();
                        }

                        if (_itemClick.ObjCustomerCurrent._coinsTIP == 0)
                        {
                            _itemClick.ObjCustomerCurrent._coinsTIP += 3;
                        }
                    }
                    else
                    {
                        if (_itemClick.ObjCustomerCurrent.isSad && _itemClick.ObjCustomerCurrent._coinsTIP == 0)
                        {
                            _itemClick.ObjCustomerCurrent._coinsTIP += 1;
                        }
                    }
                    _itemClick.ObjCustomerCurrent.CusHappyDone();
                }
            }
            else
            {
                // A product matching neither hand plays clip 6, but only until something has been
                // served, since isServe then stays true.
                if (!isServe)
                {
                    _itemClick.ObjCustomerCurrent.PlaySound(false, _itemClick.ObjCustomerCurrent._audioClip[6]);
                    isServe = false;
                }
            }
        }

        // Food left in either hand after the first customer goes to the second target, if one was
        // passed. That call gets no further target, so serving stops after two customers.
        if (idfoodL != -1 || idfoodR != -1)
        {
            if (_itemClick2 != null)
            {
                ServeCusSeafood(true, _itemClick2, null);
            }
        }
    }
}
