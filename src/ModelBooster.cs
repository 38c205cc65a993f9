/*
 * Serializable group of UI references for one booster slot: quantity and unlock-level texts, a
 * Spine spin animation, and background, state, icon, check and plus images.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ModelBooster
{
    public Text txtQuantity;
    public Text txtUnlockLevel;
    public SkeletonGraphic animationSpin;
    public Image imgBG;
    public Image imgUse;
    public Image imgLock;
    public Image imgIcon;
    public Image imgQuanity;
    public Image imgCheck;
    public Image imgPlus;
}
