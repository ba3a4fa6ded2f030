using System;
using System.Text;
using dradaria.agent.module.tunnel_common.http;

namespace dradaria.agent.module.tunnel_common.ack
{
	
	public class Report
	{
		virtual public System.Collections.ArrayList Records
		{
			get
			{
				return records;
			}
			
			set
			{
				records = value;
			}
			
		}
		
		private System.Collections.ArrayList records;
		private string ERROR_MESSAGE = "Body of the report is to large. It can not be lareger than buffer of the packet.";
		
		public Report()
		{
			records = new System.Collections.ArrayList();
		}
		
		public virtual void  addRecord(string tunnelDataUUID)
		{
			records.Add(tunnelDataUUID);
		}
		
		public virtual bool canAddRecord(string tunnelDataUUID)
		{
			sbyte[] reportInBytes = toByteArray();
			sbyte[] tunnelDataUUIDInBytes = SupportClass.ToSByteArray(SupportClass.ToByteArray(tunnelDataUUID));
			
			if (reportInBytes.Length + tunnelDataUUIDInBytes.Length > TunnelConstants.BUFSIZE)
			{
				return false;
			}
			return true;
		}
		
		public sbyte[] toByteArray()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(TunnelConstants.BUFSIZE);
			for (int i = 0; i < records.Count; i++)
			{
				sb.Append(records[i]);
				if (i != records.Count - 1)
				{
					sb.Append(":");
				}
			}
			
			sbyte[] buf = SupportClass.ToSByteArray(SupportClass.ToByteArray(sb.ToString()));
			
			if (buf.Length > TunnelConstants.BUFSIZE)
			{
				throw new System.Exception(ERROR_MESSAGE);
			}
			
			return buf;
		}
		
		public static Report parseReport(sbyte[] lossReportInBytes)
		{
			string lossReportInString = new string(SupportClass.ToCharArray(SupportClass.ToByteArray(lossReportInBytes)));
			System.Collections.ArrayList reportsStringArray = new System.Collections.ArrayList();
			
			string[] tmp = lossReportInString.Split(":".ToCharArray());
			for (int i = 0; i < tmp.Length; i++)
			{
				reportsStringArray.Add(tmp[i]);
			}
			
			Report report = new Report();
			report.Records = reportsStringArray;
			
			return report;
		}
		
		public static void  test(System.String[] args)
		{
			Report ar = new Report();
			ar.addRecord(System.Guid.NewGuid().ToString());
			ar.addRecord(System.Guid.NewGuid().ToString());
			ar.addRecord(System.Guid.NewGuid().ToString());
			ar.addRecord(System.Guid.NewGuid().ToString());
			
			sbyte[] tmp = null;
			try
			{
				tmp = ar.toByteArray();
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
			System.String tmpbytesStr = new string(SupportClass.ToCharArray(SupportClass.ToByteArray(tmp)));
			System.Console.Out.WriteLine(tmpbytesStr);
			Report ari = parseReport(tmp);
			System.Collections.ArrayList arr = ari.Records;
			for (int i = 0; i < arr.Count; i++)
			{
				System.Console.Out.WriteLine(arr[i] + " ");
			}
		}
	}
}
