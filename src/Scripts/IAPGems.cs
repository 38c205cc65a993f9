/*
 * Fills the price and gem-count labels of a six-pack gem shop. Enabling the object copies prices
 * from GameSetting.localPriceArray, but only once the store controller exists. Start shows the
 * normal gem amounts. OnSetDataSales swaps in sale amounts and "% More" labels, which
 * OnSetActiveTextMore and OnDisableTextMore show or hide. Labels are matched to packs by index, so
 * element 0 is pack 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPGems : MonoBehaviour
{
    public static IAPGems instance { get; set; }
    public Text[] arrayPriceText;
    public Text[] arrayGemsText;
    public Text[] txtMore;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        RefeshData();
    }

    void Start()
    {
        OnSetData();
    }

    public void RefeshData()
    {
        if (IAPControler.m_StoreController != null)
        {
            IAPControler.instance.OnInitializedAgain();
            // The count is fixed at six, so arrayPriceText and localPriceArray need at least six
            // entries.
            for (int i = 0; i < 6; i++)
            {
                arrayPriceText[i].text = GameSetting.localPriceArray[i] + "";
            }
        }
    }

    public void OnSetDataSales()
    {
        int[] gems = { GameSetting.GemsPack1Sales, GameSetting.GemsPack2Sales, GameSetting.GemsPack3Sales, GameSetting.GemsPack4Sales, GameSetting.GemsPack5Sales, GameSetting.GemsPack6Sales };
        int[] salesOff = { GameSetting.GemsPack1SalesOff, GameSetting.GemsPack2SalesOff, GameSetting.GemsPack3SalesOff, GameSetting.GemsPack4SalesOff, GameSetting.GemsPack5SalesOff, GameSetting.GemsPack6SalesOff };
        // Unlike the sale labels below, this loop is not bounded by arrayGemsText, so that array
        // must hold all six packs.
        for (int i = 0; i < gems.Length; i++)
        {
            arrayGemsText[i].text = gems[i].ToString();
        }
        // Bounded by both arrays, so a txtMore with three entries labels only packs 1 to 3.
        for (int i = 0; i < txtMore.Length && i < salesOff.Length; i++)
        {
            txtMore[i].text = salesOff[i].ToString() + "% More";
        }
    }

    public void OnSetData()
    {
        int[] gems = { GameSetting.GemsPack1, GameSetting.GemsPack2, GameSetting.GemsPack3, GameSetting.GemsPack4, GameSetting.GemsPack5, GameSetting.GemsPack6 };
        for (int i = 0; i < gems.Length; i++)
        {
            arrayGemsText[i].text = gems[i].ToString();
        }
    }

    public void OnSetActiveTextMore()
    {
        for (int i = 0; i < txtMore.Length; i++)
        {
            txtMore[i].gameObject.SetActive(true);
        }
    }

    public void OnDisableTextMore()
    {
        for (int i = 0; i < txtMore.Length; i++)
        {
            txtMore[i].gameObject.SetActive(false);
        }
    }
}
