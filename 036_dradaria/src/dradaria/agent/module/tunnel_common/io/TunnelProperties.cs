namespace dradaria.agent.module.tunnel_common.io
{
	/// <summary>
	/// The settings of one tunnel: the server's URL, the uuids of its two ends, the application it
	/// reaches on this side (host and port) and the kind of remote control ("RemoteDesktop", "Web" ...).
	/// </summary>
	public class TunnelProperties
	{
		private string targetUUID;
		private string clientUUID;

		public string ServerURLSecure { get; set; }
		public string TargetHost { get; set; }
		public int TargetPort { get; set; }
		public string RemoteControlType { get; set; } = "RemoteDesktop";

		public string getTARGET_UUID() { return targetUUID; }
		public void setTARGET_UUID(string uuid) { targetUUID = uuid; }
		public string getCLIENT_UUID() { return clientUUID; }
		public void setCLIENT_UUID(string uuid) { clientUUID = uuid; }
	}
}
