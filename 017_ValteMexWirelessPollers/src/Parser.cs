using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Wireless.Pollers.Helpers;

namespace ValteMex.Wireless.Pollers
{
	/// <summary>
	/// This class provides methods to manipulate SNMP OID and String poller values
	/// </summary>
    public static class Parser
    {
		/// <summary>
        /// Returns a formatted part of the snmp oid. A starting index and length of the substring must be supplied.
		/// </summary>
        /// <param name="oid">A string representing the full SNMP OID</param>
        /// <param name="index">The starting location of the OID to return. index + length must not exceed the number of sub values in the SNMP OID</param>
        /// <param name="length">The length of the string to return.</param>
        /// <returns>
		/// A string representing the SNMP OID starting at the index supplied and with the length supplied.
        /// </returns>
        public static string SubOID(string oid, int index, int length)
        {
			// Null or empty input returns an empty string rather than throwing.
			if(string.IsNullOrEmpty(oid))
				return string.Empty;
            var subvalues = oid.Split('.');
            // A negative index counts from the end: index -2 on 1.2.3.4.5 starts at 4. Indexes out
            // of range throw.
            var start = index < 0 ? subvalues.Length + index : index;
            var list = new List<string>();
            for(var i = 0; i < length; i++)
            {
                list.Add(subvalues[start + i]);
            }

            return string.Join(".", list.ToArray());
        }

		/// <summary>
		/// Converts an SNMP OID that separate each decimal value with a dot to a hex string.
		/// </summary>
        /// <param name="oid">A string representing the full SNMP OID</param>
		/// <param name="dots">Specifies whether dots should be used to separate 
		/// each sub value in the returned result. </param>
		/// <param name="toUpper">Specifies whether the hex value should be converted to capital letters</param>
		/// <returns>
		/// A hexadecimal string with optional dots to separate each sub value of the supplied SNMP OID.
		/// For example, the OID 1.2.3.4.5.6 would return 010203040506.
		/// </returns>
        public static string OID2Hex(string oid, bool dots, bool toUpper)
        {
			if(string.IsNullOrEmpty(oid))
				return string.Empty;
            var values = oid.Split('.');
            if (values != null && values.Length > 0)
            {
                for (var i = 0; i < values.Length; i++)
				{
					// Each arc is parsed as an unsigned 64-bit number; a part that does not parse,
					// such as the empty part from a trailing dot, throws.
					values[i] = string.Format("{0:x2}", Convert.ToUInt64(values[i]));
				}

                var str = string.Join(dots ? "." : string.Empty, values);
                return toUpper ? str.ToUpperInvariant() : str;
            }

            return string.Empty;
        }

		/// <summary>
		/// Converts an integer SNMP truth value to a true of false boolean value.
		/// </summary>
        /// <param name="polledValue">An integer that represents an SNMP truth value</param>
		/// <returns>
		/// true or false. True if the supplied value was equal to the SNMP value of TRUE (1). 
		/// False if the value was not equal to the SNMP value of TRUE (1).
		/// </returns>
        public static bool TruthValue(int polledValue)
        {
            return polledValue == 1;
        }

        public static uint HexToDec(string hexValue)
        {
            return Convert.ToUInt32(hexValue, 16);
        }

        /// <summary>
        /// Splits a hex string into chunks of the given length and converts each one, e.g. C0A80001
        /// with length 2 gives 192, 168, 0, 1. Trailing characters shorter than one chunk are
        /// ignored.
        /// </summary>
        public static IEnumerable<uint> HexToDec(string hexValue, int chuckLength)
        {
            var retVal = new List<uint>();

            for (int offset = 0; offset + chuckLength <= hexValue.Length; offset += chuckLength)
            {
                retVal.Add(HexToDec(hexValue.Substring(offset, chuckLength)));
            }

            return retVal;
        }
    }
}
