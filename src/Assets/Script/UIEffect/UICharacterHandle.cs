/*
 * Switches a Spine character to a looping idle animation once its say animation finishes.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UICharacterHandle : MonoBehaviour
{
    private SkeletonGraphic animationCharacter;

    private void Start()
    {
        animationCharacter = GetComponent<SkeletonGraphic>();
        animationCharacter.startingLoop = false;
        animationCharacter.AnimationState.Complete += onCompleteEvent;
    }

    /// <summary>
    /// Called for every completed track entry, but only the say animation triggers the switch.
    /// </summary>
    void onCompleteEvent(TrackEntry entry)
    {
        if (entry.Animation.Name == "say")
        {
            animationCharacter.startingAnimation = "idle";
            animationCharacter.startingLoop = true;
            // Reinitializing the skeleton makes the new starting animation and loop flag take
            // effect.
            animationCharacter.Initialize(true);
        }
    }
}
