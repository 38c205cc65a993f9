/*
 * Snaps the Image to half opacity, then fades it fully in over 0.7 s.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FadeImage : MonoBehaviour {



    Image img;
    private void Awake()
    {
        img = GetComponent<Image>();
    }

    private void Start()
    {

        img.DOFade(0.5f, 0f);
        img.DOFade(1, 0.7f);
    }

}
