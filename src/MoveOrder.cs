/*
 * Flies this object to _target along a small arc and then destroys it. Start wraps the object in a
 * new parent at the same spot. The parent slides linearly to the target in world space while the
 * child hops up and back down in local space, so the two motions add into an arc.
 */
using UnityEngine;

public class MoveOrder : MonoBehaviour
{
    public Transform _target;
    public int idFood;

    // Use this for initialization
    void Start()
    {
        GameObject parent = new GameObject("Parent");
        parent.transform.SetParent(transform.parent);
        parent.transform.position = transform.position;
        transform.SetParent(parent.transform);
        // Total flight time in seconds. Each half of the hop takes y / 2, so the object spends
        // 0.25 s rising and 0.25 s falling.
        float y = 0.5f;
        // When the parent reaches the target, iTween calls onComplete by name on this gameObject.
        iTween.MoveTo(parent, iTween.Hash("position", _target.transform.position, "islocal", false, "time", y, "easetype", iTween.EaseType.linear, "oncomplete", "onComplete", "oncompletetarget", this.gameObject));
        iTween.MoveBy(this.gameObject, iTween.Hash("y", 0.3f, "time", y / 2, "easetype", iTween.EaseType.easeOutQuart));
        // Starts once the rise has ended and returns the child to local y 0, so it lands on the
        // parent just as the slide finishes.
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 0, "islocal", true, "delay", y / 2, "time", y / 2, "easetype", iTween.EaseType.easeInCubic));
    }

    void onComplete()
    {
        Destroy(this.gameObject);
    }
}
