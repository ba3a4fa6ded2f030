using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  [LicenseProvider(typeof(AmazonS3ExtraValues))]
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

    private PartTransferHandler obj;
    private string rtk;
    private bool rtk_pass;
    private License lob;

    public AmazonS3() : this(null, null) {
    }

    public AmazonS3(string runtimeLicense) : this(null, runtimeLicense) {
    }

    public AmazonS3(IContainer container) : this(container, null) {
    }

    /// <summary>
    /// Every other constructor ends here. The component joins the container before the engine
    /// exists, so Dispose is reached even if the engine cannot be set up.
    /// </summary>
    public AmazonS3(IContainer container, string runtimeLicense) {
      if (container != null) container.Add(this);
      obj = new PartTransferHandler(this, syncObj);
      // A key passed to the constructor is checked at once; otherwise on the first call through RTKCheck.
      if (runtimeLicense != null) {
        rtk = runtimeLicense;
        RTKCheck();
      }
      else if (httpCtx != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        lock (typeof(LicenseManager)) {
          LicenseContext oldContext = LicenseManager.CurrentContext;
          try {
            LicenseManager.CurrentContext = new RuntimeLicenseContext();
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof(AmazonS3), this);
          }
          catch (Exception) { }
          finally {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = oldContext;
          }
        }
      }
      else {
        lob = LicenseManager.Validate(typeof(AmazonS3), this);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    [Browsable(false)]
    [Category("AmazonS3")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      get {
        if (rtk != null && rtk.Length > 0) return rtk;
        try {
          int result = 0;
          rtk = LicenseHelper.F(16, typeof(AmazonS3), ref result);
        }
        catch (Exception) {
        }
        return rtk != null ? rtk : "";
      }
      // "-" clears the key; null or empty values leave it as it is.
      set {
        if (value != null && value.Length > 0) rtk = value;
        if (value == "-") rtk = null;
      }
    }

    /// <summary>Checks the runtime key once; a call that throws is checked again on the next call.</summary>
    private void RTKCheck() {
      if (!rtk_pass) {
        LicenseHelper2.ValidateRuntimeKey(16, typeof(AmazonS3), rtk);
        rtk_pass = true;
      }
    }

    private sealed partial class UploadPartStateMachine {
      public int State;
      public System.Runtime.CompilerServices.AsyncTaskMethodBuilder Builder;
      public string objectName;
      public int partNumber;
      public string uploadId;
      public CancellationToken cancellationToken;
      public AmazonS3 Owner;
      private bool guardHeld;
      private CodecException exception;
      private System.Runtime.CompilerServices.TaskAwaiter awaiter;
    }

    /// <summary>An engine error that a cancelled token caused is thrown as the cancellation itself.</summary>
    private void CheckCancelException(CloudStorage2.CodecException ex) {
      if (ex.InnerException is OperationCanceledException) throw ex.InnerException;
    }

    protected override void Dispose(bool disposing) {
      disposed = true;
      try {
        if (lob != null) {
          lob.Dispose();
          lob = null;
        }
        if (obj != null) obj.Dispose();
      }
      finally {
        base.Dispose(disposing);
      }
    }
  }
}
