using System;
using System.Threading;

namespace nsoftware.async.CloudStorage {
  public partial class AzureBlob {
    private bool disposed;
    private SynchronizationContext invoker;
    private object syncObj = new object();
    private EventHandler<AzureBlobErrorEventArgs> errorHandler;
    private EventHandler<AzureBlobMetadataListEventArgs> metadataListHandler;
    private EventHandler<AzureBlobPrefixListEventArgs> prefixListHandler;
    private EventHandler<AzureBlobProgressEventArgs> progressHandler;
    private EventHandler<AzureBlobSSLServerAuthenticationEventArgs> sslServerAuthHandler;
    private EventHandler<AzureBlobSSLStatusEventArgs> sslStatusHandler;
    private EventHandler<AzureBlobStartTransferEventArgs> startTransferHandler;
    private EventHandler<AzureBlobTransferEventArgs> transferHandler;
    private readonly SemaphoreSlim AbortCopyGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AddBlockGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AddMetadataGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AddQueryParamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AppendBlockGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AuthorizeGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CalcAuthorizationGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ClearPagesGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ConfigGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CopyBlobGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateBlobGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateContainerGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateSnapshotGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteBlobGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteContainerGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetBlobGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetBlobInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetContainerACLGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetContainerInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetLinkGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetUserDelegationKeyGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim InterruptGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim LeaseGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListBlobsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListBlocksGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListContainersGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListPageRangesGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim PutBlockGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim PutBlockListGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim PutPagesGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ResetGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SendCustomRequestGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetContainerACLGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetDownloadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetUploadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UndeleteBlobGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UndeleteContainerGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateBlobInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateMetadataGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdatePageBlobGuard = new SemaphoreSlim(1, 1);

    /// <summary>An engine error that a cancelled token caused is thrown as the cancellation itself.</summary>
    private void CheckCancelException(CloudStorage2.CodecException ex) {
      if (ex.InnerException is OperationCanceledException) throw ex.InnerException;
    }

    protected override void Dispose(bool disposing) {
      disposed = true;
      base.Dispose(disposing);
    }
  }
}
