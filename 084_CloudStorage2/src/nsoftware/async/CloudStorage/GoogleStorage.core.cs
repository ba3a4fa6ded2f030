using System;
using System.Threading;

namespace nsoftware.async.CloudStorage {
  public partial class GoogleStorage {
    private bool disposed;
    private SynchronizationContext invoker;
    private object syncObj = new object();
    private EventHandler<GoogleStorageErrorEventArgs> errorHandler;
    private EventHandler<GoogleStoragePartListEventArgs> partListHandler;
    private EventHandler<GoogleStoragePrefixListEventArgs> prefixListHandler;
    private EventHandler<GoogleStorageProgressEventArgs> progressHandler;
    private EventHandler<GoogleStorageSSLServerAuthenticationEventArgs> sslServerAuthenticationHandler;
    private EventHandler<GoogleStorageSSLStatusEventArgs> sslStatusHandler;
    private EventHandler<GoogleStorageStartTransferEventArgs> startTransferHandler;
    private EventHandler<GoogleStorageTransferEventArgs> transferHandler;
    private readonly SemaphoreSlim CheckVersioningEnabledGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CompleteMultipartUploadGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ComposeObjectsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ConfigGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CopyObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateBucketGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteBucketGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DisableVersioningGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DoEventsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim EnableVersioningGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetBucketLocationGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetObjectInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim InterruptGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListBucketsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListMultipartUploadsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListObjectsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListPartsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListVersionsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ResetGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ResetHeadersGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SendCustomRequestGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetDownloadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetUploadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim StartMultipartUploadGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateBucketACLGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateObjectACLGuard = new SemaphoreSlim(1, 1);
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
