namespace Daldevel.Vnc
{
    /// <summary>
    /// Vnc connection mode
    /// </summary>
    public enum VncConnectionMode : byte
    {
        /// <summary>
        /// Standard vnc authentication, without observation support, only one client allowed
        /// </summary>
        Vnc = 1,
        /// <summary>
        /// Standard vnc authentication, with observation support, multiple clients allowed
        /// </summary>
        Ard = 2
    }
}
