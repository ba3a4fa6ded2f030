/*
 * Wraps each AmazonS3 operation in this part of the class as a private async method that forwards
 * to the matching call on obj. The operations are listing parts and versions, resets, custom
 * requests, stream attachment, multipart upload steps and ACL updates. Every method follows one
 * pattern: call RTKCheck, take that operation's own guard unless the component is disposed, give
 * the caller's cancellation token to obj, and await the call. In finally, each method then clears
 * the token and releases the guard. Because each operation has its own guard, concurrent calls of
 * one operation run one at a time, while different operations are not ordered by these guards. A
 * CodecException from obj goes through CheckCancelException and is otherwise rethrown as
 * CloudStorageException; other exceptions propagate unchanged.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
	public partial class AmazonS3 : Component, ICloudStorageClient, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {
		
		private async Task ListPartsAsyncInternal(string objectName, string uploadId, CancellationToken cancellationToken) {
    RTKCheck();
		// guardHeld turns true only after WaitAsync completes. If the wait is canceled it throws
		// something other than a CodecException, which escapes the catch, and the finally then
		// neither resets obj's token nor releases a guard that was never taken.
		bool guardHeld = false;
		try {
			// When disposed is already true the guard is skipped and the call goes ahead without
			// waiting. guardHeld stays false, so the finally leaves obj's token as it was set.
			if (!disposed) { await ListPartsGuard.WaitAsync(cancellationToken); guardHeld = true; }

			// The token is set before the call so that obj can observe cancellation while
			// ListPartsAsync is running.
			obj.UseCancellationToken(cancellationToken);
			await obj.ListPartsAsync(objectName, uploadId);
		} catch (CodecException ex) {
			// CheckCancelException sees the original CodecException before any wrapping. If it
			// returns, the error is rethrown wrapped, with "AmazonS3" as its label.
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "AmazonS3");
		} finally {
			// A default CancellationToken can never be canceled. Setting it here keeps a later
			// call from inheriting this caller's token, which may already be canceled.
			if (guardHeld) obj.UseCancellationToken(new CancellationToken());
			// disposed is checked again because it may have become true while the call was
			// awaited, and in that case the guard is not released.
			if (guardHeld && !disposed) ListPartsGuard.Release();
		}
    }

		private async Task ListVersionsAsyncInternal(CancellationToken cancellationToken) {
    RTKCheck();
		bool guardHeld = false;
		try {
			if (!disposed) { await ListVersionsGuard.WaitAsync(cancellationToken); guardHeld = true; }

			obj.UseCancellationToken(cancellationToken);
			// ListVersionsAsync takes no arguments, so what it lists depends on settings already
			// held by obj.
			await obj.ListVersionsAsync();
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "AmazonS3");
		} finally {
			if (guardHeld) obj.UseCancellationToken(new CancellationToken());
			if (guardHeld && !disposed) ListVersionsGuard.Release();
		}
    }

		private async Task ResetAsyncInternal(CancellationToken cancellationToken) {
    RTKCheck();
		bool guardHeld = false;
		try {
			if (!disposed) { await ResetGuard.WaitAsync(cancellationToken); guardHeld = true; }

			obj.UseCancellationToken(cancellationToken);
			// Reset maps to obj.ResetListingAsync; header reset is a separate operation with its
			// own guard below.
			await obj.ResetListingAsync();
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "AmazonS3");
		} finally {
			if (guardHeld) obj.UseCancellationToken(new CancellationToken());
			if (guardHeld && !disposed) ResetGuard.Release();
		}
    }

		private async Task ResetHeadersAsyncInternal(CancellationToken cancellationToken) {
    RTKCheck();
		bool guardHeld = false;
		try {
			if (!disposed) { await ResetHeadersGuard.WaitAsync(cancellationToken); guardHeld = true; }

			obj.UseCancellationToken(cancellationToken);
			await obj.ResetHeadersAsync();
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "AmazonS3");
		} finally {
			if (guardHeld) obj.UseCancellationToken(new CancellationToken());
			if (guardHeld && !disposed) ResetHeadersGuard.Release();
		}
    }

		private async Task SendCustomRequestAsyncInternal(string httpMethod, string objectName, string requestBody, CancellationToken cancellationToken) {
    RTKCheck();
		bool guardHeld = false;
		try {
			if (!disposed) { await SendCustomRequestGuard.WaitAsync(cancellationToken); guardHeld = true; }

			obj.UseCancellationToken(cancellationToken);
			// httpMethod, objectName and requestBody are forwarded exactly as given, with no
			// checks at this level.
			await obj.SendCustomRequestAsync(httpMethod, objectName, requestBody);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "AmazonS3");
		} finally {
			if (guardHeld) obj.UseCancellationToken(new CancellationToken());
			if (guardHeld && !disposed) SendCustomRequestGuard.Release();
		}
    }

		private async Task SetDownloadStreamAsyncInternal(Stream downloadStream, CancellationToken cancellationToken) {
    RTKCheck();
		bool guardHeld = false;
		try {
			if (!disposed) { await SetDownloadStreamGuard.WaitAsync(cancellationToken); guardHeld = true; }

			obj.UseCancellationToken(cancellationToken);
			// The cast runs inside the try. A null stream passes through as null, while a Stream
			// that is not a ContentStream throws InvalidCastException, which this catch does not
			// handle, though the finally still releases the guard.
			await obj.AttachInputStreamAsync((ContentStream)downloadStream);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "AmazonS3");
		} finally {
			if (guardHeld) obj.UseCancellationToken(new CancellationToken());
			if (guardHeld && !disposed) SetDownloadStreamGuard.Release();
		}
    }

		private async Task SetUploadStreamAsyncInternal(Stream uploadStream, CancellationToken cancellationToken) {
    RTKCheck();
		bool guardHeld = false;
		try {
			if (!disposed) { await SetUploadStreamGuard.WaitAsync(cancellationToken); guardHeld = true; }

			obj.UseCancellationToken(cancellationToken);
			// The upload stream is attached as obj's output stream, the reverse of the download
			// case, and the same cast rules apply.
			await obj.AttachOutputStreamAsync((ContentStream)uploadStream);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "AmazonS3");
		} finally {
			if (guardHeld) obj.UseCancellationToken(new CancellationToken());
			if (guardHeld && !disposed) SetUploadStreamGuard.Release();
		}
    }

		/// <summary>
		/// Returns whatever string obj.StartMultipartUploadAsync produces. Nothing is returned when an exception is
		/// thrown.
		/// </summary>
		private async Task<string> StartMultipartUploadAsyncInternal(string objectName, CancellationToken cancellationToken) {
    RTKCheck();
		string retVal;
		bool guardHeld = false;
		try {
			if (!disposed) { await StartMultipartUploadGuard.WaitAsync(cancellationToken); guardHeld = true; }

			obj.UseCancellationToken(cancellationToken);
			retVal = 
			await obj.StartMultipartUploadAsync(objectName);
			// The return sits inside the try, so the finally clears the token and releases the
			// guard after retVal is obtained but before the caller's await resumes.
			return retVal;
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "AmazonS3");
		} finally {
			if (guardHeld) obj.UseCancellationToken(new CancellationToken());
			if (guardHeld && !disposed) StartMultipartUploadGuard.Release();
		}
    }

		private async Task UpdateBucketACLAsyncInternal(CancellationToken cancellationToken) {
    RTKCheck();
		bool guardHeld = false;
		try {
			if (!disposed) { await UpdateBucketACLGuard.WaitAsync(cancellationToken); guardHeld = true; }

			obj.UseCancellationToken(cancellationToken);
			// No bucket or ACL is passed here, so SetBucketAclAsync works from state already held
			// by obj; the object variant below passes only objectName.
			await obj.SetBucketAclAsync();
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "AmazonS3");
		} finally {
			if (guardHeld) obj.UseCancellationToken(new CancellationToken());
			if (guardHeld && !disposed) UpdateBucketACLGuard.Release();
		}
    }

		private async Task UpdateObjectACLAsyncInternal(string objectName, CancellationToken cancellationToken) {
    RTKCheck();
		bool guardHeld = false;
		try {
			if (!disposed) { await UpdateObjectACLGuard.WaitAsync(cancellationToken); guardHeld = true; }

			obj.UseCancellationToken(cancellationToken);
			await obj.SetObjectAclAsync(objectName);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "AmazonS3");
		} finally {
			if (guardHeld) obj.UseCancellationToken(new CancellationToken());
			if (guardHeld && !disposed) UpdateObjectACLGuard.Release();
		}
    }

		private async Task UploadPartAsyncInternal(string objectName, int partNumber, string uploadId, CancellationToken cancellationToken) {
    RTKCheck();
		bool guardHeld = false;
		try {
			if (!disposed) { await UploadPartGuard.WaitAsync(cancellationToken); guardHeld = true; }

			obj.UseCancellationToken(cancellationToken);
			// partNumber and uploadId are passed through unchecked. Any validation happens inside
			// obj.UploadPartAsync, and its failures arrive wrapped as CloudStorageException.
			await obj.UploadPartAsync(objectName, partNumber, uploadId);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "AmazonS3");
		} finally {
			if (guardHeld) obj.UseCancellationToken(new CancellationToken());
			if (guardHeld && !disposed) UploadPartGuard.Release();
		}
    }

  }
  }
