/// <summary>
/// Plain holder for a friend's id and name, with no behaviour.
/// </summary>
public class DataFriends
{
    public string id;
    public string name;
}
