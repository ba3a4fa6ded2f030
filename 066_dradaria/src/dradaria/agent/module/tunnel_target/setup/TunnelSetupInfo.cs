namespace dradaria.agent.module.tunnel_target.setup
{
	/// <summary>
	/// Which tunnels one side can use. HTTPS starts as available, SSH and UDP as not.
	/// </summary>
	public class ActiveTunnels
	{
		private bool ssh;
		private bool udp;
		private bool https = true;

		public bool setSSHavailability { set { ssh = value; } }
		public bool setUDPavailability { set { udp = value; } }
		public bool setHTTPSavailability { set { https = value; } }

		public bool isSSHAvailable { get { return ssh; } }
		public bool isUDPAvailable { get { return udp; } }
		public bool isHTTPSAvailable { get { return https; } }
	}

	/// <summary>The uuids of the two ends of an HTTPS tunnel, as the UI names them.</summary>
	public class HttpInfo
	{
		public HttpInfo(string clientUUID, string targetUUID)
		{
			ClientUUID = clientUUID;
			TargetUUID = targetUUID;
		}

		public string ClientUUID { get; private set; }
		public string TargetUUID { get; private set; }
	}

	/// <summary>
	/// The UDP end points ("address:port") of the other side, as seen from outside its network and
	/// inside it, and the key that the packets are encrypted with.
	/// </summary>
	public class UDPExchangeInfo
	{
		public UDPExchangeInfo(string publicEndPoint, string privateEndPoint, string encryptionKey)
		{
			PublicEndPoint = publicEndPoint;
			PrivateEndPoint = privateEndPoint;
			EncryptionKey = encryptionKey;
		}

		public string PublicEndPoint { get; private set; }
		public string PrivateEndPoint { get; private set; }
		public string EncryptionKey { get; private set; }
	}
}
