/*
 * Sets which images of a ModelBooster slot are visible to show it as locked, in use, buyable or
 * unused. For unused, it also reads a saved count for the boost type from PlayerPrefsX into the
 * slot's quantity text. Each display method changes only the elements it names.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBoostHandle : MonoBehaviour
{

    public ModelBooster modelItemNoFire, modelItemTimer, modelItemPrice;
    public Sprite spriteCheck;

    void Start()
    {
       
    }

    private void OnEnable()
    {
    }

    void onClickUseNoFireItem() {
    }

    void onClickTimerItem()
    {
    }

    void onClickPriceItem()
    {
    }

    private void OnShowLockItem(ModelBooster modelBooster)
    {
        // Leaves imgCheck, imgPlus and txtQuantity as they were, so they may still show from an
        // earlier state.
        modelBooster.imgLock.gameObject.SetActive(true);
        modelBooster.imgIcon.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(false);
        modelBooster.imgUse.gameObject.SetActive(false);
    }

    private void OnShowUseItem(ModelBooster modelBooster)
    {
        modelBooster.imgCheck.gameObject.SetActive(true);
        modelBooster.imgUse.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(false);
        modelBooster.imgLock.gameObject.SetActive(false);
    }

    private void OnShowBuyItem(ModelBooster modelBooster)
    {
        // Hides the count text but shows its badge with imgPlus, so the badge shows a plus instead
        // of a number.
        modelBooster.imgUse.gameObject.SetActive(false);
        modelBooster.imgCheck.gameObject.SetActive(false);
        modelBooster.txtQuantity.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(true);
        modelBooster.imgPlus.gameObject.SetActive(true);
    }

    private void OnShowUnUseItem(ModelBooster modelBooster, GameSupport.BOOST_TYPE type)
    {
        modelBooster.imgCheck.gameObject.SetActive(false);
        modelBooster.imgUse.gameObject.SetActive(false);
        modelBooster.imgLock.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(true);
        // Each type has its own saved key with default 0, so a count never saved shows "0". A type
        // not listed leaves the text unchanged.
        switch (type)
        {
            case GameSupport.BOOST_TYPE.NOFIRE:
                // Adding string.Empty turns the int into text, so 3 becomes "3".
                modelBooster.txtQuantity.text = PlayerPrefsX.GetInt("BossterNofire", 0) + string.Empty;
                break;
            case GameSupport.BOOST_TYPE.PRICE:
                modelBooster.txtQuantity.text = PlayerPrefsX.GetInt("BossterPrice", 0) + string.Empty;
                break;
            case GameSupport.BOOST_TYPE.TIMER:
                modelBooster.txtQuantity.text = PlayerPrefsX.GetInt("BossterTimer", 0) + string.Empty;
                break;
        }
    }
}
