/*
 * Shows a sliding instruction bar that pairs a finished menu item with the ingredient images that
 * make it, joined by plus signs. OnSetData picks a restaurant branch by id. That branch builds
 * Resources paths from the current GameSetting upgrade levels, fills the images through
 * OnSetInstruction and then slides the bar to endBarPosX with OnMoveOut. The bar moves between two
 * anchored positions with DOTween. isLock stops the bar's own button from starting a new move
 * while a click-driven move runs, and every move's completion re-enables the button and clears the
 * lock. The static Instance lets other components call OnSetData and OnMoveIn.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIInstructionHandle : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to reach Awake; a later instance does not replace it.
    /// </summary>
    public static UIInstructionHandle Instance { get; private set; }

    /// <summary>
    /// Ingredient slots filled by index; slots beyond the current recipe's ingredient count are
    /// hidden.
    /// </summary>
    [SerializeField] private Image[] imgIngredient;
    /// <summary>
    /// Plus sign i sits between ingredient i and i+1, so it is shown only when ingredient i+1
    /// exists.
    /// </summary>
    [SerializeField] private Image[] imgPlus;
    [SerializeField] private Image imgItem;
    [SerializeField] private Image imgBar;
    [SerializeField] private Button btnBar;
    [SerializeField] private Sprite spriteQuestion;

    /// <summary>
    /// Only the x coordinates differ: -285 is the start position and -24 is the end position, with
    /// y fixed at 0.
    /// </summary>
    private Vector2 startBarPosX = new Vector2(-285, 0);
    private Vector2 endBarPosX = new Vector2(-24, 0);

    /// <summary>
    /// Set when a button click starts a move and cleared by the completion callback of whichever
    /// move finishes.
    /// </summary>
    private bool isLock = false;

    private int id = 0;

    private void Awake()
    {
        // A second instance leaves Instance pointing at the first.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void Start()
    {
        // The button stays disabled until the first move (OnMoveIn or OnMoveOut) completes, so the
        // player cannot click the bar before it has been moved from code.
        btnBar.enabled = false;
        imgBar.rectTransform.anchoredPosition = startBarPosX;
        // The question-mark sprite stays as the item image until OnSetInstruction replaces it.
        imgItem.sprite = spriteQuestion;
        OnSettingButtons();
    }

    /// <summary>
    /// Setting buttons
    /// </summary>
    private void OnSettingButtons()
    {
        btnBar.onClick.AddListener(OnClickInstructionButton);
    }

    /// <summary>
    /// On move in or move out
    /// </summary>
    private void OnClickInstructionButton()
    {
        // Ignores clicks while a click-started tween is still running.
        if (isLock)
        {
            return;
        }
        AudioManage.instance.PlayButtonClick();
        isLock = true;
        // Any x left of -24 counts as not at the end. For example, at -285 the bar tweens to -24;
        // at -24 it tweens back to -285.
        if (imgBar.rectTransform.anchoredPosition.x < endBarPosX.x)
        {
            imgBar.rectTransform.DOAnchorPos(endBarPosX, 0.5f).OnComplete(() => {
                btnBar.enabled = true;
                isLock = false;
                // Once the bar reaches -24, LeanTween calls OnMoveIn after 2 seconds to bring it
                // back automatically. The lock is already cleared, so a click during that delay
                // starts the return at once, and the delayed call still runs afterwards.
                LeanTween.delayedCall(2, OnMoveIn);
            });
        }
        else
        {
           // Ease.OutBack overshoots the target slightly before settling, so the return has a
           // small bounce.
           imgBar.rectTransform.DOAnchorPos(startBarPosX, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
           {
               btnBar.enabled = true;
               isLock = false;
           });
        }
    }

    /// <summary>
    /// Delay show UI
    /// </summary>
    private void OnDelayCall()
    {
        // Forwards directly to OnMoveIn.
        OnMoveIn();
    }

    /// <summary>
    /// On move in
    /// </summary>
    public void OnMoveIn()
    {
        // Does not check isLock, so it starts even while another move is running. Its completion
        // clears the lock and re-enables the button. Callers are the delayed call after a click
        // and UIItemClick.
        imgBar.rectTransform.DOAnchorPos(startBarPosX, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            btnBar.enabled = true;
            isLock = false;
        }); 
    }

    /// <summary>
    /// On move out
    /// </summary>
    public void OnMoveOut()
    {
        // A locked bar leaves the newly set images in place but does not move. This method never
        // sets isLock itself.
        if (isLock)
        {
            return;
        }
        imgBar.rectTransform.DOAnchorPos(endBarPosX, 0.5f).OnComplete(() => {
            btnBar.enabled = true;
            isLock = false;
        });
    }

    /// <summary>
    /// On load sprite
    /// </summary>
    /// <param name="path">Path</param>
    /// <returns>Sprite</returns>
    private Sprite OnLoadSprite(string path)
    {
        // Resources.Load returns null when no asset of that type exists at the path, and the Image
        // then receives a null sprite.
        return Resources.Load<Sprite>(path);
    }

    /// <summary>
    /// Shows spriteItem and spriteIngredients in the slots. For example, with 3 ingredients and 4
    /// slots, slots 0 to 2 are shown and slot 3 is hidden. Plus signs 0 and 1 are shown (i &lt;=
    /// 1), and plus signs 2 and 3 are hidden if they exist. Ingredients beyond imgIngredient.Length
    /// are ignored. imgPlus must hold at least ingredientCount - 1 entries, because the show branch
    /// indexes it without a length check.
    /// </summary>
    private void OnSetInstruction(Sprite spriteItem, Sprite[] spriteIngredients)
    {
        imgItem.sprite = spriteItem;
        for (int i = 0; i < imgIngredient.Length; i++)
        {
            if (i < spriteIngredients.Length)
            {
                imgIngredient[i].sprite = spriteIngredients[i];
                imgIngredient[i].gameObject.SetActive(true);
            }
            else
            {
                imgIngredient[i].gameObject.SetActive(false);
            }
            // With a single ingredient, Length - 2 is -1, so every plus sign goes to the hide
            // branch.
            if(i <= spriteIngredients.Length - 2)
            {
                imgPlus[i].gameObject.SetActive(true);
            }
            else if(i < imgPlus.Length)
            {
                imgPlus[i].gameObject.SetActive(false);
            }    
        }
    }

    /// <summary>
    /// Set data Burger
    /// </summary>
    private void OnSetDataBurger(int idFood)
    {
        // Each path is "Burger/Up" + an upgrade level + "/" + a file name. For example, with
        // Bun_Burger_Up at 2, case 1 loads "Burger/Up2/hbg2" as the item. An idFood without a case
        // leaves the images unchanged, but the bar still moves.
        switch (idFood)
        {
            case 1:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg2"),
                    new Sprite[2] { OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg_bun"), 
                    OnLoadSprite("Burger/Up" + GameSetting.Meat_Up + "/meat_disk") });
                
                break;
            case 2:
                // Single-ingredient items show the same sprite as both the item and the only
                // ingredient, with no plus sign.
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Coffee_Up + "/cup1"),
                    new Sprite[1] { OnLoadSprite("Burger/Up" + GameSetting.Coffee_Up + "/cup1") });
                break;
            case 3:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg4"),
                    new Sprite[3]
                    {
                        OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg_bun"),
                        OnLoadSprite("Burger/Up" + GameSetting.Meat_Up + "/meat_disk"),
                        OnLoadSprite("Burger/Up" + GameSetting.Lectuce_Up+ "/lettuce"),
                    });
                break;
            case 4:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg3"),
                    new Sprite[3]
                    {
                        OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg_bun"),
                        OnLoadSprite("Burger/Up" + GameSetting.Meat_Up + "/meat_disk"),
                        OnLoadSprite("Burger/Up" + GameSetting.Tomato_Up+ "/tomato")
                    });
                break;
            case 5:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg5"),
                    new Sprite[4]
                    {
                        OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg_bun"),
                        OnLoadSprite("Burger/Up" + GameSetting.Meat_Up + "/meat_disk"),
                        OnLoadSprite("Burger/Up" + GameSetting.Lectuce_Up+ "/lettuce"),
                        OnLoadSprite("Burger/Up" + GameSetting.Tomato_Up+ "/tomato")
                    });
                break;
            case 6:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/hd2"),
                    new Sprite[2] {
                        OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/hd_bun"),
                        OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/sausage_disk")
                    });
                break;
            case 7:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd3"),
                    new Sprite[3] {
                        OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/hd_bun"),
                        OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/sausage_disk"),
                        OnLoadSprite("Burger/Up" + GameSetting.Chetkup_Up + "/sauce")

                });
                break;
            case 8:
                // Builds the same item and ingredient list as case 7.
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd3"),
                    new Sprite[3] {
                    OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/hd_bun"),
                    OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/sausage_disk"),
                    OnLoadSprite("Burger/Up" + GameSetting.Chetkup_Up + "/sauce")

                });
                break;
            case 9:
                // Cases 9 to 11 each depend on one level, used for both the item and the
                // ingredient.
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Fried_Up+ "/potato"),
                    new Sprite[1] {
                        OnLoadSprite("Burger/Up" + GameSetting.Fried_Up+ "/potato")
            });
                break;
            case 10:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Cupcake_Up + "/muffin"),
                    new Sprite[1] {
                        OnLoadSprite("Burger/Up" + GameSetting.Cupcake_Up + "/muffin")
                });
                break;
            case 11:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Snack_Up + "/snack"),
                    new Sprite[1] {
                        OnLoadSprite("Burger/Up" + GameSetting.Snack_Up + "/snack")
                    });
                break;
        }
        // Runs whether or not a case matched idFood.
        OnMoveOut();
    }

    /// <summary>
    /// Set data seafood
    /// </summary>
    private void OnSetDataSeafood(int idFood)
    {
        // Finished dishes come from "SeafoodDone/" with the level appended straight to the file
        // name, for example "SeafoodDone/dish-fish" + Fish_Up. Ingredients come from "Seafood/Up"
        // + level + "/". An unmatched idFood still ends in OnMoveOut.
        switch (idFood)
        {
            case 1:
                OnSetInstruction(OnLoadSprite("Seafood/Up" + GameSetting.Coca_Up + "/cup1"),
                    new Sprite[1] { OnLoadSprite("Seafood/Up" + GameSetting.Coca_Up + "/cup1") });
                break;
            case 2:
                OnSetInstruction(OnLoadSprite("SeafoodDone/dish-fish" + GameSetting.Fish_Up),
                    new Sprite[1] {
                        OnLoadSprite("Seafood/Up" + GameSetting.Fish_Up + "/Fish")
                });
                break;
            case 3:
                OnSetInstruction(OnLoadSprite("SeafoodDone/dish-fish-vegie" + GameSetting.Fish_Vegie_Up),
                    new Sprite[2] {
                        OnLoadSprite("Seafood/Up" + GameSetting.Fish_Up + "/Fish"),
                        OnLoadSprite("Seafood/Up" + GameSetting.Fish_Vegie_Up + "/Vegie")

                });
                break;
            case 4:
                OnSetInstruction(OnLoadSprite("SeafoodDone/dish-fish-vegie-sauce" + GameSetting.Fish_Sauce_Up),
                    new Sprite[3] {
                        OnLoadSprite("Seafood/Up" + GameSetting.Fish_Up + "/Fish"),
                        OnLoadSprite("Seafood/Up" + GameSetting.Fish_Vegie_Up + "/Vegie"),
                        OnLoadSprite("Seafood/Up" + GameSetting.Fish_Sauce_Up + "/Sauce")
                });
                break;
            case 5:
                OnSetInstruction(OnLoadSprite("SeafoodDone/dish-lobster" + GameSetting.Lobster_Up),
                    new Sprite[1] { OnLoadSprite("Seafood/Up" + GameSetting.Lobster_Up + "/Lobster") });
                break;
            case 6:
                // The dish image for cases 6 and 7 is chosen by Lobster_Up alone. The lemon and
                // salad levels affect only the ingredient images.
                OnSetInstruction(OnLoadSprite("SeafoodDone/dish-lobster-lemon" + GameSetting.Lobster_Up),
                    new Sprite[2] {
                    OnLoadSprite("Seafood/Up" + GameSetting.Lobster_Up + "/Lobster"),
                    OnLoadSprite("Seafood/Up" + GameSetting.Lobster_Lemon_Up + "/Lemon"),

                });
                break;
            case 7:
                OnSetInstruction(OnLoadSprite("SeafoodDone/dish-lobster-salad-lemon" + GameSetting.Lobster_Up),
                    new Sprite[3] {
                        OnLoadSprite("Seafood/Up" + GameSetting.Lobster_Up + "/Lobster"),
                        OnLoadSprite("Seafood/Up" + GameSetting.Lobster_Lemon_Up + "/Lemon"),
                        OnLoadSprite("Seafood/Up" + GameSetting.Lobster_Salad_Up + "/Salad")
                });
                break;
            case 8:
                // Cases 8 to 10 use fixed paths that do not depend on any upgrade level.
                OnSetInstruction(OnLoadSprite("Seafood/Soup"),
                    new Sprite[1] {
                        OnLoadSprite("Seafood/Soup")
                });
                break;
            case 9:
                OnSetInstruction(OnLoadSprite("Seafood/Cheese"),
                    new Sprite[1] {
                        OnLoadSprite("Seafood/Cheese")
                });
                break;
            case 10:
                OnSetInstruction(OnLoadSprite("Seafood/Snack"),
                    new Sprite[1] {
                        OnLoadSprite("Seafood/Snack")
                });
                break;
        }
        OnMoveOut();
    }

    /// <summary>
    /// Set data steakhouse
    /// </summary>
    private void OnSetDataSteakHouse(int idFood)
    {
        // Finished dishes load from "Steakhouse/Order" + the main item's level: Bittet_Up for
        // cases 2 to 8 and Duiga_Up for cases 9 to 15. Ingredients load from "Steakhouse/Up" +
        // each ingredient's own level.
        switch (idFood)
        {
            case 1:
                OnSetInstruction(OnLoadSprite("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1"),
                    new Sprite[1] { OnLoadSprite("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1") });
                break;
            case 2:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Bittet_Up + "/Bitt1"),
                    new Sprite[2] { 
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Mangtay_Up + "/Mangtay")
                    });
                break;
            case 3:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Bittet_Up + "/Bitt2"),
                    new Sprite[2] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Bap_Up + "/Bap")
                    });
                break;
            case 4:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Bittet_Up + "/Bitt21"),
                    new Sprite[3] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Bap_Up + "/Bap"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Mangtay_Up + "/Mangtay")
                    });
                break;
            case 5:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Bittet_Up + "/Bitt3"),
                    new Sprite[2] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.SotBittet_Up + "/Sauce")
                    });
                break;
            case 6:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Bittet_Up + "/Bitt22"),
                    new Sprite[3] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.SotBittet_Up + "/Sauce"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Mangtay_Up + "/Mangtay")
                    });
                break;
            case 7:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Bittet_Up + "/Bitt23"),
                    new Sprite[3] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Bap_Up + "/Bap"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.SotBittet_Up + "/Sauce")
                    });
                break;
            case 8:
                // The file name here is spelled "Biit33", unlike the "Bitt" prefix of the other
                // cases, and the path is used as written.
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Bittet_Up + "/Biit33"),
                    new Sprite[4] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Bap_Up + "/Bap"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Mangtay_Up + "/Mangtay"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.SotBittet_Up + "/Sauce")
                    });
                break;
            case 9:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Duiga_Up + "/chick2"),
                    new Sprite[2] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Khoaitay_Up + "/Khoaitay")
                    });
                break;
            case 10:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Duiga_Up + "/chick1"),
                    new Sprite[2] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Rauga_Up + "/Lectuce")
                    });
                break;
            case 11:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Duiga_Up + "/chick21"),
                    new Sprite[3] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Rauga_Up + "/Lectuce"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Khoaitay_Up + "/Khoaitay")
                    });
                break;
            case 12:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Duiga_Up + "/chick3"),
                    new Sprite[2] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Tuongot_Up + "/Ketchup")
                    });
                break;
            case 13:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Duiga_Up + "/chick13"),
                    new Sprite[3] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Tuongot_Up + "/Ketchup"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Khoaitay_Up + "/Khoaitay")
                    });
                break;
            case 14:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Duiga_Up + "/chick23"),
                    new Sprite[3] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Tuongot_Up + "/Ketchup"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Rauga_Up + "/Lectuce")
                    });
                break;
            case 15:
                OnSetInstruction(OnLoadSprite("Steakhouse/Order" + GameSetting.Duiga_Up + "/chick33"),
                    new Sprite[4] {
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Tuongot_Up + "/Ketchup"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Rauga_Up + "/Lectuce"),
                        OnLoadSprite("Steakhouse/Up" + GameSetting.Khoaitay_Up + "/Khoaitay")

                    });
                break;
            case 16:
                // Cases 16 and 17 use fixed paths with no level.
                OnSetInstruction(OnLoadSprite("Steakhouse/Soup"), new Sprite[1] { OnLoadSprite("Steakhouse/Soup") });
                break;
            case 17:
                OnSetInstruction(OnLoadSprite("Steakhouse/kem"), new Sprite[1] { OnLoadSprite("Steakhouse/kem") });
                break;

        }
        // Runs even when no case matched, sliding the bar out with whatever images it last held.
        OnMoveOut();
    }

    /// <summary>
    /// Setting data instruction
    /// </summary>
    public void OnSetData(int idRestaurant, int idFood)
    {
        // Only restaurant ids 1 to 3 are handled. Any other id changes nothing and does not move
        // the bar.
        switch (idRestaurant)
        {
            case 1:
                OnSetDataBurger(idFood);
                break;
            case 2:
                OnSetDataSeafood(idFood);
                break;
            case 3:
                OnSetDataSteakHouse(idFood);
                break;
        }
    }
}
