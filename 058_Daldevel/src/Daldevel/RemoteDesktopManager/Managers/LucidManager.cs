/*
 * Passes storing, reading and removing of a refresh token, keyed by username, straight to the
 * shared options object held by OptionManager; nothing is stored in this class and calls may come
 * in any order.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class LucidManager
    {
        public static void AddRefreshToken(string username, string refreshToken)
        {
            OptionManager.Options.AddLucidRefreshToken(username, refreshToken);
        }

        public static string GetRefreshToken(string username)
        {
            return OptionManager.Options.GetLucidRefreshToken(username);
        }

        public static void RemoveRefreshToken(string username)
        {
            OptionManager.Options.RemoveLucidRefreshToken(username);
        }
    }
}
