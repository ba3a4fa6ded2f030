using System;
using System.Collections.Generic;
using System.Linq;

namespace ValteMex.NPM.Pollers.Technology
{
	/// <summary>
	/// Numeric OID held as a list of unsigned components.
	/// </summary>
	public class Oid
	{
		private const string outputSeparator = ".";
		// values of OID
		public List<uint> Values = new List<uint>();

		public Oid(string oid)
		{
			// Null or empty text gives an empty OID. Any component that is not a uint makes
			// UInt32.Parse throw.
			if( !string.IsNullOrEmpty(oid) )
			{
				string[] values = oid.Split('.');
				Values = values.Select(n => UInt32.Parse(n)).ToList();
			}
		}

		public Oid(IEnumerable<uint> oid)
		{
			if( oid != null )
				Values = new List<uint>(oid);
		}

		public Oid(Oid oid)
		{
			if( oid != null ) Values = new List<uint>(oid.Values);
		}

		/// <summary>
		/// A negative index counts from the end, e.g. on 1.3.6.1.2 SubOid(-2, 2) gives 1.2. A range
		/// past the end makes GetRange throw.
		/// </summary>
		public Oid SubOid(int index, int length)
		{
			// procces for index < zero meas index from end + length
			int firstDivIndex = index < 0 ? Values.Count() + index : index;
			return new Oid(Values.GetRange(firstDivIndex, length));
		}

		public override string ToString()
		{
			return String.Join(outputSeparator, Values);
		}
		/// <summary>
		/// Each component is at least two hex digits, e.g. 1.171 with ":" gives 01:ab.
		/// </summary>
		public string ToHexString( string separator )
		{
			return String.Join(separator, Values.Select( v => string.Format("{0:x2}", v) ));
		}

		/// <summary>
		/// Count of the OID values in OID
		/// </summary>
		public int Length
		{
			get { return Values.Count(); }
		}

		/// <summary>
		/// Return value at given index.
		/// </summary>
		/// <param name="index">index of value, can be negative for reverse indexing</param>
		/// <returns></returns>
		public uint ValueAt(int index)
		{
			// A negative index counts from the end, so -1 is the last component.
			int firstDivIndex = index < 0 ? Values.Count() + index : index;
			return Values[firstDivIndex];
		}
	}
}
