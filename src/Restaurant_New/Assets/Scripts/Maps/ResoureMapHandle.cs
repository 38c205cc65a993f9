/*
 * Holds inspector-assigned sprites for the goal and map UI and exposes them through a static
 * Instance. Other scripts use it to swap images, as UIMapHandle does when it switches the
 * starter-pack button between the starter pack and special offer art.
 */
using UnityEngine;
using DG.Tweening;
public class ResoureMapHandle : MonoBehaviour
{
    public static ResoureMapHandle Instance
    {
        get; private set;
    }
    [Header("Sprite Goal Handle")]
    public Sprite spriteLike;
    public Sprite spriteDish;
    public Sprite spriteCoin;
    public Sprite spriteBurn;
    public Sprite spriteRecycle;
    public Sprite spriteCustomer;
    public Sprite spriteMedal;
    public Sprite spriteMedalDis;
    public Sprite spriteButtonEnable;
    public Sprite spriteButtonDis;
    [Header("Sprite Map Handle")]
    public Sprite spriteNetworkOff;
    [Header("Sprite Map Handle")]
    public Sprite spriteNetWorkOn;
    public Sprite spriteLockBoost;
    public Sprite spriteUnlockBoost;

    // Sprite circle bg
    public Sprite spriteCircleGreen;
    public Sprite spriteCircleRed;

    // Sprite bg
    public Sprite spriteBGGreen;
    public Sprite spriteBGPink;

    // Sprite UpgradeSeaRes
    public Sprite spriteSeafoodRes;

    // Sprite UpgradeSteakHouse
    public Sprite spriteSteakHouse;

    // Special Offer
    public Sprite spriteSpecialOffer;
    public Sprite spriteStarterPack;
    void Awake()
    {
        // Only the first instance registers. Unlike the other handles, a duplicate is not
        // destroyed; it just stays unregistered.
        if (Instance == null)
        {
            Instance = this;
        }
    }
}
