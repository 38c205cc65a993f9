// The stations of the Burger kitchen that a chef or customer is sent to.
public enum TypePosChar
{
    PAYMENT,
    DISKMEAT,
    PANBURGER,
    BUNBURGER,
    LECTUCE,
    TOMATO,
    DISKHOTDOG,
    PANHOTDOG,
    BUNHOTDOG,
    TUONG,
    SODA,
    FRIESMACHINE,
    CUPCAKE,
    SNACK,
    RECYCLEBIN,
    BAR1,
    BAR2,
    BARWAIT1,
    CHAIR1,
    CHAIR2,
    CHAIR3,
    CHAIR4,
    TABLE1
}
