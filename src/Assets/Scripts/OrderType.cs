// Where a customer orders: the table column of Cus_Order (0: table, else bar), or a chair.
public enum OrderType
{
    ORDERONTABLE,
    ORDERONBAR,
    ORDERONCHAIR
}
