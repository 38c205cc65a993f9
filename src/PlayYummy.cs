/*
 * Shows a randomly chosen praise-word animation together with a smile, then hides the whole object
 * once the word has played.
 */
using System;
using Spine.Unity;
using UnityEngine;

public class PlayYummy : MonoBehaviour
{
    [SerializeField] SkeletonAnimation ObjSkeleton;
    [SerializeField] SkeletonAnimation ObjSmile;

    public void PlayAnim()
    {
        // The integer Range excludes its upper bound, so rand is 1 to 4, with each case equally
        // likely.
        int rand = UnityEngine.Random.Range(1, 5);
        switch (rand)
        {
            case 1:
                ObjSkeleton.state.SetAnimation(0, "Awesome", false);
                Invoke("HideObject", 2f);
                break;
            case 2:
                ObjSkeleton.state.SetAnimation(0, "Delicious", false);
                Invoke("HideObject", 2f);
                break;
            case 3:
                ObjSkeleton.state.SetAnimation(0, "Tasty", false);
                Invoke("HideObject", 2f);
                break;
            case 4:
                ObjSkeleton.state.SetAnimation(0, "yummy", false);
                // The yummy clip gets 100/60 ≈ 1.67 s before the object hides, while the other
                // three get 2 s.
                Invoke("HideObject", 100 / 60f);
                break;
        }
        // The smile plays on its own skeleton whichever word was chosen.
        ObjSmile.state.SetAnimation(0, "smile", false);
    }

    void HideObject()
    {
        // Deactivates rather than destroys, so the object can be re-enabled and PlayAnim called
        // again.
        gameObject.SetActive(false);
    }
}
