using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  [LicenseProvider(typeof(AzureBlobExtraValues))]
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

    private BlobClient obj;
    private string rtk;
    private bool rtk_pass;
    private License lob;

    public AzureBlob() : this(null, null) {
    }

    public AzureBlob(string runtimeLicense) : this(null, runtimeLicense) {
    }

    public AzureBlob(IContainer container) : this(container, null) {
    }

    /// <summary>
    /// Every other constructor ends here. The component joins the container before the engine
    /// exists, so Dispose is reached even if the engine cannot be set up.
    /// </summary>
    public AzureBlob(IContainer container, string runtimeLicense) {
      if (container != null) container.Add(this);
      obj = new BlobClient(this, syncObj);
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
            LicenseManager.Validate(typeof(AzureBlob), this);
          }
          catch (Exception) { }
          finally {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = oldContext;
          }
        }
      }
      else {
        lob = LicenseManager.Validate(typeof(AzureBlob), this);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    [Browsable(false)]
    [Category("AzureBlob")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      get {
        if (rtk != null && rtk.Length > 0) return rtk;
        try {
          int result = 0;
          rtk = LicenseHelper.F(34, typeof(AzureBlob), ref result);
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
        LicenseHelper2.ValidateRuntimeKey(34, typeof(AzureBlob), rtk);
        rtk_pass = true;
      }
    }

    /// <summary>Hands the caller's token to the engine for the call that follows.</summary>
    private void RegisterCancellationToken(CancellationToken cancellationToken) {
      obj.UseCancellationToken(cancellationToken);
    }

    private void DeregisterCancellationToken() {
      obj.UseCancellationToken(CancellationToken.None);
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
