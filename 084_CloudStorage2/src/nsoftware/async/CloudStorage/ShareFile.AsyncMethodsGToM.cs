/*
 * Async wrappers on the ShareFile component that pass item, link, permission and user requests,
 * moves and interrupts to the inner obj and await them. Every method runs the same steps:
 * RTKCheck, then a wait on that method's own guard unless the component is disposed, then obj is
 * given the caller's cancellation token and the matching obj call is awaited. In a finally, obj's
 * token is reset to CancellationToken.None and the guard is released. A CodecException from obj
 * goes to CheckCancelException and, if that returns, is rethrown as a CloudStorageException tagged
 * "ShareFile".
 */
using System;
using System.ComponentModel;

using nsoftware.@async.CloudStorage;

#nullable disable

namespace nsoftware.@async.CloudStorage {

  public partial class ShareFile : System.ComponentModel.Component, CloudStorage2.IClientHost, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents  {
/// <summary>
/// Awaits obj.GetItemInfoAsync for itemId; the returned Task carries no value.
/// </summary>
public async System.Threading.Tasks.Task GetItemInfoAsync (string itemId, System.Threading.CancellationToken cancellationToken) {
												RTKCheck ();
												try {
										// Each method has its own guard, so two concurrent
										// GetItemInfoAsync calls run one after the other, while
										// calls to other methods are not held by this guard. The
										// wait sits outside the inner try, so a wait that throws
										// never reaches the Release below.
										if (!disposed) await GetItemInfoGuard.WaitAsync(cancellationToken);
										try {
												// The token is set only once the guard is held, so a
												// queued second caller of this same method cannot
												// replace the token of the call already running.
												this.obj.UseCancellationToken (cancellationToken);
		await obj.GetItemInfoAsync(itemId);
		} catch (CloudStorage2.CodecException e) { 
			  // CheckCancelException sees the codec error first; only if it returns normally is
			  // the error wrapped with the component name "ShareFile".
			  CheckCancelException(e);
			  throw new CloudStorageException(e, "ShareFile");
			}
		finally {
			// Resetting to None, on success or failure, keeps this caller's token from applying to
			// whatever obj runs next.
			obj.UseCancellationToken(System.Threading.CancellationToken.None);
			// Release is skipped when disposed is true here, just as the wait above is skipped for
			// a disposed component.
			if (!disposed) GetItemInfoGuard.Release();
		} } finally {}
		}
/// <summary>
/// Only other GetLinkInfoAsync calls are held back, through GetLinkInfoGuard; linkId is forwarded
/// unchanged.
/// </summary>
public async System.Threading.Tasks.Task GetLinkInfoAsync (string linkId, System.Threading.CancellationToken cancellationToken) {
												RTKCheck ();
												try {
										if (!disposed) await GetLinkInfoGuard.WaitAsync(cancellationToken);
										try {
												this.obj.UseCancellationToken (cancellationToken);
		await obj.GetLinkInfoAsync(linkId);
		} catch (CloudStorage2.CodecException e) { 
			  CheckCancelException(e);
			  throw new CloudStorageException(e, "ShareFile");
			}
		finally {
			obj.UseCancellationToken(System.Threading.CancellationToken.None);
			if (!disposed) GetLinkInfoGuard.Release();
		} } finally {}
		}
/// <summary>
/// folderId and userId are forwarded unchanged; nothing is checked here, so null or empty values
/// are left to obj.
/// </summary>
public async System.Threading.Tasks.Task GetPermissionInfoAsync (string folderId, string userId, System.Threading.CancellationToken cancellationToken) {
												RTKCheck ();
												try {
										if (!disposed) await GetPermissionInfoGuard.WaitAsync(cancellationToken);
										try {
												this.obj.UseCancellationToken (cancellationToken);
		await obj.GetPermissionInfoAsync(folderId, userId);
		} catch (CloudStorage2.CodecException e) { 
			  CheckCancelException(e);
			  throw new CloudStorageException(e, "ShareFile");
			}
		finally {
			obj.UseCancellationToken(System.Threading.CancellationToken.None);
			if (!disposed) GetPermissionInfoGuard.Release();
		} } finally {}
		}
/// <summary>
/// userId is forwarded unchanged; calls queue only behind other GetUserInfoAsync calls.
/// </summary>
public async System.Threading.Tasks.Task GetUserInfoAsync (string userId, System.Threading.CancellationToken cancellationToken) {
												RTKCheck ();
												try {
										if (!disposed) await GetUserInfoGuard.WaitAsync(cancellationToken);
										try {
												this.obj.UseCancellationToken (cancellationToken);
		await obj.GetUserInfoAsync(userId);
		} catch (CloudStorage2.CodecException e) { 
			  CheckCancelException(e);
			  throw new CloudStorageException(e, "ShareFile");
			}
		finally {
			obj.UseCancellationToken(System.Threading.CancellationToken.None);
			if (!disposed) GetUserInfoGuard.Release();
		} } finally {}
		}
/// <summary>
/// InterruptAsync waits only on InterruptGuard, so it can start while another operation holds its
/// own guard; a second InterruptAsync waits for the first.
/// </summary>
public async System.Threading.Tasks.Task InterruptAsync (System.Threading.CancellationToken cancellationToken) {
												RTKCheck ();
												try {
										if (!disposed) await InterruptGuard.WaitAsync(cancellationToken);
										try {
												this.obj.UseCancellationToken (cancellationToken);
		await obj.InterruptAsync();
		} catch (CloudStorage2.CodecException e) { 
			  CheckCancelException(e);
			  throw new CloudStorageException(e, "ShareFile");
			}
		finally {
			obj.UseCancellationToken(System.Threading.CancellationToken.None);
			if (!disposed) InterruptGuard.Release();
		} } finally {}
		}
/// <summary>
/// folderId is forwarded unchanged; concurrent listings of any folders share ListItemsGuard and run
/// one at a time.
/// </summary>
public async System.Threading.Tasks.Task ListItemsAsync (string folderId, System.Threading.CancellationToken cancellationToken) {
												RTKCheck ();
												try {
										if (!disposed) await ListItemsGuard.WaitAsync(cancellationToken);
										try {
												this.obj.UseCancellationToken (cancellationToken);
		await obj.ListItemsAsync(folderId);
		} catch (CloudStorage2.CodecException e) { 
			  CheckCancelException(e);
			  throw new CloudStorageException(e, "ShareFile");
			}
		finally {
			obj.UseCancellationToken(System.Threading.CancellationToken.None);
			if (!disposed) ListItemsGuard.Release();
		} } finally {}
		}
/// <summary>
/// linkId is forwarded unchanged; calls queue behind other ListLinkItemsAsync calls.
/// </summary>
public async System.Threading.Tasks.Task ListLinkItemsAsync (string linkId, System.Threading.CancellationToken cancellationToken) {
												RTKCheck ();
												try {
										if (!disposed) await ListLinkItemsGuard.WaitAsync(cancellationToken);
										try {
												this.obj.UseCancellationToken (cancellationToken);
		await obj.ListLinkItemsAsync(linkId);
		} catch (CloudStorage2.CodecException e) { 
			  CheckCancelException(e);
			  throw new CloudStorageException(e, "ShareFile");
			}
		finally {
			obj.UseCancellationToken(System.Threading.CancellationToken.None);
			if (!disposed) ListLinkItemsGuard.Release();
		} } finally {}
		}
/// <summary>
/// Takes no arguments; only the cancellation token reaches obj besides the call itself.
/// </summary>
public async System.Threading.Tasks.Task ListLinksAsync (System.Threading.CancellationToken cancellationToken) {
												RTKCheck ();
												try {
										if (!disposed) await ListLinksGuard.WaitAsync(cancellationToken);
										try {
												this.obj.UseCancellationToken (cancellationToken);
		await obj.ListLinksAsync();
		} catch (CloudStorage2.CodecException e) { 
			  CheckCancelException(e);
			  throw new CloudStorageException(e, "ShareFile");
			}
		finally {
			obj.UseCancellationToken(System.Threading.CancellationToken.None);
			if (!disposed) ListLinksGuard.Release();
		} } finally {}
		}
/// <summary>
/// folderId is forwarded unchanged; calls queue behind other ListPermissionsAsync calls.
/// </summary>
public async System.Threading.Tasks.Task ListPermissionsAsync (string folderId, System.Threading.CancellationToken cancellationToken) {
												RTKCheck ();
												try {
										if (!disposed) await ListPermissionsGuard.WaitAsync(cancellationToken);
										try {
												this.obj.UseCancellationToken (cancellationToken);
		await obj.ListPermissionsAsync(folderId);
		} catch (CloudStorage2.CodecException e) { 
			  CheckCancelException(e);
			  throw new CloudStorageException(e, "ShareFile");
			}
		finally {
			obj.UseCancellationToken(System.Threading.CancellationToken.None);
			if (!disposed) ListPermissionsGuard.Release();
		} } finally {}
		}
/// <summary>
/// Takes no arguments; calls queue behind other ListUsersAsync calls.
/// </summary>
public async System.Threading.Tasks.Task ListUsersAsync (System.Threading.CancellationToken cancellationToken) {
												RTKCheck ();
												try {
										if (!disposed) await ListUsersGuard.WaitAsync(cancellationToken);
										try {
												this.obj.UseCancellationToken (cancellationToken);
		await obj.ListUsersAsync();
		} catch (CloudStorage2.CodecException e) { 
			  CheckCancelException(e);
			  throw new CloudStorageException(e, "ShareFile");
			}
		finally {
			obj.UseCancellationToken(System.Threading.CancellationToken.None);
			if (!disposed) ListUsersGuard.Release();
		} } finally {}
		}
/// <summary>
/// itemId, parentId and newName reach obj in that order, unchecked, so empty or null values are
/// left to obj.
/// </summary>
public async System.Threading.Tasks.Task MoveItemAsync (string itemId, string parentId, string newName, System.Threading.CancellationToken cancellationToken) {
												RTKCheck ();
												try {
										if (!disposed) await MoveItemGuard.WaitAsync(cancellationToken);
										try {
												this.obj.UseCancellationToken (cancellationToken);
		await obj.MoveItemAsync(itemId, parentId, newName);
		} catch (CloudStorage2.CodecException e) { 
			  CheckCancelException(e);
			  throw new CloudStorageException(e, "ShareFile");
			}
		finally {
			obj.UseCancellationToken(System.Threading.CancellationToken.None);
			if (!disposed) MoveItemGuard.Release();
		} } finally {}
		}
};

}
