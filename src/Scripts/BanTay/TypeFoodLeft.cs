// What a chef holds in the left hand; same order as TypeFoodRight (the hands swap by cast).
public enum TypeFoodLeft
{
    /// <summary>
    /// Add new values here and in TypeFoodRight at the same place, or casts mismatch.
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
