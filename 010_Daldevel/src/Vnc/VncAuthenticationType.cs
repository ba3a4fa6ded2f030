namespace Daldevel.Vnc
{
    /// <summary>
    /// Vnc authentication type
    /// </summary>
    public enum VncAuthenticationType : byte
    {
        /// <summary>
        /// Standard vnc authentication
        /// </summary>
        Vnc = 2,
        /// <summary>
        /// Vnc authentication with username and password
        /// </summary>
        Ultra = 17,
        /// <summary>
        /// Apple authentication
        /// </summary>
        Ard = 30,
        /// <summary>
        /// Apple authentication, ask for observation if user is absent
        /// </summary>
        ArdAskObserve = 31,
        /// <summary>
        /// Apple authentication, ask for observation or control if user is absent
        /// </summary>
        ArdAskControl = 32,
        /// <summary>
        /// Username and password authentication
        /// </summary>
        MsLogon = 113
    }
}
