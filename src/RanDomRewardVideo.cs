/*
 * Drives a reward box on the win screen. OnEnable reads three percentage weights from row ID 1 of
 * the PerBonus SQLite table, and Start rolls 0-99 against them to grant coins, gems or a booster.
 * Two seconds later, OpenBox reveals the reward and the claim button. Rewards are credited through
 * GameConstan as soon as they are rolled, so Claim records level gem flags, re-enables GameWin's
 * buttons, counts opened boxes and hides the box. Static fields on GameWin and GameSetting carry
 * shared state: isReward and checkTypeBox choose the branch, and Num_Levels selects level-based
 * gems.
 */
using System;
using DG.Tweening;
using Mono.Data.Sqlite;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class RanDomRewardVideo : MonoBehaviour
{
	/// <summary>
	/// Picks a location, persistentDataPath on Android and dataPath elsewhere, and copies the
	/// database there from the APK assets if no file exists yet. It then opens the file named by
	/// the PATH_DATABASE preference when that file exists, or else the local copy. Errors are only
	/// logged.
	/// </summary>
	public void ConnectDB()
	{
		try
		{
			bool flag = Application.platform != RuntimePlatform.Android;
			if (flag)
			{
				this.path = Application.dataPath + "/" + GameConstan.dataName;
			}
			else
			{
				this.path = Application.persistentDataPath + "/" + GameConstan.dataName;
			}
			bool flag2 = !System.IO.File.Exists(this.path);
			if (flag2)
			{
				WWW wwwLoad = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				while (!wwwLoad.isDone)
				{
				}
				System.IO.File.WriteAllBytes(this.path, wwwLoad.bytes);
			}
			bool flag3 = PlayerPrefs.HasKey("PATH_DATABASE") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE"));
			if (flag3)
			{
				this._conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
			}
			else
			{
				this._conn = new SqliteConnection("URI=file:" + this.path);
			}
			this._conn.Open();
		}
		catch (Exception arg)
		{
			Debug.Log(arg);
		}
	}

	/// <summary>
	/// Reads columns 1-3 of the matching row as coin, gem and boost weights. If several rows
	/// matched, the last one wins; if none matched, the fields keep their previous values. The
	/// connection is closed here, so each call reconnects.
	/// </summary>
	public void LoadRandomReward()
	{
		this.ConnectDB();
		string cmdText = "select * from PerBonus where ID='1'";
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			this.randomCoins = this._reader.GetInt32(1);
			this.randomGem = this._reader.GetInt32(2);
			this.randomBoost = this._reader.GetInt32(3);
		}
		this._conn.Close();
	}

	/// <summary>
	/// Unity runs OnEnable before Start on the first enable, so the weights are loaded before Start
	/// rolls against them.
	/// </summary>
	private void OnEnable()
	{
		this.LoadRandomReward();
	}

	private void Start()
	{
		bool isReward = GameWin.isReward;
		if (isReward)
		{
			// num is 0-99 inclusive, because the int overload of Random.Range excludes its
			// maximum.
			int num = UnityEngine.Random.Range(0, 100);
			// Box type 1. Before level 4 the reward is always gems. Otherwise, num at or below
			// randomCoins gives coins, num up to randomCoins + randomGem gives gems, and anything
			// above gives a booster. Boosters are possible only once the saved Levels value passes
			// LevBossterPrice; below that, the remainder goes to gems. For example, with weights
			// 40/40/20, num 65 gives gems and num 85 gives a booster.
			bool flag = GameWin.checkTypeBox == 1;
			if (flag)
			{
				bool flag2 = PlayerPrefsX.GetInt("Levels", 1) > GameSetting.LevBossterPrice;
				if (flag2)
				{
					bool flag3 = GameSetting.Num_Levels < 4;
					if (flag3)
					{
						this.RandomGem(GameSetting.Bonus3Star);
					}
					else
					{
						bool flag4 = (float)num <= (float)this.randomCoins;
						if (flag4)
						{
							this.RandomCoin(GameSetting.CoinsBonus3Star);
						}
						else
						{
							bool flag5 = (float)num <= (float)this.randomCoins + (float)this.randomGem;
							if (flag5)
							{
								this.RandomGem(GameSetting.Bonus3Star);
							}
							else
							{
								this.RandomBoost();
							}
						}
					}
				}
				else
				{
					bool flag6 = GameSetting.Num_Levels < 4;
					if (flag6)
					{
						this.RandomGem(GameSetting.Bonus3Star);
					}
					else
					{
						bool flag7 = (float)num <= (float)this.randomCoins;
						if (flag7)
						{
							this.RandomCoin(GameSetting.CoinsBonus3Star);
						}
						else
						{
							this.RandomGem(GameSetting.Bonus3Star);
						}
					}
				}
			}
			else
			{
				// Box type 2 is an even split: num 0-49 grants one gem, and 50-99 grants twice the
				// three-star coin bonus.
				bool flag8 = GameWin.checkTypeBox == 2;
				if (flag8)
				{
					bool flag9 = num < 50;
					if (flag9)
					{
						this.RandomGem(1);
					}
					else
					{
						this.RandomCoin();
					}
				}
			}
		}
		// The box opens after two seconds whether or not a reward was rolled.
		base.Invoke("OpenBox", 2f);
	}

	/// <summary>
	/// Grants a fixed gem reward on milestone levels: 1 gem on the listed multiples of 5, 2 gems on
	/// levels 35, 75 and 115, and 3 gems on levels 40, 80 and 120. Every other level grants
	/// nothing.
	/// </summary>
	public void ShowReward()
	{
		switch (GameSetting.Num_Levels)
		{
		case 15:
		case 20:
		case 25:
		case 30:
		case 50:
		case 55:
		case 60:
		case 65:
		case 70:
		case 90:
		case 95:
		case 100:
		case 105:
		case 110:
			this.RandomGem(1);
			break;
		case 16:
		case 17:
		case 18:
		case 19:
		case 21:
		case 22:
		case 23:
		case 24:
		case 26:
		case 27:
		case 28:
		case 29:
		case 31:
		case 32:
		case 33:
		case 34:
		case 36:
		case 37:
		case 38:
		case 39:
		case 41:
		case 42:
		case 43:
		case 44:
		case 45:
		case 46:
		case 47:
		case 48:
		case 49:
		case 51:
		case 52:
		case 53:
		case 54:
		case 56:
		case 57:
		case 58:
		case 59:
		case 61:
		case 62:
		case 63:
		case 64:
		case 66:
		case 67:
		case 68:
		case 69:
		case 71:
		case 72:
		case 73:
		case 74:
		case 76:
		case 77:
		case 78:
		case 79:
		case 81:
		case 82:
		case 83:
		case 84:
		case 85:
		case 86:
		case 87:
		case 88:
		case 89:
		case 91:
		case 92:
		case 93:
		case 94:
		case 96:
		case 97:
		case 98:
		case 99:
		case 101:
		case 102:
		case 103:
		case 104:
		case 106:
		case 107:
		case 108:
		case 109:
		case 111:
		case 112:
		case 113:
		case 114:
		case 116:
		case 117:
		case 118:
		case 119:
			break;
		case 35:
		case 75:
		case 115:
			this.RandomGem(2);
			break;
		case 40:
		case 80:
		case 120:
			this.RandomGem(3);
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Grants twice the three-star coin bonus and keeps the amount in coinNum, so Claim can add it
	/// to GameWin's total. It also resets checkTypeBox to 0.
	/// </summary>
	private void RandomCoin()
	{
		this.coinNum = 2 * GameSetting.CoinsBonus3Star;
		this.numberCoin.text = "+" + this.coinNum;
		this.groupCoin.SetActive(true);
		GameWin.checkTypeBox = 0;
		GameConstan.AddCoin(this.coinNum, true);
	}

	/// <summary>
	/// Unlike the parameterless overload, this leaves coinNum unchanged, so Claim reports coins to
	/// GameWin.OnUpdateTotal only if coinNum was set earlier.
	/// </summary>
	private void RandomCoin(int coins)
	{
		this.numberCoin.text = "+" + coins;
		this.groupCoin.SetActive(true);
		GameConstan.AddCoin(coins, true);
	}

	/// <summary>
	/// Zeroes coinNum so Claim does not add coins to GameWin's total for a gem reward.
	/// </summary>
	private void RandomGem(int gemQuanity)
	{
		int num = gemQuanity;
		this.numberGem.text = "+" + num;
		this.numberGem.gameObject.SetActive(true);
		this.groupGem.SetActive(true);
		GameConstan.AddGem(num, true);
		this.coinNum = 0;
	}

	/// <summary>
	/// Picks one of three boosters: 0-32 gives no-fire, 33-65 gives double coin, and 66-99 gives
	/// fast cook, that is 33/33/34 out of 100. Shows the matching icon.
	/// </summary>
	private void RandomBoost()
	{
		int num = UnityEngine.Random.Range(0, 100);
		this.groupBoost.SetActive(true);
		bool flag = num < 33;
		if (flag)
		{
			this.iconBoost.sprite = this.iconPan;
			GameConstan.AddNumberNotFire(1);
		}
		else
		{
			bool flag2 = num < 66;
			if (flag2)
			{
				this.iconBoost.sprite = this.iconX2;
				GameConstan.AddNumberDoubleCoin(1);
			}
			else
			{
				this.iconBoost.sprite = this.iconTimer;
				GameConstan.AddNumberFastCook(1);
			}
		}
		this.coinNum = 0;
	}

	/// <summary>
	/// When the box was not a random reward, stores a GetGemsLv flag for exactly the milestone
	/// levels that ShowReward pays. It then re-enables GameWin's lucky box and watch buttons.
	/// </summary>
	public void Claim()
	{
		bool flag = !GameWin.isReward;
		if (flag)
		{
			switch (GameSetting.Num_Levels)
			{
			case 15:
				PlayerPrefs.SetString("GetGemsLv15", "Ok");
				break;
			case 20:
				PlayerPrefs.SetString("GetGemsLv20", "Ok");
				break;
			case 25:
				PlayerPrefs.SetString("GetGemsLv25", "Ok");
				break;
			case 30:
				PlayerPrefs.SetString("GetGemsLv30", "Ok");
				break;
			default:
				switch (GameSetting.Num_Levels)
				{
				case 50:
					PlayerPrefs.SetString("GetGemsLv50", "Ok");
					break;
				case 51:
				case 52:
				case 53:
				case 54:
				case 56:
				case 57:
				case 58:
				case 59:
				case 61:
				case 62:
				case 63:
				case 64:
				case 66:
				case 67:
				case 68:
				case 69:
				case 71:
				case 72:
				case 73:
				case 74:
				case 76:
				case 77:
				case 78:
				case 79:
				case 81:
				case 82:
				case 83:
				case 84:
				case 85:
				case 86:
				case 87:
				case 88:
				case 89:
					break;
				case 55:
					PlayerPrefs.SetString("GetGemsLv55", "Ok");
					break;
				case 60:
					PlayerPrefs.SetString("GetGemsLv60", "Ok");
					break;
				case 65:
					PlayerPrefs.SetString("GetGemsLv65", "Ok");
					break;
				case 70:
					PlayerPrefs.SetString("GetGemsLv70", "Ok");
					break;
				default:
					switch (GameSetting.Num_Levels)
					{
					case 90:
						PlayerPrefs.SetString("GetGemsLv90", "Ok");
						break;
					case 91:
					case 92:
					case 93:
					case 94:
					case 96:
					case 97:
					case 98:
					case 99:
					case 101:
					case 102:
					case 103:
					case 104:
					case 106:
					case 107:
					case 108:
					case 109:
					case 111:
					case 112:
					case 113:
					case 114:
					case 116:
					case 117:
					case 118:
					case 119:
						break;
					case 95:
						PlayerPrefs.SetString("GetGemsLv95", "Ok");
						break;
					case 100:
						PlayerPrefs.SetString("GetGemsLv100", "Ok");
						break;
					case 105:
						PlayerPrefs.SetString("GetGemsLv105", "Ok");
						break;
					case 110:
						PlayerPrefs.SetString("GetGemsLv110", "Ok");
						break;
					default:
						switch (GameSetting.Num_Levels)
						{
						case 35:
							PlayerPrefs.SetString("GetGemsLv35", "Ok");
							break;
						case 40:
							PlayerPrefs.SetString("GetGemsLv40", "Ok");
							break;
						default:
							switch (GameSetting.Num_Levels)
							{
							case 75:
								PlayerPrefs.SetString("GetGemsLv75", "Ok");
								break;
							case 80:
								PlayerPrefs.SetString("GetGemsLv80", "Ok");
								break;
							default:
								switch (GameSetting.Num_Levels)
								{
								case 115:
									PlayerPrefs.SetString("GetGemsLv115", "Ok");
									break;
								case 120:
									PlayerPrefs.SetString("GetGemsLv120", "Ok");
									break;
								}
								break;
							}
							break;
						}
						break;
					}
					break;
				}
				break;
			}
			GameWin.Instance.btnLuckybox.raycastTarget = true;
			GameWin.Instance.btnWatch.GetComponent<Image>().raycastTarget = true;
		}
		GameWin.isReward = false;
		AudioManage.instance.PlayButtonClick();
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[11]);
		// checkDoneOpenBox is static, so it counts claims across boxes; the claim that takes it
		// from 1 to 2 adds ZoomBtn to the Next button.
		GameSetting.checkDoneOpenBox++;
		bool flag2 = GameSetting.checkDoneOpenBox >= 2;
		if (flag2)
		{
			GameWin.Instance.btnNext.AddComponent<ZoomBtn>();
		}
		// A script keeps running after its own object is deactivated, so the steps after
		// SetActive(false) still execute.
		base.gameObject.SetActive(false);
		bool flag3 = this.coinNum > 0;
		if (flag3)
		{
			GameWin.Instance.OnUpdateTotal(this.coinNum);
		}
		// Claiming advances the tutorial to step 46 only on level 1, while the TusReward key is
		// absent and a tutorial instance exists.
		bool flag4 = !PlayerPrefs.HasKey("TusReward") && GameSetting.Num_Levels == 1 && TutorialHC.Instance != null;
		if (flag4)
		{
			TutorialHC.Instance.SetStep(46);
		}
	}

	/// <summary>
	/// Reveals the reward by sliding it up to local y 200, then pulsing it to 1.4 scale and back.
	/// The claim button is shown at once, without waiting for the tween. On the level 1 tutorial,
	/// it also hides the tutorial panel.
	/// </summary>
	private void OpenBox()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
		this.objReward.SetActive(true);
		this.objReward.gameObject.transform.DOLocalMoveY(200f, 0.2f, false).OnComplete(delegate()
		{
			this.objReward.gameObject.transform.DOScale(new Vector3(1.4f, 1.4f, 1f), 0.2f).OnComplete(delegate()
			{
				this.objReward.gameObject.transform.DOScale(Vector3.one, 0.2f).OnComplete(delegate()
				{
				});
			});
		});
		this.btnClaim.SetActive(true);
		bool flag = !PlayerPrefs.HasKey("TusReward") && GameSetting.Num_Levels == 1 && TutorialHC.Instance != null;
		if (flag)
		{
			TutorialHC.Instance._panel.gameObject.SetActive(false);
		}
	}

	public SqliteConnection _conn;

	public SqliteCommand _cmd;

	public SqliteDataReader _reader;

	public SkeletonGraphic _boxEffect;

	public GameObject groupCoin;

	public GameObject groupGem;

	public GameObject groupBoost;

	[SerializeField]
	private Text numberCoin;

	[SerializeField]
	private Text numberGem;

	[SerializeField]
	private Text numberBoost;

	[SerializeField]
	private Sprite iconPan;

	[SerializeField]
	private Sprite iconX2;

	[SerializeField]
	private Sprite iconTimer;

	[SerializeField]
	private Image iconBoost;

	[SerializeField]
	private GameObject objReward;

	[SerializeField]
	private GameObject btnClaim;

	/// <summary>
	/// Filled by ConnectDB; empty until then.
	/// </summary>
	private string path = string.Empty;

	/// <summary>
	/// Percent weights from PerBonus columns 1-3. In Start's roll, the booster share is whatever
	/// lies above randomCoins + randomGem.
	/// </summary>
	private int randomCoins;

	private int randomGem;

	private int randomBoost;

	/// <summary>
	/// Coins that Claim reports to GameWin.OnUpdateTotal. It is set only by the parameterless
	/// RandomCoin and cleared by gem and booster rewards.
	/// </summary>
	private int coinNum;
}
