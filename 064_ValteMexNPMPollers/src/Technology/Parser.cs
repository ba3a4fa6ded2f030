using System;
using System.Collections.Generic;
using System.Linq;

namespace ValteMex.NPM.Pollers.Technology
{
	/// <summary>
	/// String helpers for OIDs, hex conversion and SNMP truth values.
	/// </summary>
	public static class Parser
	{
		#region Public Methods - Common

		/// <summary>
		/// Returns length components starting at index, e.g. ("1.3.6.1.2", -2, 2) gives "1.2". A
		/// range outside the OID throws IndexOutOfRangeException.
		/// </summary>
		public static string SubOID(string oid, int index, int length)
		{
			if (string.IsNullOrEmpty(oid))
				return string.Empty;

			string[] oidFull = oid.Split('.');
			// procces for index < zero meas index from end + length
			int firstDivIndex = index < 0 ? oidFull.Length + index : index;

			List<string> list = new List<string>();
			// index index.length is result of first division, loop for its convert
			for (int i=0; i<length; i++)
			{
				// fill uint value OID to list 
				list.Add(oidFull[firstDivIndex + i]);
			}
			return String.Join(".", list.ToArray());
		}

		/// <summary>
		/// Each component becomes at least two hex digits. "1.10.255" gives "01.0a.ff" with dots
		/// and "010aff" without, and 300 gives "12c".
		/// </summary>
		public static string OID2Hex( string oid, bool dots, bool toUpper )
		{
			if (String.IsNullOrEmpty(oid))
				return string.Empty;

			string[] values = oid.Split('.');
			if (values != null && values.Length > 0)
			{
				 // OID values, which has days, minutes or other more then 255 value must be moved more hex chars
				for (int i = 0; i < values.Length; i++)
					values[i] = String.Format("{0:x2}", Convert.ToUInt64(values[i]));
				
				string res = String.Join(dots ? "." : String.Empty, values);
				return toUpper ? res.ToUpperInvariant() : res;
			}
			return String.Empty;
		}

		#endregion

		/// <summary>
		/// Assessment truth value of oid poller values defined in RFC 2856
		/// </summary>
      public static bool TruthValue(int polledValue)
      {
         // Only 1 counts as true. 2 and every other value count as false.
         return polledValue == 1;
      }

	  public static uint HexToDec(string hexValue)
	  {
		  return Convert.ToUInt32(hexValue, 16);
	  }

	  /// <summary>
	  /// Splits the hex text into fixed-size chunks, e.g. ("0a0b1", 2) gives 10, 11. A trailing
	  /// part shorter than the chunk is dropped.
	  /// </summary>
	  public static IEnumerable<uint> HexToDec(string hexValue,int chuckLength)
	  {
		  List<uint> decValues = new List<uint>();
		  for (int startIndex=0; startIndex + chuckLength <= hexValue.Length; startIndex += chuckLength)
		  {
			  decValues.Add(HexToDec(hexValue.Substring(startIndex,chuckLength)));  
		  }
		  return decValues;
	  }
	}
}
