/*
 * Handles what the character does on arriving at a kitchen or dining stop while its move target is
 * PAYMENT. The stop index (the last entry of LstPositionMove) picks a station group, and the first
 * queued TypeMovePos picks the station inside that group. Each branch reads and writes
 * per-character hand state: isHandLeft/isHandRight, idfoodL/idfoodR, the checkFood flags and the
 * _handFood visuals. It also changes station objects in LstItemClick, such as clocks, trays and
 * the holding bar, or passes served customers to ServeCusSeafood. GameSetting.isSceneIPAD picks
 * between two copies of the switch that use different stop indices, and StateCharDone closes every
 * PAYMENT arrival.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CharacterObject : MonoBehaviour
{
	/// <summary>
	/// Resolves one arrival: it works out which station the character reached, moves food between
	/// the hands and that station, advances any running tutorial, then plays the idle animation and
	/// marks the move as finished.
	/// </summary>
	private void CheckTargetActionSteakhouse(){
		// All of the work is gated on PAYMENT, so arrivals with any other target leave hands,
		// stations and the character state untouched, and StateCharDone is not called from here.
		if(this.MoveTarget == Target.PAYMENT){
			// The last element of LstPositionMove is the stop index the character ended on. The
			// array must hold at least one entry; with length 0 the index Length - 1 is -1 and the
			// array access throws.
			int posStop = this.LstPositionMove[this.LstPositionMove.Length - 1];
			// Only the first queued position type is read, so the station acted on is whatever
			// ListTypePos[0] holds when this runs, not any later queued entry.
			TypeMovePos posType = Singleton<GameManage>.Instance.ListTypePos[0];
			// The two layouts share station logic but use different stop indices: 39/41/45/157/153
			// here against 38/41/46/131/125 in the else branch. Only index 41 is the same in both.
			if(GameSetting.isSceneIPAD){
				// A posStop that matches no case skips every station action and leaves IndexPos
				// unchanged, but StateCharDone still runs after the switch.
				switch(posStop){
				// Stop 39 is the counter and grill group; IndexPos 2 records that the character
				// now stands there, for code that reads IndexPos later.
				case 39:
					this.IndexPos = 2;
					// BAR1 is the first bar seat, slot 9 of LstItemClick. Hiding CheckClick clears
					// the tap marker before the serve logic runs.
					if (posType == TypeMovePos.BAR1) {
						_itemClick = LstItemClick [9];
						_itemClick.CheckClick.SetActive (false);
						// While a tutorial is live, the bar serve happens without the lock and
						// order checks of the normal path. The tutorial object is then hidden and
						// its static Instance set to null, so every later SetStep call in this
						// method is skipped.
						if (TutorialHC.Instance != null) {
							ServeCusSeafood (false, _itemClick, null);
							TutorialHC.Instance.gameObject.SetActive (false);
							TutorialHC.Instance = null;
							// The completion key is written per tutorial level (81, 82, 83, 84,
							// 87, 88). Any other level number writes nothing, though the tutorial
							// has still been closed above.
							if (GameSetting.Num_Levels == 81)
								PlayerPrefs.SetString ("Tutorial81", "Ok");
							else if (GameSetting.Num_Levels == 83)
								PlayerPrefs.SetString ("Tutorial83", "Ok");
							else if (GameSetting.Num_Levels == 87)
								PlayerPrefs.SetString ("Tutorial87", "Ok");
							else if (GameSetting.Num_Levels == 82)
								PlayerPrefs.SetString ("Tutorial82", "Ok");
							else if (GameSetting.Num_Levels == 84)
								PlayerPrefs.SetString ("Tutorial84", "Ok");
							else if (GameSetting.Num_Levels == 88)
								PlayerPrefs.SetString ("Tutorial88", "Ok");
						} else if (_itemClick.IsLock) {
							// Outside the tutorial, a seat is served only if it is locked, has a
							// current customer, and that customer's ProductID list still has at
							// least one entry. An empty order list skips the serve.
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (false, _itemClick, null);

							}
						}
					} else if (posType == TypeMovePos.BAR2) {
						// BAR2 uses slot 10 and the same lock, customer and non-empty-order checks
						// as BAR1, with no tutorial handling at all.
						_itemClick = LstItemClick [10];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick.IsLock) {
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (false, _itemClick, null);

							}
						}
					} else if (posType == TypeMovePos.POINT1) {
						// POINT1 starts a steak pan: slot 1 is the station, and slots 11 and 12
						// are the two pans whose clocks are shown when cooking begins.
						_itemClick = LstItemClick [1];
						_itemClick.CheckClick.SetActive (false);
						// With Pan_Meat_Up equal to 1 only pan 11 may start. With any other value
						// pan 11 is tried first, then pan 12. A pan whose clock has isNull false
						// is shown and flagged true, so a second tap goes to the next pan; with
						// both flagged, nothing starts.
						if (GameSetting.Pan_Meat_Up == 1) {
							if (LstItemClick [11]._clock.isNull == false) {
								LstItemClick [11]._clock.gameObject.SetActive (true);
								LstItemClick [11]._clock.isNull = true;
							}
						} else if (LstItemClick [11]._clock.isNull == false) {
							LstItemClick [11]._clock.gameObject.SetActive (true);
							LstItemClick [11]._clock.isNull = true;
						} else if (LstItemClick [12]._clock.isNull == false) {
							LstItemClick [12]._clock.gameObject.SetActive (true);
							LstItemClick [12]._clock.isNull = true;
						}
						// The tutorial advances to step 3 whenever POINT1 is reached during a
						// tutorial, even if no pan could start.
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep (3);
					} else if (posType == TypeMovePos.POINT2) {
						// POINT2 is the first of three steak stations. Each station combines its
						// own step into the id of a steak held in either hand.
						_itemClick = LstItemClick [2];
						_itemClick.CheckClick.SetActive (false);
						// The left hand is tried first: it must be raised, hold a BITTET steak,
						// and not yet have had POINT2 applied (checkFood2L). The right hand is
						// only considered when the left does not qualify.
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BITTET && checkFood2L == false) {
							// The id records which of POINT2, POINT3 and POINT4 have been applied:
							// 2 means POINT2 alone, 3 POINT3 alone, 5 POINT4 alone, 4 is 2+3, 6 is
							// 2+4, 7 is 3+4, and 8 is all three. Example: a plain steak (-1)
							// becomes 2 here, and one at 3 becomes 4. Any other value is left
							// unchanged.
							if (idfoodL == -1)
								idfoodL = 2;
							else if (idfoodL == 3)
								idfoodL = 4;
							else if (idfoodL == 5)
								idfoodL = 6;
							else if (idfoodL == 7)
								idfoodL = 8;
							// The flag stops POINT2 from being applied twice to the same hand. The
							// chicken stations POINT6 to POINT8 use the same checkFood2/3/4 flags.
							checkFood2L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BITTET && checkFood2R == false) {
							if (idfoodR == -1)
								idfoodR = 2;
							else if (idfoodR == 3)
								idfoodR = 4;
							else if (idfoodR == 5)
								idfoodR = 6;
							else if (idfoodR == 7)
								idfoodR = 8;
							checkFood2R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						} else if (isHandLeft && isHandRight) {
							// This branch is reached only when neither hand qualified, for example
							// when both hold drinks or already have POINT2. CheckFullHand(0) then
							// runs; it is not reached if just one hand is busy.
							CheckFullHand (0);
						}
						// Which step POINT2 moves the tutorial to depends on the level: 8 on level
						// 81, 6 on levels 83 and 87, and no change on any other level.
						if (TutorialHC.Instance != null) {
							if (GameSetting.Num_Levels == 81)
								TutorialHC.Instance.SetStep (8);
							else if (GameSetting.Num_Levels == 83 || GameSetting.Num_Levels == 87)
								TutorialHC.Instance.SetStep (6);
						}
					} else if (posType == TypeMovePos.POINT3) {
						// POINT3 follows the same pattern as POINT2, with its own flags
						// checkFood3L/checkFood3R.
						_itemClick = LstItemClick [3];
						_itemClick.CheckClick.SetActive (false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BITTET && checkFood3L == false) {
							// Worked mapping at POINT3: -1 becomes 3, 2 (POINT2 done) becomes 4, 5
							// (POINT4 done) becomes 7, and 6 (POINT2 and POINT4 done) becomes 8.
							// These are the same combination ids POINT2 produces, so the order the
							// stations are visited does not change the final id.
							if (idfoodL == -1)
								idfoodL = 3;
							else if (idfoodL == 2)
								idfoodL = 4;
							else if (idfoodL == 5)
								idfoodL = 7;
							else if (idfoodL == 6)
								idfoodL = 8;
							checkFood3L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BITTET && checkFood3R == false) {
							if (idfoodR == -1)
								idfoodR = 3;
							else if (idfoodR == 2)
								idfoodR = 4;
							else if (idfoodR == 5)
								idfoodR = 7;
							else if (idfoodR == 6)
								idfoodR = 8;
							checkFood3R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						} else if (isHandLeft && isHandRight) {
							CheckFullHand (0);
						}
						// POINT3 moves the tutorial to step 8 on level 83 and to step 7 on level
						// 87. Other levels get no step change.
						if (TutorialHC.Instance != null) {
							if (GameSetting.Num_Levels == 83)
								TutorialHC.Instance.SetStep (8);
							else if (GameSetting.Num_Levels == 87)
								TutorialHC.Instance.SetStep (7);
						}
					} else if (posType == TypeMovePos.POINT4) {
						// POINT4 is the third steak station and uses flags
						// checkFood4L/checkFood4R.
						_itemClick = LstItemClick [4];
						_itemClick.CheckClick.SetActive (false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BITTET && checkFood4L == false) {
							// Worked mapping at POINT4: -1 becomes 5, 2 becomes 6, 3 becomes 7,
							// and 4 (POINT2 and POINT3 done) becomes 8, the id with all three
							// steak stations applied.
							if (idfoodL == -1)
								idfoodL = 5;
							else if (idfoodL == 2)
								idfoodL = 6;
							else if (idfoodL == 3)
								idfoodL = 7;
							else if (idfoodL == 4)
								idfoodL = 8;
							checkFood4L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BITTET && checkFood4R == false) {
							if (idfoodR == -1)
								idfoodR = 5;
							else if (idfoodR == 2)
								idfoodR = 6;
							else if (idfoodR == 3)
								idfoodR = 7;
							else if (idfoodR == 4)
								idfoodR = 8;
							checkFood4R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						} else if (isHandLeft && isHandRight) {
							CheckFullHand (0);
						}
						// On any tutorial level, reaching POINT4 moves the tutorial to step 8.
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep (8);
					} else if (posType == TypeMovePos.PAN1) {
						// PAN1 collects from steak pan slot 11. The tap marker is cleared even
						// when the steak is not ready yet.
						LstItemClick [11].CheckClick.SetActive (false);
						// Food is handed over only once the pan clock reports isComplete. Reaching
						// an unfinished pan just clears the marker and may advance the tutorial.
						if (LstItemClick [11]._clock.isComplete == true) {
							// The left hand takes priority. The hand object is shown and any
							// leftover food sprite is removed before the cooked steak sprite is
							// drawn.
							if (isHandLeft == false) {
								isHandLeft = true;
								_handFood.HandLeft.SetActive (true);
								_handFood.RemoveFoodLeft ();
								// The sprite path includes the Bittet_Up upgrade level, so the
								// steak picture follows the current pan upgrade. It is drawn at
								// 0.9 scale with zero offset.
								_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
								// The hand's type is set to BITTET without changing idfoodL, so a
								// fresh steak keeps whatever id the hand already had, normally -1,
								// until POINT2 to POINT4 change it.
								_handFood.TypeLeft = TypeFoodLeft.BITTET;
								// GetFood is called on the pan clock right after the steak is
								// taken, so the pan gives up exactly one steak per pickup.
								LstItemClick [11]._clock.GetFood ();
							} else if (isHandRight == false) {
								isHandRight = true;
								_handFood.HandRight.SetActive (true);
								_handFood.RemoveFoodRight ();
								_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
								_handFood.TypeRight = TypeFoodRight.BITTET;
								LstItemClick [11]._clock.GetFood ();
							} else if (isHandLeft && isHandRight) {
								// With both hands busy, CheckFullHand(0) is called and the steak
								// stays on the pan.
								CheckFullHand (0);
							}
						}
						// During a tutorial, PAN1 moves it to step 5 whether or not a steak was
						// collected.
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep (5);
					} else if (posType == TypeMovePos.PAN2) {
						// PAN2 does the same as PAN1 for the second steak pan, slot 12, but makes
						// no tutorial step change.
						LstItemClick [12].CheckClick.SetActive (false);
						if (LstItemClick [12]._clock.isComplete == true) {
							if (isHandLeft == false) {
								isHandLeft = true;
								_handFood.HandLeft.SetActive (true);
								_handFood.RemoveFoodLeft ();
								_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
								_handFood.TypeLeft = TypeFoodLeft.BITTET;
								LstItemClick [12]._clock.GetFood ();
							} else if (isHandRight == false) {
								isHandRight = true;
								_handFood.HandRight.SetActive (true);
								_handFood.RemoveFoodRight ();
								_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
								_handFood.TypeRight = TypeFoodRight.BITTET;
								LstItemClick [12]._clock.GetFood ();
							} else if (isHandLeft && isHandRight) {
								CheckFullHand (0);
							}
						}
					}
					// Every station in this group ends in the idle animation, even when nothing
					// was picked up or placed.
					StateIdleAnimation ();
					break;
				// Stop 41 is the drinks, recycle, holding-bar and cake group, at IndexPos 4. It
				// has the same stop index in both layouts.
				case 41:
					this.IndexPos = 4;
					// TRAYCOFFEE hides the marker on slot 21 but takes drinks from the machine in
					// slot 20, because the tray shows cups that belong to the machine clock.
					if (posType == TypeMovePos.TRAYCOFFEE) {
						LstItemClick [21].CheckClick.SetActive (false);
						_itemClick = LstItemClick [20];
						// The loop covers only the cup slots unlocked by Machine_Votka_Up.
						// Example: with the upgrade at 2, only slots 0 and 1 of LstCoffee are
						// checked.
						for (int j = 0; j < GameSetting.Machine_Votka_Up; j++) {
							// A nonzero entry marks a ready cup. The first ready slot in index
							// order is the one taken.
							if (LstItemClick [20]._clock.LstCoffee [j] != 0) {
								if (isHandLeft == false) {
									// The slot is cleared and its image is reset to the empty cup
									// sprite, so the tray shows one fewer ready cup.
									_itemClick._clock.LstCoffee [j] = 0;
									_itemClick._clock.FriedFood [j].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup0") as Sprite;
									// Every drink gets id 1 (written 01), and the hand type SODA
									// marks it as a drink.
									idfoodL = 01;
									isHandLeft = true;
									// The cup is drawn at full scale, raised 12 units, and the
									// last argument is false, unlike the true passed for plated
									// food.
									_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1") as Sprite, Vector3.one, new Vector3 (0, 12, 0), false);
									_handFood.TypeLeft = TypeFoodLeft.SODA;
									// The machine clock is shown again with isComplete reset, so
									// it goes back to producing.
									_itemClick._clock.gameObject.SetActive (true);
									_itemClick._clock.isComplete = false;
								} else if (isHandRight == false) {
									_itemClick._clock.LstCoffee [j] = 0;
									_itemClick._clock.FriedFood [j].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup0") as Sprite;
									idfoodR = 01;
									isHandRight = true;
									_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1") as Sprite, Vector3.one, new Vector3 (0, 12, 0), false);
									_handFood.TypeRight = TypeFoodRight.SODA;
									_itemClick._clock.gameObject.SetActive (true);
									_itemClick._clock.isComplete = false;
								} else if (isHandLeft && isHandRight) {
									// With both hands busy, the cup stays in its slot and
									// CheckFullHand(0) runs.
									CheckFullHand (0);
								}
								// The break ends the loop after the first ready slot whether or
								// not a cup was taken, so one arrival handles at most one cup.
								break;
							}
						}
					}
					else if(posType == TypeMovePos.COFFEE){
						// COFFEE, reached at the machine itself, does the same as TRAYCOFFEE but
						// clears the marker of slot 20 instead of slot 21.
						_itemClick = LstItemClick [20];
						_itemClick.CheckClick.SetActive (false);
						for (int j = 0; j < GameSetting.Machine_Votka_Up; j++) {
							if (LstItemClick [20]._clock.LstCoffee [j] != 0) {
								if (isHandLeft == false) {
									_itemClick._clock.LstCoffee [j] = 0;
									_itemClick._clock.FriedFood [j].GetComponent<Image> ().sprite =  Resources.Load<Sprite>("Steakhouse/Up" + GameSetting.Votka_Up + "/cup0") as Sprite;
									idfoodL = 01;
									isHandLeft = true;
									_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1") as Sprite, Vector3.one, new Vector3 (0, 12, 0), false);
									_handFood.TypeLeft = TypeFoodLeft.SODA;
									_itemClick._clock.gameObject.SetActive (true);
									_itemClick._clock.isComplete = false;
								} else if (isHandRight == false) {
									_itemClick._clock.LstCoffee [j] = 0;
									_itemClick._clock.FriedFood [j].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup0") as Sprite;
									idfoodR = 01;
									isHandRight = true;
									_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1") as Sprite, Vector3.one, new Vector3 (0, 12, 0), false);
									_handFood.TypeRight = TypeFoodRight.SODA;
									_itemClick._clock.gameObject.SetActive (true);
									_itemClick._clock.isComplete = false;
								} else if (isHandLeft && isHandRight) {
									CheckFullHand (0);
								}
								break;
							}
						}
					}
					else if (posType == TypeMovePos.RECYCLE) {
						// RECYCLE, slot 19, throws away a held item for a fee of 3 coins.
						_itemClick = LstItemClick [19];
						_itemClick.CheckClick.SetActive (false);
						// Nothing happens if either hand's type is RECYCLE.
						if (_handFood.TypeLeft != TypeFoodLeft.RECYCLE && _handFood.TypeRight != TypeFoodRight.RECYCLE) {
							// When the right hand is busy, the left hand's item is discarded and
							// the right hand's item moves across to the left, so the item that
							// remains is always in the left hand.
							if (isHandRight) {
								_itemClick.EffectMinusCoin ();
								// Coins are lowered by 3 and the top bar refreshed. The coin total
								// is not checked before the subtraction.
								GameSetting.Current_Coins -= 3;
								TopBar.instance.updateProgressCoin ();
								_handFood.RemoveFoodLeft ();
								idfoodL = idfoodR;
								// Casting between the two enums maps by underlying integer value,
								// so TypeFoodLeft and TypeFoodRight must declare matching members
								// in the same order.
								_handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;
								// The station flags move across with the item, so a steak that had
								// POINT3 in the right hand cannot get POINT3 again once it is in
								// the left hand.
								checkFood2L = checkFood2R;
								checkFood3L = checkFood3R;
								checkFood4L = checkFood4R;
								// How the moved item is redrawn depends on the restaurant.
								// Restaurant 2 uses InitFoodLeft, and restaurant 3 uses the
								// steakhouse drawing below. For any other restaurant id the left
								// hand is not redrawn here.
								if (GameSetting.IDRestaurant == 2)
									_handFood.InitFoodLeft (idfoodL, true);
								else if (GameSetting.IDRestaurant == 3) {
									// An id below 1 (plain steak or chicken, -1) has no numbered
									// sprite, so the right hand's sprite and position are copied
									// at 0.9 scale. Ids of 1 or more are redrawn from the id.
									if (idfoodL < 1)
										_handFood.ChangeHandLeft (_handFood.FoodRight.sprite, Vector3.one * 0.9f, _handFood.FoodRight.transform.localPosition, true);
									else
										_handFood.InitFoodLeftSH (idfoodL, true);
								}
								// The right hand is cleared: its state is reset, its id set to -1,
								// it is lowered, and its sprite removed.
								ResetHandRight ();
								idfoodR = -1;
								isHandRight = false;
								_handFood.RemoveFoodRight ();
								StateChangeHandAnimation (true, false);
								AudioManage.instance.Music.PlayOneShot (AudioManage.instance.LstSounds [6]);
								// isItemRecebin is set on every discard, in both the two-hand and
								// the left-only branches.
								GameSetting.isItemRecebin = true;
							} else if (isHandLeft) {
								_itemClick.EffectMinusCoin ();
								GameSetting.Current_Coins -= 3;
								TopBar.instance.updateProgressCoin ();
								idfoodL = -1;
								_handFood.RemoveFoodLeft ();
								StateChangeHandAnimation (false, false);
								AudioManage.instance.Music.PlayOneShot (AudioManage.instance.LstSounds [6]);
								GameSetting.isItemRecebin = true;
							}
						}
					}
					else if(posType == TypeMovePos.BARWAIT1){
						_itemClick = LstItemClick [25];
						_itemClick.CheckClick.SetActive (false);
						// isFull is the only occupancy check, so at most one item is held at a
						// time.
						if (_itemClick.isFull == false) {
							// The right hand is emptied first when it holds anything. The left
							// hand is used only when the right hand is empty.
							if (isHandRight) {
								// Items with a positive id, such as drinks (1), prepared steak or
								// chicken (2 to 15), soup (16) or cake (17), are stored by id.
								if (idfoodR > 0) {
									_handFood.RemoveFoodRight ();
									_itemClick.idFood = idfoodR;
									_itemClick.InitFoodBar (idfoodR);
									StateChangeHandAnimation (true, false);
									idfoodR = -1;
									isHandRight = false;
									_itemClick.isFull = true;
									ResetHandRight ();
								} else {
									// A plain item (id -1 or 0) is stored by type instead: idFood
									// -1 plus BarWaitType. A right-hand item that is neither
									// BITTET nor CHICKEN with no positive id is not taken, and the
									// left hand is not tried.
									if (_handFood.TypeRight == TypeFoodRight.BITTET) {
										_itemClick.BarWaitType = TypeFood.BITTET;
										_handFood.RemoveFoodRight ();
										_itemClick.idFood = -1;
										// InitFoodBar(0) draws the plain-item picture, because the
										// id alone cannot tell steak from chicken here.
										_itemClick.InitFoodBar (0);
										StateChangeHandAnimation (true, false);
										idfoodR = -1;
										isHandRight = false;
										_itemClick.isFull = true;
										ResetHandRight ();
									} else if (_handFood.TypeRight == TypeFoodRight.CHICKEN) {
										_itemClick.BarWaitType = TypeFood.CHICKEN;
										_handFood.RemoveFoodRight ();
										_itemClick.idFood = -1;
										_itemClick.InitFoodBar (0);
										StateChangeHandAnimation (true, false);
										idfoodR = -1;
										isHandRight = false;
										_itemClick.isFull = true;
										ResetHandRight ();
									} 
								}
							} else {
								// Left-hand deposit uses the same id-or-plain-type rule. After it,
								// anything in the right hand moves to the left so the held item
								// stays in the left hand.
								if (isHandLeft) {
									if (idfoodL > 0) {
										_handFood.RemoveFoodLeft ();
										ResetHandLeft ();
										_itemClick.idFood = idfoodL;
										_itemClick.InitFoodBar (idfoodL);
										// The move copies the id and type and redraws the left
										// hand from the right hand's sprite, scale and position,
										// then clears the right hand. The checkFood flags are not
										// copied here.
										if (isHandRight) {
											idfoodL = idfoodR;
											_handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;
											_handFood.ChangeHandLeft (_handFood.FoodRight.sprite, _handFood.FoodRight.transform.localScale, _handFood.FoodRight.transform.localPosition, true);
											_handFood.RemoveFoodRight ();
											ResetHandRight ();
											idfoodR = -1;
										} else {
											// With no right-hand item, the left hand ends up empty
											// and its id is set to -1.
											isHandLeft = false;
											idfoodL = -1;
										}
										StateChangeHandAnimation (true, false);
										_itemClick.isFull = true;
									} else if (_handFood.TypeLeft == TypeFoodLeft.BITTET) {
										_handFood.RemoveFoodLeft ();
										ResetHandLeft ();
										_itemClick.idFood = -1;
										_itemClick.BarWaitType = TypeFood.BITTET;
										_itemClick.InitFoodBar (0);
										if (isHandRight) {
											idfoodL = idfoodR;
											_handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;
											_handFood.ChangeHandLeft (_handFood.FoodRight.sprite, _handFood.FoodRight.transform.localScale, _handFood.FoodRight.transform.localPosition, true);
											_handFood.RemoveFoodRight ();
											ResetHandRight ();
											idfoodR = -1;
										} else {
											isHandLeft = false;
											idfoodL = -1;
										}
										StateChangeHandAnimation (true, false);
										_itemClick.isFull = true;
									} else if (_handFood.TypeLeft == TypeFoodLeft.CHICKEN) {
										_handFood.RemoveFoodLeft ();
										ResetHandLeft ();
										_itemClick.idFood = -1;
										_itemClick.BarWaitType = TypeFood.CHICKEN;
										_itemClick.InitFoodBar (0);
										if (isHandRight) {
											idfoodL = idfoodR;
											_handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;
											_handFood.ChangeHandLeft (_handFood.FoodRight.sprite, _handFood.FoodRight.transform.localScale, _handFood.FoodRight.transform.localPosition, true);
											_handFood.RemoveFoodRight ();
											ResetHandRight ();
											idfoodR = -1;
										} else {
											isHandLeft = false;
											idfoodL = -1;
										}
										StateChangeHandAnimation (true, false);
										_itemClick.isFull = true;
									} 
								}
							}
						} else {
							// When the spot is full, CheckFullHand(0) runs first on every pickup
							// attempt, before it checks whether a hand is free.
							CheckFullHand (0);
							if (isHandLeft == false) {
								// An idFood of -1 means a plain item was stored, so its type
								// decides which sprite is redrawn. Any other id is redrawn from
								// the id.
								if (_itemClick.idFood == -1) {
									if (_itemClick.BarWaitType == TypeFood.BITTET) {
										isHandLeft = true;
										_itemClick.RemoveFoodBar ();
										_itemClick.Img1.gameObject.SetActive (false);
										_handFood.HandLeft.SetActive (true);
										// A stored steak comes back with the same sprite, scale
										// (0.9) and offset as when taken from a pan. The hand's id
										// is not changed.
										_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
										_handFood.TypeLeft = TypeFoodLeft.BITTET;
										_itemClick.isFull = false;
									} else if (_itemClick.BarWaitType == TypeFood.CHICKEN) {
										isHandLeft = true;
										_itemClick.RemoveFoodBar ();
										_itemClick.Img1.gameObject.SetActive (false);
										_handFood.HandLeft.SetActive (true);
										// In this layout the stored chicken comes back at 0.7
										// scale with zero offset, unlike the pan offset used at
										// PAN3 and PAN4.
										_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one * 0.7f, new Vector3 (0, 0, 0), true);
										_handFood.TypeLeft = TypeFoodLeft.CHICKEN;
										_itemClick.isFull = false;
									}
								} else {
									// The stored id goes back into the left hand and is redrawn
									// from that id.
									isHandLeft = true;
									idfoodL = _itemClick.idFood;
									_itemClick.RemoveFoodBar ();
									_handFood.InitFoodLeftSH (idfoodL, true);
									_itemClick.Img1.gameObject.SetActive (false);
									// CheckFoodIDSteakhouse is called with true for the left hand
									// and the id just restored, and it does the remaining hand
									// setup for that id.
									CheckFoodIDSteakhouse (true, idfoodL);
									_itemClick.isFull = false;
								}
							} else if (isHandRight == false) {
								if (_itemClick.idFood == -1) {
									if (_itemClick.BarWaitType == TypeFood.BITTET) {
										isHandRight = true;
										_itemClick.RemoveFoodBar ();
										_itemClick.Img1.gameObject.SetActive (false);
										_handFood.HandRight.SetActive (true);
										_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
										_handFood.TypeRight = TypeFoodRight.BITTET;
										_itemClick.isFull = false;
									} else if (_itemClick.BarWaitType == TypeFood.CHICKEN) {
										isHandRight = true;
										_itemClick.RemoveFoodBar ();
										_itemClick.Img1.gameObject.SetActive (false);
										_handFood.HandRight.SetActive (true);
										_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one * 0.7f, new Vector3 (0, 0, 0), true);
										_handFood.TypeRight = TypeFoodRight.CHICKEN;
										_itemClick.isFull = false;
									}
								} else {
									isHandRight = true;
									idfoodR = _itemClick.idFood;
									_itemClick.RemoveFoodBar ();
									_handFood.InitFoodRightSH (idfoodR, true);
									_itemClick.Img1.gameObject.SetActive (false);
									CheckFoodIDSteakhouse (false, idfoodR);
									_itemClick.isFull = false;
								}
							}
						}
					}
					else if(posType == TypeMovePos.BANHKEM1){
						// BANHKEM1, slot 24, hands out a cake to the first free hand on every
						// arrival, with no stock or timer check.
						_itemClick = LstItemClick [24];
						_itemClick.CheckClick.SetActive (false);
						if (isHandLeft == false) {
							// Cake uses id 17. Only the id is set and the hand redrawn; the hand
							// type is not changed here.
							idfoodL = 17;
							_handFood.InitFoodLeftSH (idfoodL, true);
							isHandLeft = true;
						} else if (isHandRight == false) {
							idfoodR = 17;
							_handFood.InitFoodRightSH (idfoodR, true);
							isHandRight = true;
						} else if (isHandLeft && isHandRight) {
							// With both hands busy, CheckFullHand(0) runs and no cake is given.
							CheckFullHand (0);
						}
					}
					// The idle animation closes the stop-41 group whatever branch ran.
					StateIdleAnimation ();
					break;
				// Stop 45 is the chicken and soup group, at IndexPos 5.
				case 45:
					this.IndexPos = 5;
					// This group alone also sets CurrentIndexTemp to 10.
					this.CurrentIndexTemp = 10;
					// POINT5 starts chicken pans 13 and 14 in the same way POINT1 starts steak
					// pans 11 and 12.
					if (posType == TypeMovePos.POINT5) {
						_itemClick = LstItemClick [5];
						_itemClick.CheckClick.SetActive (false);
						// With Pan_Chicken_Up equal to 1 only pan 13 is used. Otherwise pan 13 is
						// tried first, then pan 14, and each started pan is flagged isNull true.
						if (GameSetting.Pan_Chicken_Up == 1) {
							if (LstItemClick [13]._clock.isNull == false) {
								LstItemClick [13]._clock.gameObject.SetActive (true);
								LstItemClick [13]._clock.isNull = true;
							}
						} else if (LstItemClick [13]._clock.isNull == false) {
							LstItemClick [13]._clock.gameObject.SetActive (true);
							LstItemClick [13]._clock.isNull = true;
						} else if (LstItemClick [14]._clock.isNull == false) {
							LstItemClick [14]._clock.gameObject.SetActive (true);
							LstItemClick [14]._clock.isNull = true;
						}
						// During a tutorial, reaching POINT5 moves it to step 10.
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep (10);
					} else if (posType == TypeMovePos.POINT6) {
						// POINT6 is the first of three chicken stations. It uses the same
						// checkFood2 flags as POINT2, so a hand's flags describe whichever item it
						// holds.
						_itemClick = LstItemClick [6];
						_itemClick.CheckClick.SetActive (false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.CHICKEN && checkFood2L == false) {
							// Chicken ids mirror the steak ids shifted up: 9 is POINT6 alone, 10
							// POINT7 alone, 12 POINT8 alone, 11 is 6+7, 13 is 6+8, 14 is 7+8, and
							// 15 is all three. Example: -1 becomes 9 here, and 10 becomes 11.
							if (idfoodL == -1)
								idfoodL = 9;
							else if (idfoodL == 10)
								idfoodL = 11;
							else if (idfoodL == 12)
								idfoodL = 13;
							else if (idfoodL == 14)
								idfoodL = 15;
							checkFood2L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.CHICKEN && checkFood2R == false) {
							if (idfoodR == -1)
								idfoodR = 9;
							else if (idfoodR == 10)
								idfoodR = 11;
							else if (idfoodR == 12)
								idfoodR = 13;
							else if (idfoodR == 14)
								idfoodR = 15;
							checkFood2R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						} else if (isHandLeft && isHandRight) {
							CheckFullHand (0);
						}
						// POINT6 moves the tutorial to step 8 on level 82 and to step 13 on levels
						// 84 and 88.
						if (TutorialHC.Instance != null) {
							if (GameSetting.Num_Levels == 82)
								TutorialHC.Instance.SetStep (8);
							else if (GameSetting.Num_Levels == 84 || GameSetting.Num_Levels == 88)
								TutorialHC.Instance.SetStep (13);
						}
					} else if (posType == TypeMovePos.POINT7) {
						// POINT7 is the second chicken station and uses the checkFood3 flags.
						_itemClick = LstItemClick [7];
						_itemClick.CheckClick.SetActive (false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.CHICKEN && checkFood3L == false) {
							// At POINT7: -1 becomes 10, 9 becomes 11, 12 becomes 14, and 13
							// becomes 15.
							if (idfoodL == -1)
								idfoodL = 10;
							else if (idfoodL == 9)
								idfoodL = 11;
							else if (idfoodL == 12)
								idfoodL = 14;
							else if (idfoodL == 13)
								idfoodL = 15;
							checkFood3L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.CHICKEN && checkFood3R == false) {
							if (idfoodR == -1)
								idfoodR = 10;
							else if (idfoodR == 9)
								idfoodR = 11;
							else if (idfoodR == 12)
								idfoodR = 14;
							else if (idfoodR == 13)
								idfoodR = 15;
							checkFood3R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						} else if (isHandLeft && isHandRight) {
							CheckFullHand (0);
						}
						// POINT7 moves the tutorial to step 8 on level 84 and to step 14 on level
						// 88.
						if (TutorialHC.Instance != null) {
							if (GameSetting.Num_Levels == 84)
								TutorialHC.Instance.SetStep (8);
							else if (GameSetting.Num_Levels == 88)
								TutorialHC.Instance.SetStep (14);
						}
					} else if (posType == TypeMovePos.POINT8) {
						// POINT8 is the third chicken station and uses the checkFood4 flags.
						_itemClick = LstItemClick [8];
						_itemClick.CheckClick.SetActive (false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.CHICKEN && checkFood4L == false) {
							// At POINT8: -1 becomes 12, 9 becomes 13, 10 becomes 14, and 11
							// becomes 15, the id with all three chicken stations applied.
							if (idfoodL == -1)
								idfoodL = 12;
							else if (idfoodL == 9)
								idfoodL = 13;
							else if (idfoodL == 10)
								idfoodL = 14;
							else if (idfoodL == 11)
								idfoodL = 15;
							checkFood4L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.CHICKEN && checkFood4R == false) {
							if (idfoodR == -1)
								idfoodR = 12;
							else if (idfoodR == 9)
								idfoodR = 13;
							else if (idfoodR == 10)
								idfoodR = 14;
							else if (idfoodR == 11)
								idfoodR = 15;
							checkFood4R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						} else if (isHandLeft && isHandRight) {
							CheckFullHand (0);
						}
						// POINT8 moves the tutorial only on level 88, to step 8.
						if (TutorialHC.Instance != null && GameSetting.Num_Levels == 88)
							TutorialHC.Instance.SetStep (8);
					} else if (posType == TypeMovePos.SOUP) {
						// SOUP, slot 22, shows the pot clock if the pot is not complete. A
						// finished pot is left alone here and is collected from TRAYSOUP.
						_itemClick = LstItemClick [22];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick._clock.isComplete == false) {
							_itemClick._clock.gameObject.SetActive (true);
						}
					} else if (posType == TypeMovePos.TRAYSOUP) {
						// TRAYSOUP, slot 23, hands out one bowl per arrival from the slots
						// unlocked by Pot_Soup_Up, scanning in index order like the drink tray.
						_itemClick = LstItemClick [23];
						_itemClick.CheckClick.SetActive (false);
						for (int j = 0; j < GameSetting.Pot_Soup_Up; j++) {
							if (_itemClick._clock.LstCoffee [j] != 0) {
								if (isHandLeft == false) {
									_itemClick._clock.LstCoffee [j] = 0;
									// A taken bowl's slot is hidden, unlike the drink tray, which
									// swaps in an empty-cup sprite.
									_itemClick._clock.FriedFood [j].gameObject.SetActive (false);
									// Soup uses id 16 with hand type SOUP. Clearing isComplete
									// lets the pot cook again.
									idfoodL = 16;
									isHandLeft = true;
									_handFood.InitFoodLeftSH (idfoodL, true);
									_handFood.TypeLeft = TypeFoodLeft.SOUP;
									_itemClick._clock.isComplete = false;
								} else if (isHandRight == false) {
									_itemClick._clock.LstCoffee [j] = 0;
									_itemClick._clock.FriedFood [j].gameObject.SetActive (false);
									idfoodR = 16;
									_handFood.InitFoodRightSH (idfoodR, true);
									isHandRight = true;
									_handFood.TypeRight = TypeFoodRight.SOUP;
									_itemClick._clock.isComplete = false;
								} else if (isHandLeft && isHandRight) {
									CheckFullHand (0);
								}
								// As with drinks, the loop stops at the first ready bowl even when
								// both hands are full.
								break;
							}
						}

					}
					else if (posType == TypeMovePos.PAN3) {
						// PAN3 collects from chicken pan slot 13 once its clock reports
						// isComplete.
						LstItemClick [13].CheckClick.SetActive (false);
						if (LstItemClick [13]._clock.isComplete == true) {
							if (isHandLeft == false) {
								isHandLeft = true;
								_handFood.HandLeft.SetActive (true);
								_handFood.RemoveFoodLeft ();
								// In this layout the chicken is drawn at 0.7 scale and offset by
								// (2.2, -11.7). The other layout uses full scale with zero offset.
								_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one * 0.7f, new Vector3 (2.2f, -11.7f, 0), true);
								// The hand type becomes CHICKEN and the id is left as it was, so
								// POINT6 to POINT8 start from the hand's existing id, normally -1.
								_handFood.TypeLeft = TypeFoodLeft.CHICKEN;
								LstItemClick [13]._clock.GetFood ();
							} else if (isHandRight == false) {
								isHandRight = true;
								_handFood.HandRight.SetActive (true);
								_handFood.RemoveFoodRight ();
								_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one * 0.7f, new Vector3 (2.2f, -11.7f, 0), true);
								_handFood.TypeRight = TypeFoodRight.CHICKEN;
								LstItemClick [13]._clock.GetFood ();
							} else if (isHandLeft && isHandRight) {
								CheckFullHand (0);
							}
						}

						// During a tutorial, reaching PAN3 moves it to step 12, even when no
						// chicken was ready.
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep (12);
					} else if (posType == TypeMovePos.PAN4) {
						// PAN4 does the same as PAN3 for chicken pan slot 14, with no tutorial
						// step.
						LstItemClick [14].CheckClick.SetActive (false);
						if (LstItemClick [14]._clock.isComplete == true) {
							if (isHandLeft == false) {
								isHandLeft = true;
								_handFood.HandLeft.SetActive (true);
								_handFood.RemoveFoodLeft ();
								_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one * 0.7f, new Vector3 (2.2f, -11.7f, 0), true);
								_handFood.TypeLeft = TypeFoodLeft.CHICKEN;
								LstItemClick [14]._clock.GetFood ();
							} else if (isHandRight == false) {
								isHandRight = true;
								_handFood.HandRight.SetActive (true);
								_handFood.RemoveFoodRight ();
								_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one * 0.7f, new Vector3 (2.2f, -11.7f, 0), true);
								_handFood.TypeRight = TypeFoodRight.CHICKEN;
								LstItemClick [14]._clock.GetFood ();
							} else if (isHandLeft && isHandRight) {
								CheckFullHand (0);
							}
						}
					}
					StateIdleAnimation ();
					break;
				// Stop 157 is the second table, seats at slots 17 and 18, at IndexPos 7.
				case 157:
					this.IndexPos = 7;
					// Tapping the table itself, rather than a chair, lets the code choose which
					// seated customer to serve.
					if (posType == TypeMovePos.TABLE2) {
						// The table is served only when at least one hand holds an item with an id
						// other than -1. A plain steak or chicken (-1) in both hands is not
						// enough.
						if (idfoodL != -1 || idfoodR != -1) {
							// When both seats are locked, both customers must be present. If
							// either is missing, no one is served.
							if (LstItemClick [17].IsLock == true && LstItemClick [18].IsLock == true) {
								if (LstItemClick [17].ObjCustomerCurrent != null && LstItemClick [18].ObjCustomerCurrent != null) {
									// The customer with the smaller timeTemp is served first and
									// the other is passed as the second seat. Example: seat 17 at
									// 5 and seat 18 at 3 serves 18 first; equal values serve 17
									// first.
									if (LstItemClick [17].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick [18].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp) {
										_itemClick = LstItemClick [18];
										ServeCusSeafood (true, _itemClick, LstItemClick [17]);
									} else {
										_itemClick = LstItemClick [17];
										ServeCusSeafood (true, _itemClick, LstItemClick [18]);
									}
								}
							} else {
								// With only one seat locked, that seat alone is served. This path
								// does not check that the order list is non-empty, unlike the
								// chair path.
								if (LstItemClick [17].IsLock == true) {
									if (LstItemClick [17].ObjCustomerCurrent != null) {
										_itemClick = LstItemClick [17];
										ServeCusSeafood (true, _itemClick, null);
									}
								} else if (LstItemClick [18].IsLock == true) {
									if (LstItemClick [18].ObjCustomerCurrent != null) {
										_itemClick = LstItemClick [18];
										ServeCusSeafood (true, _itemClick, null);
									}
								}
							}
						}
					} else if (posType == TypeMovePos.CHAIR3) {
						// CHAIR3 serves seat 17 directly, and only when it is locked, has a
						// customer, and the order list is not empty.
						_itemClick = LstItemClick [17];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick.IsLock == true) {
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (true, _itemClick, null);
							}
						}
					} else if (posType == TypeMovePos.CHAIR4) {
						// CHAIR4 does the same for seat 18.
						_itemClick = LstItemClick [18];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick.IsLock == true) {
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (true, _itemClick, null);
							}
						}
					}
					// Every table and chair branch ends in the idle animation.
					StateIdleAnimation ();
					break;
				// Stop 153 is the first table, seats at slots 15 and 16, at IndexPos 8.
				case 153:
					this.IndexPos = 8;
					// TABLE1 follows the same rules as TABLE2: a held item is needed, and with
					// both seats locked the smaller timeTemp is served first.
					if (posType == TypeMovePos.TABLE1) {
						if (idfoodL != -1 || idfoodR != -1) {
							if (LstItemClick [15].IsLock == true && LstItemClick [16].IsLock == true) {
								if (LstItemClick [15].ObjCustomerCurrent != null && LstItemClick [16].ObjCustomerCurrent != null) {
									// Example: seat 15 at 8 and seat 16 at 8 are equal, so seat 15
									// is served first with 16 as the second seat.
									if (LstItemClick [15].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick [16].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp) {
										_itemClick = LstItemClick [16];
										ServeCusSeafood (true, _itemClick, LstItemClick [15]);
									} else {
										_itemClick = LstItemClick [15];
										ServeCusSeafood (true, _itemClick, LstItemClick [16]);
									}
								}
							} else {
								if (LstItemClick [15].IsLock == true) {
									if (LstItemClick [15].ObjCustomerCurrent != null) {
										_itemClick = LstItemClick [15];
										ServeCusSeafood (true, _itemClick, null);
									}
								} else if (LstItemClick [16].IsLock == true) {
									if (LstItemClick [16].ObjCustomerCurrent != null) {
										_itemClick = LstItemClick [16];
										ServeCusSeafood (true, _itemClick, null);
									}
								}
							}
						}
					} else if (posType == TypeMovePos.CHAIR1) {
						// CHAIR1 serves seat 15 only under the lock, customer and non-empty-order
						// checks.
						_itemClick = LstItemClick [15];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick.IsLock == true) {
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (true, _itemClick, null);
							}
						}
					} else if (posType == TypeMovePos.CHAIR2) {
						// CHAIR2 serves seat 16 under the same checks.
						_itemClick = LstItemClick [16];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick.IsLock == true) {
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (true, _itemClick, null);
							}
						}
					}
					StateIdleAnimation ();
					break;
				}
			}else{
				// Non-iPad layout: the stations match the branch above, but the stop indices
				// differ and several both-hands-busy fallbacks are absent.
				switch(posStop){
				// Stop 38 stands for the counter and grill group here, setting the same IndexPos 2
				// as stop 39.
				case 38:
					this.IndexPos = 2;
					if (posType == TypeMovePos.BAR1) {
						_itemClick = LstItemClick [9];
						_itemClick.CheckClick.SetActive (false);
						// Tutorial bar serving and the per-level PlayerPrefs key work the same way
						// as in the other layout.
						if (TutorialHC.Instance != null) {
							ServeCusSeafood (false, _itemClick, null);
							TutorialHC.Instance.gameObject.SetActive (false);
							TutorialHC.Instance = null;
							if (GameSetting.Num_Levels == 81)
								PlayerPrefs.SetString ("Tutorial81", "Ok");
							else if (GameSetting.Num_Levels == 83)
								PlayerPrefs.SetString ("Tutorial83", "Ok");
							else if (GameSetting.Num_Levels == 87)
								PlayerPrefs.SetString ("Tutorial87", "Ok");
							else if (GameSetting.Num_Levels == 82)
								PlayerPrefs.SetString ("Tutorial82", "Ok");
							else if (GameSetting.Num_Levels == 84)
								PlayerPrefs.SetString ("Tutorial84", "Ok");
							else if (GameSetting.Num_Levels == 88)
								PlayerPrefs.SetString ("Tutorial88", "Ok");
						} else if (_itemClick.IsLock) {
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (false, _itemClick, null);

							}
						}
					} else if (posType == TypeMovePos.BAR2) {
						_itemClick = LstItemClick [10];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick.IsLock) {
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (false, _itemClick, null);

							}
						}
					} else if (posType == TypeMovePos.POINT1) {
						_itemClick = LstItemClick [1];
						_itemClick.CheckClick.SetActive (false);
						if (GameSetting.Pan_Meat_Up == 1) {
							if (LstItemClick [11]._clock.isNull == false) {
								LstItemClick [11]._clock.gameObject.SetActive (true);
								LstItemClick [11]._clock.isNull = true;
							}
						} else if (LstItemClick [11]._clock.isNull == false) {
							LstItemClick [11]._clock.gameObject.SetActive (true);
							LstItemClick [11]._clock.isNull = true;
						} else if (LstItemClick [12]._clock.isNull == false) {
							LstItemClick [12]._clock.gameObject.SetActive (true);
							LstItemClick [12]._clock.isNull = true;
						}
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep (3);
					} else if (posType == TypeMovePos.POINT2) {
						_itemClick = LstItemClick [2];
						_itemClick.CheckClick.SetActive (false);
						// Here POINT2 has no both-hands-busy branch. If neither hand qualifies,
						// only the tutorial step below can change.
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BITTET && checkFood2L == false) {
							if (idfoodL == -1)
								idfoodL = 2;
							else if (idfoodL == 3)
								idfoodL = 4;
							else if (idfoodL == 5)
								idfoodL = 6;
							else if (idfoodL == 7)
								idfoodL = 8;
							checkFood2L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BITTET && checkFood2R == false) {
							if (idfoodR == -1)
								idfoodR = 2;
							else if (idfoodR == 3)
								idfoodR = 4;
							else if (idfoodR == 5)
								idfoodR = 6;
							else if (idfoodR == 7)
								idfoodR = 8;
							checkFood2R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						}
						if (TutorialHC.Instance != null) {
							if (GameSetting.Num_Levels == 81)
								TutorialHC.Instance.SetStep (8);
							else if (GameSetting.Num_Levels == 83 || GameSetting.Num_Levels == 87)
								TutorialHC.Instance.SetStep (6);
						}
					} else if (posType == TypeMovePos.POINT3) {
						_itemClick = LstItemClick [3];
						_itemClick.CheckClick.SetActive (false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BITTET && checkFood3L == false) {
							if (idfoodL == -1)
								idfoodL = 3;
							else if (idfoodL == 2)
								idfoodL = 4;
							else if (idfoodL == 5)
								idfoodL = 7;
							else if (idfoodL == 6)
								idfoodL = 8;
							checkFood3L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BITTET && checkFood3R == false) {
							if (idfoodR == -1)
								idfoodR = 3;
							else if (idfoodR == 2)
								idfoodR = 4;
							else if (idfoodR == 5)
								idfoodR = 7;
							else if (idfoodR == 6)
								idfoodR = 8;
							checkFood3R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						}
						if (TutorialHC.Instance != null) {
							if (GameSetting.Num_Levels == 83)
								TutorialHC.Instance.SetStep (8);
							else if (GameSetting.Num_Levels == 87)
								TutorialHC.Instance.SetStep (7);
						}
					} else if (posType == TypeMovePos.POINT4) {
						_itemClick = LstItemClick [4];
						_itemClick.CheckClick.SetActive (false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.BITTET && checkFood4L == false) {
							if (idfoodL == -1)
								idfoodL = 5;
							else if (idfoodL == 2)
								idfoodL = 6;
							else if (idfoodL == 3)
								idfoodL = 7;
							else if (idfoodL == 4)
								idfoodL = 8;
							checkFood4L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.BITTET && checkFood4R == false) {
							if (idfoodR == -1)
								idfoodR = 5;
							else if (idfoodR == 2)
								idfoodR = 6;
							else if (idfoodR == 3)
								idfoodR = 7;
							else if (idfoodR == 4)
								idfoodR = 8;
							checkFood4R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						}
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep (8);
					} else if (posType == TypeMovePos.PAN1) {
						// At PAN1 in this layout, a full pair of hands leaves the steak on the pan
						// without calling CheckFullHand.
						LstItemClick [11].CheckClick.SetActive (false);
						if (LstItemClick [11]._clock.isComplete == true) {
							if (isHandLeft == false) {
								isHandLeft = true;
								_handFood.HandLeft.SetActive (true);
								_handFood.RemoveFoodLeft ();
								_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
								_handFood.TypeLeft = TypeFoodLeft.BITTET;
								LstItemClick [11]._clock.GetFood ();
							} else if (isHandRight == false) {
								isHandRight = true;
								_handFood.HandRight.SetActive (true);
								_handFood.RemoveFoodRight ();
								_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
								_handFood.TypeRight = TypeFoodRight.BITTET;
								LstItemClick [11]._clock.GetFood ();
							}
						}
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep (5);
					} else if (posType == TypeMovePos.PAN2) {
						LstItemClick [12].CheckClick.SetActive (false);
						if (LstItemClick [12]._clock.isComplete == true) {
							if (isHandLeft == false) {
								isHandLeft = true;
								_handFood.HandLeft.SetActive (true);
								_handFood.RemoveFoodLeft ();
								_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
								_handFood.TypeLeft = TypeFoodLeft.BITTET;
								LstItemClick [12]._clock.GetFood ();
							} else if (isHandRight == false) {
								isHandRight = true;
								_handFood.HandRight.SetActive (true);
								_handFood.RemoveFoodRight ();
								_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
								_handFood.TypeRight = TypeFoodRight.BITTET;
								LstItemClick [12]._clock.GetFood ();
							}
						}
					}
					StateIdleAnimation ();
					break;
				// Stop 41 is reused with the same IndexPos 4. The drinks code below differs only
				// in having no CheckFullHand fallback.
				case 41:
					this.IndexPos = 4;
					if (posType == TypeMovePos.TRAYCOFFEE) {
						LstItemClick [21].CheckClick.SetActive (false);
						_itemClick = LstItemClick [20];
						for (int j = 0; j < GameSetting.Machine_Votka_Up; j++) {
							if (LstItemClick [20]._clock.LstCoffee [j] != 0) {
								// The free-hand order is the same: the left hand takes the cup
								// first, then the right. If both are busy the slot keeps its cup.
								if (isHandLeft == false) {
									_itemClick._clock.LstCoffee [j] = 0;
									_itemClick._clock.FriedFood [j].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup0") as Sprite;
									idfoodL = 01;
									isHandLeft = true;
									_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1") as Sprite, Vector3.one, new Vector3 (0, 12, 0), false);
									_handFood.TypeLeft = TypeFoodLeft.SODA;
									_itemClick._clock.gameObject.SetActive (true);
									_itemClick._clock.isComplete = false;
								} else if (isHandRight == false) {
									_itemClick._clock.LstCoffee [j] = 0;
									_itemClick._clock.FriedFood [j].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup0") as Sprite;
									idfoodR = 01;
									isHandRight = true;
									_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1") as Sprite, Vector3.one, new Vector3 (0, 12, 0), false);
									_handFood.TypeRight = TypeFoodRight.SODA;
									_itemClick._clock.gameObject.SetActive (true);
									_itemClick._clock.isComplete = false;
								}
								break;
							}
						}
					}
					else if(posType == TypeMovePos.COFFEE){
						_itemClick = LstItemClick [20];
						_itemClick.CheckClick.SetActive (false);
						for (int j = 0; j < GameSetting.Machine_Votka_Up; j++) {
							if (LstItemClick [20]._clock.LstCoffee [j] != 0) {
								if (isHandLeft == false) {
									_itemClick._clock.LstCoffee [j] = 0;
									_itemClick._clock.FriedFood [j].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup0") as Sprite;
									idfoodL = 01;
									isHandLeft = true;
									_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1") as Sprite, Vector3.one, new Vector3 (0, 12, 0), false);
									_handFood.TypeLeft = TypeFoodLeft.SODA;
									_itemClick._clock.gameObject.SetActive (true);
									_itemClick._clock.isComplete = false;
								} else if (isHandRight == false) {
									_itemClick._clock.LstCoffee [j] = 0;
									_itemClick._clock.FriedFood [j].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup0") as Sprite;
									idfoodR = 01;
									isHandRight = true;
									_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Votka_Up + "/cup1") as Sprite, Vector3.one, new Vector3 (0, 12, 0), false);
									_handFood.TypeRight = TypeFoodRight.SODA;
									_itemClick._clock.gameObject.SetActive (true);
									_itemClick._clock.isComplete = false;
								}
								break;
							}
						}
					}
					else if (posType == TypeMovePos.RECYCLE) {
						_itemClick = LstItemClick [19];
						_itemClick.CheckClick.SetActive (false);
						// Recycling here follows the same 3-coin rule, including moving the
						// right-hand item to the left.
						if (_handFood.TypeLeft != TypeFoodLeft.RECYCLE && _handFood.TypeRight != TypeFoodRight.RECYCLE) {
							if (isHandRight) {
								_itemClick.EffectMinusCoin ();
								GameSetting.Current_Coins -= 3;
								TopBar.instance.updateProgressCoin ();
								_handFood.RemoveFoodLeft ();
								idfoodL = idfoodR;
								_handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;
								checkFood2L = checkFood2R;
								checkFood3L = checkFood3R;
								checkFood4L = checkFood4R;
								if (GameSetting.IDRestaurant == 2)
									_handFood.InitFoodLeft (idfoodL, true);
								else if (GameSetting.IDRestaurant == 3) {
									if (idfoodL < 1)
										_handFood.ChangeHandLeft (_handFood.FoodRight.sprite, Vector3.one * 0.9f, _handFood.FoodRight.transform.localPosition, true);
									else
										_handFood.InitFoodLeftSH (idfoodL, true);
								}
								ResetHandRight ();
								idfoodR = -1;
								isHandRight = false;
								_handFood.RemoveFoodRight ();
								StateChangeHandAnimation (true, false);
								AudioManage.instance.Music.PlayOneShot (AudioManage.instance.LstSounds [6]);
								GameSetting.isItemRecebin = true;
							} else if (isHandLeft) {
								_itemClick.EffectMinusCoin ();
								GameSetting.Current_Coins -= 3;
								TopBar.instance.updateProgressCoin ();
								idfoodL = -1;
								_handFood.RemoveFoodLeft ();
								StateChangeHandAnimation (false, false);
								AudioManage.instance.Music.PlayOneShot (AudioManage.instance.LstSounds [6]);
								GameSetting.isItemRecebin = true;
							}
						}
					}
					else if(posType == TypeMovePos.BARWAIT1){
						// The holding bar at slot 25 follows the same deposit and pickup rules as
						// in the other layout.
						_itemClick = LstItemClick [25];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick.isFull == false) {
							if (isHandRight) {
								if (idfoodR > 0) {
									_handFood.RemoveFoodRight ();
									_itemClick.idFood = idfoodR;
									_itemClick.InitFoodBar (idfoodR);
									StateChangeHandAnimation (true, false);
									idfoodR = -1;
									isHandRight = false;
									_itemClick.isFull = true;
									ResetHandRight ();
								} else {
									if (_handFood.TypeRight == TypeFoodRight.BITTET) {
										_itemClick.BarWaitType = TypeFood.BITTET;
										_handFood.RemoveFoodRight ();
										_itemClick.idFood = -1;
										_itemClick.InitFoodBar (0);
										StateChangeHandAnimation (true, false);
										idfoodR = -1;
										isHandRight = false;
										_itemClick.isFull = true;
										ResetHandRight ();
									} else if (_handFood.TypeRight == TypeFoodRight.CHICKEN) {
										_itemClick.BarWaitType = TypeFood.CHICKEN;
										_handFood.RemoveFoodRight ();
										_itemClick.idFood = -1;
										_itemClick.InitFoodBar (0);
										StateChangeHandAnimation (true, false);
										idfoodR = -1;
										isHandRight = false;
										_itemClick.isFull = true;
										ResetHandRight ();
									} 
								}
							} else {
								if (isHandLeft) {
									if (idfoodL > 0) {
										_handFood.RemoveFoodLeft ();
										ResetHandLeft ();
										_itemClick.idFood = idfoodL;
										_itemClick.InitFoodBar (idfoodL);
										if (isHandRight) {
											idfoodL = idfoodR;
											_handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;
											_handFood.ChangeHandLeft (_handFood.FoodRight.sprite, _handFood.FoodRight.transform.localScale, _handFood.FoodRight.transform.localPosition, true);
											_handFood.RemoveFoodRight ();
											ResetHandRight ();
											idfoodR = -1;
										} else {
											isHandLeft = false;
											idfoodL = -1;
										}
										StateChangeHandAnimation (true, false);
										_itemClick.isFull = true;
									} else if (_handFood.TypeLeft == TypeFoodLeft.BITTET) {
										_handFood.RemoveFoodLeft ();
										ResetHandLeft ();
										_itemClick.idFood = -1;
										_itemClick.BarWaitType = TypeFood.BITTET;
										_itemClick.InitFoodBar (0);
										if (isHandRight) {
											idfoodL = idfoodR;
											_handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;
											_handFood.ChangeHandLeft (_handFood.FoodRight.sprite, _handFood.FoodRight.transform.localScale, _handFood.FoodRight.transform.localPosition, true);
											_handFood.RemoveFoodRight ();
											ResetHandRight ();
											idfoodR = -1;
										} else {
											isHandLeft = false;
											idfoodL = -1;
										}
										StateChangeHandAnimation (true, false);
										_itemClick.isFull = true;
									} else if (_handFood.TypeLeft == TypeFoodLeft.CHICKEN) {
										_handFood.RemoveFoodLeft ();
										ResetHandLeft ();
										_itemClick.idFood = -1;
										_itemClick.BarWaitType = TypeFood.CHICKEN;
										_itemClick.InitFoodBar (0);
										if (isHandRight) {
											idfoodL = idfoodR;
											_handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;
											_handFood.ChangeHandLeft (_handFood.FoodRight.sprite, _handFood.FoodRight.transform.localScale, _handFood.FoodRight.transform.localPosition, true);
											_handFood.RemoveFoodRight ();
											ResetHandRight ();
											idfoodR = -1;
										} else {
											isHandLeft = false;
											idfoodL = -1;
										}
										StateChangeHandAnimation (true, false);
										_itemClick.isFull = true;
									} 
								}
							}
						} else {
							CheckFullHand (0);
							if (isHandLeft == false) {
								if (_itemClick.idFood == -1) {
									if (_itemClick.BarWaitType == TypeFood.BITTET) {
										isHandLeft = true;
										_itemClick.RemoveFoodBar ();
										_itemClick.Img1.gameObject.SetActive (false);
										_handFood.HandLeft.SetActive (true);
										_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
										_handFood.TypeLeft = TypeFoodLeft.BITTET;
										_itemClick.isFull = false;
									} else if (_itemClick.BarWaitType == TypeFood.CHICKEN) {
										isHandLeft = true;
										_itemClick.RemoveFoodBar ();
										_itemClick.Img1.gameObject.SetActive (false);
										_handFood.HandLeft.SetActive (true);
										// In this layout a stored chicken comes back at full scale
										// rather than 0.7.
										_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one, new Vector3 (0, 0, 0), true);
										_handFood.TypeLeft = TypeFoodLeft.CHICKEN;
										_itemClick.isFull = false;
									}
								} else {
									isHandLeft = true;
									idfoodL = _itemClick.idFood;
									_itemClick.RemoveFoodBar ();
									_handFood.InitFoodLeftSH (idfoodL, true);
									_itemClick.Img1.gameObject.SetActive (false);
									CheckFoodIDSteakhouse (true, idfoodL);
									_itemClick.isFull = false;
								}
							} else if (isHandRight == false) {
								if (_itemClick.idFood == -1) {
									if (_itemClick.BarWaitType == TypeFood.BITTET) {
										isHandRight = true;
										_itemClick.RemoveFoodBar ();
										_itemClick.Img1.gameObject.SetActive (false);
										_handFood.HandRight.SetActive (true);
										_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Bittet_Up + "/Bittet_Food") as Sprite, Vector3.one * 0.9f, new Vector3 (0, 0, 0), true);
										_handFood.TypeRight = TypeFoodRight.BITTET;
										_itemClick.isFull = false;
									} else if (_itemClick.BarWaitType == TypeFood.CHICKEN) {
										isHandRight = true;
										_itemClick.RemoveFoodBar ();
										_itemClick.Img1.gameObject.SetActive (false);
										_handFood.HandRight.SetActive (true);
										_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one, new Vector3 (0, 0, 0), true);
										_handFood.TypeRight = TypeFoodRight.CHICKEN;
										_itemClick.isFull = false;
									}
								} else {
									isHandRight = true;
									idfoodR = _itemClick.idFood;
									_itemClick.RemoveFoodBar ();
									_handFood.InitFoodRightSH (idfoodR, true);
									_itemClick.Img1.gameObject.SetActive (false);
									CheckFoodIDSteakhouse (false, idfoodR);
									_itemClick.isFull = false;
								}
							}
						}
					}
					else if(posType == TypeMovePos.BANHKEM1){
						// Cake handout here has no CheckFullHand call, so with both hands busy the
						// arrival does nothing.
						_itemClick = LstItemClick [24];
						_itemClick.CheckClick.SetActive (false);
						if (isHandLeft == false) {
							idfoodL = 17;
							_handFood.InitFoodLeftSH (idfoodL, true);
							isHandLeft = true;
						} else if (isHandRight == false) {
							idfoodR = 17;
							_handFood.InitFoodRightSH (idfoodR, true);
							isHandRight = true;
						}
					}
					StateIdleAnimation ();
					break;
				// Stop 46 stands for the chicken and soup group here, and also sets
				// CurrentIndexTemp to 10.
				case 46:
					this.IndexPos = 5;
					this.CurrentIndexTemp = 10;
					if (posType == TypeMovePos.POINT5) {
						_itemClick = LstItemClick [5];
						_itemClick.CheckClick.SetActive (false);
						if (GameSetting.Pan_Chicken_Up == 1) {
							if (LstItemClick [13]._clock.isNull == false) {
								LstItemClick [13]._clock.gameObject.SetActive (true);
								LstItemClick [13]._clock.isNull = true;
							}
						} else if (LstItemClick [13]._clock.isNull == false) {
							LstItemClick [13]._clock.gameObject.SetActive (true);
							LstItemClick [13]._clock.isNull = true;
						} else if (LstItemClick [14]._clock.isNull == false) {
							LstItemClick [14]._clock.gameObject.SetActive (true);
							LstItemClick [14]._clock.isNull = true;
						}
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep (10);
					} else if (posType == TypeMovePos.POINT6) {
						_itemClick = LstItemClick [6];
						_itemClick.CheckClick.SetActive (false);
						// The chicken id mapping and shared checkFood flags match stop 45, but
						// there is no CheckFullHand call when no hand qualifies.
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.CHICKEN && checkFood2L == false) {
							if (idfoodL == -1)
								idfoodL = 9;
							else if (idfoodL == 10)
								idfoodL = 11;
							else if (idfoodL == 12)
								idfoodL = 13;
							else if (idfoodL == 14)
								idfoodL = 15;
							checkFood2L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.CHICKEN && checkFood2R == false) {
							if (idfoodR == -1)
								idfoodR = 9;
							else if (idfoodR == 10)
								idfoodR = 11;
							else if (idfoodR == 12)
								idfoodR = 13;
							else if (idfoodR == 14)
								idfoodR = 15;
							checkFood2R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						}
						if (TutorialHC.Instance != null) {
							if (GameSetting.Num_Levels == 82)
								TutorialHC.Instance.SetStep (8);
							else if (GameSetting.Num_Levels == 84 || GameSetting.Num_Levels == 88)
								TutorialHC.Instance.SetStep (13);
						}
					} else if (posType == TypeMovePos.POINT7) {
						_itemClick = LstItemClick [7];
						_itemClick.CheckClick.SetActive (false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.CHICKEN && checkFood3L == false) {
							if (idfoodL == -1)
								idfoodL = 10;
							else if (idfoodL == 9)
								idfoodL = 11;
							else if (idfoodL == 12)
								idfoodL = 14;
							else if (idfoodL == 13)
								idfoodL = 15;
							checkFood3L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.CHICKEN && checkFood3R == false) {
							if (idfoodR == -1)
								idfoodR = 10;
							else if (idfoodR == 9)
								idfoodR = 11;
							else if (idfoodR == 12)
								idfoodR = 14;
							else if (idfoodR == 13)
								idfoodR = 15;
							checkFood3R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						}
						if (TutorialHC.Instance != null) {
							if (GameSetting.Num_Levels == 84)
								TutorialHC.Instance.SetStep (8);
							else if (GameSetting.Num_Levels == 88)
								TutorialHC.Instance.SetStep (14);
						}
					} else if (posType == TypeMovePos.POINT8) {
						_itemClick = LstItemClick [8];
						_itemClick.CheckClick.SetActive (false);
						if (isHandLeft && _handFood.TypeLeft == TypeFoodLeft.CHICKEN && checkFood4L == false) {
							if (idfoodL == -1)
								idfoodL = 12;
							else if (idfoodL == 9)
								idfoodL = 13;
							else if (idfoodL == 10)
								idfoodL = 14;
							else if (idfoodL == 11)
								idfoodL = 15;
							checkFood4L = true;
							_handFood.InitFoodLeftSH (idfoodL, true);
						} else if (isHandRight && _handFood.TypeRight == TypeFoodRight.CHICKEN && checkFood4R == false) {
							if (idfoodR == -1)
								idfoodR = 12;
							else if (idfoodR == 9)
								idfoodR = 13;
							else if (idfoodR == 10)
								idfoodR = 14;
							else if (idfoodR == 11)
								idfoodR = 15;
							checkFood4R = true;
							_handFood.InitFoodRightSH (idfoodR, true);
						}
						if (TutorialHC.Instance != null && GameSetting.Num_Levels == 88)
							TutorialHC.Instance.SetStep (8);
					} else if (posType == TypeMovePos.SOUP) {
						_itemClick = LstItemClick [22];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick._clock.isComplete == false) {
							_itemClick._clock.gameObject.SetActive (true);
						}
					} else if (posType == TypeMovePos.TRAYSOUP) {
						_itemClick = LstItemClick [23];
						_itemClick.CheckClick.SetActive (false);
						// Soup trays here hand out bowls the same way, but have no fallback for
						// full hands.
						for (int j = 0; j < GameSetting.Pot_Soup_Up; j++) {
							if (_itemClick._clock.LstCoffee [j] != 0) {
								if (isHandLeft == false) {
									_itemClick._clock.LstCoffee [j] = 0;
									_itemClick._clock.FriedFood [j].gameObject.SetActive (false);
									idfoodL = 16;
									isHandLeft = true;
									_handFood.InitFoodLeftSH (idfoodL, true);
									_handFood.TypeLeft = TypeFoodLeft.SOUP;
									_itemClick._clock.isComplete = false;
								} else if (isHandRight == false) {
									_itemClick._clock.LstCoffee [j] = 0;
									_itemClick._clock.FriedFood [j].gameObject.SetActive (false);
									idfoodR = 16;
									_handFood.InitFoodRightSH (idfoodR, true);
									isHandRight = true;
									_handFood.TypeRight = TypeFoodRight.SOUP;
									_itemClick._clock.isComplete = false;
								}
								break;
							}
						}
					} else if (posType == TypeMovePos.PAN3) {
						LstItemClick [13].CheckClick.SetActive (false);
						if (LstItemClick [13]._clock.isComplete == true) {
							if (isHandLeft == false) {
								isHandLeft = true;
								_handFood.HandLeft.SetActive (true);
								_handFood.RemoveFoodLeft ();
								// Chicken from pan 13 is drawn at full scale with no offset in
								// this layout.
								_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one, new Vector3 (0, 0, 0), true);
								_handFood.TypeLeft = TypeFoodLeft.CHICKEN;
								LstItemClick [13]._clock.GetFood ();
							} else if (isHandRight == false) {
								isHandRight = true;
								_handFood.HandRight.SetActive (true);
								_handFood.RemoveFoodRight ();
								_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one, new Vector3 (0, 0, 0), true);
								_handFood.TypeRight = TypeFoodRight.CHICKEN;
								LstItemClick [13]._clock.GetFood ();
							}
						}
						if (TutorialHC.Instance != null)
							TutorialHC.Instance.SetStep (12);
					} else if (posType == TypeMovePos.PAN4) {
						LstItemClick [14].CheckClick.SetActive (false);
						if (LstItemClick [14]._clock.isComplete == true) {
							if (isHandLeft == false) {
								isHandLeft = true;
								_handFood.HandLeft.SetActive (true);
								_handFood.RemoveFoodLeft ();
								_handFood.ChangeHandLeft (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one, new Vector3 (0, 0, 0), true);
								_handFood.TypeLeft = TypeFoodLeft.CHICKEN;
								LstItemClick [14]._clock.GetFood ();
							} else if (isHandRight == false) {
								isHandRight = true;
								_handFood.HandRight.SetActive (true);
								_handFood.RemoveFoodRight ();
								_handFood.ChangeHandRight (Resources.Load<Sprite> ("Steakhouse/Up" + GameSetting.Duiga_Up + "/Duiga_Food") as Sprite, Vector3.one, new Vector3 (0, 0, 0), true);
								_handFood.TypeRight = TypeFoodRight.CHICKEN;
								LstItemClick [14]._clock.GetFood ();
							}
						}
					}
					StateIdleAnimation ();
					break;
				// Stop 131 is the second table (seats 17 and 18) in this layout, with IndexPos 7.
				case 131:
					this.IndexPos = 7;
					if (posType == TypeMovePos.TABLE2) {
						if (idfoodL != -1 || idfoodR != -1) {
							if (LstItemClick [17].IsLock == true && LstItemClick [18].IsLock == true) {
								if (LstItemClick [17].ObjCustomerCurrent != null && LstItemClick [18].ObjCustomerCurrent != null) {
									// The same smaller-timeTemp-first rule applies. Example: 17 at
									// 2 and 18 at 6 serves seat 17 first.
									if (LstItemClick [17].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick [18].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp) {
										_itemClick = LstItemClick [18];
										ServeCusSeafood (true, _itemClick, LstItemClick [17]);
									} else {
										_itemClick = LstItemClick [17];
										ServeCusSeafood (true, _itemClick, LstItemClick [18]);
									}
								}
							} else {
								if (LstItemClick [17].IsLock == true) {
									if (LstItemClick [17].ObjCustomerCurrent != null) {
										_itemClick = LstItemClick [17];
										ServeCusSeafood (true, _itemClick, null);
									}
								} else if (LstItemClick [18].IsLock == true) {
									if (LstItemClick [18].ObjCustomerCurrent != null) {
										_itemClick = LstItemClick [18];
										ServeCusSeafood (true, _itemClick, null);
									}
								}
							}
						}
					} else if (posType == TypeMovePos.CHAIR3) {
						_itemClick = LstItemClick [17];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick.IsLock == true) {
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (true, _itemClick, null);
							}
						}
					} else if (posType == TypeMovePos.CHAIR4) {
						_itemClick = LstItemClick [18];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick.IsLock == true) {
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (true, _itemClick, null);
							}
						}
					}
					StateIdleAnimation ();
					break;
				// Stop 125 is the first table (seats 15 and 16) in this layout, with IndexPos 8.
				case 125:
					this.IndexPos = 8;
					if (posType == TypeMovePos.TABLE1) {
						if (idfoodL != -1 || idfoodR != -1) {
							if (LstItemClick [15].IsLock == true && LstItemClick [16].IsLock == true) {
								if (LstItemClick [15].ObjCustomerCurrent != null && LstItemClick [16].ObjCustomerCurrent != null) {
									// Seat 16 is served first only when seat 15's timeTemp is
									// strictly greater.
									if (LstItemClick [15].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp > LstItemClick [16].ObjCustomerCurrent.StatusObj.TimeLest.timeTemp) {
										_itemClick = LstItemClick [16];
										ServeCusSeafood (true, _itemClick, LstItemClick [15]);
									} else {
										_itemClick = LstItemClick [15];
										ServeCusSeafood (true, _itemClick, LstItemClick [16]);
									}
								}
							} else {
								if (LstItemClick [15].IsLock == true) {
									if (LstItemClick [15].ObjCustomerCurrent != null) {
										_itemClick = LstItemClick [15];
										ServeCusSeafood (true, _itemClick, null);
									}
								} else if (LstItemClick [16].IsLock == true) {
									if (LstItemClick [16].ObjCustomerCurrent != null) {
										_itemClick = LstItemClick [16];
										ServeCusSeafood (true, _itemClick, null);
									}
								}
							}
						}
					} else if (posType == TypeMovePos.CHAIR1) {
						_itemClick = LstItemClick [15];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick.IsLock == true) {
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (true, _itemClick, null);
							}
						}
					} else if (posType == TypeMovePos.CHAIR2) {
						_itemClick = LstItemClick [16];
						_itemClick.CheckClick.SetActive (false);
						if (_itemClick.IsLock == true) {
							if (_itemClick.ObjCustomerCurrent != null && _itemClick.ObjCustomerCurrent.ProductID.Count > 0) {
								ServeCusSeafood (true, _itemClick, null);
							}
						}
					}
					StateIdleAnimation ();
					break;
				}
			}
			// StateCharDone runs after every PAYMENT arrival, once the switch has finished,
			// whether or not a station matched or any food moved.
			StateCharDone ();
		}
	}
}
