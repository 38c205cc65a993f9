// Stand-in for RyanNielson's NativeAlerts (src/ only imports its namespace).
namespace RyanNielson.NativeAlerts
{
    public static class NativeAlerts { }
}
