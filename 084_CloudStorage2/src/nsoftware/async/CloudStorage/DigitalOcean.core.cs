using System;
using System.Threading;

namespace nsoftware.async.CloudStorage {
  public partial class DigitalOcean {
    private bool disposed;
    private SynchronizationContext invoker;
    private object syncObj = new object();
    private readonly SemaphoreSlim AbortMultipartUploadGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AddMetadataGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AddQueryParamGuard = new SemaphoreSlim(1, 1);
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
    private readonly SemaphoreSlim InterruptGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListBucketsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListMultipartUploadsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListObjectsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListPartsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListVersionsGuard = new SemaphoreSlim(1, 1);
    private EventHandler<DigitalOceanErrorEventArgs> errorEvent;
    private EventHandler<DigitalOceanPartListEventArgs> partListEvent;
    private EventHandler<DigitalOceanPrefixListEventArgs> prefixListEvent;
    private EventHandler<DigitalOceanProgressEventArgs> progressEvent;
    private EventHandler<DigitalOceanSSLServerAuthenticationEventArgs> sslServerAuthenticationEvent;
    private EventHandler<DigitalOceanSSLStatusEventArgs> sslStatusEvent;
    private EventHandler<DigitalOceanStartTransferEventArgs> startTransferEvent;
    private EventHandler<DigitalOceanTransferEventArgs> transferEvent;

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
