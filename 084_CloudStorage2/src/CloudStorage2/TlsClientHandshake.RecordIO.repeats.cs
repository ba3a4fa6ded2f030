using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class TlsClientHandshake {

    public async Task RaiseError(int description, string message)
    {
      // An alert is sent before the exception is thrown, so the peer is told the reason.
      await this.ReadPskBindersAsync(2, description);
      throw new CloudStorage2.CodecException(message);
    }

  }
}
