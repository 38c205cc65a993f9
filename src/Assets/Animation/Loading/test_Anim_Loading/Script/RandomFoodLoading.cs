/*
 * Picks which food panel and icon the loading screen shows, using the restaurant ID and progress
 * flags in PlayerPrefs. For restaurant 1, the flags key1, key2 and key3 unlock in turn when Levels
 * reaches 4, 18 or 25 while MapController.instance exists. On the load where a flag unlocks, the
 * newly unlocked index is forced. Otherwise the index is drawn at random from the unlocked range.
 * The chosen index activates one entry of ListFoodRandom and sets the matching icon. The OnSetData
 * methods fill a panel's image slots from an array of sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomFoodLoading : MonoBehaviour
{
    public Image[] imgBox0;
    public Image[] imgBox1;
    public Image[] imgBox2;
    public Image[] imgBox3;
    public Image[] imgBox4;
    public GameObject[] ListFoodRandom;
    public Sprite[] ListIconFood;
    public Sprite[] spriteFoodBurger;

    public Sprite[] spriteFoodSeafood;

    public Sprite[] spriteFoodSteakHouse;

    public Image icon;
    /// <summary>
    /// An int field defaults to 0, so any path that never assigns rand shows index 0.
    /// </summary>
    int rand;
    // Start is called before the first frame update
    void Start()
    {
        
        if(GameSetting.IDRestaurant==1)
        {
            if (PlayerPrefs.HasKey("key3"))
            {
                // Random.Range with int arguments excludes the upper bound, so this yields 0 to 4.
                rand = Random.Range(0, 5);
            }
            else if (PlayerPrefs.HasKey("key2"))
            {
                // Forcing index 3 shows the new unlock once, and storing key3 sends every later
                // load down the first branch.
                if (PlayerPrefs.GetInt("Levels") == 25 && MapController.instance)
                {
                    rand = 3;
                    PlayerPrefs.SetInt("key3", 1);
                   
                }
                else
                {
                    rand = Random.Range(0, 3);
                }
                
            }
            else if (PlayerPrefs.HasKey("key1"))
            {
               
                // With key1 set, the index is 2 on the unlock load, or else 0 or 1 at random.
                if (PlayerPrefs.GetInt("Levels") == 18 && MapController.instance)
                {
                    rand = 2;
                    PlayerPrefs.SetInt("key2", 1);
                }
                else
                {
                    rand = Random.Range(0, 2);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("Levels") == 4 && MapController.instance)
                {
                    rand = 1;
                    PlayerPrefs.SetInt("key1", 1);

                }

                else
                {
                    // Range(0, 1) can only return 0, so before any unlock the first panel always
                    // shows.
                    rand = Random.Range(0, 1);

                }
            }
        }
        else if(GameSetting.IDRestaurant == 2)
        {
            // Neither branch assigns rand, so restaurant 2 and any other ID fall through with rand
            // left at 0.
            if (PlayerPrefs.HasKey("key4"))
            {

            }
            else if (PlayerPrefs.HasKey("key5"))
            {

            }
        }
        else
        {
            
        }
        
        

        // The same rand indexes both arrays, so ListFoodRandom and ListIconFood need five entries
        // once key3 is set.
        ListFoodRandom[rand].SetActive(true);
        icon.sprite = ListIconFood[rand] ;
        // Resizes the icon to the pixel size of the new sprite, since icons may differ in size.
        icon.SetNativeSize();
    }
    void OnSetData()
    {
    }
    void OnSetDataBurger(int idFood)
    {
        // Each burger case passes three sprites. Case 1 reuses panel 0 with sprites 3 to 5, and an
        // unknown ID does nothing.
        switch (idFood)
        {
            case 0:
                OnSetDataPanel0(new[] { spriteFoodBurger[0], spriteFoodBurger[1], spriteFoodBurger[2] });
                break;

            case 1:
                OnSetDataPanel0(new[] { spriteFoodBurger[3], spriteFoodBurger[4], spriteFoodBurger[5] });
                break;
            case 2:
                
                OnSetDataPanel2(new[] { spriteFoodBurger[3], spriteFoodBurger[4], spriteFoodBurger[5] });
                break;
            case 3:
               
                OnSetDataPanel3(new[] { spriteFoodBurger[3], spriteFoodBurger[4], spriteFoodBurger[5] });
                break;
            default:
               
                break;

        }
    }
    void OnSetDataPanel0(Sprite[] spriteFood)
    {
        ListFoodRandom[0].SetActive(true);

        // The loop runs over the panel's slots, so spriteFood must have at least imgBox0.Length
        // entries.
        for ( int i =0; i < imgBox0.Length; i++)
        {
            imgBox0[i].sprite = spriteFood[i];
        }
    }
    void OnSetDataPanel1(Sprite[] spriteFood)
    {
        ListFoodRandom[1].SetActive(true);

        for (int i = 0; i < imgBox1.Length; i++)
        {
            imgBox1[i].sprite = spriteFood[i];
        }
    }
    void OnSetDataPanel2(Sprite[] spriteFood)
    {
        ListFoodRandom[2].SetActive(true);

        for (int i = 0; i < imgBox2.Length; i++)
        {
            imgBox2[i].sprite = spriteFood[i];
        }
    }
    void OnSetDataPanel3(Sprite[] spriteFood)
    {
        ListFoodRandom[3].SetActive(true);

        for (int i = 0; i < imgBox3.Length; i++)
        {
            imgBox3[i].sprite = spriteFood[i];
        }
    }
    void OnSetDataPanel4(Sprite[] spriteFood)
    {
        ListFoodRandom[4].SetActive(true);

        for (int i = 0; i < imgBox4.Length; i++)
        {
            imgBox4[i].sprite = spriteFood[i];
        }
    }
}
