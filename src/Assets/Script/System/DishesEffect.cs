/*
 * On enable, moves the object to the top bar's coin icon over 0.5 seconds, then pulses that icon
 * to 1.5 times its size and back, and destroys itself.
 */
using UnityEngine;

public class DishesEffect : MonoBehaviour
{
    void OnEnable()
    {
        LeanTween.move(gameObject, TopBar.instance.iconCoins.transform.position, 0.5f).setOnComplete(OnComplete);
    }

    void OnComplete()
    {
        iTween.ScaleTo(TopBar.instance.iconCoins.gameObject, iTween.Hash("scale", Vector3.one * 1.5f, "time", 0.3f));
        iTween.ScaleTo(TopBar.instance.iconCoins.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 0.5f));
        Destroy(gameObject);
    }
}
