using System;
using System.Collections.Generic;
using dradaria.agent.module.tunnel_common.interfaces;

namespace dradaria.agent.module.tunnel_common
{
	/// <summary>
	/// The tunnels that carry remote-control connections now. A tunnel is registered when it is
	/// connected and unregistered when it ends; LastTunnelDisconnect is raised when the last one ends.
	/// </summary>
	public sealed class TunnelManager
	{
		public class LastTunnelDisconnectArgs : EventArgs
		{
			public LastTunnelDisconnectArgs(ITunnel tunnel)
			{
				Tunnel = tunnel;
			}

			/// <summary>The tunnel that ended last.</summary>
			public ITunnel Tunnel { get; private set; }
		}

		public delegate void LastTunnelDisconnectHandler(object sender, LastTunnelDisconnectArgs args);

		public event LastTunnelDisconnectHandler LastTunnelDisconnect;

		private static readonly TunnelManager instance = new TunnelManager();

		private readonly List<ITunnel> tunnels = new List<ITunnel>();

		private TunnelManager()
		{
		}

		public static TunnelManager Instance
		{
			get { return instance; }
		}

		public void Register(ITunnel tunnel)
		{
			lock (tunnels)
			{
				if (!tunnels.Contains(tunnel))
				{
					tunnels.Add(tunnel);
				}
			}
		}

		public void UnRegister(ITunnel tunnel)
		{
			bool last;
			lock (tunnels)
			{
				last = tunnels.Remove(tunnel) && tunnels.Count == 0;
			}
			LastTunnelDisconnectHandler handler = LastTunnelDisconnect;
			if (last && handler != null)
			{
				handler(this, new LastTunnelDisconnectArgs(tunnel));
			}
		}

		public bool ConnectionsInProgress
		{
			get
			{
				lock (tunnels)
				{
					return tunnels.Count > 0;
				}
			}
		}
	}
}
