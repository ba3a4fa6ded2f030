using System;
using System.Collections;
using System.IO;
using System.Net;
using dradaria.agent.module.tunnel_common.session;

namespace dradaria.agent.module.tunnel_common.http
{
	/// <summary>
	/// One exchange with the tunnel server: a POST of one packet (its bytes as the body, the sender's
	/// role in the header Tunnel-Sender) answered by the packets the server holds for the sender.
	/// </summary>
	public class HttpServerConnection
	{
		public const string SENDER_HEADER = "Tunnel-Sender";
		public const int TIMEOUT = 30000;

		private HttpWebRequest request;
		private HttpResponseWrapper httpResponse;

		public string ServerURL { get; set; }

		public HttpResponseWrapper HttpResponse
		{
			get { return httpResponse; }
		}

		/// <summary>
		/// Prepares the request; without useProxy it goes to the server directly.
		/// </summary>
		public void connectToServer(bool useProxy)
		{
			request = (HttpWebRequest) WebRequest.Create(ServerURL);
			request.Method = "POST";
			request.ContentType = "application/octet-stream";
			request.Timeout = TIMEOUT;
			request.ReadWriteTimeout = TIMEOUT;
			if (!useProxy)
			{
				request.Proxy = null;
			}
		}

		public void sendRequest(TunnelData tunnelData, string sender)
		{
			byte[] body = SupportClass.ToByteArray(tunnelData.toByteArray());
			request.Headers[SENDER_HEADER] = sender;
			request.ContentLength = body.Length;
			using (Stream stream = request.GetRequestStream())
			{
				stream.Write(body, 0, body.Length);
			}
			using (HttpWebResponse response = (HttpWebResponse) request.GetResponse())
			using (MemoryStream content = new MemoryStream())
			{
				response.GetResponseStream().CopyTo(content);
				httpResponse = new HttpResponseWrapper(response.StatusCode, HttpResponseWrapper.parse(content.ToArray()));
			}
		}

		public void disconnectFromServer()
		{
			if (request != null)
			{
				request.Abort();
				request = null;
			}
		}
	}

	/// <summary>
	/// The server's answer: its status and the packets it carried, each written as a 4-byte big-endian
	/// length and the packet's bytes.
	/// </summary>
	public class HttpResponseWrapper
	{
		public HttpResponseWrapper(HttpStatusCode statusCode, ArrayList tunnelDataList)
		{
			StatusCode = statusCode;
			TunnelDataList = tunnelDataList;
		}

		public HttpStatusCode StatusCode { get; private set; }

		public ArrayList TunnelDataList { get; private set; }

		public static ArrayList parse(byte[] content)
		{
			ArrayList list = new ArrayList();
			int position = 0;
			while (position + 4 <= content.Length)
			{
				int length = content[position] << 24 | content[position + 1] << 16 | content[position + 2] << 8 | content[position + 3];
				position += 4;
				if (length < 0 || position + length > content.Length)
				{
					throw new Exception("Invalid tunnel response: packet of " + length + " bytes at " + position);
				}
				sbyte[] packet = new sbyte[length];
				Buffer.BlockCopy(content, position, packet, 0, length);
				list.Add(new TunnelData(packet));
				position += length;
			}
			return list;
		}
	}
}
