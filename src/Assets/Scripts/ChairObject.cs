// A chair a customer can be led to: IsLock while one is on the way or seated, isNull once seated.
using UnityEngine;

public class ChairObject : MonoBehaviour
{
    public bool IsLock;
    public bool isNull;
    public TypePosChar TypePos;
    public CustomerObject ObjCustomerCurrent;
}
