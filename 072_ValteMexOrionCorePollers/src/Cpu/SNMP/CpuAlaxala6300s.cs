namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
	///<summary>
    ///Cpu poller for Alaxala 6300S Series devices
    ///Docs: http://www.alaxala.com/jp/techinfo/archive/manual/AX6300S/HTML/03_5E/01/axv63l381.htm#110289
    /// http://www.alaxala.com/en/techinfo/archive/manual/AS6300/HTML/03_5E/01/axv63l579.htm#306359
	///</summary>
    public class CpuAlaxala6300s : MultiOidCpuPollerBase
    {
        /// <summary>
        /// Keep PollerType the same as the Admin Poller so pollers can be reused
        /// </summary>
        public const string PollerType = "N.Cpu.SNMP.Alaxala6300s";

        public CpuAlaxala6300s() : base(PollerType)
        {
        }

        public override string RootCpuLoadOID
        {
            // The trailing dot is part of the prefix. The instance index is appended to it when
            // OIDs are built.
            get { return @"1.3.6.1.4.1.21839.2.2.8.2.2.1.1.16."; }
        }

        /// <summary>
        /// The SysobjectID for alaxala is 1.3.6.1.4.1.21839.1.2.xx.xxx i.e. 
        /// 1.3.6.1.4.1.21839.1.2.8.70
        /// We only care about the first set
        /// </summary>
        public override string SysObjectID
        {
            // This is the prefix of the sysObjectID that identifies the family. The trailing dot
            // stops a match on longer numbers, such as ...1.2.80.
            get { return @"1.3.6.1.4.1.21839.1.2.8."; }
        }
    }
}
