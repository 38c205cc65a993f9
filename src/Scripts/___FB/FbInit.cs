/*
 * Starts the Facebook SDK when the scene begins, provided the connectivity check passes and the
 * SDK isn't already initialized. Once init completes, it activates the app, sets the share dialog
 * mode and logs two app events.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class FbInit : MonoBehaviour
{

    void Start()
    {
        Debug.Log("FbInit Start");
        if (Connectivity.HasInternet()){
            Debug.Log("FbInit Start");
            if (!FB.IsInitialized)
            {
                Debug.Log("FbInit Start");
                // Initialize the Facebook SDK
                FB.Init(OnInitComplete, OnHideUnity);
            }
        }
    }

    private void OnInitComplete()
    {
        // EVENT TO FACEBOOK
        FB.ActivateApp();
        FB.Mobile.ShareDialogMode = ShareDialogMode.DEFAULT;
        var activationeventparams = new Dictionary<string, object>();
        activationeventparams["app_activated"] = "FBActivated";
        FB.LogAppEvent(AppEventName.ActivatedApp, 1.0f, activationeventparams);

        var activationeventparameters = new Dictionary<string, object>();
        activationeventparameters["Finish_loading_level"] = "Finish_loading_level";
        FB.LogAppEvent("Finish_loading_level", 1.0f, activationeventparameters);        
    }


    /// <summary>
    /// Called by the SDK when it pauses or resumes the game around its own UI; it only logs the
    /// state.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Success Response: OnHideUnity Called " + isGameShown);
    }
}
