// What a chef holds in the right hand; same order as TypeFoodLeft (the hands swap by cast).
public enum TypeFoodRight
{
    /// <summary>
    /// NONE stays first: as value 0, it is what an unset field holds.
    /// </summary>
    NONE,
    BURGER,
    HOTDOG,
    SODA,
    FISH,
    SHRIMP,
    SOUP,
    BITTET,
    CHICKEN,
    RECYCLE
}
