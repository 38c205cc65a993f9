// A customer's walking direction.
public enum Direction
{
    NONE
}
