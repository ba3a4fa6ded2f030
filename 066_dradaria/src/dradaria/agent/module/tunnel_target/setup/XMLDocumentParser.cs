using System.Xml;
using dradaria.agent.module.tunnel_common.util;

namespace dradaria.agent.module.tunnel_target.setup
{
	/// <summary>
	/// The tunnel setup message exchanged with the UI:
	/// &lt;TunnelSetup&gt;&lt;ActiveTunnels SSH="true" HTTPS="true"/&gt;&lt;HttpInfo ClientUUID=".." TargetUUID=".."/&gt;
	/// &lt;UDPInfo PublicEndPoint="address:port" PrivateEndPoint="address:port" EncryptionKey=".."/&gt;&lt;/TunnelSetup&gt;;
	/// each element is optional.
	/// </summary>
	public class XMLDocumentParser : ITunnelXMLParser
	{
		private readonly TunnelLogger logger;
		private readonly XmlDocument document = new XmlDocument();
		private HttpInfo httpInfo;
		private ActiveTunnels activeTunnels;
		private UDPExchangeInfo udpExchangeInfo;

		public XMLDocumentParser(TunnelLogger IN_logger)
		{
			logger = IN_logger;
			document.AppendChild(document.CreateElement("TunnelSetup"));
		}

		public string Message
		{
			get { return document.DocumentElement.OuterXml; }
		}

		public HttpInfo HttpInfo { get { return httpInfo; } }
		public ActiveTunnels ActiveTunnelsOnTheUISide { get { return activeTunnels; } }
		public UDPExchangeInfo UDPExchangeInfo { get { return udpExchangeInfo; } }

		public void parseMessage(string message)
		{
			XmlDocument received = new XmlDocument();
			received.XmlResolver = null;
			received.LoadXml(message);
			XmlElement tunnels = (XmlElement) received.DocumentElement.SelectSingleNode("ActiveTunnels");
			if (tunnels != null)
			{
				activeTunnels = new ActiveTunnels();
				activeTunnels.setSSHavailability = tunnels.GetAttribute("SSH") == "true";
				activeTunnels.setHTTPSavailability = tunnels.GetAttribute("HTTPS") == "true";
			}
			XmlElement http = (XmlElement) received.DocumentElement.SelectSingleNode("HttpInfo");
			if (http != null)
			{
				httpInfo = new HttpInfo(http.GetAttribute("ClientUUID"), http.GetAttribute("TargetUUID"));
			}
			XmlElement udp = (XmlElement) received.DocumentElement.SelectSingleNode("UDPInfo");
			if (udp != null)
			{
				udpExchangeInfo = new UDPExchangeInfo(udp.GetAttribute("PublicEndPoint"), udp.GetAttribute("PrivateEndPoint"), udp.GetAttribute("EncryptionKey"));
			}
			if (logger.IsDebugEnabled)
			{
				logger.Debug("Parsed tunnel setup message: " + message);
			}
		}

		public void addActiveTunnelsStatus(bool SSHstatus, bool HTTPSstatus)
		{
			Add("ActiveTunnels", "SSH", SSHstatus ? "true" : "false", "HTTPS", HTTPSstatus ? "true" : "false");
		}

		public void addUDPInfo(string publicEndPoint, string privateEndPoint, string encryptionKey)
		{
			Add("UDPInfo", "PublicEndPoint", publicEndPoint, "PrivateEndPoint", privateEndPoint, "EncryptionKey", encryptionKey);
		}

		public void addHttpInfo(string clientUUID, string targetUUID)
		{
			Add("HttpInfo", "ClientUUID", clientUUID, "TargetUUID", targetUUID);
		}

		private void Add(string name, params string[] attributes)
		{
			XmlElement element = document.CreateElement(name);
			for (int i = 0; i < attributes.Length; i += 2)
			{
				element.SetAttribute(attributes[i], attributes[i + 1]);
			}
			document.DocumentElement.AppendChild(element);
		}
	}
}
