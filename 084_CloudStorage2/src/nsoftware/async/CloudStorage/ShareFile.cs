using System;
using System.ComponentModel;
using CloudStorage2;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
	public partial class ShareFile : Component, CloudStorage2.ISslEvents, CloudStorage2.IClientHost, CloudStorage2.IProgressEvents {
		#region Methods

		/// <summary>
		/// Sets a user-provided stream in which to save downloaded data.
		/// </summary>
		public Task SetDownloadStream(System.IO.Stream downloadStream) {
			// Overloads without a token pass CancellationToken.None, so they can only end by
			// completing or throwing.
			return SetDownloadStream(downloadStream, CancellationToken.None);
		}

		/// <summary>
		/// Sets a user-provided stream in which to save downloaded data.
		/// </summary>
		public async Task SetDownloadStream(System.IO.Stream downloadStream, CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				// ConfigGuard is shared with Config and SetUploadStream, so changing a stream
				// waits for any running configuration call, and the other way round. After
				// disposal the guard is skipped and calls are no longer serialized.
				if (!disposed) { await ConfigGuard.WaitAsync(cancellationToken); acquired = true; }

				// The token is stored on obj only while the guard is held, so a cancellation
				// reaches only the operation that owns the guard.
				obj.UseCancellationToken(cancellationToken);
				await obj.SetInputStreamAsync((CloudStorage2.ContentStream)downloadStream);
			}
			catch (CodecException e) {
				// A CodecException caused by cancellation is handled by CheckCancelException;
				// every other one is wrapped in a CloudStorageException naming this component, so
				// callers see a single exception type.
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				// The stored token is reset to None before the guard is released. The next caller
				// then never inherits a token that has already been cancelled.
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				// When WaitAsync threw, for example on a cancelled token, acquired is false and
				// nothing is released.
				if (acquired && !disposed) ConfigGuard.Release();
			}
		}

		/// <summary>
		/// Sets a user-provided stream from which to read data during uploads.
		/// </summary>
		public Task SetUploadStream(System.IO.Stream uploadStream) {
			return SetUploadStream(uploadStream, CancellationToken.None);
		}

		/// <summary>
		/// Sets a user-provided stream from which to read data during uploads.
		/// </summary>
		public async Task SetUploadStream(System.IO.Stream uploadStream, CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				// Shares ConfigGuard with SetDownloadStream and Config, so the three never
				// overlap.
				if (!disposed) { await ConfigGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				await obj.SetOutputStreamAsync((CloudStorage2.ContentStream)uploadStream);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) ConfigGuard.Release();
			}
		}

		/// <summary>
		/// Updates the ShareFile client information for the specified user.
		/// </summary>
		public Task UpdateClient(string userId, string firstName, string lastName, string email, string company) {
			return UpdateClient(userId, firstName, lastName, email, company, CancellationToken.None);
		}

		/// <summary>
		/// Updates the ShareFile client information for the specified user.
		/// </summary>
		public async Task UpdateClient(string userId, string firstName, string lastName, string email, string company, CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				// CreateClientGuard also serializes CreateClient, so creating and updating clients
				// never run at the same time.
				if (!disposed) { await CreateClientGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				await obj.UpdateClientAsync(userId, firstName, lastName, email, company);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) CreateClientGuard.Release();
			}
		}

		/// <summary>
		/// Updates the attributes for the specified item.
		/// </summary>
		public Task UpdateItemInfo(string itemId) {
			return UpdateItemInfo(itemId, CancellationToken.None);
		}

		/// <summary>
		/// Updates the attributes for the specified item.
		/// </summary>
		public async Task UpdateItemInfo(string itemId, CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				// DeleteItemGuard is the guard this call waits on, so it runs one at a time with
				// any other operation that uses that guard.
				if (!disposed) { await DeleteItemGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				await obj.UpdateItemInfoAsync(itemId);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) DeleteItemGuard.Release();
			}
		}

		/// <summary>
		/// Updates the attributes for the specified link.
		/// </summary>
		public Task UpdateLink(string linkId) {
			return UpdateLink(linkId, CancellationToken.None);
		}

		/// <summary>
		/// Updates the attributes for the specified link.
		/// </summary>
		public async Task UpdateLink(string linkId, CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				// DeleteLinkGuard serializes this call with any other operation that takes the
				// same guard.
				if (!disposed) { await DeleteLinkGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				await obj.UpdateLinkAsync(linkId);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) DeleteLinkGuard.Release();
			}
		}

		/// <summary>
		/// Updates the attributes for the specified permission.
		/// </summary>
		public Task UpdatePermission(int index, bool recursive) {
			return UpdatePermission(index, recursive, CancellationToken.None);
		}

		/// <summary>
		/// Updates the attributes for the specified permission.
		/// </summary>
		public async Task UpdatePermission(int index, bool recursive, CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				// SetAclGuard is the guard here. The index selects which permission is updated,
				// and recursive is passed to obj unchanged.
				if (!disposed) { await SetAclGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				await obj.UpdatePermissionAsync(index, recursive);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) SetAclGuard.Release();
			}
		}

		/// <summary>
		/// Uploads the specified file to the parent specified by the <i>ParentId</i>.
		/// </summary>
		public Task<string> UploadFile(string fileName, string parentId) {
			return UploadFile(fileName, parentId, CancellationToken.None);
		}

		/// <summary>
		/// Uploads the specified file to the parent specified by the <i>ParentId</i>.
		/// </summary>
		public async Task<string> UploadFile(string fileName, string parentId, CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				// GetFileGuard is held for the whole upload, so any operation sharing that guard
				// waits until the upload finishes or fails.
				if (!disposed) { await GetFileGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				// The string returned by obj is passed back to the caller unchanged.
				return await obj.UploadFileAsync(fileName, parentId);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) GetFileGuard.Release();
			}
		}

		/// <summary>
		/// Adds or replaces a query parameter.
		/// </summary>
		private async Task AddQueryParam(string name, string value, CancellationToken cancellationToken) {
			// Private helper. It follows the same check, guard, token and exception pattern as the
			// public methods, under its own AddQueryParamGuard.
			RTKCheck();
			bool acquired = false;
			try {
				if (!disposed) { await AddQueryParamGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				await obj.AddQueryParamAsync(name, value);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) AddQueryParamGuard.Release();
			}
		}

		/// <summary>
		/// Private step with its own AuthorizeGuard. It follows the same token and exception
		/// handling as the public calls.
		/// </summary>
		private async Task Authorize(CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				if (!disposed) { await AuthorizeGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				await obj.AuthorizeAsync();
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) AuthorizeGuard.Release();
			}
		}

		private async Task CalcAuthorization(CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				if (!disposed) { await CalcAuthorizationGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				// The cast requires obj to be a CloudStorage2.HttpSession. If it is not, an
				// InvalidCastException is thrown, and the catch block does not wrap it because it
				// only handles CodecException.
				await ((CloudStorage2.HttpSession)obj).ResetAuthenticationAsync();
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) CalcAuthorizationGuard.Release();
			}
		}

		/// <summary>
		/// Sets or retrieves a configuration setting.
		/// </summary>
		public Task<string> Config(string configurationString) {
			return Config(configurationString, CancellationToken.None);
		}

		/// <summary>
		/// Sets or retrieves a configuration setting.
		/// </summary>
		public async Task<string> Config(string configurationString, CancellationToken cancellationToken) {
			// These fixed queries return at once, without RTKCheck, the guard or a cancellation
			// token, so they still answer on a disposed instance or while another Config call
			// holds ConfigGuard.
			if (configurationString == "NodeID") return CloudStorage2.SystemInfo.NodeId();
			if (configurationString == "BuildInfo") return "24.0.9046";
			if (configurationString == "MajorVersion") return "24";
			if (configurationString == "LicenseInfo") return CloudStorage2.LicenseHelper.D(81, typeof(ShareFile), rtk, "");
			// A setting that starts with UseFIPSCompliantAPI and contains an assignment is passed
			// to LicenseHelper before the license check and before the guard, so it takes effect
			// ahead of the request that applies it.
			if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
				CloudStorage2.LicenseHelper.o(rtk);
			}
			// Every other string, including a null one, goes through the license check and
			// ConfigGuard like any other call.
			RTKCheck();
			bool acquired = false;
			try {
				if (!disposed) { await ConfigGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				return await obj.GetConfigValueAsync(configurationString);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) ConfigGuard.Release();
			}
		}

		/// <summary>
		/// Copies the item specified by <i>ItemId</i> into the folder specified by <i>ParentId</i>.
		/// </summary>
		public Task<string> CopyItem(string itemId, string parentId) {
			return CopyItem(itemId, parentId, CancellationToken.None);
		}

		/// <summary>
		/// Copies the item specified by <i>ItemId</i> into the folder specified by <i>ParentId</i>.
		/// </summary>
		public async Task<string> CopyItem(string itemId, string parentId, CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				if (!disposed) { await CopyItemGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				// The caller receives whatever string obj returns for the copy.
				return await obj.CopyItemAsync(itemId, parentId);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) CopyItemGuard.Release();
			}
		}

		/// <summary>
		/// Creates a link for one or more items and emails the link.
		/// </summary>
		public Task<string> CreateAndEmailLink(string itemIds, string emails, string subject, string note) {
			return CreateAndEmailLink(itemIds, emails, subject, note, CancellationToken.None);
		}

		/// <summary>
		/// Creates a link for one or more items and emails the link.
		/// </summary>
		public async Task<string> CreateAndEmailLink(string itemIds, string emails, string subject, string note, CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				if (!disposed) { await CreateAndEmailLinkGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				// itemIds and emails are each single strings, passed on as given. Any splitting of
				// several values is left to obj.
				return await obj.CreateAndEmailLinkAsync(itemIds, emails, subject, note);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) CreateAndEmailLinkGuard.Release();
			}
		}

		/// <summary>
		/// Creates a request link for the folder specified by <i>FolderId</i> and emails the link.
		/// </summary>
		public Task<string> CreateAndEmailRequestLink(string folderId, string emails, string subject, string note) {
			return CreateAndEmailRequestLink(folderId, emails, subject, note, CancellationToken.None);
		}

		/// <summary>
		/// Creates a request link for the folder specified by <i>FolderId</i> and emails the link.
		/// </summary>
		public async Task<string> CreateAndEmailRequestLink(string folderId, string emails, string subject, string note, CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				if (!disposed) { await CreateAndEmailRequestLinkGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				// The value returned by obj comes back to the caller unchanged.
				return await obj.CreateAndEmailRequestLinkAsync(folderId, emails, subject, note);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) CreateAndEmailRequestLinkGuard.Release();
			}
		}

		/// <summary>
		/// Creates a new ShareFile client.
		/// </summary>
		public Task<string> CreateClient(string firstName, string lastName, string email, string company) {
			return CreateClient(firstName, lastName, email, company, CancellationToken.None);
		}

		/// <summary>
		/// Creates a new ShareFile client.
		/// </summary>
		public async Task<string> CreateClient(string firstName, string lastName, string email, string company, CancellationToken cancellationToken) {
			RTKCheck();
			bool acquired = false;
			try {
				if (!disposed) { await CreateClientGuard.WaitAsync(cancellationToken); acquired = true; }

				obj.UseCancellationToken(cancellationToken);
				// The string from obj is returned as is. It runs under the same guard as
				// UpdateClient.
				return await obj.CreateClientAsync(firstName, lastName, email, company);
			}
			catch (CodecException e) {
				CheckCancelException(e);
				throw new CloudStorageException (e, "ShareFile");
			}
			finally {
				if (acquired) obj.UseCancellationToken (System.Threading.CancellationToken.None);
				if (acquired && !disposed) CreateClientGuard.Release();
			}
		}

		#endregion
		// Fields.


		static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Static, so it is shared by every ShareFile instance in the process.
		/// </summary>
		static object httpCtx = null;

	}
}
