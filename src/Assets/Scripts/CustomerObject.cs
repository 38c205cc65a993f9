using System.Collections;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class CustomerObject : MonoBehaviour
{

	#region Sqlite

	/// <summary>
	/// Opened by ConnectDB and closed at the end of each query method, so every query reconnects
	/// first.
	/// </summary>
	public SqliteConnection _conn = null;
	public SqliteCommand _cmd;
	public SqliteDataReader _reader;
	/// <summary>
	/// Database file location set by ConnectDB: under Application.dataPath on non-Android
	/// platforms, under Application.persistentDataPath on Android.
	/// </summary>
	private string path = string.Empty;

	/// <summary>
	/// Columns 2 to 5 of the matching order row; 0 means no dish in that slot. ID_Food1 and
	/// ID_Food2 make up the first order, ID_Food3 and ID_FastFood the extra order built by
	/// CheckOrderExtra.
	/// </summary>
	public int ID_Food1;
	public int ID_Food2;
	public int ID_Food3;
	public int ID_FastFood;

	#endregion Sqlite

	#region Type Class

	public SkeletonAnimation ObjSkeleton;
	/// <summary>
	/// By use in this class, index 0 holds the front-facing animations ("walk-front",
	/// "idle-normal"), 1 the back view ("walk-back") and 2 the side view ("walk-left", "wait",
	/// "eat").
	/// </summary>
	public SkeletonDataAsset[] LstSkeletonAsset;
	public RectTransform RtfCustomer;
	public RectTransform ObjCoinsTIP;
	public RectTransform ObjBG;

	/// <summary>
	/// Name of the skeleton data currently loaded, so AnimationPlay reinitialises the skeleton only
	/// when the requested asset differs.
	/// </summary>
	private string DataAssetName = "Front";
	/// <summary>
	/// Current leg of the journey. It selects which path table GenerateListPosition* and NextPos*
	/// read, and which branch the CheckTargetAction* methods run on arrival.
	/// </summary>
	public Target MoveTarget;
	public PersonState StatePerson;
	public OrderType TypeOrder;
	public GameObject StatusPopup;
	public GameObject BubblePayment;
	public StatusObject StatusObj;
	public bool isServe;
	public bool isWait;
	/// <summary>
	/// Becomes true when the extra-order check is first scheduled, so the next finished order goes
	/// to ReceiveFoodDone instead of checking again. InitDataCustomerObject does not reset it.
	/// </summary>
	private bool isCheckOrderExtra = false;
	public Canvas _ObjCanvas;
	/// <summary>
	/// Map position of the start node, read in InitDataCustomerObject; InitPostion places the
	/// customer Common.sizeWidth to the left of it.
	/// </summary>
	Vector2 PosOrigin;
	/// <summary>
	/// Destination of the current tween step, filled by NextPos, NextPosSeafood or
	/// NextPosSteakhouse.
	/// </summary>
	Vector2 WalkData;
	/// <summary>
	/// Dish ids of the current order, shifted down by 1 for restaurant 1. LstIDFoodTemp is a
	/// working copy whose served entries are set to -1, so a second dish with the same id matches
	/// the next slot.
	/// </summary>
	public List<int> ProductID;
	public List<int> LstIDFoodTemp;
	public int IndexCustomer;
	public int ID_Cus;

	/// <summary>
	/// Set from the claimed chair or product in restaurant 1; _typeMovePos is set from the claimed
	/// ItemClick in restaurants 2 and 3.
	/// </summary>
	public TypePosChar _typePos;
	public TypeMovePos _typeMovePos;

	public RectTransform RtfStatus;

	//Direction Customer

	private bool isLeft, isRight, isDown, isUp;
	private int count;
	/// <summary>
	/// Index into LstPositionMove of the node being walked to. -1 means no leg is in progress;
	/// CheckDirection increments it before use, so a new leg starts at 0.
	/// </summary>
	private int indexPos;
	/// <summary>
	/// Map node index the customer last reached. It is compared with nextPos to pick a walk
	/// direction and a sorting band.
	/// </summary>
	private int currentPos;
	private int nextPos;
	public int idClick;
	/// <summary>
	/// LeanTween id of the current move tween, cancelled in OnDisable.
	/// </summary>
	public int idMove;
	public int IDFlag;

	/// <summary>
	/// Ordered map node indices for the current leg, taken by reference from a Common table; its
	/// last entry identifies the arrival point.
	/// </summary>
	private int[] LstPositionMove;
	private bool addFood;
	/// <summary>
	/// Row of the path table to use, meaning which bar slot, chair or exit route. It must be set
	/// before MoveCustomer is called.
	/// </summary>
	public int CurrentIndexTouch;
	/// <summary>
	/// Only one of these three is used per restaurant: _productObj and _chairObj for restaurant 1,
	/// _itemClick for restaurants 2 and 3.
	/// </summary>
	private ProductObject _productObj;
	private ItemClick _itemClick;
	private ChairObject _chairObj;
	public AudioSource _audio;
	public AudioClip[] _audioClip;
	public bool IsMoving;

	//Event aninmation
	public bool isSad;
	public bool isAngry;
	public bool isSelect;
	public bool isHungry;
	public bool isPlusHeart;
	/// <summary>
	/// Slot number: 0 and 1 are bar positions, 2 to 5 are chairs. It picks the Yummy effect index,
	/// the Like position, the coin bubble id and the exit route row.
	/// </summary>
	public int IndexLine;
	protected Direction drtTemp = Direction.NONE;
	/// <summary>
	/// True while seated, when the customer has been reparented under its chair. DoneLest then
	/// reparents it back to the customer container before walking out.
	/// </summary>
	protected bool StateMove;
	protected bool NotPlessWait = false;
	/// <summary>
	/// Amount added to the coin bubble in PlessWaitDone; nothing is added when it is 0 or less.
	/// </summary>
	public int PriceFood;
	public int _coinsTIP;
	/// <summary>
	/// When null, SetLayerMeshRender and the sorting copy at the end of the CheckTargetAction
	/// methods do nothing.
	/// </summary>
	public MeshRenderer ObjMeshRenderer;
	bool CheckPlayHi = false;
	#endregion Type Class

	#region Use function Connect database & Init

	/// <summary>
	/// Resolves the database path and copies the file out of the Android package when it is absent,
	/// then opens _conn. A PlayerPrefs "PATH_DATABASE" entry naming an existing file is opened
	/// instead. Exceptions are only logged, so callers proceed with whatever _conn holds.
	/// </summary>
	public void ConnectDB()
	{
		try
		{
			//PATH DATABASE
			if (Application.platform != RuntimePlatform.Android)
			{
				path = Application.dataPath + "/" + GameConstan.dataName;
			}
			else
			{
				path = Application.persistentDataPath + "/" + GameConstan.dataName;
			}

			if (!File.Exists(path))
			{
				WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				while (!www.isDone) { }
				File.WriteAllBytes(path, www.bytes);
			}

			// Checked after the copy step, so the default file is still created even when the
			// override is used.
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
		catch (Exception e)
		{
			Debug.Log(e.ToString());
		}
	}

	/// <summary>
	/// Queries the order row for this level and customer and copies columns 2 to 5 of the last row
	/// read into the ID_Food fields. With no matching row the previous values remain. It then
	/// appends the first-order dishes via AddLstProductID.
	/// </summary>
	public void LoadInfoOrder(int idLevels, int idCus)
	{
		ConnectDB();
		var QueryString = string.Empty;
		if (GameSetting.IDRestaurant == 1)
		{
			// The table name is "Cus_Order" followed by the restaurant id, for example
			// "Cus_Order2" for restaurant 2; both ids are bound as string parameters.
			QueryString = "select * from Cus_Order" + GameSetting.IDRestaurant + " where ID_Level=@idLevel and ID_Cus=@idCus ";
		}
		else
		{
			QueryString = "select * from Cus_Order" + GameSetting.IDRestaurant + " where ID_Level=@idLevel and ID_Cus=@idCus ";
		}
		_cmd = new SqliteCommand(QueryString, _conn);
		_cmd.Parameters.AddWithValue("@idLevel", idLevels.ToString());
		_cmd.Parameters.AddWithValue("@idCus", idCus.ToString());
		_reader = _cmd.ExecuteReader();
		// Each row read overwrites the fields, so only the last matching row counts.
		while (_reader.Read())
		{
			ID_Food1 = _reader.GetInt32(2);
			ID_Food2 = _reader.GetInt32(3);
			ID_Food3 = _reader.GetInt32(4);
			ID_FastFood = _reader.GetInt32(5);

		}
		_reader.Close();

		_conn.Close();
		AddLstProductID();
	}
	/// <summary>
	/// Appends ID_Food1 and then ID_Food2 to both lists when non-zero, without clearing them first;
	/// CheckOrderExtra is what clears them. For restaurant 1 each id is reduced by 1, so a stored 5
	/// becomes 4. randomType ends as the list length: 1 or 2 for a fresh list, 0 when both ids are
	/// 0.
	/// </summary>
	protected void AddLstProductID()
	{
		if (ID_Food1 != 0)
		{
			if (GameSetting.IDRestaurant == 1)
			{
				ProductID.Add((ID_Food1 - 1));
				LstIDFoodTemp.Add((ID_Food1 - 1));
			}
			else
			{
				ProductID.Add((ID_Food1));
				LstIDFoodTemp.Add((ID_Food1));
			}

		}
		if (ID_Food2 != 0)
		{
			if (GameSetting.IDRestaurant == 1)
			{
				ProductID.Add((ID_Food2 - 1));
				LstIDFoodTemp.Add((ID_Food2 - 1));
			}
			else
			{
				ProductID.Add((ID_Food2));
				LstIDFoodTemp.Add((ID_Food2));
			}
		}
		randomType = ProductID.Count;
	}

	/// <summary>
	/// Stops the pending move tween so its completion callback cannot run ActionMove on a disabled
	/// customer.
	/// </summary>
	private void OnDisable()
	{
		LeanTween.cancel(idMove);
		
	}
	/// <summary>
	/// Slot lists shared with the scene singletons. Restaurant 1 uses LstProduct and LstChair,
	/// restaurants 2 and 3 use LstItemClick; IsLock on an entry marks it taken by some customer.
	/// </summary>
	public List<ProductObject> LstProduct;
	public List<ChairObject> LstChair;
	public List<ItemClick> LstItemClick;
	public bool isPayment;
	/// <summary>
	/// Record which sorting band CheckDirection last put the customer in.
	/// </summary>
	private bool isIndex1;
	private bool isIndex2;
	/// <summary>
	/// Resets per-visit state, binds the slot lists and start node for the restaurant (node 223,
	/// 221 or 170), sets the START target and launches the first walk. currentPos must be set
	/// before PosOrigin is read. InitCustomerObject must run before MoveCustomer so the position
	/// and order type are in place. For a restaurant id outside 1 to 3, currentPos keeps its
	/// previous value.
	/// </summary>
	public void InitDataCustomerObject(int indexCus, int idCus)
	{
		isPayment = false;
		CheckPlayHi = false;
		IndexCustomer = indexCus;
		ID_Cus = idCus;
		count = 0;
		indexPos = -1;
		switch (GameSetting.IDRestaurant)  //Type Resturant
		{
			case 1:
				LstProduct = Singleton<GamePlay>.Instance.ListProductObj;
				LstChair = Singleton<GamePlay>.Instance.ListChairObj;
				currentPos = 223;
				break;
			case 2:
				LstItemClick = Singleton<GameManage>.Instance.LstItemClick;
				currentPos = 221;
				break;
			case 3:
				LstItemClick = Singleton<GameManage>.Instance.LstItemClick;
				currentPos = 170;
				break;
		}
		// The start node's map coordinates become PosOrigin.
		PosOrigin = Singleton<Map>.Instance.LstNodePostion[currentPos];
		MoveTarget = Target.START;
		// Starts in the Default layer at order 2, the band CheckDirection uses for high node
		// numbers.
		SetLayerMeshRender("Default", 2);
		StatusObj.ResetBubble();
		InitCustomerObject();
		MoveCustomer();
	}

	// Use this for initialization
	void Start()
	{
		// Creates the order lists that AddLstProductID and CheckOrderExtra fill; they must exist
		// before the first order is loaded.
		ProductID = new List<int>();
		LstIDFoodTemp = new List<int>();
		RtfCustomer = this.GetComponent<RectTransform>();
		isHungry = false;
		isSad = false;
	}

	private void InitCustomerObject()
	{
		InitPostion();
		InitOrderState(GameSetting.Num_Levels, ID_Cus);
	}

	/// <summary>
	/// Places the customer Common.sizeWidth to the left of the start node, so the first tween walks
	/// it in from there.
	/// </summary>
	private void InitPostion()
	{
		RtfCustomer.anchoredPosition = new Vector3(PosOrigin.x - Common.sizeWidth, PosOrigin.y);
	}

	/// <summary>
	/// Reads column 6 of the last matching order row. A value of 0, or no row at all, gives
	/// ORDERONTABLE; anything else gives ORDERONBAR.
	/// </summary>
	private void InitOrderState(int idLevels, int idCus)
	{
		var getNameTable = 0;
		ConnectDB();
		var QueryString = string.Empty;
		if (GameSetting.IDRestaurant == 1)
		{
			QueryString = "select * from Cus_Order" + GameSetting.IDRestaurant + " where ID_Level=@idLevel and ID_Cus=@idCus ";
		}
		else
		{
			QueryString = "select * from Cus_Order" + GameSetting.IDRestaurant + " where ID_Level=@idLevel and ID_Cus=@idCus ";
		}
		_cmd = new SqliteCommand(QueryString, _conn);
		_cmd.Parameters.AddWithValue("@idLevel", idLevels.ToString());
		_cmd.Parameters.AddWithValue("@idCus", idCus.ToString());
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			getNameTable = _reader.GetInt32(6);
		}
		_reader.Close();
		_conn.Close();

		if (getNameTable == 0)
			TypeOrder = OrderType.ORDERONTABLE;
		else
			TypeOrder = OrderType.ORDERONBAR;
	}
	#endregion Use function Connect database & Init

	#region Move Customer ------------------------

	/// <summary>
	/// Moves the customer.
	/// </summary>
	public void MoveCustomer()
	{
		// ActionMove clears IsMoving when a leg ends. For an unhandled restaurant id no path is
		// built and IsMoving stays true.
		IsMoving = true;
		// Each case fills LstPositionMove and then takes the first step. indexPos is -1 at this
		// point, either from InitDataCustomerObject or from CheckDirection finishing the previous
		// leg.
		switch (GameSetting.IDRestaurant)
		{
			case 1:
				GenerateListPosition();
				ActionMove();
				break;
			case 2: //Fish Restaurant
				GenerateListPositionSeafood();
				ActionMove();
				break;
			case 3: //Steakhouse
				GenerateListPositionSteakhouse();
				ActionMove();
				break;
		}
	}
	#region MoveCustomer -----------------------------
	#region RestaurantA

	/// <summary>
	/// Generates the list position.
	/// </summary>
	private void GenerateListPosition()
	{
		// START always uses row 0 of its table; the other targets use row CurrentIndexTouch.
		// PAYMENTTABLE leaves the previous list in place.
		if (GameSetting.isSceneIPAD)
		{
			switch (MoveTarget)
			{
				case Target.START:
					LstPositionMove = Common.IPAD_LstPositionStart[0];
					break;

				case Target.TAKEACHAIR:
					LstPositionMove = Common.IPAD_LstTypeCus0TakeAChair[CurrentIndexTouch];
					break;

				case Target.GOTOBAR:

					LstPositionMove = Common.IPAD_LstTypeCus0TakeABar[CurrentIndexTouch]; // GOTỚ
					break;
				case Target.DONTSERVE:
					LstPositionMove = Common.IPAD_LstTypeCusTakeExit[CurrentIndexTouch]; // NOSERVE // DONTSERVE
					break;
				case Target.PAYMENTTABLE:
					break;
			}
		}
		else //iphone
		{
			switch (MoveTarget)
			{
				case Target.PAYMENTTABLE:
					break;
				case Target.START:
					LstPositionMove = Common.LstPositionStart[0];
					break;

				case Target.TAKEACHAIR:
					LstPositionMove = Common.LstTypeCus0TakeAChair[CurrentIndexTouch];
					break;

				case Target.GOTOBAR:
					LstPositionMove = Common.LstTypeCus0TakeABar[CurrentIndexTouch]; // GOTỚ
					break;
				case Target.DONTSERVE:
					LstPositionMove = Common.LstTypeCusTakeExit[CurrentIndexTouch]; // NOSERVE // DONTSERVE
					break;
			}
		}

	}

	/// <summary>
	/// One step of the walk. CheckDirection advances indexPos, and while it is within the path the
	/// customer tweens to that node, with the tween's completion calling ActionMove again. For a
	/// three-node path, indexPos goes 0, 1, 2 with a tween each. The fourth call pushes it to 3,
	/// CheckDirection resets it to -1, and the arrival handler runs.
	/// </summary>
	private void ActionMove()
	{
		CheckDirection();
		switch (GameSetting.IDRestaurant)
		{
			case 1:
				if (indexPos != -1)
				{
					// The branches differ only in which table is read for the next node and which
					// arrival handler runs.
					WalkData = NextPos();
					StartActionMoveCustomer();
				}
				else
				{
					IsMoving = false;
					CheckTargetAction();
				}
				break;

			case 2:
				if (indexPos != -1)
				{
					WalkData = NextPosSeafood();
					StartActionMoveCustomer();
				}
				else
				{
					IsMoving = false;
					CheckTargetActionSeafood();
				}
				break;
			case 3:
				if (indexPos != -1)
				{
					WalkData = NextPosSteakhouse();
					StartActionMoveCustomer();
				}
				else
				{
					IsMoving = false;
					CheckTargetActionSteakhouse();
				}
				break;
		}

	}

	/// <summary>
	/// Converts node indexPos of the current path table into map coordinates; it must read the same
	/// table GenerateListPosition chose. PAYMENTTABLE or an unmatched target gives (0, 0).
	/// </summary>
	private Vector2 NextPos()
	{
		if (GameSetting.isSceneIPAD)
		{
			switch (MoveTarget)
			{
				case Target.START:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstPositionStart[0][indexPos]];

				case Target.GOTOBAR:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstTypeCus0TakeABar[CurrentIndexTouch][indexPos]]; // GOTỚ

				case Target.TAKEACHAIR:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];

				case Target.DONTSERVE:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstTypeCusTakeExit[CurrentIndexTouch][indexPos]]; // NOSERVE/DONTSERVE
			}
		}
		else //iphone
		{
			switch (MoveTarget)
			{
				case Target.START:
					return Singleton<Map>.Instance.LstNodePostion[Common.LstPositionStart[0][indexPos]];

				case Target.GOTOBAR:
					return Singleton<Map>.Instance.LstNodePostion[Common.LstTypeCus0TakeABar[CurrentIndexTouch][indexPos]]; // GOTỚ

				case Target.TAKEACHAIR:
					return Singleton<Map>.Instance.LstNodePostion[Common.LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];

				case Target.DONTSERVE:
					return Singleton<Map>.Instance.LstNodePostion[Common.LstTypeCusTakeExit[CurrentIndexTouch][indexPos]]; // NOSERVE/DONTSERVE
				case Target.PAYMENTTABLE:
					break;
			}
		}

		return new Vector2(0f, 0f);
	}

	/// <summary>
	/// Plays "happy" once with the bar or seated skeleton, then after 1 second CheckStateAnim
	/// restores the idle, sad or angry loop.
	/// </summary>
	public void CusHappy()
	{
		if (MoveTarget == Target.GOTOBAR)
		{
			AnimationPlay(LstSkeletonAsset[0], "happy", false, 1f, false);
		}
		else if (MoveTarget == Target.TAKEACHAIR)
		{
			AnimationPlay(LstSkeletonAsset[2], "happy", false, 1f, false);
		}
		Invoke("CheckStateAnim", 1f);
	}

	/// <summary>
	/// At the bar it hides the order bubble, then either schedules the extra-order check (first
	/// time) or finishes the visit at once. Seated customers play "happy" and start eating after 1
	/// second; StartAnimationEating cancels any pending CheckStateAnim.
	/// </summary>
	public void CusHappyDone()
	{
		if (MoveTarget == Target.GOTOBAR)
		{
			StatusPopup.SetActive(false);
			AnimationPlay(LstSkeletonAsset[0], "happy", false, 1f, false);
			if (!isCheckOrderExtra)
			{
				Invoke("CheckOrderExtra", 1f);
				isCheckOrderExtra = true;
			}
			else
			{
				ReceiveFoodDone();
			}

		}
		else if (MoveTarget == Target.TAKEACHAIR)
		{
			AnimationPlay(LstSkeletonAsset[2], "happy", false, 1f, false);
			Invoke("StartAnimationEating", 1f);
		}

	}

	/// <summary>
	/// Loads a different skeleton data asset only when its name changes, then plays AnimName on
	/// track 0 at the given time scale. The StateMove parameter hides the field of the same name.
	/// When false it clears the direction flags, so the next walk step replays its walk animation.
	/// </summary>
	public void AnimationPlay(SkeletonDataAsset DataAsset, string AnimName, bool loop = true, float speed = 1f, bool StateMove = false)
	{
		// DataAssetName starts as "Front", so the first call with any other asset name
		// reinitialises the skeleton.
		if (string.IsNullOrEmpty(DataAssetName) || DataAssetName != DataAsset.name)
		{
			DataAssetName = DataAsset.name;
			ObjSkeleton.skeletonDataAsset = DataAsset;
			ObjSkeleton.Initialize(true);
		}

		ObjSkeleton.loop = loop;
		TrackEntry entry = ObjSkeleton.state.SetAnimation(0, AnimName, loop);
		entry.timeScale = speed;
		if (!StateMove)
			isLeft = isRight = isDown = isUp = false;
	}

	/// <summary>
	/// Advances indexPos and handles the footstep loop. It chooses a walk animation from the
	/// node-index difference, opens doors at listed nodes and updates the sorting band. Past the
	/// end of the path it only resets indexPos to -1, which ActionMove reads as arrival.
	/// </summary>
	private void CheckDirection()
	{
		indexPos++;
		if (MoveTarget != Target.DONTSERVE)
		{
			// Footsteps loop on every leg except DONTSERVE, where any playing sound is stopped
			// instead.
			if (_audio != null && !_audio.isPlaying)
			{
				PlaySound(true, _audioClip[0]);
			}
		}
		else
		{
			if (_audio != null && _audio.isPlaying)
			{
				_audio.Stop();
			}
		}
		if (indexPos < LstPositionMove.Length)
		{
			nextPos = LstPositionMove[indexPos];
			// Reaching these node numbers triggers the scene singleton's OpenDoor: nodes 206 and
			// 176 in restaurant 1, node 176 in restaurant 3.
			if (GameSetting.IDRestaurant == 1 && (nextPos == 206 || nextPos == 176))
			{
				Singleton<GamePlay>.Instance.OpenDoor();
			}
			else if (GameSetting.IDRestaurant == 3 && nextPos == 176)
			{
				Singleton<GameManage>.Instance.OpenDoor();
			}
			// A change of 28 or more in node index counts as a vertical step, a smaller one as
			// sideways. For example, from 223 to 195: 195 + 28 = 223 ≤ 223, so "walk-front" plays.
			// From 223 to 222 the difference is 1, so the mirrored "walk-left" plays.
			if (nextPos > currentPos)
			{
				if (nextPos - 28 >= currentPos)
				{
					if (!isUp)
					{
						RectTransform ob = ObjBG;
						ob.eulerAngles = new Vector3(0, 0, 0);
						AnimationPlay(LstSkeletonAsset[1], "walk-back", true, 1f, true);
						isUp = true;
						isLeft = false;
						isRight = false;
						isDown = false;

					}
				} 
				else
				{
					if (!isRight)
					{
						RectTransform ob = ObjBG;
						ob.eulerAngles = new Vector3(0, 0, 0);
						AnimationPlay(LstSkeletonAsset[2], "walk-left", true, 1f, true);
						isUp = false;
						isLeft = false;
						isRight = true;
						isDown = false;

					}
				}
			}
			else
			{
				if (nextPos + 28 <= currentPos)
				{
					if (!isDown)
					{
						RectTransform ob = ObjBG;
						ob.eulerAngles = new Vector3(0, 0, 0);
						AnimationPlay(LstSkeletonAsset[0], "walk-front", true, 1f, true);
						isUp = false;
						isLeft = false;
						isRight = false;
						isDown = true;
					}
				}
				else
				{
					if (!isLeft)
					{
						RectTransform ob = ObjBG;
						// Moving left reuses the side animation, mirrored by rotating ObjBG 180
						// degrees around Y; the other directions reset the rotation.
						ob.eulerAngles = new Vector3(0, -180, 0);
						AnimationPlay(LstSkeletonAsset[2], "walk-left", true, 1f, true);
						isUp = false;
						isLeft = true;
						isRight = false;
						isDown = false;

					}
				}
			}
			// Updated only after the direction test, which needs the previous node.
			currentPos = nextPos;
			// Sorting bands for restaurants 1 and 2: above 196 is Default/2, 147 to 195 is
			// Player1/0, below 146 is Player4/0. Nodes exactly 196 or 146 keep the current layer.
			// Restaurant 3 uses 170 as the upper threshold. For example, node 200 gives Default/2
			// and node 160 gives Player1/0.
			switch (GameSetting.IDRestaurant)
			{
				case 1:
				case 2:
					if (currentPos > 196)
					{
						SetLayerMeshRender("Default", 2);
						isIndex2 = false;
						isIndex1 = true;
					}
					else if (currentPos < 196 && currentPos > 146)
					{
						SetLayerMeshRender("Player1", 0);
						isIndex1 = false;
						isIndex2 = true;
					}
					else if (currentPos < 146)
					{
						SetLayerMeshRender("Player4", 0);
						isIndex1 = false;
						isIndex2 = true;
					}
					break;

				case 3:
					if (currentPos > 170)
					{
						SetLayerMeshRender("Default", 2);
						isIndex2 = false;
						isIndex1 = true;
					}
					else if (currentPos < 170 && currentPos > 146)
					{
						SetLayerMeshRender("Player1", 0);
						isIndex1 = false;
						isIndex2 = true;
					}
					else if (currentPos < 146)
					{
						SetLayerMeshRender("Player4", 0);
						isIndex1 = false;
						isIndex2 = true;
					}
					break;
			}
		}
		else
		{
			indexPos = -1;
		}
	}

	/// <summary>
	/// Gives the canvas the same layer and order as the body mesh, so the status bubble sorts with
	/// the customer.
	/// </summary>
	private void SetLayerMeshRender(string layerName, int orderIndex)
	{
		if (ObjMeshRenderer != null)
		{
			_ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName = layerName;
			_ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder = orderIndex;
		}
	}

	/// <summary>
	/// Checks the target action.
	/// </summary>
	private void CheckTargetAction()
	{
		// Arrival handler for restaurant 1. The last node of the finished path identifies where
		// the customer stands, and each target branch acts only on the node numbers it lists.
		int index = LstPositionMove[LstPositionMove.Length - 1];
		if (GameSetting.isSceneIPAD)
		{
			switch (MoveTarget)
			{
				case Target.START:
					// Reaching node 149 hands out the first free slot in fixed priority: bar
					// product 7, bar product 8, chairs 0 to 3, otherwise exit route 6.
					// MoveCustomer only starts the first tween and returns, so the IsLock set
					// right after it is already in place before other customers look.
					if (index == 149)
					{
						// During the level 1 tutorial with CountCusTus at 2, only chair 0 is
						// offered. If it is taken, the return leaves the customer standing at node
						// 149 with no further walk.
						if (GameSetting.Num_Levels == 1 && TutorialHC.Instance != null && Singleton<GamePlay>.Instance.CountCusTus == 2)
						{
							if (!LstChair[0].IsLock)
							{
								CurrentIndexTouch = 0;
								MoveTarget = Target.TAKEACHAIR;
								MoveCustomer();
								LstChair[0].IsLock = true;
							}
							return;
						}
						if (!LstProduct[7].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstProduct[7].IsLock = true;
						}
						else if (!LstProduct[8].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstProduct[8].IsLock = true;
						}
						else if (!LstChair[0].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstChair[0].IsLock = true;
							IndexLine = 2;
						}
						else if (!LstChair[1].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstChair[1].IsLock = true;
							IndexLine = 3;
						}
						else if (!LstChair[2].IsLock)
						{
							CurrentIndexTouch = 2;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstChair[2].IsLock = true;
                            IndexLine = 4;
                        }
						else if (!LstChair[3].IsLock)
						{
							CurrentIndexTouch = 3;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstChair[3].IsLock = true;
							IndexLine = 5;
						}
						else
						{
							CurrentIndexTouch = 6;   //vào cửa để ra
							MoveTarget = Target.DONTSERVE;
							MoveCustomer();
						}
					}
					break;

				case Target.TAKEACHAIR:
					// Seating: end node 152 maps to chair 0, 155 to chair 1, 157 to chair 2 and
					// 159 to chair 3; nodes 155 and 159 face mirrored. The customer is reparented
					// under the chair at a fixed offset, so StateMove becomes true and DoneLest
					// restores the parent later.
					if(_audio != null)
					{
						_audio.Stop();
					}
					if (index == 155 || index == 159)
					{
						RectTransform ob = ObjBG;
						ob.eulerAngles = new Vector3(0, -180, 0);
						if (index == 155)
						{
							_chairObj = LstChair[1];
							gameObject.transform.SetParent(_chairObj.transform);
							RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
							_chairObj.ObjCustomerCurrent = this;
							idClick = 5;
							IndexLine = 3;
							SetLayerMeshRender("Player", 0);
							StateMove = true;
							ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
						}
						else if (index == 159)
						{
							_chairObj = LstChair[3];
							gameObject.transform.SetParent(_chairObj.transform);
							RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
							_chairObj.ObjCustomerCurrent = this;
							idClick = 6;
							IndexLine = 5;
							SetLayerMeshRender("Player", 0);
							StateMove = true;
							ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
						}
					}
					else if (index == 152)
					{
						_chairObj = LstChair[0];
						gameObject.transform.SetParent(_chairObj.transform);
						RtfCustomer.anchoredPosition = new Vector2(-6f, -88f);
						_chairObj.ObjCustomerCurrent = this;
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep(56);
						idClick = 5;
						IndexLine = 2;
						SetLayerMeshRender("Player", 0);
						StateMove = true;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
					}
					else if (index == 157)
					{
						_chairObj = LstChair[2];
						gameObject.transform.SetParent(_chairObj.transform);
						RtfCustomer.anchoredPosition = new Vector2(-6f, -88f);
						_chairObj.ObjCustomerCurrent = this;
						idClick = 6;
						IndexLine = 4;
						SetLayerMeshRender("Player", 0);
						StateMove = true;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
					}
					// Runs for every seat. _typePos is copied, the chair is flagged isNull and the
					// order is loaded and shown.
					AnimationPlay(LstSkeletonAsset[2], "wait", false, 1f, false);
					_typePos = _chairObj.TypePos;
					_chairObj.isNull = true;

					LoaddingProduct();
					break;
				case Target.GOTOBAR:
					// Bar arrival. End node 64 takes product 7 as IndexLine 0 with coin id 1; any
					// other node takes product 8 as IndexLine 1. That slot is shifted left and
					// uses the right-hand coin sprite with coin id 2.
					SetLayerMeshRender("Player4", 5);
					if (_audio != null)
					{
						_audio.Stop();
					}
					if (index == 64)
					{
						LstProduct[7].ObjException.SetActive(true);
						_productObj = LstProduct[7];
						_productObj.ObjCustomerCurrent = this;
						if (TutorialHC.Instance != null)
						{
							// The first tutorial customer (CountCusTus 1) picks a step by level
							// number, and level 5 goes through OnShowTutorial; later customers use
							// steps 9 or 59.
							if (Singleton<GamePlay>.Instance.CountCusTus == 1)
							{
								if (GameSetting.Num_Levels == 1)
									TutorialHC.Instance.SetStep(2);
								else if (GameSetting.Num_Levels == 18 || GameSetting.Num_Levels == 25)
									TutorialHC.Instance.SetStep(52);
								else if (GameSetting.Num_Levels == 3)
									TutorialHC.Instance.SetStep(15);
								else if (GameSetting.Num_Levels == 12)
									TutorialHC.Instance.SetStep(27);
								else if (GameSetting.Num_Levels == 5)
								{
									OnShowTutorial(24);
								}
							}
							else
							{
								if (GameSetting.Num_Levels == 1)
									TutorialHC.Instance.SetStep(9);
								else if (GameSetting.Num_Levels == 3)
									TutorialHC.Instance.SetStep(59);
							}

						}
						_productObj.isNull = true;
						idClick = 2;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;
						IndexLine = 0;
						StateMove = false;
					}
					else
					{
						RtfCustomer.anchoredPosition = new Vector2(-241f, RtfCustomer.anchoredPosition.y);
						LstProduct[8].ObjException.SetActive(true);
						_productObj = LstProduct[8];
						_productObj.ObjCustomerCurrent = this;
						if (TutorialHC.Instance != null)
						{
							if (GameSetting.Num_Levels == 5)
							{
								OnShowTutorial(25);
							}
							else
							{
								TutorialHC.Instance.SetStep(9);
							}
						}
						_productObj.isNull = true;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;

						ObjCoinsTIP.anchoredPosition = new Vector2(37, 250);
						ObjCoinsTIP.GetComponent<Image>().sprite = Resources.Load<Sprite>("Order/tratienR");
						idClick = 2;
						IndexLine = 1;
						StateMove = false;
					}
					AnimationPlay(LstSkeletonAsset[0], "idle-normal", true, 1f, false);
					_typePos = _productObj.TypePos;
					StatusPopup.SetActive(true);
					LoaddingProduct();
					break;
				case Target.DONTSERVE:
					// Exit arrival at node 202 or 80: a hungry customer sets GameSetting.isHungry,
					// the customer leaves GameSetting.LstCustomerCreate and is deactivated.
					// Deactivation triggers OnDisable, which cancels the move tween.
					int pos = LstPositionMove[LstPositionMove.Length - 1];
					if (pos == 202 || pos == 80)
					{

						if (isHungry)
						{
							GameSetting.isHungry = true;
						}
						if (GameSetting.LstCustomerCreate.Contains(this))
						{
							GameSetting.LstCustomerCreate.Remove(this);
						}
						this.gameObject.SetActive(false);
					}
					break;
					case Target.PAYMENTTABLE:
					break;
			}
		}
		else
		{
			// Same flow for the non-iPad layout with its own end nodes: bar 92, chairs 151, 155,
			// 157 and 161, exits 202 and 111. Seated customers here do not set a ClickCoin id.
			switch (MoveTarget)
			{
				case Target.PAYMENTTABLE:
					break;
				case Target.START:
					if (index == 149)
					{
						if (GameSetting.Num_Levels == 1 && TutorialHC.Instance != null && Singleton<GamePlay>.Instance.CountCusTus == 2)
						{
							if (!LstChair[0].IsLock)
							{
								CurrentIndexTouch = 0;
								MoveTarget = Target.TAKEACHAIR;
								MoveCustomer();
								LstChair[0].IsLock = true;
							}
							return;
						}
						if (!LstProduct[7].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstProduct[7].IsLock = true;
						}
						else if (!LstProduct[8].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstProduct[8].IsLock = true;
						}
						else if (!LstChair[0].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstChair[0].IsLock = true;
							IndexLine = 2;
						}
						else if (!LstChair[1].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstChair[1].IsLock = true;
							IndexLine = 3;
						}
						else if (!LstChair[2].IsLock)
						{
							CurrentIndexTouch = 2;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstChair[2].IsLock = true;
							IndexLine = 4;
						}
						else if (!LstChair[3].IsLock)
						{
							CurrentIndexTouch = 3;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstChair[3].IsLock = true;
							IndexLine = 5;
						}
						else
						{
							CurrentIndexTouch = 6;   //vào cửa để ra
							MoveTarget = Target.DONTSERVE;
							MoveCustomer();
						}
					}
					break;
				case Target.TAKEACHAIR:
					if (_audio != null)
					{
						_audio.Stop();
					}
					if (index == 155 || index == 161)
					{
						RectTransform ob = ObjBG;
						ob.eulerAngles = new Vector3(0, -180, 0);
						if (index == 155)
						{
							_chairObj = LstChair[1];
							gameObject.transform.SetParent(_chairObj.transform);
							RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
							gameObject.transform.SetParent(_chairObj.transform);
							_chairObj.ObjCustomerCurrent = this;
							idClick = 5;
							IndexLine = 3;
							SetLayerMeshRender("Player", 0);
							StateMove = true;
						}
						else if (index == 161)
						{
							_chairObj = LstChair[3];
							gameObject.transform.SetParent(_chairObj.transform);
							RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
							gameObject.transform.SetParent(_chairObj.transform);

							_chairObj.ObjCustomerCurrent = this;
							idClick = 6;
							IndexLine = 5;
							SetLayerMeshRender("Player", 0);
							StateMove = true;
						}
					}
					else if (index == 151)
					{
						_chairObj = LstChair[0];
						gameObject.transform.SetParent(_chairObj.transform);
						RtfCustomer.anchoredPosition = new Vector2(-6f, -88f);
						_chairObj.ObjCustomerCurrent = this;
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep(56);
						idClick = 5;
						IndexLine = 2;
						SetLayerMeshRender("Player", 0);
						StateMove = true;
					}
					else if (index == 157)
					{
						_chairObj = LstChair[2];
						gameObject.transform.SetParent(_chairObj.transform);
						RtfCustomer.anchoredPosition = new Vector2(-6f, -88f);
						gameObject.transform.SetParent(_chairObj.transform);
						_chairObj.ObjCustomerCurrent = this;
						idClick = 6;
						IndexLine = 4;
						SetLayerMeshRender("Player", 0);
						StateMove = true;
					}
					AnimationPlay(LstSkeletonAsset[2], "wait", false, 1f, false);
					_typePos = _chairObj.TypePos;
					_chairObj.isNull = true;
					LoaddingProduct();
					break;
				case Target.GOTOBAR:
					SetLayerMeshRender("Player4", 5);
					if (_audio != null)
					{
						_audio.Stop();
					}
					if (index == 92)
					{
						LstProduct[7].ObjException.SetActive(true);
						_productObj = LstProduct[7];
						_productObj.ObjCustomerCurrent = this;
						if (TutorialHC.Instance != null)
						{
							if (Singleton<GamePlay>.Instance.CountCusTus == 1)
							{
								if (GameSetting.Num_Levels == 1)
									TutorialHC.Instance.SetStep(2);
								else if (GameSetting.Num_Levels == 18 || GameSetting.Num_Levels == 25)
									TutorialHC.Instance.SetStep(52);
								else if (GameSetting.Num_Levels == 3)
									TutorialHC.Instance.SetStep(15);
								else if (GameSetting.Num_Levels == 12)
									TutorialHC.Instance.SetStep(27);
								else if (GameSetting.Num_Levels == 5)
								{
									OnShowTutorial(24);
								}
							}
							else
							{
								if (GameSetting.Num_Levels == 1)
									TutorialHC.Instance.SetStep(9);
								else if (GameSetting.Num_Levels == 3)
									TutorialHC.Instance.SetStep(59);
							}

						}
						// Only this layout's bar slot 0 hides the product's CheckClick object on
						// arrival.
						_productObj.CheckClick.SetActive(false);
						_productObj.isNull = true;
						idClick = 2;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;
						IndexLine = 0;
						StateMove = false;
					}
					else
					{
						RtfCustomer.anchoredPosition = new Vector2(-222, RtfCustomer.anchoredPosition.y);
						LstProduct[8].ObjException.SetActive(true);
						_productObj = LstProduct[8];
						_productObj.ObjCustomerCurrent = this;
						if (TutorialHC.Instance != null)
						{
							if (GameSetting.Num_Levels == 5)
							{
								OnShowTutorial(25);
							}
							else
							{
								TutorialHC.Instance.SetStep(9);
							}
						}
						_productObj.isNull = true;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
						ObjCoinsTIP.anchoredPosition = new Vector2(37, 250);
						ObjCoinsTIP.GetComponent<Image>().sprite = Resources.Load<Sprite>("Order/tratienR");
						idClick = 2;
						IndexLine = 1;
						StateMove = false;
					}
					AnimationPlay(LstSkeletonAsset[0], "idle-normal", true, 1f, false);
					_typePos = _productObj.TypePos;
					StatusPopup.SetActive(true);
					LoaddingProduct();
					break;
				case Target.DONTSERVE:
					int pos = LstPositionMove[LstPositionMove.Length - 1];
					if (pos == 202 || pos == 111)
					{
						if (isHungry)
						{
							GameSetting.isHungry = true;
						}
						if (GameSetting.LstCustomerCreate.Contains(this))
						{
							GameSetting.LstCustomerCreate.Remove(this);
						}
						this.gameObject.SetActive(false);
					}
					break;
			}
		}
		// After any branch, the status canvas takes the body's layer and order so the bubble draws
		// with it.
		if (ObjMeshRenderer != null)
		{
			StatusObj.ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName;
			StatusObj.ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder;
		}
	}
	/// <summary>
	/// Arrival handler for restaurant 3. Bar slots are items 9 and 10 and chairs are items 15 to
	/// 18, with the same priority as restaurant 1 starting from node 149; IndexLine is also set for
	/// bar slots. iPad end nodes are bar 64, chairs 151, 154, 156 and 159, exits 193 and 81.
	/// </summary>
	private void CheckTargetActionSteakhouse()
	{
		int index = LstPositionMove[LstPositionMove.Length - 1];
		if (GameSetting.isSceneIPAD)
		{
			switch (MoveTarget)
			{
				case Target.START:
					if (index == 149)
					{
						if (!LstItemClick[9].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstItemClick[9].IsLock = true;
							IndexLine = 0;
						}
						else if (!LstItemClick[10].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstItemClick[10].IsLock = true;
							IndexLine = 1;
						}
						else if (!LstItemClick[15].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[15].IsLock = true;
							IndexLine = 2;
						}
						else if (!LstItemClick[16].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[16].IsLock = true;
							IndexLine = 3;
						}
						else if (!LstItemClick[17].IsLock)
						{
							CurrentIndexTouch = 2;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[17].IsLock = true;
							IndexLine = 4;
						}
						else if (!LstItemClick[18].IsLock)
						{
							CurrentIndexTouch = 3;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[18].IsLock = true;
							IndexLine = 5;
						}
						else
						{
							CurrentIndexTouch = 6;   //vào cửa để ra
							MoveTarget = Target.DONTSERVE;
							MoveCustomer();
						}
					}
					break;

				case Target.TAKEACHAIR:
					if (_audio != null)
					{
						_audio.Stop();
					}
					if (index == 154 || index == 159)
					{
						RectTransform ob = ObjBG;
						ob.eulerAngles = new Vector3(0, -180, 0);
						if (index == 154)
						{
							_itemClick = LstItemClick[16];
							gameObject.transform.SetParent(_itemClick.transform);
							RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
							_itemClick.ObjCustomerCurrent = this;
							idClick = 7;
							IndexLine = 3;
							SetLayerMeshRender("Player", 0);
							StateMove = true;
						}
						else if (index == 159)
						{
							_itemClick = LstItemClick[18];
							gameObject.transform.SetParent(_itemClick.transform);
							RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
							_itemClick.ObjCustomerCurrent = this;
							idClick = 6;
							IndexLine = 5;
							SetLayerMeshRender("Player", 0);
							StateMove = true;
						}
					}
					else if (index == 151)
					{
						_itemClick = LstItemClick[15];
						gameObject.transform.SetParent(_itemClick.transform);
						RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
						_itemClick.ObjCustomerCurrent = this;
						idClick = 7;
						IndexLine = 2;
						SetLayerMeshRender("Player", 0);
						StateMove = true;
					}
					else if (index == 156)
					{
						_itemClick = LstItemClick[17];
						gameObject.transform.SetParent(_itemClick.transform);
						RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
						_itemClick.ObjCustomerCurrent = this;
						idClick = 6;
						IndexLine = 4;
						SetLayerMeshRender("Player", 0);
						StateMove = true;
					}
					AnimationPlay(LstSkeletonAsset[2], "wait", false, 1f, false);
					// The item is not flagged isNull here; only its TypePos is copied before the
					// order loads.
					_typeMovePos = _itemClick.TypePos;
					LoaddingProduct();
					break;
				case Target.GOTOBAR:
					SetLayerMeshRender("Player4", 5);
					if (_audio != null)
					{
						_audio.Stop();
					}
					if (index == 64)
					{
						_itemClick = LstItemClick[9];
						_itemClick.ObjCustomerCurrent = this;
						if (TutorialHC.Instance != null)
						{
							if (GameSetting.Num_Levels == 81 || GameSetting.Num_Levels == 83 || GameSetting.Num_Levels == 87)
								TutorialHC.Instance.SetStep(2);
							else if (GameSetting.Num_Levels == 82 || GameSetting.Num_Levels == 84 || GameSetting.Num_Levels == 88)
								TutorialHC.Instance.SetStep(9);
						}
						idClick = 1;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;
						IndexLine = 0;
						StateMove = false;
					}
					else
					{
						// The second bar slot gets a fixed screen position rather than keeping the
						// walked-in position.
						RtfCustomer.anchoredPosition = new Vector2(-246f, -252f);
						_itemClick = LstItemClick[10];
						_itemClick.ObjCustomerCurrent = this;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
						idClick = 1;
						IndexLine = 1;
						StateMove = false;
					}
					AnimationPlay(LstSkeletonAsset[0], "idle-normal", true, 1f, false);

					_typeMovePos = _itemClick.TypePos;
					StatusPopup.SetActive(true);
					LoaddingProduct();
					break;
				case Target.DONTSERVE:
					int pos = LstPositionMove[LstPositionMove.Length - 1];
					if (pos == 193 || pos == 81)
					{

						if (isHungry)
						{
							GameSetting.isHungry = true;
						}
						if (GameSetting.LstCustomerCreate.Contains(this))
						{
							GameSetting.LstCustomerCreate.Remove(this);
						}
						this.gameObject.SetActive(false);
					}
					break;
					case Target.PAYMENTTABLE:
					break;
			}
		}
		else
		{
			// Non-iPad layout for restaurant 3: bar node 91, chairs 151, 155, 158 and 161, exits
			// 193 and 109. Both bar slots snap to fixed positions.
			switch (MoveTarget)
			{
				case Target.PAYMENTTABLE:
					break;
				case Target.START:
					if (index == 149)
					{
						if (!LstItemClick[9].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstItemClick[9].IsLock = true;
							IndexLine = 0;
						}
						else if (!LstItemClick[10].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstItemClick[10].IsLock = true;
							IndexLine = 1;
						}
						else if (!LstItemClick[15].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[15].IsLock = true;
							IndexLine = 2;
						}
						else if (!LstItemClick[16].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[16].IsLock = true;
							IndexLine = 3;
						}
						else if (!LstItemClick[17].IsLock)
						{
							CurrentIndexTouch = 2;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[17].IsLock = true;
							IndexLine = 4;
						}
						else if (!LstItemClick[18].IsLock)
						{
							CurrentIndexTouch = 3;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[18].IsLock = true;
							IndexLine = 5;
						}
						else
						{
							CurrentIndexTouch = 6;   //vào cửa để ra
							MoveTarget = Target.DONTSERVE;
							MoveCustomer();
						}
					}
					break;

				case Target.TAKEACHAIR:
					if (_audio != null)
					{
						_audio.Stop();
					}
					if (index == 155 || index == 161)
					{
						RectTransform ob = ObjBG;
						ob.eulerAngles = new Vector3(0, -180, 0);
						if (index == 155)
						{
							_itemClick = LstItemClick[16];
							gameObject.transform.SetParent(_itemClick.transform);
							RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
							_itemClick.ObjCustomerCurrent = this;
							idClick = 7;
							IndexLine = 3;
							SetLayerMeshRender("Player", 0);
							StateMove = true;
						}
						else if (index == 161)
						{
							_itemClick = LstItemClick[18];
							gameObject.transform.SetParent(_itemClick.transform);
							RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
							_itemClick.ObjCustomerCurrent = this;
							idClick = 6;
							IndexLine = 5;
							SetLayerMeshRender("Player", 0);
							StateMove = true;
						}
					}
					else if (index == 151)
					{
						_itemClick = LstItemClick[15];
						gameObject.transform.SetParent(_itemClick.transform);
						RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
						_itemClick.ObjCustomerCurrent = this;
						idClick = 7;
						IndexLine = 2;
						SetLayerMeshRender("Player", 0);
						StateMove = true;

					}
					else if (index == 158)
					{
						_itemClick = LstItemClick[17];
						gameObject.transform.SetParent(_itemClick.transform);
						RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
						_itemClick.ObjCustomerCurrent = this;
						idClick = 6;
						IndexLine = 4;
						SetLayerMeshRender("Player", 0);
						StateMove = true;
					}
					AnimationPlay(LstSkeletonAsset[2], "wait", false, 1f, false);
					_typeMovePos = _itemClick.TypePos;
					LoaddingProduct();
					break;
				case Target.GOTOBAR:
					SetLayerMeshRender("Player4", 5);
					if (_audio != null)
					{
						_audio.Stop();
					}
					if (index == 91)
					{
						RtfCustomer.anchoredPosition = new Vector2(-536f, -210f);
						_itemClick = LstItemClick[9];
						_itemClick.ObjCustomerCurrent = this;
						if (TutorialHC.Instance != null)
						{
							if (GameSetting.Num_Levels == 81 || GameSetting.Num_Levels == 83 || GameSetting.Num_Levels == 87)
								TutorialHC.Instance.SetStep(2);
							else if (GameSetting.Num_Levels == 82 || GameSetting.Num_Levels == 84 || GameSetting.Num_Levels == 88)
								TutorialHC.Instance.SetStep(9);
						}
						idClick = 1;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;
						IndexLine = 0;
						StateMove = false;
					}
					else
					{
						RtfCustomer.anchoredPosition = new Vector2(-335, -210);
						_itemClick = LstItemClick[10];
						_itemClick.ObjCustomerCurrent = this;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 2;
						idClick = 1;
						IndexLine = 1;
						StateMove = false;
					}
					AnimationPlay(LstSkeletonAsset[0], "idle-normal", true, 1f, false);

					_typeMovePos = _itemClick.TypePos;
					StatusPopup.SetActive(true);
					LoaddingProduct();
					break;
				case Target.DONTSERVE:
					int pos = LstPositionMove[LstPositionMove.Length - 1];
					if (pos == 193 || pos == 109)
					{

						if (isHungry)
						{
							GameSetting.isHungry = true;
						}
						if (GameSetting.LstCustomerCreate.Contains(this))
						{
							GameSetting.LstCustomerCreate.Remove(this);
						}
						this.gameObject.SetActive(false);
					}
					break;
			}
		}
		if (ObjMeshRenderer != null)
		{
			StatusObj.ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName;
			StatusObj.ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder;
		}
	}

	/// <summary>
	/// Makes the status object visible and sets the popup from activeStatus.
	/// </summary>
	private void SetChangeBubble(bool activeStatus, bool activeImgproduct)
	{
		StatusObj.gameObject.SetActive(true);
		StatusPopup.SetActive(activeStatus);
	}

	/// <summary>
	/// Arrival handler for restaurant 2. The entry node is 148, bar slots are items 16 and 17 and
	/// chairs are items 20 to 23; bar customers do not get an IndexLine here. Chair arrival sets
	/// the Player layer before the branch. iPad end nodes are bar 92, chairs 151, 155, 156 and 159,
	/// exits 198 and 109.
	/// </summary>
	private void CheckTargetActionSeafood()
	{
		int index = LstPositionMove[LstPositionMove.Length - 1];
		if (GameSetting.isSceneIPAD)
		{
			switch (MoveTarget)
			{
				case Target.START:
					if (index == 148)
					{
						if (!LstItemClick[16].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstItemClick[16].IsLock = true;
						}
						else if (!LstItemClick[17].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstItemClick[17].IsLock = true;
						}
						else if (!LstItemClick[20].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[20].IsLock = true;
							IndexLine = 2;
						}
						else if (!LstItemClick[21].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[21].IsLock = true;
							IndexLine = 3;
						}
						else if (!LstItemClick[22].IsLock)
						{
							CurrentIndexTouch = 2;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[22].IsLock = true;
							IndexLine = 4;
						}
						else if (!LstItemClick[23].IsLock)
						{
							CurrentIndexTouch = 3;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[23].IsLock = true;
							IndexLine = 5;
						}
						else
						{
							CurrentIndexTouch = 6;   //vào cửa để ra
							MoveTarget = Target.DONTSERVE;
							MoveCustomer();
						}
					}
					break;

				case Target.TAKEACHAIR:
					SetLayerMeshRender("Player", 0);
					if (_audio != null)
					{
						_audio.Stop();
					}
					if (index == 155 || index == 159)
					{
						RectTransform ob = ObjBG;
						ob.eulerAngles = new Vector3(0, -180, 0);
						if (index == 155)
						{
							_itemClick = LstItemClick[21];
							gameObject.transform.SetParent(_itemClick.transform);
							RtfCustomer.anchoredPosition = new Vector2(-5f, -112f);
							_itemClick.ObjCustomerCurrent = this;
							idClick = 4;
							IndexLine = 3;
							StateMove = true;
						}
						else if (index == 159)
						{
							_itemClick = LstItemClick[23];
							gameObject.transform.SetParent(_itemClick.transform);
							RtfCustomer.anchoredPosition = new Vector2(-5f, -112f);
							_itemClick.ObjCustomerCurrent = this;
							idClick = 5;
							IndexLine = 5;
							StateMove = true;
						}
					}
					else if (index == 151)
					{
						_itemClick = LstItemClick[20];
						gameObject.transform.SetParent(_itemClick.transform);
						RtfCustomer.anchoredPosition = new Vector2(5f, -112f);
						_itemClick.ObjCustomerCurrent = this;
						idClick = 4;
						IndexLine = 2;
						StateMove = true;

					}
					else if (index == 156)
					{
						_itemClick = LstItemClick[22];
						gameObject.transform.SetParent(_itemClick.transform);
						RtfCustomer.anchoredPosition = new Vector2(5f, -112f);
						_itemClick.ObjCustomerCurrent = this;
						idClick = 5;
						IndexLine = 4;
						StateMove = true;
					}
					AnimationPlay(LstSkeletonAsset[2], "wait", false, 1f, false);
					_typeMovePos = _itemClick.TypePos;
					LoaddingProduct();
					break;
				case Target.GOTOBAR:
					SetLayerMeshRender("Player4", 5);
					if (_audio != null)
					{
						_audio.Stop();
					}
					if (index == 92)
					{
						RtfCustomer.anchoredPosition = new Vector2(RtfCustomer.anchoredPosition.x, -200f);
						_itemClick = LstItemClick[16];
						_itemClick.ObjCustomerCurrent = this;
						if (TutorialHC.Instance != null)
						{
							if (GameSetting.Num_Levels == 41 || GameSetting.Num_Levels == 43 || GameSetting.Num_Levels == 47)
								TutorialHC.Instance.SetStep(2);
							else if (GameSetting.Num_Levels == 42 || GameSetting.Num_Levels == 44 || GameSetting.Num_Levels == 48)
								TutorialHC.Instance.SetStep(8);
						}
						idClick = 1;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;
						IndexLine = 0;
						StateMove = false;
					}
					else
					{
						RtfCustomer.anchoredPosition = new Vector2(-245f, -200f);
						_itemClick = LstItemClick[17];
						_itemClick.ObjCustomerCurrent = this;
						idClick = 1;
						IndexLine = 1;
						StateMove = false;
					}
					AnimationPlay(LstSkeletonAsset[0], "idle-normal", true, 1f, false);

					_typeMovePos = _itemClick.TypePos;
					StatusPopup.SetActive(true);
					// Restaurant 2 moves the status object to a fixed offset above bar customers.
					StatusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 267);
					LoaddingProduct();
					break;
				case Target.DONTSERVE:
					int pos = LstPositionMove[LstPositionMove.Length - 1];
					if (pos == 198 || pos == 109)
					{

						if (isHungry)
						{
							GameSetting.isHungry = true;
						}
						if (GameSetting.LstCustomerCreate.Contains(this))
						{
							GameSetting.LstCustomerCreate.Remove(this);
						}
						this.gameObject.SetActive(false);
					}
					break;
				case Target.PAYMENTTABLE:
					break;
			}
		}
		else
		{
			// Non-iPad layout for restaurant 2: bar node 91, chairs 151, 155, 157 and 161, exits
			// 198 and 109, with chair offsets of -90 instead of -112.
			switch (MoveTarget)
			{
				case Target.PAYMENTTABLE:
					break;
				case Target.START:
					if (index == 148)
					{
						if (!LstItemClick[16].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstItemClick[16].IsLock = true;
						}
						else if (!LstItemClick[17].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.GOTOBAR;
							MoveCustomer();
							LstItemClick[17].IsLock = true;
						}
						else if (!LstItemClick[20].IsLock)
						{
							CurrentIndexTouch = 0;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[20].IsLock = true;
							IndexLine = 2;
						}
						else if (!LstItemClick[21].IsLock)
						{
							CurrentIndexTouch = 1;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[21].IsLock = true;
							IndexLine = 3;
						}
						else if (!LstItemClick[22].IsLock)
						{
							CurrentIndexTouch = 2;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[22].IsLock = true;
							IndexLine = 4;
						}
						else if (!LstItemClick[23].IsLock)
						{
							CurrentIndexTouch = 3;
							MoveTarget = Target.TAKEACHAIR;
							MoveCustomer();
							LstItemClick[23].IsLock = true;
							IndexLine = 5;
						}
						else
						{
							CurrentIndexTouch = 6;   //vào cửa để ra
							MoveTarget = Target.DONTSERVE;
							MoveCustomer();
						}
					}
					break;

				case Target.TAKEACHAIR:
					SetLayerMeshRender("Player", 0);
					if (_audio != null)
					{
						_audio.Stop();
					}
					if (index == 155 || index == 161)
					{
						RectTransform ob = ObjBG;
						ob.eulerAngles = new Vector3(0, -180, 0);
						if (index == 155)
						{
							_itemClick = LstItemClick[21];
							gameObject.transform.SetParent(_itemClick.transform);
							RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
							_itemClick.ObjCustomerCurrent = this;
							idClick = 4;
							IndexLine = 3;
							StateMove = true;
						}
						else if (index == 161)
						{
							_itemClick = LstItemClick[23];
							gameObject.transform.SetParent(_itemClick.transform);
							RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
							_itemClick.ObjCustomerCurrent = this;
							idClick = 5;
							IndexLine = 5;
							StateMove = true;
						}
					}
					else if (index == 151)
					{
						_itemClick = LstItemClick[20];
						gameObject.transform.SetParent(_itemClick.transform);
						RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
						_itemClick.ObjCustomerCurrent = this;
						idClick = 4;
						IndexLine = 2;
						StateMove = true;

					}
					else if (index == 157)
					{
						_itemClick = LstItemClick[22];
						gameObject.transform.SetParent(_itemClick.transform);
						RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
						_itemClick.ObjCustomerCurrent = this;
						idClick = 5;
						IndexLine = 4;
						StateMove = true;
					}
					AnimationPlay(LstSkeletonAsset[2], "wait", false, 1f, false);
					_typeMovePos = _itemClick.TypePos;
					LoaddingProduct();
					break;
				case Target.GOTOBAR:
					SetLayerMeshRender("Player4", 5);
					if (_audio != null)
					{
						_audio.Stop();
					}
					if (index == 91)
					{
						RtfCustomer.anchoredPosition = new Vector2(-534, -200);
						_itemClick = LstItemClick[16];
						_itemClick.ObjCustomerCurrent = this;
						if (TutorialHC.Instance != null)
						{
							if (GameSetting.Num_Levels == 41 || GameSetting.Num_Levels == 43 || GameSetting.Num_Levels == 47)
								TutorialHC.Instance.SetStep(2);
							else if (GameSetting.Num_Levels == 42 || GameSetting.Num_Levels == 44 || GameSetting.Num_Levels == 48)
								TutorialHC.Instance.SetStep(8);
						}
						idClick = 1;
						ObjCoinsTIP.GetComponent<ClickCoin>().id = 1;
						IndexLine = 0;
						StateMove = false;
					}
					else
					{
						RtfCustomer.anchoredPosition = new Vector2(-335, -200);
						_itemClick = LstItemClick[17];
						_itemClick.ObjCustomerCurrent = this;
						idClick = 1;
						IndexLine = 1;
						StateMove = false;
					}
					AnimationPlay(LstSkeletonAsset[0], "idle-normal", true, 1f, false);

					_typeMovePos = _itemClick.TypePos;
					StatusPopup.SetActive(true);
					StatusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 267);
					LoaddingProduct();
					break;
				case Target.DONTSERVE:
					int pos = LstPositionMove[LstPositionMove.Length - 1];
					if (pos == 198 || pos == 109)
					{

						if (isHungry)
						{
							GameSetting.isHungry = true;
						}
						if (GameSetting.LstCustomerCreate.Contains(this))
						{
							GameSetting.LstCustomerCreate.Remove(this);
						}
						this.gameObject.SetActive(false);
					}
					break;
			}
		}
		if (ObjMeshRenderer != null)
		{
			StatusObj.ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName;
			StatusObj.ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder;
		}
	}

	/// <summary>
	/// Same selection rule as GenerateListPosition, using restaurant 2's path tables.
	/// </summary>
	private void GenerateListPositionSeafood()
	{
		if (GameSetting.isSceneIPAD)
		{
			switch (MoveTarget)
			{
				case Target.START:
					LstPositionMove = Common.IPADS_LstPositionStart[0];
					break;

				case Target.TAKEACHAIR:
					LstPositionMove = Common.IPADS_LstTypeCus0TakeAChair[CurrentIndexTouch];
					break;

				case Target.GOTOBAR:
					LstPositionMove = Common.IPADSLstTypeCus0TakeABar[CurrentIndexTouch]; // GOTỚ
					break;
				case Target.DONTSERVE:
					LstPositionMove = Common.IPADSLstTypeCusTakeExit[CurrentIndexTouch]; // NOSERVE // DONTSERVE
					break;
				case Target.PAYMENTTABLE:
					break;
			}
		}
		else //iphone
		{
			switch (MoveTarget)
			{
				case Target.PAYMENTTABLE:
					break;
				case Target.START:
					LstPositionMove = Common.S_LstPositionStart[0];
					break;

				case Target.TAKEACHAIR:
					LstPositionMove = Common.S_LstTypeCus0TakeAChair[CurrentIndexTouch];
					break;

				case Target.GOTOBAR:
					LstPositionMove = Common.SLstTypeCus0TakeABar[CurrentIndexTouch]; // GOTỚ
					break;
				case Target.DONTSERVE:
					LstPositionMove = Common.SLstTypeCusTakeExit[CurrentIndexTouch]; // NOSERVE // DONTSERVE
					break;
			}
		}
	}
	/// <summary>
	/// Must read the same tables as GenerateListPositionSeafood; an unmatched target returns (0,
	/// 0).
	/// </summary>
	private Vector2 NextPosSeafood()
	{
		if (GameSetting.isSceneIPAD)
		{
			switch (MoveTarget)
			{
				case Target.START:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPADS_LstPositionStart[0][indexPos]];

				case Target.GOTOBAR:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstTypeCus0TakeABar[CurrentIndexTouch][indexPos]]; // GOTỚ

				case Target.TAKEACHAIR:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPADS_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];

				case Target.DONTSERVE:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstTypeCusTakeExit[CurrentIndexTouch][indexPos]]; // NOSERVE/DONTSERVE
			}
		}
		else //iphone
		{
			switch (MoveTarget)
			{
				case Target.START:
					return Singleton<Map>.Instance.LstNodePostion[Common.S_LstPositionStart[0][indexPos]];

				case Target.GOTOBAR:
					return Singleton<Map>.Instance.LstNodePostion[Common.SLstTypeCus0TakeABar[CurrentIndexTouch][indexPos]]; // GOTỚ

				case Target.TAKEACHAIR:
					return Singleton<Map>.Instance.LstNodePostion[Common.S_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];

				case Target.DONTSERVE:
					return Singleton<Map>.Instance.LstNodePostion[Common.SLstTypeCusTakeExit[CurrentIndexTouch][indexPos]]; // NOSERVE/DONTSERVE
				case Target.PAYMENTTABLE:
					break;
			}
		}

		return new Vector2(0f, 0f);
	}
	/// <summary>
	/// Same selection rule as GenerateListPosition, using restaurant 3's path tables.
	/// </summary>
	private void GenerateListPositionSteakhouse()
	{
		if (GameSetting.isSceneIPAD)
		{
			switch (MoveTarget)
			{
				case Target.START:
					LstPositionMove = Common.IPAD_LstCusToStart[0];
					break;

				case Target.TAKEACHAIR:
					LstPositionMove = Common.IPAD_LstCus0ToChair[CurrentIndexTouch];
					break;

				case Target.GOTOBAR:

					LstPositionMove = Common.IPAD_LstCus0ToBar[CurrentIndexTouch]; // GOTỚ
					break;
				case Target.DONTSERVE:
					LstPositionMove = Common.IPAD_SHLstTypeCusTakeExit[CurrentIndexTouch]; // NOSERVE // DONTSERVE
					break;
				case Target.PAYMENTTABLE:
					break;
			}
		}
		else //iphone
		{
			switch (MoveTarget)
			{
				case Target.PAYMENTTABLE:
					break;
				case Target.START:
					LstPositionMove = Common.LstCusToStart[0];
					break;

				case Target.TAKEACHAIR:
					LstPositionMove = Common.LstCus0ToChair[CurrentIndexTouch];
					break;

				case Target.GOTOBAR:
					LstPositionMove = Common.LstCus0ToBar[CurrentIndexTouch]; // GOTỚ
					break;
				case Target.DONTSERVE:
					LstPositionMove = Common.SHLstTypeCusTakeExit[CurrentIndexTouch]; // NOSERVE // DONTSERVE
					break;
			}
		}
	}

	/// <summary>
	/// Must read the same tables as GenerateListPositionSteakhouse; an unmatched target returns (0,
	/// 0).
	/// </summary>
	private Vector2 NextPosSteakhouse()
	{
		if (GameSetting.isSceneIPAD)
		{
			switch (MoveTarget)
			{
				case Target.START:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstCusToStart[0][indexPos]];

				case Target.GOTOBAR:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstCus0ToBar[CurrentIndexTouch][indexPos]]; // GOTỚ

				case Target.TAKEACHAIR:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstCus0ToChair[CurrentIndexTouch][indexPos]];

				case Target.DONTSERVE:
					return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstTypeCusTakeExit[CurrentIndexTouch][indexPos]]; // NOSERVE/DONTSERVE
			}
		}
		else //iphone
		{
			switch (MoveTarget)
			{
				case Target.START:
					return Singleton<Map>.Instance.LstNodePostion[Common.LstCusToStart[0][indexPos]];

				case Target.GOTOBAR:
					return Singleton<Map>.Instance.LstNodePostion[Common.LstCus0ToBar[CurrentIndexTouch][indexPos]]; // GOTỚ

				case Target.TAKEACHAIR:
					return Singleton<Map>.Instance.LstNodePostion[Common.LstCus0ToChair[CurrentIndexTouch][indexPos]];

				case Target.DONTSERVE:
					return Singleton<Map>.Instance.LstNodePostion[Common.SHLstTypeCusTakeExit[CurrentIndexTouch][indexPos]]; // NOSERVE/DONTSERVE
				case Target.PAYMENTTABLE:
					break;
			}
		}

		return new Vector2(0f, 0f);
	}


	/// <summary>
	/// Called on arrival at a bar slot or chair. It reloads the order, which appends the
	/// first-order dishes to the lists, and shows the popup, lowered and with a looping wait
	/// animation for seated customers. Two dishes go to CheckMaxFood2, with the OrderNum badge
	/// shown when an extra dish is pending. One dish goes to CheckMaxFood1. With ID_Food1 at 0
	/// nothing is drawn.
	/// </summary>
	private void LoaddingProduct()
	{
		LoadInfoOrder(GameSetting.Num_Levels, ID_Cus);
		StatusPopup.SetActive(true);
		if (MoveTarget == Target.TAKEACHAIR)
		{
			StatusPopup.transform.localPosition = new Vector2(0.27f, -55);
			AnimationPlay(LstSkeletonAsset[2], "wait", true, 1f, false);
		}
		if (ID_Food1 != 0 && ID_Food2 != 0)
		{
			if (ID_Food3 != 0 || ID_FastFood != 0)
			{
				StatusObj.OrderNum.SetActive(true);
			}
			StatusObj.CheckMaxFood2(ID_Food1, ID_Food2);
		}
		else if (ID_Food1 != 0)
		{
			StatusObj.CheckMaxFood1(ID_Food1);
		}
	}

	/// <summary>
	/// Marks a served dish done 0.4 seconds after ServeProductDone. With one dish, slot 0 is
	/// marked. With two, the first LstIDFoodTemp entry equal to id is marked and set to -1. For
	/// example, [4, 4] served 4 marks slot 0 and becomes [-1, 4], and a second 4 marks slot 1. When
	/// randomType is 0, or no entry matches, nothing changes.
	/// </summary>
	IEnumerator PlessWaitServeProductDone(int id)
	{
		yield return new WaitForSeconds(0.4f);
		switch (randomType)
		{
			case 1:
				StatusObj.LstImgProduct2[0].sprite = Resources.Load<Sprite>("Order/done_order");  //OK
				StatusObj.LstImgProduct2[0].GetComponent<Animator>().enabled = true;
				break;

			case 2:
				for (int i = 0; i < LstIDFoodTemp.Count; i++)
				{
					if (id == LstIDFoodTemp[i])
					{
						// Restaurants 2 and 3 destroy the first child shown in that dish's
						// container and enable the done image in its place.
						if(GameSetting.IDRestaurant ==2 || GameSetting.IDRestaurant==3){
							if (i == 0)
							{								
								if (StatusObj.LstFood1.childCount > 0)
									Destroy(StatusObj.LstFood1.GetChild(0).gameObject);
							}
							else if (i == 1)
							{
								if (StatusObj.LstFood2.childCount > 0)
									Destroy(StatusObj.LstFood2.GetChild(0).gameObject);
							}
							StatusObj.LstImgProduct2[i].gameObject.SetActive(true);
						}

						if (i == 0)
						{
							StatusObj.btnDish1.SetActive(false);
						}
						else if (i == 1)
						{
							StatusObj.btnDish2.SetActive(false);
						}
						StatusObj.LstImgProduct2[i].sprite = Resources.Load<Sprite>("Order/done_order");  //OK

						StatusObj.LstImgProduct2[i].GetComponent<Animator>().enabled = true;
						LstIDFoodTemp[i] = -1; //Clear
						break;
					}
				}
				break;
		}
	}

	/// <summary>
	/// Only level types 4, 14, 16, 17 and 18 spawn the Dishes prefab, under the object named
	/// "Canvas", at the given world position.
	/// </summary>
	private void ShowDishEffect(Vector3 pos)
	{
		switch (GameSetting.Type_Level)
		{
			case 14:
			case 16:
			case 17:
			case 18:
			case 4:
				{
					GameObject dish = Instantiate(Resources.Load("Prefab/Dishes") as GameObject, GameObject.Find("Canvas").transform);
					dish.transform.position = pos;
					dish.transform.localScale = Vector3.one;
				}
				break;
		}
	}

	public void ShowLikeEffect()
	{
		switch (GameSetting.Type_Level)
		{
			case 10:
			case 12:
			case 13:
			case 15:
			case 3:
				GameObject like = Instantiate(Resources.Load("Prefab/Like") as GameObject, GameObject.Find("Canvas").transform);
				LikeEffect likeEff = like.GetComponent<LikeEffect>();
				if (GameSetting.IDRestaurant == 1)
				{
					if (IndexLine == 0)
					{
						like.transform.localPosition = new Vector3(-421, 90, 0);
						likeEff.path = "Line1";
						likeEff._time = 1;
					}
					else if (IndexLine == 1)
					{
						like.transform.localPosition = new Vector3(-266, 90, 0);
						likeEff.path = "Line2";
						likeEff._time = 1;
					}
					else if (IndexLine == 2)
					{
						like.transform.localPosition = new Vector3(-141, 233, 0);
						likeEff.path = "Line3";
						likeEff._time = 0.5f;
					}
					else if (IndexLine == 3)
					{
						like.transform.localPosition = new Vector3(89, 233, 0);
						likeEff.path = "Line4";
						likeEff._time = 0.5f;
					}
					else if (IndexLine == 4)
					{
						like.transform.localPosition = new Vector3(280, 233, 0);
						likeEff.path = "Line5";
						likeEff._time = 0.5f;
					}
					else if (IndexLine == 5)
					{
						like.transform.localPosition = new Vector3(513, 233, 0);
						likeEff.path = "Line6";
						likeEff._time = 0.5f;
					}
				}
				else if (GameSetting.IDRestaurant == 2)
				{
					if (MoveTarget == Target.GOTOBAR)
					{
						if (IndexLine == 0)
						{
							like.transform.localPosition = new Vector3(-505, 50, 0);
							likeEff.path = "Line1";
							likeEff._time = 1;
						}
						else if (IndexLine == 1)
						{
							like.transform.localPosition = new Vector3(-388, 50, 0);
							likeEff.path = "Line2";
							likeEff._time = 1;
						}
					}
					else if (IndexLine == 2)
					{
						like.transform.localPosition = new Vector3(-160, 250, 0);
						likeEff.path = "Line3";
						likeEff._time = 1;
					}
					else if (IndexLine == 3)
					{
						like.transform.localPosition = new Vector3(143, 250, 0);
						likeEff.path = "Line4";
						likeEff._time = 0.5f;
					}
					else if (IndexLine == 4)
					{
						like.transform.localPosition = new Vector3(253, 250, 0);
						likeEff.path = "Line5";
						likeEff._time = 0.5f;
					}
					else if (IndexLine == 5)
					{
						like.transform.localPosition = new Vector3(546, 250, 0);
						likeEff.path = "Line6";
						likeEff._time = 1;
					}
				}
				else if (GameSetting.IDRestaurant == 3)
				{
					if (MoveTarget == Target.GOTOBAR)
					{
						if (IndexLine == 0)
						{
							like.transform.localPosition = new Vector3(-498, 45, 0);
							likeEff.path = "Line1";
							likeEff._time = 1;
						}
						else if (IndexLine == 1)
						{
							like.transform.localPosition = new Vector3(-369, 45, 0);
							likeEff.path = "Line2";
							likeEff._time = 1;
						}
					}
					else if (IndexLine == 2)
					{
						like.transform.localPosition = new Vector3(-175, 222, 0);
						likeEff.path = "Line3";
						likeEff._time = 1;
					}
					else if (IndexLine == 3)
					{
						like.transform.localPosition = new Vector3(102, 222, 0);
						likeEff.path = "Line4";
						likeEff._time = 0.5f;
					}
					else if (IndexLine == 4)
					{
						like.transform.localPosition = new Vector3(296, 222, 0);
						likeEff.path = "Line5";
						likeEff._time = 0.5f;
					}
					else if (IndexLine == 5)
					{
						like.transform.localPosition = new Vector3(516, 222, 0);
						likeEff.path = "Line6";
						likeEff._time = 1;
					}
				}
				like.transform.localScale = Vector3.one;
				break;
		}


	}

	/// <summary>
	/// Plays the hand effect and optional dish effect at once on the matching dish slot, found by
	/// the same first-match rule as the coroutine. The coroutine later marks the dish done and
	/// clears its LstIDFoodTemp entry.
	/// </summary>
	public void ServeProductDone(int id)
	{
		switch (randomType)
		{
			case 1:
				StatusObj._disk1.GetComponent<HandEffect>().OnPlayEffectFood();
				ShowDishEffect(StatusObj._disk1.transform.position);
				break;

			case 2:
				for (int i = 0; i < LstIDFoodTemp.Count; i++)
				{
					if (id == LstIDFoodTemp[i])
					{
						if (i == 0)
						{
							StatusObj._disk1.GetComponent<HandEffect>().OnPlayEffectFood();
							ShowDishEffect(StatusObj._disk1.transform.position);
						}
						else if (i == 1)
						{
							StatusObj._disk2.GetComponent<HandEffect>().OnPlayEffectFood();
							ShowDishEffect(StatusObj._disk2.transform.position);
						}
						break;
					}
				}
				break;
		}
		StartCoroutine(PlessWaitServeProductDone(id));

	}




	public void LestDoneServe()
	{
		if (MoveTarget == Target.GOTOBAR)
		{
			ObjCoinsTIP.gameObject.SetActive(false);
			if (GameSetting.IDRestaurant == 1)
			{
				if (IndexLine == 0)
				{
					Singleton<GamePlay>.Instance.LstYummy[0].gameObject.SetActive(true);
					Singleton<GamePlay>.Instance.LstYummy[0].PlayAnim();
					Singleton<GamePlay>.Instance.ListProductObj[7].ObjException.SetActive(false);
				}
				else
				{
					Singleton<GamePlay>.Instance.LstYummy[1].gameObject.SetActive(true);
					Singleton<GamePlay>.Instance.LstYummy[1].PlayAnim();
					Singleton<GamePlay>.Instance.ListProductObj[8].ObjException.SetActive(false);
				}
				DoneLest(IndexLine, StateMove, Target.DONTSERVE);
			}
			else
			{
				if (IndexLine == 0)
				{
					Singleton<GameManage>.Instance.LstYummy[0].gameObject.SetActive(true);
					Singleton<GameManage>.Instance.LstYummy[0].PlayAnim();
				}
				else
				{
					Singleton<GameManage>.Instance.LstYummy[1].gameObject.SetActive(true);
					Singleton<GameManage>.Instance.LstYummy[1].PlayAnim();
				}
				DoneLest(IndexLine, StateMove, Target.DONTSERVE);
			}
		}
		ObjMeshRenderer.sortingOrder = 0;
	}

	/// <summary>
	/// Does nothing once GameSetting.isGamewin is set, so the customer stays where it is. Otherwise
	/// it frees the claimed slot, chosen by MoveTarget, so it must run before MoveTarget is
	/// overwritten. It then sets the exit route row to index, for example IndexLine 3 gives exit
	/// row 3, restores the parent for seated customers and walks.
	/// </summary>
	private void DoneLest(int index, bool parent, Target trg)
	{
		if (GameSetting.isGamewin)
		{
			return;
		}
		// Restaurants 2 and 3 unlock the ItemClick; restaurant 1 unlocks either the bar product or
		// the chair.
		if (GameSetting.IDRestaurant == 2 || GameSetting.IDRestaurant == 3)
		{
			_itemClick.IsLock = false;
			_itemClick.ObjCustomerCurrent = null;

		}
		else if (MoveTarget == Target.GOTOBAR)
		{
			_productObj.IsLock = false;
			_productObj.isNull = false;
			_productObj.ObjCustomerCurrent = null;

		}
		else if (MoveTarget == Target.TAKEACHAIR)
		{

			_chairObj.IsLock = false;
			_chairObj.isNull = false;
			_chairObj.ObjCustomerCurrent = null;

		}
		if (StatusPopup != null)
			StatusPopup.SetActive(false);
		CurrentIndexTouch = index;
		MoveTarget = trg;
		if (parent)
		{
			switch (GameSetting.IDRestaurant)
			{
				case 1:
					this.transform.SetParent(Singleton<GamePlay>.Instance.LstCustomer.transform);
					break;
				case 2:
				case 3:
					this.transform.SetParent(Singleton<GameManage>.Instance.LstCustomer.transform);
					break;

			}
			parent = false;
		}
		MoveCustomer();
	}
	/// <summary>
	/// Starts the action move customer.
	/// </summary>

	public void StartActionMoveCustomer()
	{
		// Tweens RtfCustomer to WalkData over Common.TimeWalkCus, with ActionMove as the
		// completion callback that continues the chain. The id is stored for OnDisable. An
		// exception here is swallowed and no further step is scheduled.
		try
		{
			idMove = LeanTween.move(RtfCustomer, WalkData, Common.TimeWalkCus).setOnComplete(ActionMove).id;
		}
		catch
		{
		}
	}

	/// <summary>
	/// Shows RtfStatus after a 0.05 second delay.
	/// </summary>
	IEnumerator AnimationStatePopup()
	{
		yield return new WaitForSeconds(0.05f);
		RtfStatus.gameObject.SetActive(true);
	}
	#endregion
	#endregion
	#endregion



	/// <summary>
	/// Ends the visit early. It cancels any pending extra-order or completion invoke, decrements
	/// GameSetting.CountPointNull, hides the bar exception object in restaurant 1 and sends the
	/// customer out through DoneLest. isLeave goes into isHungry, so reaching the exit sets
	/// GameSetting.isHungry.
	/// </summary>
	public void ExitTimeLest(bool isLeave)
	{
		if (IsInvoking("CheckOrderExtra"))
			CancelInvoke("CheckOrderExtra");
		if (IsInvoking("ReceiveFoodDone"))
			CancelInvoke("ReceiveFoodDone");
		GameSetting.CountPointNull -= 1;
		switch (GameSetting.IDRestaurant)
		{
			case 1:
				if (MoveTarget == Target.GOTOBAR)
				{
					if (IndexLine == 0)
						LstProduct[7].ObjException.SetActive(false);
					else
						LstProduct[8].ObjException.SetActive(false);
				}
				DoneLest(IndexLine, StateMove, Target.DONTSERVE);
				break;
			case 2:
			case 3:
				DoneLest(IndexLine, StateMove, Target.DONTSERVE);
				break;
		}
		// Applied after DoneLest has already taken the first exit step, and kept until
		// CheckDirection enters a different band.
		SetLayerMeshRender("Player1", 2);
		isHungry = isLeave;
	}
	#region Function 

	/// <summary>
	/// Finishes the order and adds 1 to achievement Type6.
	/// </summary>
	public void ReceiveFoodDone()
	{
		PlessWaitDone();
		AchievementControl.AddScoreAchiment(AchievementType.Type6, 1);
	}
	/// <summary>
	/// Bar customers with a positive price get coin id 1 or 2 by line, the price added, the tip set
	/// and the coin bubble triggered at once; with price 0 nothing more happens here. Seated
	/// customers always show the payment bubble and set isPayment; the price goes to coin ids 3 to
	/// 6 by IndexLine, and PaymentClick completes the exit.
	/// </summary>
	private void PlessWaitDone()  //Done
	{
		StatusPopup.SetActive(false);
		if (MoveTarget == Target.GOTOBAR)
		{
			if (PriceFood > 0)
			{
				isPayment = true;
				_clickCoins = ObjCoinsTIP.GetComponent<ClickCoin>();
				switch (IndexLine)
				{
					case 0:
						_clickCoins.id = 1;
						break;
					case 1:
						_clickCoins.id = 2;
						break;
				}
				// NumCoins accumulates across calls while NumCoinsTIP is replaced.
				_clickCoins.NumCoins += PriceFood;
				_clickCoins.NumCoinsTIP = _coinsTIP;
				_clickCoins.ClickBubbleCoins();
			}
		}
		else
		{
			AnimationPlay(LstSkeletonAsset[2], "wait", false, 1f, false);
			BubblePayment.SetActive(true);
			isPayment = true;
			if (PriceFood > 0)
			{
				_clickCoins = BubblePayment.GetComponent<ClickCoin>();
				switch (IndexLine)
				{
					case 2:
						_clickCoins.id = 3;
						break;
					case 3:
						_clickCoins.id = 4;
						break;
					case 4:
						_clickCoins.id = 5;
						break;
					case 5:
						_clickCoins.id = 6;
						break;
				}
				_clickCoins.NumCoins += PriceFood;
				_clickCoins.NumCoinsTIP = _coinsTIP;
			}
			if (GameSetting.IDRestaurant == 1)
			{
				if (TutorialHC.Instance != null)
				{
					// Restaurant 1 shows tutorial step 23 until the "TutorialHC" PlayerPrefs key
					// exists.
					if (!PlayerPrefs.HasKey("TutorialHC"))
					{
						TutorialHC.Instance.SetStep(23);
					}
				}
			}
		}
	}
	#endregion
	#region PaymentClick
	/// <summary>
	/// Handler for the seated payment bubble: hides it, frees the seat and walks the customer out.
	/// </summary>
	public void PaymentClick()
	{
		BubblePayment.SetActive(false);
		DoneLest(IndexLine, StateMove, Target.DONTSERVE);

	}
	#endregion
	/// <summary>
	/// Cancels the CheckStateAnim queued by CusHappy so it cannot replace the eating loop, then
	/// plays the Yummy effect at index IndexLine (2 to 5). randomType becomes 0 so late serve calls
	/// change nothing. After 3 seconds either the extra-order check runs (first time) or
	/// ReceiveFoodDone does.
	/// </summary>
	public void StartAnimationEating()
	{
		CancelInvoke("CheckStateAnim");
		StatusPopup.SetActive(false);
		if (GameSetting.IDRestaurant == 1)
		{
			if (IndexLine == 2)
			{
				Singleton<GamePlay>.Instance.LstYummy[2].gameObject.SetActive(true);
				Singleton<GamePlay>.Instance.LstYummy[2].PlayAnim();
			}
			else if (IndexLine == 3)
			{
				Singleton<GamePlay>.Instance.LstYummy[3].gameObject.SetActive(true);
				Singleton<GamePlay>.Instance.LstYummy[3].PlayAnim();
			}
			else if (IndexLine == 4)
			{
				Singleton<GamePlay>.Instance.LstYummy[4].gameObject.SetActive(true);
				Singleton<GamePlay>.Instance.LstYummy[4].PlayAnim();
			}
			else if (IndexLine == 5)
			{
				Singleton<GamePlay>.Instance.LstYummy[5].gameObject.SetActive(true);
				Singleton<GamePlay>.Instance.LstYummy[5].PlayAnim();
			}
		}
		else if (GameSetting.IDRestaurant == 2)
		{
			if (IndexLine == 2)
			{
				Singleton<GameManage>.Instance.LstYummy[2].gameObject.SetActive(true);
				Singleton<GameManage>.Instance.LstYummy[2].PlayAnim();
			}
			else if (IndexLine == 3)
			{
				Singleton<GameManage>.Instance.LstYummy[3].gameObject.SetActive(true);
				Singleton<GameManage>.Instance.LstYummy[3].PlayAnim();
			}
			else if (IndexLine == 4)
			{
				Singleton<GameManage>.Instance.LstYummy[4].gameObject.SetActive(true);
				Singleton<GameManage>.Instance.LstYummy[4].PlayAnim();
			}
			else if (IndexLine == 5)
			{
				Singleton<GameManage>.Instance.LstYummy[5].gameObject.SetActive(true);
				Singleton<GameManage>.Instance.LstYummy[5].PlayAnim();
			}
		}
		else if (GameSetting.IDRestaurant == 3)
		{
			if (IndexLine == 2)
			{
				Singleton<GameManage>.Instance.LstYummy[2].gameObject.SetActive(true);
				Singleton<GameManage>.Instance.LstYummy[2].PlayAnim();
			}
			else if (IndexLine == 3)
			{
				Singleton<GameManage>.Instance.LstYummy[3].gameObject.SetActive(true);
				Singleton<GameManage>.Instance.LstYummy[3].PlayAnim();
			}
			else if (IndexLine == 4)
			{
				Singleton<GameManage>.Instance.LstYummy[4].gameObject.SetActive(true);
				Singleton<GameManage>.Instance.LstYummy[4].PlayAnim();
			}
			else if (IndexLine == 5)
			{
				Singleton<GameManage>.Instance.LstYummy[5].gameObject.SetActive(true);
				Singleton<GameManage>.Instance.LstYummy[5].PlayAnim();
			}

		}
		randomType = 0;
		AnimationPlay(LstSkeletonAsset[2], "eat", true, 1f, false);
		if (!isCheckOrderExtra)
		{
			Invoke("CheckOrderExtra", 3f);
			isCheckOrderExtra = true;
		}
		else
		{
			Invoke("ReceiveFoodDone", 3f);
		}

	}
	/// <summary>
	/// Number of dish slots in the current order: 1 or 2, or 0 with no dishes or while eating.
	/// ServeProductDone and its coroutine branch on it.
	/// </summary>
	public int randomType;
	/// <summary>
	/// Clears both lists and builds the extra order from ID_Food3 and ID_FastFood. Both set gives
	/// two dishes; one set gives one dish; neither calls ReceiveFoodDone straight away. Restaurant
	/// 1 shifts ids by -1 as in AddLstProductID. Because isCheckOrderExtra is already true,
	/// finishing this order goes to ReceiveFoodDone.
	/// </summary>
	public void CheckOrderExtra()
	{
		ProductID.Clear();
		LstIDFoodTemp.Clear();
		if (MoveTarget == Target.TAKEACHAIR)
		{
			AnimationPlay(LstSkeletonAsset[2], "wait", true, 1f, false);
		}
		else if (MoveTarget == Target.GOTOBAR)
		{
			AnimationPlay(LstSkeletonAsset[0], "idle-normal", true, 1f, false);
		}
		// The order badge text is set to "1" before the new dishes are drawn.
		StatusObj.txtOrderNum.text = "1";
		if (ID_Food3 != 0 && ID_FastFood != 0)
		{
			StatusPopup.SetActive(true);
			randomType = 2;
			if (GameSetting.IDRestaurant == 1)
			{
				ProductID.Add((ID_Food3 - 1));
				LstIDFoodTemp.Add((ID_Food3 - 1));
				ProductID.Add((ID_FastFood - 1));
				LstIDFoodTemp.Add((ID_FastFood - 1));

			}
			else
			{
				ProductID.Add((ID_Food3));
				LstIDFoodTemp.Add((ID_Food3));
				ProductID.Add(ID_FastFood);
				LstIDFoodTemp.Add((ID_FastFood));
			}
			StatusObj.CheckMaxFood2(ID_Food3, ID_FastFood);
			StatusObj.isExtraOrder = true;
		}
		else if (ID_Food3 != 0)
		{
			StatusPopup.SetActive(true);
			randomType = 1;
			if (GameSetting.IDRestaurant == 1)
			{
				ProductID.Add((ID_Food3 - 1));
				LstIDFoodTemp.Add((ID_Food3 - 1));
			}
			else
			{

				ProductID.Add((ID_Food3));
				LstIDFoodTemp.Add((ID_Food3));
			}
			StatusObj.CheckMaxFood1(ID_Food3);
			StatusObj.isExtraOrder = true;
		}
		else if (ID_FastFood != 0)
		{
			StatusPopup.SetActive(true);
			randomType = 1;
			if (GameSetting.IDRestaurant == 1)
			{
				ProductID.Add((ID_FastFood - 1));
				LstIDFoodTemp.Add((ID_FastFood - 1));
			}
			else
			{
				ProductID.Add((ID_FastFood));
				LstIDFoodTemp.Add((ID_FastFood));
			}
			StatusObj.CheckMaxFood1(ID_FastFood);
			StatusObj.isExtraOrder = true;
		}
		else
		{
			ReceiveFoodDone();
		}
	}

	/// <summary>
	/// Clears isSelect and loops an animation by mood: sad takes precedence over angry, otherwise
	/// the idle pose. Bar customers use skeleton 0 and seated ones skeleton 2.
	/// </summary>
	public void CheckStateAnim()
	{
		isSelect = false;
		if (isSad)
		{
			if (MoveTarget == Target.GOTOBAR)
				AnimationPlay(LstSkeletonAsset[0], "sad", true, 1f, false);
			else
				AnimationPlay(LstSkeletonAsset[2], "sad", true, 1f, false);
		}
		else if (isAngry)
		{
			if (MoveTarget == Target.GOTOBAR)
				AnimationPlay(LstSkeletonAsset[0], "angry", true, 1f, false);
			else
				AnimationPlay(LstSkeletonAsset[2], "angry", true, 1f, false);
		}
		else
		{
			if (MoveTarget == Target.GOTOBAR)
				AnimationPlay(LstSkeletonAsset[0], "idle-normal", true, 1f, false);
			else
				AnimationPlay(LstSkeletonAsset[2], "wait", true, 1f, false);
		}
	}
	/// <summary>
	/// true loops the clip as the background sound used for footsteps; false stops that loop and
	/// plays the clip once.
	/// </summary>
	public void PlaySound(bool isState, AudioClip _clip)
	{
		if (isState)
		{
			_audio.clip = _clip;
			_audio.loop = true;
			_audio.Play();
		}
		else
		{
			_audio.Stop();
			_audio.PlayOneShot(_clip);
		}
	}
	/// <summary>
	/// Last coin bubble configured by PlessWaitDone.
	/// </summary>
	public ClickCoin _clickCoins;
	#region TUTORIAL

	/// <summary>
	/// Shows the given tutorial step only on level 5 and only until the "INSTRUCTION_DISH_TUTORIAL"
	/// PlayerPrefs key exists, and marks GameSetting.isTutorial.
	/// </summary>
	private void OnShowTutorial(int step)
	{
		if (GameSetting.Num_Levels == 5)
		{
			if (!PlayerPrefs.HasKey("INSTRUCTION_DISH_TUTORIAL"))
			{
				TutorialHC.Instance.SetStep(step);
				GameSetting.isTutorial = true;
			}
		}
	}

	#endregion
}
