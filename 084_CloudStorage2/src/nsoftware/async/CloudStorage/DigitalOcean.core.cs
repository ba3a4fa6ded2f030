using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  [LicenseProvider(typeof(DigitalOceanExtraValues))]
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

    private S3Storage obj;
    private string rtk;
    private bool rtk_pass;
    private License lob;

    public DigitalOcean() : this(null, null) {
    }

    public DigitalOcean(string runtimeLicense) : this(null, runtimeLicense) {
    }

    public DigitalOcean(IContainer container) : this(container, null) {
    }

    /// <summary>
    /// Every other constructor ends here. The component joins the container before the engine
    /// exists, so Dispose is reached even if the engine cannot be set up.
    /// </summary>
    public DigitalOcean(IContainer container, string runtimeLicense) {
      if (container != null) container.Add(this);
      obj = new S3Storage(this, syncObj);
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
            LicenseManager.Validate(typeof(DigitalOcean), this);
          }
          catch (Exception) { }
          finally {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = oldContext;
          }
        }
      }
      else {
        lob = LicenseManager.Validate(typeof(DigitalOcean), this);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    [Browsable(false)]
    [Category("DigitalOcean")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      get {
        if (rtk != null && rtk.Length > 0) return rtk;
        try {
          int result = 0;
          rtk = LicenseHelper.F(21, typeof(DigitalOcean), ref result);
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
        LicenseHelper2.ValidateRuntimeKey(21, typeof(DigitalOcean), rtk);
        rtk_pass = true;
      }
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
