// Where a customer or a chef is heading.
public enum Target
{
    START,
    GOTOBAR,
    TAKEACHAIR,
    PAYMENT,
    PAYMENTTABLE,
    DONTSERVE,
    CHAR_WAIT,
    SWEEPFORWARD,
    SWEEPRIGHT,
    END_GAME
}
