namespace dradaria.agent.module.tunnel_common.ack
{
	public class AckConstants
	{
		public AckConstants()
		{
		}
		public static int MAX_NUMBER_OF_PACKETS_FOR_ACKING = 22;
		public static int ITERATIONS_COUNTER = 250;
		public static int ACK_WAIT_TIME = 40;
		public static int WAIT_BEFORE_ACK_REPORT_SUBMIT = 10;
	}
}
