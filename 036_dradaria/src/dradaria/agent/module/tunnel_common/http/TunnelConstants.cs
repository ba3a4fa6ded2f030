using dradaria.agent.module.tunnel_common.session;

namespace dradaria.agent.module.tunnel_common.http
{
	public class TunnelConstants
	{
		/// <summary>Bytes of application data a packet carries at most.</summary>
		public const int BUFSIZE = 1024;
		/// <summary>Bytes of application data an HTTP packet carries at most.</summary>
		public const int BUFSIZE_HTTP = 8192;
		/// <summary>Bytes the text header of a packet takes at most.</summary>
		public const int HEADER_SIZE = 256;

		/// <summary>Receiver states: FAILED while data comes, SUCCESS once the stream has ended.</summary>
		public const int FAILED = 0;
		public const int SUCCESS = 1;

		public const int METHOD_OPEN = TunnelData.OPEN;
		public const int METHOD_SEND = TunnelData.SEND;
		public const int METHOD_CLOSE = TunnelData.CLOSE;
		public const int METHOD_KEEPALIVE = TunnelData.KEEP_ALIVE;
		public const int METHOD_CLOSE_ALL = TunnelData.CLOSE_ALL_SESSIONS;
	}
}
