/*
 * Plays short squash-and-stretch tweens on this object with LeanTween: a hop whose sizes depend on
 * GameSetting.IDRestaurant, and a quick pulse for food. The hop moves relative to the local height
 * captured when the object is enabled.
 */
using UnityEngine;

public class HandEffect : MonoBehaviour
{
    /// <summary>
    /// Local Y at enable time; the hop rises from and returns to this height.
    /// </summary>
    float localY;

    void OnEnable()
    {
        localY = transform.localPosition.y;
    }

    public void OnPlayEffect()
    {
        // Restaurants 1 and 2 use small absolute scales, 3 uses scales around 1; any other ID
        // plays nothing.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
            case 2:
                // Squash for 0.1s, then rise 0.1 and fall back (0.05s each) while stretching,
                // squashing again and settling at 0.0151, about 0.3s in total.
                LeanTween.scale(gameObject, new Vector3(0.0165f, 0.01425f, 0.015f), 0.1f).setOnComplete(() =>
                {
                    LeanTween.moveLocalY(gameObject, localY + 0.1f, 0.05f).setOnComplete(() =>
                    {
                        LeanTween.moveLocalY(gameObject, localY, 0.05f);
                    });
                    LeanTween.scale(gameObject, new Vector3(0.015f, 0.018f, 0), 0.1f).setOnComplete(() =>
                    {
                        LeanTween.scale(gameObject, new Vector3(0.0165f, 0.01425f, 0.015f), 0.1f)
                            .setOnComplete(() =>
                            {
                                LeanTween.scale(gameObject,
                                    new Vector3(0.0151f, 0.0151f, 0.015f), 0.1f);
                            });
                    });
                });
                break;
            case 3:
                LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete(() =>
                {
                    // The rise here is 20 local units, as this object's scale is around 1.
                    LeanTween.moveLocalY(gameObject, localY + 20f, 0.05f).setOnComplete(() =>
                    {
                        LeanTween.moveLocalY(gameObject, localY, 0.05f);
                    });
                    LeanTween.scale(gameObject, new Vector3(1f, 1.2f, 0), 0.1f).setOnComplete(() =>
                    {
                        LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete(() =>
                        {
                            LeanTween.scale(gameObject,
                                new Vector3(1f, 1f, 1f), 0.1f);
                        });
                    });
                });
                break;
        }
    }

    public void OnPlayEffectFood()
    {
        // Grows to 1.1 over 0.05s, then eases back to 1 over 0.1s.
        LeanTween.scale(gameObject, new Vector3(1.1f, 1.1f, 1.1f), 0.05f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(1f, 1f, 1f), 0.1f);
        });
    }
}
