/*
 * Handles a table tap in the burger builder: plays a squash effect and click sound, then queues
 * the given customer index with this table's seat position. Restaurant 1 uses GameSetting's lists
 * and GamePlay, restaurants 2 and 3 use GameManage's lists; any other restaurant gets only the
 * effect and sound.
 */
using BW.Common;
using UnityEngine;



public class TableClick : MonoBehaviour
{
    public int IndexLeft;
    public int IndexRight;
    [SerializeField]
    private ChairObject ChairLeft, ChairRight;
    [SerializeField]
    private ItemClick Chair_Left, Chair_Right;
    public TypePosChar TypePos;
    public TypeMovePos TypePosMove;

    /// <summary>
    /// Three 0.1 s squashes followed by a last tween back to unit scale.
    /// </summary>
    public void OnPlayEffect()
    {
        LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), .1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(1f, 1.2f, 0), .1f).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), .1f).setOnComplete(() =>
                {
                    LeanTween.scale(gameObject, new Vector3(1f, 1f, 1), .1f);
                });
            });

        });

    }

    //FOR BURGER BUILDER
    public void StartMoveCharacterBurger(int index)
    {
        OnPlayEffect();
        AudioManage.instance.PlayButtonClick();
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                // Only a tap on an empty queue starts the move toward PAYMENT at once; later taps
                // are only appended.
                if (GameSetting.ListId.Count == 0)
                {
                    GameSetting.ListId.Add(index);
                    GameSetting.ListTypePos.Add(TypePos);
                    GamePlay.Instance.MoveCharacter(index, Target.PAYMENT);
                }
                else
                {
                    if (GameSetting.ListId.Count != 0)
                    {
                        GameSetting.ListId.Add(index);
                        GameSetting.ListTypePos.Add(TypePos);
                    }
                }

                // Overwritten with the latest tap even when that tap was only queued.
                GamePlay.Instance.TypePos = TypePos;
                break;
            case 2:
            case 3:
                if (GameManage.Instance.ListId.Count == 0)
                {
                    GameManage.Instance.ListId.Add(index);
                    // These restaurants queue TypePosMove rather than TypePos.
                    GameManage.Instance.ListTypePos.Add(TypePosMove);
                    GameManage.Instance.MoveCharacter(index, Target.PAYMENT);
                }
                else
                {
                    if (GameManage.Instance.ListId.Count != 0)
                    {
                        GameManage.Instance.ListId.Add(index);
                        GameManage.Instance.ListTypePos.Add(TypePosMove);
                    }
                }

                GameManage.Instance.TypePos = TypePosMove;
                break;

        }
    }
}
