namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    /// <summary>
    /// Alaxala Cpu Poller
    /// </summary>
	public class CpuAlaxala3640s : MultiOidCpuPollerBase
	{
        /// <summary>
        /// PollerType for CpuAlaxala3640s
        /// </summary>
        public const string PollerType = "N.Cpu.SNMP.Alaxala3640s";

        /// <summary>
        /// Returns Alaxala Cpu OID prefix
        /// </summary>
        public override string RootCpuLoadOID
        {
            // The trailing dot is kept so that the base class can append an instance index to the
            // prefix.
            get { return "1.3.6.1.4.1.21839.2.2.11.2.1.2.1.11."; }
        }

        /// <summary>
        /// SysObjectID
        /// </summary>
        public override string SysObjectID
        {
            // This is a prefix with a trailing dot, so it covers every sysObjectID under this
            // branch.
            get { return "1.3.6.1.4.1.21839.1.2.11."; }
        }

        public CpuAlaxala3640s() : base(PollerType) { }
	}
}
