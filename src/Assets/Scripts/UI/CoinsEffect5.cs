/*
 * Emits a burst of coin sprites toward a target at _emissionRate intervals, each following a named
 * iTween path through CollectingAnimation. ClickCoin uses it for slot 5: 5 coins on Line5, 0.7
 * seconds each.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinsEffect5 : MonoBehaviour
{
    [Header("Important References")]
    public Transform _itemDisplayer;
    public GameObject _itemPrefab;
    [HideInInspector]
    public static CoinsEffect5 _instance;
    [Range(0.05f, 0.2f)]
    public float _emissionRate = 0.1f;
    private List<CollectingAnimation> _itemList = new List<CollectingAnimation>();

    private void Awake()
    {
        _instance = this;
    }
    public void CollectItem(int quantity, GameObject obj, int _coins, string _path, float _time)
    {
        StartCoroutine(PopItems(quantity, obj, _coins, _path,_time));
    }


    /// <summary>
    /// At the default 0.1 s spacing, 5 coins start over 0.4 s; with 0.7 s flights the last lands
    /// about 1.1 s after the call.
    /// </summary>
    private IEnumerator PopItems(int quantity, GameObject target, int coinsTip, string _path, float _time)
    {
        WaitForSeconds delay = new WaitForSeconds(_emissionRate);

        //pop items
        for (int i = 0; i < quantity; i++)
        {
            
            CollectingAnimation _animation = null;
            //check if there already items in the pool
            if (i < _itemList.Count)
            {
                // Index i is reused only when that animation has finished; otherwise a new
                // instance is appended, growing the list.
                if (!_itemList[i]._animationRunning)
                {
                    _animation = _itemList[i];
                }
            }
            //create new item
            if (_animation == null)
            {
                GameObject _newItem = Instantiate(_itemPrefab);
                _animation = _newItem.GetComponent<CollectingAnimation>();
                //add in pool
                _itemList.Add(_animation);
            }

            _animation.Initialize(_itemDisplayer, transform, Vector3.zero, Vector3.one);
            _animation.path = _path;
            _animation._target = target;
            // The first coin alone carries the tip, so it is credited to Coins_Tip once per burst;
            // the others keep their prior Coins value.
            if (i == 0)
            {
                _animation.Coins = coinsTip;
            }
            _animation._time = _time;
            _animation.PlayAnim();

            yield return delay;
        }
    }
}
