namespace ValteMex.NPM.Pollers.OIDs.FibreChannel
{
    /// <summary>
    /// MIB For FC-MIB defined by the Fiber Alliance standards group.   Valid for generic FC-MGMT devices. Tested with Apresia Systems, Dell Pv, JNI New Is
    /// </summary>
    public static class AllianceMIB
    {
        /// <summary>
        /// These columns differ from those in ManagementMIB; a device answers under one subtree or
        /// the other.
        /// </summary>
        public const string connUnitId = "1.3.6.1.2.1.8888.1.1.3.1.1";
        public const string connUnitPortWwn = "1.3.6.1.2.1.8888.1.1.6.1.9";
    }
}
