using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Net.Sockets;
using System.Net.Security;
using System.Security;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  ///  <summary>
  ///     The GoogleStorage component implements a client for Google Cloud Storage.
  ///  </summary>
  [System.ComponentModel.LicenseProviderAttribute(typeof(GoogleStorageExtraValues))]
  [System.Obsolete("Please use the async namespace in the .NET 6 assembly instead.")]
  [System.ComponentModel.DefaultEvent("OnTransfer")]
  public partial class GoogleStorage : System.ComponentModel.Component, IStorageService, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {

	/// <summary>
	///   <para>This method creates a bucket.</para>
	/// </summary>
	/// <param name="cancellationToken">A token that may be used by another thread to cancel the operation.</param>
	public async System.Threading.Tasks.Task CreateBucketAsync(System.Threading.CancellationToken cancellationToken) {
		// The licence check sits outside the try block. Its failure therefore reaches the caller
		// as is, without being wrapped in CloudStorageException, and the finally block does not
		// run for it.
		RTKCheck();
		bool guardAcquired = false;
		try {
			// Each operation has its own guard. Overlapping calls to this method queue here, but
			// they do not wait on other operations that use different guards. Once the component
			// is disposed, the guard is neither awaited nor released.
			if (!disposed) { await CreateBucketGuard.WaitAsync(cancellationToken); guardAcquired = true; }
			// The caller's token is handed to the client only after the guard is held. This way a
			// waiting call cannot replace the token of the call that is still running.
			storageClient.UseCancellationToken(cancellationToken);
			await storageClient.CreateBucketAsync();
		} catch (CodecException ex) {
			// Cancellation gets the chance to surface before the generic wrap. A cancelled request
			// can then be told apart from a storage failure.
			CheckCancelException(ex);
			// Every CodecException reaches callers as CloudStorageException tagged with the
			// component name, so callers handle one error type.
			throw new CloudStorageException(ex, "GoogleStorage");
		} finally {
			// The token is reset so that a cancelled or finished caller's token cannot affect the
			// next operation on the same client.
			if (guardAcquired) storageClient.UseCancellationToken(System.Threading.CancellationToken.None);
			// The guard is released only while the component is not disposed. This mirrors the
			// condition on the wait above.
			if (guardAcquired && !disposed) CreateBucketGuard.Release();
		}
	}

	/// <summary>
	///   <para>This method creates an object in a Google Cloud Storage bucket.</para>
	/// </summary>
	///  <param name="objectName">Specifies the name of the new object to be created.</param>
	/// <param name="cancellationToken">A token that may be used by another thread to cancel the operation.</param>
	public async System.Threading.Tasks.Task CreateObjectAsync(string objectName, System.Threading.CancellationToken cancellationToken) {
		RTKCheck();
		bool guardAcquired = false;
		try {
			if (!disposed) { await CreateObjectGuard.WaitAsync(cancellationToken); guardAcquired = true; }
			storageClient.UseCancellationToken(cancellationToken);
			await storageClient.CreateObjectAsync(objectName);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "GoogleStorage");
		} finally {
			if (guardAcquired) storageClient.UseCancellationToken(System.Threading.CancellationToken.None);
			if (guardAcquired && !disposed) CreateObjectGuard.Release();
		}
	}

	/// <summary>
	///   <para>This method deletes a bucket.</para>
	/// </summary>
	/// <param name="cancellationToken">A token that may be used by another thread to cancel the operation.</param>
	public async System.Threading.Tasks.Task DeleteBucketAsync(System.Threading.CancellationToken cancellationToken) {
		RTKCheck();
		bool guardAcquired = false;
		try {
			if (!disposed) { await DeleteBucketGuard.WaitAsync(cancellationToken); guardAcquired = true; }
			storageClient.UseCancellationToken(cancellationToken);
			await storageClient.DeleteBucketAsync();
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "GoogleStorage");
		} finally {
			if (guardAcquired) storageClient.UseCancellationToken(System.Threading.CancellationToken.None);
			if (guardAcquired && !disposed) DeleteBucketGuard.Release();
		}
	}

	/// <summary>
	///   <para>This method deletes an object stored in a Google Cloud Storage bucket.</para>
	/// </summary>
	///  <param name="objectName">The full name of the object to be deleted.</param>
	/// <param name="cancellationToken">A token that may be used by another thread to cancel the operation.</param>
	public async System.Threading.Tasks.Task DeleteObjectAsync(string objectName, System.Threading.CancellationToken cancellationToken) {
		RTKCheck();
		bool guardAcquired = false;
		try {
			if (!disposed) { await DeleteObjectGuard.WaitAsync(cancellationToken); guardAcquired = true; }
			storageClient.UseCancellationToken(cancellationToken);
			await storageClient.DeleteObjectAsync(objectName);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "GoogleStorage");
		} finally {
			if (guardAcquired) storageClient.UseCancellationToken(System.Threading.CancellationToken.None);
			if (guardAcquired && !disposed) DeleteObjectGuard.Release();
		}
	}

	/// <summary>
	///   <para>This method removes object versioning from the bucket.</para>
	/// </summary>
	/// <param name="cancellationToken">A token that may be used by another thread to cancel the operation.</param>
	public async System.Threading.Tasks.Task DisableVersioningAsync(System.Threading.CancellationToken cancellationToken) {
		RTKCheck();
		bool guardAcquired = false;
		try {
			if (!disposed) { await DisableVersioningGuard.WaitAsync(cancellationToken); guardAcquired = true; }
			storageClient.UseCancellationToken(cancellationToken);
			await storageClient.DisableVersioningAsync();
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "GoogleStorage");
		} finally {
			if (guardAcquired) storageClient.UseCancellationToken(System.Threading.CancellationToken.None);
			if (guardAcquired && !disposed) DisableVersioningGuard.Release();
		}
	}

	  /// <summary>
	  ///   <para>This method checks whether versioning is enabled.</para>
	  /// </summary>
	  /// <param name="cancellationToken">A token that may be used by another thread to cancel the operation.</param>
	  public async System.Threading.Tasks.Task<bool> CheckVersioningEnabledAsync(System.Threading.CancellationToken cancellationToken) {
		RTKCheck();
		bool guardAcquired = false;
		try {
			if (!disposed) { await CheckVersioningEnabledGuard.WaitAsync(cancellationToken); guardAcquired = true; }
			storageClient.UseCancellationToken(cancellationToken);
			// The result is returned from inside the try block, so the token is reset and the
			// guard released before the caller sees the value.
			return await storageClient.CheckVersioningEnabledAsync();
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "GoogleStorage");
		} finally {
			if (guardAcquired) storageClient.UseCancellationToken(System.Threading.CancellationToken.None);
			if (guardAcquired && !disposed) CheckVersioningEnabledGuard.Release();
		}
	  }

	/// <summary>
	///   <para>This method completes a multipart upload.</para>
	/// </summary>
	  ///  <param name="objectName">Specifies the name of the object to be updated.</param>
	///  <param name="uploadId">Specifies a unique identifier for the upload.</param>
	/// <param name="cancellationToken">A token that may be used by another thread to cancel the operation.</param>
	public async System.Threading.Tasks.Task CompleteMultipartUploadAsync(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken) {
		RTKCheck();
		bool guardAcquired = false;
		try {
			if (!disposed) { await CompleteMultipartUploadGuard.WaitAsync(cancellationToken); guardAcquired = true; }
			storageClient.UseCancellationToken(cancellationToken);
			// The object name and the upload identifier are passed in that order. They must refer
			// to the same multipart upload.
			await storageClient.CompleteMultipartUploadAsync(objectName, uploadId);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "GoogleStorage");
		} finally {
			if (guardAcquired) storageClient.UseCancellationToken(System.Threading.CancellationToken.None);
			if (guardAcquired && !disposed) CompleteMultipartUploadGuard.Release();
		}
	}

	/// <summary>
	///   <para>This method composes an object from specified source objects.</para>
	/// </summary>
	///  <param name="composedObjectName">Specifies the name of the object to be created.</param>
	/// <param name="cancellationToken">A token that may be used by another thread to cancel the operation.</param>
	public async System.Threading.Tasks.Task ComposeObjectsAsync(string composedObjectName, System.Threading.CancellationToken cancellationToken) {
		RTKCheck();
		bool guardAcquired = false;
		try {
			if (!disposed) { await ComposeObjectsGuard.WaitAsync(cancellationToken); guardAcquired = true; }
			storageClient.UseCancellationToken(cancellationToken);
			// Only the target name is passed here. The source objects are whatever the client
			// already holds when this call runs, so they must be set up before it.
			await storageClient.ComposeObjectAsync(composedObjectName);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "GoogleStorage");
		} finally {
			if (guardAcquired) storageClient.UseCancellationToken(System.Threading.CancellationToken.None);
			if (guardAcquired && !disposed) ComposeObjectsGuard.Release();
		}
	}

	/// <summary>
	///   <para>This method sets or retrieves a configuration setting.</para>
	/// </summary>
	///  <param name="configurationString">A configuration setting to apply or query on the GoogleStorage component.</param>
	/// <param name="cancellationToken">A token that may be used by another thread to cancel the operation.</param>
	/// <returns>This method returns a String.</returns>
	public async System.Threading.Tasks.Task<string> ConfigAsync(string configurationString, System.Threading.CancellationToken cancellationToken) {
		// These fixed keys are answered before the licence check and without taking ConfigGuard,
		// so they work without a valid licence and never wait behind another Config call.
		if (configurationString == "NodeID") return SystemInfo.NodeId();
		if (configurationString == "BuildInfo") return "24.0.9046";
		if (configurationString == "MajorVersion") return "24";
		// The licence summary is produced from the stored key without calling the client.
		if (configurationString == "LicenseInfo") return LicenseHelper.D(48, typeof(GoogleStorage), licenseKey, "");
		// Only an assignment such as "UseFIPSCompliantAPI=true" reaches this branch, because the
		// '=' must come after at least one character. A bare query of the setting skips it. This
		// runs before RTKCheck, so the licence key is handed over before the regular licence
		// check.
		if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
			LicenseHelper.o(licenseKey);
		}
		RTKCheck();
		bool guardAcquired = false;
		try {
			if (!disposed) { await ConfigGuard.WaitAsync(cancellationToken); guardAcquired = true; }
			storageClient.UseCancellationToken(cancellationToken);
			// Any key not answered above goes to the client under the guard. For a query it
			// returns the value, and for an assignment it applies the setting.
			return await storageClient.SendConfigAsync(configurationString);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "GoogleStorage");
		} finally {
			if (guardAcquired) storageClient.UseCancellationToken(System.Threading.CancellationToken.None);
			if (guardAcquired && !disposed) ConfigGuard.Release();
		}
	}

	/// <summary>
	///   <para>This method copies an object from one location to another.</para>
	/// </summary>
	///  <param name="srcObjectName">Specifies the name of the object to be copied, including its folder path if necessary.</param>
	///  <param name="destBucket">Specifies the destination Google Cloud Storage Bucket to copy the object to.</param>
	///  <param name="destObjectName">Specifies the name of the new object to be created.</param>
	/// <param name="cancellationToken">A token that may be used by another thread to cancel the operation.</param>
	public async System.Threading.Tasks.Task CopyObjectAsync(string srcObjectName, string destBucket, string destObjectName, System.Threading.CancellationToken cancellationToken) {
		RTKCheck();
		bool guardAcquired = false;
		try {
			if (!disposed) { await CopyObjectGuard.WaitAsync(cancellationToken); guardAcquired = true; }
			storageClient.UseCancellationToken(cancellationToken);
			// The source object comes from the current bucket. The destination bucket is given
			// separately, so an object can be copied across buckets.
			await storageClient.CopyObjectAsync(srcObjectName, destBucket, destObjectName);
		} catch (CodecException ex) {
			CheckCancelException(ex);
			throw new CloudStorageException(ex, "GoogleStorage");
		} finally {
			if (guardAcquired) storageClient.UseCancellationToken(System.Threading.CancellationToken.None);
			if (guardAcquired && !disposed) CopyObjectGuard.Release();
		}
	}
	}
}
