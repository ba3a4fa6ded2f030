using System;
using System.Globalization;

namespace CloudStorage2 {
	/// <summary>
	/// The HadoopDFS provider of CloudTransferClient: the operations of WebHdfsClient on paths.
	/// </summary>
	internal sealed class TenProvider : WebHdfsClient {
		public TenProvider(object owner, object syncRoot, CloudTransferClient client) : base(owner, syncRoot) {
		}

		public void UseAuthMechanism(int mechanism) { SetAuthMechanism(mechanism); }
		public void SetAuthorization(string authorization) { SetLabel(authorization); }
		public void SetUser(string user) { SetThreadCulture(user); }
		public new void i(string url) { SetThreadUICulture(url); }

		public void DeletePath(string path) { SetLocalCertName(path); }
		public new void M(string path) { DownloadFile(path); }
		public void Q(string path) { SetSslServerCaCerts(path); }
		public void MakeDirectory(string path) { CreateDirectory(path); }

		/// <summary>
		/// Removes the folder with everything in it.
		/// </summary>
		public void RemoveFolderTree(string path) {
			string recursive = ApplyConfigProperty("RecursiveDelete");
			ApplyConfigProperty("RecursiveDelete=True");
			try {
				SetLocalCertName(path);
			} finally {
				ApplyConfigProperty("RecursiveDelete=" + recursive);
			}
		}

		/// <summary>
		/// Renames the file in its folder.
		/// </summary>
		public void RenameInFolder(string path, string newName) {
			string trimmed = (path ?? "").TrimEnd('/');
			int slash = trimmed.LastIndexOf('/');
			RenamePath(path, (slash < 0 ? "" : trimmed.Substring(0, slash + 1)) + newName);
		}

		public bool Exists(string path) {
			try {
				HasPath(path);
				return true;
			} catch (CryptoException) {
				return false;
			}
		}

		public new void H(string path) { ConnectVia(path); }
		public void MovePath(string path, string destination) { RenamePath(path, destination); }
	}

	/// <summary>
	/// Turns the resource listings of TenProvider into directory entries of CloudTransferClient.
	/// </summary>
	internal sealed class TenHost : EventRaiserBase, IResourceListEvents, ITransferEvents, ISslEventSink {
		private TenProvider provider;

		public TenHost(CloudTransferClient listener) : base(listener) {
		}

		public void SetProvider(TenProvider value) { provider = value; }

		public void FireResourceList(string name, string path, int resourceType, long modificationTime, long accessTime, long size, string permission, string owner, string group, int replication) {
			if (Listener == null) return;
			string modified = modificationTime > 0 ? new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(modificationTime).ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) : "";
			Listener.HandleDirEntry(name, resourceType == 1, size, modified, "");
		}
	}
}
