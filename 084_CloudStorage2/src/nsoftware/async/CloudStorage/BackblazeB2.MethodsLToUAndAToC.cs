/*
 * Exposes BackblazeB2 operations as awaitable calls that forward to the inner obj object, each
 * wrapped in the same sequence. A call runs RTKCheck and then, unless the component is disposed,
 * waits on a guard field named for that operation. It then hands the caller's cancellation token
 * to obj, awaits the matching obj method and returns its result, if there is one. The finally
 * block clears obj's token back to CancellationToken.None and releases the guard, but only when
 * the guard was actually taken. A CodecException from obj is first passed to CheckCancelException
 * and, if that returns, is rethrown wrapped in a CloudStorageException.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using nsoftware.async;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
public partial class BackblazeB2: Component, IApiEvents, IProgressEvents, ISslEvents {
	private static readonly object licenseManagerLock = new object();
	private static object httpCtx = null;
	/// <summary>
	/// This is the pattern every cancellable method below repeats. Only the guard field and the obj
	/// method change from one method to the next.
	/// </summary>
	public async Task ListFileVersions(string bucketId, CancellationToken cancellationToken) {
		RTKCheck();
		// Tracks whether the guard was acquired, so that the finally block undoes only what this
		// call actually did.
		bool guardHeld = false;
		try {
		// If WaitAsync is cancelled, it throws before guardHeld is set, so finally neither resets
		// obj's token nor releases a guard this call never took. That OperationCanceledException
		// is not a CodecException, so it reaches the caller unwrapped. After disposal the guard is
		// skipped entirely.
		if (!disposed) { await ListFileVersionsGuard.WaitAsync(cancellationToken); guardHeld = true; }
		// The token is stored on obj rather than passed to ListFileVersionsAsync, so it is shared
		// state. It is set only after the guard is held, so a queued call to the same method
		// cannot replace it while this call runs.
		obj.UseCancellationToken(cancellationToken);
			// ConfigureAwait(false) lets the rest of the method, including finally, continue
			// without returning to the caller's synchronization context.
			await obj.ListFileVersionsAsync(bucketId).ConfigureAwait(false);
		} catch (CodecException ex) {
			// CheckCancelException sees the raw exception first. Only if it returns is the
			// exception wrapped with the class name.
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) ListFileVersionsGuard.Release(); }
	}

	/// <summary>
	/// Token-less overloads like this one pass CancellationToken.None, so the caller cannot cancel
	/// either the guard wait or the obj call.
	/// </summary>
	public Task ListMultipartUploads(string bucketId) {
		return ListMultipartUploads(bucketId, CancellationToken.None);
	}

	public async Task ListMultipartUploads(string bucketId, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await ListMultipartUploadsGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.UseCancellationToken(cancellationToken);
			await obj.ListMultipartUploadsAsync(bucketId).ConfigureAwait(false);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) ListMultipartUploadsGuard.Release(); }
	}

	public Task ListParts(string multipartFileId) {
		return ListParts(multipartFileId, CancellationToken.None);
	}

	public async Task ListParts(string multipartFileId, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await ListPartsGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.UseCancellationToken(cancellationToken);
			// Forwards to ListUploadedPartsAsync; the public name differs from the obj method it
			// calls.
			await obj.ListUploadedPartsAsync(multipartFileId).ConfigureAwait(false);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) ListPartsGuard.Release(); }
	}

	public Task Reset() {
		return Reset(CancellationToken.None);
	}

	public async Task Reset(CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await ResetGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.UseCancellationToken(cancellationToken);
			// Goes through its own guard, so a second Reset waits for the first to finish.
			await obj.ResetClientAsync().ConfigureAwait(false);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) ResetGuard.Release(); }
	}

	public Task SendCustomRequest(string httpMethod, string operation, string requestBody) {
		return SendCustomRequest(httpMethod, operation, requestBody, CancellationToken.None);
	}

	public async Task SendCustomRequest(string httpMethod, string operation, string requestBody, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await SendCustomRequestGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.UseCancellationToken(cancellationToken);
			await obj.SendCustomRequestAsync(httpMethod, operation, requestBody).ConfigureAwait(false);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) SendCustomRequestGuard.Release(); }
	}

	public Task SetDownloadStream(Stream downloadStream) {
		return SetDownloadStream(downloadStream, CancellationToken.None);
	}

	public async Task SetDownloadStream(Stream downloadStream, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await SetDownloadStreamGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.UseCancellationToken(cancellationToken);
			// The stream is handed over as given; this method neither opens, rewinds nor disposes
			// it.
			await obj.UseDownloadStreamAsync(downloadStream).ConfigureAwait(false);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) SetDownloadStreamGuard.Release(); }
	}

	public Task SetUploadStream(Stream uploadStream) {
		return SetUploadStream(uploadStream, CancellationToken.None);
	}

	public async Task SetUploadStream(Stream uploadStream, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await SetUploadStreamGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.UseCancellationToken(cancellationToken);
			// Like SetDownloadStream, this passes the caller's stream object straight through
			// without touching it.
			await obj.UseUploadStreamAsync(uploadStream).ConfigureAwait(false);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) SetUploadStreamGuard.Release(); }
	}

	public Task<string> StartMultipartUpload(string bucketId, string fileName) {
		return StartMultipartUpload(bucketId, fileName, CancellationToken.None);
	}

	/// <summary>
	/// The returned string is whatever obj.StartMultipartUploadAsync yields, passed back unchanged.
	/// </summary>
	public async Task<string> StartMultipartUpload(string bucketId, string fileName, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await StartMultipartUploadGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.UseCancellationToken(cancellationToken);
			// The value is returned from inside try, so finally still clears the token and
			// releases the guard before the caller sees the result.
			return await obj.StartMultipartUploadAsync(bucketId, fileName).ConfigureAwait(false);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) StartMultipartUploadGuard.Release(); }
	}

	public Task UpdateBucket(string bucketId, string newKind, bool newMetadata) {
		return UpdateBucket(bucketId, newKind, newMetadata, CancellationToken.None);
	}

	public async Task UpdateBucket(string bucketId, string newKind, bool newMetadata, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await UpdateBucketGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.UseCancellationToken(cancellationToken);
			// All three arguments, including the bool, go to UpdateBucketAsync unvalidated.
			await obj.UpdateBucketAsync(bucketId, newKind, newMetadata).ConfigureAwait(false);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) UpdateBucketGuard.Release(); }
	}

	public Task<string> UploadFile(string bucketId, string fileName) {
		return UploadFile(bucketId, fileName, CancellationToken.None);
	}

	public async Task<string> UploadFile(string bucketId, string fileName, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await UploadFileGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.UseCancellationToken(cancellationToken);
			// The string from UploadFileAsync is returned to the caller as is.
			return await obj.UploadFileAsync(bucketId, fileName).ConfigureAwait(false);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) UploadFileGuard.Release(); }
	}

	public Task UploadPart(string multipartFileId, int partNumber) {
		return UploadPart(multipartFileId, partNumber, CancellationToken.None);
	}

	public async Task UploadPart(string multipartFileId, int partNumber, CancellationToken cancellationToken) {
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await UploadPartGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.UseCancellationToken(cancellationToken);
			// partNumber is not range-checked here; whatever value is given goes directly to
			// UploadPartAsync.
			await obj.UploadPartAsync(multipartFileId, partNumber).ConfigureAwait(false);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) UploadPartGuard.Release(); }
	}

	/// <summary>
	/// Runs with CancellationToken.None, so the caller has no way to stop the abort once it starts.
	/// </summary>
	public Task AbortMultipartUpload(string multipartFileId) {
		return AbortMultipartUpload(multipartFileId, CancellationToken.None);
	}


	/// <summary>
	/// Runs with CancellationToken.None, like the other token-less overloads.
	/// </summary>
	public Task Authorize() {
		return Authorize(CancellationToken.None);
	}



	/// <summary>
	/// Runs without a cancellation token, so the completion cannot be interrupted by the caller.
	/// </summary>
	public Task CompleteMultipartUpload(string multipartFileId) {
		return CompleteMultipartUpload(multipartFileId, CancellationToken.None);
	}


	/// <summary>
	/// Runs with CancellationToken.None; the returned string comes from the cancellable overload.
	/// </summary>
	public Task<string> Config(string configurationString) {
		return Config(configurationString, CancellationToken.None);
	}

	public async Task<string> Config(string configurationString, CancellationToken cancellationToken) {
			// The four fixed keys are matched exactly and case-sensitively and are answered
			// locally, before RTKCheck, without taking the guard or touching obj. Example:
			// "NodeID" returns SystemInfo.NodeId(), but "nodeid" falls through to obj. A setting
			// such as " usefipscompliantapi=1" matches the next test: the trimmed text starts with
			// the name under a case-insensitive comparison, and '=' sits past index 0.
			// LicenseHelper.o is then called, and execution still continues to obj.
			if (configurationString == "NodeID") return SystemInfo.NodeId();
			else if (configurationString == "BuildInfo") return "24.0.9046";
			else if (configurationString == "MajorVersion") return "24";
			else if (configurationString == "LicenseInfo") return LicenseHelper.D(71, typeof(BackblazeB2), rtk, "");
			else if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) LicenseHelper.o(rtk);
		// Every other string reaches obj through the usual guarded path. This includes null, which
		// fails each test above without throwing.
		RTKCheck();
		bool guardHeld = false;
		try {
		if (!disposed) { await ConfigGuard.WaitAsync(cancellationToken); guardHeld = true; }
		obj.UseCancellationToken(cancellationToken);
			// Unlike the other calls, this await has no ConfigureAwait(false), so it resumes on
			// the caller's context when one exists.
			return await obj.ApplyConfigAsync(configurationString);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, nameof(BackblazeB2));
		} finally { if (guardHeld) obj.UseCancellationToken(CancellationToken.None); if (guardHeld && !disposed) ConfigGuard.Release(); }
	}

	/// <summary>
	/// Passes CancellationToken.None; the new file's identifier string comes from the cancellable
	/// overload.
	/// </summary>
	public Task<string> CopyFile(string srcFileId, string destBucketId, string destFileName) {
		return CopyFile(srcFileId, destBucketId, destFileName, CancellationToken.None);
	}



	/// <summary>
	/// Runs with CancellationToken.None, so copying the part cannot be cancelled by the caller.
	/// </summary>
	public Task CopyPart(string srcFileId, string multipartFileId, int partNumber) {
		return CopyPart(srcFileId, multipartFileId, partNumber, CancellationToken.None);
	}



	/// <summary>
	/// Runs with CancellationToken.None, like the other token-less overloads.
	/// </summary>
	public Task AddMetadata(string name, string value) {
		return AddMetadata(name, value, CancellationToken.None);
	}



	/// <summary>
	/// Runs with CancellationToken.None, so the caller cannot cancel adding the query parameter.
	/// </summary>
	public Task AddQueryParam(string name, string value) {
		return AddQueryParam(name, value, CancellationToken.None);
	}



}
}
