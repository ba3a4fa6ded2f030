using System;
using System.ComponentModel;
#if (NETCOMPACT || NETWIN)
using System.Windows.Forms;
#endif
using CloudStorage2;

namespace nsoftware.@async.CloudStorage{
using System.Threading;
using System.Threading.Tasks;
	using nsoftware.@async.CloudStorage;
	public partial class AzureBlob : Component, CloudStorage2.IAsyncComponent , CloudStorage2.IProgressEvents , CloudStorage2.ISslEvents {

		public async Task CalcAuthorization(CancellationToken cancellationToken)
		{
			RTKCheck();
			bool mustRelease = false;
			try {
				try {
					if (!disposed) {
						await CalcAuthorizationGuard.WaitAsync(cancellationToken);
						mustRelease = true;
					}
					obj.UseCancellationToken(cancellationToken);
					await ((HttpSession)obj).ResetAuthenticationAsync();
				}
				catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "AzureBlob");
				}
			}
			finally {
				if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
				if (mustRelease && !disposed) { CalcAuthorizationGuard.Release(); };
			}
		}

		public async Task ClearPages(string pageBlob, long byteOffset, long pageCount, CancellationToken cancellationToken)
		{
			RTKCheck();
			bool mustRelease = false;
			try {
				try {
					if (!disposed) {
						await ClearPagesGuard.WaitAsync(cancellationToken);
						mustRelease = true;
					}
					obj.UseCancellationToken(cancellationToken);
					await obj.ClearPagesAsync(pageBlob, byteOffset, pageCount);
				}
				catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "AzureBlob");
				}
			}
			finally {
				if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
				if (mustRelease && !disposed) { ClearPagesGuard.Release(); };
			}
		}

		public async Task<string> Config(string configurationString, CancellationToken cancellationToken)
		{
			if (configurationString == "NodeID") {
				return SystemInfo.NodeId();
			} else if (configurationString == "BuildInfo") {
				return "24.0.9046";
			// Always set to Major Version.
			} else if (configurationString == "MajorVersion") {
				return "24";
			} else if (configurationString == "LicenseInfo") {
				return LicenseHelper.D(34, typeof(AzureBlob), rtk, "");
			} else if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
				LicenseHelper.o(rtk);
			}
			RTKCheck();

			bool mustRelease = false;
			try {
				if (!disposed) {
					await ConfigGuard.WaitAsync(cancellationToken);
					mustRelease = true;
				}
				obj.UseCancellationToken(cancellationToken);
				return await obj.GetConfigValueAsync(configurationString);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "AzureBlob");
			} finally {
				if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
				if (mustRelease && !disposed) { ConfigGuard.Release(); };
			}
		}

		public async Task<string> CopyBlob(string srcBlob, string destBlob, string destContainer, CancellationToken cancellationToken)
		{
			RTKCheck();
			bool mustRelease = false;
			try {
				if (!disposed) {
					await CopyBlobGuard.WaitAsync(cancellationToken);
					mustRelease = true;
				}
				obj.UseCancellationToken(cancellationToken);
				return await obj.CopyBlobAsync(srcBlob, destBlob, destContainer);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "AzureBlob");
			}
			finally {
				if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
				if (mustRelease && !disposed) { CopyBlobGuard.Release(); };
			}
		}

		public async Task CreateBlob(string blob, int blobType, long pageBlobSize, CancellationToken cancellationToken)
		{
			RTKCheck();
			bool mustRelease = false;
			try {
				try {
					if (!disposed) {
						await CreateBlobGuard.WaitAsync(cancellationToken);
						mustRelease = true;
					}
					obj.UseCancellationToken(cancellationToken);
					await obj.CreateBlobAsync(blob, blobType, pageBlobSize);
				}
				catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "AzureBlob");
				}
			}
			finally {
				if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
				if (mustRelease && !disposed) { CreateBlobGuard.Release(); };
			  }
		}

		public async Task CreateContainer(CancellationToken cancellationToken)
		{
			RTKCheck();
			bool mustRelease = false;
			try {
				try {
					if (!disposed) {
						await CreateContainerGuard.WaitAsync(cancellationToken);
						mustRelease = true;
					}
					obj.UseCancellationToken(cancellationToken);
					await obj.CreateContainerAsync();
				}
				catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "AzureBlob");
				}
			}
			finally {
				if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
				if (mustRelease && !disposed) { CreateContainerGuard.Release(); };
			}
		}

		public async Task<string> CreateSnapshot(string blob, CancellationToken cancellationToken)
		{
			RTKCheck();
			bool mustRelease = false;
			try {
				if (!disposed) {
					await CreateSnapshotGuard.WaitAsync(cancellationToken);
					mustRelease = true;
				}
				obj.UseCancellationToken(cancellationToken);
				return await obj.CreateSnapshotAsync(blob);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "AzureBlob");
			}
			finally {
				if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
				if (mustRelease && !disposed) { CreateSnapshotGuard.Release(); };
			}
		}

		public async Task DeleteBlob(string blob, int deleteAction, CancellationToken cancellationToken)
		{
			RTKCheck();
			bool mustRelease = false;
			try {
				try {
					if (!disposed) {
						await DeleteBlobGuard.WaitAsync(cancellationToken);
						mustRelease = true;
					}
					obj.UseCancellationToken(cancellationToken);
					await obj.DeleteBlobAsync(blob, deleteAction);
				}
				catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "AzureBlob");
				}
			}
			finally {
				if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
				if (mustRelease && !disposed) { DeleteBlobGuard.Release(); };
			}
		}

		public async Task DeleteContainer(CancellationToken cancellationToken)
		{
			RTKCheck();
			bool mustRelease = false;
			try {
				try {
					if (!disposed) {
						await DeleteContainerGuard.WaitAsync(cancellationToken);
						mustRelease = true;
					}
					obj.UseCancellationToken(cancellationToken);
					await obj.DeleteContainerAsync();
				}
				catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "AzureBlob");
				}
			}
			finally {
				if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
				if (mustRelease && !disposed) { DeleteContainerGuard.Release(); };
			}
		}

		public async Task GetBlob(string blob, CancellationToken cancellationToken)
		{
			RTKCheck();
			bool mustRelease = false;
			try {
				try {
					if (!disposed) {
						await GetBlobGuard.WaitAsync(cancellationToken);
						mustRelease = true;
					}
					obj.UseCancellationToken(cancellationToken);
					await obj.GetBlobAsync(blob);
				}
				catch (CodecException ex) {
					CheckCancelException(ex);
					throw new CloudStorageException(ex, "AzureBlob");
				}
			}
			finally {
				if (mustRelease) obj.UseCancellationToken(CancellationToken.None);
				if (mustRelease && !disposed) { GetBlobGuard.Release(); };
			}
		}
	// end of AzureBlob async methods
	}// class
}// ns
