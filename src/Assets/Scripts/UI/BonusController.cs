/*
 * On Start, floats the object 50 local units upward over 1.2 seconds with LeanTween, then destroys
 * it; textCoin is filled by whoever spawns it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusController : MonoBehaviour
{
    public Text textCoin;

    private void Start()
    {
        float targetY = transform.localPosition.y + 50f;
        if (gameObject)
        {
            LeanTween.moveLocalY(gameObject, targetY, 1.2f).setOnComplete(() =>
            {
                if (gameObject)
                {
                    Destroy(gameObject);
                }
            });
        }
    }
}
