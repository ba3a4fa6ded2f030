using System.Text;
namespace dradaria.agent.module.tunnel_common.ack
{
	public class Statistics
	{
		
		private static volatile int numberOfSentDataPackets;
		private static volatile int numberOfReceivedDataPackets;
		private static volatile int numberOfDuplicateDataPackets;
		private static volatile int numberOfResentDataPackets;
		private static volatile int numberOfACKSent;
		private static volatile int numberOfACKReceived;
		
		public static int getNumberOfResentDataPackets()
		{
			return numberOfResentDataPackets;
		}
		
		public static int getNumberOfSentDataPackets()
		{
			return numberOfSentDataPackets;
		}
		
		public static int getNumberOfReceivedDataPackets()
		{
			return numberOfReceivedDataPackets;
		}
		
		public static int getNumberOfDuplicateDataPackets()
		{
			return numberOfDuplicateDataPackets;
		}
		
		public static int getNumberOfACKSent()
		{
			return numberOfACKSent;
		}
		
		public static int getNumberOfACKReceived()
		{
			return numberOfACKReceived;
		}
		
		public static void  incNumberOfSentDataPackets()
		{
			numberOfSentDataPackets++;
		}
		
		public static void  incNumberOfReceivedDataPackets()
		{
			numberOfReceivedDataPackets++;
		}
		
		public static void  incNumberOfResentDataPackets()
		{
			numberOfResentDataPackets++;
		}
		
		public static void  incNumberOfDuplicateDataPackets()
		{
			numberOfDuplicateDataPackets++;
		}
		
		public static void  incNumberOfACKSent()
		{
			numberOfACKSent++;
		}
		
		public static void  incNumberOfACKReceived()
		{
			numberOfACKReceived++;
		}
		
		public static string getStatsAsString()
		{
			System.Text.StringBuilder statsBuilder = new System.Text.StringBuilder();
			statsBuilder.Append("\n\nSent data packets: ").Append(getNumberOfSentDataPackets()).Append("\n");
			statsBuilder.Append("Received data packets: ").Append(getNumberOfReceivedDataPackets()).Append("\n");
			statsBuilder.Append("Resent data packets: ").Append(getNumberOfResentDataPackets()).Append("\n");
			statsBuilder.Append("ACK received: ").Append(getNumberOfACKReceived()).Append("\n");
			statsBuilder.Append("ACK sent: ").Append(getNumberOfACKSent()).Append("\n");
			return statsBuilder.ToString();
		}
	}
}
