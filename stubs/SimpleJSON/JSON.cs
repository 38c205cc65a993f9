// Stand-in for SimpleJSON (ClickCoin.cs imports its namespace and calls nothing in it).
namespace SimpleJSON
{
    public static class JSON { }
}
