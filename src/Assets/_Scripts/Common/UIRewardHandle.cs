/*
 * Grants a one-time coin reward for an upgrade milestone and plays the popup that shows it. A
 * caller passes a reward type of 1 to 3 to one of the OnRewardUpgrade methods. That call reads the
 * coin amount from the UpgradeReward table in a SQLite file, adds the coins, and sets a
 * PlayerPrefs flag so the gift is marked as claimed. It then starts a tween chain: the popup
 * scales in, the coin group appears and bounces, and finally the OK button shows. OK resets the
 * popup's pieces, refreshes whichever upgrade panels and top bar exist, and hides this object.
 */
using System;
using System.IO;
using DG.Tweening;
using Mono.Data.Sqlite;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UIRewardHandle : MonoBehaviour
{
	[SerializeField]
	private Text txtNumCoinIAP;

	[SerializeField]
	private Text txtNumGemIAP;

	[SerializeField]
	private GameObject PopupRewardIAP;

	[SerializeField]
	private GameObject groupCoin;

	[SerializeField]
	private GameObject groupGem;

	[SerializeField]
	private GameObject groupReward;

	[SerializeField]
	private SkeletonGraphic box;

	[SerializeField]
	private Button btnOK;

	/// <summary>
	/// ConnectDB replaces this connection on every reward lookup.
	/// </summary>
	private SqliteConnection _conn;

	/// <summary>
	/// OnLoadReward disposes _cmd and closes _reader after each query.
	/// </summary>
	private SqliteCommand _cmd;

	private SqliteCommand _cmd1;

	private SqliteDataReader _reader;

	private SqliteDataReader _reader1;

	/// <summary>
	/// Coin amount of the latest claimed reward; the OnRewardProgress methods write it and
	/// ShowStep2 displays it.
	/// </summary>
	private int reward;

	private string path = string.Empty;

	private void Start()
	{
		OnSettingButtons();
	}

	private void OnSettingButtons()
	{
		btnOK.onClick.AddListener(OnClickClaimButton);
	}

	private void OnClickClaimButton()
	{
		AudioManage.instance.PlayButtonClick();
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
		btnOK.gameObject.SetActive(false);
		// Resets the box animation and hides both groups so the popup can play again from the
		// start.
		box.Initialize(true);
		groupCoin.SetActive(false);
		groupGem.SetActive(false);
		// A zero-duration move snaps groupReward back to y = -65, so the next ShowStep2 starts its
		// rise to 69 from the same place.
		groupReward.transform.DOLocalMoveY(-65f, 0f).SetUpdate(true);
		// Refreshes each panel that currently has an instance so its coin display includes the
		// reward just added.
		if ((bool)UIUpgradeHandle.Instance)
		{
			UIUpgradeHandle.Instance.OnRefreshData();
		}
		if ((bool)UIUpgradeSeafood.Instance)
		{
			UIUpgradeSeafood.Instance.OnRefreshData();
		}
		if ((bool)UIUpgradeSteakHouse.Instance)
		{
			UIUpgradeSteakHouse.Instance.OnRefreshData(false);
		}
		if ((bool)TopBarMap.instance)
		{
			TopBarMap.instance.updateCoinGem();
		}
		base.gameObject.SetActive(false);
	}

	public void OnShowRewardEffect()
	{
		PopupRewardIAP.SetActive(true);
		// SetUpdate(true) runs the tween on unscaled time, so it still plays while Time.timeScale
		// is 0. The 2.5 s scale to one works as the delay before ShowStep2.
		PopupRewardIAP.transform.DOScale(Vector3.one, 2.5f).SetUpdate(true).OnComplete(delegate
		{
			ShowStep2();
		});
	}

	private void ShowStep2()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
		groupCoin.SetActive(true);
		txtNumCoinIAP.text = "+" + reward;
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
		// Rises to 69 in 0.2 s, grows to 1.3, then settles back to 1. OK is shown only once the
		// whole chain of about 0.6 s has finished.
		groupReward.transform.DOLocalMoveY(69f, 0.2f).SetUpdate(true).OnComplete(delegate
		{
			groupReward.transform.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.2f).SetUpdate(true).OnComplete(delegate
			{
				groupReward.transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(delegate
				{
					btnOK.gameObject.SetActive(true);
				});
			});
		});
	}

	private void OnRewardProgress(int rewardType)
	{
		// Each case looks up the amount, adds coins, and sets the claim key that
		// UIUpgradeHandle.OnCheckReward reads to hide that gift. Any other type does nothing and
		// leaves reward unchanged.
		switch (rewardType)
		{
		case 1:
			reward = OnLoadReward(rewardType);
			GameConstan.AddCoin(reward, false);
			PlayerPrefs.SetInt("BURGER_REWARD_UPGRADE_1", 1);
			txtNumCoinIAP.text = "+" + reward;
			break;
		case 2:
			reward = OnLoadReward(rewardType);
			GameConstan.AddCoin(reward, false);
			PlayerPrefs.SetInt("BURGER_REWARD_UPGRADE_2", 1);
			txtNumCoinIAP.text = "+" + reward;
			break;
		case 3:
			reward = OnLoadReward(rewardType);
			GameConstan.AddCoin(reward, false);
			PlayerPrefs.SetInt("BURGER_REWARD_UPGRADE_3", 1);
			txtNumCoinIAP.text = "+" + reward;
			break;
		}
	}

	private void OnRewardProgressSeafood(int rewardType)
	{
		// Same steps as OnRewardProgress, but sets the SEAFOOD claim keys.
		switch (rewardType)
		{
		case 1:
			reward = OnLoadReward(rewardType);
			GameConstan.AddCoin(reward, false);
			PlayerPrefs.SetInt("SEAFOOD_REWARD_UPGRADE_1", 1);
			txtNumCoinIAP.text = "+" + reward;
			break;
		case 2:
			reward = OnLoadReward(rewardType);
			GameConstan.AddCoin(reward, false);
			PlayerPrefs.SetInt("SEAFOOD_REWARD_UPGRADE_2", 1);
			txtNumCoinIAP.text = "+" + reward;
			break;
		case 3:
			reward = OnLoadReward(rewardType);
			GameConstan.AddCoin(reward, false);
			PlayerPrefs.SetInt("SEAFOOD_REWARD_UPGRADE_3", 1);
			txtNumCoinIAP.text = "+" + reward;
			break;
		}
	}

	private void OnRewardProgressSteakHouse(int rewardType)
	{
		// Same steps with the STEAKHOUSE keys. Case 1 does not set the coin text here; ShowStep2
		// sets it later anyway.
		switch (rewardType)
		{
		case 1:
			reward = OnLoadReward(rewardType);
			GameConstan.AddCoin(reward, false);
			PlayerPrefs.SetInt("STEAKHOUSE_REWARD_UPGRADE_1", 1);
			break;
		case 2:
			reward = OnLoadReward(rewardType);
			GameConstan.AddCoin(reward, false);
			PlayerPrefs.SetInt("STEAKHOUSE_REWARD_UPGRADE_2", 1);
			txtNumCoinIAP.text = "+" + reward;
			break;
		case 3:
			reward = OnLoadReward(rewardType);
			GameConstan.AddCoin(reward, false);
			PlayerPrefs.SetInt("STEAKHOUSE_REWARD_UPGRADE_3", 1);
			txtNumCoinIAP.text = "+" + reward;
			break;
		}
	}

	private void ConnectDB()
	{
		try
		{
			// Android keeps the database under persistentDataPath. Other platforms read it from
			// dataPath.
			if (Application.platform != RuntimePlatform.Android)
			{
				path = Application.dataPath + "/" + GameConstan.dataName;
			}
			else
			{
				path = Application.persistentDataPath + "/" + GameConstan.dataName;
			}
			// When the file is missing, its bytes are read from the packaged assets through a jar
			// URL. The loop blocks until the download finishes, and the bytes are then written to
			// the path.
			if (!File.Exists(path))
			{
				WWW wWW = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				while (!wWW.isDone)
				{
				}
				File.WriteAllBytes(path, wWW.bytes);
			}
			// A saved PATH_DATABASE overrides the default path, but only if that file exists.
			if (PlayerPrefs.HasKey("PATH_DATABASE") && File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
			{
				_conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
			}
			else
			{
				_conn = new SqliteConnection("URI=file:" + path);
			}
			_conn.Open();
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.Log(ex.ToString());
		}
	}

	private int OnLoadReward(int type)
	{
		int result = 0;
		ConnectDB();
		// The literal 1 makes the query WHERE ID='1' for every type. Type is used as the column
		// index, so type 2 reads the third column of that row.
		string cmdText = "SELECT * FROM UpgradeReward WHERE ID='" + 1 + "'";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		// If several rows match, the last one read wins. If no row matches, the result stays 0.
		while (_reader.Read())
		{
			result = _reader.GetInt32(type);
		}
		_cmd.Dispose();
		_reader.Close();
		return result;
	}

	public void onShowReward()
	{
		OnShowRewardEffect();
	}

	public void OnRewardUpgrade(int type)
	{
		OnRewardProgress(type);
		onShowReward();
	}

	public void OnRewardUpgradeSeafood(int type)
	{
		OnRewardProgressSeafood(type);
		onShowReward();
	}

	public void OnRewardUpgradeSteakHouse(int type)
	{
		OnRewardProgressSteakHouse(type);
		onShowReward();
	}
}
