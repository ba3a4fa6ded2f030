/*
 * Configures an SNMP memory poller on the shared memory base class by passing its poller type and
 * two OID prefixes to the base constructor and naming the sysObjectID prefix it applies to.
 */
using System;
using ValteMex.Logging;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Memory;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    /// <summary>
    /// Gets Memory performance based on Alaxala 2430S Memory Utilization
    /// </summary>
    public class MemoryAlaxala2430s : AlaxalaMemoryPollerBase
    {
        public const string PollerType = @"N.Memory.SNMP.Alaxala2430s";
        public override string SysObjectID
        {
            get { return @"1.3.6.1.4.1.21839.1.2.6."; }
        }

        /// <summary>
        /// The two OID prefixes are passed in this order, and their roles are set by the base
        /// constructor.
        /// </summary>
        public MemoryAlaxala2430s()
            : base(PollerType,
            "1.3.6.1.4.1.21839.2.2.6.2.1.2.1.7.",
            "1.3.6.1.4.1.21839.2.2.6.2.1.2.1.8."
            )
        {
        }
    }
}
