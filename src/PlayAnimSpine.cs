/*
 * Drives a Spine SkeletonAnimation on this object. A logo object plays its intro once at Start,
 * while a looping non-logo object sets its animation name every 5 seconds.
 */
using Spine.Unity;
using UnityEngine;

public class PlayAnimSpine : MonoBehaviour
{
    public SkeletonAnimation ObjSkeleton;
    public bool isLogo;
    public bool isLoop;

    void Awake()
    {
        // Replaces any inspector assignment with the SkeletonAnimation on this same object.
        ObjSkeleton = GetComponent<SkeletonAnimation>();
        if (isLoop && !isLogo)
        {
            // The first call runs immediately and then repeats every 5 s.
            InvokeRepeating("LoopAnim", 0f, 5f);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (isLogo)
        {
            PlayAnimLogo();
        }
    }

    private void LoopAnim()
    {
        ObjSkeleton.AnimationName = "animation";
    }

    void PlayAnimLogo()
    {
        // Plays on track 0 without looping.
        ObjSkeleton.state.SetAnimation(0, "cooking-idol", false);
    }

    void PlayAnimLogoLoop()
    {
        ObjSkeleton.state.SetAnimation(0, "6", true);
    }
}
