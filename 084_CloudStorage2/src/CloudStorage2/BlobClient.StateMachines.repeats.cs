using System;
using System.Runtime.CompilerServices;

namespace CloudStorage2 {
  partial class BlobClient {
    // The decompiler's state machine of the container public-access read; its method is built as
    // ordinary async code in BlobClient.ListsAndInfo.cs (GetContainerACLAsync).
    [CompilerGenerated]
    private sealed partial class GetBlobSizeStateMachine : IAsyncStateMachine
    {
      public int State;
      public AsyncTaskMethodBuilder<int> Builder;
      public BlobClient Owner;
      private TextBuilder3 Request;
      private TaskAwaiter Awaiter;
    }
  }
}
