using System;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.async.CloudStorage {
  partial class BackblazeB2 {

	public async Task AbortMultipartUpload(string multipartFileId, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await AbortMultipartUploadGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.e(cancellationToken);
			// Unlike the list methods, this await has no ConfigureAwait(false), so the
			// continuation resumes on the caller's synchronization context when there is one.
			await obj.gj(multipartFileId);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.e(CancellationToken.None); if (guardHeld && !disposed) AbortMultipartUploadGuard.Release(); }
	}

	/// <summary>
	/// Has its own guard, so it does not wait for other operations to finish before running.
	/// </summary>
	public async Task Authorize(CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.e(cancellationToken);
			await obj.km();
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.e(CancellationToken.None); if (guardHeld && !disposed) AuthorizeGuard.Release(); }
	}


	public async Task CompleteMultipartUpload(string multipartFileId, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await CompleteMultipartUploadGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.e(cancellationToken);
			await obj.gp(multipartFileId);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.e(CancellationToken.None); if (guardHeld && !disposed) CompleteMultipartUploadGuard.Release(); }
	}

	/// <summary>
	/// The returned string is whatever obj.W yields.
	/// </summary>
	public async Task<string> CopyFile(string srcFileId, string destBucketId, string destFileName, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await CopyFileGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.e(cancellationToken);
			return await obj.W(srcFileId, destBucketId, destFileName);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.e(CancellationToken.None); if (guardHeld && !disposed) CopyFileGuard.Release(); }
	}

	/// <summary>
	/// partNumber is passed on unchecked; zero or negative values are not rejected here.
	/// </summary>
	public async Task CopyPart(string srcFileId, string multipartFileId, int partNumber, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await CopyPartGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.e(cancellationToken);
			await obj.X(srcFileId, multipartFileId, partNumber);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.e(CancellationToken.None); if (guardHeld && !disposed) CopyPartGuard.Release(); }
	}

	/// <summary>
	/// Each call runs under the AddMetadata guard only, so repeated adds happen one after another,
	/// never overlapping.
	/// </summary>
	public async Task AddMetadata(string name, string value, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await AddMetadataGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.e(cancellationToken);
			await obj.v(name, value);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.e(CancellationToken.None); if (guardHeld && !disposed) AddMetadataGuard.Release(); }
	}

	/// <summary>
	/// A duplicate name is not checked here; obj.i alone decides what happens to it.
	/// </summary>
	public async Task AddQueryParam(string name, string value, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await AddQueryParamGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.e(cancellationToken);
			await obj.i(name, value);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.e(CancellationToken.None); if (guardHeld && !disposed) AddQueryParamGuard.Release(); }
	}

  }
}
