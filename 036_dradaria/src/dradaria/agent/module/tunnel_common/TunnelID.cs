using System.Text;
namespace dradaria.agent.module.tunnel_common
{
	public class TunnelID
	{
		public enum TunnelType {SSH, UDP, HTTPS};
		public enum RemoteControlType {RemoteDesktop, Other};

		private int remoteControlTaskID;
		private RemoteControlType rcType;
		private TunnelType tunnelType = TunnelType.UDP;

		public TunnelID(int remoteControlTaskID, TunnelType tunnelType, RemoteControlType rcType)
		{
			// Task ids must be positive.
			if (remoteControlTaskID <= 0)
			{
				throw new System.Exception("TunnelID constructor:remoteControlTaskID is invalid:" + remoteControlTaskID);
			}
			this.remoteControlTaskID = remoteControlTaskID;
			this.tunnelType = tunnelType;
			this.rcType = rcType;
		}
		
		public static RemoteControlType GetApplicationType(string rcType)
		{
			if (rcType == null)
			{
				throw new System.ArgumentNullException("TunnelID GetApplicationType:rcType is null");
			}
			// Names starting with RemoteDesktop or TerminalService both map to RemoteDesktop;
			// everything else maps to Other.
			if (rcType.StartsWith("RemoteDesktop") || rcType.StartsWith("TerminalService"))
			{
				return RemoteControlType.RemoteDesktop;
			}
			else
			{
				return RemoteControlType.Other;
			}
		}

		public int RemoteControlTaskID
		{
			get
			{
				return remoteControlTaskID;
			}
		}

		public RemoteControlType ApplicationType
		{
			get
			{
				return rcType;
			}
		}

		public TunnelType TunnelProtocol
		{
			get
			{
				return tunnelType;
			}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(" RemoteControlTaskID=");
			sb.Append(remoteControlTaskID);
			sb.Append(", ApplicationType=");
			sb.Append(rcType.ToString());
			sb.Append(", TunnelProtocol=");
			sb.Append(tunnelType.ToString());
			
			return sb.ToString();
		}		
	}
}
