using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class HttpSession {
    public override async System.Threading.Tasks.Task WriteAsync(int connectionId, byte[] bytes)
    {
        await base.WriteAsync(connectionId, bytes);
    }

  }
}
