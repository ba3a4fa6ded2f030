using System;
using System.Threading;

namespace nsoftware.async.CloudStorage {
  public partial class BackblazeB2 {
    private bool disposed;
    private SynchronizationContext invoker;
    private object syncObj = new object();
    private EventHandler<BackblazeB2ErrorEventArgs> errorHandler;
    private EventHandler<BackblazeB2MetadataListEventArgs> metadataListHandler;
    private EventHandler<BackblazeB2PartListEventArgs> partListHandler;
    private EventHandler<BackblazeB2ProgressEventArgs> progressHandler;
    private EventHandler<BackblazeB2SSLServerAuthenticationEventArgs> sslServerAuthenticationHandler;
    private EventHandler<BackblazeB2SSLStatusEventArgs> sslStatusHandler;
    private EventHandler<BackblazeB2StartTransferEventArgs> startTransferHandler;
    private EventHandler<BackblazeB2TransferEventArgs> transferHandler;
    private readonly SemaphoreSlim ConfigGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateAppKeyGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateBucketGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteAppKeyGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteBucketGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteFileGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteFileVersionGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DownloadFileByIdGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DownloadFileGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetBucketInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetDownloadAuthTokenGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetFileInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim HideFileGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim InterruptGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListAppKeysGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListBucketsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListFileVersionsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListFilesGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListMultipartUploadsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListPartsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ResetGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SendCustomRequestGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetDownloadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetUploadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim StartMultipartUploadGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateBucketGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UploadFileGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UploadPartGuard = new SemaphoreSlim(1, 1);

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
