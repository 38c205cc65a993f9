/*
 * Shows one customer's order bubble and lets the player pick that customer. CheckMaxFood1 and
 * CheckMaxFood2 fill one or two plate slots, choosing on GameSetting.IDRestaurant: 2 uses the
 * seafood builder, 3 the steakhouse builder, and any other value the sprite-only SetScaleItem
 * path. The builders either spawn a prefab from Resources under LstFood1 or LstFood2, or set a
 * sprite on LstImgProduct2, reading upgrade levels from GameSetting. Slot 1 pairs _disk1,
 * LstFood1, LstImgProduct2[0] and btnDish1, and slot 2 pairs the second of each. SelectStatus
 * queues the customer on a game singleton for payment.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static CustomerObject;

/// <summary>
/// Expects these inspector links: at least two entries in anim and LstImgProduct2, both disks, both
/// food parents, both dish buttons and a child at index 0 under this transform. The methods index
/// into these with no checks, so a short array or an unassigned link throws when that line runs.
/// </summary>
public class StatusObject : MonoBehaviour
{
    public Canvas ObjCanvas;
    /// <summary>
    /// Customer this bubble belongs to. SelectStatus reads its idClick, _typePos, _typeMovePos,
    /// IsMoving and MoveTarget to decide whether and how to queue it.
    /// </summary>
    public CustomerObject ObjCustomer;
    /// <summary>
    /// Readable from outside, but the private setter means only this class can assign it.
    /// </summary>
    public VVClickEffectPool pool { get; private set; }
    protected int CountProduct;
    /// <summary>
    /// Two sprite images: index 0 sits on the first plate and index 1 on the second. The builders
    /// show them only for drinks, specials and burger-restaurant items. Prefab items hide them
    /// instead. OnSetPosition copies their local positions onto the dish buttons.
    /// </summary>
    public Image[] LstImgProduct2;

    /// <summary>
    /// Plate transforms. Their Image is switched off only while a drink cup is shown. CheckMaxFood
    /// places them as follows: a single order puts _disk1 at x 8, and a pair puts _disk1 at x -45
    /// and _disk2 at x 64. The y value is 5 for seafood, 10 for steakhouse and 0 for burger.
    /// </summary>
    public Transform _disk1, _disk2;
    /// <summary>
    /// Parents for spawned food prefabs, one per slot. DestroyFood clears every child before a new
    /// dish goes in, so after the frame ends each holds at most the dish from the latest build.
    /// </summary>
    public Transform LstFood1, LstFood2;

    /// <summary>
    /// Restarted by ResetBubble together with the bubble's position and visibility.
    /// </summary>
    public HeartTimeLest TimeLest;

    public GameObject clickEffectPrefab;

    /// <summary>
    /// BubbleOrder is switched on by both CheckMaxFood methods and switched off by ResetBubble.
    /// </summary>
    public GameObject BubbleOrder, OrderNum;

    /// <summary>
    /// Played by SelectStatus on every click that is not stopped by the customer moving.
    /// </summary>
    public StatePopupAnimation BubbleEffect;
    public Text txtOrderNum;

    protected int TypeBubble;
    /// <summary>
    /// ResetItem switches off entries 0 and 1 before every order is drawn.
    /// </summary>
    public Animator[] anim;
    public bool isExtraOrder;

    /// <summary>
    /// dish seafood
    /// </summary>
    [SerializeField] public GameObject btnDish1;
    /// <summary>
    /// Second-slot counterpart of btnDish1. OnDeActiveSeafood2 shows it while hiding
    /// LstImgProduct2[1], and OnSetPosition moves it to that image's position.
    /// </summary>
    [SerializeField] public GameObject btnDish2;

    /// <summary>
    /// Returns the bubble to its resting state: local position (0,275,0), order hidden, first child
    /// recentred and the timer restarted. GetChild(0) throws if this transform has no children, so
    /// the bubble needs at least one child.
    /// </summary>
    public void ResetBubble()
    {
        transform.localPosition = new Vector3(0, 275, 0);
        BubbleOrder.SetActive(false);
        transform.GetChild(0).localPosition = Vector3.zero;

        TimeLest.ResetTime();
    }
    /// <summary>
    /// Runs at the start of each CheckMaxFood call. A switched-off Animator stops writing but
    /// leaves the last animated values on the transforms. Both product images are therefore set
    /// back to scale one, and each builder then applies its own scale where it needs one.
    /// </summary>
    public void ResetItem()
    {
        anim[0].enabled = false;
        anim[1].enabled = false;
        LstImgProduct2[0].transform.localScale = Vector3.one;
        LstImgProduct2[1].transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Holds the prefab chosen by CheckInitPrefabFood for the current call. It is cleared at the
    /// start of each build, so an ID or upgrade combination with no match spawns nothing rather
    /// than repeating the previous dish. The steakhouse builder clears it too but keeps its prefab
    /// in a local variable of the same name.
    /// </summary>
    private GameObject ObjFood;
    #region SEFOOD IMPLEMENT

    //update các food theo food order
    private void InitObjFood(GameObject Obj, Transform targer, int _scale)
    {
        // Keeps the child at index 0 of targer and destroys the rest, then adds a fresh copy of
        // Obj. Example: with three children, indices 1 and 2 are destroyed and one copy is added,
        // leaving two children once the frame ends. The loop can count forward because Destroy is
        // deferred and childCount does not shrink mid-loop.
        if (targer.childCount > 1)
        {
            for (int i = 1; i < targer.childCount; i++)
            {
                Destroy(targer.GetChild(i).gameObject);
            }
        }
        // Parenting the copy to targer makes the zero position and unit scale below relative to
        // that parent.
        GameObject instance = Instantiate(Obj, targer);
        instance.transform.localPosition = Vector3.zero;
        instance.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Removes every child of target. Unity's Destroy only marks objects and removes them at the
    /// end of the frame, so childCount stays fixed during the loop and a forward index reaches each
    /// child once.
    /// </summary>
    private void DestroyFood(Transform target)
    {
        for (int i = 0; i < target.childCount; i++)
        {
            Destroy(target.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Seafood builder for one slot. It clears target, restores the slot's plate image and hides
    /// its sprite, then branches on ID. ID 1 shows a drink cup and hides the plate; 8 to 10 show a
    /// special sprite over the plate; 2 to 7 pick a prefab from the GameSetting upgrade levels and
    /// spawn it under target at pos and scale. IDHand selects slot 1 or 2. Any other IDHand skips
    /// the plate and sprite steps, but a prefab ID still spawns.
    /// </summary>
    private void CheckInitPrefabFood(int ID, Transform target, Vector3 pos, float scale, int IDHand)
    {
        // Clearing first stops a dish from an earlier order staying next to the new one. Because
        // destruction is deferred, both still exist until the frame ends.
        DestroyFood(target);
        ObjFood = null;
        // Default slot state: plate visible, sprite hidden. Cases that use a sprite turn it back
        // on, so prefab IDs end with only the plate and the spawned dish showing.
        if (IDHand == 1)
        {
            _disk1.GetComponent<Image>().enabled = true;
            LstImgProduct2[0].gameObject.SetActive(false);
        }
        else if (IDHand == 2)
        {
            _disk2.GetComponent<Image>().enabled = true;
            LstImgProduct2[1].gameObject.SetActive(false);
        }
        switch (ID)
        {
            //drink
            case 1:
                if (IDHand == 1)
                {
                    _disk1.GetComponent<Image>().enabled = false;
                    LstImgProduct2[0].gameObject.SetActive(true);
                    // The folder comes from Coca_Up; for example, Coca_Up 2 loads
                    // "Seafood/Up2/Cup1". SetNativeSize sizes the image to the sprite before it is
                    // placed at (0,30). Scale is not set here, so it keeps what ResetItem left
                    // when entered through CheckMaxFood.
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Seafood/Up" + GameSetting.Coca_Up + "/Cup1");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 30);

                }
                else if (IDHand == 2)
                {
                    _disk2.GetComponent<Image>().enabled = false;
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = Resources.Load<Sprite>("Seafood/Up" + GameSetting.Coca_Up + "/Cup1");
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localPosition = new Vector3(0, 30);
                }
                break;
            //food
            case 2:
                // Uses Fish_Up alone: values 1, 2 and 3 load Fish_Food1_1, Fish_Food1_2 and
                // Fish_Food1_3. Any other value leaves ObjFood null, and nothing is spawned.
                if (GameSetting.Fish_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food1_1") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food1_2") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food1_3") as GameObject;
                }
                break;
            case 3:
                // Nine combinations of Fish_Up and Fish_Vegie_Up, numbered (Fish_Up - 1) * 3 +
                // Fish_Vegie_Up. For example, Fish_Up 2 with Fish_Vegie_Up 3 gives 3 + 3 = 6 and
                // loads Fish_Food2_6. A value outside 1 to 3 in either setting matches nothing.
                if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food2_1") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food2_2") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food2_3") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food2_4") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food2_5") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food2_6") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food2_7") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food2_8") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food2_9") as GameObject;
                }
                break;
            case 4:
                // Twenty-seven combinations. The name is "Fish_Food3" followed by Fish_Up, an
                // underscore, Fish_Vegie_Up and then Fish_Sauce_Up. For example, 2, 1 and 3 load
                // Fish_Food32_13. All three settings must lie in 1 to 3 for a prefab to be chosen.
                if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food31_11") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food31_12") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food31_13") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food31_21") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food31_22") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food31_23") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food31_31") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food31_32") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food31_33") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food32_11") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food32_12") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food32_13") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food32_21") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food32_22") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food32_23") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food32_31") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food32_32") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food32_33") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food33_11") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food33_12") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food33_13") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food33_21") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food33_22") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food33_23") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food33_31") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food33_32") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Fish_Food33_33") as GameObject;
                }
                break;
            //lobster
            case 5:
                // Same pattern as the fish single case, driven by Lobster_Up 1 to 3.
                if (GameSetting.Lobster_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food1_1") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food1_2") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food1_3") as GameObject;
                }
                break;
            case 6:
                // Numbered (Lobster_Up - 1) * 3 + Lobster_Lemon_Up. For example, Lobster_Up 3 with
                // Lobster_Lemon_Up 2 gives 6 + 2 = 8 and loads Lobster_Food2_8.
                if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food2_1") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food2_2") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food2_3") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food2_4") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food2_5") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food2_6") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food2_7") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food2_8") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food2_9") as GameObject;
                }
                break;
            case 7:
                // The name is "Lobster_Food3" followed by Lobster_Up, an underscore,
                // Lobster_Lemon_Up and Lobster_Salad_Up. For example, 1, 3 and 2 load
                // Lobster_Food31_32.
                if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food31_11") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food31_12") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food31_13") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food31_21") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food31_22") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food31_23") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food31_31") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food31_32") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food31_33") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food32_11") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food32_12") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food32_13") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food32_21") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food32_22") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food32_23") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food32_31") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food32_32") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food32_33") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food33_11") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food33_12") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food33_13") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food33_21") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food33_22") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food33_23") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 1)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food33_31") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 2)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food33_32") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 3)
                {
                    ObjFood = Resources.Load("SeafoodFood/Lobster_Food33_33") as GameObject;
                }
                break;
            //special
            case 8:
                // The plate image stays on here because the reset above enabled it. The soup
                // sprite is drawn at 1.2 scale, offset to (3.5,14), in whichever slot IDHand
                // names.
                if (IDHand == 1)
                {

                    LstImgProduct2[0].gameObject.SetActive(true);
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Seafood/Soup");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one * 1.2f;
                    LstImgProduct2[0].transform.localPosition = new Vector3(3.5f, 14, 0);

                }
                else if (IDHand == 2)
                {
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = Resources.Load<Sprite>("Seafood/Soup");
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one * 1.2f;
                    LstImgProduct2[1].transform.localPosition = new Vector3(3.5f, 14, 0);
                }
                break;
            // Unlike the drink case, this case sets the scale back to one itself, so it does not
            // depend on ResetItem having run first.
            case 9:
                if (IDHand == 1)
                {

                    LstImgProduct2[0].gameObject.SetActive(true);
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Seafood/Cheese");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 18.5f, 0);

                }
                else if (IDHand == 2)
                {
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = Resources.Load<Sprite>("Seafood/Cheese");
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one;
                    LstImgProduct2[1].transform.localPosition = new Vector3(0, 18.5f, 0);
                }
                break;
            // Snack sprite, at unit scale and offset (2,15). It is placed the same way in both
            // slots.
            case 10:
                if (IDHand == 1)
                {
                    LstImgProduct2[0].gameObject.SetActive(true);
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Seafood/Snack");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(2, 15f, 0);

                }
                else if (IDHand == 2)
                {

                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = Resources.Load<Sprite>("Seafood/Snack");
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one;
                    LstImgProduct2[1].transform.localPosition = new Vector3(2, 15f, 0);
                }
                break;

        }
        // Only cases 2 to 7 assign ObjFood. Resources.Load returns null for a path with no asset,
        // and the "as GameObject" cast also yields null for an asset of another type. In both
        // situations this step is skipped. The copy is parented to target, so pos and scale are
        // local to it.
        if (ObjFood != null)
        {
            GameObject instance = Instantiate(ObjFood, target);
            instance.transform.localScale = Vector3.one * scale;
            instance.transform.localPosition = pos;
        }
    }
    #endregion
    #region STEAKHOUSE IMPLEMENT
    /// <summary>
    /// Steakhouse builder, with the same slot reset as the seafood one. ID 1 is a drink whose
    /// folder comes from Votka_Up. IDs 2 to 8 load Bittet1 to Bittet7 and IDs 9 to 15 load Duiga1
    /// to Duiga7, with no upgrade lookup. IDs 16 and 17 show sprites.
    /// </summary>
    private void CheckInitPrefabFoodSteakhouse(int ID, Transform target, Vector3 pos, float scale, int IDHand)
    {
        // The prefab chosen here lives in this local, which hides the field of the same name; the
        // next line's "this." clears the field itself.
        GameObject ObjFood = null;
        DestroyFood(target);
        this.ObjFood = null;
        if (IDHand == 1)
        {
            _disk1.GetComponent<Image>().enabled = true;
            LstImgProduct2[0].gameObject.SetActive(false);
        }
        else if (IDHand == 2)
        {
            _disk2.GetComponent<Image>().enabled = true;
            LstImgProduct2[1].gameObject.SetActive(false);
        }
        switch (ID)
        {
            //drink
            case 1:
                if (IDHand == 1)
                {
                    _disk1.GetComponent<Image>().enabled = false;
                    LstImgProduct2[0].gameObject.SetActive(true);
                    // For example, Votka_Up 3 loads "Steakhouse/Up3/cup1". Unlike the seafood
                    // drink, the scale is set to one here and the cup is placed at (1.2,17).
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(1.2f, 17);

                }
                else if (IDHand == 2)
                {
                    _disk2.GetComponent<Image>().enabled = false;
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1");
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one;
                    LstImgProduct2[1].transform.localPosition = new Vector3(1.2f, 17);

                }
                break;
            //steak
            case 2:
                // Number is ID minus 1; for example, ID 5 loads Bittet4.
                ObjFood = Resources.Load("SteakhouseFood/Bittet1") as GameObject;
                break;
            case 3:

                ObjFood = Resources.Load("SteakhouseFood/Bittet2") as GameObject;
                break;
            case 4:

                ObjFood = Resources.Load("SteakhouseFood/Bittet3") as GameObject;
                break;
            case 5:

                ObjFood = Resources.Load("SteakhouseFood/Bittet4") as GameObject;
                break;
            case 6:

                ObjFood = Resources.Load("SteakhouseFood/Bittet5") as GameObject;
                break;
            case 7:

                ObjFood = Resources.Load("SteakhouseFood/Bittet6") as GameObject;
                break;
            case 8:

                ObjFood = Resources.Load("SteakhouseFood/Bittet7") as GameObject;
                break;
            //lamp
            case 9:

                // Number is ID minus 8; for example, ID 12 loads Duiga4.
                ObjFood = Resources.Load("SteakhouseFood/Duiga1") as GameObject;
                break;
            case 10:

                ObjFood = Resources.Load("SteakhouseFood/Duiga2") as GameObject;
                break;
            case 11:

                ObjFood = Resources.Load("SteakhouseFood/Duiga3") as GameObject;
                break;
            case 12:

                ObjFood = Resources.Load("SteakhouseFood/Duiga4") as GameObject;
                break;
            case 13:

                ObjFood = Resources.Load("SteakhouseFood/Duiga5") as GameObject;
                break;
            case 14:

                ObjFood = Resources.Load("SteakhouseFood/Duiga6") as GameObject;
                break;
            case 15:

                ObjFood = Resources.Load("SteakhouseFood/Duiga7") as GameObject;
                break;
            //special
            case 16:
                if (IDHand == 1)
                {
                    LstImgProduct2[0].gameObject.SetActive(true);
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Steakhouse/Soup");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one * 1.2f;
                    // The soup sprite sits at (1,15) in slot 1 but at (0,15) in slot 2; both slots
                    // use 1.2 scale.
                    LstImgProduct2[0].transform.localPosition = new Vector3(1, 15, 0);

                }
                else if (IDHand == 2)
                {
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = Resources.Load<Sprite>("Steakhouse/Soup");
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one * 1.2f;
                    LstImgProduct2[1].transform.localPosition = new Vector3(0, 15, 0);
                }
                break;
            case 17:
                if (IDHand == 1)
                {

                    LstImgProduct2[0].gameObject.SetActive(true);
                    // Drawn at 1.3 scale, 21 units up, with the same placement in both slots.
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Steakhouse/kem");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one * 1.3f;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 21, 0);

                }
                else if (IDHand == 2)
                {
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = Resources.Load<Sprite>("Steakhouse/kem");
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one * 1.3f;
                    LstImgProduct2[1].transform.localPosition = new Vector3(0, 21, 0);
                }
                break;
        }
        // Same spawn step as the seafood builder, reading the local prefab.
        if (ObjFood != null)
        {
            GameObject instance = Instantiate(ObjFood, target);
            instance.transform.localScale = Vector3.one * scale;
            instance.transform.localPosition = pos;
        }
    }
    #endregion
    #region FenvetraGame Burger
    /// <summary>
    /// Draws a single-item order in slot 1. It resets the animators, shows the bubble and hides
    /// _disk2, then branches on restaurant. For seafood and steakhouse, each listed ID hides
    /// LstImgProduct2[0], shows btnDish1 and calls the builder with a per-ID offset and scale. An
    /// idfood outside the listed cases gets only the reset and the disk move. Any other restaurant
    /// goes to SetScaleItem with idfood - 1, turning the 1-based ID into its 0-based one.
    /// </summary>
    public void CheckMaxFood1(int idfood)
    {
        this.ResetItem();
        BubbleOrder.SetActive(true);
        _disk2.gameObject.SetActive(false);
        if (GameSetting.IDRestaurant == 2)
        {
            // Seafood placement table. Examples: idfood 2 uses offset (-8,0,0) at scale 1.0, and
            // idfood 7 uses (0,1,0) at 1.3. Only prefab IDs read pos and scale; for drink and
            // special IDs the builder ignores them.
            _disk1.transform.localPosition = new Vector3(8, 5f, 0);
            switch (idfood)
            {
                case 1:
                    // Runs before the builder, so the builder has the last word on the sprite: it
                    // shows LstImgProduct2[0] again only for drink and special IDs. btnDish1 stays
                    // shown either way.
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 2:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(-8, 0f, 0f), 1.0f, 1);
                    break;
                case 3:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(-5f, 0f, 0f), 0.9f, 1);
                    break;
                case 4:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(-5f, 0f, 0f), 0.9f, 1);
                    break;
                case 5:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(0, 4, 0), 0.9f, 1);
                    break;
                case 6:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(-6, 0f, 0f), 1.0f, 1);
                    break;
                case 7:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(0f, 1, 0f), 1.3f, 1);
                    break;
                case 8:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 9:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 10:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
            }
        }
        else if (GameSetting.IDRestaurant == 3)
        {
            // Steakhouse placement: every ID uses the origin. Most steak and lamb IDs are scaled
            // 1.5, IDs 11, 13 and 14 use 1.2 and ID 15 uses 1.1. The 0.9 given to drink and
            // special IDs is not read, since those draw sprites.
            _disk1.transform.localPosition = new Vector3(8, 10, 0);
            switch (idfood)
            {
                case 1:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 2:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, new Vector3(0, 0, 0), 1.5f, 1);
                    break;
                case 3:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 4:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 5:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 6:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 7:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 8:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 9:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 10:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 11:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 12:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 13:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 14:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 15:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.1f, 1);
                    break;
                case 16:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 17:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
            }
        }
        else
        {
            // TypeOrder 1 makes SetScaleItem ignore isLeft and use slot 1. For example, idfood 2
            // becomes ID 1 and draws the coffee cup with _disk1 at x 8.
            this.SetScaleItem(idfood - 1, false, 1);
        }

    }

    #endregion
    #region FenvetraGame Burger
    /// <summary>
    /// Draws a two-item order. Both disks are shown, with _disk1 on the left at x -45 and _disk2 on
    /// the right at x 64. idFood1 goes to slot 1 and LstFood1, and idFood2 goes to slot 2 and
    /// LstFood2, using the same per-ID offsets and scales as a single order. The two slot switches
    /// are independent, so one ID can match while the other does nothing.
    /// </summary>
    public void CheckMaxFood2(int idFood1, int idFood2)
    {
        this.ResetItem();
        BubbleOrder.SetActive(true);
        _disk1.gameObject.SetActive(true);
        _disk2.gameObject.SetActive(true);
        if (GameSetting.IDRestaurant == 2)
        {
            _disk1.transform.localPosition = new Vector3(-45, 5, 0);
            _disk2.transform.localPosition = new Vector3(64, 5, 0);
            switch (idFood1)
            {
                case 1:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 2:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(-8, 0f, 0f), 1.0f, 1);
                    break;
                case 3:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(-5f, 0f, 0f), 0.9f, 1);
                    break;
                case 4:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(-5f, 0f, 0f), 0.9f, 1);
                    break;
                case 5:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(0, 4, 0), 0.9f, 1);
                    break;
                case 6:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(-6, 0f, 0f), 1.0f, 1);
                    break;
                case 7:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(0f, 1, 0f), 1.3f, 1);
                    break;
                case 8:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 9:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 10:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
            }
            // The second slot uses OnDeActiveSeafood2 and IDHand 2, so its changes land on _disk2,
            // LstImgProduct2[1] and btnDish2.
            switch (idFood2)
            {
                case 1:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 2:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(-8, 0f, 0f), 1.0f, 2);
                    break;
                case 3:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(-5f, 0f, 0f), 0.9f, 2);
                    break;
                case 4:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(-5f, 0f, 0f), 0.9f, 2);
                    break;
                case 5:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(0, 4, 0), 0.9f, 2);
                    break;
                case 6:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(-6, 0f, 0f), 1.0f, 2);
                    break;
                case 7:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(0f, 1, 0f), 1.3f, 2);
                    break;
                case 8:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 9:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 10:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
            }
        }
        else if (GameSetting.IDRestaurant == 3)
        {
            // Same layout as seafood, but with both disks 10 units up instead of 5.
            _disk1.transform.localPosition = new Vector3(-45, 10, 0);
            _disk2.transform.localPosition = new Vector3(64, 10, 0);
            switch (idFood1)
            {
                case 1:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 2:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 3:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 4:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 5:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 6:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 7:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 8:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 9:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 10:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 11:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 12:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 13:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 14:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 15:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.1f, 1);
                    break;
                case 16:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 17:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
            }
            // Mirror of the first steakhouse switch, for slot 2.
            switch (idFood2)
            {
                case 1:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 2:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 3:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 4:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 5:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 6:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 7:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 8:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 9:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 10:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 11:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.2f, 2);
                    break;
                case 12:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 13:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.2f, 2);
                    break;
                case 14:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.2f, 2);
                    break;
                case 15:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.1f, 2);
                    break;
                case 16:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 17:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
            }
        }
        else
        {
            // Burger pair: idFood2 is drawn on the right (isLeft false uses LstImgProduct2[1] and
            // _disk2), then idFood1 on the left. Each call ends with OnSetPosition, so after the
            // second call both buttons match both images.
            this.SetScaleItem(idFood2 - 1, false, 2);

            this.SetScaleItem(idFood1 - 1, true, 2);
        }
    }

    /// <summary>
    /// These three are cached from ObjCustomer by SelectStatus on every click, before the moving
    /// check.
    /// </summary>
    private int index;
    /// <summary>
    /// TypePos is queued for restaurant 1, and _typeMovePos for restaurants 2 and 3.
    /// </summary>
    private TypePosChar TypePos;
    private TypeMovePos _typeMovePos;
    /// <summary>
    /// Places burger-restaurant sprites; ID is 0-based. With TypeOrder 2, isLeft picks slot 1 with
    /// _disk1 at x -45, otherwise slot 2 with _disk2 at x 64. TypeOrder 1 hides _disk2 and uses
    /// slot 1 with _disk1 at x 8. Disk y is 0 in every case. The sprite folder comes from the
    /// upgrade setting for that item. IDs with no case leave the sprite and disk unchanged, and any
    /// TypeOrder other than 1 or 2 changes nothing.
    /// </summary>
    private void SetScaleItem(int ID, bool isLeft, int TypeOrder)
    {

        if (TypeOrder == 2)
        {
            if (!isLeft)
            {
                switch (ID)
                {
                    case 0:
                        // For example, Bun_Burger_Up 3 loads "Burger/Up3/hbg2", drawn at 0.4 scale
                        // and 22 units up on the right plate.
                        LstImgProduct2[1].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg2");
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 22f, 0);
                        _disk2.transform.localPosition = new Vector3(64, 0, 0);
                        OnSetPosition();
                        break;
                    case 1:
                        // The cup folder follows Coffee_Up instead of the bun setting; for
                        // example, Coffee_Up 2 loads "Burger/Up2/cup1" at 1.5 scale.
                        LstImgProduct2[1].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Coffee_Up + "/cup1");
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = Vector3.one * 1.5f;
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 15);
                        _disk2.transform.localPosition = new Vector3(64, 0, 0);
                        OnSetPosition();
                        break;
                    case 2:
                        LstImgProduct2[1].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg4");
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 22f, 0);
                        _disk2.transform.localPosition = new Vector3(64, 0, 0);
                        OnSetPosition();
                        break;
                    case 3:
                        LstImgProduct2[1].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg3");
                        LstImgProduct2[1].SetNativeSize();
                        // In a pair this item is scaled 0.37, while the single-order branch draws
                        // it at 0.4.
                        LstImgProduct2[1].transform.localScale = new Vector3(0.37f, 0.37f, 0.37f);
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 22f, 0);
                        _disk2.transform.localPosition = new Vector3(64, 0, 0);
                        OnSetPosition();
                        break;
                    case 4:
                        LstImgProduct2[1].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg5");
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 26.3f, 0);
                        _disk2.transform.localPosition = new Vector3(64, 0, 0);
                        OnSetPosition();
                        break;
                    case 5:
                        // Hotdog items read Bun_Hotdog_Up and are drawn at unit scale, 15 units
                        // up.
                        LstImgProduct2[1].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd2");
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = Vector3.one;
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 15f, 0);
                        _disk2.transform.localPosition = new Vector3(64, 0, 0);
                        OnSetPosition();
                        break;
                    case 6:
                        LstImgProduct2[1].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd3");
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = Vector3.one;
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 15f, 0);
                        _disk2.transform.localPosition = new Vector3(64, 0, 0);
                        OnSetPosition();
                        break;
                    case 8:
                        // Fries are shifted 2.5 units left and drawn 20 units up, in every branch.
                        LstImgProduct2[1].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Fried_Up + "/potato");
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = Vector3.one;
                        LstImgProduct2[1].transform.localPosition = new Vector3(-2.5f, 20f, 0);
                        _disk2.transform.localPosition = new Vector3(64, 0, 0);
                        OnSetPosition();
                        break;
                    case 9:
                        LstImgProduct2[1].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Cupcake_Up + "/muffin");
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = Vector3.one * 0.5f;
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 22f, 0);
                        _disk2.transform.localPosition = new Vector3(64, 0, 0);
                        OnSetPosition();
                        break;
                    case 10:
                        LstImgProduct2[1].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Snack_Up + "/snack");
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = Vector3.one;
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 22f, 0);
                        _disk2.transform.localPosition = new Vector3(64, 0, 0);
                        OnSetPosition();
                        break;
                }
            }
            else
            {
                switch (ID)
                {
                    case 0:
                        // Left slot mirror of the right-slot switch, writing LstImgProduct2[0] and
                        // moving _disk1 to x -45.
                        LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg2");
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f, 0);
                        _disk1.transform.localPosition = new Vector3(-45, 0, 0);
                        OnSetPosition();
                        break;
                    case 1:
                        LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Coffee_Up + "/cup1");
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = Vector3.one * 1.5f;
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 15);
                        _disk1.transform.localPosition = new Vector3(-45, 0, 0);
                        OnSetPosition();

                        break;
                    case 2:
                        LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg4");
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f, 0);
                        _disk1.transform.localPosition = new Vector3(-45, 0, 0);
                        OnSetPosition();

                        break;
                    case 3:
                        LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg3");
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = new Vector3(0.37f, 0.37f, 0.37f);
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f, 0);
                        _disk1.transform.localPosition = new Vector3(-45, 0, 0);
                        OnSetPosition();

                        break;
                    case 4:
                        LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg5");
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 26.3f, 0);
                        _disk1.transform.localPosition = new Vector3(-45, 0, 0);
                        OnSetPosition();

                        break;
                    case 5:
                        LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd2");
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = Vector3.one;
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 15f, 0);
                        _disk1.transform.localPosition = new Vector3(-45, 0, 0);
                        OnSetPosition();

                        break;
                    case 6:
                        LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd3");
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = Vector3.one;
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 15f, 0);
                        _disk1.transform.localPosition = new Vector3(-45, 0, 0);
                        OnSetPosition();

                        break;
                    case 8:
                        LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Fried_Up + "/potato");
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = Vector3.one;
                        LstImgProduct2[0].transform.localPosition = new Vector3(-2.5f, 20f, 0);
                        _disk1.transform.localPosition = new Vector3(-45, 0, 0);
                        OnSetPosition();
                        break;
                    case 9:
                        LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Cupcake_Up + "/muffin");
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f, 0);
                        _disk1.transform.localPosition = new Vector3(-45, 0, 0);
                        OnSetPosition();
                        break;
                    case 10:
                        LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Snack_Up + "/snack");
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = Vector3.one;
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f, 0);
                        _disk1.transform.localPosition = new Vector3(-45, 0, 0);
                        OnSetPosition();
                        break;
                }
            }

        }
        else if (TypeOrder == 1)
        {
            // Hides the second plate here as well, so a single order shows one plate whichever
            // caller reaches this branch.
            _disk2.gameObject.SetActive(false);
            switch (ID)
            {
                case 0:
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg2");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f, 0);
                    _disk1.transform.localPosition = new Vector3(8, 0, 0);
                    OnSetPosition();
                    break;
                case 1:
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Coffee_Up + "/cup1");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one * 1.5f;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 15);
                    _disk1.transform.localPosition = new Vector3(8, 0, 0);
                    OnSetPosition();
                    break;
                case 2:
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg4");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f, 0);
                    _disk1.transform.localPosition = new Vector3(8, 0, 0);
                    OnSetPosition();
                    break;
                case 3:
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg3");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f, 0);
                    _disk1.transform.localPosition = new Vector3(8, 0, 0);
                    OnSetPosition();
                    break;
                case 4:
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg5");
                    LstImgProduct2[0].SetNativeSize();
                    // In a single order this item is scaled 0.38, while both pair branches use
                    // 0.4.
                    LstImgProduct2[0].transform.localScale = new Vector3(0.38f, 0.38f, 0.38f);
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 26.3f, 0);
                    _disk1.transform.localPosition = new Vector3(8, 0, 0);
                    OnSetPosition();
                    break;
                case 5:
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd2");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 15f, 0);
                    _disk1.transform.localPosition = new Vector3(8, 0, 0);
                    OnSetPosition();
                    break;
                case 6:
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd3");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 15f, 0);
                    _disk1.transform.localPosition = new Vector3(8, 0, 0);
                    OnSetPosition();
                    break;
                case 8:
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Fried_Up + "/potato");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(-2.5f, 20f, 0);
                    _disk1.transform.localPosition = new Vector3(8, 0, 0);
                    OnSetPosition();
                    break;
                case 9:
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Cupcake_Up + "/muffin");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f, 0);
                    _disk1.transform.localPosition = new Vector3(8, 0, 0);
                    OnSetPosition();
                    break;
                case 10:
                    LstImgProduct2[0].sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Snack_Up + "/snack");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f, 0);
                    _disk1.transform.localPosition = new Vector3(8, 0, 0);
                    OnSetPosition();
                    break;
            }
        }
    }

    #endregion
    /// <summary>
    /// Click handler for the bubble. It plays the click sound, caches the customer's data and drops
    /// the click if the customer is moving. Otherwise it plays the bubble effect and, for
    /// restaurant 1 or for 2 and 3, adds the customer to that manager's payment queue. The first
    /// customer queued is sent to PAYMENT at once, and later ones are only appended.
    /// </summary>
    public void SelectStatus()
    {
        AudioManage.instance.PlayButtonClick();
        // Read before the moving check, so these fields refresh even when the click is dropped.
        index = ObjCustomer.idClick;
        TypePos = ObjCustomer._typePos;
        _typeMovePos = ObjCustomer._typeMovePos;

        // A moving customer ignores the click completely, including the bubble effect.
        if (ObjCustomer.IsMoving)
        {
            return;
        }

        // Plays for any restaurant ID, including values the switch below has no case for.
        BubbleEffect.BubbleEffect();
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                // Restaurant 1 keeps its queue in GameSetting's static lists and its selection
                // flag on GamePlay. A customer that is already selected blocks further queuing.
                if (Singleton<GamePlay>.Instance.IsSelectedCustomer || ObjCustomer.IsMoving)
                {
                    return;
                }
                // Only customers whose MoveTarget is GOTOBAR or TAKEACHAIR are queued; others get
                // the effect only.
                if (ObjCustomer.MoveTarget == Target.GOTOBAR || ObjCustomer.MoveTarget == Target.TAKEACHAIR)
                {
                    // ListId and ListTypePos are appended together, so entry i of one matches
                    // entry i of the other. Only an empty queue triggers MoveCharacter here; a
                    // non-empty one just grows.
                    if (GameSetting.ListId.Count == 0)
                    {
                        GameSetting.ListId.Add(index);
                        GameSetting.ListTypePos.Add(TypePos);
                        Singleton<GamePlay>.Instance.MoveCharacter(index, Target.PAYMENT);
                    }
                    else if (GameSetting.ListId.Count != 0)
                    {
                        GameSetting.ListId.Add(index);
                        GameSetting.ListTypePos.Add(TypePos);
                    }
                    // Overwritten on every queued click, so it holds the most recently selected
                    // customer's position type, not the head of the queue.
                    Singleton<GamePlay>.Instance.TypePos = TypePos;
                }

                break;
            case 2:
            case 3:
                // Restaurants 2 and 3 share the GameManage singleton's queue. They store
                // _typeMovePos where restaurant 1 stores TypePos.
                if (Singleton<GameManage>.Instance.IsSelectedCustomer || ObjCustomer.IsMoving)
                {
                    return;
                }
                if (ObjCustomer.MoveTarget == Target.GOTOBAR || ObjCustomer.MoveTarget == Target.TAKEACHAIR)
                {
                    if (Singleton<GameManage>.Instance.ListId.Count == 0)
                    {
                        Singleton<GameManage>.Instance.ListId.Add(index);
                        Singleton<GameManage>.Instance.ListTypePos.Add(_typeMovePos);
                        Singleton<GameManage>.Instance.MoveCharacter(index, Target.PAYMENT);
                    }
                    else if (Singleton<GameManage>.Instance.ListId.Count != 0)
                    {
                        Singleton<GameManage>.Instance.ListId.Add(index);
                        Singleton<GameManage>.Instance.ListTypePos.Add(_typeMovePos);
                    }

                    // As with restaurant 1, this is the latest selection, not the head of the
                    // queue.
                    Singleton<GameManage>.Instance.TypePos = _typeMovePos;
                }
                break;
        }
    }

    /// <summary>
    /// position dish seafood
    /// </summary>
    private void OnSetPosition()
    {
        // Moves the tap targets onto the drawn items. Both buttons are updated on every call, even
        // when only one slot changed. On a single order, btnDish2 follows wherever
        // LstImgProduct2[1] was last placed.
        btnDish1.transform.localPosition = LstImgProduct2[0].transform.localPosition;
        btnDish2.transform.localPosition =   LstImgProduct2[1].transform.localPosition;
    }
    /// <summary>
    /// Hides both the sprite and the button of slot 1. OnDeActiveSeafood1, by contrast, keeps the
    /// button shown.
    /// </summary>
    private void OnDeActiveDish1()
    {
        LstImgProduct2[0].gameObject.SetActive(false);
        btnDish1.gameObject.SetActive(false);
    }    
    /// <summary>
    /// Hides the slot 1 sprite but shows its button. Each seafood and steakhouse build for slot 1
    /// calls it first, so the button is on even when a prefab replaces the sprite.
    /// </summary>
    private void OnDeActiveSeafood1()
    {
        LstImgProduct2[0].gameObject.SetActive(false);
        btnDish1.gameObject.SetActive(true);
    }
    /// <summary>
    /// Slot 2 version of OnDeActiveSeafood1, called before each seafood or steakhouse build on the
    /// second plate.
    /// </summary>
    private void OnDeActiveSeafood2()
    {
        LstImgProduct2[1].gameObject.SetActive(false);
        btnDish2.gameObject.SetActive(true);
    }
    /// <summary>
    /// Hides both the sprite and the button of slot 2.
    /// </summary>
    private void OnDeactiveDish2()
    {
        LstImgProduct2[1].gameObject.SetActive(false);
        btnDish2.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows both the sprite and the button of slot 1, without changing the sprite or its position.
    /// </summary>
    private void OnSetActiveDish1()
    {
        LstImgProduct2[0].gameObject.SetActive(true);
        btnDish1.gameObject.SetActive(true);
    }
    /// <summary>
    /// Shows both the sprite and the button of slot 2, leaving the sprite's image and placement as
    /// they were.
    /// </summary>
    private void OnSetAciveDish2()
    {
        LstImgProduct2[1].gameObject.SetActive(true);
        btnDish2.gameObject.SetActive(true);
    }
}
