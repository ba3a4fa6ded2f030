/*
 * Adds four more async AzureBlob operations and the license provider for the component. Each async
 * method runs RTKCheck, takes its own per-method guard, gives the caller's cancellation token to
 * obj, awaits the matching call on obj, and rethrows any CodecException as a
 * CloudStorageException. The finally block clears the token and releases the guard, so calls to
 * the same method run one at a time, while different methods use separate guards.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;

using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  public partial class AzureBlob : System.ComponentModel.Component, IAsyncComponent, IProgressEvents, ISslEvents {
    public async System.Threading.Tasks.Task UndeleteContainerAsync(string container, string deletedVersion, System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      // The wait is outside the try, so a wait cancelled by the token throws before the finally
      // and never releases a slot it did not take.
      if (!disposed) await UndeleteContainerGuard.WaitAsync(cancellationToken);
      try {
        try {
          // The token is set just before the awaited call, so obj sees this caller's token while
          // the operation runs.
          obj.SetCancellationToken(cancellationToken);
          await obj.UndeleteContainer(container, deletedVersion);
        } catch (CodecException ex) {
          // CheckCancelException sees the raw exception first, and whatever it lets through is
          // rethrown wrapped with the component name.
          CheckCancelException(ex);
          throw new CloudStorageException(ex, "AzureBlob");
        }
      } finally {
        // Reset to None so that a later call does not run under this call's token.
        obj.SetCancellationToken(System.Threading.CancellationToken.None);
        if (!disposed) UndeleteContainerGuard.Release();
      }
    }
    public async System.Threading.Tasks.Task UpdateBlobInfoAsync(string blob, System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      if (!disposed) await UpdateBlobInfoGuard.WaitAsync(cancellationToken);
      try {
        try {
          obj.SetCancellationToken(cancellationToken);
          await obj.UpdateBlobInfo(blob);
        } catch (CodecException ex) {
          CheckCancelException(ex);
          throw new CloudStorageException(ex, "AzureBlob");
        }
      } finally {
        obj.SetCancellationToken(System.Threading.CancellationToken.None);
        if (!disposed) UpdateBlobInfoGuard.Release();
      }
    }
    public async System.Threading.Tasks.Task UpdateMetadataAsync(string blob, System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      if (!disposed) await UpdateMetadataGuard.WaitAsync(cancellationToken);
      try {
        try {
          obj.SetCancellationToken(cancellationToken);
          await obj.UpdateMetadata(blob);
        } catch (CodecException ex) {
          CheckCancelException(ex);
          throw new CloudStorageException(ex, "AzureBlob");
        }
      } finally {
        obj.SetCancellationToken(System.Threading.CancellationToken.None);
        if (!disposed) UpdateMetadataGuard.Release();
      }
    }
    public async System.Threading.Tasks.Task UpdatePageBlobAsync(string pageBlob, long newSize, int sequenceNumAction, long newSequenceNum, System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      if (!disposed) await UpdatePageBlobGuard.WaitAsync(cancellationToken);
      try {
        try {
          obj.SetCancellationToken(cancellationToken);
          await obj.UpdatePageBlob(pageBlob, newSize, sequenceNumAction, newSequenceNum);
        } catch (CodecException ex) {
          CheckCancelException(ex);
          throw new CloudStorageException(ex, "AzureBlob");
        }
      } finally {
        obj.SetCancellationToken(System.Threading.CancellationToken.None);
        if (!disposed) UpdatePageBlobGuard.Release();
      }
    }
  }
  internal sealed class AzureBlobExtraValues : System.ComponentModel.LicenseProvider {
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      LicenseKey l = null;
      if (context == null) return null;
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        String licStr = null;
        try { licStr = context.GetSavedLicenseKey(type, null); }
        catch (System.Security.SecurityException) { }
        if (licStr != null) {
          // The key bytes are the saved string plus a trailing zero byte, encoded with
          // Encoding.Default. The same string is copied onto the instance, and the cast throws if
          // the instance is not an AzureBlob.
          l = new LicenseKey(Encoding.Default.GetBytes(licStr + "\0"));
          AzureBlob x = (AzureBlob)instance;
          x.RuntimeLicense = licStr;
        }
        if (l != null) return l;
      }
      if (l == null) {
        String d = null;
        int v = 0;
        // Reached at design time, or at runtime when no key was saved. Any exception from
        // LicenseHelper is swallowed, a returned key is saved on the context, and either way a
        // LicenseKey with null data is returned.
        try { d = LicenseHelper.GetLicenseKey(34, type, ref v); } catch (System.Exception) { }
        if (d != null) context.SetSavedLicenseKey(type, d);
      }
      return new LicenseKey(null);
    }
}
}
