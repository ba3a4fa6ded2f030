using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The licence of the client as the start and the update check read it (RegistrationManager).
    /// </summary>
    public static class RegistrationService
    {
        public static bool IsBeta => RegistrationManager.IsBeta;

        public static bool CanUpdate()
        {
            return RegistrationManager.CanUpdate();
        }
    }

    /// <summary>
    /// The options of the client as the update check reads them.
    /// </summary>
    public static class OptionService
    {
        public static bool CheckForUpdateIncludeBeta => OptionManager.Options.CheckForUpdateIncludeBeta;

        public static AutoUpdateType CheckForUpdateType => OptionManager.Options.CheckForUpdateType;
    }
}
