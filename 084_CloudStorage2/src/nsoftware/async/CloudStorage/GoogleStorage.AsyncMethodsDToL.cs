/*
 * Async entry points of GoogleStorage, each forwarding one storage operation to storageClient and
 * awaiting it. Every method follows the same sequence: RTKCheck, acquire a guard owned by that
 * method unless the component is disposed, register the caller's cancellation token with
 * storageClient, await the call, and in finally reset the registration to CancellationToken.None
 * and release the guard. A CodecException from storageClient goes through CheckCancelException
 * before being wrapped in a CloudStorageException tagged "GoogleStorage". Because each method has
 * its own guard, two calls of the same method run one after the other, while calls of different
 * methods do not wait on each other's guard.
 */
namespace nsoftware.@async.CloudStorage {
using CloudStorage2;
public partial class GoogleStorage: System.ComponentModel.Component, CloudStorage2.IStorageService, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {
#region Public Methods
// ______________________________________________________________________________________
/// <exception cref="CloudStorageException"></exception>
public async System.Threading.Tasks.Task DoEventsAsync(System.Threading.CancellationToken cancellationToken) {
// RTKCheck runs before the guard is taken, so if it throws, nothing has been acquired or
// registered and there is nothing to undo.
RTKCheck();
// The wait sits outside the try block: if the token is cancelled while waiting, the exception
// leaves the method without running the finally, so a guard that was never acquired is not
// released. When disposed is true the guard is not awaited here, and the matching test below skips
// the release.
if (!disposed) await DoEventsGuard.WaitAsync(cancellationToken);
try {
// Registration happens inside try so that the finally below clears it even when the awaited call
// fails.
storageClient.RegisterCancellationCallback(cancellationToken);
// Only CodecException is caught; any other exception passes through unwrapped, after the finally
// has reset the registration and released the guard.
await storageClient.YieldAsync();
} catch (CloudStorage2.CodecException ex) {
// CheckCancelException sees the exception first, so it can raise its own exception in place of the
// wrapped one; if it returns, the wrap on the next line follows.
CheckCancelException(ex);
throw new CloudStorageException(ex, "GoogleStorage");
} finally {
// Resetting to CancellationToken.None keeps this call's token from staying attached to
// storageClient for the next operation that runs through it.
storageClient.RegisterCancellationCallback(System.Threading.CancellationToken.None);
// Mirrors the disposed test made before the wait.
if (!disposed) DoEventsGuard.Release();
}
}
// ______________________________________________________________________________________
/// <summary>Enables Versioning for the Google Cloud Storage.</summary>
/// <exception cref="CloudStorageException"></exception>
public async System.Threading.Tasks.Task EnableVersioningAsync(System.Threading.CancellationToken cancellationToken) {
RTKCheck();
// This guard belongs to EnableVersioningAsync alone; the other methods each take their own.
if (!disposed) await EnableVersioningGuard.WaitAsync(cancellationToken);
try {
storageClient.RegisterCancellationCallback(cancellationToken);
await storageClient.EnableVersioningAsync();
} catch (CloudStorage2.CodecException ex) {
CheckCancelException(ex);
throw new CloudStorageException(ex, "GoogleStorage");
} finally {
storageClient.RegisterCancellationCallback(System.Threading.CancellationToken.None);
if (!disposed) EnableVersioningGuard.Release();
}
}
// ______________________________________________________________________________________
/// <summary>Retrieves the bucket location.</summary>
/// <returns>The location of the bucket.</returns>
/// <exception cref="CloudStorageException"></exception>
public async System.Threading.Tasks.Task<string> GetBucketLocationAsync(System.Threading.CancellationToken cancellationToken) {
RTKCheck();
if (!disposed) await GetBucketLocationGuard.WaitAsync(cancellationToken);
try {
storageClient.RegisterCancellationCallback(cancellationToken);
// The value is returned from inside try, so once storageClient produces the location string, the
// finally still resets the registration and releases the guard before the caller receives it.
return await storageClient.GetBucketLocationAsync();
} catch (CloudStorage2.CodecException ex) {
CheckCancelException(ex);
throw new CloudStorageException(ex, "GoogleStorage");
} finally {
storageClient.RegisterCancellationCallback(System.Threading.CancellationToken.None);
if (!disposed) GetBucketLocationGuard.Release();
}
}
// ______________________________________________________________________________________
/// <summary>Downloads an object from the Google Cloud Storage.</summary>
/// <param name="objectName">Name of the object to download.</param>
/// <exception cref="CloudStorageException"></exception>
public async System.Threading.Tasks.Task GetObjectAsync(string objectName, System.Threading.CancellationToken cancellationToken) {
RTKCheck();
if (!disposed) await GetObjectGuard.WaitAsync(cancellationToken);
try {
storageClient.RegisterCancellationCallback(cancellationToken);
// objectName is passed on unchanged; no null or empty check happens here, so such values reach
// storageClient as given.
await storageClient.GetObjectAsync(objectName);
} catch (CloudStorage2.CodecException ex) {
CheckCancelException(ex);
throw new CloudStorageException(ex, "GoogleStorage");
} finally {
storageClient.RegisterCancellationCallback(System.Threading.CancellationToken.None);
if (!disposed) GetObjectGuard.Release();
}
}
// ______________________________________________________________________________________
/// <summary>Requests information about the object from the Google Cloud Storage.</summary>
/// <param name="objectName">Name of the object to get information about.</param>
/// <exception cref="CloudStorageException"></exception>
public async System.Threading.Tasks.Task GetObjectInfoAsync(string objectName, System.Threading.CancellationToken cancellationToken) {
RTKCheck();
if (!disposed) await GetObjectInfoGuard.WaitAsync(cancellationToken);
try {
storageClient.RegisterCancellationCallback(cancellationToken);
await storageClient.GetObjectInfoAsync(objectName);
} catch (CloudStorage2.CodecException ex) {
CheckCancelException(ex);
throw new CloudStorageException(ex, "GoogleStorage");
} finally {
storageClient.RegisterCancellationCallback(System.Threading.CancellationToken.None);
if (!disposed) GetObjectInfoGuard.Release();
}
}
// ______________________________________________________________________________________
/// <summary>Interrupts the pending request.</summary>
/// <exception cref="CloudStorageException"></exception>
public async System.Threading.Tasks.Task InterruptAsync(System.Threading.CancellationToken cancellationToken) {
RTKCheck();
if (!disposed) await InterruptGuard.WaitAsync(cancellationToken);
try {
storageClient.RegisterCancellationCallback(cancellationToken);
// InterruptAsync forwards to storageClient.InterruptListingAsync under InterruptGuard, so it does
// not queue behind a running listing that holds a different guard, while a second InterruptAsync
// waits for the first to finish.
await storageClient.InterruptListingAsync();
} catch (CloudStorage2.CodecException ex) {
CheckCancelException(ex);
throw new CloudStorageException(ex, "GoogleStorage");
} finally {
storageClient.RegisterCancellationCallback(System.Threading.CancellationToken.None);
if (!disposed) InterruptGuard.Release();
}
}
// ______________________________________________________________________________________
/// <summary>Lists the buckets in the Google Cloud Storage.</summary>
/// <exception cref="CloudStorageException"></exception>
public async System.Threading.Tasks.Task ListBucketsAsync(System.Threading.CancellationToken cancellationToken) {
RTKCheck();
if (!disposed) await ListBucketsGuard.WaitAsync(cancellationToken);
try {
storageClient.RegisterCancellationCallback(cancellationToken);
await storageClient.ListBucketsAsync();
} catch (CloudStorage2.CodecException ex) {
CheckCancelException(ex);
throw new CloudStorageException(ex, "GoogleStorage");
} finally {
storageClient.RegisterCancellationCallback(System.Threading.CancellationToken.None);
if (!disposed) ListBucketsGuard.Release();
}
}
// ______________________________________________________________________________________
/// <summary>Returns a list of multipart uploads that are in progress.</summary>
/// <exception cref="CloudStorageException"></exception>
public async System.Threading.Tasks.Task ListMultipartUploadsAsync(System.Threading.CancellationToken cancellationToken) {
RTKCheck();
if (!disposed) await ListMultipartUploadsGuard.WaitAsync(cancellationToken);
try {
storageClient.RegisterCancellationCallback(cancellationToken);
await storageClient.ListMultipartUploadsAsync();
} catch (CloudStorage2.CodecException ex) {
CheckCancelException(ex);
throw new CloudStorageException(ex, "GoogleStorage");
} finally {
storageClient.RegisterCancellationCallback(System.Threading.CancellationToken.None);
if (!disposed) ListMultipartUploadsGuard.Release();
}
}
// ______________________________________________________________________________________
/// <summary>Lists the objects within a bucket.</summary>
/// <exception cref="CloudStorageException"></exception>
public async System.Threading.Tasks.Task ListObjectsAsync(System.Threading.CancellationToken cancellationToken) {
RTKCheck();
if (!disposed) await ListObjectsGuard.WaitAsync(cancellationToken);
try {
storageClient.RegisterCancellationCallback(cancellationToken);
// The call here is ListObjects rather than an Async-suffixed name, but it is awaited the same way,
// so ListObjectsGuard stays held until it completes.
await storageClient.ListObjects();
} catch (CloudStorage2.CodecException ex) {
CheckCancelException(ex);
throw new CloudStorageException(ex, "GoogleStorage");
} finally {
storageClient.RegisterCancellationCallback(System.Threading.CancellationToken.None);
if (!disposed) ListObjectsGuard.Release();
}
}
// ______________________________________________________________________________________
/// <summary>Lists the parts of a resumable object that have been uploaded so far.</summary>
/// <param name="objectName">Name of the object to retrieve parts for.</param>
/// <param name="uploadId">The UploadID of the resumable upload.</param>
/// <exception cref="CloudStorageException"></exception>
public async System.Threading.Tasks.Task ListPartsAsync(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken) {
RTKCheck();
if (!disposed) await ListPartsGuard.WaitAsync(cancellationToken);
try {
storageClient.RegisterCancellationCallback(cancellationToken);
// objectName and uploadId are passed in that order, unchanged and unchecked.
await storageClient.ListPartsAsync(objectName, uploadId);
} catch (CloudStorage2.CodecException ex) {
CheckCancelException(ex);
throw new CloudStorageException(ex, "GoogleStorage");
} finally {
storageClient.RegisterCancellationCallback(System.Threading.CancellationToken.None);
if (!disposed) ListPartsGuard.Release();
}
}
// ______________________________________________________________________________________
/// <summary>Lists all of the Object versions on Google Cloud Storage.</summary>
/// <exception cref="CloudStorageException"></exception>
public async System.Threading.Tasks.Task ListVersionsAsync(System.Threading.CancellationToken cancellationToken) {
RTKCheck();
if (!disposed) await ListVersionsGuard.WaitAsync(cancellationToken);
try {
storageClient.RegisterCancellationCallback(cancellationToken);
// ListVersionsGuard is held for the whole listing, so a second ListVersionsAsync starts only after
// this one ends.
await storageClient.ListVersionsAsync();
} catch (CloudStorage2.CodecException ex) {
CheckCancelException(ex);
throw new CloudStorageException(ex, "GoogleStorage");
} finally {
storageClient.RegisterCancellationCallback(System.Threading.CancellationToken.None);
if (!disposed) ListVersionsGuard.Release();
}
}
#endregion
}
}
