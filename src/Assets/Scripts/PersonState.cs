// A customer's state (the scenes name no value).
public enum PersonState
{
}
