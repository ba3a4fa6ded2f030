/*
 * Sends each DNS query over a SecureSocketClient connection with a two-byte length prefix. Replies
 * are reassembled per host:port and passed to DnsQueryClient.OnDataReceived with the prefix
 * removed. SendPacket opens the connection on first use and reopens it when the client's server
 * host or port has changed. Active is only a local flag, and SetActive resets the reassembly
 * buffers.
 */
using System;

namespace CloudStorage2
{
	internal sealed class UdpDnsTransport : SecureSocketClient, CloudStorage2.IWaitControl
	{
		private DnsQueryClient client = null;
		private CloudStorage2.IResponseEvents statusSink = null;

		private System.Collections.Hashtable buffers 	= new System.Collections.Hashtable();

		private bool					active	= false;

		public UdpDnsTransport(object owner, object syncRoot, DnsQueryClient parent) : base((object)null, syncRoot)
		{
			client = parent;
			if (owner is CloudStorage2.IResponseEvents)
			{
				statusSink = (CloudStorage2.IResponseEvents)owner;
			}

			// Transport mode 2 sets the base's connection-mode flag at construction; changing the
			// mode later creates a new transport.
			if (client.IsMacOSX() == 2)
			{
				SetConnectionModeFlag(true);
			}
		}

		public bool IsActive()

		{
			return this.active;
		}

		public void SetActive(bool value)

		{
			// Activating twice throws error 104. Each call that doesn't throw copies the client's
			// timeout and drops partly reassembled replies.
			if (IsActive() & value)
			{
				throw new CryptoException(104, "Control is already Active.");
			}
			SetTimeoutSeconds(client.GetTimeoutSeconds());
			this.active = value;
			buffers = new System.Collections.Hashtable();
		}

		public void SendPacket(byte[] packet)

		{
			if (packet == null || packet.Length == 0)

				return;

			int length = packet.Length;
			string host = client.GetRemoteHost();
			int port = client.GetRemotePort();
			// For example, a 40-byte query becomes 42 bytes starting with 0x00 0x28.
			byte[] prefix = ByteArrayHelper.ToBigEndian((long)length, 2);
			packet = ByteArrayHelper.Concat(prefix, packet);
			length += 2;

			base.SleepFor(0);
			if (IsConnected())
			{
				// Reconnects only when the host or port no longer matches the client's. The local
				// host and port from the client are set only before a first connect.
				if (!GetRemoteHost().Equals(host) || GetRemotePort() != port)
				{
					Reconnect(false);
					SetRemoteHost(host);
					SetRemotePort(port);
					Reconnect(true);
				}
			}
			else
			{
				SetLocalHost(client.GetLocalHostAddress());
				SetLocalPort(client.GetLocalPort());
				SetRemoteHost(host);
				SetRemotePort(port);
				Reconnect(true);

			}
			SendBufferSegment(packet, 0, length); //bytes with proper TCP header.
		}

		/// <summary>
		/// Connection switches run with a 60-second timeout, then the client's timeout is restored.
		/// </summary>
		private void Reconnect(bool connect)
		{
			SetTimeoutSeconds(60);
			SwitchConnection(connect);
			SetTimeoutSeconds(client.GetTimeoutSeconds());
		}

		/*
		* Reassembles length-prefixed messages and passes them to the DNS client.
		*/
		private void ReassemblePacket(byte[] data, string host, int port)
		{
			string key = host + ":" + port;
			BitWriter buffer = null;

			if (!buffers.ContainsKey(key))
			{
				buffer = new BitWriter();
				ThreadWaiter.Store(buffers, key, buffer);
			}
			else
			{
				buffer = (BitWriter)ThreadWaiter.Lookup(buffers, key);

			}
			buffer.Add(data);

			// For example, prefix bytes 0x00 0x1E mean a 30-byte message, delivered once 32 bytes
			// are buffered.
			int length = ByteArrayHelper.ReadBigEndianInt(buffer.GetBytes(), 0, 2);

			// Waits until the two-byte prefix and the whole message are buffered. The message is
			// delivered without its prefix, and only length+2 bytes are removed, so any trailing
			// bytes stay for the next message.
			if (!(buffer.GetLength() < length + 2))
			{
				client.OnDataReceived(buffer.BytesFrom(2), host, port);
				buffer.RemoveRange(0, length + 2);
				try
				{
					a(false, false);
				}
				catch (CryptoException)
				{
				}
			}
		}

		/// <summary>
		/// Each read is buffered under the remote host and port currently in effect.
		/// </summary>
		public override void FireReadEvent(byte[] data, bool endOfData)
		{
			ReassemblePacket(data, GetRemoteHost(), GetRemotePort());
		}
		public override void FireError(int code, string description)
		{
			if (statusSink != null ) statusSink.ReportError(code, description);
		}
		public override void FireSSLStatus(string message)
		{
			if (statusSink != null)
			{
				statusSink.ReportRedirect(GetRemoteHostIp(), GetRemotePort(), message);
			}
		}
		public override void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
			if (statusSink != null)
			{
				statusSink.ReportCertificate(GetRemoteHost(), GetRemotePort(), certEncoded, certSubject, certIssuer, status, accept);
			}
		}

		public void ResetBase()
		{
			base.UpdateDeadline();
		}
		public void CloseBase()
		{
			base.Interrupt();
		}
		public void ProcessBase()
		{
			base.WaitRemaining();
		}
	}
}
