/*
 * Each operation here runs through one shared pattern around obj: call RTKCheck, take that
 * operation's own guard unless the component is disposed, give obj the caller's cancellation
 * token, await the matching obj call, then clear the token and release the guard. A CodecException
 * raised on the way goes to CheckCancelException and is then rethrown as a CloudStorageException
 * tagged "AzureBlob". Other exceptions pass through unchanged. Every operation has its own guard,
 * so while the component is not disposed, calls of one operation run one at a time. Different
 * operations are not serialized against each other here.
 */
#pragma warning disable 1591

namespace nsoftware.@async.CloudStorage {
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Threading.Tasks;
  using System.Threading;
  using CloudStorage2;
  
  public partial class AzureBlob : System.ComponentModel.Component, IProgressEvents, ISslEvents, IAsyncComponent {
    private async Task ListContainersAsync(CancellationToken cancellationToken) { 
      RTKCheck();
      // mustRelease becomes true only after the guard wait completes. So if the token cancels the
      // wait and WaitAsync throws, the finally block neither releases a guard it never took nor
      // resets the token on obj.
      bool mustRelease = false;
      try {
        // When disposed is already true, no guard is taken and the call still goes ahead on obj
        // without serialization.
        if (!disposed) { await ListContainersGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.ListContainersAsync();
      } catch (CodecException ex) {
        // CheckCancelException gets the original CodecException before the wrapping below replaces
        // it.
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "AzureBlob");
      } finally {
        // The token is cleared before the guard is released, so the next caller to take the guard
        // finds no leftover token and installs its own.
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        // disposed is checked again here, so if the component was disposed while the call was
        // running, the guard is left unreleased.
        if (mustRelease && !disposed) ListContainersGuard.Release();
      }
    }
    /// <summary>
    /// ListBlocksAsync forwards blockBlob and blockListType to obj.SendInChunksAsync under
    /// ListBlocksGuard; otherwise it follows the same steps as ListContainersAsync.
    /// </summary>
    private async Task ListBlocksAsync(string blockBlob, int blockListType, CancellationToken cancellationToken) { 
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await ListBlocksGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.SendInChunksAsync(blockBlob, blockListType);
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "AzureBlob");
      } finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) ListBlocksGuard.Release();
      }
    }
    private async Task ListBlobsAsync(CancellationToken cancellationToken) { 
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await ListBlobsGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.ListBlobsAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "AzureBlob");
      } finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) ListBlobsGuard.Release();
      }
    }
    /// <summary>
    /// blob, leaseAction, newLeaseId and duration go to obj.LeaseBlobAsync unchanged; none of them
    /// is checked here.
    /// </summary>
    private async Task LeaseAsync(string blob, int leaseAction, string newLeaseId, int duration, CancellationToken cancellationToken) { 
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await LeaseGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.LeaseBlobAsync(blob, leaseAction, newLeaseId, duration);
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "AzureBlob");
      } finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) LeaseGuard.Release();
      }
    }
    /// <summary>
    /// InterruptAsync waits only on InterruptGuard, so it queues behind other interrupt calls but
    /// not behind a listing or info call already running.
    /// </summary>
    private async Task InterruptAsync(CancellationToken cancellationToken) { 
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await InterruptGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.InterruptAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "AzureBlob");
      } finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) InterruptGuard.Release();
      }
    }
    /// <summary>
    /// startTime and expiryTime are passed unchanged to obj.F under GetUserDelegationKeyGuard.
    /// </summary>
    private async Task GetUserDelegationKeyAsync(string startTime, string expiryTime, CancellationToken cancellationToken) { 
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await GetUserDelegationKeyGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.F(startTime, expiryTime);
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "AzureBlob");
      } finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) GetUserDelegationKeyGuard.Release();
      }
    }
    /// <summary>
    /// result is assigned only inside the try block. The catch always throws, so reaching the
    /// return means the obj call completed and its string is returned.
    /// </summary>
    private async Task<string> GetLinkAsync(string blob, string permissions, string startTime, string expiryTime, CancellationToken cancellationToken) { 
      string result;
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await GetLinkGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        result = await obj.GetLinkAsync(blob, permissions, startTime, expiryTime);
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "AzureBlob");
      } finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) GetLinkGuard.Release();
      }
      return result;
    }
    private async Task GetContainerInfoAsync(CancellationToken cancellationToken) { 
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await GetContainerInfoGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.GetContainerInfoAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "AzureBlob");
      } finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) GetContainerInfoGuard.Release();
      }
    }
    /// <summary>
    /// As with GetLinkAsync, the int returned by obj.GetContainerACLAsync reaches the caller only
    /// when the call completes without a CodecException.
    /// </summary>
    private async Task<int> GetContainerACLAsync(CancellationToken cancellationToken) { 
      int result;
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await GetContainerACLGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        result = await obj.GetContainerACLAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "AzureBlob");
      } finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) GetContainerACLGuard.Release();
      }
      return result;
    }
    /// <summary>
    /// GetBlobInfoAsync applies the same guard, token and exception steps to a single blob name
    /// passed straight to obj.
    /// </summary>
    private async Task GetBlobInfoAsync(string blob, CancellationToken cancellationToken) { 
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await GetBlobInfoGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.GetBlobInfoAsync(blob);
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "AzureBlob");
      } finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) GetBlobInfoGuard.Release();
      }
    }
  }
}
#pragma warning restore 1591
