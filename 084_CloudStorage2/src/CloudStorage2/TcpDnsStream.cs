/*
 * Frames DNS messages for TCP with a two-byte big-endian length, and strips that length from the
 * reply stream before handing data to the client. remaining and headerBytesRead carry the frame
 * state across read events, and each send resets them.
 */
namespace CloudStorage2
{
	internal sealed class TcpDnsStream : SecureSocketClient
	{
		private DnsQueryClient client;
		private int remaining;
		private int headerBytesRead;
		public TcpDnsStream(object syncRoot, DnsQueryClient parent) : base((object)null, syncRoot)
		{
			client = parent;
			remaining = 0;
			this.headerBytesRead = 0;
		}

		public void SendMessage(byte[] message)
		{

			remaining = 0;
			headerBytesRead = 0;
			BitWriter packet = new BitWriter();
			// For example, a 300-byte message gets the prefix bytes 0x01 0x2C.
			packet.AddByte((byte)((message.Length >> 8) & 255));
			packet.AddByte((byte)((message.Length+0) & 255));
			packet.Add(message);
			SendBuffer(packet.GetBytes());
		}

		public override void FireConnectedEvent(int code, string description)
		{
		}

		public override void FireSSLStatus(string message)
		{
		}

		public override void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
		}

		/*
		   Reassembles packets under TCP allowed size.
		   */
		public override void FireReadEvent(byte[] data, bool endOfData)
		{
			int index = 0;

			while (headerBytesRead < 2 && index < data.Length)
			{
				headerBytesRead++;
				// Multiplication binds tighter than the shift, so the first byte is shifted by 8
				// and the second by 0.
				remaining += (int)(((int)(data[index] & 0xFF)) << 8 * (2 - headerBytesRead));
				index++;
			}

			// Chunks holding only prefix bytes deliver nothing. Later chunks go straight to the
			// client, and the call below is made once remaining drops to zero or below.
			if (headerBytesRead == 2 && index < data.Length)
			{
				if (index > 0)
				{
					byte[] body = new byte[data.Length - index];
					ThreadWaiter.CopyArray(data, index, body, 0, body.Length);
					data = body;
				}

				client.OnDataReceived(data, GetRemoteHost(), GetRemotePort());
				remaining -= data.Length;

				if (!(remaining > 0))
				{
					try
					{
						a(false, false);
					} 
					catch (CryptoException)
					{
					}
				}
			}
		}

		public override void FireDisconnectEvent(int code, string description)
		{
		}

		public override void FireError(int code, string description) 
		{
			client.FireError(code, description);
		}

		public override void OnReadyEvent()
		{
		}
	}
}
