/*
 * Alaxala memory poller variant that matches devices by the SysObjectID prefix below and passes
 * its poller type and two dot-terminated OID prefixes to AlaxalaMemoryPollerBase, which does the
 * polling.
 */
using System;
using System.Xml.Serialization;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryAlaxala6600s : AlaxalaMemoryPollerBase
    {
        public override string SysObjectID
        {
            get { return "1.3.6.1.4.1.21839.1.2.12."; }
        }

        public const string PollerType = "N.Memory.SNMP.Alaxala6600s";

        public MemoryAlaxala6600s() : base(PollerType, "1.3.6.1.4.1.21839.2.2.12.2.2.1.1.12.", "1.3.6.1.4.1.21839.2.2.12.2.2.1.1.13.")
        {            
        }
    }
}
