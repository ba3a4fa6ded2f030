/*
 * Polls memory on Foundry devices: it logs the poll, then hands two fixed scalar OIDs to the
 * inherited PollTotalFree helper and returns its result.
 */
namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    /// <summary>
    /// Foundry CES Memory poller
    /// </summary>
    public class MemoryCiscoFoundry : SingleMemoryPollerBase
    {
        /// <summary>
        /// Poller type
        /// </summary>
        public const string PollerType = "N.Memory.SNMP.CiscoFoundry";

        public MemoryCiscoFoundry() : base(PollerType)
        { }

        protected override Orion.Pollers.Framework.PollerResultBase DoPoll()
        { 
            LogPoll(); 
            return PollTotalFree("1.3.6.1.4.1.1991.1.1.2.1.54.0", "1.3.6.1.4.1.1991.1.1.2.1.55.0");
        }

    }
}
