/*
 * Moves this object along a named iTween path, then credits its coin value, refreshes the top bar,
 * pulses the target and destroys itself. Start begins the move, and its oncomplete callback runs
 * scaleTopbar.
 */
using DG.Tweening;
using UnityEngine;

public class DestroyObject : MonoBehaviour
{
    public GameObject _target;
    public int Coins;
    public string path = string.Empty;


    public void Initialize(Transform destination, Transform parent, Vector3 localPosition, Vector3 localScale)
    {
        transform.SetParent(parent);
        transform.localPosition = localPosition;
        transform.localScale = localScale;
    }
    

    private void Start()
    {

        // iTween finds the callback by its string name, so renaming scaleTopbar would stop the
        // reward.
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(path), "time", 1f, "easetype", iTween.EaseType.easeInCirc, "oncomplete", "scaleTopbar"));
    }

    private void scaleTopbar()
    {

        GameSetting.Coins_Tip += Coins;
        GameSetting.Current_Coins += Coins;
        if (TopBar.instance != null)
        {
            TopBar.instance.updateProgressCoin();
        }
        iTween.ScaleTo(_target, iTween.Hash("scale", Vector3.one * 1.5f, "time", 0.3f));
        // The 0.5 s delay lets the 0.3 s grow finish before the target shrinks back to normal
        // size.
        iTween.ScaleTo(_target, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 0.5f));
        Destroy(gameObject);
    }

}
