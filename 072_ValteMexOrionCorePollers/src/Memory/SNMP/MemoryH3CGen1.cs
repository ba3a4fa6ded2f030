/*
 * Memory poller that only passes two OID prefixes, each ending in a dot, and its poller type to
 * the base class; it adds no logic of its own.
 */
using System;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryH3CGen1 : MemoryH3CBase 
    {
        public const string PollerType = "N.Memory.SNMP.H3CGen1";

        public MemoryH3CGen1()
            : base("1.3.6.1.4.1.2011.10.2.6.1.1.1.1.8.", "1.3.6.1.4.1.2011.10.2.6.1.1.1.1.10.", PollerType)
        {

        }
    }
}
