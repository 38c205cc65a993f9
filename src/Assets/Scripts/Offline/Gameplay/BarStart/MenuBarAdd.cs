/*
 * A bar-menu slot that the player taps to send a customer toward payment, with a
 * squash-and-stretch tap effect and a "-3" coin popup. A tap while a customer is selected only
 * cancels that selection. Otherwise the slot's index and position type go into the shared
 * GameSetting queues. The GamePlay move starts only when the queue was empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuBarAdd : MonoBehaviour
{
    public GameObject CoinsMinus;

    public GameObject CheckClick;

    public bool isFull;

    public int idFood;

    public TypePosChar TypePos;
    public Image Img1;

    /// <summary>
    /// Chains four 0.1 s scale tweens through completion callbacks, so each starts only after the
    /// previous one ends; the whole bounce lasts 0.4 s.
    /// </summary>
    public void OnPlayEffect()
    {
        LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(1.0f, 1.2f, 0f), 0.1f).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete(() =>
                {
                    LeanTween.scale(gameObject, new Vector3(1f, 1f, 1f), 0.1f);
                });
            });
        });

    }

    public void StartMoveCharacter(int index)
    {
        // While a customer is selected, the tap only restores the animation of each selected
        // customer and clears the flag; nothing is queued.
        if (Singleton<GamePlay>.Instance.IsSelectedCustomer)
        {
            for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
            {
                if (GameSetting.LstCustomerCreate[i].isSelect)
                    GameSetting.LstCustomerCreate[i].CheckStateAnim();
            }
            Singleton<GamePlay>.Instance.IsSelectedCustomer = false;
        }
        else
        {
            OnPlayEffect();
            CheckClick.SetActive(true);
            AudioManage.instance.PlayButtonClick();
            if (GameSetting.ListId.Count == 0)
            {
                // ListId and ListTypePos are always appended together, so the same index in each
                // refers to the same tap.
                GameSetting.ListId.Add(index);
                GameSetting.ListTypePos.Add(TypePos);
                Singleton<GamePlay>.Instance.MoveCharacter(index, Target.PAYMENT);
            }
            else if (GameSetting.ListId.Count != 0)
            {
                GameSetting.ListId.Add(index);
                GameSetting.ListTypePos.Add(TypePos);
            }
            Singleton<GamePlay>.Instance.TypePos = TypePos;
        }
    }

    public void EffectMinusCoin()
    {
        // The popup is parented with worldPositionStays false, so it appears at this slot's local
        // origin at unit scale.
        var Coin = Instantiate(CoinsMinus);
        Coin.transform.SetParent(this.transform, false);
        Coin.transform.localPosition = Vector3.zero;
        Coin.transform.localScale = Vector3.one;

        Coin.GetComponent<BonusController>().textCoin.text = "-3";
    }
}
