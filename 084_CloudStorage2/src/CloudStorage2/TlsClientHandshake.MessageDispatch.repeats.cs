using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class TlsClientHandshake {

		private async Task ProcessHelloAsync(PacketBuffer reader, int length)
		{
			RaiseSslStatus("HelloRequest message received; server wants to renegotiate connection");
			// The request is only acted on in connection state 10; in any other state it is
			// reported and otherwise ignored.
			if (connectionState == 10)
			{
				if (!GetUseExtendedMaster())
				{
					RaiseSslStatus("Renegotiate is disabled. Send NO_RENEGOTIATION alert message.");
					await ReadPskBindersAsync(1, 100);
				}
				else
				{
					await SendServerFinishedAsync();
				}
			}
		}

  }
}
