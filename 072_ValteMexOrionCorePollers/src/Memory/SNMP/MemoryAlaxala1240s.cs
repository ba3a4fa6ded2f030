/*
 * Supplies AlaxalaMemoryPollerBase with this model's SysObjectID prefix and two memory OIDs. Both
 * OIDs are built from one prefix, with suffixes 7. and 8., and are passed to the base constructor.
 */
using System;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryAlaxala1240s : AlaxalaMemoryPollerBase
    {
        public const string PollerType = "N.Memory.SNMP.Alaxala1240s";
        private static string _SysObjectID = "1.3.6.1.4.1.21839.1.2.13.";
        private static string _OidPrefix = "1.3.6.1.4.1.21839.2.2.13.2.1.2.1.";

        public override string SysObjectID
        {
            get { return _SysObjectID; }
        }

        public MemoryAlaxala1240s() 
            : base (PollerType, _OidPrefix + "7.", _OidPrefix + "8.")
        { }
    }
}
