namespace ValteMex.NPM.Pollers.OIDs.Wireless
{
    /// <summary>
    /// The 1.2.840.10036 subtree is the IEEE 802.11 MIB, so these OIDs are not tied to one vendor.
    /// </summary>
    public static class GenericOids
    {
        /// <summary>
        /// Common OID for obtaining MAC address for all devices, returns octect string
        /// </summary>
        public const string dot11StationID = "1.2.840.10036.1.1.1.1";

    }
}
