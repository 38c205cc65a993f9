/*
 * Picks one recipe for the current restaurant and shows its ingredient sprites and finished dish.
 * Start reads GameSetting.IDRestaurant and checks a ladder of PlayerPrefs unlock keys; the highest
 * key present sets how many recipes a random draw covers. On one exact level per step, with
 * MapController.instance set, it forces the next recipe and saves the next key. The chosen index
 * goes to a per-restaurant switch that builds a sprite array and passes it to one of three panel
 * fillers. The last element of that array also becomes the icon.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using GameSupport;
public class UIRandomFoodHandle : MonoBehaviour
{
    public GameObject panel0;
    public GameObject panel1;
    public GameObject panel2;

    public Image[] imgBox0;
    public Image[] imgBox1;
    public Image[] imgBox2;

    public Sprite[] spriteFoodBurger;
    public Sprite[] spriteFoodCompleteBurger;

    public Sprite[] spriteFoodSeafood;
    public Sprite[] spriteFoodCompleteSeafood;
    public Sprite[] spriteFoodSteakHouse;
    public Sprite[] spriteFoodCompleteSteakHouse;
    public Image imgIcon;

    /// <summary>
    /// Recipe index chosen in Start; every branch there yields a value from 0 to 5.
    /// </summary>
    private int rand;
    // Start is called before the first frame update
    void Start()
    {
        // Restaurant 1 reads the level straight from the Levels key, while the other branches use
        // GameData.OnGetLevel(). Each key is the step name plus the id, e.g. key1open1.
        if (GameSetting.IDRestaurant == 1)
        {
            // Keys are checked from the highest down, so only the furthest step reached counts.
            // Random.Range with ints excludes the maximum, so Range(0, 6) yields 0 to 5.
            if (PlayerPrefs.HasKey("key4open" + GameSetting.IDRestaurant))
            {
                rand = Random.Range(0, 6);
            }
            else if (PlayerPrefs.HasKey("key3open" + GameSetting.IDRestaurant))
            {
                // On level 25 with MapController.instance set, recipe 5 is shown and key4open1 is
                // saved, so every later Start draws from all six. On any other level the draw
                // stays within 0 to 4.
                if (PlayerPrefs.GetInt("Levels") == 25 && MapController.instance != null)
                {
                    rand = 5;
                    PlayerPrefs.SetInt("key4open" + GameSetting.IDRestaurant, 1);
                }
                else
                    rand = Random.Range(0, 5);
            }
            else if (PlayerPrefs.HasKey("key2open" + GameSetting.IDRestaurant))
            {
                // Key saving needs an exact level match; at any level other than 18 this step's
                // key is not written and the pool stays 0 to 3.
                if (PlayerPrefs.GetInt("Levels") == 18 && MapController.instance != null)
                {
                    rand = 4;
                    PlayerPrefs.SetInt("key3open" + GameSetting.IDRestaurant, 1);

                }
                else 
                    rand = Random.Range(0, 4);
            }
            else if (PlayerPrefs.HasKey("key1open" + GameSetting.IDRestaurant))
            {
                // Trace: with key1open1 saved and Levels at 12, rand becomes 3 and key2open1 is
                // written. On the next Start the key2 branch applies, so the draws cover 0 to 3
                // until level 18 forces recipe 4.
                if (PlayerPrefs.GetInt("Levels") == 12 && MapController.instance != null)
                {
                    rand = 3;
                    PlayerPrefs.SetInt("key2open" + GameSetting.IDRestaurant, 1);

                }
                else 
                    rand = Random.Range(0, 3);
            }
            else
            {
                // With no key saved, level 3 forces recipe 2 and saves key1open1. Otherwise
                // Random.Range(0, 1) can only return 0.
                if (PlayerPrefs.GetInt("Levels") == 3 && MapController.instance != null)
                {
                    rand = 2;
                    PlayerPrefs.SetInt("key1open" + GameSetting.IDRestaurant, 1);

                }
                else 
                    rand = Random.Range(0, 1);
            }
            OnSetDataBurger(rand);
        }
        else if (GameSetting.IDRestaurant == 2)
        {
            // Seafood keys start at key4, e.g. key4open2. The triggers are levels 44, 46, 50, 60
            // and 63 from GameData.OnGetLevel(), forcing recipes 1 to 5 in turn.
            if (PlayerPrefs.HasKey("key8open" + GameSetting.IDRestaurant))
            {
                rand = Random.Range(0, 6);
            }
            else if (PlayerPrefs.HasKey("key7open" + GameSetting.IDRestaurant))
            {
                // Level 63 with key7open2 saved forces recipe 5 and saves key8open2, after which
                // the draw covers all six seafood recipes.
                if (GameData.OnGetLevel() == 63 && MapController.instance != null)
                {
                    rand = 5;
                    PlayerPrefs.SetInt("key8open" + GameSetting.IDRestaurant, 1);
                }
                else
                    rand = Random.Range(0, 5);
            }
            else if (PlayerPrefs.HasKey("key6open" + GameSetting.IDRestaurant))
            {
                if (GameData.OnGetLevel() == 60 && MapController.instance != null)
                {
                    rand = 4;
                    PlayerPrefs.SetInt("key7open" + GameSetting.IDRestaurant, 1);

                }
                else
                    rand = Random.Range(0, 4);
            }
            else if (PlayerPrefs.HasKey("key5open" + GameSetting.IDRestaurant))
            {
                if (GameData.OnGetLevel() == 50 && MapController.instance != null)
                {
                    rand = 3;
                    PlayerPrefs.SetInt("key6open" + GameSetting.IDRestaurant, 1);

                }
                else
                    rand = Random.Range(0, 3);
            }
            else if (PlayerPrefs.HasKey("key4open" + GameSetting.IDRestaurant))
            {
                // Example: with key4open2 saved, level 46 shows recipe 2 and saves key5open2; any
                // other level draws 0 or 1.
                if (GameData.OnGetLevel() == 46 && MapController.instance != null)
                {
                    rand = 2;
                    PlayerPrefs.SetInt("key5open" + GameSetting.IDRestaurant, 1);

                }
                else
                    rand = Random.Range(0, 2);
            }
            else
            {
                // Before key4open2 exists only recipe 0 is shown, unless the level is 44, which
                // shows recipe 1 and saves key4open2.
                if (GameData.OnGetLevel() == 44 && MapController.instance != null)
                {
                    rand = 1;
                    PlayerPrefs.SetInt("key4open" + GameSetting.IDRestaurant, 1);

                }
                else
                    rand = 0;
            }
            OnSetDataSeafood(rand);
        }
        else
        {
            // Any id other than 1 or 2 lands here and uses the steak house ladder, with triggers
            // at levels 83, 85, 87, 95 and 97. The keys carry that id, so id 3 writes key4open3,
            // then key5open3, and so on.
            if (PlayerPrefs.HasKey("key8open" + GameSetting.IDRestaurant))
            {
                rand = Random.Range(0, 6);
            }
            else if (PlayerPrefs.HasKey("key7open" + GameSetting.IDRestaurant))
            {
                if (GameData.OnGetLevel() == 97 && MapController.instance != null)
                {
                    rand = 5;
                    PlayerPrefs.SetInt("key8open" + GameSetting.IDRestaurant, 1);
                }
                else
                    rand = Random.Range(0, 5);
            }
            else if (PlayerPrefs.HasKey("key6open" + GameSetting.IDRestaurant))
            {
                if (GameData.OnGetLevel() == 95 && MapController.instance != null)
                {
                    rand = 4;
                    PlayerPrefs.SetInt("key7open" + GameSetting.IDRestaurant, 1);

                }
                else
                    rand = Random.Range(0, 4);
            }
            else if (PlayerPrefs.HasKey("key5open" + GameSetting.IDRestaurant))
            {
                if (GameData.OnGetLevel() == 87 && MapController.instance != null)
                {
                    rand = 3;
                    PlayerPrefs.SetInt("key6open" + GameSetting.IDRestaurant, 1);

                }
                else
                    rand = Random.Range(0, 3);
            }
            else if (PlayerPrefs.HasKey("key4open" + GameSetting.IDRestaurant))
            {
                if (GameData.OnGetLevel() == 85 && MapController.instance != null)
                {
                    rand = 2;
                    PlayerPrefs.SetInt("key5open" + GameSetting.IDRestaurant, 1);

                }
                else
                    rand = Random.Range(0, 2);
            }
            else
            {
                if (GameData.OnGetLevel() == 83 && MapController.instance != null)
                {
                    rand = 1;
                    PlayerPrefs.SetInt("key4open" + GameSetting.IDRestaurant, 1);
                   
                }
                else
                    rand = 0;
            }
            OnSetDataSteakHouse(rand);
        }

    }

    /// <summary>
    /// Maps a steak house recipe to sprites: 0 and 1 send four sprites to panel0, 2 and 3 send five
    /// to panel1, and 4 and 5 send six to panel2. Each array ends with a finished-dish sprite that
    /// OnSetImg uses as the icon; any other index changes nothing. It needs at least 10 ingredient
    /// and 11 finished sprites assigned, or indexing throws.
    /// </summary>
    void OnSetDataSteakHouse(int idFood)
    {
        switch (idFood)
        {
            case 0:
                OnSetDataPanel0(new Sprite[4] {spriteFoodSteakHouse[0],
                                               spriteFoodSteakHouse[1], 
                                               spriteFoodSteakHouse[4],
                                               spriteFoodCompleteSteakHouse[0]
                                                    });
                break;
            case 1:
                OnSetDataPanel0(new Sprite[4] {spriteFoodSteakHouse[2],
                                               spriteFoodSteakHouse[3],
                                               spriteFoodSteakHouse[5],
                                               spriteFoodCompleteSteakHouse[8]
                                                    });
                break;
            case 2:
                OnSetDataPanel1(new Sprite[5] { spriteFoodSteakHouse[0],
                                                spriteFoodSteakHouse[1],
                                                spriteFoodSteakHouse[4],
                                                spriteFoodSteakHouse[6],
                                                spriteFoodCompleteSteakHouse[1]
                                                    });
                break;
            case 3:
                OnSetDataPanel1(new Sprite[5] {  spriteFoodSteakHouse[2],
                                                spriteFoodSteakHouse[3],
                                                spriteFoodSteakHouse[7],
                                                spriteFoodSteakHouse[5],
                                                spriteFoodCompleteSteakHouse[9]
                                                    });
                break;
            case 4:
                OnSetDataPanel2(new Sprite[6] {  spriteFoodSteakHouse[0],
                                                spriteFoodSteakHouse[1],
                                                spriteFoodSteakHouse[4],
                                                spriteFoodSteakHouse[6],
                                                spriteFoodSteakHouse[8],
                                                spriteFoodCompleteSteakHouse[3]
                                                    });
                break;
            case 5:
                OnSetDataPanel2(new Sprite[6] {  spriteFoodSteakHouse[2],
                                                spriteFoodSteakHouse[3],
                                                spriteFoodSteakHouse[5],
                                                spriteFoodSteakHouse[7],
                                                spriteFoodSteakHouse[9],
                                                spriteFoodCompleteSteakHouse[10]
                                                    });
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Seafood has no six-sprite recipe: 0 to 3 go to panel0 and 4 and 5 to panel1. It needs at
    /// least 9 spriteFoodSeafood entries and 7 finished ones, or indexing throws.
    /// </summary>
    void OnSetDataSeafood(int idFood)
    {
        switch (idFood)
        {
            case 0:
                OnSetDataPanel0(new Sprite[4] { spriteFoodSeafood[0],
                                                spriteFoodSeafood[1],
                                                spriteFoodSeafood[2],
                                                spriteFoodCompleteSeafood[0]
                    });
                break;
            case 1:
                OnSetDataPanel0(new Sprite[4] { spriteFoodSeafood[3],
                                                spriteFoodSeafood[4],
                                                spriteFoodSeafood[2],
                                                spriteFoodCompleteSeafood[1]
                    });
                break;
            case 2:
                OnSetDataPanel0(new Sprite[4] { spriteFoodSeafood[0],
                                                spriteFoodSeafood[1],
                                                spriteFoodSeafood[5],
                                                spriteFoodCompleteSeafood[3]
                    });
                break;
            case 3:
                OnSetDataPanel0(new Sprite[4] { spriteFoodSeafood[3],
                                                spriteFoodSeafood[4],
                                                spriteFoodSeafood[7],
                                                spriteFoodCompleteSeafood[5]
                    });
                break;
            case 4:
                OnSetDataPanel1(new Sprite[5] { spriteFoodSeafood[0],
                                                spriteFoodSeafood[1],
                                                spriteFoodSeafood[6],
                                                spriteFoodSeafood[5],
                                                spriteFoodCompleteSeafood[4]
                    });
                break;
            case 5:
                OnSetDataPanel1(new Sprite[5] { spriteFoodSeafood[3],
                                                spriteFoodSeafood[4],
                                                spriteFoodSeafood[8],
                                                spriteFoodSeafood[7],
                                                spriteFoodCompleteSeafood[6]
                    });
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Burger recipes 0 to 2 use panel0, 3 and 4 use panel1, and 5 and 6 use panel2. It needs at
    /// least 9 spriteFoodBurger entries and 6 finished ones.
    /// </summary>
    void OnSetDataBurger(int idFood)
    {
        switch (idFood)
        {
            case 0:
                OnSetDataPanel0(new Sprite[4] { spriteFoodBurger[0], 
                                                spriteFoodBurger[1],
                                                spriteFoodBurger[2],
                                                spriteFoodCompleteBurger[0] });
                break;
            case 1:
                OnSetDataPanel0(new Sprite[4] { spriteFoodBurger[3],
                                                spriteFoodBurger[4],
                                                spriteFoodBurger[5],
                                                spriteFoodCompleteBurger[1]
                    });
                break;
            case 2:
                OnSetDataPanel0(new Sprite[4] { spriteFoodBurger[3],
                                                spriteFoodBurger[4],
                                                spriteFoodBurger[5],
                                                spriteFoodCompleteBurger[1]
                    });
                break;
            case 3:
                OnSetDataPanel1(new Sprite[5] { spriteFoodBurger[3],
                                                spriteFoodBurger[4],
                                                spriteFoodBurger[8],
                                                spriteFoodBurger[5],
                                                spriteFoodCompleteBurger[5]
                    });
                break;
            case 4:
                OnSetDataPanel1(new Sprite[5] { spriteFoodBurger[0],
                                                spriteFoodBurger[1],
                                                spriteFoodBurger[7],
                                                spriteFoodBurger[2],
                                                spriteFoodCompleteBurger[2]
                    });
                break;
            case 5:
                OnSetDataPanel2(new Sprite[6] { spriteFoodBurger[0],
                                                spriteFoodBurger[1],
                                                spriteFoodBurger[2],
                                                spriteFoodBurger[6],
                                                spriteFoodBurger[7],
                                                spriteFoodCompleteBurger[4]
                    });
                break;
            case 6:
                OnSetDataPanel2(new Sprite[6] { spriteFoodBurger[0],
                                                spriteFoodBurger[1],
                                                spriteFoodBurger[2],
                                                spriteFoodBurger[6],
                                                spriteFoodBurger[7],
                                                spriteFoodCompleteBurger[4]
                    });
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Shows only panel0 and copies the sprites into its boxes in order. The loop runs to
    /// imgBox0.Length, so spriteFood must hold at least that many entries; with the four-sprite
    /// arrays used here, a fifth box would throw IndexOutOfRangeException.
    /// </summary>
    void OnSetDataPanel0(Sprite[] spriteFood)
    {
        panel0.SetActive(true);
        panel1.SetActive(false);
        panel2.SetActive(false);

        for (int i = 0; i < imgBox0.Length; i++)
        {
            imgBox0[i].sprite = spriteFood[i];
        }
        OnSetImg(spriteFood);
    }
    /// <summary>
    /// Same as OnSetDataPanel0 but for panel1 and imgBox1; the callers pass five sprites.
    /// </summary>
    void OnSetDataPanel1(Sprite[] spriteFood)
    {
        panel0.SetActive(false);
        panel1.SetActive(true);
        panel2.SetActive(false);

        for (int i = 0; i < imgBox1.Length; i++)
        {
            imgBox1[i].sprite = spriteFood[i];
        }
        OnSetImg(spriteFood);
    }
    /// <summary>
    /// Same again for panel2 and imgBox2, which the callers feed six sprites.
    /// </summary>
    void OnSetDataPanel2(Sprite[] spriteFood)
    {
        panel0.SetActive(false);
        panel1.SetActive(false);
        panel2.SetActive(true);

        for (int i = 0; i < imgBox2.Length; i++)
        {
            imgBox2[i].sprite = spriteFood[i];
        }
        OnSetImg(spriteFood);
    }
    void OnSetImg(Sprite[] spriteFood)
    {
        // Every caller places the finished dish last, so it becomes the icon; e.g. burger recipe 0
        // shows spriteFoodCompleteBurger[0]. An empty array would throw.
        imgIcon.sprite = spriteFood[spriteFood.Length - 1];
    }
}
