using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  [LicenseProvider(typeof(GoogleDriveExtraValues))]
  public partial class GoogleDrive {
    private bool disposed;
    private object syncObj = new object();
    private static readonly object licenseManagerLock = new object();
    private static object httpCtx = null;
    private readonly SemaphoreSlim GetPermissionInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetResourceInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetSharedDriveInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetUploadStatusGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim InterruptGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListChangesGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListChildrenGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListParentsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListPermissionsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListResourcesGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListRevisionsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListSharedDrivesGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim MoveResourceGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim RemoveParentsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim RemoveSharedDriveMemberGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ResetGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim RestoreResourceGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SendCustomRequestGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetDownloadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetUploadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ToggleSharedDriveHiddenGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim TrashResourceGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdatePermissionsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateResourceGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateSharedDriveGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateSharedDriveMemberGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UploadFileGuard = new SemaphoreSlim(1, 1);

    private AsyncDriveClient obj;
    private string rtk;
    private bool rtk_pass;
    private License lob;

    public GoogleDrive() : this(null, null) {
    }

    public GoogleDrive(string runtimeLicense) : this(null, runtimeLicense) {
    }

    public GoogleDrive(IContainer container) : this(container, null) {
    }

    /// <summary>
    /// Every other constructor ends here. The component joins the container before the engine
    /// exists, so Dispose is reached even if the engine cannot be set up.
    /// </summary>
    public GoogleDrive(IContainer container, string runtimeLicense) {
      if (container != null) container.Add(this);
      obj = new AsyncDriveClient(this, syncObj);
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
            LicenseManager.Validate(typeof(GoogleDrive), this);
          }
          catch (Exception) { }
          finally {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = oldContext;
          }
        }
      }
      else {
        lob = LicenseManager.Validate(typeof(GoogleDrive), this);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    [Browsable(false)]
    [Category("GoogleDrive")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      get {
        if (rtk != null && rtk.Length > 0) return rtk;
        try {
          int result = 0;
          rtk = LicenseHelper.F(42, typeof(GoogleDrive), ref result);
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
        LicenseHelper2.ValidateRuntimeKey(42, typeof(GoogleDrive), rtk);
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
