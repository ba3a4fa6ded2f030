using CloudStorage2;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
	/// <summary>
	///   The ShareFile component provides access to Citrix ShareFile cloud storage.
	/// </summary>
	public partial class ShareFile : System.ComponentModel.Component, CloudStorage2.IClientHost, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {
		/// <summary>
		///   Creates a new folder.
		/// </summary>
		/// <param name="name">The name of the folder.</param>
		/// <param name="parentId">The ID of the parent folder.</param>
		/// <param name="cancellationToken">Token for allowing cancellation.</param>
		/// <returns><c>Task&lt;System.String&gt;</c>: <para>The ID of the created folder.</para></returns>
		public Task<string> CreateFolderAsync(string name, string parentId, CancellationToken cancellationToken = default(CancellationToken)) {
			// This public method only forwards to the internal async method, which does the
			// guarding, cancellation and error wrapping.
			return this.CreateFolderInternalAsync(name, parentId, cancellationToken);
		}
		
		/// <summary>
		/// Every operation below follows the same sequence: check, acquire the guard, attach the
		/// token, call obj, then clear the token and release the guard. If one is changed, the
		/// others should be kept in step.
		/// </summary>
		private async Task<string> CreateFolderInternalAsync(string name, string parentId, CancellationToken cancellationToken = default(CancellationToken)) {
			// RTKCheck runs before the guard is taken and outside the try, so an exception it
			// throws never reaches the finally block and never touches the guard.
			RTKCheck();

			bool acquired = false;
			// Each operation has its own guard, so two different operations may overlap, but a
			// second call to the same operation waits here. The wait happens inside the try, so
			// acquired tells the finally block whether the guard was taken.
			try {
				// After disposal, no wait takes place and the call goes straight to obj with no
				// serialisation.
				if (!disposed) {
					await CreateFolderGuard.WaitAsync(cancellationToken);
					acquired = true;
				}
				// The caller's token is attached to obj right before the call, so it covers only
				// this operation. The finally block clears it afterwards.
				obj.UseCancellationToken(cancellationToken);
				// The folder ID returned by the service is passed straight back to the caller.
				return await obj.CreateFolderAsync(name, parentId);
			} catch(CodecException ex) {
				// CheckCancelException runs before the error is wrapped, so a cancellation can
				// surface differently from a service failure. A service failure is rethrown as
				// CloudStorageException tagged "ShareFile".
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "ShareFile");
			} finally {
				// Clearing the token with CancellationToken.None keeps a spent or cancelled token
				// from staying attached to obj and affecting a later operation. This runs on
				// success, on failure and on cancellation alike.
				if (acquired) obj.UseCancellationToken(CancellationToken.None);
				// The guard is released only when it was taken and the object is not disposed. If
				// the token is cancelled while waiting, WaitAsync throws without taking the guard,
				// so nothing is released.
				if (acquired && !disposed)
					CreateFolderGuard.Release();
			}
		}

		/// <summary>
		///   Create a new share link.
		/// </summary>
		/// <param name="itemIds">The items to include in the share.</param>
		/// <param name="cancellationToken">Token for allowing cancellation.</param>
		/// <returns><c>Task&lt;System.String&gt;</c>: <para>The share ID.</para></returns>
		public Task<string> CreateLinkAsync(string itemIds, CancellationToken cancellationToken = default(CancellationToken)) {
			return this.CreateLinkInternalAsync(itemIds, cancellationToken);
		}
		
		private async Task<string> CreateLinkInternalAsync(string itemIds, CancellationToken cancellationToken = default(CancellationToken)) {
			RTKCheck();

			bool acquired = false;
			try {
				if (!disposed) {
					await CreateLinkGuard.WaitAsync(cancellationToken);
					acquired = true;
				}
				obj.UseCancellationToken(cancellationToken);
				// itemIds is passed through unchanged as a single string. Any splitting into
				// separate items happens inside obj.
				return await obj.CreateLinkAsync(itemIds);
			} catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "ShareFile");
			} finally {
				if (acquired) obj.UseCancellationToken(CancellationToken.None);
				if (acquired && !disposed)
					CreateLinkGuard.Release();
			}
		}

		/// <summary>
		///   Grants a user with an account permission to a folder.
		/// </summary>
		/// <param name="folderId">The ID of the folder.</param>
		/// <param name="userId">The ID of the &quot;to&quot; user.</param>
		/// <param name="recursive">True if permission should apply to all children folders.</param>
		/// <param name="cancellationToken">Token for allowing cancellation.</param>
		/// <returns><c>Task</c></returns>
		public Task CreatePermissionAsync(string folderId, string userId, bool recursive, CancellationToken cancellationToken = default(CancellationToken)) {
			return this.CreatePermissionInternalAsync(folderId, userId, recursive, cancellationToken);
		}
		
		private async Task CreatePermissionInternalAsync(string folderId, string userId, bool recursive, CancellationToken cancellationToken = default(CancellationToken)) {
			RTKCheck();
			
			bool acquired = false;
			try {
				if (!disposed) {
					await CreatePermissionGuard.WaitAsync(cancellationToken);
					acquired = true;
				}
				obj.UseCancellationToken(cancellationToken);
				// When recursive is true, the permission is requested for the folder's child
				// folders as well.
				await obj.CreatePermissionAsync(folderId, userId, recursive);
			} catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "ShareFile");
			} finally {
				if (acquired) obj.UseCancellationToken(CancellationToken.None);
				if (acquired && !disposed)
					CreatePermissionGuard.Release();
			}
		}

		/// <summary>
		///   Request upload links to create or upload a file into an enterprise folder.
		/// </summary>
		/// <param name="folderId">The ID of the folder that the Upload Links will go into.</param>
		/// <param name="cancellationToken">Token for allowing cancellation.</param>
		/// <returns><c>Task&lt;System.String&gt;</c>: <para>The ID of the request made.</para></returns>
		public Task<string> CreateRequestLinkAsync(string folderId, CancellationToken cancellationToken = default(CancellationToken)) {
			return this.CreateRequestLinkInternalAsync(folderId, cancellationToken);
		}
		
		private async Task<string> CreateRequestLinkInternalAsync(string folderId, CancellationToken cancellationToken = default(CancellationToken)) {
			RTKCheck();
			
			bool acquired = false;
			try {
				if (!disposed) {
					await CreateRequestLinkGuard.WaitAsync(cancellationToken);
					acquired = true;
				}
				obj.UseCancellationToken(cancellationToken);
				return await obj.CreateRequestLinkAsync(folderId);
			} catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "ShareFile");
			} finally {
				if (acquired) obj.UseCancellationToken(CancellationToken.None);
				if (acquired && !disposed)
					CreateRequestLinkGuard.Release();
			}
		}

		/// <summary>
		///   Deletes a group of files or folders.
		/// </summary>
		/// <param name="parentId">The parent folder ID of the files.</param>
		/// <param name="itemIds">List of item IDs to delete. Semicolon separated.</param>
		/// <param name="cancellationToken">Token for allowing cancellation.</param>
		/// <returns><c>Task</c></returns>
		public Task DeleteChildItemsAsync(string parentId, string itemIds, CancellationToken cancellationToken = default(CancellationToken)) {
			return this.DeleteChildItemsInternalAsync(parentId, itemIds, cancellationToken);
		}
		
		private async Task DeleteChildItemsInternalAsync(string parentId, string itemIds, CancellationToken cancellationToken = default(CancellationToken)) {
			RTKCheck();
			
			bool acquired = false;
			try {
				if (!disposed) {
					await DeleteChildItemsGuard.WaitAsync(cancellationToken);
					acquired = true;
				}
				obj.UseCancellationToken(cancellationToken);
				// itemIds is a semicolon-separated list and is passed through unchanged as a
				// single string together with parentId.
				await obj.DeleteChildItemsAsync(parentId, itemIds);
			} catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "ShareFile");
			} finally {
				if (acquired) obj.UseCancellationToken(CancellationToken.None);
				if (acquired && !disposed)
					DeleteChildItemsGuard.Release();
			}
		}

		/// <summary>
		///   Delete a client.
		/// </summary>
		/// <param name="userId">The client ID.</param>
		/// <param name="cancellationToken">Token for allowing cancellation.</param>
		/// <returns><c>Task</c></returns>
		public Task DeleteClientAsync(string userId, CancellationToken cancellationToken = default(CancellationToken)) {
			return this.DeleteClientInternalAsync(userId, cancellationToken);
		}
		
		private async Task DeleteClientInternalAsync(string userId, CancellationToken cancellationToken = default(CancellationToken)) {
			RTKCheck();
			
			bool acquired = false;
			try {
				if (!disposed) {
					await DeleteClientGuard.WaitAsync(cancellationToken);
					acquired = true;
				}
				obj.UseCancellationToken(cancellationToken);
				await obj.DeleteClientAsync(userId);
			} catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "ShareFile");
			} finally {
				if (acquired) obj.UseCancellationToken(CancellationToken.None);
				if (acquired && !disposed)
					DeleteClientGuard.Release();
			}
		}

		/// <summary>
		///   Deletes the item unless a protection policy is enabled for the item.
		/// </summary>
		/// <param name="itemId">Id of file or folder to be deleted.</param>
		/// <param name="cancellationToken">Token for allowing cancellation.</param>
		/// <returns><c>Task</c></returns>
		public Task DeleteItemAsync(string itemId, CancellationToken cancellationToken = default(CancellationToken)) {
			return this.DeleteItemInternalAsync(itemId, cancellationToken);
		}
		
		private async Task DeleteItemInternalAsync(string itemId, CancellationToken cancellationToken = default(CancellationToken)) {
			RTKCheck();
			
			bool acquired = false;
			try {
				if (!disposed) {
					await DeleteItemGuard.WaitAsync(cancellationToken);
					acquired = true;
				}
				obj.UseCancellationToken(cancellationToken);
				// If a protection policy is enabled for the item, the service refuses the delete.
				// That refusal arrives here as a CodecException and is rethrown as
				// CloudStorageException.
				await obj.DeleteItemAsync(itemId);
			} catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "ShareFile");
			} finally {
				if (acquired) obj.UseCancellationToken(CancellationToken.None);
				if (acquired && !disposed)
					DeleteItemGuard.Release();
			}
		}

		/// <summary>
		///   Deletes a share (email) history item.
		/// </summary>
		/// <param name="linkId">The ID of the link being deleted.</param>
		/// <param name="cancellationToken">Token for allowing cancellation.</param>
		/// <returns><c>Task</c></returns>
		public Task DeleteLinkAsync(string linkId, CancellationToken cancellationToken = default(CancellationToken)) {
			return this.DeleteLinkInternalAsync(linkId, cancellationToken);
		}
		
		private async Task DeleteLinkInternalAsync(string linkId, CancellationToken cancellationToken = default(CancellationToken)) {
			RTKCheck();
			
			bool acquired = false;
			try {
				if (!disposed) {
					await DeleteLinkGuard.WaitAsync(cancellationToken);
					acquired = true;
				}
				obj.UseCancellationToken(cancellationToken);
				await obj.DeleteLinkAsync(linkId);
			} catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "ShareFile");
			} finally {
				if (acquired) obj.UseCancellationToken(CancellationToken.None);
				if (acquired && !disposed)
					DeleteLinkGuard.Release();
			}
		}

		/// <summary>
		///   Removes all permissions for a given user.
		/// </summary>
		/// <param name="folderId">The &quot;from&quot; folder ID, usually a root ID like &quot;box&quot;.</param>
		/// <param name="userId">The ID of the &quot;to&quot; user.</param>
		/// <param name="cancellationToken">Token for allowing cancellation.</param>
		/// <returns><c>Task</c></returns>
		public Task DeletePermissionAsync(string folderId, string userId, CancellationToken cancellationToken = default(CancellationToken)) {
			return this.DeletePermissionInternalAsync(folderId, userId, cancellationToken);
		}
		
		private async Task DeletePermissionInternalAsync(string folderId, string userId, CancellationToken cancellationToken = default(CancellationToken)) {
			RTKCheck();
			
			bool acquired = false;
			try {
				if (!disposed) {
					await DeletePermissionGuard.WaitAsync(cancellationToken);
					acquired = true;
				}
				obj.UseCancellationToken(cancellationToken);
				await obj.DeletePermissionAsync(folderId, userId);
			} catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "ShareFile");
			} finally {
				if (acquired) obj.UseCancellationToken(CancellationToken.None);
				if (acquired && !disposed)
					DeletePermissionGuard.Release();
			}
		}

		/// <summary>
		///   Download a file.
		/// </summary>
		/// <param name="itemId">Id of file requested.</param>
		/// <param name="cancellationToken">Token for allowing cancellation.</param>
		/// <returns><c>Task</c></returns>
		public Task DownloadFileAsync(string itemId, CancellationToken cancellationToken = default(CancellationToken)) {
			return this.DownloadFileInternalAsync(itemId, cancellationToken);
		}
		
		private async Task DownloadFileInternalAsync(string itemId, CancellationToken cancellationToken = default(CancellationToken)) {
			RTKCheck();
			
			bool acquired = false;
			try {
				if (!disposed) {
					await DownloadFileGuard.WaitAsync(cancellationToken);
					acquired = true;
				}
				obj.UseCancellationToken(cancellationToken);
				// The result of the download is not returned from this method.
				await obj.DownloadFileAsync(itemId);
			} catch(CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "ShareFile");
			} finally {
				if (acquired) obj.UseCancellationToken(CancellationToken.None);
				if (acquired && !disposed)
					DownloadFileGuard.Release();
			}
		}

	} //class ShareFile
} //namespace
