using System;
using System.Threading;

namespace nsoftware.async.CloudStorage {
  public partial class Wasabi {
    private bool disposed;
    private SynchronizationContext invoker;
    private object syncObj = new object();
    private EventHandler<WasabiErrorEventArgs> errorHandler;
    private EventHandler<WasabiObjectListEventArgs> objectListHandler;
    private EventHandler<WasabiPartListEventArgs> partListHandler;
    private EventHandler<WasabiPrefixListEventArgs> prefixListHandler;
    private EventHandler<WasabiProgressEventArgs> progressHandler;
    private EventHandler<WasabiSSLServerAuthenticationEventArgs> sslServerAuthHandler;
    private EventHandler<WasabiSSLStatusEventArgs> sslStatusHandler;
    private EventHandler<WasabiStartTransferEventArgs> startTransferHandler;
    private EventHandler<WasabiTransferEventArgs> transferHandler;
    private readonly SemaphoreSlim DeleteObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DisableVersioningGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DoEventsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim EnableVersioningGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetBucketLocationGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetComplianceGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetLinkGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetObjectInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim InterruptGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListBucketsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListMultipartUploadsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListObjectsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListPartsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListVersionsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim RenameBucketGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim RenameFolderGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim RenameObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ResetGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ResetHeadersGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SendCustomRequestGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetDownloadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetUploadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim StartMultipartUploadGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateBucketACLGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateComplianceGuard = new SemaphoreSlim(1, 1);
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
