namespace tunnel_common.src.net.tunnel.ack
{
	public class AckByteReceiverRecord
	{
		virtual public int DataSize
		{
			get
			{
				return dataSize;
			}
			
			set
			{
				dataSize = value;
			}
			
		}
		virtual public int State
		{
			get
			{
				return state;
			}
			
			set
			{
				if (value != dradaria.agent.module.tunnel_common.http.TunnelConstants.SUCCESS && value != dradaria.agent.module.tunnel_common.http.TunnelConstants.FAILED)
				{
					throw new System.Exception("Invalid argument was provided. IN_state should be TunnelConstants.SUCCESS or TunnelConstants.FAILED");
				}
				state = value;
				
			}
			
		}
		virtual public sbyte[] Buffer
		{
			get
			{
				return buffer;
			}
			
			set
			{
				if (value == null)
				{
					throw new System.Exception("Argument can not be null buffer cannot be null");
				}
				buffer = value;
			}
			
		}
		private int state;
		private sbyte[] buffer;
		private int dataSize;
	}
}
