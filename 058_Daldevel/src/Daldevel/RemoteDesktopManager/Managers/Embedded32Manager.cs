/*
 * Reports IsEmbedded32 as a constant false; nothing in this class sets or computes it.
 */
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class Embedded32Manager
    {
        public static bool IsEmbedded32 => false;
    }
}
