using System.Text;

namespace ValteMex.NPM.Pollers.Technology.FibreChannel
{
    internal static class FibreChannelHelper
    {
        public static string ParseWWN(string hexValue)
        {
            StringBuilder sb = new StringBuilder();
            // Splits the hex string into pairs joined by colons, e.g. "2000000011aabbcc" becomes
            // "20:00:00:00:11:aa:bb:cc"; an odd leftover character stays at the end.
            while (hexValue.Length > 2)
            {
                sb.Append(hexValue.Substring(0, 2) + ":");
                hexValue = hexValue.Substring(2);
            }
            sb.Append(hexValue);
            // Removes a run of eight zero bytes that follows a colon, e.g. a 16-byte id whose last
            // eight bytes are zero is cut down to its first eight.
            return sb.ToString().Replace(":00:00:00:00:00:00:00:00", string.Empty);
        }

        /// <summary>
        /// SWNETPERF-3699 This is a user space function duplicating the behavior of a now removed 
        /// UDT kernel function, defined by UDT script in NIM 2.29:
        /// 
        /// extended subtype "TwoPartOID" Integer64 constraints (
        ///        value.major = truncate( value / 4096) + 1
        /// )
        /// extended subtype "ConnUnitPphysicalNumber" TwoPartOID_l constraints ()
        /// 
        /// Nimble Storage 2.3.0 started to serialize this gauge as a two part OID where the 2nd part exactly
        /// varied in inverse proportion to the 1st. This is of course bogus than a single gauge value should be
        /// reverse-encoded into the OID and should return two varbinds (gauge:value, gauge:value). We decided to put a UDT in place to show
        /// the true value and avoid spoofing this attribute.
        /// </summary>
        public static int ComputePhysicalNumber( int polledPhysicalNumber )
        {
            // Takes bits 12 to 18 and adds one, e.g. 8192 >> 12 = 2, masked 2, result 3; the mask
            // keeps results in 1 to 128.
            return ( ( polledPhysicalNumber >> 12 ) & 0x7f ) + 1;
        }
    }
}
