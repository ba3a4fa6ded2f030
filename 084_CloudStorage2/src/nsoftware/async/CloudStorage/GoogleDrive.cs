/*
 * Each public method here runs one Google Drive operation on the shared inner object obj. Every
 * method follows the same sequence: RTKCheck, take that operation's own guard, store the caller's
 * cancellation token on obj, and await the matching obj call. A CodecException from that call is
 * passed to CheckCancelException and then rethrown as a CloudStorageException. The finally block
 * clears the token and releases the guard. Each method has its own guard field, so calls to the
 * same operation run one at a time, while different operations use separate guards.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Drawing.Design;
using nsoftware.@async;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
	public partial class GoogleDrive : System.ComponentModel.Component, CloudStorage2.ICloudStorage, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {
		
		/// <summary>
		/// Gets information about a permission of a resource.
		/// </summary>
		public async Task GetPermissionInfoAsync(string resourceId, string permissionId, CancellationToken cancellationToken) {
			// RTKCheck runs before the try block, so anything it throws is not wrapped, and no
			// guard or token has been touched yet.
			RTKCheck();
			// guardHeld records whether this call owns the guard. If the wait throws or is
			// skipped, it stays false, and the finally block then neither releases the guard nor
			// resets the token.
			bool guardHeld = false;
			try {
				// Once the component is disposed, the guard is skipped and the call still goes to
				// obj, with guardHeld left false.
				if (!disposed) { await this.GetPermissionInfoGuard.WaitAsync(cancellationToken); guardHeld = true; }
				// The token is stored on obj rather than passed as an argument, so it has to be
				// set after the guard is taken and before the awaited call reads it.
				obj.SetCancellationToken(cancellationToken);
				await obj.GetPermissionInfo(resourceId, permissionId);
			}
			catch (CloudStorage2.CodecException e) {
				// CheckCancelException sees the codec error first. If it returns normally, the
				// error is wrapped with the component name "GoogleDrive". Exceptions that are not
				// CodecException pass through unwrapped.
				CheckCancelException(e);
				throw new CloudStorageException(e, "GoogleDrive");
			}
			finally {
				// Resetting to CancellationToken.None stops this caller's token from staying on
				// obj for whichever operation runs next.
				if (guardHeld) this.obj.SetCancellationToken(CancellationToken.None);
				// If the component was disposed while the call was awaiting, the guard is not
				// released even though guardHeld is true.
				if (guardHeld && !disposed) this.GetPermissionInfoGuard.Release();
			}
		}
		
		/// <summary>
		/// Gets information about one or more resources.
		/// </summary>
		public async Task GetResourceInfoAsync(string resourceIds, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await this.GetResourceInfoGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				// resourceIds is forwarded as one string, so a request for several resources still
				// makes a single obj call under a single guard acquisition.
				await obj.GetResourceInfo(resourceIds);
			}
			catch (CloudStorage2.CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException(e, "GoogleDrive");
			}
			finally {
				if (guardHeld) this.obj.SetCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) this.GetResourceInfoGuard.Release();
			}
		}
		
		/// <summary>
		/// Gets information about a shared drive.
		/// </summary>
		public async Task GetSharedDriveInfoAsync(string sharedDriveId, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await this.GetSharedDriveInfoGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				// Only GetSharedDriveInfoGuard is held here, so this call can run at the same time
				// as a different operation's method.
				await obj.GetSharedDriveInfo(sharedDriveId);
			}
			catch (CloudStorage2.CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException(e, "GoogleDrive");
			}
			finally {
				if (guardHeld) this.obj.SetCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) this.GetSharedDriveInfoGuard.Release();
			}
		}
		
		/// <summary>
		/// Gets the status of the current upload.
		/// </summary>
		public async Task GetUploadStatusAsync(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await this.GetUploadStatusGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				// No argument is passed; the status comes entirely from state that obj keeps about
				// the current upload.
				await obj.GetUploadStatus();
			}
			catch (CloudStorage2.CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException(e, "GoogleDrive");
			}
			finally {
				if (guardHeld) this.obj.SetCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) this.GetUploadStatusGuard.Release();
			}
		}
		
		/// <summary>
		/// Interrupt the current method.
		/// </summary>
		public async Task InterruptAsync(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				// Interrupt waits only on InterruptGuard, so a call to another operation holding
				// its own guard does not block it.
				if (!disposed) { await this.InterruptGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				await obj.Interrupt();
			}
			catch (CloudStorage2.CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException(e, "GoogleDrive");
			}
			finally {
				// Interrupt clears the token on obj in the same way as the other operations once
				// it finishes.
				if (guardHeld) this.obj.SetCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) this.InterruptGuard.Release();
			}
		}
		
		/// <summary>
		/// Retrieve a list of changes made to items (files and folders) in a user's Drive.
		/// </summary>
		public async Task ListChangesAsync(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await this.ListChangesGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				// ListChanges takes no parameters; what it returns depends only on state already
				// held by obj.
				await obj.ListChanges();
			}
			catch (CloudStorage2.CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException(e, "GoogleDrive");
			}
			finally {
				if (guardHeld) this.obj.SetCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) this.ListChangesGuard.Release();
			}
		}
		
		/// <summary>
		/// List the children of one or more folders.
		/// </summary>
		public async Task ListChildrenAsync(string folderIds, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await this.ListChildrenGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				// folderIds is passed through unchanged as one string, in the same way as
				// resourceIds in GetResourceInfoAsync.
				await obj.ListChildren(folderIds);
			}
			catch (CloudStorage2.CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException(e, "GoogleDrive");
			}
			finally {
				if (guardHeld) this.obj.SetCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) this.ListChildrenGuard.Release();
			}
		}
		
		/// <summary>
		/// List parent folders of a file (or folder).
		/// </summary>
		public async Task ListParentsAsync(string resourceId, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await this.ListParentsGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				// resourceId goes straight to obj.ListParents with no checking here, so an empty
				// or null value reaches obj unchanged.
				await obj.ListParents(resourceId);
			}
			catch (CloudStorage2.CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException(e, "GoogleDrive");
			}
			finally {
				if (guardHeld) this.obj.SetCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) this.ListParentsGuard.Release();
			}
		}
		
		/// <summary>
		/// Retrieve a list of permissions for a resource.
		/// </summary>
		public async Task ListPermissionsAsync(string resourceId, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await this.ListPermissionsGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				// A cancellation that fires during this call reaches obj only through the token
				// stored just above.
				await obj.ListPermissions(resourceId);
			}
			catch (CloudStorage2.CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException(e, "GoogleDrive");
			}
			finally {
				if (guardHeld) this.obj.SetCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) this.ListPermissionsGuard.Release();
			}
		}
		
		/// <summary>
		/// Retrieve a file listing of the user's files.
		/// </summary>
		public async Task ListResourcesAsync(CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await this.ListResourcesGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				// Like ListChangesAsync, this listing takes no arguments and depends only on state
				// already held by obj.
				await obj.ListResources();
			}
			catch (CloudStorage2.CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException(e, "GoogleDrive");
			}
			finally {
				if (guardHeld) this.obj.SetCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) this.ListResourcesGuard.Release();
			}
		}
		
		/// <summary>
		/// Retrieve a list of revisions for a file.
		/// </summary>
		public async Task ListRevisionsAsync(string fileId, CancellationToken cancellationToken) {
			RTKCheck();
			bool guardHeld = false;
			try {
				if (!disposed) { await this.ListRevisionsGuard.WaitAsync(cancellationToken); guardHeld = true; }
				obj.SetCancellationToken(cancellationToken);
				// fileId is forwarded unchanged. A failure from obj is translated by the catch
				// block below and, like every other path, still reaches the finally block that
				// clears the token.
				await obj.ListRevisions(fileId);
			}
			catch (CloudStorage2.CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException(e, "GoogleDrive");
			}
			finally {
				if (guardHeld) this.obj.SetCancellationToken(CancellationToken.None);
				if (guardHeld && !disposed) this.ListRevisionsGuard.Release();
			}
		}

	}
}
