using System;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
  partial class GoogleStorage {
		/// <summary>
		/// Reset waits only on its own guard. Other operations can still be running on the same
		/// client while it runs.
		/// </summary>
		public async Task Reset(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await ResetGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.e(cancellationToken);
				await storageClient.r();
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.e(CancellationToken.None);
				if(guardAcquired && !disposed) ResetGuard.Release();
			}
		}

		
		public async Task ResetHeaders(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await ResetHeadersGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.e(cancellationToken);
				await storageClient.t();
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.e(CancellationToken.None);
				if(guardAcquired && !disposed) ResetHeadersGuard.Release();
			}
		}

		/// <summary>
		/// The three strings are passed to the client unchanged, and no null or empty check happens
		/// here.
		/// </summary>
		public async Task SendCustomRequest(string httpMethod, string objectName, string requestBody, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await SendCustomRequestGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.e(cancellationToken);
				await storageClient.g(httpMethod, objectName, requestBody);
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.e(CancellationToken.None);
				if(guardAcquired && !disposed) SendCustomRequestGuard.Release();
			}
		}

		/// <summary>
		/// The stream is handed to the client without being read, copied or disposed here. The
		/// caller keeps ownership of it.
		/// </summary>
		public async Task SetDownloadStream(Stream downloadStream, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await SetDownloadStreamGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.e(cancellationToken);
				await storageClient.o(downloadStream);
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.e(CancellationToken.None);
				if(guardAcquired && !disposed) SetDownloadStreamGuard.Release();
			}
		}

		/// <summary>
		/// The stream is handed to the client without being read, copied or disposed here. The
		/// caller keeps ownership of it.
		/// </summary>
		public async Task SetUploadStream(Stream uploadStream, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await SetUploadStreamGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.e(cancellationToken);
				await storageClient.m(uploadStream);
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.e(CancellationToken.None);
				if(guardAcquired && !disposed) SetUploadStreamGuard.Release();
			}
		}

		/// <summary>
		/// The string from the client is returned unchanged.
		/// </summary>
		public async Task<string> StartMultipartUpload(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await StartMultipartUploadGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.e(cancellationToken);
				return await storageClient.bW(objectName);
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.e(CancellationToken.None);
				if(guardAcquired && !disposed) StartMultipartUploadGuard.Release();
			}
		}

		
		public async Task UpdateBucketACL(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await UpdateBucketACLGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.e(cancellationToken);
				await storageClient.cZ();
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.e(CancellationToken.None);
				if(guardAcquired && !disposed) UpdateBucketACLGuard.Release();
			}
		}

		
		public async Task UpdateObjectACL(string objectName, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await UpdateObjectACLGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.e(cancellationToken);
				await storageClient.dt(objectName);
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.e(CancellationToken.None);
				if(guardAcquired && !disposed) UpdateObjectACLGuard.Release();
			}
		}

		/// <summary>
		/// The part number and upload ID are passed through without range or null checks.
		/// </summary>
		public async Task UploadPart(string objectName, int partNumber, string uploadId, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardAcquired = false;
			try {
				if (!disposed) { await UploadPartGuard.WaitAsync(cancellationToken); guardAcquired = true; }
				storageClient.e(cancellationToken);
				await storageClient.fh(objectName, partNumber, uploadId);
			}
			catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "GoogleStorage");
			}
			finally {
				if(guardAcquired) storageClient.e(CancellationToken.None);
				if(guardAcquired && !disposed) UploadPartGuard.Release();
			}
		}

  }
}
