/*
 * Asynchronous wrappers for Google Drive operations, each forwarding to a matching call on the
 * shared obj instance under the caller's cancellation token. Every method runs the same sequence:
 * RTKCheck, then, unless the component is disposed, an awaited wait on a guard field named for
 * that method, then the token is handed to obj before the awaited operation and reset to
 * CancellationToken.None afterwards. Codec errors from obj pass through CheckCancelException and
 * are rethrown as CloudStorageException tagged "GoogleDrive". Each finally block undoes only what
 * was acquired, keyed on a local guardHeld flag.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Permissions;

using crssync = nsoftware.async.CloudStorage;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage
{
	public partial class GoogleDrive : System.ComponentModel.Component, CloudStorage2.ICloudStorage, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {
			

		#region Public Methods

		/// <summary>
		/// The Task carries no result, so whatever obj.ListSharedDrivesPage produces is not
		/// returned by this method.
		/// </summary>
		public async System.Threading.Tasks.
Task ListSharedDrivesAsync(System.Threading.CancellationToken cancellationToken) {
			this.RTKCheck();
			// guardHeld stays false when the component is disposed or when WaitAsync is cancelled,
			// and the finally block then skips both the token reset and Release, so the guard is
			// never released without having been taken.
			bool guardHeld = false;
			try {
				if (!disposed) {
					// WaitAsync observes the token, so cancellation while queued throws
					// OperationCanceledException, which is not a CodecException and therefore
					// escapes the catch unwrapped.
					await ListSharedDrivesGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					guardHeld = true;
				}
				// The token is set only after the guard is held, so it applies to this call's work
				// on obj.
				this.obj.UseCancellationToken(cancellationToken);
				await this.obj.ListSharedDrivesPage().ConfigureAwait(false);
			} catch (CloudStorage2.CodecException __ex) {
				CloudStorage2.CodecException __rtex = __ex;
				// CheckCancelException sees the codec error first; if it returns, the error is
				// wrapped in CloudStorageException with the original as its inner source and the
				// component name as its second argument.
				this.CheckCancelException(__rtex);
				throw new CloudStorageException(__rtex,"GoogleDrive");
			} finally {
				// Resetting to None keeps the shared obj from staying bound to this caller's token
				// after the call ends, whether it succeeded or threw.
				if (guardHeld) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
				// Release also requires !disposed, so if the component was disposed while the call
				// ran, the guard is not released.
				if (guardHeld && !disposed) ListSharedDrivesGuard.Release();
			}
		}

		
		/// <summary>
		/// resourceId and newParentIds reach obj.MoveResource unchanged; no argument checks happen
		/// here, so null or empty strings are passed as given.
		/// </summary>
		public async System.Threading.Tasks.
Task MoveResourceAsync(string resourceId, string newParentIds, System.Threading.CancellationToken cancellationToken) {
			this.RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) {
					await MoveResourceGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					guardHeld = true;
				}
				this.obj.UseCancellationToken(cancellationToken);
				await this.obj.MoveResource(resourceId, newParentIds).ConfigureAwait(false);
			} catch (CloudStorage2.CodecException __ex) {
				CloudStorage2.CodecException __rtex = __ex;
				this.CheckCancelException(__rtex);
				throw new CloudStorageException(__rtex,"GoogleDrive");
			} finally {
				if (guardHeld) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (guardHeld && !disposed) MoveResourceGuard.Release();
			}
		}

		
		/// <summary>
		/// Same guarded pattern as above, forwarding resourceId and parentIds to obj.RemoveParents
		/// under RemoveParentsGuard.
		/// </summary>
		public async System.Threading.Tasks.
Task RemoveParentsAsync(string resourceId, string parentIds, System.Threading.CancellationToken cancellationToken) {
			this.RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) {
					await RemoveParentsGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					guardHeld = true;
				}
				this.obj.UseCancellationToken(cancellationToken);
				await this.obj.RemoveParents(resourceId, parentIds).ConfigureAwait(false);
			} catch (CloudStorage2.CodecException __ex) {
				CloudStorage2.CodecException __rtex = __ex;
				this.CheckCancelException(__rtex);
				throw new CloudStorageException(__rtex,"GoogleDrive");
			} finally {
				if (guardHeld) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (guardHeld && !disposed) RemoveParentsGuard.Release();
			}
		}

		
		/// <summary>
		/// Both identifiers go to obj.RemoveSharedDriveMember as given, with
		/// RemoveSharedDriveMemberGuard taken first.
		/// </summary>
		public async System.Threading.Tasks.
Task RemoveSharedDriveMemberAsync(string sharedDriveId, string permissionId, System.Threading.CancellationToken cancellationToken) {
			this.RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) {
					await RemoveSharedDriveMemberGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					guardHeld = true;
				}
				this.obj.UseCancellationToken(cancellationToken);
				await this.obj.RemoveSharedDriveMember(sharedDriveId, permissionId).ConfigureAwait(false);
			} catch (CloudStorage2.CodecException __ex) {
				CloudStorage2.CodecException __rtex = __ex;
				this.CheckCancelException(__rtex);
				throw new CloudStorageException(__rtex,"GoogleDrive");
			} finally {
				if (guardHeld) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (guardHeld && !disposed) RemoveSharedDriveMemberGuard.Release();
			}
		}

		
		/// <summary>
		/// Reset forwards to obj.ResetClientAsync and follows the same pattern, so cancellation
		/// applies while waiting for ResetGuard as well as during the reset itself.
		/// </summary>
		public async System.Threading.Tasks.
Task ResetAsync(System.Threading.CancellationToken cancellationToken) {
			this.RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) {
					await ResetGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					guardHeld = true;
				}
				this.obj.UseCancellationToken(cancellationToken);
				await this.obj.ResetClientAsync().ConfigureAwait(false);
			} catch (CloudStorage2.CodecException __ex) {
				CloudStorage2.CodecException __rtex = __ex;
				this.CheckCancelException(__rtex);
				throw new CloudStorageException(__rtex,"GoogleDrive");
			} finally {
				if (guardHeld) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (guardHeld && !disposed) ResetGuard.Release();
			}
		}

		
		/// <summary>
		/// Restoring is carried out by obj.UntrashResource with the given resourceId.
		/// </summary>
		public async System.Threading.Tasks.
Task RestoreResourceAsync(string resourceId, System.Threading.CancellationToken cancellationToken) {
			this.RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) {
					await RestoreResourceGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					guardHeld = true;
				}
				this.obj.UseCancellationToken(cancellationToken);
				await this.obj.UntrashResource(resourceId).ConfigureAwait(false);
			} catch (CloudStorage2.CodecException __ex) {
				CloudStorage2.CodecException __rtex = __ex;
				this.CheckCancelException(__rtex);
				throw new CloudStorageException(__rtex,"GoogleDrive");
			} finally {
				if (guardHeld) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (guardHeld && !disposed) RestoreResourceGuard.Release();
			}
		}

		
		/// <summary>
		/// httpMethod, requestPath and requestBody pass through to obj.SendCustomRequest without
		/// validation.
		/// </summary>
		public async System.Threading.Tasks.
Task SendCustomRequestAsync(string httpMethod, string requestPath, string requestBody, System.Threading.CancellationToken cancellationToken) {
			this.RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) {
					await SendCustomRequestGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					guardHeld = true;
				}
				this.obj.UseCancellationToken(cancellationToken);
				await this.obj.SendCustomRequest(httpMethod, requestPath, requestBody).ConfigureAwait(false);
			} catch (CloudStorage2.CodecException __ex) {
				CloudStorage2.CodecException __rtex = __ex;
				this.CheckCancelException(__rtex);
				throw new CloudStorageException(__rtex,"GoogleDrive");
			} finally {
				if (guardHeld) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (guardHeld && !disposed) SendCustomRequestGuard.Release();
			}
		}

		
		/// <summary>
		/// The stream is cast to CloudStorage2.ContentStream inside the try, after the guard is
		/// held; any other Stream type throws InvalidCastException, which is not a CodecException
		/// and so is not wrapped, while the finally block still releases the guard.
		/// </summary>
		public async System.Threading.Tasks.
Task SetDownloadStreamAsync(System.IO.Stream downloadStream, System.Threading.CancellationToken cancellationToken) {
			this.RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) {
					await SetDownloadStreamGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					guardHeld = true;
				}
				this.obj.UseCancellationToken(cancellationToken);
				await this.obj.SetUploadStream((CloudStorage2.ContentStream)downloadStream).ConfigureAwait(false);
			} catch (CloudStorage2.CodecException __ex) {
				CloudStorage2.CodecException __rtex = __ex;
				this.CheckCancelException(__rtex);
				throw new CloudStorageException(__rtex,"GoogleDrive");
			} finally {
				if (guardHeld) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (guardHeld && !disposed) SetDownloadStreamGuard.Release();
			}
		}

		
		/// <summary>
		/// The same ContentStream cast applies here, and a failed cast propagates unwrapped after
		/// the finally block releases SetUploadStreamGuard.
		/// </summary>
		public async System.Threading.Tasks.
Task SetUploadStreamAsync(System.IO.Stream uploadStream, System.Threading.CancellationToken cancellationToken) {
			this.RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) {
					await SetUploadStreamGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					guardHeld = true;
				}
				this.obj.UseCancellationToken(cancellationToken);
				await this.obj.SetDownloadStream((CloudStorage2.ContentStream)uploadStream).ConfigureAwait(false);
			} catch (CloudStorage2.CodecException __ex) {
				CloudStorage2.CodecException __rtex = __ex;
				this.CheckCancelException(__rtex);
				throw new CloudStorageException(__rtex,"GoogleDrive");
			} finally {
				if (guardHeld) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (guardHeld && !disposed) SetUploadStreamGuard.Release();
			}
		}

		
		/// <summary>
		/// The hidden flag is forwarded with sharedDriveId to obj.ToggleSharedDriveHidden, under
		/// ToggleSharedDriveHiddenGuard.
		/// </summary>
		public async System.Threading.Tasks.
Task ToggleSharedDriveHiddenAsync(string sharedDriveId, bool hidden, System.Threading.CancellationToken cancellationToken) {
			this.RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) {
					await ToggleSharedDriveHiddenGuard.WaitAsync(cancellationToken).ConfigureAwait(false);
					guardHeld = true;
				}
				this.obj.UseCancellationToken(cancellationToken);
				await this.obj.ToggleSharedDriveHidden(sharedDriveId, hidden).ConfigureAwait(false);
			} catch (CloudStorage2.CodecException __ex) {
				CloudStorage2.CodecException __rtex = __ex;
				this.CheckCancelException(__rtex);
				throw new CloudStorageException(__rtex,"GoogleDrive");
			} finally {
				if (guardHeld) this.obj.UseCancellationToken(System.Threading.CancellationToken.None);
				if (guardHeld && !disposed) ToggleSharedDriveHiddenGuard.Release();
			}
		}

		#endregion
	}
}
