// The enums of the GameSupport namespace.
namespace GameSupport
{
    public enum BOOST_TYPE
    {
        NOFIRE,
        TIMER,
        PRICE
    }

    public enum CHARACTER_ANIMATION
    {
        FRONT,
        BACK,
        SIDE
    }

    /// <summary>
    /// The kinds of goal a level can have. Declaration order fixes each member's integer value,
    /// from COIN as 0 to NO_RECYLE as 5.
    /// </summary>
    public enum LEVEL_TYPE
    {
        COIN,
        DISH,
        LIKE,
        NO_BURN,
        NO_CUSTOMER_LEAVE,
        NO_RECYLE
    }

    public enum NEED_BOOST_TYPE
    {
        NORMAL,
        STAR,
        WIN
    }

    public enum TAB_IAP
    {
        COIN,
        GEM,
        BOOST
    }
}
