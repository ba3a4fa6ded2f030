/*
 * Holds an SNMP OID as a list of unsigned components and offers slicing, indexing and hex
 * formatting. The pollers use it to take the interface index, SSID and MAC out of table row
 * indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Wireless.Pollers;

namespace ValteMex.Wireless.Pollers
{
    public class Oid
    {
        /// <summary>
        /// This list stays empty when a constructor gets null or an empty string.
        /// </summary>
        public List<uint> Values = new List<uint>();
        private const string outputSeparator = ".";

        public Oid(string oid)
        {
            if (string.IsNullOrEmpty(oid) == false)
            {
                // Every dot-separated part must parse as uint; an empty part, as in "1..2", throws
                // FormatException.
                Values = oid.Split('.').Select(n => uint.Parse(n)).ToList();
            }
        }

        public Oid(IEnumerable<uint> oid)
        {
            if(oid != null)
            {
                Values = new List<uint>(oid);
            }
        }

        public Oid(Oid oid)
        {
            if (oid != null)
            {
                Values = new List<uint>(oid.Values);
            }
        }

        public Oid SubOid(int index, int length)
        {
            // A negative index counts from the end: with 11 values, -6 becomes 5. GetRange throws
            // if the range runs past the end.
            var realIndex = index < 0 ? Values.Count() + index : index;
            return new Oid(Values.GetRange(realIndex, length));
        }

        public override string ToString()
        {
            return string.Join(outputSeparator, Values);
        }

        public string ToHexString(string separator)
        {
            return string.Join(separator, Values.Select(v => string.Format("{0:x2}", v)));
        }

        public int Length
        {
            get
            {
                return Values.Count();
            }
        }

        public uint ValueAt(int index)
        {
            var realIndex = index < 0 ? Values.Count() + index : index;
            return Values[realIndex];
        }
    }
}
