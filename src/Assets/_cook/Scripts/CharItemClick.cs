/*
 * Handles taps on a seat slot and on a character slot, and shows an effect when a customer becomes
 * impatient. A seat tap sends GameManage's selected customer to this seat only if that customer is
 * not moving and has a MENU order; otherwise the tap clears the selection. A character tap adds
 * its index and TypePos to GameManage's lists. Each tap spawns a click particle under this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharItemClick : MonoBehaviour {

	public bool IsLock;

	public GameObject clickEffectPrefab;
	public VVClickEffectPool pool {get; private set;}

	public bool isNull;
	public bool IsLockCharacter;
	public TypeMovePos TypePos;
	public CustomerObject ObjCustomerCurrent;
	public GameObject CoinsTips;
	public GameObject ObjException;

	void Start()
	{
		IsLock = false;
	}

	/// <summary>
	/// Function to move customer to chair, move target index customer
	/// </summary>
	/// <param name="index">index customer</param>
	public void StartMoveCustomer(int index)
	{
		// IsLock is reset only in Start, so once a customer is sent here, every later tap on this
		// seat only clears the selection.
		if (!IsLock) {
			if ((Singleton<GameManage>.Instance.IsSelectedCustomer) && !Singleton<GameManage>.Instance.ObjCustomerCurrentSelect.IsMoving && (Singleton<GameManage>.Instance.ObjCustomerCurrentSelect.TypeOrder == TypeOrder.MENU)) {
				IsLock = true;
				ObjCustomerCurrent = Singleton<GameManage>.Instance.ObjCustomerCurrentSelect;
				AudioManage.instance.PlayButtonClick();
				Singleton<GameManage>.Instance.MoveCustomer(index, Target.TAKEACHAIR, transform);
			}
			else {
				// This branch checks GamePlay's selection flag, then runs CheckStateAnim on each
				// created customer marked isSelect and clears GameManage's flag.
				if (Singleton<GamePlay>.Instance.IsSelectedCustomer) {
					int i = 0;
					while (i < GameSetting.LstCustomerCreate.Count) {
						if (GameSetting.LstCustomerCreate[i].isSelect) {
							GameSetting.LstCustomerCreate[i].CheckStateAnim();
						}
						i++;
					}
					Singleton<GameManage>.Instance.IsSelectedCustomer = false;
				}
			}
		}
		else {
			Singleton<GameManage>.Instance.IsSelectedCustomer = false;
			int i = 0;
			while (i < GameSetting.LstCustomerCreate.Count) {
				if (GameSetting.LstCustomerCreate[i].isSelect) {
					GameSetting.LstCustomerCreate[i].CheckStateAnim();
				}
				i++;
			}
		}
		// The click effect is spawned after whichever branch ran, at this object's position with
		// unit scale.
		var objEffect = (GameObject) Instantiate(clickEffectPrefab);
		objEffect.transform.parent = transform;
		objEffect.transform.localPosition = Vector3.zero;
		objEffect.transform.localScale = Vector3.one;
		objEffect.GetComponent<ParticleSystem>().Play();
		objEffect.GetComponent<ParticleSystem>().enableEmission = true;
	}

	public void StartMoveCharacter(int index)
	{
		var objEffect = (GameObject) Instantiate(clickEffectPrefab);
		objEffect.transform.parent = transform;
		objEffect.transform.localPosition = Vector3.zero;
		objEffect.transform.localScale = Vector3.one;
		objEffect.GetComponent<ParticleSystem>().Play();
		objEffect.GetComponent<ParticleSystem>().enableEmission = true;
		// The effect above still plays, but a character tap does nothing more while a customer is
		// selected.
		if (Singleton<GameManage>.Instance.IsSelectedCustomer) {
			return;
		}

		AudioManage.instance.PlayButtonClick();
		// A tap whose TypePos matches the one last stored in GameManage is skipped, so two taps in
		// a row on one slot are queued once.
		if (TypePos != Singleton<GameManage>.Instance.TypePos) {
			// MoveCharacter to PAYMENT is called only when the list was empty; later taps are just
			// appended.
			if (Singleton<GameManage>.Instance.ListId.Count == 0) {
				Singleton<GameManage>.Instance.ListId.Add(index);
				Singleton<GameManage>.Instance.ListTypePos.Add(TypePos);
				Singleton<GameManage>.Instance.MoveCharacter(index, Target.PAYMENT);
			}
			else {
				if (Singleton<GameManage>.Instance.ListId.Count != 0) {
					Singleton<GameManage>.Instance.ListId.Add(index);
					Singleton<GameManage>.Instance.ListTypePos.Add(TypePos);
				}
			}

			Singleton<GameManage>.Instance.TypePos = TypePos;
		}
	}

	/// <summary>
	/// Init Object effect customer is Impatient (status Normal to Impatient)
	/// </summary>
	public void InitException()
	{
		var obj = (GameObject)Instantiate(ObjException);
		// Passing false keeps the local values set below instead of the prefab's world position.
		obj.transform.SetParent(transform, false);
		obj.transform.localPosition = new Vector3(0f, 120f, 0f);
		obj.transform.localScale = Vector3.one;
	}

}
