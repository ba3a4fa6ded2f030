using System;
using System.Threading;
using System.Threading.Tasks;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage { 
	public partial class IBMStorage : System.ComponentModel.Component
																, CloudStorage2.IBlockSink, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {
		/// <summary>
		/// Returns the location of the bucket.
		/// </summary>
		public async Task<string> GetBucketLocationAsync(CancellationToken cancellationToken) {
			// RTKCheck runs before the try, so if it throws, the finally is skipped: no guard is
			// released and the token is not reset.
			RTKCheck();
			bool locked = false;
			try {
				// Each operation has its own guard, so two calls to the same operation run one
				// after the other, but different operations do not wait on each other. Once
				// disposed is set, no wait happens. A cancellation during the wait throws
				// OperationCanceledException, which the catch below does not handle.
				if (!disposed) { await GetBucketLocationGuard.WaitAsync(cancellationToken); locked = true; }
				// The token is handed to obj only after the guard wait, so obj sees the token of
				// the call that is now running.
				obj.UseCancellationToken(cancellationToken);
				return await obj.GetBucketLocationAsync();
			}
			catch (CloudStorage2.CodecException _ex) {
				// CheckCancelException sees the codec error before it is wrapped.
				CheckCancelException(_ex);
				// Any other codec error reaches the caller as CloudStorageException tagged
				// "IBMStorage". Exceptions of other types pass through unchanged.
				throw new CloudStorageException(_ex, "IBMStorage");
			}
			finally {
				// Once the guard is held, the token is reset to None on every exit (success, error or
				// cancellation), so later work on obj does not see this call's token.
				if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				// disposed is read again here, so whether the guard is released depends on its
				// value at exit, not at entry.
				if (locked && !disposed) GetBucketLocationGuard.Release();
			}
		}
		

		/// <summary>
		/// Returns a URL for a short lived, public link to the object.
		/// </summary>
		/// <param name="objectName">The name of the requested object.</param>
		/// <param name="expires">Number of seconds the request should be valid for.</param>
		public async Task<string> GetLinkAsync(string objectName, int expires, CancellationToken cancellationToken) {
			RTKCheck();
			bool locked = false;
			try {
				// Same guard, token and error handling as GetBucketLocationAsync, with a guard for
				// this operation only.
				if (!disposed) { await GetLinkGuard.WaitAsync(cancellationToken); locked = true; }
				obj.UseCancellationToken(cancellationToken);
				// expires is a number of seconds, passed on unchanged. The returned link is the
				// task's result.
				return await obj.GetLinkAsync(objectName, expires);
			}
			catch (CloudStorage2.CodecException _ex) {
				CheckCancelException(_ex);
				throw new CloudStorageException(_ex, "IBMStorage");
			}
			finally {
				if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (locked && !disposed) GetLinkGuard.Release();
			}
		}
		

		/// <summary>
		/// Gets the specified object.
		/// </summary>
		/// <param name="objectName">The name of the requested object.</param>
		public async Task GetObjectAsync(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			bool locked = false;
			try {
				// GetObjectAsync and GetObjectInfoAsync use separate guards, so one does not wait
				// on the other.
				if (!disposed) { await GetObjectGuard.WaitAsync(cancellationToken); locked = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.GetObjectAsync(objectName);
			}
			catch (CloudStorage2.CodecException _ex) {
				CheckCancelException(_ex);
				throw new CloudStorageException(_ex, "IBMStorage");
			}
			finally {
				if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (locked && !disposed) GetObjectGuard.Release();
			}
		}
		

		/// <summary>
		/// Gets information about the specified object.
		/// </summary>
		/// <param name="objectName">The name of the requested object.</param>
		public async Task GetObjectInfoAsync(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			bool locked = false;
			try {
				if (!disposed) { await GetObjectInfoGuard.WaitAsync(cancellationToken); locked = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.GetObjectInfoAsync(objectName);
			}
			catch (CloudStorage2.CodecException _ex) {
				CheckCancelException(_ex);
				throw new CloudStorageException(_ex, "IBMStorage");
			}
			finally {
				if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (locked && !disposed) GetObjectInfoGuard.Release();
			}
		}
		

		/// <summary>
		/// Attempts to interrupt the running method.
		/// </summary>
		public async Task InterruptAsync(CancellationToken cancellationToken) {
			RTKCheck();
			bool locked = false;
			try {
				// Interrupt has its own guard, so it does not queue behind a running list or get
				// call holding another guard. It does share obj's single token slot with that
				// call.
				if (!disposed) { await InterruptGuard.WaitAsync(cancellationToken); locked = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.InterruptListingAsync();
			}
			catch (CloudStorage2.CodecException _ex) {
				CheckCancelException(_ex);
				throw new CloudStorageException(_ex, "IBMStorage");
			}
			finally {
				if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (locked && !disposed) InterruptGuard.Release();
			}
		}
		

		/// <summary>
		/// Lists the buckets.
		/// </summary>
		public async Task ListBucketsAsync(CancellationToken cancellationToken) {
			RTKCheck();
			bool locked = false;
			try {
				if (!disposed) { await ListBucketsGuard.WaitAsync(cancellationToken); locked = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.ListBucketsAsync();
			}
			catch (CloudStorage2.CodecException _ex) {
				CheckCancelException(_ex);
				throw new CloudStorageException(_ex, "IBMStorage");
			}
			finally {
				if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (locked && !disposed) ListBucketsGuard.Release();
			}
		}
		

		/// <summary>
		/// Lists the multipart uploads that are in progress.
		/// </summary>
		public async Task ListMultipartUploadsAsync(CancellationToken cancellationToken) {
			RTKCheck();
			bool locked = false;
			try {
				if (!disposed) { await ListMultipartUploadsGuard.WaitAsync(cancellationToken); locked = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.ListMultipartUploadsAsync();
			}
			catch (CloudStorage2.CodecException _ex) {
				CheckCancelException(_ex);
				throw new CloudStorageException(_ex, "IBMStorage");
			}
			finally {
				if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (locked && !disposed) ListMultipartUploadsGuard.Release();
			}
		}
		

		/// <summary>
		/// Lists the objects in the specified bucket.
		/// </summary>
		public async Task ListObjectsAsync(CancellationToken cancellationToken) {
			RTKCheck();
			bool locked = false;
			try {
				if (!disposed) { await ListObjectsGuard.WaitAsync(cancellationToken); locked = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.ListObjects();
			}
			catch (CloudStorage2.CodecException _ex) {
				CheckCancelException(_ex);
				throw new CloudStorageException(_ex, "IBMStorage");
			}
			finally {
				if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (locked && !disposed) ListObjectsGuard.Release();
			}
		}
		

		/// <summary>
		/// Returns the uploaded parts of the currently in progress multipart upload.
		/// </summary>
		/// <param name="objectName">The full name of the object, including any suffixes.</param>
		/// <param name="uploadId">Upload ID hash string to identify the multipart upload whose parts are being listed.</param>
		public async Task ListPartsAsync(string objectName, string uploadId, CancellationToken cancellationToken) {
			RTKCheck();
			bool locked = false;
			try {
				if (!disposed) { await ListPartsGuard.WaitAsync(cancellationToken); locked = true; }
				obj.UseCancellationToken(cancellationToken);
				// objectName and uploadId are passed on as given, with no checks here.
				await obj.ListPartsAsync(objectName, uploadId);
			}
			catch (CloudStorage2.CodecException _ex) {
				CheckCancelException(_ex);
				throw new CloudStorageException(_ex, "IBMStorage");
			}
			finally {
				if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (locked && !disposed) ListPartsGuard.Release();
			}
		}
		

		/// <summary>
		/// Lists the objects in the specified bucket, including archived versions.
		/// </summary>
		public async Task ListVersionsAsync(CancellationToken cancellationToken) {
			RTKCheck();
			bool locked = false;
			try {
				if (!disposed) { await ListVersionsGuard.WaitAsync(cancellationToken); locked = true; }
				obj.UseCancellationToken(cancellationToken);
				await obj.ListVersionsAsync();
			}
			catch (CloudStorage2.CodecException _ex) {
				CheckCancelException(_ex);
				throw new CloudStorageException(_ex, "IBMStorage");
			}
			finally {
				if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (locked && !disposed) ListVersionsGuard.Release();
			}
		}
		
		/// <summary>
		/// Resets the component.
		/// </summary>
		public async Task ResetAsync(CancellationToken cancellationToken) {
			RTKCheck();
			bool locked = false;
			try {
				if (!disposed) { await ResetGuard.WaitAsync(cancellationToken); locked = true; }
				obj.UseCancellationToken(cancellationToken);
				// Reset waits only on ResetGuard, so it can run while calls holding other guards
				// are still in progress.
				await obj.ResetListingAsync();
			}
			catch (CloudStorage2.CodecException _ex) {
				CheckCancelException(_ex);
				throw new CloudStorageException(_ex, "IBMStorage");
			}
			finally {
				if (locked) obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (locked && !disposed) ResetGuard.Release();
			}
		}
	}
}
