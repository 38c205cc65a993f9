// The Steakhouse's name for a customer who orders from the menu seated: compared with CustomerObject.TypeOrder (an OrderType).
public static class TypeOrder
{
    public const OrderType MENU = OrderType.ORDERONCHAIR;
}
