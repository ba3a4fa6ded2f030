using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;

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

        /// <summary>
        /// The messages a sign-in answer carries for the user (a refused sign-in says so).
        /// </summary>
        public static void ProcessMessages(RDMOLoginEntity loginResult)
        {
            if (loginResult?.Result == RDMOLoginResult.InvalidCredentials || loginResult?.Result == RDMOLoginResult.Locked)
            {
                UIService.ShowErrorMessage(loginResult.Result == RDMOLoginResult.Locked ? "The cloud account is locked." : MsgResources.InvalidUserNameOrPasswordPleaseVerifyYourCredentials);
            }
        }

        public static RDMOSubscriptionType ToRDMOSubscriptionType(int subscriptionType)
        {
            return System.Enum.IsDefined(typeof(RDMOSubscriptionType), subscriptionType) ? (RDMOSubscriptionType)subscriptionType : RDMOSubscriptionType.None;
        }
    }
}
