/*
 * Listens for the browser's redirect for the OAuth client and buffers incoming bytes until a GET
 * request target is complete. It then hands the target to SendFormAsync. The accepting flag gates
 * all incoming data. Starting first shuts down any earlier listening, then resets the counters,
 * starts the server and negotiates.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CloudStorage2 {
	internal sealed class EmbeddedWebServer : SocketServer {
		private AsyncOAuthClient client = null;
		private bool accepting = false;
		private TextBuilder3 buffer = new TextBuilder3();

		public EmbeddedWebServer(AsyncOAuthClient owner, object context) : base(owner, context) {
			client = owner;
			SetEncrypted(true);
			SetTimeout(65536);
		}

		public void SetAccepting(bool value) {
			accepting = value;
		}
		public bool GetCertPolicy() {
			return accepting;
		}
		public void ChangeAccepting(bool value) { SetAccepting(value); }
		public bool IsAccepting() { return GetCertPolicy(); }
		public Task ListenAsync(string address, int port) { return StartAsync(address, port); }

		public async Task StartAsync(string Address, int Port) {
			await GetMaxConnections();
			ResetCounters();
			if (!StringUtil.IsNullOrEmpty(Address)) SetLocalHost(Address);
			SetAllowSecure(true);
			await StartAsync(true);
			await NegotiateAsync(true);
		}

		/// <summary>
		/// Turns off accepting, stops negotiation, then closes and processes in steps of 20 until
		/// the server is idle, and only then stops the server.
		/// </summary>
		public async Task GetMaxConnections() {
			accepting = false;
			await NegotiateAsync(false);
			await NegotiateAsync(false, false);
			while (!IsIdle()) {
				await client.CloseAsync2();
				await ProcessAsync(20);
			}
			await StartAsync(false);
		}

		protected internal async override Task SendRawAsync(string path, byte[] data, bool expectsGet) {
			// While not accepting, and for empty chunks, data is dropped without being buffered.
			if (accepting && data.Length != 0) {
				buffer.Append(data);
				if (expectsGet) {
					if (buffer.StartsWith("GET ")) {
						// Waits for more data until a space follows the target at or after index
						// 5. Slicing from 4 to that first space leaves only the request target.
						if (buffer.GetLength() > 5 && buffer.IndexOf(" ", 5) >= 0) {
							// "GET /?code=ab HTTP/1.1" yields the target "/?code=ab".
							buffer.Slice(4, buffer.IndexOf(" ", 5));
							await client.SendFormAsync(path, buffer.GetString());
						} else {
							return;
						}
					}
					// Reached after a dispatched GET or for data that does not start with "GET ";
					// either way the buffer starts over.
					buffer.Clear();
				}
			}
		}

		/// <summary>
		/// Every connection attempt is let through, with no slot limit or host check.
		/// </summary>
		protected internal override bool HasConnectionSlot() {
			return true;
		}

		protected internal override void OnConnectionCheck(string host, int port, bool[] accept) {
			accept[0] = true;
		}
	}
}
