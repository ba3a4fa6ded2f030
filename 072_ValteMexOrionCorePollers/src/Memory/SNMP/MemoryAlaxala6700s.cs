namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    /// <summary>
    /// Alaxala 6700 routing devices and virtual routers Memory poller
    /// </summary>
    public class MemoryAlaxala6700s : AlaxalaMemoryPollerBase
    {
        /// <summary>
        /// Poller type
        /// </summary>
        public const string PollerType = "N.Memory.SNMP.Alaxala6700s";

        /// <summary>
        /// Returns SysObjectID prefix associated with device of this type
        /// </summary>
		public override string SysObjectID
		{
			// This prefix ends in a dot, so it matches every device under this sysObjectID branch.
			get { return "1.3.6.1.4.1.21839.1.2.9."; }
		}

        /// <summary>
        /// The two OID prefixes are passed to the base class in this order, and each ends in a dot
        /// so that an instance index can be appended.
        /// </summary>
        public MemoryAlaxala6700s() : base(PollerType, "1.3.6.1.4.1.21839.2.2.9.2.2.1.1.12.", "1.3.6.1.4.1.21839.2.2.9.2.2.1.1.13.")
        { }
    }
}
