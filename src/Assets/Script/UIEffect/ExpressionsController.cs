/*
 * Shows a random expression sprite, scales it in with an elastic ease, floats it to local y 250
 * over 1.5 seconds and destroys it when the float ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpressionsController : MonoBehaviour
{
    public Image ExpressImage;

    public Sprite[] LstSprHappy;

    private float moveUpto;

    public int expressions;

    void Awake()
    {
        // Integer Range returns 0 to 3, so LstSprHappy needs at least four sprites.
        int i = Random.Range(0, 4);
        ExpressImage.sprite = LstSprHappy[i];
    }

    void Start()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0.9f), "speed", 1, "easetype", "easeOutElastic"));
        moveUpto = gameObject.transform.localPosition.y - 100f;
        moveUp();
        Destroy(gameObject, 1.5f);
    }

    //move express object up from its parent 
    private void moveUp()
    {
        LeanTween.moveLocalY(gameObject, 250, 1.5f);
    }

    private void disableExpressions()
    {
        ExpressImage.enabled = false;
    }
}
