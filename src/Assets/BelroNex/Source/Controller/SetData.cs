/*
 * On a button click, after a short delay, restores or seeds the saved level and opens a loading
 * screen for the map scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetData : MonoBehaviour {
    public GameObject Canvas;
 	public GameObject buttonPlay;
    public GameObject character;
    public ProcessLoading _loading;
    private bool isDBFinal;
	private void Start()
	{
		// Once a tutorial map key exists, these flags are set to 1 at every start.
		if (PlayerPrefs.HasKey("TutorialMap"))
		{
			PlayerPrefs.SetInt("Starterpark", 1);
			PlayerPrefs.SetInt("ShowDaily", 1);
		}
		PlayerPrefs.SetString("deviceID", SystemInfo.deviceModel);
	}

	public void Loading(int timeAnimation, int nextScene)
	{
		Debug.Log("SetData Loading");
		_loading.gameObject.SetActive(true);
		_loading.StartLoading(timeAnimation, nextScene);
	}

	public void StartGame()
	{
		// On first play, level 1 is stored and a first-interaction event is sent.
		if (!PlayerPrefs.HasKey("Levels"))
		{
			PlayerPrefs.SetInt("Levels", 1);
			GameSetting.Num_Levels = 1;
			Loading(1, GameConstan.id_map);
			AnalyticsController.FirstInteraction();
		}
		else
		{
			GameSetting.Num_Levels = PlayerPrefs.GetInt("Levels");
			Loading(1, GameConstan.id_map);
		}
	}

    public void ClickButton() {
   		AudioManage.instance.PlayButtonClick();
     	// The click sound plays even when the game cannot start yet.
     	if(GameSetting.isStartGame == false)	
        	return;
		Invoke("StartGame",1.2f);
    }

}
