/*
 * Exposes asynchronous AmazonS3 operations that each wrap one call on obj in the same sequence:
 * RTKCheck, wait on a guard named after the method unless disposed, bind the caller's token to
 * obj, then await the matching obj operation. In finally, the token is reset and the guard
 * released. A CodecException from obj goes through CheckCancelException and is rethrown inside a
 * CloudStorageException tagged "AmazonS3". Any other exception type passes through unwrapped.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  public partial class AmazonS3 : Component, CloudStorage2.ICloudStorageClient, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {
    /// <summary>
    /// Waits for EnableVersioningGuard, points obj at the caller's token, and awaits
    /// obj.EnableVersioningAsync. Nothing is returned, so finishing without an exception is the
    /// only sign of success.
    /// </summary>
    public async Task EnableVersioning(CancellationToken cancellationToken) {
      RTKCheck();
      // Keeps the caught instance so the same object can first be checked and then wrapped. It
      // stays null on every path that skips the catch.
      CodecException caughtException = null;
      bool guardHeld = false;
      try {
        // guardHeld becomes true only after WaitAsync finishes. If the wait throws, for example on
        // a cancelled token, finally neither resets the token nor releases a guard it never took.
        // When disposed is already set, the wait is skipped and the call runs on with guardHeld
        // false.
        if (!disposed) { await EnableVersioningGuard.WaitAsync(cancellationToken); guardHeld = true; }
        // The token is bound only after the wait, so a caller still queued on the guard has not
        // yet touched obj's token.
        obj.UseCancellationToken(cancellationToken);
        await obj.EnableVersioningAsync();
      }
      catch (CodecException e) {
        caughtException = e;
        // CheckCancelException sees the raw exception before wrapping, so anything it throws takes
        // the place of the CloudStorageException below. If it returns, the wrapper is built from e
        // and the string "AmazonS3".
        CheckCancelException(caughtException);
        throw new CloudStorageException(caughtException, "AmazonS3");
      }
      finally {
        // Once the guard is held, the token is reset on every exit path: success, failure or
        // cancellation. Otherwise a later call could still observe this call's token.
        if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
        // Release also depends on disposed at exit time. If the component is disposed while the
        // call runs, the guard is left unreleased even though guardHeld is true.
        if (guardHeld && !disposed) EnableVersioningGuard.Release();
      }
    }

    /// <summary>
    /// The result comes back only when obj.GetBucketLocationAsync completes without a CodecException. A failure raises
    /// CloudStorageException instead of returning a value.
    /// </summary>
    public async Task<string> GetBucketLocation(CancellationToken cancellationToken) {
      RTKCheck();
      CodecException caughtException = null;
      bool guardHeld = false;
      try {
        // Uses the same guard, token and error sequence as EnableVersioning. The string is
        // returned from inside try, so the reset and release in finally run before the caller
        // receives it.
        if (!disposed) { await GetBucketLocationGuard.WaitAsync(cancellationToken); guardHeld = true; }
        obj.UseCancellationToken(cancellationToken);
        string result = await obj.GetBucketLocationAsync();
        return result;
      }
      catch (CodecException e) {
        caughtException = e;
        CheckCancelException(caughtException);
        throw new CloudStorageException(caughtException, "AmazonS3");
      }
      finally {
        if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
        if (guardHeld && !disposed) GetBucketLocationGuard.Release();
      }
    }

    /// <summary>
    /// objectName and expires reach obj.GetLinkAsync unchanged, with no null or range check here.
    /// Only a CodecException thrown by obj gets wrapped.
    /// </summary>
    public async Task<string> GetLink(string objectName, int expires, CancellationToken cancellationToken) {
      RTKCheck();
      CodecException caughtException = null;
      bool guardHeld = false;
      try {
        if (!disposed) { await GetLinkGuard.WaitAsync(cancellationToken); guardHeld = true; }
        obj.UseCancellationToken(cancellationToken);
        string result = await obj.GetLinkAsync(objectName, expires);
        return result;
      }
      catch (CodecException e) {
        caughtException = e;
        CheckCancelException(caughtException);
        throw new CloudStorageException(caughtException, "AmazonS3");
      }
      finally {
        if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
        if (guardHeld && !disposed) GetLinkGuard.Release();
      }
    }

    /// <summary>
    /// No value comes back through this Task. GetObjectAsync is awaited only for completion or
    /// failure.
    /// </summary>
    public async Task GetObject(string objectName, CancellationToken cancellationToken) {
      RTKCheck();
      CodecException caughtException = null;
      bool guardHeld = false;
      try {
        if (!disposed) { await GetObjectGuard.WaitAsync(cancellationToken); guardHeld = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.GetObjectAsync(objectName);
      }
      catch (CodecException e) {
        caughtException = e;
        CheckCancelException(caughtException);
        throw new CloudStorageException(caughtException, "AmazonS3");
      }
      finally {
        if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
        if (guardHeld && !disposed) GetObjectGuard.Release();
      }
    }

    /// <summary>
    /// objectName goes to obj.GetObjectInfoAsync. As with GetObject, only completion or a wrapped
    /// failure is reported.
    /// </summary>
    public async Task GetObjectInfo(string objectName, CancellationToken cancellationToken) {
      RTKCheck();
      CodecException caughtException = null;
      bool guardHeld = false;
      try {
        if (!disposed) { await GetObjectInfoGuard.WaitAsync(cancellationToken); guardHeld = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.GetObjectInfoAsync(objectName);
      }
      catch (CodecException e) {
        caughtException = e;
        CheckCancelException(caughtException);
        throw new CloudStorageException(caughtException, "AmazonS3");
      }
      finally {
        if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
        if (guardHeld && !disposed) GetObjectInfoGuard.Release();
      }
    }

    /// <summary>
    /// Waits on GetTorrentGuard but calls obj.GetObjectTorrentAsync, so the public name and the
    /// underlying call differ.
    /// </summary>
    public async Task GetTorrent(string objectName, CancellationToken cancellationToken) {
      RTKCheck();
      CodecException caughtException = null;
      bool guardHeld = false;
      try {
        if (!disposed) { await GetTorrentGuard.WaitAsync(cancellationToken); guardHeld = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.GetObjectTorrentAsync(objectName);
      }
      catch (CodecException e) {
        caughtException = e;
        CheckCancelException(caughtException);
        throw new CloudStorageException(caughtException, "AmazonS3");
      }
      finally {
        if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
        if (guardHeld && !disposed) GetTorrentGuard.Release();
      }
    }

    /// <summary>
    /// Forwards to obj.InterruptListingAsync under InterruptGuard. Like the other methods, it binds
    /// its own token to obj and resets obj to CancellationToken.None when it ends.
    /// </summary>
    public async Task Interrupt(CancellationToken cancellationToken) {
      RTKCheck();
      CodecException caughtException = null;
      bool guardHeld = false;
      try {
        if (!disposed) { await InterruptGuard.WaitAsync(cancellationToken); guardHeld = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.InterruptListingAsync();
      }
      catch (CodecException e) {
        caughtException = e;
        CheckCancelException(caughtException);
        throw new CloudStorageException(caughtException, "AmazonS3");
      }
      finally {
        if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
        if (guardHeld && !disposed) InterruptGuard.Release();
      }
    }

    public async Task ListBuckets(CancellationToken cancellationToken) {
      RTKCheck();
      CodecException caughtException = null;
      bool guardHeld = false;
      try {
        if (!disposed) { await ListBucketsGuard.WaitAsync(cancellationToken); guardHeld = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.ListBucketsAsync();
      }
      catch (CodecException e) {
        caughtException = e;
        CheckCancelException(caughtException);
        throw new CloudStorageException(caughtException, "AmazonS3");
      }
      finally {
        if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
        if (guardHeld && !disposed) ListBucketsGuard.Release();
      }
    }

    public async Task ListMultipartUploads(CancellationToken cancellationToken) {
      RTKCheck();
      CodecException caughtException = null;
      bool guardHeld = false;
      try {
        if (!disposed) { await ListMultipartUploadsGuard.WaitAsync(cancellationToken); guardHeld = true; }
        obj.UseCancellationToken(cancellationToken);
        await obj.ListMultipartUploadsAsync();
      }
      catch (CodecException e) {
        caughtException = e;
        CheckCancelException(caughtException);
        throw new CloudStorageException(caughtException, "AmazonS3");
      }
      finally {
        if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
        if (guardHeld && !disposed) ListMultipartUploadsGuard.Release();
      }
    }

    public async Task ListObjects(CancellationToken cancellationToken) {
      RTKCheck();
      CodecException caughtException = null;
      bool guardHeld = false;
      try {
        if (!disposed) { await ListObjectsGuard.WaitAsync(cancellationToken); guardHeld = true; }
        obj.UseCancellationToken(cancellationToken);
        // This awaits obj.ListObjects instead of a member with an Async suffix. Its result is
        // awaited and its failures are wrapped exactly as in the other methods.
        await obj.ListObjects();
      }
      catch (CodecException e) {
        caughtException = e;
        CheckCancelException(caughtException);
        throw new CloudStorageException(caughtException, "AmazonS3");
      }
      finally {
        if (guardHeld) obj.UseCancellationToken(CancellationToken.None);
        if (guardHeld && !disposed) ListObjectsGuard.Release();
      }
    }
  }
}
