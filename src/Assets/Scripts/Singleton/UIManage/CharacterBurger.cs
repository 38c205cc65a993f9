// One chef of the Decorate screen: locked until its level, bought with gems or coins, then put in use (one at a time).
using UnityEngine;
using GameSupport;

public class CharacterBurger : MonoBehaviour
{
    public ModelCharacter modelCharacter;
    // What each chef brings, by id from 13 (the first chef: nothing): the kind GameData reads, modelCharacter.data its amount.
    static readonly string[] Deltas = { "", PlayerPrefKey.DELTA_SPEED_CHARACTER_BURGER, PlayerPrefKey.DELTA_CUSTOMER_PATIENCE_BURGER, PlayerPrefKey.DELTA_TIPS_BURGER };

    void Start()
    {
        modelCharacter.btnBuy.onClick.AddListener(OnClickBuy);
        OnInitData(modelCharacter.id);
    }

    public void OnInitData(int id)
    {
        modelCharacter.id = id;
        // Locked while the player's level is below unlockAt; locked chefs get no Buy button.
        bool locked = GameData.OnGetLevel() < modelCharacter.unlockAt;
        bool bought = GameData.IsBoughtCharacter(id);
        // An in-use id counts only if it was bought, so a stored id that was never bought shows no
        // Use mark.
        bool inUse = bought && PlayerPrefs.GetInt(PlayerPrefKey.USE_CHARACTER_BURGER, 0) == id;

        modelCharacter.imgMark.gameObject.SetActive(locked);
        modelCharacter.txtLock.gameObject.SetActive(locked);
        modelCharacter.txtLock.text = "Unlock at level " + modelCharacter.unlockAt;
        modelCharacter.btnBuy.gameObject.SetActive(!locked && !inUse);
        modelCharacter.imgUse.gameObject.SetActive(inUse);
        // A positive gemPrice means the chef costs gems, otherwise coins; neither price icon shows
        // once bought.
        modelCharacter.imgGem.gameObject.SetActive(!bought && modelCharacter.gemPrice > 0);
        modelCharacter.imgCoin.gameObject.SetActive(!bought && modelCharacter.gemPrice <= 0);
        modelCharacter.txtGem.text = modelCharacter.gemPrice.ToString();
        modelCharacter.txtCoin.text = modelCharacter.coinPrice.ToString();
        modelCharacter.txtBuy.text = bought ? "Use" : "Buy";
    }

    public void OnUnUse()
    {
        OnInitData(modelCharacter.id);
    }

    void OnClickBuy()
    {
        AudioManage.instance.PlayButtonClick();
        int id = modelCharacter.id;
        // The first click buys and the next click uses, since buying only relabels the button to
        // "Use".
        if (!GameData.IsBoughtCharacter(id))
        {
            if (modelCharacter.gemPrice > 0)
            {
                // Short of gems, the click does nothing, with no message.
                if (GameConstan.GetGem() < modelCharacter.gemPrice) return;
                GameConstan.AddGem(-modelCharacter.gemPrice);
            }
            else
            {
                if (GameConstan.GetCoin() < modelCharacter.coinPrice) return;
                GameConstan.AddCoin(-modelCharacter.coinPrice);
            }
            GameData.OnSaveBoughtCharacter(id);
            OnInitData(id);
            return;
        }
        GameData.OnSetUseCharacter(id);
        // Ids outside the table store an empty kind and no amount; for example id 15 picks
        // Deltas[2], customer patience.
        string delta = id >= 13 && id - 13 < Deltas.Length ? Deltas[id - 13] : "";
        PlayerPrefs.SetString(PlayerPrefKey.TYPE_USE_BURGER, delta);
        if (delta.Length > 0) PlayerPrefs.SetFloat(delta, modelCharacter.data);
        OnInitData(id);
        // Skipped when no UIDecorateHandle instance exists.
        if (UIDecorateHandle.Instance)
        {
            UIDecorateHandle.Instance.OnUnUseCharacter(modelCharacter);
        }
    }
}
