namespace ValteMex.NPM.Pollers.OIDs.Wireless
{
    /// <summary>
    /// Values sit under the 14823 enterprise subtree and apply only to controllers that implement
    /// it.
    /// </summary>
    public static class ArubaControllerOids
    {
        /// <summary>
        /// System model name
        /// </summary>
        public const string wlsxSysExtModelName = "1.3.6.1.4.1.14823.2.2.1.2.1.3";
    }
}
