/*
 * Holds one load percentage per core and renders it as text: the base result's string, a CRLF,
 * then one "cpuload.N:L%" line per entry, numbered from 0 in list order.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace ValteMex.Orion.Core.Pollers.Cpu
{
	[System.Runtime.Serialization.DataContractAttribute(Name = "MultiCoreCpuLoadResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable()]
	public class MultiCoreCpuLoadResult : CpuPollerResultBase
	{
		public MultiCoreCpuLoadResult()
		{
			CpuLoad = new List<int>();
		}
		[System.Runtime.Serialization.DataMemberAttribute()]
		public List<int> CpuLoad { get; set; }
		public override string ToString()
		{
			string baseToString = base.ToString();

			// This is only a starting capacity; longer text just makes the builder grow.
			int capacity = 13*CpuLoad.Count;
			StringBuilder sb = new StringBuilder(capacity);
			string result = String.Empty;
			int coreCount = 0;
			foreach (int cpuLoad in CpuLoad)
			{
				// For example, loads [5, 80] produce "cpuload.0:5%" and "cpuload.1:80%", each
				// ending in CRLF.
				sb.AppendFormat("cpuload.{0}:{1}%\r\n", coreCount, cpuLoad);
				coreCount++;
			}

			result = string.Format("{0}\r\n{1}", baseToString, sb.ToString());

			return result;
		}
	}
}
