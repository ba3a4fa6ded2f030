/*
 * Exposes blob-service operations as awaitable methods that forward each call to the inner object
 * obj. Most methods follow the same sequence: RTKCheck, take a guard unless the component is
 * disposed, attach the caller's cancellation token to obj, await obj's operation, then in finally
 * detach the token and release the guard. A CodecException is first passed to CheckCancelException
 * and, if that returns, is rethrown as a CloudStorageException tagged "AzureBlob". Most operations
 * share AuthorizeGuard, so they run one at a time per instance, while a few use their own guard
 * and Reset uses none. Overloads without a token forward CancellationToken.None.
 */
namespace nsoftware.@async.CloudStorage {
  using System;
  using System.Threading.Tasks;
  using System.ComponentModel;
  using System.Threading;
  using System.IO;
  using CloudStorage2;
  public partial class AzureBlob : System.ComponentModel.Component, IAsyncComponent, IProgressEvents, ISslEvents {
  /// <summary>
  /// Static, so a single lock object is shared by every AzureBlob instance rather than one per
  /// component.
  /// </summary>
  private static readonly object licenseManagerLock = new object();
  /// <summary>
  /// Static and starting as null, so whatever is stored here is shared by all instances in the
  /// process.
  /// </summary>
  private static object httpCtx = null;
    #pragma warning disable 1998
    /// <summary>
    /// AbortCopy waits on AbortCopyGuard rather than AuthorizeGuard, so it does not queue behind
    /// the operations that share AuthorizeGuard, though both paths drive the same obj and its
    /// token.
    /// </summary>
    public async Task AbortCopy(string destBlob, string copyId, CancellationToken cancellationToken) {
      // RTKCheck runs before the try block, so if it throws there is no guard to release and the
      // finally block is never entered.
      RTKCheck();
      // mustRelease records whether the guard was actually acquired; it gates both the token reset
      // and the Release call so neither happens for a wait that never completed.
      bool mustRelease = false;
      try {
        // On a disposed component the wait is skipped, mustRelease stays false and the operation
        // runs unguarded. If the token is cancelled while waiting, WaitAsync throws before
        // mustRelease is set; that exception is not a CodecException, so it escapes unwrapped and
        // nothing is released.
        if (!disposed) { await AbortCopyGuard.WaitAsync(cancellationToken); mustRelease = true; }
        // The token is attached only after the guard is held, so a caller still waiting on this
        // guard cannot replace the token of the call currently running under it.
        obj.UseCancellationToken(cancellationToken);
        await obj.AbortCopyAsync(destBlob, copyId);
      }
      catch (CodecException __ex) {
        // CheckCancelException sees the codec error first; only if it returns normally does the
        // next line build the CloudStorageException from that error and the name "AzureBlob".
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        // Resetting to CancellationToken.None keeps a finished call's token from affecting a later
        // call on obj. It runs only when the guard was acquired, so an unguarded call on a
        // disposed component leaves its token attached to obj.
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        // Release is skipped if the component became disposed while the call ran, even though this
        // call acquired the guard earlier.
        if (mustRelease && !disposed) AbortCopyGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    /// <summary>
    /// Lease takes AuthorizeGuard, the same guard as the listing, put, update and custom-request
    /// calls, so it waits for any of them in progress on this instance. leaseAction, newLeaseId and
    /// duration go to obj.LeaseBlobAsync unchanged.
    /// </summary>
    public async Task Lease(string blob, int leaseAction, string newLeaseId, int duration, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.LeaseBlobAsync(blob, leaseAction, newLeaseId, duration);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    /// <summary>
    /// Forwarding CancellationToken.None means this call cannot be cancelled, though it still waits
    /// for AuthorizeGuard exactly like the token form.
    /// </summary>
    public Task ListBlobs() {
      return ListBlobs(CancellationToken.None);
    }
    /// <summary>
    /// Awaits obj.ListBlobsAsync and returns nothing to the caller; this method hands back no
    /// listing data itself.
    /// </summary>
    public async Task ListBlobs(CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.ListBlobsAsync();
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    /// <summary>
    /// blockListType is an int passed straight through; no range check happens at this layer, so an
    /// unsupported value surfaces only as an error from obj.
    /// </summary>
    public Task ListBlocks(string blockBlob, int blockListType) {
      return ListBlocks(blockBlob, blockListType, CancellationToken.None);
    }
    /// <summary>
    /// Same guarded sequence as ListBlobs, with the blob name and list type forwarded to
    /// obj.ListBlocksAsync.
    /// </summary>
    public async Task ListBlocks(string blockBlob, int blockListType, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.ListBlocksAsync(blockBlob, blockListType);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task ListContainers() {
      return ListContainers(CancellationToken.None);
    }
    /// <summary>
    /// Unlike the blob-level calls it takes no name; obj.ListContainersAsync is awaited with no
    /// arguments under AuthorizeGuard.
    /// </summary>
    public async Task ListContainers(CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.ListContainersAsync();
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task ListPageRanges(string pageBlob) {
      return ListPageRanges(pageBlob, CancellationToken.None);
    }
    /// <summary>
    /// pageBlob is forwarded to obj.ListPageRangesAsync with no null or empty check at this layer.
    /// </summary>
    public async Task ListPageRanges(string pageBlob, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.ListPageRangesAsync(pageBlob);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    /// <summary>
    /// Yields the same string as the token overload, with cancellation disabled.
    /// </summary>
    public Task<string> PutBlock(string blockBlob, string blockId) {
      return PutBlock(blockBlob, blockId, CancellationToken.None);
    }
    /// <summary>
    /// PutBlock is the only method here that produces a value: it hands back whatever string
    /// obj.PutBlockAsync returns for the given blob and block id.
    /// </summary>
    public async Task<string> PutBlock(string blockBlob, string blockId, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        var resultValue = await obj.PutBlockAsync(blockBlob, blockId);
        // The value is returned from inside try, yet the finally block still runs before the
        // returned task completes, so the token is cleared and AuthorizeGuard released before the
        // awaiting caller receives the string.
        return resultValue;
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task PutBlockList(string blockBlob, string blockList) {
      return PutBlockList(blockBlob, blockList, CancellationToken.None);
    }
    /// <summary>
    /// blockList is forwarded as one string; no parsing or validation of its contents happens here.
    /// </summary>
    public async Task PutBlockList(string blockBlob, string blockList, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.PutBlockListAsync(blockBlob, blockList);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task PutPages(string pageBlob, long writeOffset) {
      return PutPages(pageBlob, writeOffset, CancellationToken.None);
    }
    /// <summary>
    /// writeOffset is a long and reaches obj.PutPagesAsync as given, so offsets beyond the int
    /// range are carried through; no alignment or sign check is done here.
    /// </summary>
    public async Task PutPages(string pageBlob, long writeOffset, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.PutPagesAsync(pageBlob, writeOffset);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task Reset() {
      return Reset(CancellationToken.None);
    }
    /// <summary>
    /// Reset takes no guard, so it does not wait for guarded calls and can run while one of them
    /// holds a guard on the same obj.
    /// </summary>
    public async Task Reset(CancellationToken cancellationToken) {
      RTKCheck();
      try {
        // The token is attached without any guard, so nothing orders this call against another
        // caller setting obj's token at the same time.
        obj.UseCancellationToken(cancellationToken);
        await obj.ResetAsync();
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        // With no mustRelease flag this reset always runs, including on a disposed component and
        // after RTKCheck-passing calls that fail.
        obj.UseCancellationToken(CancellationToken.None);
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task SendCustomRequest(string httpMethod, string blob, string requestBody) {
      return SendCustomRequest(httpMethod, blob, requestBody, CancellationToken.None);
    }
    /// <summary>
    /// httpMethod, blob and requestBody go to obj.SendCustomRequestAsync untouched; the method name
    /// and body are not checked here.
    /// </summary>
    public async Task SendCustomRequest(string httpMethod, string blob, string requestBody, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.SendCustomRequestAsync(httpMethod, blob, requestBody);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task SetContainerACL(int publicAccess) {
      return SetContainerACL(publicAccess, CancellationToken.None);
    }
    /// <summary>
    /// publicAccess is an int handed unchanged to obj.SetContainerACL, whose result is awaited even
    /// though its name lacks the Async suffix.
    /// </summary>
    public async Task SetContainerACL(int publicAccess, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.SetContainerACL(publicAccess);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task SetDownloadStream(Stream downloadStream) {
      return SetDownloadStream(downloadStream, CancellationToken.None);
    }
    /// <summary>
    /// The download stream is passed to obj.SetInputStreamAsync; SetUploadStream below uses
    /// obj.SetOutputStreamAsync instead.
    /// </summary>
    public async Task SetDownloadStream(Stream downloadStream, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        // The cast to ContentStream runs inside try after the guard is taken; any exception it
        // raises is not a CodecException, so it propagates as is, while finally still clears the
        // token and releases AuthorizeGuard.
        await obj.SetInputStreamAsync((ContentStream)downloadStream);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task SetUploadStream(Stream uploadStream) {
      return SetUploadStream(uploadStream, CancellationToken.None);
    }
    public async Task SetUploadStream(Stream uploadStream, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        // As in SetDownloadStream, the cast happens under the held guard, and a failure from it
        // escapes unwrapped after finally has run.
        await obj.SetOutputStreamAsync((ContentStream)uploadStream);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task UndeleteBlob(string blob) {
      return UndeleteBlob(blob, CancellationToken.None);
    }
    public async Task UndeleteBlob(string blob, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        // obj.UndeleteBlob is awaited directly with the blob name; the guard and token handling
        // match the other AuthorizeGuard calls.
        await obj.UndeleteBlob(blob);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task UndeleteContainer(string container, string deletedVersion) {
      return UndeleteContainer(container, deletedVersion, CancellationToken.None);
    }
    public async Task UndeleteContainer(string container, string deletedVersion, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        // deletedVersion travels with the container name to obj.UndeleteContainer, with neither
        // argument checked here.
        await obj.UndeleteContainer(container, deletedVersion);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task UpdateBlobInfo(string blob) {
      return UpdateBlobInfo(blob, CancellationToken.None);
    }
    public async Task UpdateBlobInfo(string blob, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        // Only the blob name reaches obj.UpdateBlobInfo; nothing from the call is returned to the
        // caller.
        await obj.UpdateBlobInfo(blob);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task UpdateMetadata(string blob) {
      return UpdateMetadata(blob, CancellationToken.None);
    }
    public async Task UpdateMetadata(string blob, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        // Only the blob name is passed; the entries sent by obj.UpdateMetadata are not supplied by
        // this method.
        await obj.UpdateMetadata(blob);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    public Task UpdatePageBlob(string pageBlob, long newSize, int sequenceNumAction, long newSequenceNum) {
      return UpdatePageBlob(pageBlob, newSize, sequenceNumAction, newSequenceNum, CancellationToken.None);
    }
    /// <summary>
    /// newSize and newSequenceNum are longs and sequenceNumAction an int, all forwarded unchanged
    /// to obj.UpdatePageBlob in that order.
    /// </summary>
    public async Task UpdatePageBlob(string pageBlob, long newSize, int sequenceNumAction, long newSequenceNum, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.UpdatePageBlob(pageBlob, newSize, sequenceNumAction, newSequenceNum);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    /// <summary>
    /// AddBlock uses AddBlockGuard, so successive AddBlock calls queue behind each other but not
    /// behind PutBlockList or the other AuthorizeGuard calls.
    /// </summary>
    public async Task AddBlock(string id, int blockListType, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AddBlockGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.AddBlockAsync(id, blockListType);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AddBlockGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    /// <summary>
    /// AddMetadata has its own AddMetadataGuard, so its calls serialize among themselves only, not
    /// against UpdateMetadata.
    /// </summary>
    public async Task AddMetadata(string name, string value, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AddMetadataGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.AddMetadataAsync(name, value);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AddMetadataGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    /// <summary>
    /// name and value go to obj.AddQueryParamAsync under AddQueryParamGuard, independent of the
    /// requests that run under AuthorizeGuard.
    /// </summary>
    public async Task AddQueryParam(string name, string value, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AddQueryParamGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.AddQueryParamAsync(name, value);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AddQueryParamGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    /// <summary>
    /// AppendBlock waits on AppendBlockGuard, so it can overlap a call holding AuthorizeGuard on
    /// the same instance.
    /// </summary>
    public async Task AppendBlock(string appendBlob, CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AppendBlockGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.AppendBlockAsync(appendBlob);
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        if (mustRelease && !disposed) AppendBlockGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    #pragma warning disable 1998
    /// <summary>
    /// Authorize takes AuthorizeGuard, the guard most operations here share, so it cannot overlap
    /// with listing, put, update or custom-request calls on the same instance.
    /// </summary>
    public async Task Authorize(CancellationToken cancellationToken) {
      RTKCheck();
      bool mustRelease = false;
      try {
        if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); mustRelease = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.AuthorizeAsync();
      }
      catch (CodecException __ex) {
        CheckCancelException(__ex);
        throw (new CloudStorageException(__ex, "AzureBlob"));
      }
      finally {
        if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
        // As elsewhere, the guard is returned only if this call acquired it and the component has
        // not been disposed in the meantime.
        if (mustRelease && !disposed) AuthorizeGuard.Release();
      }
      return;
    }
    #pragma warning restore 1998
    }
}
