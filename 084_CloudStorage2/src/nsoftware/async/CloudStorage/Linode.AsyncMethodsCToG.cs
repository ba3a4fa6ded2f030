using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
	public partial class Linode : Component, IChunkSink, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {
	#region Public Methods

		/// <summary>
		/// Copies a part of an object to another bucket or location within the same bucket.
		/// </summary>
		/// <param name="srcObjectName">The name of the source object.</param>
		/// <param name="destBucket">The destination bucket.</param>
		/// <param name="destObjectName">The name of the object in the destination bucket.</param>
		/// <param name="destPartNumber">Part number when uploading in parts.</param>
		/// <param name="destUploadId">Upload ID of a particular multi-part upload.</param>
		async internal Task CopyObjectPartAsync(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;

			try {
				// Each operation has its own guard, so a second call of the same kind waits here
				// until the first one finishes. Once the component is disposed, the guard is
				// skipped rather than awaited.
				if (!disposed) { await CopyPartGuard.WaitAsync(cancellationToken); guardHeld = true; }
				// The token is set only after the guard is held. Setting it earlier could
				// overwrite the token of a call of the same kind that is still running.
				obj.SetCancellationToken(cancellationToken);
				// The object reads the token stored above rather than taking one as an argument,
				// which is why it must be set before this call.
				await obj.CopyPartAsync(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
			} catch (CodecException ex) {
				// This step runs before wrapping, so a failure caused by cancellation can surface
				// as such instead of as a provider error.
				CheckCancelException(ex);
				// Only CodecException is wrapped. Every other exception, including one raised
				// while waiting on the guard, passes through unchanged.
				throw new CloudStorageException(ex, "Linode");
			} finally {
				// Once the guard is held, the token is reset on every exit path, including failure, so a
				// later call never inherits this call's token.
				if (guardHeld) obj.SetCancellationToken(CancellationToken.None);
				// This mirrors the disposed check on the wait, so the guard is never touched after
				// disposal.
				if (!disposed && guardHeld) CopyPartGuard.Release();
			}
		}

		/// <summary>
		/// Creates a new bucket at the provider.
		/// </summary>
		async internal Task CreateBucketAsync(CancellationToken cancellationToken) {
			RTKCheck();

			bool guardHeld = false;
			try {
				// Calls that create a bucket run one at a time through this guard. This is the
				// same pattern as the copy-part method above.
				if (!disposed) { await CreateBucketGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				await obj.CreateBucketAsync();
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.SetCancellationToken(CancellationToken.None);
				if (!disposed && guardHeld) CreateBucketGuard.Release();
			}
		}

		/// <summary>
		/// Creates a new object at the provider.
		/// </summary>
		/// <param name="objectName">The object name for the new object.</param>
		async internal Task CreateObjectAsync(string objectName, CancellationToken cancellationToken) {
			RTKCheck();

			bool guardHeld = false;
			try {
				// Calls that create an object are serialized by their own guard, not by the one
				// shared with bucket creation.
				if (!disposed) { await CreateObjectGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				await obj.CreateObjectAsync(objectName);
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.SetCancellationToken(CancellationToken.None);
				if (!disposed && guardHeld) CreateObjectGuard.Release();
			}
		}

		/// <summary>
		/// Deletes a bucket.
		/// </summary>
		async internal Task DeleteBucketAsync(CancellationToken cancellationToken) {
			RTKCheck();

			bool guardHeld = false;
			try {
				if (!disposed) { await DeleteBucketGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				await obj.DeleteBucketAsync();
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.SetCancellationToken(CancellationToken.None);
				if (!disposed && guardHeld) DeleteBucketGuard.Release();
			}
		}

		/// <summary>
		/// Deletes an object.
		/// </summary>
		/// <param name="objectName">The name of the object in the current bucket to delete.</param>
		async internal Task DeleteObjectAsync(string objectName, CancellationToken cancellationToken) {
			RTKCheck();

			bool guardHeld = false;
			try {
				// Only calls that delete an object wait on this guard. Calls of other kinds do not
				// wait on it.
				if (!disposed) { await DeleteObjectGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				await obj.DeleteObjectAsync(objectName);
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.SetCancellationToken(CancellationToken.None);
				if (!disposed && guardHeld) DeleteObjectGuard.Release();
			}
		}

		/// <summary>
		/// Disables versioning for the bucket.
		/// </summary>
		async internal Task DisableVersioningAsync(CancellationToken cancellationToken) {
			RTKCheck();

			bool guardHeld = false;
			try {
				// Disabling and enabling versioning use separate guards, so a call of one kind
				// does not wait on a call of the other.
				if (!disposed) { await DisableVersioningGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				await obj.DisableVersioningAsync();
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.SetCancellationToken(CancellationToken.None);
				if (!disposed && guardHeld) DisableVersioningGuard.Release();
			}
		}

		/// <summary>
		/// Does events for the component.
		/// </summary>
		async internal Task DoEventsAsync(CancellationToken cancellationToken) {
			RTKCheck();

			bool guardHeld = false;
			try {
				if (!disposed) { await DoEventsGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				await obj.YieldAsync();
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.SetCancellationToken(CancellationToken.None);
				if (!disposed && guardHeld) DoEventsGuard.Release();
			}
		}

		/// <summary>
		/// Enables versioning for the bucket.
		/// </summary>
		async internal Task EnableVersioningAsync(CancellationToken cancellationToken) {
			RTKCheck();

			bool guardHeld = false;
			try {
				if (!disposed) { await EnableVersioningGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				await obj.EnableVersioningAsync();
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.SetCancellationToken(CancellationToken.None);
				if (!disposed && guardHeld) EnableVersioningGuard.Release();
			}
		}

		/// <summary>
		/// Returns bucket location.
		/// </summary>
		async internal Task<string> GetBucketLocationAsync(CancellationToken cancellationToken) {
			RTKCheck();

			bool guardHeld = false;
			try {
				if (!disposed) { await GetBucketLocationGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				// Returning from inside the try still runs the finally block, which resets the
				// token and releases the guard after the result is obtained.
				return await obj.GetBucketLocationAsync();
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.SetCancellationToken(CancellationToken.None);
				if (!disposed && guardHeld) GetBucketLocationGuard.Release();
			}
		}

		/// <summary>
		/// Returns a link for an object.
		/// </summary>
		/// <param name="objectName">The name of the object to use.</param>
		/// <param name="expires">The number of seconds until the link expires.</param>
		async internal Task<string> GetLinkAsync(string objectName, int expires, CancellationToken cancellationToken) {
			RTKCheck();

			bool guardHeld = false;
			try {
				if (!disposed) { await GetLinkGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				// The expires value is passed through unchanged in seconds; for example, 3600 asks
				// for a link valid for one hour.
				return await obj.GetLinkAsync(objectName, expires);
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.SetCancellationToken(CancellationToken.None);
				if (!disposed && guardHeld) GetLinkGuard.Release();
			}
		}

		/// <summary>
		/// Gets an object from the provider.
		/// </summary>
		/// <param name="objectName">The name of the object to get.</param>
		async internal Task GetObjectAsync(string objectName, CancellationToken cancellationToken) {
			RTKCheck();

			bool guardHeld = false;
			try {
				// Object downloads are serialized by this guard. A cancelled wait throws before
				// any request is made.
				if (!disposed) { await GetObjectGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				await obj.GetObjectAsync(objectName);
			} catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "Linode");
			} finally {
				if (guardHeld) obj.SetCancellationToken(CancellationToken.None);
				if (!disposed && guardHeld) GetObjectGuard.Release();
			}
		}

	#endregion
	}
}
