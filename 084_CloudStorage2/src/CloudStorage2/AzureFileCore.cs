using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace CloudStorage2 {
	/// <summary>
	/// The engine of the AzureFile component: shares, folders and files of a file-share account
	/// over its REST interface (shares, directory listings, file creation and ranges, copy,
	/// rename, metadata, shared access links), authorized with the account's shared key, an
	/// explicit Authorization value or an OAuth token. The host is https://{account}.file plus
	/// the endpoint suffix, or the "URL" setting.
	/// </summary>
	internal class AzureFileCore : IEngineOptions {
		private const string ApiVersion = "2021-08-06";
		private const int MaxRange = 4 * 1024 * 1024;

		private IShareListEvents shareEvents;
		private SharedKeyAuthorizer signer;
		private OAuthAuthenticator oauth;
		private string account = "", accessKey = "", authorization = "", share = "", prefix = "", url = "";
		private string resourceMarker = "", shareMarker = "", otherHeaders = "", eTag = "";
		private bool useSsl = true;
		private byte[] resourceData = new byte[0];
		private ObjectList shares = new ObjectList(), resources = new ObjectList(), ranges = new ObjectList();
		private ObjectList metadata = new ObjectList(), queryParams = new ObjectList();

		public AzureFileCore(object owner, object syncRoot) : base(owner, syncRoot) {
			if (owner is IShareListEvents) shareEvents = (IShareListEvents)owner;
			signer = new SharedKeyAuthorizer(syncRoot);
			oauth = new OAuthAuthenticator(null, syncRoot, this);
			oauth.ConfigureSettings("", "", "");
			ResetCoreState();
		}

		private void ResetCoreState() {
			account = accessKey = authorization = share = prefix = url = "";
			resourceMarker = shareMarker = otherHeaders = eTag = "";
			useSsl = true;
			resourceData = new byte[0];
			shares.Clear(); resources.Clear(); ranges.Clear(); metadata.Clear(); queryParams.Clear();
		}

		public override void ResetConnectionState() {
			base.ResetConnectionState();
			ResetCoreState();
		}

		protected internal override void OnData(string p0, int p1, byte[] p2, int p3, bool p4) {}
		protected internal override void OnHeaders(TextBuffer p0) {}
		protected internal override void OnComplete(TextBuffer p0) {}

		protected internal override string ApplyConfigProperty(ConfigEntry entry) {
			if (entry.IsName("URL")) {
				if (entry.IsGet()) return url;
				url = entry.GetValue();
				return "";
			}
			if (oauth != null && oauth.IsOAuthPropertyName(entry)) return oauth.GetOAuthProperty(entry);
			return base.ApplyConfigProperty(entry);
		}

		// ---- properties ----
		public string GetAccessKey() { return accessKey; }
		public void SetAccessKey(string value) { accessKey = value ?? ""; }
		public string GetAccount() { return account; }
		public void SetAccount(string value) { account = value ?? ""; }
		public string GetAuthorization() { return authorization; }
		public void SetAuthorization(string value) { authorization = value ?? ""; }
		public void SetLocalFile(string value) { SetPartMarker(value); }
		public ObjectList GetMetadataList() { return metadata; }
		public AuthorizationRequest GetOAuthSettings() { return oauth.IsMacOSX(); }
		public string GetOtherHeaders() { return otherHeaders; }
		public new void SetOtherHeaders(string value) { otherHeaders = value ?? ""; }
		public bool GetOverwrite() { return GetTls13KeyShareGroups(); }
		public void SetOverwrite(bool value) { SetSynchronizeEvents(value); }
		public string GetPrefix() { return prefix; }
		public void SetPrefix(string value) { prefix = value ?? ""; }
		public ObjectList GetQueryParamList() { return queryParams; }
		public ObjectList GetRangeList() { return ranges; }
		public byte[] GetResourceData() { return resourceData; }
		public void SetResourceData(byte[] value) { resourceData = value ?? new byte[0]; }
		public string GetResourceMarker() { return resourceMarker; }
		public void SetResourceMarker(string value) { resourceMarker = value ?? ""; }
		public ObjectList GetResourceList() { return resources; }
		public string GetShare() { return share; }
		public void SetShare(string value) { share = value ?? ""; }
		public string GetShareMarker() { return shareMarker; }
		public void SetShareMarker(string value) { shareMarker = value ?? ""; }
		public ObjectList GetShareList() { return shares; }
		public bool GetUseSSL() { return useSsl; }
		public void SetUseSSL(bool value) { useSsl = value; }

		public void AddMetadata(string name, string value) { metadata.Add(new CompareKey(name, value)); }
		public void AddQueryParam(string name, string value) { queryParams.Add(new CompareKey(name, value)); }

		public void Authorize() {
			oauth.AuthorizeRequest(true);
			SetAuthorizationToken(oauth.IsAbsoluteTimeout());
		}

		// ---- shares ----
		public void ListShares() {
			shares.Clear();
			System.Xml.XmlElement root = Send("GET", "", false, Query("comp", "list", "prefix", prefix, "marker", shareMarker), null, null);
			shareMarker = Text(root, "NextMarker");
			foreach (System.Xml.XmlNode node in Children(First(root, "Shares"), "Share")) {
				string name = Text(node, "Name"), modified = Text(node, "Properties/Last-Modified"), tag = Text(node, "Properties/Etag");
				int quota;
				int.TryParse(Text(node, "Properties/Quota"), NumberStyles.Integer, CultureInfo.InvariantCulture, out quota);
				shares.Add(new CompareKey(name, modified));
				if (shareEvents != null) shareEvents.FireShareList(name, modified, tag, quota);
			}
		}

		public void CreateShare() {
			RequireShare();
			Send("PUT", "", false, Query("restype", "share"), null, MetadataHeaders());
		}

		public void DeleteShare() {
			RequireShare();
			Send("DELETE", "", false, Query("restype", "share"), null, null);
		}

		public void GetShareInfo() {
			RequireShare();
			Send("GET", "", false, Query("restype", "share"), null, null);
			ReadMetadata();
		}

		public void SetShareQuota(int quota) {
			RequireShare();
			Send("PUT", "", false, Query("restype", "share", "comp", "properties"), null, Headers("x-ms-share-quota", quota.ToString(CultureInfo.InvariantCulture)));
		}

		// ---- folders and files ----

		/// <summary>
		/// Lists one page of the folder's files and folders; the marker is left where the next
		/// page starts.
		/// </summary>
		public void ListResources(string folderPath) {
			RequireShare();
			resources.Clear();
			System.Xml.XmlElement root = Send("GET", folderPath, false, Query("restype", "directory", "comp", "list", "prefix", prefix, "marker", resourceMarker), null, null);
			resourceMarker = Text(root, "NextMarker");
			string folder = (folderPath ?? "").Trim('/');
			foreach (System.Xml.XmlNode node in Elements(First(root, "Entries"))) {
				bool isFolder = node.LocalName == "Directory";
				string name = Text(node, "Name");
				string path = folder.Length > 0 ? folder + "/" + name : name;
				long size = ToLong(Text(node, "Properties/Content-Length"));
				string modified = Text(node, "Properties/Last-Modified"), tag = Text(node, "Properties/Etag");
				resources.Add(new CompareKey(name, path));
				if (shareEvents != null) shareEvents.FireResourceList(name, path, share, isFolder ? 1 : 0, modified, size, tag);
			}
		}

		public string CreateFolder(string newFolderPath) {
			RequireShare();
			Send("PUT", newFolderPath, false, Query("restype", "directory"), null, FileHeaders("Directory"));
			return eTag;
		}

		public void DeleteFolder(string folderPath) {
			RequireShare();
			Send("DELETE", folderPath, false, Query("restype", "directory"), null, null);
		}

		public void GetFolderInfo(string folderPath) {
			RequireShare();
			Send("GET", folderPath, false, Query("restype", "directory"), null, null);
			ReadMetadata();
		}

		/// <summary>
		/// Creates an empty file of the given length.
		/// </summary>
		public string CreateFile(string newFilePath, long fileLength) {
			RequireShare();
			System.Collections.Generic.List<string> headers = FileHeaders("None");
			headers.Add("x-ms-type"); headers.Add("file");
			headers.Add("x-ms-content-length"); headers.Add(fileLength.ToString(CultureInfo.InvariantCulture));
			Send("PUT", newFilePath, true, null, null, headers);
			return eTag;
		}

		/// <summary>
		/// Uploads the upload stream, the local file or the resource data as a new file: the file
		/// is created, then written in ranges of at most 4 MB.
		/// </summary>
		public string UploadFile(string newFilePath) {
			RequireShare();
			byte[] data = ReadUploadData(resourceData);
			CreateFile(newFilePath, data.Length);
			for (long offset = 0; offset < data.Length; offset += MaxRange) {
				int count = (int)Math.Min(MaxRange, data.Length - offset);
				byte[] part = new byte[count];
				Array.Copy(data, offset, part, 0, count);
				WriteRange(newFilePath, offset, part);
			}
			return eTag;
		}

		/// <summary>
		/// Writes the resource data (or the upload data) into the file at the offset.
		/// </summary>
		public void PutRange(string filePath, long writeOffset) {
			RequireShare();
			WriteRange(filePath, writeOffset, ReadUploadData(resourceData));
		}

		private void WriteRange(string filePath, long offset, byte[] data) {
			if (data.Length == 0) return;
			Send("PUT", filePath, true, Query("comp", "range"), data, Headers("x-ms-range", "bytes=" + offset + "-" + (offset + data.Length - 1), "x-ms-write", "update"));
		}

		public void ClearRange(string filePath, long first, long last) {
			RequireShare();
			Send("PUT", filePath, true, Query("comp", "range"), null, Headers("x-ms-range", "bytes=" + first + "-" + last, "x-ms-write", "clear"));
		}

		public void GetRanges(string filePath) {
			RequireShare();
			ranges.Clear();
			System.Xml.XmlElement root = Send("GET", filePath, true, Query("comp", "rangelist"), null, null);
			foreach (System.Xml.XmlNode node in Children(root, "Range")) ranges.Add(new CompareKey(Text(node, "Start"), Text(node, "End")));
		}

		public void ResizeFile(string filePath, long newSize) {
			RequireShare();
			System.Collections.Generic.List<string> headers = FileHeaders("preserve");
			headers.Add("x-ms-content-length"); headers.Add(newSize.ToString(CultureInfo.InvariantCulture));
			Send("PUT", filePath, true, Query("comp", "properties"), null, headers);
		}

		public void DeleteFile(string filePath) {
			RequireShare();
			Send("DELETE", filePath, true, null, null, null);
		}

		public void GetFileInfo(string filePath) {
			RequireShare();
			Send("HEAD", filePath, true, null, null, null);
			ReadMetadata();
		}

		/// <summary>
		/// Gets the file into the download stream, else the local file (refused when it exists
		/// and Overwrite is off), else the resource data.
		/// </summary>
		public void DownloadFile(string filePath) {
			RequireShare();
			string file = GetLabel();
			if (downloadStream == null && file.Length > 0 && File.Exists(file) && !GetOverwrite())
				throw new CryptoException(608, "LocalFile exists and Overwrite is set to False.");
			System.Collections.Generic.List<string> headers = null;
			if (GetThreadCulture() > 0) headers = Headers("x-ms-range", "bytes=" + GetThreadCulture() + "-");
			Send("GET", filePath, true, null, null, headers, false);
			byte[] data = ((HttpClientImpl)this).GetResponseBytes() ?? new byte[0];
			if (downloadStream != null) {
				downloadStream.Write(data, 0, data.Length);
			} else if (file.Length > 0) {
				try {
					using (FileStream output = new FileStream(file, GetThreadCulture() > 0 ? FileMode.Append : FileMode.Create)) output.Write(data, 0, data.Length);
				} catch (IOException ex) {
					throw new CryptoException(305, "An I/O exception has occurred: " + ex.Message);
				}
			} else {
				resourceData = data;
			}
		}

		/// <summary>
		/// Starts a server-side copy and returns its copy id.
		/// </summary>
		public string CopyFile(string fromFilePath, string toFilePath, string toShare) {
			RequireShare();
			string target = string.IsNullOrEmpty(toShare) ? share : toShare;
			string source = BuildUrl(share, fromFilePath);
			string saved = share;
			share = target;
			try {
				Send("PUT", toFilePath, true, null, null, Headers("x-ms-copy-source", source));
			} finally {
				share = saved;
			}
			return GetResponseHeader("x-ms-copy-id");
		}

		public void AbortCopy(string destFilePath, string copyId) {
			RequireShare();
			Send("PUT", destFilePath, true, Query("comp", "copy", "copyid", copyId), null, Headers("x-ms-copy-action", "abort"));
		}

		public void RenameFile(string oldFilePath, string newFilePath) {
			RequireShare();
			Send("PUT", newFilePath, true, Query("comp", "rename"), null, Headers("x-ms-file-rename-source", BuildUrl(share, oldFilePath), "x-ms-file-rename-replace-if-exists", GetOverwrite() ? "true" : "false"));
		}

		public void RenameFolder(string oldDirPath, string newDirPath) {
			RequireShare();
			Send("PUT", newDirPath, false, Query("restype", "directory", "comp", "rename"), null, Headers("x-ms-file-rename-source", BuildUrl(share, oldDirPath), "x-ms-file-rename-replace-if-exists", GetOverwrite() ? "true" : "false"));
		}

		/// <summary>
		/// Sends the metadata list as the metadata of the share (resource type 2), a folder (1)
		/// or a file (0).
		/// </summary>
		public void UpdateMetadata(string path, int resourceType) {
			RequireShare();
			if (resourceType == 2) Send("PUT", "", false, Query("restype", "share", "comp", "metadata"), null, MetadataHeaders());
			else if (resourceType == 1) Send("PUT", path, false, Query("restype", "directory", "comp", "metadata"), null, MetadataHeaders());
			else Send("PUT", path, true, Query("comp", "metadata"), null, MetadataHeaders());
		}

		/// <summary>
		/// A shared access link to the file.
		/// </summary>
		public string GetLink(string filePath, string permissions, string startTime, string expiryTime) {
			RequireShare();
			ObjectList query = new ObjectList();
			query.Add(new CompareKey("sv", ApiVersion));
			if (!string.IsNullOrEmpty(permissions)) query.Add(new CompareKey("sp", permissions));
			if (!string.IsNullOrEmpty(startTime)) query.Add(new CompareKey("st", startTime));
			if (!string.IsNullOrEmpty(expiryTime)) query.Add(new CompareKey("se", expiryTime));
			query.Add(new CompareKey("sr", "f"));
			TextBuffer signature = new TextBuffer();
			signer.SetCredentials(account, accessKey);
			signer.SignSasQuery("file", share + "/" + (filePath ?? "").TrimStart('/'), query, signature);
			query.Add(new CompareKey("sig", signature.AsString()));
			StringBuilder link = new StringBuilder(BuildUrl(share, filePath));
			for (int i = 0; i < query.Count; i++) {
				CompareKey entry = (CompareKey)query[i];
				link.Append(i == 0 ? '?' : '&').Append(entry.GetPrimary()).Append('=').Append(Uri.EscapeDataString(entry.GetSecondary()));
			}
			return link.ToString();
		}

		// ---- requests ----
		private void RequireShare() {
			if (share.Length == 0) throw new CryptoException(603, "Share must be specified.");
		}

		private static string[] Query(params string[] pairs) { return pairs; }

		private static System.Collections.Generic.List<string> Headers(params string[] pairs) {
			return new System.Collections.Generic.List<string>(pairs);
		}

		private System.Collections.Generic.List<string> FileHeaders(string attributes) {
			return Headers("x-ms-file-attributes", attributes, "x-ms-file-creation-time", "now", "x-ms-file-last-write-time", "now", "x-ms-file-permission", "inherit");
		}

		private System.Collections.Generic.List<string> MetadataHeaders() {
			System.Collections.Generic.List<string> headers = new System.Collections.Generic.List<string>();
			for (int i = 0; i < metadata.Count; i++) {
				CompareKey entry = (CompareKey)metadata[i];
				headers.Add("x-ms-meta-" + entry.GetPrimary());
				headers.Add(entry.GetSecondary());
			}
			return headers;
		}

		private void ReadMetadata() {
			metadata.Clear();
			ObjectList headers = GetResponseHeaders();
			for (int i = 0; i < headers.Count; i++) {
				CommandLine header = (CommandLine)headers[i];
				if (header.GetCommand().StartsWith("x-ms-meta-", StringComparison.OrdinalIgnoreCase))
					metadata.Add(new CompareKey(header.GetCommand().Substring(10), header.GetArguments()));
			}
		}

		private string BuildUrl(string shareName, string path) {
			string address = url;
			if (address.Length == 0) {
				if (account.Length == 0) throw new CryptoException(603, "Account must be specified.");
				address = (useSsl ? "https://" : "http://") + account + ".file.core.windows.net";
			}
			StringBuilder result = new StringBuilder(address.TrimEnd('/')).Append('/');
			if (shareName.Length > 0) {
				result.Append(shareName);
				string trimmed = (path ?? "").Trim('/');
				if (trimmed.Length > 0) {
					result.Append('/');
					TextBuffer encoded = new TextBuffer();
					SharedKeyAuthorizer.EncodeUnreserved(trimmed, encoded);
					result.Append(encoded.AsString());
				}
			}
			return result.ToString();
		}

		private System.Xml.XmlElement Send(string method, string path, bool isFile, string[] query, byte[] body, System.Collections.Generic.List<string> headers) {
			return Send(method, path, isFile, query, body, headers, true);
		}

		/// <summary>
		/// One request: the query is name/value pairs (empty values are left out; the query
		/// parameters of the component come after them), the headers name/value pairs. Returns
		/// the XML reply's root element when asked for.
		/// </summary>
		private System.Xml.XmlElement Send(string method, string path, bool isFile, string[] query, byte[] body, System.Collections.Generic.List<string> headers, bool parse) {
			if (body == null) body = new byte[0];
			if (oauth.GetCharsetName() && oauth.IsMonoRuntime() && authorization.Length == 0 && accessKey.Length == 0) {
				oauth.AuthorizeRequest(false);
				SetAuthorizationToken(oauth.IsAbsoluteTimeout());
			}
			string address = BuildUrl(share, path);
			ObjectList queryList = new ObjectList();
			for (int i = 0; query != null && i + 1 < query.Length; i += 2)
				if (!string.IsNullOrEmpty(query[i + 1])) queryList.Add(new CompareKey(query[i], query[i + 1]));
			for (int i = 0; i < queryParams.Count; i++) queryList.Add(queryParams[i]);
			StringBuilder target = new StringBuilder(address);
			for (int i = 0; i < queryList.Count; i++) {
				CompareKey entry = (CompareKey)queryList[i];
				target.Append(i == 0 ? '?' : '&').Append(entry.GetPrimary()).Append('=').Append(Uri.EscapeDataString(entry.GetSecondary()));
			}
			ObjectList headerList = new ObjectList();
			headerList.Add(new CompareKey("x-ms-version", ApiVersion));
			for (int i = 0; headers != null && i + 1 < headers.Count; i += 2) headerList.Add(new CompareKey(headers[i], headers[i + 1]));
			if (authorization.Length > 0) {
				SetAuthorizationToken(authorization);
			} else if (accessKey.Length > 0) {
				TextBuffer signature = new TextBuffer();
				if (body.Length > 0) signer.SetContentLength(body.Length);
				signer.SetCredentials(account, accessKey);
				signer.Sign(method, target.ToString(), queryList, headerList, signature);
				SetAuthorizationToken(signature.AsString());
			}
			StringBuilder headerText = new StringBuilder();
			for (int i = 0; i < headerList.Count; i++) {
				CompareKey entry = (CompareKey)headerList[i];
				headerText.Append(entry.GetPrimary()).Append(": ").Append(entry.GetSecondary()).Append("\r\n");
			}
			if (otherHeaders.Length > 0) headerText.Append(otherHeaders.TrimEnd('\r', '\n')).Append("\r\n");
			base.SetOtherHeaders(headerText.ToString());
			SetPostData(body);
			try {
				switch (method) {
					case "GET": ((HttpClientImpl)this).SetDescription(target.ToString()); break;
					case "PUT": ((HttpClientImpl)this).SetThreadCulture(target.ToString()); break;
					case "DELETE": ((HttpClientImpl)this).Delete(target.ToString()); break;
					case "HEAD": ((HttpClientImpl)this).Head(target.ToString()); break;
					default: ((HttpClientImpl)this).SetThreadUICulture(target.ToString()); break;
				}
			} catch (CryptoException ex) {
				System.Xml.XmlDocument error = ParseXmlDocument(((HttpClientImpl)this).GetResponseBytes());
				string code = error == null ? "" : Text(error.DocumentElement, "Code");
				string message = error == null ? "" : Text(error.DocumentElement, "Message");
				if (code.Length == 0 && message.Length == 0) throw;
				throw new CryptoException(600, code + ": " + message);
			}
			eTag = GetResponseHeader("ETag");
			if (!parse) return null;
			System.Xml.XmlDocument document = ParseXmlDocument(((HttpClientImpl)this).GetResponseBytes());
			return document == null ? null : document.DocumentElement;
		}

	}
}
