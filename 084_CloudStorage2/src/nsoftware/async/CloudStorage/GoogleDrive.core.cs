using System;
using System.Threading;

namespace nsoftware.async.CloudStorage {
  public partial class GoogleDrive {
    private bool disposed;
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
