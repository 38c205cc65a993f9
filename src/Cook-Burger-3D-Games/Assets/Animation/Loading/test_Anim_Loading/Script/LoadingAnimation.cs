/*
 * Drives a loading screen. beginAnimLoading repeats an entry animation every 3 s and starts an
 * iTween value tween from 0 to 0.97 over timeLoad seconds. That tween feeds changeVals, which sets
 * the bar fill and a percentage in sliderText. Update also writes "Loading..." into the same Text
 * each frame and pulses its alpha. OnEnable hides Canvas/Firework when that object exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingAnimation : MonoBehaviour
{
    [SerializeField]
    List<GameObject>item = new List<GameObject>();
    [SerializeField]
    GameObject disk, slider, sliderText,levelScene;

    [SerializeField]
    Text loadingTxt;
    public float timeLoad;
    public static GameObject gameObj;

    private void OnEnable()
    {
        GameObject ob= GameObject.Find("Canvas/Firework");
        if (ob)
            ob.SetActive(false);
    }
    public void beginAnimLoading( string nameMethod, GameObject Object)
    {
        // Calls Animation by name at once, then every 3 s.
        InvokeRepeating("Animation", 0.0f, 3.0f);       
            animSlider( nameMethod,Object);      
    }

    void animSlider( string nameMethod, GameObject Object)
    {
        // iTween calls changeVals on this object with each interpolated value, and the bar stops
        // just short of full at 0.97.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.97f, "time", timeLoad, "onupdate", "changeVals", "onupdatetarget", gameObject));
    }

    void changeVals(float val)
    {
        slider.GetComponent<Image>().fillAmount = val;
        // The cast truncates, so 0.456 becomes "45%".
        sliderText.GetComponent<Text>().text = (int)(val * 100) + "%";
    }

    private void Update()
    {
        loadingTxt = sliderText.GetComponent<Text>();        
        loadingTxt.text = "Loading...";

        // PingPong moves alpha from 0 to 1 and back over 2 s.
        loadingTxt.color = new Color(loadingTxt.color.r, loadingTxt.color.g, loadingTxt.color.b, Mathf.PingPong(Time.time, 1));
    }

    public void Animation()
    {
        transform.position = Vector3.zero;
        iTween.MoveFrom(disk, iTween.Hash("x", -1000, "time", 0.4f, "islocal", true));
        for (int i = 0; i < item.Count; i++)
        {
            // Each item starts 600 units above its local position and drops into place. The 0.5 +
            // 0.2 * i delay staggers them, so item 2 starts at 0.9 s.
            iTween.MoveFrom(item[i], iTween.Hash("y", 600, "islocal", true, "time", .4f, "delay", .5f + (.2f * i), "oncomplete", "completeAnimation", "oncompletetarget", gameObject));
        }
    }

    void completeAnimation()
    {
    }
}
