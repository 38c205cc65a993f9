/*
 * Controls what a pair of on-screen hands hold in a food-serving game. Each side has a hand
 * object, an optional dish, one UI Image for foods drawn as a single sprite, and a container
 * Transform for foods built from instantiated prefabs. The Init methods reset one side, then use a
 * numeric food ID and upgrade levels read from GameSetting to either load a sprite from Resources
 * into the Image or instantiate one prefab under the container. The SH variants in the SteakHouse
 * region follow the same pattern with their own ID table, and they place the prefab through the
 * shared pos and _scaleFood fields. The ChangeHand methods move the right side's food type to the
 * left and hide the right hand, and the Remove methods empty one side and set its type back to
 * NONE. None of the Init methods here touch TypeLeft or TypeRight, so those fields change only
 * through ChangeHand, ChangeHandSeafood, the Remove methods or outside code.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every public reference below is read without a null check, so each one a method uses must be
/// assigned, in the Inspector or by other code, before that method runs. The left and right members
/// form two parallel sets that the paired methods treat the same way.
/// </summary>
public class ControlHandFood : MonoBehaviour
{
    /// <summary>
    /// Its OnPlayEffect runs from ChangeHandLeft and InitFoodLeft only. ChangeHand,
    /// ChangeHandSeafood and InitFoodLeftSH show the left hand without playing it.
    /// </summary>
    public HandEffect _handEffectLeft;
    /// <summary>
    /// Right-side counterpart, played by ChangeHandRight and InitFoodRight but not by
    /// InitFoodRightSH.
    /// </summary>
    public HandEffect _handEffectRight;
    /// <summary>
    /// Every left-side Init and change method activates this object, and nothing in this class
    /// deactivates it. In restaurant 1, RemoveFoodLeft destroys its child at index 1.
    /// </summary>
    public GameObject HandLeft;
    /// <summary>
    /// Deactivated by ChangeHand and ChangeHandSeafood once the right side's food type has moved
    /// left, and activated again by each right-side Init or ChangeHandRight call.
    /// </summary>
    public GameObject HandRight;
    /// <summary>
    /// Set from the OpenDish argument on each left-side Init and ChangeHandLeft call, except
    /// SteakHouse ID 1, which switches it off afterwards whatever OpenDish was.
    /// </summary>
    public GameObject DishLeft;
    public GameObject DishRight;

    /// <summary>
    /// Parent for instantiated food prefabs. Every child of it is treated as held food, so each
    /// Init call destroys all of them before adding at most one new prefab.
    /// </summary>
    public Transform LstFoodLeft;
    public Transform LstFoodRight;

    /// <summary>
    /// Used for foods drawn as one sprite. Init hides it first and only the sprite cases show it
    /// again, so a single Init call leaves either this Image or a new prefab under LstFoodLeft
    /// showing, not both.
    /// </summary>
    public Image FoodLeft;
    public Image FoodRight;

    public bool isLeft = false;
    public bool isRight = false;

    /// <summary>
    /// Holds the food type of the left side. ChangeHand and ChangeHandSeafood fill it from
    /// TypeRight, and RemoveFoodLeft resets it to NONE.
    /// </summary>
    public TypeFoodLeft TypeLeft = TypeFoodLeft.NONE;
    public TypeFoodRight TypeRight = TypeFoodRight.NONE;

    /// <summary>
    /// Moves the right side's food to the left by copying the right Image's state onto the left
    /// Image and then hiding the right hand. Only the Image and the type move: prefabs under
    /// LstFoodRight are not recreated under LstFoodLeft, and DishLeft and the left hand effect stay
    /// as they are.
    /// </summary>
    public void ChangeHand()//dua thuc an tu phai sang trai
    {
        // A cast between two enum types converts by the underlying number, not by member name. The
        // transfer therefore holds only while each TypeFoodRight member has the same number as its
        // matching TypeFoodLeft member, and TypeFoodRight.NONE becomes whatever TypeFoodLeft
        // member shares its value.
        TypeLeft = (TypeFoodLeft)TypeRight;

        HandLeft.SetActive(true);


        // Copies the right Image's own active flag, so a right side with no sprite food leaves the
        // left Image hidden too, even while the right hand itself is active.
        FoodLeft.gameObject.SetActive(FoodRight.gameObject.activeSelf);
        FoodLeft.sprite = FoodRight.sprite;
        // SetNativeSize resizes the Image's RectTransform to the new sprite's native size. It has
        // to come before the scale and position copies, because those are applied on top of that
        // size to match how the right Image looked.
        FoodLeft.SetNativeSize();
        FoodLeft.transform.localScale = FoodRight.transform.localScale;
        // Position and scale are copied as local values, so they reproduce the right-hand look
        // only if FoodLeft and FoodRight sit under parents laid out the same way.
        FoodLeft.transform.localPosition = FoodRight.transform.localPosition;


        // The right hand is hidden after its values are copied. FoodRight itself keeps its sprite
        // and active flag until InitFoodRight or InitFoodRightSH next resets them.
        HandRight.SetActive(false);

        // Clearing TypeRight after the cast leaves the food type recorded on the left side only.
        TypeRight = TypeFoodRight.NONE;
    }
    /// <summary>
    /// Same type transfer and hand swap as ChangeHand, but it copies nothing from FoodRight to
    /// FoodLeft, so the left hand shows whatever its Image and LstFoodLeft already held.
    /// </summary>
    public void ChangeHandSeafood()//dua thuc an tu phai sang trai
    {
        TypeLeft = (TypeFoodLeft)TypeRight;

        HandLeft.SetActive(true);
        HandRight.SetActive(false);

        TypeRight = TypeFoodRight.NONE;
    }

    /// <summary>
    /// Puts a caller-supplied sprite into the left hand. It shows the dish as requested, plays the
    /// left hand effect, activates the hand and Image, then sizes and places the Image. Unlike
    /// InitFoodLeft it neither clears LstFoodLeft nor sets TypeLeft.
    /// </summary>
    public void ChangeHandLeft(Sprite Sprimg, Vector3 scale, Vector3 pos, bool OpenDish)
    {
        DishLeft.SetActive(OpenDish);
        _handEffectLeft.OnPlayEffect();
        HandLeft.SetActive(true);
        FoodLeft.gameObject.SetActive(true);
        FoodLeft.sprite = Sprimg;
        // Resetting to native size before applying the caller's scale makes that scale relative to
        // the sprite's own size rather than to the size the previous sprite left behind.
        FoodLeft.SetNativeSize();
        FoodLeft.transform.localScale = scale;
        FoodLeft.transform.localPosition = pos;
    }

    /// <summary>
    /// Right-hand twin of ChangeHandLeft with the same order of steps, acting on DishRight,
    /// _handEffectRight, HandRight and FoodRight.
    /// </summary>
    public void ChangeHandRight(Sprite Sprimg, Vector3 scale, Vector3 pos, bool OpenDish)
    {
        DishRight.SetActive(OpenDish);
        _handEffectRight.OnPlayEffect();
        HandRight.SetActive(true);
        FoodRight.gameObject.SetActive(true);
        FoodRight.sprite = Sprimg;
        FoodRight.SetNativeSize();
        FoodRight.transform.localScale = scale;
        FoodRight.transform.localPosition = pos;

    }
    /// <summary>
    /// Rebuilds the left hand's contents from a Seafood food ID. It plays the effect, shows the
    /// hand and dish, empties LstFoodLeft and hides FoodLeft, then the switch chooses either a
    /// sprite for FoodLeft or a prefab to instantiate. IDs 2 to 7 read upgrade levels from
    /// GameSetting at call time, so the same ID can produce different prefabs after those settings
    /// change. An ID outside 1 to 10 leaves the hand and dish showing with nothing in them.
    /// </summary>
    public void InitFoodLeft(int ID, bool OpenDish)
    {
        _handEffectLeft.OnPlayEffect();
        HandLeft.SetActive(true);
        // The dish follows OpenDish even for IDs that end up showing no food.
        DishLeft.SetActive(OpenDish);

        // Destroy only marks each child; Unity removes it after the current frame's update.
        // childCount therefore stays the same during this loop, and indexing from 0 reaches every
        // child. The old children remain, next to any prefab added below, until that point.
        for (int i = 0; i < LstFoodLeft.childCount; i++)
        {
            Destroy(LstFoodLeft.GetChild(i).gameObject);
        }
        // Hidden up front so that the prefab cases, which never touch FoodLeft, do not leave a
        // sprite from a previous food visible.
        FoodLeft.gameObject.SetActive(false);

        // Stays null for the sprite cases, for unknown IDs and for upgrade combinations that no
        // branch matches. The null check after the switch then skips instantiation.
        GameObject Prefeb = null;

        switch (ID)
        {
            // The sprite path is built from the Coca_Up level, so a level of 2 loads
            // 'Seafood/Up2/cup1'. This case and cases 8 to 10 set position and scale explicitly
            // because FoodLeft may still carry values from the previous food or from ChangeHand.
            case 1://Coca_Up

                FoodLeft.gameObject.SetActive(true);
                FoodLeft.sprite = Resources.Load<Sprite>("Seafood/Up" + GameSetting.Coca_Up + "/cup1");
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localPosition = new Vector3(0f, 17f, 0f);
                FoodLeft.transform.localScale = Vector3.one;

                break;

            case 2://Fish_1

                // A Fish_Up of 1, 2 or 3 picks Fish_Food1_1 to Fish_Food1_3. Any other value
                // matches no branch, and the hand stays empty.
                if (GameSetting.Fish_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food1_1") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food1_2") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food1_3") as GameObject;
                }

                break;
            case 3://Fish_2

                // Both levels must be 1 to 3. The suffix is (Fish_Up - 1) * 3 + Fish_Vegie_Up, so
                // Fish_Up 3 with Fish_Vegie_Up 2 gives 2 * 3 + 2 = 8 and loads Fish_Food2_8.
                if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_1") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_2") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_3") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_4") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_5") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_6") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_7") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_8") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_9") as GameObject;
                }

                break;
            case 4://Fish_3

                // The 27 names follow 'Fish_Food3' + Fish_Up + '_' + Fish_Vegie_Up +
                // Fish_Sauce_Up, so levels 1, 3 and 2 load Fish_Food31_32. If any of the three
                // levels is outside 1 to 3, no branch matches and Prefeb stays null.
                if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_11") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_12") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_13") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_21") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_22") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_23") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_31") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_32") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_33") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_11") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_12") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_13") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_21") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_22") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_23") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_31") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_32") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_33") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_11") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_12") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_13") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_21") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_22") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_23") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_31") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_32") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_33") as GameObject;
                }

                break;

            case 5://Lobster_1
                // Same three-way choice as Fish_1, keyed on Lobster_Up alone.
                if (GameSetting.Lobster_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food1_1") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food1_2") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food1_3") as GameObject;
                }

                break;
            case 6://Lobster_2

                // Uses the same numbering as Fish_2: (Lobster_Up - 1) * 3 + Lobster_Lemon_Up.
                // Lobster_Up 2 with Lobster_Lemon_Up 1 gives 3 + 1 = 4 and loads Lobster_Food2_4.
                if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_1") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_2") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_3") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_4") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_5") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_6") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_7") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_8") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_9") as GameObject;
                }

                break;
            case 7://Lobster_3

                // Built like Fish_3 from three levels, here Lobster_Up, Lobster_Lemon_Up and
                // Lobster_Salad_Up. Levels 3, 2 and 1 load Lobster_Food33_21.
                if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_11") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_12") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_13") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_21") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_22") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_23") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_31") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_32") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_33") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_11") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_12") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_13") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_21") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_22") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_23") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_31") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_32") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_33") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_11") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_12") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_13") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_21") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_22") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_23") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_31") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_32") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_33") as GameObject;
                }

                break;
            // Cases 8 to 10 use sprites that depend on no upgrade level. The 0.7 scale and the
            // small negative y offsets are applied after SetNativeSize, so they act on the
            // sprite's native size.
            case 8://Soup
                FoodLeft.gameObject.SetActive(true);
                FoodLeft.sprite = Resources.Load<Sprite>("Seafood/Soup");
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                FoodLeft.transform.localPosition = new Vector3(0f, -8f, 0f);

                break;
            case 9://Cheese
                FoodLeft.gameObject.SetActive(true);
                FoodLeft.sprite = Resources.Load<Sprite>("Seafood/Cheese");
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                FoodLeft.transform.localPosition = new Vector3(0f, -1f, 0f);

                break;
            case 10://Snack
                FoodLeft.gameObject.SetActive(true);
                FoodLeft.sprite = Resources.Load<Sprite>("Seafood/Snack");
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = Vector3.one;
                FoodLeft.transform.localPosition = new Vector3(0f, -3f, 0f);

                break;
        }

        // Resources.Load returns null when no asset exists at the path, and the as-cast yields
        // null when the asset is not a GameObject. A missing prefab therefore also ends here with
        // nothing instantiated.
        if (Prefeb != null)
        {
            // This Instantiate overload treats the position argument as world space, so the copy
            // is first placed at the world origin under LstFoodLeft with identity world rotation.
            // The next line moves it to the container's own origin.
            GameObject _temp = Instantiate(Prefeb, Vector3.zero, Quaternion.identity, LstFoodLeft);
            _temp.transform.localPosition = Vector3.zero;
        }
    }
    /// <summary>
    /// Mirror of InitFoodLeft for the right hand, using the same ID table, resource paths, sizes
    /// and offsets, with FoodRight and LstFoodRight in place of their left-side counterparts. A
    /// change to one of the two tables has to be repeated in the other to keep the hands matching.
    /// </summary>
    public void InitFoodRight(int ID, bool OpenDish)
    {
        _handEffectRight.OnPlayEffect();
        // HandRight is already a GameObject, so .gameObject returns the same object, and this
        // behaves like HandLeft.SetActive(true) in InitFoodLeft.
        HandRight.gameObject.SetActive(true);
        DishRight.SetActive(OpenDish);
        // Because Destroy waits until the end of the frame, a caller that counts LstFoodRight
        // children in the same frame still sees the old ones.
        for (int i = 0; i < LstFoodRight.childCount; i++)
        {
            Destroy(LstFoodRight.GetChild(i).gameObject);
        }
        // With FoodRight hidden and the container emptied, an unknown ID leaves the right hand
        // showing with neither a sprite nor a prefab.
        FoodRight.gameObject.SetActive(false);

        GameObject Prefeb = null;

        switch (ID)
        {
            case 1://Coca_Up

                FoodRight.gameObject.SetActive(true);
                // Reads Coca_Up at call time, so the cup sprite follows the current level; for
                // example, level 3 loads 'Seafood/Up3/cup1'.
                FoodRight.sprite = Resources.Load<Sprite>("Seafood/Up" + GameSetting.Coca_Up + "/cup1");
                FoodRight.SetNativeSize();
                FoodRight.transform.localPosition = new Vector3(0f, 17f, 0f);
                FoodRight.transform.localScale = Vector3.one;

                break;

            case 2://Fish_1

                // IDs 2 to 7 only choose Prefeb here. FoodRight stays hidden for them, and the
                // prefab is created after the switch.
                if (GameSetting.Fish_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food1_1") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food1_2") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food1_3") as GameObject;
                }

                break;
            case 3://Fish_2

                // Fish_Up 1 with Fish_Vegie_Up 3 gives (1 - 1) * 3 + 3 = 3, loading Fish_Food2_3.
                // A value of 0 or 4 in either level reaches no branch.
                if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_1") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_2") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_3") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_4") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_5") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_6") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_7") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_8") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food2_9") as GameObject;
                }

                break;
            case 4://Fish_3

                // Fish_Up 2 with Fish_Vegie_Up 2 and Fish_Sauce_Up 3 loads Fish_Food32_23. The
                // digit after 'Fish_Food3' is Fish_Up, and the two digits after the underscore are
                // the vegetable and sauce levels.
                if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_11") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_12") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_13") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_21") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_22") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_23") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_31") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_32") as GameObject;
                }
                else if (GameSetting.Fish_Up == 1 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food31_33") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_11") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_12") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_13") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_21") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_22") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_23") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_31") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_32") as GameObject;
                }
                else if (GameSetting.Fish_Up == 2 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food32_33") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_11") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_12") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 1 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_13") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_21") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_22") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 2 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_23") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_31") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_32") as GameObject;
                }
                else if (GameSetting.Fish_Up == 3 && GameSetting.Fish_Vegie_Up == 3 && GameSetting.Fish_Sauce_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Fish_Food33_33") as GameObject;
                }

                break;

            case 5://Lobster_1
                // Lobster_Up 3 loads Lobster_Food1_3. The lobster cases read only the Lobster
                // settings, never the Fish ones.
                if (GameSetting.Lobster_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food1_1") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food1_2") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food1_3") as GameObject;
                }

                break;
            case 6://Lobster_2

                // Lobster_Up 3 with Lobster_Lemon_Up 3 gives 2 * 3 + 3 = 9, the last of the nine
                // names, Lobster_Food2_9.
                if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_1") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_2") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_3") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_4") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_5") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_6") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_7") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_8") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food2_9") as GameObject;
                }

                break;
            case 7://Lobster_3

                // Lobster_Up 1 with both sub-levels at 1 gives Lobster_Food31_11, the first of the
                // 27 names. Each level must be 1 to 3 for a match.
                if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_11") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_12") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_13") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_21") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_22") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_23") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_31") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_32") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 1 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food31_33") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_11") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_12") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_13") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_21") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_22") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_23") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_31") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_32") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 2 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food32_33") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_11") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_12") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 1 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_13") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_21") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_22") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 2 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_23") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 1)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_31") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 2)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_32") as GameObject;
                }
                else if (GameSetting.Lobster_Up == 3 && GameSetting.Lobster_Lemon_Up == 3 && GameSetting.Lobster_Salad_Up == 3)
                {
                    Prefeb = Resources.Load("SeafoodFood/Lobster_Food33_33") as GameObject;
                }

                break;
            // The values for cases 8 to 10 match InitFoodLeft exactly, so each of these foods
            // looks the same in either hand.
            case 8://Soup
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = Resources.Load<Sprite>("Seafood/Soup");
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                FoodRight.transform.localPosition = new Vector3(0f, -8f, 0f);
                break;
            case 9://Cheese
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = Resources.Load<Sprite>("Seafood/Cheese");
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                FoodRight.transform.localPosition = new Vector3(0f, -1f, 0f);
                break;
            case 10://Snack
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = Resources.Load<Sprite>("Seafood/Snack");
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = Vector3.one;
                FoodRight.transform.localPosition = new Vector3(0f, -3f, 0f);
                break;
        }

        // Only the prefab cases reach this with a non-null Prefeb, and at most one prefab is added
        // per call. After the frame's deferred destroys, LstFoodRight holds at most one child from
        // this method.
        if (Prefeb != null)
        {
            // Local position is reset after parenting, as on the left, so the world-space zero
            // given to Instantiate does not decide where the food sits.
            GameObject _temp = Instantiate(Prefeb, Vector3.zero, Quaternion.identity, LstFoodRight);
            _temp.transform.localPosition = Vector3.zero;
        }


    }

    /// <summary>
    /// Empties the left hand and sets TypeLeft to NONE without hiding the hand or the dish. Which
    /// objects count as the held food depends on GameSetting.IDRestaurant: restaurant 1 uses
    /// FoodLeft plus a second child of HandLeft, and every other value uses LstFoodLeft or
    /// FoodLeft.
    /// </summary>
    public void RemoveFoodLeft()
    {
        // In restaurant 1 both the Image and HandLeft's child at index 1 are cleared, while the
        // child at index 0 is kept.
        if (GameSetting.IDRestaurant == 1)
        {

            FoodLeft.gameObject.SetActive(false);
            // The count check makes sure index 1 exists before GetChild is called, since GetChild
            // throws for an index past the last child. With three or more children, only the one
            // at index 1 is destroyed.
            if (HandLeft.transform.childCount > 1)
            {
                Destroy(HandLeft.transform.GetChild(1).gameObject);
            }
        }
        else
        {
            // For other restaurants, prefab food takes priority. When LstFoodLeft has children
            // only they are destroyed and FoodLeft keeps its active state; otherwise FoodLeft is
            // hidden. After an InitFoodLeft or InitFoodLeftSH call only one of the two is showing,
            // so one branch is enough in that case.
            if (LstFoodLeft.childCount > 0)
            {
                // The outer childCount check only chooses between the two branches; with zero
                // children this loop would not run.
                for (int i = 0; i < LstFoodLeft.childCount; i++)
                {
                    Destroy(LstFoodLeft.GetChild(i).gameObject);
                }
            }
            else
            {
                FoodLeft.gameObject.SetActive(false);
            }
        }
      

        // Reset in every branch, so TypeLeft reads NONE even when there was nothing to remove.
        TypeLeft = TypeFoodLeft.NONE;
    }
    /// <summary>
    /// Right-hand twin of RemoveFoodLeft. In restaurant 1 it hides FoodRight and destroys
    /// HandRight's child at index 1; elsewhere it clears LstFoodRight or hides FoodRight. In every
    /// case it sets TypeRight to NONE.
    /// </summary>
    public void RemoveFoodRight()
    {
        if (GameSetting.IDRestaurant == 1)
        {

            // HandRight's child at index 1 is destroyed only when there are at least two children,
            // the same guard as on the left.
            FoodRight.gameObject.SetActive(false);
            if (HandRight.transform.childCount > 1)
            {
                Destroy(HandRight.transform.GetChild(1).gameObject);
            }
        }
        else
        {
            // As on the left, FoodRight is hidden only when LstFoodRight has no children.
            if (LstFoodRight.childCount > 0)
            {
                for (int i = 0; i < LstFoodRight.childCount; i++)
                {
                    Destroy(LstFoodRight.GetChild(i).gameObject);
                }
            }
            else
            {
                FoodRight.gameObject.SetActive(false);
            }
        }
        // Besides ChangeHand and ChangeHandSeafood, this is the only place in this class that
        // writes TypeRight, and all three write NONE.
        TypeRight = TypeFoodRight.NONE;
    }



    #region SteakHouse
    /// <summary>
    /// Local offset for the prefab created by an SH init call. InitFoodLeftSH and InitFoodRightSH
    /// both use it; this works because each call resets it at the start and reads it at the end
    /// within the same call.
    /// </summary>
    Vector3 pos;
    /// <summary>
    /// Uniform scale factor for that prefab, shared the same way. IDs 2 to 5 raise it to 1.2, and
    /// all other IDs leave it at 1.
    /// </summary>
    float _scaleFood;
    /// <summary>
    /// SteakHouse version of InitFoodLeft with the same clear-then-switch flow. It differs in four
    /// ways: IDs run from 1 to 17, the prefabs need no upgrade-level lookup, no hand effect plays,
    /// and each ID sets its own offset and scale for the prefab instead of placing it at the
    /// container origin.
    /// </summary>
    public void InitFoodLeftSH(int ID, bool OpenDish)
    {
        // Reset before the switch so that cases which set only one of the two values, such as ID
        // 3, and the sprite cases, which set neither, do not inherit the previous call's offset or
        // scale.
        pos = Vector3.zero;
        _scaleFood = 1f;

        // No OnPlayEffect call here, unlike InitFoodLeft, so the SteakHouse path shows the hand
        // without the effect.
        HandLeft.SetActive(true);
        DishLeft.SetActive(OpenDish);

        // These children vanish at the end of the frame, after the new prefab has already been
        // added beside them.
        for (int i = 0; i < LstFoodLeft.childCount; i++)
        {
            Destroy(LstFoodLeft.GetChild(i).gameObject);
        }
        FoodLeft.gameObject.SetActive(false);


        GameObject Prefeb = null;

        switch (ID)
        {
            // The drink case overrides the OpenDish setting: DishLeft was set from OpenDish above
            // and ends up off for ID 1 whatever was passed.
            case 1://Votka_Up
                DishLeft.SetActive(false);
                FoodLeft.gameObject.SetActive(true);
                // The cup sprite follows the Votka_Up level, so level 1 loads
                // 'Steakhouse/Up1/cup1'.
                FoodLeft.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1");
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = Vector3.one;
                FoodLeft.transform.localPosition = new Vector3(0f, 12f, 0f);


                break;


            //Bit Tet
            case 2:
                // IDs 2 to 8 load Bittet1 to Bittet7, that is Bittet(ID - 1). ID 2 gets scale 1.2
                // and offset (0, 3, 0).
                Prefeb = Resources.Load("SteakhouseFood/Bittet1") as GameObject;
                _scaleFood = 1.2f;
                pos = new Vector3(0f, 3f, 0f);
                break;
            case 3:
                // Sets only the scale, so the prefab keeps the zero offset from the reset at the
                // top of the method.
                Prefeb = Resources.Load("SteakhouseFood/Bittet2") as GameObject;
                _scaleFood = 1.2f;
                break;
            case 4:
                Prefeb = Resources.Load("SteakhouseFood/Bittet3") as GameObject;
                _scaleFood = 1.2f;
                pos = new Vector3(3.1f, 3.9f, 0f);
                break;
            case 5:
                Prefeb = Resources.Load("SteakhouseFood/Bittet4") as GameObject;
                _scaleFood = 1.2f;
                pos = new Vector3(3.9f, 2.5f, 0f);
                break;
            case 6:
                // From ID 6 on, _scaleFood stays at its reset value of 1 and only the offset
                // changes.
                Prefeb = Resources.Load("SteakhouseFood/Bittet5") as GameObject;
                pos = new Vector3(1.1f, 2.5f, 0f);
                break;
            case 7:
                Prefeb = Resources.Load("SteakhouseFood/Bittet6") as GameObject;
                pos = new Vector3(3.6f, 3f, 0f);
                break;
            case 8:
                Prefeb = Resources.Load("SteakhouseFood/Bittet7") as GameObject;
                pos = new Vector3(3.6f, 2.4f, 0f);
                break;

            //Duiga
            case 9:
                // IDs 9 to 15 load Duiga1 to Duiga7, that is Duiga(ID - 8). For example, ID 12
                // loads Duiga4 and places it at (3.4, 1.7, 0) at scale 1.
                Prefeb = Resources.Load("SteakhouseFood/Duiga1") as GameObject;
                pos = new Vector3(0.3f, 0.3f, 0f);
                break;
            case 10:
                Prefeb = Resources.Load("SteakhouseFood/Duiga2") as GameObject;
                pos = new Vector3(2.4f, 7.2f, 0f);
                break;
            case 11:
                Prefeb = Resources.Load("SteakhouseFood/Duiga3") as GameObject;
                pos = new Vector3(4.4f, 7f, 0f);
                break;
            case 12:
                Prefeb = Resources.Load("SteakhouseFood/Duiga4") as GameObject;
                pos = new Vector3(3.4f, 1.7f, 0f);
                break;
            case 13:
                Prefeb = Resources.Load("SteakhouseFood/Duiga5") as GameObject;
                pos = new Vector3(4f, 6f, 0f);
                break;
            case 14:
                Prefeb = Resources.Load("SteakhouseFood/Duiga6") as GameObject;
                pos = new Vector3(5f, 9.3f, 0f);
                break;
            case 15:
                Prefeb = Resources.Load("SteakhouseFood/Duiga7") as GameObject;
                pos = new Vector3(3.1f, 4.7f, 0f);
                break;

            //Soup
            case 16:
                // IDs 16 and 17 are sprite foods from the Steakhouse folder. They set FoodLeft
                // directly and leave Prefeb null, so pos and _scaleFood are not used for them.
                FoodLeft.gameObject.SetActive(true);
                FoodLeft.sprite = Resources.Load<Sprite>("Steakhouse/Soup");
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                FoodLeft.transform.localPosition = new Vector3(0f, -6f, 0f);

                break;
            //Cheese
            case 17:
                FoodLeft.gameObject.SetActive(true);
                // ID 17 sets scale and position back to neutral values because FoodLeft may still
                // hold the 0.7 scale or the offset from a previous soup.
                FoodLeft.sprite = Resources.Load<Sprite>("Steakhouse/kem");
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = Vector3.one;
                FoodLeft.transform.localPosition = Vector3.zero;

                break;
        }



        // Unknown IDs and the sprite cases 1, 16 and 17 reach this with Prefeb null and create
        // nothing.
        if (Prefeb != null)
        {
            GameObject _temp = Instantiate(Prefeb, Vector3.zero, Quaternion.identity, LstFoodLeft);
            // Unlike the Seafood path, which always zeroes the local position, this applies the
            // per-ID offset. For ID 4 the Bittet3 copy lands at (3.1, 3.9, 0) relative to
            // LstFoodLeft.
            _temp.transform.localPosition = pos;
            // Overrides the prefab's own scale. For ID 4 this gives (1.2, 1.2, 1.2), and for ID 9
            // it gives (1, 1, 1).
            _temp.transform.localScale = Vector3.one * _scaleFood;
        }

    }

    /// <summary>
    /// Right-hand twin of InitFoodLeftSH with the same ID table, offsets and scales, acting on
    /// HandRight, DishRight, FoodRight and LstFoodRight. Like the left version, it plays no hand
    /// effect.
    /// </summary>
    public void InitFoodRightSH(int ID, bool OpenDish)
    {
        // Resets the fields shared with InitFoodLeftSH, so a preceding left-side call with, say,
        // ID 5 cannot leave its 1.2 scale or (3.9, 2.5, 0) offset behind for this call.
        pos = Vector3.zero;
        _scaleFood = 1f;

        HandRight.gameObject.SetActive(true);
        DishRight.SetActive(OpenDish);

        for (int i = 0; i < LstFoodRight.childCount; i++)
        {
            Destroy(LstFoodRight.GetChild(i).gameObject);
        }
        FoodRight.gameObject.SetActive(false);


        GameObject Prefeb = null;

        switch (ID)
        {
            case 1://Votka_Up

                // ID 1 turns DishRight off after the OpenDish assignment above, matching the left
                // side.
                DishRight.SetActive(false);
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1");
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = Vector3.one;
                FoodRight.transform.localPosition = new Vector3(0f, 12f, 0f);



                break;


            case 2:
                // ID 2 on this side gives Bittet1 with scale 1.2 and offset (0, 3, 0), the same as
                // in the left hand.
                Prefeb = Resources.Load("SteakhouseFood/Bittet1") as GameObject;
                _scaleFood = 1.2f;
                pos = new Vector3(0f, 3f, 0f);
                break;
            case 3:
                Prefeb = Resources.Load("SteakhouseFood/Bittet2") as GameObject;
                _scaleFood = 1.2f;
                break;
            case 4:
                Prefeb = Resources.Load("SteakhouseFood/Bittet3") as GameObject;
                _scaleFood = 1.2f;
                pos = new Vector3(3.1f, 3.9f, 0f);
                break;
            case 5:
                Prefeb = Resources.Load("SteakhouseFood/Bittet4") as GameObject;
                _scaleFood = 1.2f;
                pos = new Vector3(3.9f, 2.5f, 0f);
                break;
            case 6:
                Prefeb = Resources.Load("SteakhouseFood/Bittet5") as GameObject;
                pos = new Vector3(1.1f, 2.5f, 0f);
                break;
            case 7:
                // ID 7 loads Bittet6 at (3.6, 3, 0) and keeps the reset scale of 1.
                Prefeb = Resources.Load("SteakhouseFood/Bittet6") as GameObject;
                pos = new Vector3(3.6f, 3f, 0f);
                break;
            case 8:
                Prefeb = Resources.Load("SteakhouseFood/Bittet7") as GameObject;
                pos = new Vector3(3.6f, 2.4f, 0f);
                break;

            //Duiga
            case 9:
                Prefeb = Resources.Load("SteakhouseFood/Duiga1") as GameObject;
                pos = new Vector3(0.3f, 0.3f, 0f);
                break;
            case 10:
                Prefeb = Resources.Load("SteakhouseFood/Duiga2") as GameObject;
                pos = new Vector3(2.4f, 7.2f, 0f);
                break;
            case 11:
                Prefeb = Resources.Load("SteakhouseFood/Duiga3") as GameObject;
                pos = new Vector3(4.4f, 7f, 0f);
                break;
            case 12:
                Prefeb = Resources.Load("SteakhouseFood/Duiga4") as GameObject;
                pos = new Vector3(3.4f, 1.7f, 0f);
                break;
            case 13:
                Prefeb = Resources.Load("SteakhouseFood/Duiga5") as GameObject;
                pos = new Vector3(4f, 6f, 0f);
                break;
            case 14:
                // ID 14 loads Duiga6, following Duiga(ID - 8), with the largest offset in the
                // table, (5, 9.3, 0).
                Prefeb = Resources.Load("SteakhouseFood/Duiga6") as GameObject;
                pos = new Vector3(5f, 9.3f, 0f);
                break;
            case 15:
                Prefeb = Resources.Load("SteakhouseFood/Duiga7") as GameObject;
                pos = new Vector3(3.1f, 4.7f, 0f);
                break;

            //Soup
            case 16:
                // Soup on the Steakhouse path uses a y offset of -6, against -8 for the Seafood
                // soup in InitFoodRight.
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = Resources.Load<Sprite>("Steakhouse/Soup");
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                FoodRight.transform.localPosition = new Vector3(0f, -6f, 0f);

                break;
            //Cheese
            case 17:
                // ID 17 loads the 'Steakhouse/kem' sprite at scale one and zero local position.
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = Resources.Load<Sprite>("Steakhouse/kem");
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = Vector3.one;
                FoodRight.transform.localPosition = Vector3.zero;

                break;

        }

        // A missing resource at any Steakhouse prefab path leaves Prefeb null, so the right hand
        // shows empty and nothing is instantiated.
        if (Prefeb != null)
        {
            GameObject _temp = Instantiate(Prefeb, Vector3.zero, Quaternion.identity, LstFoodRight);
            // The offset and scale chosen in the switch are applied only here, after parenting, so
            // they are relative to LstFoodRight.
            _temp.transform.localPosition = pos;
            _temp.transform.localScale = Vector3.one * _scaleFood;
        }
    }
    #endregion

}
