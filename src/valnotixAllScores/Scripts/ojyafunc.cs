/*
 * Supplies the fixed key name "access_token" through keyValnotix.
 */
namespace valnotixAllScores
{
    public static class ojyafunc
    {
        public static string keyValnotix()
        {
            return "access_token";
        }
    }
}
