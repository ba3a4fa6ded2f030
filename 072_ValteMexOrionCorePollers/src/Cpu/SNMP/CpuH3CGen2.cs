using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    /// <summary>
    /// Extension of the default SNMP poller for CPU Load to get Generation 2 H3C CPU loading
    /// </summary>
    public class CpuH3CGen2 : CpuH3CPollerBase
    {
        /// <summary>
        /// The poller type
        /// </summary>
        public const string PollerType = "N.Cpu.SNMP.H3CGen2";

        /// <summary>
        /// Construct
        /// </summary>
        public CpuH3CGen2() : base("1.3.6.1.4.1.25506.2.6.1.1.1.1.6.", PollerType)
        {

        }
    }
}
