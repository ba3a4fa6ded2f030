/*
 * Frames messages with a two-byte big-endian length prefix over a connection handler and
 * reassembles replies before passing them to a DnsResolver. SecureSession sends one framed record
 * and reads the reply's length from the first two bytes that come in. It then forwards later bytes
 * to the resolver's ParseResponseAsync until that length is used up, and then calls
 * NegotiateAsync. SecureClient prefixes outgoing data the same way and connects, or reconnects, to
 * the resolver's current remote endpoint before writing. It buffers incoming bytes per host:port
 * until a whole record is present.
 */
using CloudStorage2;
using System;
using System.Collections;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed class SecureSession : ConnectionHandler
	{
		private DnsResolver resolver;

		private int lengthBytesRead;

		private int length;

		public SecureSession(object p, DnsResolver c) : base((object)null, p)
		{
			this.resolver = c;
			this.lengthBytesRead = 0;
			this.length = 0;
		}

		public async Task SendRecordAsync(byte[] d)
		{
			// Resetting the receive state here means the reply to this record is measured from its
			// own length prefix.
			this.length = 0;
			this.lengthBytesRead = 0;
			ByteBuffer3 buffer = new ByteBuffer3();
			// High byte then low byte, so a 300-byte record starts 0x01 0x2C; only the low 16 bits
			// of the length fit.
			buffer.AppendByte((byte)(d.Length >> 8 & 255));
			buffer.AppendByte((byte)(d.Length & 255));
			buffer.Write(d);
			byte[] record = buffer.ToBytes();
			await this.WriteAsync(record, 0, record.Length);
		}

		public override async Task SendReplyAsync(int p, string e)
		{
		}

		public override void FireSSLStatus(string m)
		{
		}

		public override void FireSSLServerAuthentication(byte[] o, string c, string m, string s, bool[] r)
		{
		}

		public override async Task SendDataAsync(byte[] d, bool e)
		{
			int num = 0;
			while (this.lengthBytesRead < 2 && num < d.Length)
			{
				this.lengthBytesRead++;
				// The first two bytes of a reply form its big-endian length; lengthBytesRead counts how many
				// have been read, so for bytes 0x01 0x2C length becomes 256 + 44 = 300.
				this.length = this.length | (d[num] & 255) << 8 * (2 - this.lengthBytesRead);
				num++;
			}
			// A chunk that holds only prefix bytes forwards nothing to the resolver.
			if (this.lengthBytesRead == 2 && num < d.Length)
			{
				// Removes the prefix bytes that this chunk used, so only payload reaches the
				// resolver.
				if (num > 0)
				{
					byte[] array = new byte[d.Length - num];
					NetHelpers.CopyBytes(d, num, array, 0, array.Length);
					d = array;
				}
				await this.resolver.ParseResponseAsync(d, this.GetRemoteHost(), this.GetRemotePort());
				this.length -= d.Length;
				// With a 300-byte length and chunks of 200 and 100 bytes, length reaches 0 after
				// the second chunk and negotiation runs; a CodecException from it is ignored.
				if (this.length <= 0)
				{
					try
					{
						await this.NegotiateAsync(false, false);
					}
					catch (CodecException)
					{
					}
				}
			}
		}

		public override async Task ExpectReplyAsync(int q, string t)
		{
		}

		public override void FireError(int e, string m)
		{
			this.resolver.FireError(e, m);
		}

		public override async Task DisconnectAsync2()
		{
		}
	}

	internal sealed partial class SecureClient : ConnectionHandler, IDnsResolver
	{
		private DnsResolver resolver;

		private IResponseEvents dackObj;

		/// <summary>
		/// Maps each "host:port" key to the bytes not yet parsed; SetActive replaces the table and
		/// drops them.
		/// </summary>
		private Hashtable history = new Hashtable();

		private bool receiveActive;

		public SecureClient(object p, object e, DnsResolver c) : base((object)null, e)
		{
			receiveActive = false;
			resolver = c;
			if (p is IResponseEvents)
			{
				dackObj = (IResponseEvents)p;
			}
			if (resolver.GetHandlerMode() == 2)
			{
				SetSecurityModeFlag(true);
			}
		}

		public bool IsActive()
		{
			return receiveActive;
		}

		public void SetActive(bool u)
		{
			// Activating a client that is already active throws CodecException 104; deactivating
			// is always allowed.
			if (IsActive() && u)
			{
				throw new CodecException(104, "Control is already Active.");
			}
			SetFlowControl(((ITimeoutSettings)resolver).M());
			receiveActive = u;
			history = new Hashtable();
		}

		public async Task SendAsync(byte[] d)
		{
			if (d != null && d.Length != 0)
			{
				int length = d.Length;
				string host = resolver.RemoteHost();
				int port = resolver.RemotePort();
				// The prefix adds 2 bytes, so length is raised to make the write cover prefix plus
				// payload.
				byte[] prefix = StringUtil.ToBigEndianBytes(length, 2);
				d = StringUtil.Concat(prefix, d);
				length += 2;
				await this.ProcessAsync(0);
				if (this.IsConnected2())
				{
					// An open connection to a different endpoint is closed and reopened on the
					// resolver's current host and port.
					if (this.GetRemoteHost() != host || this.GetRemotePort() != port)
					{
						await this.SetConnectionAsync(false);
						this.SetRemoteHost(host);
						this.SetRemotePort(port);
						await this.SetConnectionAsync(true);
					}
				}
				else
				{
					SetLocalHost(resolver.LocalHost());
					SetLocalPort(resolver.LocalPort());
					this.SetRemoteHost(host);
					this.SetRemotePort(port);
					await this.SetConnectionAsync(true);
				}
				await this.WriteRangeAsync2(d, 0, length);
			}
		}

		private async Task SetConnectionAsync(bool connect)
		{
			// Flow control is 60 only during the connect or disconnect step and is then restored
			// from the resolver's setting.
			SetFlowControl(60);
			await this.CloseAsync(connect);
			SetFlowControl(((ITimeoutSettings)resolver).M());
		}

		private async Task ReceiveAsync(byte[] data, string host, int port)
		{
			string key = host + ":" + port;
			ByteBuffer3 buffer = null;
			if (!history.ContainsKey(key))
			{
				buffer = new ByteBuffer3();
				NetHelpers.SyncSet(history, key, buffer);
			}
			else
			{
				buffer = (ByteBuffer3)NetHelpers.SyncGet(history, key);
			}
			buffer.Write(data);
			// The size comes from the first two buffered bytes; parsing waits until size + 2 bytes
			// are present, so 0x00 0x05 needs 7.
			int size = StringUtil.ReadBigEndianInt(buffer.ToBytes(), 0, 2);
			if (buffer.Size() >= size + 2)
			{
				await this.resolver.ParseResponseAsync(buffer.BytesFrom(2), host, port);
				// Only the completed record and its prefix are removed, and any extra bytes stay
				// buffered; each call handles at most one record.
				buffer.Remove(0, size + 2);
				try
				{
					await this.NegotiateAsync(false, false);
				}
				catch (CodecException)
				{
				}
			}
		}

		public override async Task SendDataAsync(byte[] y, bool p)
		{
			await this.ReceiveAsync(y, this.GetRemoteHost(), this.GetRemotePort());
		}

		public override void FireError(int p, string t)
		{
			if (dackObj != null)
			{
				dackObj.ReportError(p, t);
			}
		}

		public override void FireSSLStatus(string s)
		{
			if (dackObj != null)
			{
				this.dackObj.ReportRedirect(this.GetRemoteAddress(), GetRemotePort(), s);
			}
		}

		public override void FireSSLServerAuthentication(byte[] d, string c, string m, string n, bool[] o)
		{
			if (dackObj != null)
			{
				this.dackObj.ReportCertificate(this.GetRemoteHost(), GetRemotePort(), d, c, m, n, o);
			}
		}

		public void ResetSession()
		{
			this.ClearOwner();
		}

		public async Task CloseAsync()
		{
			await this.CloseInternalAsync();
		}

		public async Task ClearAsync()
		{
			await this.ClearInternalAsync();
		}

		private Task CloseInternalAsync()
		{
			return base.LT();
		}

		private Task ClearInternalAsync()
		{
			return base.WaitForTimeoutAsync();
		}
	}
}
