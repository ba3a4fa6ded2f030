/*
 * Polls total and free memory through PollTotalFree using one of two OID pairs, and forces SNMPv2
 * when the settings ask for SNMPv1.
 */
using System;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryCiscoCadant : SingleMemoryPollerBase
    {
        public const string PollerType = "N.Memory.SNMP.CiscoCadant";

        public MemoryCiscoCadant()
            : base(PollerType)
        { }

        protected override PollerResultBase DoPoll()
        {
            LogPoll();

            // From here on the poll uses the cloned settings object, now set to SNMPv2, instead of
            // the original.
            if (Settings.ProtocolVersion == SNMPVersion.SNMP1)
            {
                //here is the case of retrying to SNMPv2
                Settings = (SnmpSettings)Settings.Clone();
                Settings.ProtocolVersion = SNMPVersion.SNMP2;
            }

            try
            {
                // The pair ending in .20 is tried first. If it succeeds, its result is returned
                // and the .21 pair is never read.
                return PollTotalFree("1.3.6.1.4.1.4998.1.1.5.3.2.1.1.2.20", 
                                     "1.3.6.1.4.1.4998.1.1.5.3.2.1.1.3.20");
            }
            catch (SnmpResponseException x)
            {
                // Error 31040 is rethrown with no fallback. Any other SnmpResponseException falls
                // through to the .21 pair, and errors from that call reach the caller.
                if (x.ErrorNumber == 31040)
                {
                    throw;
                }
            }

            return PollTotalFree("1.3.6.1.4.1.4998.1.1.5.3.2.1.1.2.21",
                                 "1.3.6.1.4.1.4998.1.1.5.3.2.1.1.3.21");
        }
    }
}
