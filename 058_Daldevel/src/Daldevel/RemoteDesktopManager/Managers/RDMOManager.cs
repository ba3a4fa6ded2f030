using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class RDMOManager
    {
        /// <summary>
        /// A failed sign-in to the online vault goes offline unless this is set.
        /// </summary>
        public static bool DisableGoOfflineFromLucidLogin { get; set; }

        public static void ShowSaveResultError(SaveResult result, string message)
        {
            UIService.ShowErrorMessage(string.IsNullOrEmpty(message) ? "The online vault did not save the entry (" + result + ")." : message);
        }

        public static RDMOSubscriptionType ToRDMOSubscriptionType(int subscriptionType)
        {
            return System.Enum.IsDefined(typeof(RDMOSubscriptionType), subscriptionType) ? (RDMOSubscriptionType)subscriptionType : RDMOSubscriptionType.None;
        }
    }
}
