using System.Collections;

namespace dradaria.agent.module.tunnel_common.udp
{
	/// <summary>
	/// The UDP sockets of a tunnel's target; the first is the one data goes through.
	/// </summary>
	public class UDPSocket
	{
		private readonly ArrayList dataSockets = ArrayList.Synchronized(new ArrayList());

		public void addUDPDataSocket(SupportClass.UdpClientSupport socket)
		{
			dataSockets.Add(socket);
		}

		public SupportClass.UdpClientSupport DataSocket
		{
			get { return dataSockets.Count == 0 ? null : (SupportClass.UdpClientSupport) dataSockets[0]; }
		}

		public void close()
		{
			foreach (SupportClass.UdpClientSupport socket in dataSockets.ToArray())
			{
				socket.Close();
			}
			dataSockets.Clear();
		}
	}
}
