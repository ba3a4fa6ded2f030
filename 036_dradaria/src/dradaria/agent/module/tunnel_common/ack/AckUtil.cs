using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.udp;
namespace dradaria.agent.module.tunnel_common.ack
{
	public class AckUtil
	{
		public static string getPacketNumbersAsString(Report report)
		{
			string str = "\n Number of Packets: " + report.Records.Count + " \n";
			
			for (int i = 0; i < report.Records.Count; i++)
			{
				str = str + report.Records[i] + " \n";
			}
			
			return str;
		}
		
		public static string getListAsString(System.Collections.Queue queue, string status)
		{
			int counter = 0;
			
			string result = "";
			result = "Printing " + status + " \n";
			System.Collections.IEnumerator iterator = queue.GetEnumerator(); 
			while (iterator.MoveNext())
			{
				TunnelData tunnelData = (TunnelData) iterator.Current;
				result = result + "counter: " + counter + " " + tunnelData.getTunnelDataUUID + "\n";
				counter++;
			}
			
			result = result + "Send Queue has " + counter + " packets\n";
			return result;
		}
	}
}
