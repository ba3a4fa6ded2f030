namespace dradaria.agent.module.tunnel_common.encryption
{
	public class EncryptionType
	{
		public const int PLAIN_TUNNEL = 1;
		public const int AES = 2;
		
		virtual public int TunnelType
		{
			get
			{
				return tunnelType;
			}
			
		}
		private int tunnelType;
		
		public EncryptionType(int IN_tunnelType)
		{
			this.tunnelType = IN_tunnelType;
		}
	}
}
