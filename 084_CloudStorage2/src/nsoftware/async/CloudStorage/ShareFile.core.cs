using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  [LicenseProvider(typeof(ShareFileExtraValues))]
  public partial class ShareFile {
    private bool disposed;
    private object syncObj = new object();
    private readonly SemaphoreSlim AddQueryParamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim AuthorizeGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CalcAuthorizationGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ConfigGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CopyItemGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateAndEmailLinkGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateAndEmailRequestLinkGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateClientGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateFolderGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateLinkGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreatePermissionGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim CreateRequestLinkGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteChildItemsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteClientGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteItemGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeleteLinkGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DeletePermissionGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim DownloadFileGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetFileGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetItemInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetLinkInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetPermissionInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim GetUserInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim InterruptGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListItemsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListLinkItemsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListLinksGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListPermissionsGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ListUsersGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim MoveItemGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim ResetGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SearchGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SendCustomRequestGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetAclGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetDownloadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim SetUploadStreamGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateClientGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateItemInfoGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdateLinkGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UpdatePermissionGuard = new SemaphoreSlim(1, 1);
    private readonly SemaphoreSlim UploadFileGuard = new SemaphoreSlim(1, 1);

    private ApiClient obj;
    private string rtk;
    private bool rtk_pass;
    private License lob;

    public ShareFile() : this(null, null) {
    }

    public ShareFile(string runtimeLicense) : this(null, runtimeLicense) {
    }

    public ShareFile(IContainer container) : this(container, null) {
    }

    /// <summary>
    /// Every other constructor ends here. The component joins the container before the engine
    /// exists, so Dispose is reached even if the engine cannot be set up.
    /// </summary>
    public ShareFile(IContainer container, string runtimeLicense) {
      if (container != null) container.Add(this);
      obj = new ApiClient(this, syncObj);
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
            LicenseManager.Validate(typeof(ShareFile), this);
          }
          catch (Exception) { }
          finally {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = oldContext;
          }
        }
      }
      else {
        lob = LicenseManager.Validate(typeof(ShareFile), this);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    [Browsable(false)]
    [Category("ShareFile")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      get {
        if (rtk != null && rtk.Length > 0) return rtk;
        try {
          int result = 0;
          rtk = LicenseHelper.F(81, typeof(ShareFile), ref result);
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
        LicenseHelper2.ValidateRuntimeKey(81, typeof(ShareFile), rtk);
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
