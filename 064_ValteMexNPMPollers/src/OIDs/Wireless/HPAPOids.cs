namespace ValteMex.NPM.Pollers.OIDs.Wireless
{
    /// <summary>
    /// HP ProCurve 420 wireless access points (HP ProCurve: 5300) and Cisco have a different Ssid OID 
    /// </summary>
    public static class HPAPOids
    {
        /// <summary>
        /// Unique to HP ProCurve 420 wireless access points (HP ProCurve: 5300), on some OS attributes are different
        /// </summary>
        public const string coVirtualApSSID = "1.3.6.1.4.1.8744.5.11.1.1.1.1.2";
    }
}
