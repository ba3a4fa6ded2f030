namespace Daldevel.Vnc
{
    /// <summary>
    /// Vnc encoding type
    /// </summary>
    public enum VncEncoding : uint
    {
        /// <summary>
        /// Raw
        /// </summary>
        Raw = 0,
        /// <summary>
        /// Hextile
        /// </summary>
        Hextile = 5,
        /// <summary>
        /// ZLIB
        /// </summary>
        ZLib = 6,
        /// <summary>
        /// Tight
        /// </summary>
        Tight = 7,
        /// <summary>
        /// ZRLE
        /// </summary>
        Zrle = 16
    }
}
