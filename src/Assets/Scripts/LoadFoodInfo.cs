/*
 * Fills up to three images with food sprites for the dish chosen in _foodInfo, loading them from
 * Resources each time the object is enabled so the pictures follow the current upgrade levels in
 * GameSetting. Each path has the form "Steakhouse/Up" + level + "/" + name + "_Food"; for example,
 * a Bittet_Up of 2 gives "Steakhouse/Up2/Bittet_Food".
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadFoodInfo : MonoBehaviour
{
    /// <summary>
    /// Fourteen dishes in two groups of seven: Bittet entries always load the Bittet sprite into
    /// ImgItem1, and Duiga entries load the Duiga sprite there.
    /// </summary>
    public enum FoodInfo
    {
        Bittet1,
        Bittet2,
        Bittet3,
        Bittet4,
        Bittet5,
        Bittet6,
        Bittet7,
        Duiga1,
        Duiga2,
        Duiga3,
        Duiga4,
        Duiga5,
        Duiga6,
        Duiga7
    };
    /// <summary>
    /// An image that a case does not assign keeps whatever sprite it had, so entries 4 of each
    /// group leave ImgItem2 and ImgItem3 unchanged.
    /// </summary>
    [SerializeField] private Image ImgItem1;
    [SerializeField] private Image ImgItem2;
    [SerializeField] private Image ImgItem3;
    [SerializeField] private Image ImgItem4;
    public FoodInfo _foodInfo;

    void OnEnable()
    {
        switch (_foodInfo)
        {
            case FoodInfo.Bittet1:
                // Resources.Load returns null when no sprite exists at the path, which leaves the
                // image with no sprite.
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bittet_Up + "/" + "Bittet_Food");
                // The second item depends on the entry: Mangtay for 1 and 5, Bap for 2 and 6, and
                // both for 3 and 7, with Mangtay second and Bap third.
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Mangtay_Up + "/" + "Mangtay_Food");
                break;
            case FoodInfo.Bittet2:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bittet_Up + "/" + "Bittet_Food");
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bap_Up + "/" + "Bap_Food");
                break;
            case FoodInfo.Bittet3:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bittet_Up + "/" + "Bittet_Food");
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Mangtay_Up + "/" + "Mangtay_Food");
                ImgItem3.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bap_Up + "/" + "Bap_Food");
                break;
            case FoodInfo.Bittet4:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bittet_Up + "/" + "Bittet_Food");
                break;
            case FoodInfo.Bittet5:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bittet_Up + "/" + "Bittet_Food");
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Mangtay_Up + "/" + "Mangtay_Food");
                break;
            case FoodInfo.Bittet6:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bittet_Up + "/" + "Bittet_Food");
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bap_Up + "/" + "Bap_Food");
                break;
            case FoodInfo.Bittet7:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bittet_Up + "/" + "Bittet_Food");
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Mangtay_Up + "/" + "Mangtay_Food");
                ImgItem3.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Bap_Up + "/" + "Bap_Food");
                break;
            case FoodInfo.Duiga1:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Duiga_Up + "/" + "Duiga_Food");
                // The Duiga group pairs Khoaitay for 1 and 5, and the Rauga_Up level with the
                // Lectuce_Food sprite for 2 and 6. Entries 3 and 7 use both: 3 puts lettuce second
                // and 7 puts Khoaitay second.
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Khoaitay_Up + "/" + "Khoaitay_Food");
                break;
            case FoodInfo.Duiga2:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Duiga_Up + "/" + "Duiga_Food");
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Rauga_Up + "/" + "Lectuce_Food");
                break;
            case FoodInfo.Duiga3:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Duiga_Up + "/" + "Duiga_Food");
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Rauga_Up + "/" + "Lectuce_Food");
                ImgItem3.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Khoaitay_Up + "/" + "Khoaitay_Food");
                break;
            case FoodInfo.Duiga4:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Duiga_Up + "/" + "Duiga_Food");
                break;
            case FoodInfo.Duiga5:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Duiga_Up + "/" + "Duiga_Food");
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Khoaitay_Up + "/" + "Khoaitay_Food");
                break;
            case FoodInfo.Duiga6:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Duiga_Up + "/" + "Duiga_Food");
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Rauga_Up + "/" + "Lectuce_Food");
                break;
            case FoodInfo.Duiga7:
                ImgItem1.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Duiga_Up + "/" + "Duiga_Food");
                ImgItem2.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Khoaitay_Up + "/" + "Khoaitay_Food");
                ImgItem3.sprite = Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Rauga_Up + "/" + "Lectuce_Food");
                break;
        }
    }

}
