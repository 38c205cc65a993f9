// The pop of a customer's order bubble when it is tapped.
using UnityEngine;

public class StatePopupAnimation : MonoBehaviour
{
    public void BubbleEffect()
    {
        // Cancelling and resetting the scale first makes a new tap restart the pop from size 1.
        LeanTween.cancel(gameObject);
        transform.localScale = Vector3.one;
        LeanTween.scale(gameObject, new Vector3(1.15f, 0.9f, 1f), 0.1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(0.95f, 1.1f, 1f), 0.1f).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, Vector3.one, 0.1f);
            });
        });
    }
}
