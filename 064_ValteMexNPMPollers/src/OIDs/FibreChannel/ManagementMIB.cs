namespace ValteMex.NPM.Pollers.OIDs.FibreChannel
{
    /// <summary>
    /// MIB For FM-MGMT defined by most standards groups.   Supports Engenio
    /// </summary>
    public static class ManagementMIB
    {
        /// <summary>
        /// Shares its values with CiscoMDS; changing one without the other makes the two pollers
        /// disagree.
        /// </summary>
        public const string connUnitId = "1.3.6.1.3.94.1.6.1.1";
        public const string connUnitPortWwn = "1.3.6.1.3.94.1.10.1.10";
    }
}
