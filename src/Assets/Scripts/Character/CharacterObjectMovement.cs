/*
 * Moves a character along precomputed node routes in the restaurant scenes and hands off to the
 * next waiting id when one finishes. StartActionMoveCharacter tweens RtfCharacter to WalkData and,
 * when the tween completes, calls ActionMove or ActionMoveSteakhouse. NextPos and NextPosSeafood
 * turn a route table, CurrentIndexTouch and indexPos into one map position. GenerateListPosition
 * and GenerateListPositionSeafood store a whole route in LstPositionMove. All four lookups choose
 * a table set by GameSetting.isSceneIPAD and by IndexPos, so MoveTarget, CurrentIndexTouch and
 * IndexPos must be set before calling them; StateCharDone pops the head of a shared id queue and
 * starts the next id toward PAYMENT.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class CharacterObject : MonoBehaviour
{

    /// <summary>
    /// Runs when a character's turn is over: it drops the front entry of the pending id and
    /// position-type lists and, if another id is still queued, makes it the current one and starts
    /// it moving toward PAYMENT.
    /// </summary>
    void StateCharDone()
    {
        // Restaurant 1 keeps its queue in GameSetting, while restaurants 2 and 3 share the lists
        // on the GameManage singleton; any other id changes nothing.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                {
                    // An empty queue is left alone, so a call with nothing pending does nothing.
                    if (GameSetting.ListId.Count > 0)
                    {
                        // Remove(list[0]) deletes the first element equal to the head, which is
                        // the head itself. The two lists therefore shift together, e.g. ListId [4,
                        // 7] becomes [7].
                        GameSetting.ListId.Remove(GameSetting.ListId[0]);
                        GameSetting.ListTypePos.Remove(GameSetting.ListTypePos[0]);
                        // Only a remaining id starts a new walk; when the queue has just become
                        // empty the character stays where it is.
                        if (GameSetting.ListId.Count > 0)
                        {
                            // The new head becomes CurrentIndexTouch, which selects the route row
                            // that NextPos and GenerateListPosition read. In the example above
                            // this is 7.
                            CurrentIndexTouch = GameSetting.ListId[0];
                            MoveTarget = Target.PAYMENT;
                            MoveCharacter();
                        }
                    }
                    break;
                }
            case 2:
            case 3:
                {
                    if(Singleton<GameManage>.Instance.ListId.Count>0)
                    {
                        // The head position type is read before either list is shortened.
                        TypeMovePos typeMovePos = Singleton<GameManage>.Instance.ListTypePos[0];
                        Singleton<GameManage>.Instance.ListId.Remove(Singleton<GameManage>.Instance.ListId[0]);
                        // Unlike restaurant 1, the type list is trimmed only when it still has
                        // entries, so it may be shorter than ListId without throwing here.
                        if (Singleton<GameManage>.Instance.ListTypePos.Count > 0)
                        {
                            Singleton<GameManage>.Instance.ListTypePos.Remove(Singleton<GameManage>.Instance.ListTypePos[0]);
                        }
                        // Same hand-off as restaurant 1: the new head id is sent toward PAYMENT.
                        if (Singleton<GameManage>.Instance.ListId.Count > 0)
                        {
                            CurrentIndexTouch = Singleton<GameManage>.Instance.ListId[0];
                            MoveTarget = Target.PAYMENT;
                            MoveCharacter();
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Starts one tweened step of the walk toward WalkData; the completion callback decides what
    /// happens next.
    /// </summary>
    public void StartActionMoveCharacter()
    {
        try
        {
            // Restaurants 1 and 2 use the same callback and restaurant 3 uses its own; any other
            // id starts no tween.
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    {
                        // The duration is Common.TimeWalkChar minus deltaSpeed, so a larger
                        // deltaSpeed means a faster step. If TimeWalkChar were 1 and deltaSpeed
                        // 0.25, the move would last 0.75 seconds.
                        LeanTween.move(RtfCharacter, WalkData, Common.TimeWalkChar - deltaSpeed).setOnComplete(ActionMove);
                        break;
                    }
                case 2:
                    {
                        LeanTween.move(RtfCharacter, WalkData, Common.TimeWalkChar - deltaSpeed).setOnComplete(ActionMove);
                        break;
                    }
                case 3:
                    {
                        // Same tween as the other restaurants, but on completion it calls
                        // ActionMoveSteakhouse instead of ActionMove.
                        LeanTween.move(RtfCharacter, WalkData, Common.TimeWalkChar - deltaSpeed).setOnComplete(ActionMoveSteakhouse);
                        break;
                    }
            }
        }
        catch
        {

        }

    }

    /// <summary>
    /// Returns the map position of the current step: a route table's row for CurrentIndexTouch
    /// yields a node index at position indexPos, and Map.LstNodePostion turns that node index into
    /// coordinates.
    /// </summary>
    private Vector2 NextPos()
    {
        // The iPad layout has its own IPAD_ tables, with the same eight route kinds as the other
        // branch.
        if (GameSetting.isSceneIPAD)
        {
            // Only PAYMENT has routes; any other target skips to the zero vector at the end.
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    // IndexPos chooses which route table to read and indexPos chooses the step
                    // inside it. For example, IndexPos 1, CurrentIndexTouch 2 and indexPos 3 read
                    // node LstPaymentToPoint[2][3].
                    switch (IndexPos)
                    {
                        case 0: // to point wait
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstCharWaitToPoint[CurrentIndexTouch][indexPos]];
                        case 1: // to point Payment
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstPaymentToPoint[CurrentIndexTouch][indexPos]];
                        case 2: // to point food 1
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstFood1ToPoint[CurrentIndexTouch][indexPos]];
                        case 3: // to point Food 2
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstFood2ToPoint[CurrentIndexTouch][indexPos]];
                        case 4: // to point Food 3
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstFood3ToPoint[CurrentIndexTouch][indexPos]];
                        case 5: // to point Food 4
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstFood4ToPoint[CurrentIndexTouch][indexPos]];
                        case 6: // to point Table 1
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstTable1ToPoint[CurrentIndexTouch][indexPos]];
                        case 7: // to point Table 2
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstTable2ToPoint[CurrentIndexTouch][indexPos]];
                    }
                    // IndexPos values outside 0 to 7 land here and also end in the zero-vector
                    // fallback.
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0: // to point wait
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstCharWaitToPoint[CurrentIndexTouch][indexPos]];
                        case 1: // to point Payment
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstPaymentToPoint[CurrentIndexTouch][indexPos]];
                        case 2: // to point food 1
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstFood1ToPoint[CurrentIndexTouch][indexPos]];
                        case 3: // to point Food 2
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstFood2ToPoint[CurrentIndexTouch][indexPos]];
                        case 4: // to point Food 3
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstFood3ToPoint[CurrentIndexTouch][indexPos]];
                        case 5: // to point Food 4
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstFood4ToPoint[CurrentIndexTouch][indexPos]];
                        case 6: // to point Table 1
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstTable1ToPoint[CurrentIndexTouch][indexPos]];
                        case 7: // to point Table 2
                            return Singleton<Map>.Instance.LstNodePostion[Common.LstTable2ToPoint[CurrentIndexTouch][indexPos]];
                    }
                    break;
                default:
                    break;
            }
        }
        // Fallback for a target other than PAYMENT or an IndexPos with no case; callers get (0, 0)
        // rather than an exception.
        return new Vector2(0, 0);
    }

    /// <summary>
    /// Stores the whole node route for the current IndexPos and CurrentIndexTouch in
    /// LstPositionMove. It uses the same tables as NextPos, so the list and the single-step lookups
    /// describe the same path.
    /// </summary>
    private void GenerateListPosition()
    {
        if (GameSetting.isSceneIPAD)
        {
            // A target other than PAYMENT, or an IndexPos outside 0 to 7, assigns nothing, so
            // LstPositionMove keeps its previous route.
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0:
                            // Each assignment stores the table's row for CurrentIndexTouch in
                            // LstPositionMove instead of building a new list.
                            LstPositionMove = Common.IPAD_LstCharWaitToPoint[CurrentIndexTouch];
                            break;
                        case 1:
                            LstPositionMove = Common.IPAD_LstPaymentToPoint[CurrentIndexTouch];
                            break;
                        case 2:
                            LstPositionMove = Common.IPAD_LstFood1ToPoint[CurrentIndexTouch];
                            break;
                        case 3:
                            LstPositionMove = Common.IPAD_LstFood2ToPoint[CurrentIndexTouch];
                            break;
                        case 4:
                            LstPositionMove = Common.IPAD_LstFood3ToPoint[CurrentIndexTouch];
                            break;
                        case 5:
                            LstPositionMove = Common.IPAD_LstFood4ToPoint[CurrentIndexTouch];
                            break;
                        case 6:
                            LstPositionMove = Common.IPAD_LstTable1ToPoint[CurrentIndexTouch];
                            break;
                        case 7:
                            LstPositionMove = Common.IPAD_LstTable2ToPoint[CurrentIndexTouch];
                            break;
                    }
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0:
                            LstPositionMove = Common.LstCharWaitToPoint[CurrentIndexTouch];
                            break;
                        case 1:
                            LstPositionMove = Common.LstPaymentToPoint[CurrentIndexTouch];
                            break;
                        case 2:
                            LstPositionMove = Common.LstFood1ToPoint[CurrentIndexTouch];
                            break;
                        case 3:
                            LstPositionMove = Common.LstFood2ToPoint[CurrentIndexTouch];
                            break;
                        case 4:
                            LstPositionMove = Common.LstFood3ToPoint[CurrentIndexTouch];
                            break;
                        case 5:
                            LstPositionMove = Common.LstFood4ToPoint[CurrentIndexTouch];
                            break;
                        case 6:
                            LstPositionMove = Common.LstTable1ToPoint[CurrentIndexTouch];
                            break;
                        case 7:
                            LstPositionMove = Common.LstTable2ToPoint[CurrentIndexTouch];
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Seafood version of NextPos: it reads the S and IPADS table sets. It has seven cases, where
    /// case 6 is a fifth food point and there are no table routes.
    /// </summary>
    private Vector2 NextPosSeafood()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    // IndexPos 7 has no case here, so it falls through to the zero vector, whereas
                    // NextPos has a route for it.
                    switch (IndexPos)
                    {
                        case 0: // to point wait
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstCharWaitToPoint[CurrentIndexTouch][indexPos]];
                        case 1: // to point Payment
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstPaymentToPoint[CurrentIndexTouch][indexPos]];
                        case 2: // to point food 1
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstFood1ToPoint[CurrentIndexTouch][indexPos]];
                        case 3: // to point Food 2
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstFood2ToPoint[CurrentIndexTouch][indexPos]];
                        case 4: // to point Food 3
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstFood3ToPoint[CurrentIndexTouch][indexPos]];
                        case 5: // to point Food 4
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstFood4ToPoint[CurrentIndexTouch][indexPos]];
                        case 6: // to point Food 5
                            return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstFood5ToPoint[CurrentIndexTouch][indexPos]];
                    }
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0: // to point wait
                            return Singleton<Map>.Instance.LstNodePostion[Common.SLstCharWaitToPoint[CurrentIndexTouch][indexPos]];
                        case 1: // to point Payment
                            return Singleton<Map>.Instance.LstNodePostion[Common.SLstPaymentToPoint[CurrentIndexTouch][indexPos]];
                        case 2: // to point food 1
                            return Singleton<Map>.Instance.LstNodePostion[Common.SLstFood1ToPoint[CurrentIndexTouch][indexPos]];
                        case 3: // to point Food 2
                            return Singleton<Map>.Instance.LstNodePostion[Common.SLstFood2ToPoint[CurrentIndexTouch][indexPos]];
                        case 4: // to point Food 3
                            return Singleton<Map>.Instance.LstNodePostion[Common.SLstFood3ToPoint[CurrentIndexTouch][indexPos]];
                        case 5: // to point Food 4
                            return Singleton<Map>.Instance.LstNodePostion[Common.SLstFood4ToPoint[CurrentIndexTouch][indexPos]];
                        case 6: // to point Food 5
                            return Singleton<Map>.Instance.LstNodePostion[Common.SLstFood5ToPoint[CurrentIndexTouch][indexPos]];
                    }
                    break;
                default:
                    break;
            }
        }
        // Same (0, 0) fallback as NextPos for unmatched targets or IndexPos values.
        return new Vector2(0, 0);
    }

    /// <summary>
    /// Seafood version of GenerateListPosition, using the same S and IPADS rows as NextPosSeafood
    /// so that both agree on the path.
    /// </summary>
    private void GenerateListPositionSeafood()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    // Values of IndexPos outside 0 to 6 leave LstPositionMove unchanged.
                    switch (IndexPos)
                    {
                        case 0:
                            LstPositionMove = Common.IPADSLstCharWaitToPoint[CurrentIndexTouch];
                            break;
                        case 1:
                            LstPositionMove = Common.IPADSLstPaymentToPoint[CurrentIndexTouch];
                            break;
                        case 2:
                            LstPositionMove = Common.IPADSLstFood1ToPoint[CurrentIndexTouch];
                            break;
                        case 3:
                            LstPositionMove = Common.IPADSLstFood2ToPoint[CurrentIndexTouch];
                            break;
                        case 4:
                            LstPositionMove = Common.IPADSLstFood3ToPoint[CurrentIndexTouch];
                            break;
                        case 5:
                            LstPositionMove = Common.IPADSLstFood4ToPoint[CurrentIndexTouch];
                            break;
                        case 6:
                            // Case 6 maps to the fifth food route, matching case 6 in
                            // NextPosSeafood.
                            LstPositionMove = Common.IPADSLstFood5ToPoint[CurrentIndexTouch];
                            break;
                    }
                    break;
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.PAYMENT:
                    switch (IndexPos)
                    {
                        case 0:
                            LstPositionMove = Common.SLstCharWaitToPoint[CurrentIndexTouch];
                            break;
                        case 1:
                            LstPositionMove = Common.SLstPaymentToPoint[CurrentIndexTouch];
                            break;
                        case 2:
                            LstPositionMove = Common.SLstFood1ToPoint[CurrentIndexTouch];
                            break;
                        case 3:
                            LstPositionMove = Common.SLstFood2ToPoint[CurrentIndexTouch];
                            break;
                        case 4:
                            LstPositionMove = Common.SLstFood3ToPoint[CurrentIndexTouch];
                            break;
                        case 5:
                            LstPositionMove = Common.SLstFood4ToPoint[CurrentIndexTouch];
                            break;
                        case 6:
                            LstPositionMove = Common.SLstFood5ToPoint[CurrentIndexTouch];
                            break;
                    }
                    break;
            }
        }
    }


    /// <summary>
    /// Removes everything added under a clicked item apart from its first child, then hides its
    /// Img1.
    /// </summary>
    private void CheckHideFoodBar(ItemClick _clickItem)
    {
        // With zero or one child nothing is destroyed, and only Img1 is hidden.
        if (_clickItem.transform.childCount > 1)
        {
            // The loop starts at 1 so child 0 survives. Unity's Destroy takes effect at the end of
            // the frame, so childCount does not change during the loop and each index still points
            // at a child.
            for (int i = 1; i < _clickItem.transform.childCount; i++)
            {
                Destroy(_clickItem.transform.GetChild(i).gameObject);
            }
        }
        // Img1 is hidden whether or not any children were destroyed.
        _clickItem.Img1.gameObject.SetActive(false);
    }
}
