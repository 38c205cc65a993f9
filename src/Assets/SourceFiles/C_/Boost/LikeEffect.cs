/*
 * Flies this object along a named iTween path, then pulses the top bar's coin icon and destroys
 * itself.
 */
using UnityEngine;

public class LikeEffect : MonoBehaviour {

    public float _time;
    public string path = string.Empty;
    private void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(path), "time", _time, "easetype", iTween.EaseType.linear, "oncomplete", "OnComplete"));
    }
    void OnComplete()
    {
        iTween.ScaleTo(TopBar.instance.iconCoins.gameObject, iTween.Hash("scale", Vector3.one * 1.5f, "time", 0.3f));
        // The 0.5 s delay lets the 0.3 s grow finish before shrinking back.
        iTween.ScaleTo(TopBar.instance.iconCoins.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f,"delay",0.5f));
        Destroy(this.gameObject);
    }


}
