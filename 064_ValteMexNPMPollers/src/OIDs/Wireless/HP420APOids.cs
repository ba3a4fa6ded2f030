/*
 * Groups the SNMP OIDs polled from one access point family. Some are device-level values, some are
 * columns of the standard 802.11 MIB (1.2.840.10036), and some are columns of enterprise radio and
 * session tables.
 */
namespace ValteMex.NPM.Pollers.OIDs.Wireless
{
    public static class HP420APOids
    {
        //Access Point OIDs
        public const string swSerialNumber = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.1.4";
        /// <summary>
        /// Unlike the serial number above, this is in the 802.11 standard subtree rather than the
        /// enterprise one.
        /// </summary>
        public const string dot11DesiredSSID = "1.2.840.10036.1.1.1.9";

        //Access Point Station Address table
        public const string dot11MACAddress = "1.2.840.10036.2.1.1.1";
        /// <summary>
        /// These are columns of the 802.11 counters table, so a walk returns one value per wireless
        /// interface, keyed by interface index.
        /// </summary>
        public const string dot11FCSErrorCount = "1.2.840.10036.2.2.1.12";
        public const string dot11FailedCount = "1.2.840.10036.2.2.1.3";
        public const string dot11ACKFailureCount = "1.2.840.10036.2.2.1.9";
        public const string dot11DiversitySupport = "1.2.840.10036.4.2.1.2";

        //Access Point radio entry
        public const string enterpriseApRadioChannel = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.9.1.1.15";
        /// <summary>
        /// Radio entries share the prefix …9.1.1 and differ only in their final column arc, so
        /// values from separate walks line up by the same row suffix.
        /// </summary>
        public const string enterpriseApRadioState = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.9.1.1.2";
        public const string enterpriseApRadioAutoChannel = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.9.1.1.3";
        public const string enterpriseApRadioRadioMode = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.9.1.1.11";

        //Access point session table
        public const string enterpriseApSessionTxPacketCount = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.13";
        /// <summary>
        /// Each session column returns one value per client session. Rows from different columns
        /// match through their common instance suffix, which is how byte counts are tied to a
        /// station address.
        /// </summary>
        public const string enterpriseApSessionRxPacketCount = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.14";
        public const string enterpriseApSessionTxByteCount = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.15";
        public const string enterpriseApSessionRxByteCount = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.16";
        public const string enterpriseApSessionLastRSSI = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.17";
        public const string enterpriseApSessionVLAN = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.18";
        public const string enterpriseApSessionSSIDName = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.19";
        public const string enterpriseApSessionStationAddress = "1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.2";
    }

}
