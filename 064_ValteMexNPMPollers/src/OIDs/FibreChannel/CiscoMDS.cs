namespace ValteMex.NPM.Pollers.OIDs.FibreChannel
{
    public static class CiscoMDS
    {
        //this is Possibly Vendor's version of Alliance
        public const string connUnitId = "1.3.6.1.3.94.1.6.1.1";
        /// <summary>
        /// These values equal the ones in ManagementMIB, so both classes query the same columns.
        /// </summary>
        public const string connUnitPortWwn = "1.3.6.1.3.94.1.10.1.10";
        // Cisco CIU mibs                    
        public const string vsanName = "1.3.6.1.4.1.9.9.282.1.1.3.1.2"; //on each switch
        /// <summary>
        /// Both VSAN columns are read from each switch separately, not once per fabric.
        /// </summary>
        public const string vsanMembershipSummaryInterface = "1.3.6.1.4.1.9.9.282.1.2.8.1.1"; //on each switch
    }
}
