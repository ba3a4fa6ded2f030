/*
 * Wraps a HostStatus, built either from the enum or from an int.
 */
namespace ValteMex.VIM.Common.Models
{
    public class EvteToHostStatus
    {
        public HostStatus StatusType { get; private set; }
        private EvteToHostStatus() { }
        /// <summary>
        /// The int is cast unchecked, so undefined numbers are kept.
        /// </summary>
        public EvteToHostStatus(int state) { StatusType = (HostStatus)state; }
        public EvteToHostStatus(HostStatus state) { StatusType = state; }
    }
}
