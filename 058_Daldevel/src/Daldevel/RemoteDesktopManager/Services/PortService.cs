/*
 * Adapts the static PortManager to the IPortService interface, forwarding every argument of
 * RandomPort unchanged.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class PortService : IPortService
    {
        #region IPortService Members

        public string ServiceName
        {
            get
            {
                return "PortService";
            }
        }

        /// <summary>
        /// By default the pick lies between 10000 and 65535, with well-known, registered and
        /// session ports excluded and no in-use check; how the bounds and exclusions apply is up to
        /// PortManager.
        /// </summary>
        public int RandomPort(int fromValue = 10000, int toValue = 65535, bool excludeWellKnownPorts = true, bool excludeRegisteredPorts = true, bool excludeSessionsPorts =true, int[] excludedCustomPorts = null, bool checkPortInUse = false)
        {
            return PortManager.RandomPort(fromValue, toValue, excludeWellKnownPorts, excludeRegisteredPorts, excludeSessionsPorts, excludedCustomPorts, checkPortInUse); 
        }

        #endregion
    }
}
