/*
 * Sends a DNS query as one HTTPS request to the client's DNS over HTTPS URL and feeds the response
 * body straight back into the client's OnDataReceived, so the reply is handled before SendPacket
 * returns. The client's method setting chooses the request form. SetActive only tracks a flag and
 * resets the per-host buffers.
 */
namespace CloudStorage2
{
	internal sealed class DohTransport : HttpClientImpl, CloudStorage2.IWaitControl 
	{
		private DnsQueryClient   client = null;
		private IResponseEvents   statusSink = null;

		/// <summary>
		/// Per host:port response buffers; SetActive replaces the whole table.
		/// </summary>
		private System.Collections.Hashtable buffers		  = new System.Collections.Hashtable();
		
		private bool active = false;

		/// <summary>
		/// The base gets no owner; error and SSL events are forwarded to the sink here instead.
		/// </summary>
		public DohTransport (object owner, object syncRoot, DnsQueryClient parent):base (null, syncRoot)
		{
			SetConnectionModeFlag (true);
			client = parent;
			if (owner is IResponseEvents)
			{
				statusSink = (IResponseEvents) owner;
			}
		}

		public bool IsActive()
		{
			return active;
		}

		public void SetActive (bool value)
		{
			// Activating twice throws error 104, while deactivating never does; otherwise the
			// client's current timeout is copied in.
			if (IsActive() & value)
			{
				throw new CryptoException(104, "Control is already Active.");
			}

			SetTimeoutSeconds(client.GetTimeoutSeconds());

			active = value;

			buffers = new System.Collections.Hashtable();
		}

		public void SendPacket (byte[] packet)
		{
			// Empty packets are ignored and nothing is delivered.
			if (packet == null || packet.Length == 0) return;
			int length = packet.Length;
			// Method 0 sends the wire message as the request body, with dns-message content and
			// accept types.
			if(client.GetSocket() == 0)
			{
				SetUrl(client.GetDohUrl());
				this.SetPostDataRange(packet, 0, length);
				SetContentType("application/dns-message");
				SetAccept("application/dns-message");
				ExecuteAction(2);
			}
			else if(client.GetSocket() == 1)
			{
				// adds dns=<base64Url encoded query>
				SetUrl(ByteArrayHelper.TrimEnd(client.GetDohUrl() + "?dns=" + ByteArrayHelper.ToBase64Url(packet), new char[] {'='}));
				// The TrimEnd above strips base64 padding from the end of the URL, so the dns
				// value is unpadded.
				SetAccept("application/dns-message");
				ExecuteAction(1);
			}
			else if(client.GetSocket() == 2)
			{
				// Method 2 asks for JSON, with the client's name and numeric query type in the
				// URL; the client parses the reply in its JSON branch.
				string url = (client.GetDohUrl() + "?name=" + client.IsMonoRuntime() + "&ct=application/dns-json&do=false&cd=1&type=" + client.GetQueryType()).ToString();
				SetUrl(url);
				ExecuteAction(1);
			}
			Deliver(this.GetResponseBytes(), GetRemoteHost(), GetRemotePort());
		}

		/// <summary>
		/// Appends the body to the host:port buffer, hands the whole buffer to the client, then
		/// empties it so the next response starts clean.
		/// </summary>
		private void Deliver(byte[] data, string host, int port)
		{
			string key 	= host + ":" + port.ToString();
			BitWriter	   buffer	= null;

			if (!buffers.ContainsKey(key))
			{
				buffer = new BitWriter();
				ThreadWaiter.Store(buffers, key, buffer);
			}
			else
			{
				buffer = (BitWriter) ThreadWaiter.Lookup(buffers, key);
			}
			buffer.Add(data);
			client.OnDataReceived(buffer.GetBytes(), host, port);
			try
			{
				a(false, false);
			}
			catch (CryptoException)
			{
			}
			buffer.Empty();
		}

		public override void FireError(int code, string description)
		{
			if (statusSink != null) statusSink.ReportError(code, description);
		}
		/// <summary>
		/// TLS status messages go to the sink's ReportRedirect with this request's host and port.
		/// </summary>
		public override void FireSSLStatus(string message)
		{
			if (statusSink != null )
			{
				statusSink.ReportRedirect(GetRemoteHost(), GetRemotePort(), message);
			}
		}
		public override void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
			if (statusSink != null )
			{
				statusSink.ReportCertificate(GetRemoteHost(), GetRemotePort(), certEncoded, certSubject, certIssuer, status, accept);
			}
		}


		/// <summary>
		/// These three methods map the client's wait-control calls onto the HTTP base's deadline,
		/// interrupt and wait methods.
		/// </summary>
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
