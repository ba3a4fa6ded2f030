/*
 * Exposes bucket, object, listing and multipart operations as async methods that each forward to
 * the shared storageClient. Each token-taking method here follows one sequence: RTKCheck, wait on
 * that operation's own guard unless the component is disposed, hand the caller's token to
 * storageClient, await the client call, then in finally put CancellationToken.None back and
 * release the guard. A CodecException from the client first goes through CheckCancelException and
 * otherwise surfaces as a CloudStorageException tagged "GoogleStorage". The overloads without a
 * token pass CancellationToken.None, which never signals cancellation.
 */
using CloudStorage2;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Threading;

namespace nsoftware.@async.CloudStorage {
	public partial class GoogleStorage : Component, IStorageService, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {
		/// <summary>
		/// Both fields are static, so one lock object and one context slot serve every
		/// GoogleStorage instance; httpCtx starts as null.
		/// </summary>
		private static readonly object licenseManagerLock = new object();private static object httpCtx = null;
		/// <summary>
		/// Returns the string produced by GetBucketLocationAsync unchanged; unlike the other
		/// operations here it has no overload without a token.
		/// </summary>
		public async Task<string> GetBucketLocation(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				// guardAcquired turns true only after WaitAsync completes, so a canceled wait
				// leaves the finally block with nothing to undo. When disposed is already true,
				// the guard is skipped entirely and the call still goes on to storageClient.
				if (!disposed) { await GetBucketLocationGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				// The token is set only after the guard is held, so two calls of the same
				// operation cannot overwrite each other's token mid-call.
				storageClient.UseCancellationToken(cancellationToken);
				return await storageClient.GetBucketLocationAsync();
			}
			catch(CodecException ex) {
				// CheckCancelException gets the first look at the failure; only if it returns does
				// the error become a CloudStorageException. Exceptions other than CodecException,
				// including a canceled WaitAsync, pass through unwrapped.
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				// Putting CancellationToken.None back keeps this caller's token from canceling a
				// later operation on the same client.
				if(guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
				// Release is skipped when disposed turned true during the call, so the guard of a
				// disposed component is left as it is.
				if(guardAcquired && !disposed) GetBucketLocationGuard.Release();
			}
		}
		
		/// <summary>
		/// Cannot be canceled from outside, since it supplies CancellationToken.None.
		/// </summary>
		public Task GetObject(string objectName) {
			return GetObject(objectName, CancellationToken.None);
		}
		
		public async Task GetObject(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await GetObjectGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.UseCancellationToken(cancellationToken);
				// Nothing is returned to the caller; the method completes once GetObjectAsync
				// does.
				await storageClient.GetObjectAsync(objectName);
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
				if(guardAcquired && !disposed) GetObjectGuard.Release();
			}
		}
		
		public Task GetObjectInfo(string objectName) {
			return GetObjectInfo(objectName, CancellationToken.None);
		}
		
		public async Task GetObjectInfo(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await GetObjectInfoGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.UseCancellationToken(cancellationToken);
				// Like GetObject, completes without a result once the client call finishes.
				await storageClient.GetObjectInfoAsync(objectName);
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
				if(guardAcquired && !disposed) GetObjectInfoGuard.Release();
			}
		}
		
		public Task Interrupt() {
			return Interrupt(CancellationToken.None);
		}
		
		public async Task Interrupt(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				// Waits on InterruptGuard rather than on any listing guard, so it does not queue
				// behind a listing running on another guard.
				if (!disposed) { await InterruptGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.UseCancellationToken(cancellationToken);
				// Calls InterruptListingAsync, so the interrupt is aimed at listing work on the
				// client.
				await storageClient.InterruptListingAsync();
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
				if(guardAcquired && !disposed) InterruptGuard.Release();
			}
		}
		
		public Task ListBuckets() {
			return ListBuckets(CancellationToken.None);
		}
		
		public async Task ListBuckets(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await ListBucketsGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.UseCancellationToken(cancellationToken);
				// Same guard, token and error sequence as the other operations; only the client
				// call differs.
				await storageClient.ListBucketsAsync();
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
				if(guardAcquired && !disposed) ListBucketsGuard.Release();
			}
		}
		
		public Task ListMultipartUploads() {
			return ListMultipartUploads(CancellationToken.None);
		}
		
		public async Task ListMultipartUploads(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await ListMultipartUploadsGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.UseCancellationToken(cancellationToken);
				// A CodecException here is wrapped the same way as for every other operation.
				await storageClient.ListMultipartUploadsAsync();
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
				if(guardAcquired && !disposed) ListMultipartUploadsGuard.Release();
			}
		}
		
		public Task ListObjects() {
			return ListObjects(CancellationToken.None);
		}
		
		public async Task ListObjects(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await ListObjectsGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.UseCancellationToken(cancellationToken);
				await storageClient.ListObjects();
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
				if(guardAcquired && !disposed) ListObjectsGuard.Release();
			}
		}
		
		public Task ListParts(string objectName, string uploadId) {
			return ListParts(objectName, uploadId, CancellationToken.None);
		}
		
		/// <summary>
		/// objectName and uploadId are handed to ListPartsAsync unchanged and in the same order.
		/// </summary>
		public async Task ListParts(string objectName, string uploadId, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await ListPartsGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.UseCancellationToken(cancellationToken);
				await storageClient.ListPartsAsync(objectName, uploadId);
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
				if(guardAcquired && !disposed) ListPartsGuard.Release();
			}
		}
		
		public Task ListVersions() {
			return ListVersions(CancellationToken.None);
		}
		
		public async Task ListVersions(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await ListVersionsGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.UseCancellationToken(cancellationToken);
				// The finally block runs whether ListVersionsAsync succeeds, throws or is
				// canceled.
				await storageClient.ListVersionsAsync();
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.UseCancellationToken(CancellationToken.None);
				if(guardAcquired && !disposed) ListVersionsGuard.Release();
			}
		}
		
		/// <summary>
		/// Like every token-free overload below, forwards to the matching overload with
		/// CancellationToken.None.
		/// </summary>
		public Task Reset() {
			return Reset(CancellationToken.None);
		}
		

		
		public Task ResetHeaders() {
			return ResetHeaders(CancellationToken.None);
		}

		
		/// <summary>
		/// The three strings pass through unchanged and in the same order.
		/// </summary>
		public Task SendCustomRequest(string httpMethod, string objectName, string requestBody) {
			return SendCustomRequest(httpMethod, objectName, requestBody, CancellationToken.None);
		}
		

		
		/// <summary>
		/// The stream object is forwarded as is.
		/// </summary>
		public Task SetDownloadStream(Stream downloadStream) {
			return SetDownloadStream(downloadStream, CancellationToken.None);
		}
		

		
		public Task SetUploadStream(Stream uploadStream) {
			return SetUploadStream(uploadStream, CancellationToken.None);
		}
		

		
		/// <summary>
		/// Returns the string task of the token overload without awaiting it.
		/// </summary>
		public Task<string> StartMultipartUpload(string objectName) {
			return StartMultipartUpload(objectName, CancellationToken.None);
		}
		

		
		public Task UpdateBucketACL() {
			return UpdateBucketACL(CancellationToken.None);
		}

		
		public Task UpdateObjectACL(string objectName) {
			return UpdateObjectACL(objectName, CancellationToken.None);
		}

		
		/// <summary>
		/// partNumber and uploadId pass through unchanged alongside objectName.
		/// </summary>
		public Task UploadPart(string objectName, int partNumber, string uploadId) {
			return UploadPart(objectName, partNumber, uploadId, CancellationToken.None);
		}
		

	}
}
