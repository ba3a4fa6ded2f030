namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    /// <summary>
    /// Cisco River Delta Cpu Poller
    /// </summary>
	public class CpuCiscoRiverDelta : MultiOidCpuPollerBase
	{
        /// <summary>
        /// PollerType for CpuCiscoRiverDelta
        /// </summary>
        public const string PollerType = "N.Cpu.SNMP.CiscoRiverDelta";
		
        /// <summary>
        /// Returns Cisco River Delta Cpu OID prefix
        /// </summary>
        public override string RootCpuLoadOID
		{
			get 
			{
			    // StatCollection values above 2 select column 9 of the table; lower values select
			    // column 8. Both prefixes end in a dot so that an index can be appended.
			    if (PollerSettings.StatCollection > 2) return "1.3.6.1.4.1.4981.1.20.1.1.1.9.";
			    return "1.3.6.1.4.1.4981.1.20.1.1.1.8.";
			}
		}
		
        public CpuCiscoRiverDelta() : base(PollerType) { }
	}
}
