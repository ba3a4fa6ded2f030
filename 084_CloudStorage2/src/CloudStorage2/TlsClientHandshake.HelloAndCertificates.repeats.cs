using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class TlsClientHandshake {

  private async Task ProcessServerKeyAsync(PacketBuffer buffer, int length)
  {
   RaiseSslStatus("ServerKeyExchange message received");
   if (connectionState != 1)
   {
    await LoadCertificateAsync("ServerKeyExchange");
   }
   // The suite's key exchange kind picks how the rest of this message is read.
   int keyExchangeType = pendingState.ClientKeyState.Suite.GetKeyExchangeKind();
   switch (keyExchangeType)
   {
    case 1:
    case 2:
     await ReadApplicationDataAsync(buffer, length);
     break;
    case 11:
    case 12:
    case 15:
     await SendChangeCipherSpecAsync(buffer, length);
     break;
    case 13:
    case 14:
     await LoadCertificateAsync("ServerKeyExchange");
     break;
    default:
     await ReadAlertAsync(buffer, length);
     break;
   }
  }

  }
}
