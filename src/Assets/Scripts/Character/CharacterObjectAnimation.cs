/*
 * Drives a Spine-animated character's moods, walking and route steps, and is part of a partial
 * CharacterObject class. Mood methods (happy, waiting, sad) cancel or schedule idle behaviour
 * through Unity Invoke calls and the _croutineIdle coroutine handle, then hide the object after a
 * delay. Walking is stepwise: each call to a direction checker advances indexPos along the integer
 * route LstPositionMove, picks the walk animation from the held-hand flags, mirrors the sprite and
 * hand offsets, and switches the sorting layer by position. The Steakhouse region chooses route
 * tables by platform, MoveTarget and IndexPos, and turns each step into a map position for the
 * mover.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using GameSupport;
using Spine;
using Spine.Unity;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class CharacterObject : MonoBehaviour
{
    /// <summary>
    /// Interrupts any idle cycle before looping "happy", so a pending StateIdleAnimation call or
    /// the waiting coroutine cannot override it; both hands are emptied and hidden, LogClick is
    /// shown, and the whole object is deactivated 3 seconds later.
    /// </summary>
    public void CharHappy()
    {
        isHandLeft = isHandRight = false;

        if (IsInvoking("StateIdleAnimation"))
        {
            CancelInvoke("StateIdleAnimation");
        }

        if (_croutineIdle != null)
        {
            StopCoroutine(_croutineIdle);
            _croutineIdle = null;
        }

        _handFood.HandLeft.SetActive(false);
        _handFood.HandRight.SetActive(false);
        AnimationPlay("happy", true, 1f, false);
        LogClick.SetActive(true);

        Invoke("HideChar", 3f);
    }

    /// <summary>
    /// Ends the waiting coroutine early and returns straight to the idle state; the
    /// StateIdleAnimation call runs whether or not a coroutine was active.
    /// </summary>
    public void StopWaiting()
    {
        if (_croutineIdle != null)
        {
            StopCoroutine(_croutineIdle);
            _croutineIdle = null;
        }
        StateIdleAnimation();
    }
    
    /// <summary>
    /// After 20 seconds, and only if both hands are empty, loops "waiting" and schedules
    /// SetIdleNomal 3.8 seconds later to go back to idle.
    /// </summary>
    private IEnumerator CharIdle()
    {
        yield return new WaitForSeconds(20);

        if (!isHandLeft && !isHandRight)
        {
            AnimationPlay("waiting", true, 1f, false);
            Invoke("SetIdleNomal", 3.8f);
        }
    }

    /// <summary>
    /// Clears the coroutine handle before going back to idle, so StopWaiting and CharHappy later
    /// see no coroutine to stop.
    /// </summary>
    private void SetIdleNomal()
    {
        _croutineIdle = null;
        StateIdleAnimation();
    }

    /// <summary>
    /// "sad" plays once without looping, and only when both hands are empty, but the hide after 2.3
    /// seconds is scheduled in every case.
    /// </summary>
    public void CharWaitSad()
    {
        if (!isHandLeft && !isHandRight)
        {
            AnimationPlay("sad", false, 1f, false);
        }
        Invoke("HideChar", 2.3f);
    }
    
    /// <summary>
    /// Deactivates the whole GameObject; it is reached only through the delayed Invoke calls above.
    /// </summary>
    void HideChar()
    {
       gameObject.SetActive(false);
    }

    #region Action

    /// <summary>
    /// Replaces whatever runs on Spine track 0 and sets that entry's speed. Any call left with the
    /// default StateMove false also clears the four direction flags, so the next walk step replays
    /// its walk animation instead of assuming one is still playing.
    /// </summary>
    protected void AnimationPlay(string AnimName, bool loop, float speed = 1f, bool StateMove = false)
    {
        TrackEntry entry = ObjSkeleton.state.SetAnimation(0, AnimName, loop);
        entry.timeScale = speed;

        if (StateMove == false)
        {
            ResetStateMove();
        }
    }

    /// <summary>
    /// Forgets the current walking direction; CheckDirection and CheckDirectionSteakhouse use these
    /// flags to skip restarting an animation that is already running.
    /// </summary>
    private void ResetStateMove()
    {
        isUp = isDown = isLeft = isRight = false;
    }

    /// <summary>
    /// Advances one step along LstPositionMove and classifies the move by comparing integer
    /// positions: a rise of 28 or more is up, a smaller rise is right, a fall of 28 or more is
    /// down, and anything else is left. Example from currentPos 30: next 58 is up, 31 is right, 2
    /// is down, and 29 or 30 is left.
    /// </summary>
    private void CheckDirection()
    {
        // indexPos is pre-incremented, so a route starts with indexPos at -1 and its first step
        // reads element 0.
        indexPos++;
        if (indexPos < LstPositionMove.Length)
        {
            nextPos = LstPositionMove[indexPos];

            // Each branch acts only on a change of direction. The walk animation is chosen by the
            // hands: none gives "walk", only the left gives "walk1", and the right (with or
            // without the left) gives "walk2". The hand objects are then placed for that pose.
            if (nextPos > currentPos)
            {
                if (nextPos - 28 >= currentPos)
                {
                    if (!isUp)
                    {
                        ObjBG.eulerAngles = new Vector3(0, 0, 0);
                        // StateMove true keeps the direction flags set by this branch from being
                        // cleared by AnimationPlay.
                        if (!isHandLeft && !isHandRight)
                            AnimationPlay("walk", true, 1f, true);
                        else if (!isHandRight)
                        {
                            AnimationPlay("walk1", true, 1f, true);
                            _handFood.HandLeft.transform.localPosition = new Vector3(-1.28f, 3.95f, 0);
                        }
                        else if (isHandRight)
                        {
                            AnimationPlay("walk2", true, 1f, true);
                            _handFood.HandLeft.transform.localPosition = new Vector3(-1.28f, 3.95f, 0);
                            _handFood.HandRight.transform.localPosition = new Vector3(1.27f, 3.9f, 0);
                        }

                        isUp = true;
                        isDown = isLeft = isRight = false;
                    }
                }
                else if (!isRight)
                {
                    // Moving right is the only case that turns the sprite 180 degrees about Y, so
                    // the hand offsets in this branch are mirrored on X compared with the other
                    // three directions.
                    ObjBG.eulerAngles = new Vector3(0, -180, 0);
                    if (!isHandLeft && !isHandRight)
                        AnimationPlay("walk", true, 1f, true);
                    else if (!isHandRight)
                    {
                        AnimationPlay("walk1", true, 1f, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(1.28f, 3.95f, 0);
                    }
                    else if (isHandRight)
                    {
                        AnimationPlay("walk2", true, 1f, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(1.28f, 3.95f, 0);
                        _handFood.HandRight.transform.localPosition = new Vector3(-1.27f, 3.9f, 0);
                    }

                    isRight = true;
                    isDown = isLeft = isUp = false;
                }
            }
            else if (nextPos + 28 <= currentPos)
            {
                if (!isDown)
                {
                    ObjBG.eulerAngles = new Vector3(0, 0, 0);
                    if (!isHandLeft && !isHandRight)
                        AnimationPlay("walk", true, 1f, true);
                    else if (!isHandRight)
                    {
                        AnimationPlay("walk1", true, 1f, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(-1.28f, 3.95f, 0);
                    }
                    else if (isHandRight)
                    {
                        AnimationPlay("walk2", true, 1f, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(-1.28f, 3.95f, 0);
                        _handFood.HandRight.transform.localPosition = new Vector3(1.27f, 3.9f, 0);
                    }

                    isDown = true;
                    isUp = isLeft = isRight = false;
                }
            }
            else if (!isLeft)
            {
                ObjBG.eulerAngles = new Vector3(0, 0, 0);
                if (!isHandLeft && !isHandRight)
                    AnimationPlay("walk", true, 1f, true);
                else if (!isHandRight)
                {
                    AnimationPlay("walk1", true, 1f, true);
                    _handFood.HandLeft.transform.localPosition = new Vector3(-1.28f, 3.95f, 0);
                }
                else if (isHandRight)
                {
                    AnimationPlay("walk2", true, 1f, true);
                    _handFood.HandLeft.transform.localPosition = new Vector3(-1.28f, 3.95f, 0);
                    _handFood.HandRight.transform.localPosition = new Vector3(1.27f, 3.9f, 0);
                }

                isLeft = true;
                isDown = isUp = isRight = false;
            }

            // currentPos is updated in every in-range step, even when the direction did not change
            // and no animation restarted.
            currentPos = nextPos;

            // Sorting layer switches with a gap: reaching 84 or more moves the character to
            // "Player3", and only dropping below 71 moves it back to "CharInBar", so positions 71
            // to 83 keep whichever layer was last set. The paired flags make SetLayer run only on
            // an actual change.
            if (currentPos >= 84 && CharOutBar == false)
            {
                ObjMeshRenderer.sortingLayerName = "Player3";
                SetLayer();

                CharOutBar = true;
                CharInBar = false;
            }
            else if (currentPos < 71 && CharInBar == false)
            {
                ObjMeshRenderer.sortingLayerName = "CharInBar";
                SetLayer();

                CharOutBar = false;
                CharInBar = true;
            }
        }
        else
        {
            // Past the last element the route is finished: indexPos goes back to -1, ready for the
            // next route, and the sprite faces forward again.
            indexPos = -1;
            ObjBG.eulerAngles = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Maps an animation label to the enum; any label other than the three listed falls back to
    /// FRONT.
    /// </summary>
    private GameSupport.CHARACTER_ANIMATION OnGetAnimation(string animationName)
    {
        switch (animationName)
        {
            case ("FrontAnimation"):
                {
                    return CHARACTER_ANIMATION.FRONT;
                }
            case ("BackAnimation"):
                {
                    return CHARACTER_ANIMATION.BACK;
                }
            case ("SideAnimation"):
                {
                    return CHARACTER_ANIMATION.SIDE;
                }
        }
        return CHARACTER_ANIMATION.FRONT;
    }

    /// <summary>
    /// The initial skin is always the front variant for the character currently in use.
    /// </summary>
    private void OnSetInitialSkin()
    {
        ObjSkeleton.initialSkinName = OnGetFrontAnimationName();
    }

    /// <summary>
    /// Skin names are a fixed prefix plus whatever GameData.OnGetUseCharacter returns; if it
    /// returned 3 the side, front and back names would be "MCside3", "MC3" and "MCback3".
    /// </summary>
    private string OnGetSideAnimationName()
    {
        return ("MCside" + GameData.OnGetUseCharacter());
    }

    private string OnGetFrontAnimationName()
    {
        return ("MC" + GameData.OnGetUseCharacter());
    }

    private string OnGetBackAnimationName()
    {
        return ("MCback" + GameData.OnGetUseCharacter());
    }

    /// <summary>
    /// Adds one point to the Type8 achievement, but only when a TopBar instance exists and the
    /// current level type is LIKE; the instance is checked first so the level type is never read
    /// without it.
    /// </summary>
    void onAddAchievement()
    {
        if(TopBar.instance && TopBar.instance.levelType==GameSupport.LEVEL_TYPE.LIKE)
        {
            AchievementControl.AddScoreAchiment(AchievementType.Type8, 1);
        }
        
    }

    #endregion

    #region Steakhouse

    /// <summary>
    /// Runs one step of a Steakhouse route. If the character already stands on the route's last
    /// position with no step in progress, it stops and handles arrival at once. Otherwise it
    /// advances a step; a valid index means the next node's map position goes into WalkData and
    /// movement starts, while -1 means the route just ended and arrival is handled.
    /// </summary>
    private void ActionMoveSteakhouse()
    {
        // Assumes LstPositionMove holds at least one element; the check reads its last element.
        int tmp = LstPositionMove[LstPositionMove.Length - 1];
        if (currentPos == tmp && indexPos == -1)
        {
            IsMoving = false;
            isDisableAnimation = true;
            CheckTargetActionSteakhouse();
            return;
        }

        CheckDirectionSteakhouse();

        if (indexPos != -1)
        {
            WalkData = NextPosSteakhouse();
            StartActionMoveCharacter();
        }
        else
        {
            IsMoving = false;
            isDisableAnimation = true;
            CheckTargetActionSteakhouse();
        }
    }

    /// <summary>
    /// Uses the same direction rules and the same 28 threshold as CheckDirection, but its hand
    /// offsets are in much larger units (such as -76, 240), and the return to "CharInBar" happens
    /// below 83 instead of below 71.
    /// </summary>
    private void CheckDirectionSteakhouse()
    {
        // After this increment NextPosSteakhouse reads the same indexPos, so the two methods must
        // run in this order for one step.
        indexPos++;
        if (indexPos < LstPositionMove.Length)
        {
            nextPos = LstPositionMove[indexPos];

            if (nextPos > currentPos)
            {
                if (nextPos - 28 >= currentPos)
                {
                    if (!isUp)
                    {
                        ObjBG.eulerAngles = new Vector3(0, 0, 0);
                        if (!isHandLeft && !isHandRight)
                        {
                            AnimationPlay("walk", true, 1f, true);
                        }
                        else if (!isHandRight)
                        {
                            AnimationPlay("walk1", true, 1f, true);
                            _handFood.HandLeft.transform.localPosition = new Vector3(-76, 240, 0);
                        }
                        else if (isHandRight)
                        {
                            AnimationPlay("walk2", true, 1f, true);
                            _handFood.HandLeft.transform.localPosition = new Vector3(-76f, 240, 0);
                            _handFood.HandRight.transform.localPosition = new Vector3(73, 239, 0);
                        }

                        isUp = true;
                        isDown = isLeft = isRight = false;
                    }
                }
                else if (!isRight)
                {
                    ObjBG.eulerAngles = new Vector3(0, -180, 0);
                    if (!isHandLeft && !isHandRight)
                    {
                        AnimationPlay("walk", true, 1f, true);
                    }
                    else if (!isHandRight)
                    {
                        AnimationPlay("walk1", true, 1f, true);
                        // Mirrored offsets again, since this branch is the one that turns the
                        // sprite 180 degrees.
                        _handFood.HandLeft.transform.localPosition = new Vector3(76, 240, 0);
                        }
                    else if (isHandRight)
                    {
                        AnimationPlay("walk2", true, 1f, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(76f, 240, 0);
                        _handFood.HandRight.transform.localPosition = new Vector3(-73, 239, 0);
                    }

                    isRight = true;
                    isDown = isLeft = isUp = false;
                }
            }
            else if (nextPos + 28 <= currentPos)
            {
                if (!isDown)
                {
                    ObjBG.eulerAngles = new Vector3(0, 0, 0);
                    if (!isHandLeft && !isHandRight)
                    {
                        AnimationPlay("walk", true, 1f, true);
                    }
                    else if (!isHandRight)
                    {
                        AnimationPlay("walk1", true, 1f, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(-84, 244, 0);
                        }
                    else if (isHandRight)
                    {
                        AnimationPlay("walk2", true, 1f, true);
                        _handFood.HandLeft.transform.localPosition = new Vector3(-76f, 240, 0);
                        _handFood.HandRight.transform.localPosition = new Vector3(73, 239, 0);
                    }

                    isDown = true;
                    isUp = isLeft = isRight = false;
                }
            }
            else if (!isLeft)
            {
                ObjBG.eulerAngles = new Vector3(0, 0, 0);
                if (!isHandLeft && !isHandRight)
                {
                    AnimationPlay("walk", true, 1f, true);
                }
                else if (!isHandRight)
                {
                    AnimationPlay("walk1", true, 1f, true);
                    _handFood.HandLeft.transform.localPosition = new Vector3(-76, 244, 0);
                    }
                else if (isHandRight)
                {
                    AnimationPlay("walk2", true, 1f, true);
                    _handFood.HandLeft.transform.localPosition = new Vector3(-76, 240, 0);
                    _handFood.HandRight.transform.localPosition = new Vector3(73, 239, 0);
                }

                isLeft = true;
                isDown = isUp = isRight = false;
            }

            currentPos = nextPos;

            // With the thresholds at 84 and 83 there is nearly no gap here: 84 and above gives
            // "Player3", 82 and below gives "CharInBar", and only 83 keeps the current layer.
            if (currentPos >= 84 && CharOutBar == false)
            {
                ObjMeshRenderer.sortingLayerName = "Player3";
                SetLayer();

                CharOutBar = true;
                CharInBar = false;
            }
            else if (currentPos < 83 && CharInBar == false)
            {
                ObjMeshRenderer.sortingLayerName = "CharInBar";
                SetLayer();

                CharOutBar = false;
                CharInBar = true;
            }
        }
        else
        {
            // Marks the route as finished so ActionMoveSteakhouse stops and handles arrival.
            indexPos = -1;
            ObjBG.eulerAngles = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Chooses the route for the current touch: GameSetting.isSceneIPAD selects the IPAD_ table
    /// set, only MoveTarget PAYMENT loads a route, and IndexPos 0 to 8 picks which table, indexed
    /// by CurrentIndexTouch. For CHAR_WAIT, END_GAME or an IndexPos outside 0 to 8, LstPositionMove
    /// keeps its previous contents.
    /// </summary>
    private void GenerateListPositionSteakhouse()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.CHAR_WAIT:
                    break;
                case Target.PAYMENT:
                    // IndexPos picks the route table; it is separate from indexPos, which is the
                    // step within that route.
                    switch (IndexPos)
                    {
                        case 0:
                            LstPositionMove = Common.IPAD_SHLstCharWaitToPoint[CurrentIndexTouch];
                            break;
                        case 1:
                            LstPositionMove = Common.IPAD_SHLstPaymentToPoint[CurrentIndexTouch];
                            break;
                        case 2:
                            LstPositionMove = Common.IPAD_SHLstFood1ToPoint[CurrentIndexTouch];
                            break;
                        case 3:
                            LstPositionMove = Common.IPAD_SHLstFood2ToPoint[CurrentIndexTouch];
                            break;
                        case 4:
                            LstPositionMove = Common.IPAD_SHLstFood3ToPoint[CurrentIndexTouch];
                            break;
                        case 5:
                            LstPositionMove = Common.IPAD_SHLstFood4ToPoint[CurrentIndexTouch];
                            break;
                        case 6:
                            LstPositionMove = Common.IPAD_SHLstFood5ToPoint[CurrentIndexTouch];
                            break;
                        case 7:
                            LstPositionMove = Common.IPAD_SHLstTable1ToPoint[CurrentIndexTouch];
                            break;
                        case 8:
                            LstPositionMove = Common.IPAD_SHLstTable2ToPoint[CurrentIndexTouch];
                            break;
                    }

                    break;
                case Target.END_GAME:
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.CHAR_WAIT:
                    break;
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0:
                            LstPositionMove = Common.SHLstCharWaitToPoint[CurrentIndexTouch];
                            break;
                        case 1:
                            LstPositionMove = Common.SHLstPaymentToPoint[CurrentIndexTouch];
                            break;
                        case 2:
                            LstPositionMove = Common.SHLstFood1ToPoint[CurrentIndexTouch];
                            break;
                        case 3:
                            LstPositionMove = Common.SHLstFood2ToPoint[CurrentIndexTouch];
                            break;
                        case 4:
                            LstPositionMove = Common.SHLstFood3ToPoint[CurrentIndexTouch];
                            break;
                        case 5:
                            LstPositionMove = Common.SHLstFood4ToPoint[CurrentIndexTouch];
                            break;
                        case 6:
                            LstPositionMove = Common.SHLstFood5ToPoint[CurrentIndexTouch];
                            break;
                        case 7:
                            LstPositionMove = Common.SHLstTable1ToPoint[CurrentIndexTouch];
                            break;
                        case 8:
                            LstPositionMove = Common.SHLstTable2ToPoint[CurrentIndexTouch];
                            break;
                    }

                    break;
                case Target.END_GAME:
                    break;
            }
        }
        
    }

    /// <summary>
    /// Looks up the world position of the current step by indexing the same table that
    /// GenerateListPositionSteakhouse chose, with the same platform, MoveTarget, IndexPos and
    /// CurrentIndexTouch, then reading node [indexPos] from Map.Instance.LstNodePostion. The bounds
    /// check done against LstPositionMove covers this lookup only when those selectors have not
    /// changed since the route was generated.
    /// </summary>
    private Vector2 NextPosSteakhouse()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.CHAR_WAIT:
                    break;
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0:
                            // Example: with IndexPos 1, CurrentIndexTouch 2 and indexPos 0, the
                            // position is the map node whose index is the first entry of
                            // IPAD_SHLstPaymentToPoint[2].
                            return Map.Instance.LstNodePostion[Common.IPAD_SHLstCharWaitToPoint[CurrentIndexTouch][indexPos]];
                        case 1:
                            return Map.Instance.LstNodePostion[Common.IPAD_SHLstPaymentToPoint[CurrentIndexTouch][indexPos]];
                        case 2:
                            return Map.Instance.LstNodePostion[Common.IPAD_SHLstFood1ToPoint[CurrentIndexTouch][indexPos]];
                        case 3:
                            return Map.Instance.LstNodePostion[Common.IPAD_SHLstFood2ToPoint[CurrentIndexTouch][indexPos]];
                        case 4:
                            return Map.Instance.LstNodePostion[Common.IPAD_SHLstFood3ToPoint[CurrentIndexTouch][indexPos]];
                        case 5:
                            return Map.Instance.LstNodePostion[Common.IPAD_SHLstFood4ToPoint[CurrentIndexTouch][indexPos]];
                        case 6:
                            return Map.Instance.LstNodePostion[Common.IPAD_SHLstFood5ToPoint[CurrentIndexTouch][indexPos]];
                        case 7:
                            return Map.Instance.LstNodePostion[Common.IPAD_SHLstTable1ToPoint[CurrentIndexTouch][indexPos]];
                        case 8:
                            return Map.Instance.LstNodePostion[Common.IPAD_SHLstTable2ToPoint[CurrentIndexTouch][indexPos]];
                    }

                    break;
                case Target.END_GAME:
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.CHAR_WAIT:
                    break;
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0:
                           return Map.Instance.LstNodePostion[Common.SHLstCharWaitToPoint[CurrentIndexTouch][indexPos]];
                        case 1:
                            return Map.Instance.LstNodePostion[Common.SHLstPaymentToPoint[CurrentIndexTouch][indexPos]];
                        case 2:
                            return Map.Instance.LstNodePostion[Common.SHLstFood1ToPoint[CurrentIndexTouch][indexPos]];
                        case 3:
                            return Map.Instance.LstNodePostion[Common.SHLstFood2ToPoint[CurrentIndexTouch][indexPos]];
                        case 4:
                            return Map.Instance.LstNodePostion[Common.SHLstFood3ToPoint[CurrentIndexTouch][indexPos]];
                        case 5:
                           return Map.Instance.LstNodePostion[Common.SHLstFood4ToPoint[CurrentIndexTouch][indexPos]];
                        case 6:
                            return Map.Instance.LstNodePostion[Common.SHLstFood5ToPoint[CurrentIndexTouch][indexPos]];
                        case 7:
                            return Map.Instance.LstNodePostion[Common.SHLstTable1ToPoint[CurrentIndexTouch][indexPos]];
                        case 8:
                            return Map.Instance.LstNodePostion[Common.SHLstTable2ToPoint[CurrentIndexTouch][indexPos]];
                    }

                    break;
                case Target.END_GAME:
                    break;
            }
        }
       

        // Reached for CHAR_WAIT, END_GAME or an IndexPos outside 0 to 8; the caller then gets the
        // zero vector as its walk target.
        return new Vector2(0, 0);
    }

    #endregion

}
