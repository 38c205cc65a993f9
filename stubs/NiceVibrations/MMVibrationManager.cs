// Stand-in for MoreMountains' NiceVibrations (src/ only imports its namespace).
namespace MoreMountains.NiceVibrations
{
    public static class MMVibrationManager { }
}
