/*
 * Wraps a list of raw counter results, one per CPU, as a single serializable CPU result. ToString
 * prints the base text and then one numbered line per entry, in list order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using ValteMex.Orion.Pollers.Framework;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Cpu
{
    /// <summary>
    /// Class responsible for returning multi core windows cpu load.
    /// </summary>
    [Serializable]
    [DataContract(Name = "MultiCpuWinRawCountersResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	public class MultiCpuWinRawCountersResult : CpuPollerResultBase
    {
        public MultiCpuWinRawCountersResult() : base()
        {
            // The list starts empty, so a fresh instance can be enumerated by ToString straight
            // away.
            this.CpuLoad = new List<WinRawCountersResult>();
        }

        [DataMember]
        public List<WinRawCountersResult> CpuLoad { get; set; }

        public override string ToString()
        {
            string ret = base.ToString();
            // The capacity of 13 characters per entry is only a starting size; StringBuilder grows
            // as needed, so longer entry texts are not cut off.
            int bufferSize = 13 * this.CpuLoad.Count;
            StringBuilder sb = new StringBuilder(bufferSize);
            string str = string.Empty;
            int i = 0;
            foreach (WinRawCountersResult result in this.CpuLoad)
            {
                // The index counts from zero, so two entries give "cpuload.0:<entry>%" and
                // "cpuload.1:<entry>%", each ended by CRLF; each entry's own ToString supplies the
                // value.
                sb.AppendFormat("cpuload.{0}:{1}%\r\n", i, result);
                i++;
            }

            // A CRLF separates the base text from the per-CPU lines. With an empty list, the
            // result is the base text followed by one CRLF.
            str = string.Format("{0}\r\n{1}", ret, sb.ToString());
            return str;
        }
    }
}
