using System;
using System.Threading;

namespace nsoftware.async.CloudStorage {
  public partial class ShareFile {
    private bool disposed;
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
