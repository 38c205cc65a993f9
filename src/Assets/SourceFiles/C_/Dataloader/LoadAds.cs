/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Facebook.Unity;

public class LoadAds : MonoBehaviour {

}
