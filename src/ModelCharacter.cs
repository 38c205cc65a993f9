/*
 * Serializable record that pairs a character's id, name, coin and gem prices and unlock value with
 * the texts, images, Spine animation, animation parent and buy button that display it.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ModelCharacter
{
    public int id;
    public string name;
    public int gemPrice;
    public int coinPrice;
    public int unlockAt;
    public int data;
    public Image imgUse;
    public Image imgLight;
    public Image imgItem;
    public Image imgArrow1;
    public Image imgCoin;
    public Image imgGem;
    public Image imgMark;
    public Text txtCoin;
    public Text txtGem;
    public Text txtDescription;
    public Text txtLock;
    public Text txtBuy;
    public SkeletonGraphic animationCharacter;
    public GameObject parentAnimation;
    public Button btnBuy;
}
