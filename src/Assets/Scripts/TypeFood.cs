// What waits on a Steakhouse bar.
public enum TypeFood
{
    BITTET,
    CHICKEN
}
