namespace ValteMex.NPM.Pollers.OIDs
{
    /// <summary>
    /// Being internal, these constants are reachable only within this assembly, unlike the public
    /// OID classes beside it.
    /// </summary>
    internal static class StandardOids
    {
        public const string ifIndex = "1.3.6.1.2.1.2.2.1.1";
        public const string ifIndexDot = ifIndex + ".";
        public const string ifDescr = "1.3.6.1.2.1.2.2.1.2";
        public const string ifDescrDot = ifDescr + ".";
        public const string ifType = "1.3.6.1.2.1.2.2.1.3";
        public const string ifTypeDot = ifType + ".";
        public const string ifOperStatus = "1.3.6.1.2.1.2.2.1.8";
        public const string ifOperStatusDot = ifOperStatus + ".";
        public const string ifAdminStatus = "1.3.6.1.2.1.2.2.1.7";
        public const string ifAdminStatusDot = ifAdminStatus + ".";
        public const string ifPhysAddress = "1.3.6.1.2.1.2.2.1.6";
        public const string ifPhysAddressDot = ifPhysAddress + ".";
        public const string ifName = "1.3.6.1.2.1.31.1.1.1.1";
        public const string ifNameDot = ifName + ".";
        public const string ifAlias = "1.3.6.1.2.1.31.1.1.1.18";
        public const string ifAliasDot = ifAlias + ".";
        /// <summary>
        /// Unlike its neighbours, this lives in the private enterprise subtree (1.3.6.1.4.1), not
        /// mib-2, so only devices that implement that vendor MIB answer it.
        /// </summary>
        public const string ifPortName = "1.3.6.1.4.1.9.5.1.4.1.1.4";
        public const string ifPortNameDot = ifPortName + ".";    
        public const string ifInDiscards = "1.3.6.1.2.1.2.2.1.13";
        public const string ifInDiscardsDot = ifInDiscards + ".";
        public const string ifInErrors = "1.3.6.1.2.1.2.2.1.14";
        public const string ifInErrorsDot = ifInErrors + ".";
        public const string ifOutDiscards = "1.3.6.1.2.1.2.2.1.19";
        public const string ifOutDiscardsDot = ifOutDiscards + ".";
        public const string ifOutErros = "1.3.6.1.2.1.2.2.1.20";
        public const string ifOutErrosDot = ifOutErros + ".";
		public const string ifInOctets = "1.3.6.1.2.1.2.2.1.10";
		public const string ifInOctetsDot = ifInOctets + ".";
		public const string ifInUcastPkts = "1.3.6.1.2.1.2.2.1.11";
		public const string ifInUcastPktsDot = ifInUcastPkts + ".";
		public const string ifInNUcastPkts = "1.3.6.1.2.1.2.2.1.12";
		public const string ifInNUcastPktsDot = ifInNUcastPkts + ".";
		public const string ifOutOctets = "1.3.6.1.2.1.2.2.1.16";
		public const string ifOutOctetsDot = ifOutOctets + ".";
		public const string ifOutUcastPkts = "1.3.6.1.2.1.2.2.1.17";
		public const string ifOutUcastPktsDot = ifOutUcastPkts + ".";
		public const string ifOutNUcastPkts = "1.3.6.1.2.1.2.2.1.18";
		public const string ifOutNUcastPktsDot = ifOutNUcastPkts + ".";
		/// <summary>
		/// The HC columns in the extension table are 64-bit counters, which wrap far later on fast
		/// links than the 32-bit octet and packet counters of the base table.
		/// </summary>
		public const string ifHCInOctets = "1.3.6.1.2.1.31.1.1.1.6";
		public const string ifHCInOctetsDot = ifHCInOctets + ".";
		public const string ifHCInUcastPkts = "1.3.6.1.2.1.31.1.1.1.7";
		public const string ifHCInUcastPktsDot = ifHCInUcastPkts + ".";
		public const string ifHCInNUcastPkts = "1.3.6.1.2.1.31.1.1.1.8";
		public const string ifHCInNUcastPktsDot = ifHCInNUcastPkts + ".";
        public const string ifInMulticastPkts = "1.3.6.1.2.1.31.1.1.1.2";
        public const string ifInMulticastPktsDot = ifInMulticastPkts + ".";
		public const string ifHCOutOctets = "1.3.6.1.2.1.31.1.1.1.10";
		public const string ifHCOutOctetsDot = ifHCOutOctets + ".";
		public const string ifHCOutUcastPkts = "1.3.6.1.2.1.31.1.1.1.11";
		public const string ifHCOutUcastPktsDot = ifHCOutUcastPkts + ".";
		public const string ifHCOutNUcastPkts = "1.3.6.1.2.1.31.1.1.1.12";
		public const string ifHCOutNUcastPktsDot = ifHCOutNUcastPkts + ".";
        public const string ifOutMulticastPkts = "1.3.6.1.2.1.31.1.1.1.4";
        public const string ifOutMulticastPktsDot = ifOutMulticastPkts + ".";
		/// <summary>
		/// Returned as TimeTicks, in hundredths of a second of system uptime, not as a wall-clock
		/// time.
		/// </summary>
		public const string ifLastChange = "1.3.6.1.2.1.2.2.1.9";
		public const string ifLastChangeDot = ifLastChange + ".";
        public const string ifMtu = "1.3.6.1.2.1.2.2.1.4";
        public const string ifMtuDot = ifMtu + ".";
        /// <summary>
        /// A 32-bit gauge in bits per second, so any link faster than about 4.29 Gb/s reports the
        /// capped value 4294967295.
        /// </summary>
        public const string ifSpeed = "1.3.6.1.2.1.2.2.1.5";
        public const string ifSpeedDot = ifSpeed + ".";
        /// <summary>
        /// Reported in millions of bits per second, so a 10 Gb/s port reads 10000 here even though
        /// ifSpeed is capped.
        /// </summary>
        public const string ifHighSpeed = "1.3.6.1.2.1.31.1.1.1.15";
        public const string ifHighSpeedDot = ifHighSpeed + ".";
    }
}
