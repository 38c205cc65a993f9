/*
 * Handles a coin bubble left by a customer: a tap, the auto-collect timer or a bubble click
 * credits coins, shows a floating "+N" label and starts a burst of flying coins toward the top
 * bar's coin icon. OnEnable resets the amounts and, for tips outside the tutorial, raises a
 * pending-tip counter and schedules DestroyCoins; DestroyCoins lowers that counter again and
 * cancels the timer. A bubble click defers the customer callback to the end of a squash animation,
 * while the other paths notify the customer and hide the coin at once. State is shared through the
 * static GameSetting fields and the GamePlay, GameManage, TopBar and TutorialHC singletons.
 */
using BW.Common;
using LitJson;
using MoreMountains.NiceVibrations;
using SimpleJSON;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;
using GameSupport;

public class ClickCoin : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// PAYMENT coins are collected only through ClickBubbleCoins; TIPS coins also answer a direct
    /// pointer press and collect themselves on a timer.
    /// </summary>
    public enum TypeCoins
    {
        PAYMENT,
        TIPS,
    }
    /// <summary>
    /// Prefab instantiated under the Canvas as the "+N" label; it needs a BonusController with
    /// textCoin assigned.
    /// </summary>
    public GameObject CoinsNum;
    public TypeCoins _typeCoins;
    /// <summary>
    /// Slot 1 to 6: chooses the label position in DestroyCoins and which CoinsEffectN plays the
    /// burst; any other value gets neither.
    /// </summary>
    public int id;
    public int bonus;
    /// <summary>
    /// Target of the flying coins, refreshed from TopBar.instance on enable and on each bubble
    /// click, so the Inspector value only matters when no TopBar exists.
    /// </summary>
    public GameObject _topbar;
    public GameObject PlusCoins;
    private Vector3 _newpos;
    /// <summary>
    /// Base amount added to Current_Coins by DestroyCoins; zeroed on every OnEnable, so a value
    /// assigned before activation is lost.
    /// </summary>
    public int NumCoins;
    /// <summary>
    /// Tip amount, also zeroed on enable; it is added to the label and the coin totals and handed
    /// to the first flying coin, which adds it to Coins_Tip when it lands.
    /// </summary>
    public int NumCoinsTIP;
    /// <summary>
    /// Customer this coin belongs to; DestroyCoins reads its MoveTarget and calls back into it, and
    /// during the tutorial it is replaced by GamePlay's selected customer.
    /// </summary>
    public CustomerObject _ObjCus;
    /// <summary>
    /// Set only by ClickBubbleCoins; tells DestroyCoins to leave the customer callback to
    /// OnPlayEffect and not to hide the coin.
    /// </summary>
    private bool isClick = false;
    public float _emissionRate = .2f;
    private List<CollectingAnimation> _itemList = new List<CollectingAnimation>();
    void OnEnable()
    {
        if (TopBar.instance != null)
        {
            _topbar = TopBar.instance.iconCoins.gameObject;
        }

        NumCoins = 0;
        NumCoinsTIP = 0;
        _newpos = transform.localPosition;
        // Outside the tutorial a tip counts itself as pending and schedules its own collection:
        // after 2 seconds when the customer is heading to the bar, otherwise after 8.
        if (_typeCoins == TypeCoins.TIPS )
        {
            if(TutorialHC.Instance == null)
            {
                // Restaurant 1 keeps the pending-tip count on GamePlay, other restaurants on
                // GameManage.
                if (GameSetting.IDRestaurant == 1)
                {
                    GamePlay.Instance.CountCoinsTip++;
                }
                else
                {
                    GameManage.Instance.CountCoinsTip++;
                }

                if (_ObjCus.MoveTarget == Target.GOTOBAR)
                {
                    Invoke("DestroyCoins", 2);
                }
                else
                {
                    Invoke("DestroyCoins", 8);
                }
            }
           
        }
        // In the tutorial no timer is set and the customer link is taken from the current
        // selection rather than the Inspector.
        if (TutorialHC.Instance != null){
            _ObjCus = GamePlay.Instance.ObjCustomerCurrentSelect;
        }
    }

    /// <summary>
    /// Four chained 0.1 second LeanTween scales give a squash of about 0.4 seconds; the customer is
    /// told the serve is done only when the last one finishes.
    /// </summary>
    public void OnPlayEffect()
    {
        LeanTween.scale(gameObject, new Vector3(.8f, 0.65f, 1), .1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(.7f, .9f, 0), .1f).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, new Vector3(.8f, 0.65f, 1), .1f).setOnComplete(() =>
                {
                    LeanTween.scale(gameObject, new Vector3(.7f, .7f, 1), .1f).setOnComplete(() =>
                    {
                        if (_ObjCus != null)
                        {
                            _ObjCus.LestDoneServe();
                        }
                    });
                });

            });

        });
    }

    public void ClickBubbleCoins()
    {
        // Must be set before DestroyCoins runs, because that call reads it to skip hiding the coin
        // and the immediate customer callback.
        isClick = true;
        if (TopBar.instance != null)
        {
            _topbar = TopBar.instance.iconCoins.gameObject;
        }
        // The animation runs on its own, so DestroyCoins finishes all crediting well before
        // OnPlayEffect's callback fires.
        OnPlayEffect();
        DestroyCoins();
    }
    
    /// <summary>
    /// Only tips react to a direct press; payment coins wait for ClickBubbleCoins.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (_typeCoins == TypeCoins.TIPS)
        {
            DestroyCoins();
        }
    }

  
   

    /// <summary>
    /// Shared collection path for a press, the auto-collect timer and a bubble click: credits
    /// NumCoins, lowers the tip counter, shows the label, starts the burst, credits the tip and
    /// refreshes the top bar, in that order.
    /// </summary>
    public void DestroyCoins()
    {
        AudioManage.instance.PlayGetCoins();
        // Credited before any branch, so the base amount counts for every collection, tutorial or
        // not.
        GameSetting.Current_Coins += NumCoins;
        GameSetting.CountPointNull--;
        if (_typeCoins == TypeCoins.TIPS)
        {
            // The counter to lower is chosen by level number, GamePlay below level 41 and
            // GameManage from 41 on; the > 0 checks keep either from going negative.
            if(GameSetting.Num_Levels < 41)
            {
                if (GamePlay.Instance.CountCoinsTip > 0)
                {
                    GamePlay.Instance.CountCoinsTip--;
                }
            }
            else
            {
                if (GameManage.Instance.CountCoinsTip > 0)
                {
                    GameManage.Instance.CountCoinsTip--;
                }
            }
           

            if (TutorialHC.Instance == null)
            {
                GameObject temp = Instantiate(CoinsNum);
                // GameObject.Find needs an active object named exactly Canvas in the scene to
                // parent the label.
                temp.transform.SetParent(GameObject.Find("Canvas").transform);
                // Fixed label positions per layout (iPad or not), restaurant 1 to 3 and slot id;
                // any other combination leaves the label where Instantiate and SetParent put it.
                if (GameSetting.isSceneIPAD == true)
                {
                    if (GameSetting.IDRestaurant == 1)
                    {
                        switch (id)
                        {
                            case 1:
                                temp.transform.localPosition = new Vector3(-362.9f, -60, 0);
                                break;
                            case 2:
                                temp.transform.localPosition = new Vector3(-226.9f, -60, 0);
                                break;
                            case 3:
                                temp.transform.localPosition = new Vector3(-127, 175, 0);
                                break;
                            case 4:
                                temp.transform.localPosition = new Vector3(50, 175, 0);
                                break;
                            case 5:
                                temp.transform.localPosition = new Vector3(247, 175, 0);
                                break;
                            case 6:
                                temp.transform.localPosition = new Vector3(439f, 175, 0);
                                break;

                        }
                    }
                    else if (GameSetting.IDRestaurant == 2)
                    {
                        switch (id)
                        {
                            case 1:
                                temp.transform.localPosition = new Vector3(-418, -38, 0);
                                break;
                            case 2:
                                temp.transform.localPosition = new Vector3(-309, -38, 0);
                                break;
                            case 3:
                                temp.transform.localPosition = new Vector3(-114, 150, 0);
                                break;
                            case 4:
                                temp.transform.localPosition = new Vector3(54, 150, 0);
                                break;
                            case 5:
                                temp.transform.localPosition = new Vector3(235, 150, 0);
                                break;
                            case 6:
                                temp.transform.localPosition = new Vector3(401f, 150, 0);
                                break;

                        }
                    }
                    else if (GameSetting.IDRestaurant == 3)
                    {
                        switch (id)
                        {
                            case 1:
                                temp.transform.localPosition = new Vector3(-408, -73, 0);
                                break;
                            case 2:
                                temp.transform.localPosition = new Vector3(-227, -73, 0);
                                break;
                            case 3:
                                temp.transform.localPosition = new Vector3(-140, 136, 0);
                                break;
                            case 4:
                                temp.transform.localPosition = new Vector3(29, 136, 0);
                                break;
                            case 5:
                                temp.transform.localPosition = new Vector3(216, 136, 0);
                                break;
                            case 6:
                                temp.transform.localPosition = new Vector3(380f, 136, 0);
                                break;

                        }
                    }
                }
                else
                {
                    if (GameSetting.IDRestaurant == 1)
                    {
                        switch (id)
                        {
                            case 1:
                                temp.transform.localPosition = new Vector3(-422.9f, 150, 0);
                                break;
                            case 2:
                                temp.transform.localPosition = new Vector3(-267.9f, 150, 0);
                                break;
                            case 3:
                                temp.transform.localPosition = new Vector3(-126, 172, 0);
                                break;
                            case 4:
                                temp.transform.localPosition = new Vector3(50, 172, 0);
                                break;
                            case 5:
                                temp.transform.localPosition = new Vector3(297, 172, 0);
                                break;
                            case 6:
                                temp.transform.localPosition = new Vector3(494f, 172, 0);
                                break;

                        }
                    }
                    else if (GameSetting.IDRestaurant == 2)
                    {
                        switch (id)
                        {
                            case 1:
                                temp.transform.localPosition = new Vector3(-510f, 25, 0);
                                break;
                            case 2:
                                temp.transform.localPosition = new Vector3(-346f, 25, 0);
                                break;
                            case 3:
                                temp.transform.localPosition = new Vector3(-111, 160, 0);
                                break;
                            case 4:
                                temp.transform.localPosition = new Vector3(68, 160, 0);
                                break;
                            case 5:
                                temp.transform.localPosition = new Vector3(295, 160, 0);
                                break;
                            case 6:
                                temp.transform.localPosition = new Vector3(489f, 160, 0);
                                break;

                        }
                    }
                    else if (GameSetting.IDRestaurant == 3)
                    {
                        switch (id)
                        {
                            case 1:
                                temp.transform.localPosition = new Vector3(-534f, -20, 0);
                                break;
                            case 2:
                                temp.transform.localPosition = new Vector3(-331f, -20, 0);
                                break;
                            case 3:
                                temp.transform.localPosition = new Vector3(-137, 134, 0);
                                break;
                            case 4:
                                temp.transform.localPosition = new Vector3(71, 134, 0);
                                break;
                            case 5:
                                temp.transform.localPosition = new Vector3(321, 134, 0);
                                break;
                            case 6:
                                temp.transform.localPosition = new Vector3(529f, 134, 0);
                                break;

                        }
                    }
                }
                

                temp.transform.localScale = Vector3.one;
                // The combo value is truncated to int and only an exact 100 doubles the tip: with
                // NumCoins 10 and NumCoinsTIP 4 the label reads +18, at any other combo +14.
                int testnum = (int)GameData.OnGetDeltaTipCombo();
                if (testnum == 100)
                {
                    temp.GetComponent<BonusController>().textCoin.text = "+" + (NumCoins + (NumCoinsTIP * 2));
                }
                else
                {
                    temp.GetComponent<BonusController>().textCoin.text = "+" + (NumCoins + NumCoinsTIP);
                }
            }
            else
            {
                // Tutorial tip: the label appears at the coin's own world position and shows three
                // extra coins, and NumCoinsTIP is forced to 3 so the crediting below matches.
                if (TutorialHC.Instance != null)
                {
                    GameObject temp = Instantiate(CoinsNum);
                    temp.transform.SetParent(GameObject.Find("Canvas").transform);
                    temp.transform.position = transform.position;
                    temp.transform.localScale = Vector3.one;
                    temp.transform.GetComponent<BonusController>().textCoin.text = "+" + (NumCoins + 3);
                    NumCoinsTIP = 3;
                    // A seated customer on level 1 moves the tutorial to step 60 only while the
                    // TutorialHC PlayerPrefs key is absent.
                    if (_ObjCus.MoveTarget == Target.TAKEACHAIR)
                    {
                        if (GameSetting.Num_Levels == 1 && !PlayerPrefs.HasKey("TutorialHC"))
                        {
                            TutorialHC.Instance.SetStep(60);
                        }
                    }
                    else
                    {
                        // Otherwise, on any level but 3, the first tutorial customer (CountCusTus
                        // of 1) moves the tutorial to step 8 and spawns the next customer.
                        if (GameSetting.Num_Levels != 3)
                        {
                            if (GamePlay.Instance.CountCusTus == 1)
                            {
                                temp.transform.GetComponent<BonusController>().textCoin.text = "+" + (NumCoins + 3);
                                TutorialHC.Instance.SetStep(8);
                                GamePlay.Instance.CreateCustomer();
                                
                            }
                        }
                    }

                }
            }
               
        }

        // A customer who is taking a chair gets PaymentClick, for tips as well as payments.
        if (_ObjCus.MoveTarget == Target.TAKEACHAIR)
        {
            _ObjCus.PaymentClick();
        }
        // For these level types the tip is shown as a burst along the iTween path LineN of the
        // slot, 5 or 7 coins with a per-path flight time; other level types credit the tip with no
        // burst.
        switch (GameSetting.Type_Level)
        {
            case 1:
            case 2:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
                if (id == 1)
                {
                    CoinsEffect1._instance.CollectItem(5, _topbar, NumCoinsTIP, "Line1", 1.2f);
                }
                else if (id == 2)
                {
                    CoinsEffect2._instance.CollectItem(5, _topbar, NumCoinsTIP, "Line2", 1.2f);
                }
                else if (id == 3)
                {
                    CoinsEffect3._instance.CollectItem(7, _topbar, NumCoinsTIP, "Line3", .5f);
                }
                else if (id == 4)
                {
                    CoinsEffect4._instance.CollectItem(5, _topbar, NumCoinsTIP, "Line4", .5f);
                }
                else if (id == 5)
                {
                    CoinsEffect5._instance.CollectItem(5, _topbar, NumCoinsTIP, "Line5", .7f);
                }
                else if (id == 6)
                {
                    CoinsEffect6._instance.CollectItem(7, _topbar, NumCoinsTIP, "Line6", .8f);
                }
                // Current_Coins gets the tip here at once, doubled at combo 100, while Coins_Tip
                // is credited when the first flying coin lands; NumCoinsTIP 4 at combo 100 adds 8
                // here.
                int testnum2 = (int)GameData.OnGetDeltaTipCombo();
                if (testnum2 == 100)
                {
                    GameSetting.Current_Coins += (NumCoinsTIP * 2);
                }
                else
                {
                    GameSetting.Current_Coins += NumCoinsTIP;
                }
                break;
            // With no burst, Coins_Tip and Current_Coins both get the tip here, doubled only at an
            // exact combo of 100.
            default:
                int testnum3 = (int)GameData.OnGetDeltaTipCombo();
                if (testnum3 == 100)
                {
                    GameSetting.Coins_Tip += (NumCoinsTIP*2);
                    GameSetting.Current_Coins += (NumCoinsTIP * 2);
                }
                else
                {
                    GameSetting.Coins_Tip += NumCoinsTIP;
                    GameSetting.Current_Coins += NumCoinsTIP;
                }                      
                break;
        }
        TopBar.instance.updateProgressCoin();
        // Timer and press collections notify the customer and hide the coin now; after a bubble
        // click the coin stays active and OnPlayEffect does the callback.
        if (!isClick)
        {
            if (_ObjCus != null)
            {
                _ObjCus.LestDoneServe();
            }

            gameObject.SetActive(false);
        }
        // Clears any DestroyCoins Invoke still pending from OnEnable.
        CancelInvoke();
    }


 
}
