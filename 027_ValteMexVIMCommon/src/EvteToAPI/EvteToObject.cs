/*
 * Holds one object returned by the EvteTo API, with its class name, value, property values and
 * performance counter values, and can render all of it as an indented, tag-like text dump for
 * debugging.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ValteMex.VIM.Common.EvteToAPI
{
    [Serializable]
    public class EvteToObject
    {
        public string ClassName { get; set; }
        public string Value { get; set; }
        public List<EvteToPropertyValue> Properties { get; set; }
        public List<EvteToPerformanceCounterValue> PerformanceCounterValues { get; set; }

        /// <summary>
        /// Each indent level adds two spaces, so indent 2 prefixes four; nested properties are
        /// dumped one level deeper, and counter values are written through their own ToString.
        /// Properties and PerformanceCounterValues are enumerated without a null check, so both
        /// must be set before calling.
        /// </summary>
        public String GetDebugDump(int indent)
        {
            String indentString = String.Empty.PadLeft(indent * 2);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}<EvteToObject>\n", indentString);
            sb.AppendFormat("{2}  ClassName: {0}, Value: {1}\n", ClassName, Value, indentString);
            foreach (var prop in Properties)
                sb.AppendFormat("{1}  PropertyValue: {0}\n", prop.GetDebugDump(indent + 1), indentString);
            foreach (var pv in PerformanceCounterValues)
                sb.AppendFormat("{1}  PerfValue: {0}\n", pv, indentString);
            sb.AppendFormat("{0}</EvteToObject>\n", indentString);
            return sb.ToString();
        }
    }
}
