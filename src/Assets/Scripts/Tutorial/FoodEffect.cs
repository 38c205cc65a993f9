// A served dish flying along the iTween path pathName to the top bar's icon.
using UnityEngine;

public class FoodEffect : MonoBehaviour
{
    public string pathName = string.Empty;

    private void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(pathName), "time", 0.8f, "easetype", iTween.EaseType.linear, "oncomplete", "OnComplete"));
    }

    void OnComplete()
    {
        if (TopBar.instance != null)
        {
            iTween.ScaleTo(TopBar.instance.iconCoins.gameObject, iTween.Hash("scale", Vector3.one * 1.5f, "time", 0.3f));
            iTween.ScaleTo(TopBar.instance.iconCoins.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 0.5f));
        }
        Destroy(gameObject);
    }
}
