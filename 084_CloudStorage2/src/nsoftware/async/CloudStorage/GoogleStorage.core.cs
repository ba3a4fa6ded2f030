using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  public partial class GoogleStorage {
    private bool disposed;
    private SynchronizationContext invoker;
    private object syncObj = new object();
    private readonly SemaphoreSlim CalcAuthorizationGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AuthorizeGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AbortMultipartUploadGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AddMetadataGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AddQueryParamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim BucketExistsGuard = new SemaphoreSlim(1, 1);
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

    private CloudTransferSession storageClient;
    private string licenseKey;
    private bool rtk_pass;
    private License lob;

    public GoogleStorage() : this(null, null) {
    }

    public GoogleStorage(string runtimeLicense) : this(null, runtimeLicense) {
    }

    public GoogleStorage(IContainer container) : this(container, null) {
    }

    /// <summary>
    /// Every other constructor ends here. The component joins the container before the engine
    /// exists, so Dispose is reached even if the engine cannot be set up.
    /// </summary>
    public GoogleStorage(IContainer container, string runtimeLicense) {
      if (container != null) container.Add(this);
      storageClient = new CloudTransferSession(this, syncObj);
      // A key passed to the constructor is checked at once; otherwise on the first call through RTKCheck.
      if (runtimeLicense != null) {
        licenseKey = runtimeLicense;
        RTKCheck();
      }
      else if (httpCtx != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        lock (typeof(LicenseManager)) {
          LicenseContext oldContext = LicenseManager.CurrentContext;
          try {
            LicenseManager.CurrentContext = new RuntimeLicenseContext();
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof(GoogleStorage), this);
          }
          catch (Exception) { }
          finally {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = oldContext;
          }
        }
      }
      else {
        lob = LicenseManager.Validate(typeof(GoogleStorage), this);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    [Browsable(false)]
    [Category("GoogleStorage")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      get {
        if (licenseKey != null && licenseKey.Length > 0) return licenseKey;
        try {
          int result = 0;
          licenseKey = LicenseHelper.F(48, typeof(GoogleStorage), ref result);
        }
        catch (Exception) {
        }
        return licenseKey != null ? licenseKey : "";
      }
      // "-" clears the key; null or empty values leave it as it is.
      set {
        if (value != null && value.Length > 0) licenseKey = value;
        if (value == "-") licenseKey = null;
      }
    }

    /// <summary>Checks the runtime key once; a call that throws is checked again on the next call.</summary>
    private void RTKCheck() {
      if (!rtk_pass) {
        LicenseHelper2.ValidateRuntimeKey(48, typeof(GoogleStorage), licenseKey);
        rtk_pass = true;
      }
    }

    // The token-taking overloads that the overloads without a token hand on to.
    public async System.Threading.Tasks.Task AbortMultipartUpload(string objectName, string uploadId, CancellationToken cancellationToken) {
      RTKCheck();
      bool guardAcquired = false;
      try {
        if (!disposed) { await AbortMultipartUploadGuard.WaitAsync(cancellationToken); guardAcquired = true; }
        storageClient.UseCancellationToken(cancellationToken);
        await storageClient.AbortMultipartUploadAsync(objectName, uploadId);
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "GoogleStorage");
      } finally {
        if (guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
        if (guardAcquired && !disposed) AbortMultipartUploadGuard.Release();
      }
    }

    public async System.Threading.Tasks.Task AddMetadata(string name, string value, CancellationToken cancellationToken) {
      RTKCheck();
      bool guardAcquired = false;
      try {
        if (!disposed) { await AddMetadataGuard.WaitAsync(cancellationToken); guardAcquired = true; }
        storageClient.UseCancellationToken(cancellationToken);
        await storageClient.AddMetadataAsync(name, value);
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "GoogleStorage");
      } finally {
        if (guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
        if (guardAcquired && !disposed) AddMetadataGuard.Release();
      }
    }

    public async System.Threading.Tasks.Task AddQueryParam(string name, string value, CancellationToken cancellationToken) {
      RTKCheck();
      bool guardAcquired = false;
      try {
        if (!disposed) { await AddQueryParamGuard.WaitAsync(cancellationToken); guardAcquired = true; }
        storageClient.UseCancellationToken(cancellationToken);
        await storageClient.AddQueryParamAsync(name, value);
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "GoogleStorage");
      } finally {
        if (guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
        if (guardAcquired && !disposed) AddQueryParamGuard.Release();
      }
    }

    /// <summary>Gets a new OAuth token from Google and hands it to the session.</summary>
    public async System.Threading.Tasks.Task Authorize(CancellationToken cancellationToken) {
      RTKCheck();
      bool guardAcquired = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); guardAcquired = true; }
        storageClient.UseCancellationToken(cancellationToken);
        await storageClient.RefreshSessionAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "GoogleStorage");
      } finally {
        if (guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
        if (guardAcquired && !disposed) AuthorizeGuard.Release();
      }
    }

    /// <summary>Works out the Authorization header for the next request (as AzureBlob and ShareFile do).</summary>
    public async System.Threading.Tasks.Task CalcAuthorization(CancellationToken cancellationToken) {
      RTKCheck();
      bool guardAcquired = false;
      try {
        if (!disposed) { await CalcAuthorizationGuard.WaitAsync(cancellationToken); guardAcquired = true; }
        storageClient.UseCancellationToken(cancellationToken);
        await ((HttpSession)storageClient).ResetAuthenticationAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "GoogleStorage");
      } finally {
        if (guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
        if (guardAcquired && !disposed) CalcAuthorizationGuard.Release();
      }
    }

    public async System.Threading.Tasks.Task<bool> BucketExists(CancellationToken cancellationToken) {
      RTKCheck();
      bool guardAcquired = false;
      try {
        if (!disposed) { await BucketExistsGuard.WaitAsync(cancellationToken); guardAcquired = true; }
        storageClient.UseCancellationToken(cancellationToken);
        return await storageClient.BucketExistsAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "GoogleStorage");
      } finally {
        if (guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
        if (guardAcquired && !disposed) BucketExistsGuard.Release();
      }
    }

    public System.Threading.Tasks.Task<bool> CheckVersioningEnabled(CancellationToken cancellationToken) {
      return CheckVersioningEnabledAsync(cancellationToken);
    }

    public System.Threading.Tasks.Task CompleteMultipartUpload(string objectName, string uploadId, CancellationToken cancellationToken) {
      return CompleteMultipartUploadAsync(objectName, uploadId, cancellationToken);
    }

    public System.Threading.Tasks.Task ComposeObjects(string composedObjectName, CancellationToken cancellationToken) {
      return ComposeObjectsAsync(composedObjectName, cancellationToken);
    }

    public System.Threading.Tasks.Task<string> Config(string configurationString, CancellationToken cancellationToken) {
      return ConfigAsync(configurationString, cancellationToken);
    }

    public System.Threading.Tasks.Task CopyObject(string srcObjectName, string destBucket, string destObjectName, CancellationToken cancellationToken) {
      return CopyObjectAsync(srcObjectName, destBucket, destObjectName, cancellationToken);
    }

    public System.Threading.Tasks.Task CreateBucket(CancellationToken cancellationToken) {
      return CreateBucketAsync(cancellationToken);
    }

    public System.Threading.Tasks.Task CreateObject(string objectName, CancellationToken cancellationToken) {
      return CreateObjectAsync(objectName, cancellationToken);
    }

    public System.Threading.Tasks.Task DeleteBucket(CancellationToken cancellationToken) {
      return DeleteBucketAsync(cancellationToken);
    }

    public System.Threading.Tasks.Task DeleteObject(string objectName, CancellationToken cancellationToken) {
      return DeleteObjectAsync(objectName, cancellationToken);
    }

    public System.Threading.Tasks.Task DisableVersioning(CancellationToken cancellationToken) {
      return DisableVersioningAsync(cancellationToken);
    }

    public System.Threading.Tasks.Task DoEvents(CancellationToken cancellationToken) {
      return DoEventsAsync(cancellationToken);
    }

    public System.Threading.Tasks.Task EnableVersioning(CancellationToken cancellationToken) {
      return EnableVersioningAsync(cancellationToken);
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
        if (storageClient != null) storageClient.Dispose();
      }
      finally {
        base.Dispose(disposing);
      }
    }
  }
}
