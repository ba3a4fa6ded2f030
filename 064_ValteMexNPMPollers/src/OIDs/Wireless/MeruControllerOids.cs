/*
 * Lists OIDs for one controller family's enterprise MIB. Most constants are table roots rather
 * than single columns, so reading them means walking every row and column beneath.
 */
namespace ValteMex.NPM.Pollers.OIDs.Wireless
{
    public static class MeruControllerOids
    {
        public const string mwWncVarsNodeId = "1.3.6.1.4.1.15983.1.1.4.1.1.18";
        public const string mwWncVarsHardwareType = "1.3.6.1.4.1.15983.1.1.4.1.1.30";

        /// <summary>
        /// A table root: the column and row index arcs that follow this prefix in walk results
        /// identify each value.
        /// </summary>
        public const string mwApConnectivityTable = "1.3.6.1.4.1.15983.1.1.4.2.5.1";

        //Access Point OIDs
        public const string mwIf80211IfTable = "1.3.6.1.4.1.15983.1.1.4.3.3.1";
        public const string mwApNodeTable = "1.3.6.1.4.1.15983.1.1.4.2.1.1";
        public const string mwEssTable = "1.3.6.1.4.1.15983.1.1.4.3.2.1";
        public const string mwEssApTable = "1.3.6.1.4.1.15983.1.1.4.3.4.1";

        //For security alert.
        //Detected AP's Table for every AP
        public const string mwRogueApTable = "1.3.6.1.4.1.15983.1.1.4.7.4.1";

        //Station(Client) OIDs
        public const string mwApStationStatsTable = "1.3.6.1.4.1.15983.1.1.3.1.7.1";
        /// <summary>
        /// The station table and the station stats table above sit in different branches, …4.4 and
        /// …3.1, so they need separate walks.
        /// </summary>
        public const string mwStationTable = "1.3.6.1.4.1.15983.1.1.4.4.1.1";
    }
}
