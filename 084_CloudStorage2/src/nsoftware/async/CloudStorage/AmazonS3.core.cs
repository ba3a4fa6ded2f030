using System;
using System.Threading;

namespace nsoftware.async.CloudStorage {
  public partial class AmazonS3 {
    private bool disposed;
    private SynchronizationContext invoker;
    private object syncObj = new object();
    private EventHandler<AmazonS3ErrorEventArgs> errorHandler;
    private EventHandler<AmazonS3PartListEventArgs> partListHandler;
    private EventHandler<AmazonS3PrefixListEventArgs> prefixListHandler;
    private EventHandler<AmazonS3ProgressEventArgs> progressHandler;
    private EventHandler<AmazonS3SSLServerAuthenticationEventArgs> sslServerAuthenticationHandler;
    private EventHandler<AmazonS3SSLStatusEventArgs> sslStatusHandler;
    private EventHandler<AmazonS3StartTransferEventArgs> startTransferHandler;
    private EventHandler<AmazonS3TransferEventArgs> transferHandler;
    private readonly SemaphoreSlim AbortMultipartUploadGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AddMetadataGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AddQueryParamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AppendObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim BucketExistsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CheckVersioningEnabledGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CompleteMultipartUploadGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ConfigGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CopyObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CopyPartGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateBucketGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteBucketGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DisableVersioningGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DoEventsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim EnableVersioningGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetBucketLocationGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetLinkGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetObjectGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetObjectInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetTorrentGuard = new SemaphoreSlim(1, 1);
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
