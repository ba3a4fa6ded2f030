using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  [LicenseProvider(typeof(BackblazeB2ExtraValues))]
  public partial class BackblazeB2 {
    private bool disposed;
    private SynchronizationContext invoker;
    private object syncObj = new object();
    private readonly SemaphoreSlim CopyPartGuard = new SemaphoreSlim(1, 1);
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

    private B2Client obj;
    private string rtk;
    private bool rtk_pass;
    private License lob;

    public BackblazeB2() : this(null, null) {
    }

    public BackblazeB2(string runtimeLicense) : this(null, runtimeLicense) {
    }

    public BackblazeB2(IContainer container) : this(container, null) {
    }

    /// <summary>
    /// Every other constructor ends here. The component joins the container before the engine
    /// exists, so Dispose is reached even if the engine cannot be set up.
    /// </summary>
    public BackblazeB2(IContainer container, string runtimeLicense) {
      if (container != null) container.Add(this);
      obj = new B2Client(this, syncObj);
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
            LicenseManager.Validate(typeof(BackblazeB2), this);
          }
          catch (Exception) { }
          finally {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = oldContext;
          }
        }
      }
      else {
        lob = LicenseManager.Validate(typeof(BackblazeB2), this);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    [Browsable(false)]
    [Category("BackblazeB2")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      get {
        if (rtk != null && rtk.Length > 0) return rtk;
        try {
          int result = 0;
          rtk = LicenseHelper.F(71, typeof(BackblazeB2), ref result);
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
        LicenseHelper2.ValidateRuntimeKey(71, typeof(BackblazeB2), rtk);
        rtk_pass = true;
      }
    }

    private sealed partial class CopyPartStateMachine {
      public int State;
      public System.Runtime.CompilerServices.AsyncTaskMethodBuilder Builder;
      public string srcFileId;
      public string multipartFileId;
      public int partNumber;
      public CancellationToken cancellationToken;
      public BackblazeB2 Owner;
      private bool guardHeld;
      private CodecException cancelError;
      private System.Runtime.CompilerServices.TaskAwaiter awaiter;
    }

    private sealed partial class GetDownloadAuthTokenStateMachine {
      /// <summary>The same steps as GetDownloadAuthorizationAsync: guard, token, the token call.</summary>
      void IAsyncStateMachine.MoveNext() {
        int num = State;
        string returnValue;
        try {
          if ((uint)num > 1u) Owner.RTKCheck();
          try {
            TaskAwaiter<string> tokenWaiter;
            GetDownloadAuthTokenStateMachine stateMachine = this;
            if (num == 1) {
              tokenWaiter = TokenAwaiter;
              TokenAwaiter = default(TaskAwaiter<string>);
              num = (State = -1);
            }
            else {
              TaskAwaiter waiter;
              if (num == 0) {
                waiter = GuardAwaiter;
                GuardAwaiter = default(TaskAwaiter);
                num = (State = -1);
                waiter.GetResult();
                guardHeld = true;
              }
              else if (!Owner.disposed) {
                waiter = Owner.GetDownloadAuthTokenGuard.WaitAsync(cancellationToken).GetAwaiter();
                if (!waiter.IsCompleted) {
                  num = (State = 0);
                  GuardAwaiter = waiter;
                  Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
                  return;
                }
                waiter.GetResult();
                guardHeld = true;
              }
              Owner.obj.UseCancellationToken(cancellationToken);
              tokenWaiter = Owner.obj.GetDownloadAuthorizationAsync(allowedBucketId, allowedPrefix, validityDuration).GetAwaiter();
              if (!tokenWaiter.IsCompleted) {
                num = (State = 1);
                TokenAwaiter = tokenWaiter;
                Builder.AwaitUnsafeOnCompleted(ref tokenWaiter, ref stateMachine);
                return;
              }
            }
            Result = tokenWaiter.GetResult();
            returnValue = Result;
          }
          catch (CodecException ex) {
            ApiError = ex;
            Owner.CheckCancelException(ApiError);
            throw new CloudStorageException(ApiError, "BackblazeB2");
          }
          finally {
            if (num < 0 && guardHeld) {
              Owner.obj.UseCancellationToken(CancellationToken.None);
              if (!Owner.disposed) Owner.GetDownloadAuthTokenGuard.Release();
            }
          }
        }
        catch (Exception exception) {
          State = -2;
          Builder.SetException(exception);
          return;
        }
        State = -2;
        Builder.SetResult(returnValue);
      }

      void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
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
