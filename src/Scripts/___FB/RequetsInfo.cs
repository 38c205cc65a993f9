/// <summary>
/// Each property reads and writes the public field beside it, so both names reach the same value.
/// </summary>
public class RequetsInfo
{
    public string id;
    public string title;
    public string message;
    public string btnName;
    public string requetID;

    public string ID
    {
        get { return id; }
        set { id = value; }
    }

    public string Title
    {
        get { return title; }
        set { title = value; }
    }

    public string Massages
    {
        get { return message; }
        set { message = value; }
    }

    public string NameButton
    {
        get { return btnName; }
        set { btnName = value; }
    }

    public string RequetID
    {
        get { return requetID; }
        set { requetID = value; }
    }
}
