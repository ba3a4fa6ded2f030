/*
 * GetCamerasID passes only an empty string to ExtensionUtils.ToSingleArray, and ContainsCameraID
 * returns false for any input.
 */
using Daldevel.Utils;

#pragma warning disable IDE1006 // Naming Styles

namespace Daldevel.RemoteManagement
{
    public static class WmiManager
    {
        internal static string[] GetCamerasID()
        {
            return ExtensionUtils.ToSingleArray(string.Empty);
        }

        public static bool ContainsCameraID(string ids)
        {
            return false;
        }
    }
}
