/*
 * Asynchronous wrappers that forward each call to the shared obj instance and await its result.
 * Every method runs in the same order. It calls RTKCheck, then waits on its own guard unless the
 * component is disposed, then installs the caller's token on obj and awaits the forwarded call. In
 * finally it resets the token to CancellationToken.None and releases the guard. A CodecException
 * from obj goes to CheckCancelException and, if that returns, is rethrown as CloudStorageException
 * tagged "DigitalOcean". Other exception types propagate unwrapped.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {
public partial class DigitalOcean : System.ComponentModel.Component, CloudStorage2.ICloudStorage2, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {

 /// <summary>
 ///   Gets the location of the bucket.
 /// </summary>
 public async Task<string> GetBucketLocationAsync(CancellationToken cancellationToken = default(CancellationToken)) {
 // RTKCheck runs before any guard is taken, so if it throws there is nothing to release or reset.
 RTKCheck();
 bool guardTaken = false;
 try {
   // guardTaken becomes true only after WaitAsync completes. If the token cancels while waiting,
   // the flag stays false and the finally block neither resets the token nor releases the guard.
   // Once disposed, the guard is skipped and the call goes ahead without it.
   if(!disposed) { await GetBucketLocationGuard.WaitAsync(cancellationToken); guardTaken = true; }
   // The token is attached only after the guard is held, so a caller still waiting cannot replace
   // the token of a call already running under the same guard.
   obj.UseCancellationToken(cancellationToken);
  // The location string comes straight from obj; this wrapper does not alter it.
  return await obj.GetBucketLocationAsync();
 }
 catch(CloudStorage2.CodecException ex) {
  // CheckCancelException sees the raw exception before any wrapping; if it returns normally, the
  // next line wraps it.
  CheckCancelException(ex);
  // The original exception is kept as the cause, with "DigitalOcean" naming the component.
  throw new CloudStorageException(ex, "DigitalOcean");
 }
 finally {
  // Resetting to None keeps a finished call's token from affecting later calls made through obj.
  if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
  // If the component was disposed while this call ran, the guard stays unreleased even though it
  // was taken.
  if(guardTaken && !disposed) GetBucketLocationGuard.Release();
 }
 }

 /// <summary>
 ///   Gets a link to an object.
 /// </summary>
 public async Task<string> GetLinkAsync(string objectName, int expires, CancellationToken cancellationToken = default(CancellationToken)) {
 RTKCheck();
 bool guardTaken = false;
 try {
   if(!disposed) { await GetLinkGuard.WaitAsync(cancellationToken); guardTaken = true; }
   obj.UseCancellationToken(cancellationToken);
  // objectName and expires pass through unchanged, and any checking of them is left to obj.
  return await obj.GetLinkAsync(objectName, expires);
 }
 catch(CloudStorage2.CodecException ex) {
  CheckCancelException(ex);
  throw new CloudStorageException(ex, "DigitalOcean");
 }
 finally {
  if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
  if(guardTaken && !disposed) GetLinkGuard.Release();
 }
 }

 /// <summary>
 ///   Gets an object.
 /// </summary>
 public async Task GetObjectAsync(string objectName, CancellationToken cancellationToken = default(CancellationToken)) {
 RTKCheck();
 bool guardTaken = false;
 try {
   if(!disposed) { await GetObjectGuard.WaitAsync(cancellationToken); guardTaken = true; }
   obj.UseCancellationToken(cancellationToken);
  // This wrapper returns no value; the task only signals completion or failure.
  await obj.GetObjectAsync(objectName);
 }
 catch(CloudStorage2.CodecException ex) {
  CheckCancelException(ex);
  throw new CloudStorageException(ex, "DigitalOcean");
 }
 finally {
  if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
  if(guardTaken && !disposed) GetObjectGuard.Release();
 }
 }

 /// <summary>
 ///   Gets information about an object.
 /// </summary>
 public async Task GetObjectInfoAsync(string objectName, CancellationToken cancellationToken = default(CancellationToken)) {
 RTKCheck();
 bool guardTaken = false;
 try {
   if(!disposed) { await GetObjectInfoGuard.WaitAsync(cancellationToken); guardTaken = true; }
   obj.UseCancellationToken(cancellationToken);
  await obj.GetObjectInfoAsync(objectName);
 }
 catch(CloudStorage2.CodecException ex) {
  CheckCancelException(ex);
  throw new CloudStorageException(ex, "DigitalOcean");
 }
 finally {
  if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
  if(guardTaken && !disposed) GetObjectInfoGuard.Release();
 }
 }

 /// <summary>
 ///   Interrupts the current action.
 /// </summary>
 public async Task InterruptAsync(CancellationToken cancellationToken = default(CancellationToken)) {
 RTKCheck();
 bool guardTaken = false;
 try {
   if(!disposed) { await InterruptGuard.WaitAsync(cancellationToken); guardTaken = true; }
   obj.UseCancellationToken(cancellationToken);
  // Interrupt forwards to obj.InterruptListingAsync under its own guard. It therefore does not
  // queue behind a listing call that holds a different guard.
  await obj.InterruptListingAsync();
 }
 catch(CloudStorage2.CodecException ex) {
  CheckCancelException(ex);
  throw new CloudStorageException(ex, "DigitalOcean");
 }
 finally {
  if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
  if(guardTaken && !disposed) InterruptGuard.Release();
 }
 }

 /// <summary>
 ///   Lists the buckets in the account.
 /// </summary>
 public async Task ListBucketsAsync(CancellationToken cancellationToken = default(CancellationToken)) {
 RTKCheck();
 bool guardTaken = false;
 try {
   if(!disposed) { await ListBucketsGuard.WaitAsync(cancellationToken); guardTaken = true; }
   obj.UseCancellationToken(cancellationToken);
  // Bucket listing takes no arguments, so the only state passed to obj is the installed token.
  await obj.ListBucketsAsync();
 }
 catch(CloudStorage2.CodecException ex) {
  CheckCancelException(ex);
  throw new CloudStorageException(ex, "DigitalOcean");
 }
 finally {
  if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
  if(guardTaken && !disposed) ListBucketsGuard.Release();
 }
 }

 /// <summary>
 ///   List incomplete multipart uploads.
 /// </summary>
 public async Task ListMultipartUploadsAsync(CancellationToken cancellationToken = default(CancellationToken)) {
 RTKCheck();
 bool guardTaken = false;
 try {
   if(!disposed) { await ListMultipartUploadsGuard.WaitAsync(cancellationToken); guardTaken = true; }
   obj.UseCancellationToken(cancellationToken);
  // Follows the same guard, token and wrapping order as the other methods, with no arguments
  // passed to obj.
  await obj.ListMultipartUploadsAsync();
 }
 catch(CloudStorage2.CodecException ex) {
  CheckCancelException(ex);
  throw new CloudStorageException(ex, "DigitalOcean");
 }
 finally {
  if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
  if(guardTaken && !disposed) ListMultipartUploadsGuard.Release();
 }
 }

 /// <summary>
 ///   Gets information about objects stored in the bucket.
 /// </summary>
 public async Task ListObjectsAsync(CancellationToken cancellationToken = default(CancellationToken)) {
 RTKCheck();
 bool guardTaken = false;
 try {
   if(!disposed) { await ListObjectsGuard.WaitAsync(cancellationToken); guardTaken = true; }
   obj.UseCancellationToken(cancellationToken);
  // The awaited call here is obj.ListObjects; the surrounding guard, token handling and exception
  // wrapping match the other list methods.
  await obj.ListObjects();
 }
 catch(CloudStorage2.CodecException ex) {
  CheckCancelException(ex);
  throw new CloudStorageException(ex, "DigitalOcean");
 }
 finally {
  if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
  if(guardTaken && !disposed) ListObjectsGuard.Release();
 }
 }

 /// <summary>
 ///   Lists the parts of an upload.
 /// </summary>
 public async Task ListPartsAsync(string objectName, string uploadId, CancellationToken cancellationToken = default(CancellationToken)) {
 RTKCheck();
 bool guardTaken = false;
 try {
   if(!disposed) { await ListPartsGuard.WaitAsync(cancellationToken); guardTaken = true; }
   obj.UseCancellationToken(cancellationToken);
  // objectName and uploadId are passed unchanged and together identify the upload whose parts are
  // listed.
  await obj.ListPartsAsync(objectName, uploadId);
 }
 catch(CloudStorage2.CodecException ex) {
  CheckCancelException(ex);
  throw new CloudStorageException(ex, "DigitalOcean");
 }
 finally {
  if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
  if(guardTaken && !disposed) ListPartsGuard.Release();
 }
 }

 /// <summary>
 ///   List versions of objects in the bucket.
 /// </summary>
 public async Task ListVersionsAsync(CancellationToken cancellationToken = default(CancellationToken)) {
 RTKCheck();
 bool guardTaken = false;
 try {
   if(!disposed) { await ListVersionsGuard.WaitAsync(cancellationToken); guardTaken = true; }
   obj.UseCancellationToken(cancellationToken);
  // Version listing likewise takes no arguments and relies only on the token installed above.
  await obj.ListVersionsAsync();
 }
 catch(CloudStorage2.CodecException ex) {
  CheckCancelException(ex);
  throw new CloudStorageException(ex, "DigitalOcean");
 }
 finally {
  if(guardTaken) obj.UseCancellationToken(CancellationToken.None);
  if(guardTaken && !disposed) ListVersionsGuard.Release();
 }
 }
}
}
