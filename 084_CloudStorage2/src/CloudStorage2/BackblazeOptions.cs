using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace CloudStorage2 {
	/// <summary>
	/// The engine of the BackblazeB2 component, under the short names that component calls:
	/// account authorization, buckets, files and versions, large-file (multipart) uploads,
	/// application keys and download authorizations over the service's JSON interface (version
	/// 2). The authorization endpoint is the "URL" setting; the API and download hosts come from
	/// the authorization reply.
	/// </summary>
	internal class BackblazeOptions : IEngineOptions {
		private IAppKeyListEvents listEvents;
		private string keyId = "", key = "", url = "";
		private string accountId = "", apiUrl = "", downloadUrl = "", token = "";
		private long recommendedPartSize, minimumPartSize;
		private string appKeyMarker = "", contentType = "", delimiter = "", fileMarker = "", otherHeaders = "";
		private string partMarker = "", prefix = "", rangeText = "", versionMarker = "", versionIdMarker = "";
		private byte[] fileData = new byte[0];
		private ObjectList appKeys = new ObjectList(), buckets = new ObjectList(), files = new ObjectList(), parts = new ObjectList();
		private ObjectList metadata = new ObjectList(), queryParams = new ObjectList();

		public BackblazeOptions(object owner, object syncRoot) : base(owner, syncRoot) {
			if (owner is IAppKeyListEvents) listEvents = (IAppKeyListEvents)owner;
			ResetB2State();
		}

		private void ResetB2State() {
			keyId = key = url = accountId = apiUrl = downloadUrl = token = "";
			recommendedPartSize = minimumPartSize = 0;
			appKeyMarker = contentType = delimiter = fileMarker = otherHeaders = "";
			partMarker = prefix = rangeText = versionMarker = versionIdMarker = "";
			fileData = new byte[0];
			appKeys.Clear(); buckets.Clear(); files.Clear(); parts.Clear(); metadata.Clear(); queryParams.Clear();
		}

		public override void ResetConnectionState() {
			base.ResetConnectionState();
			ResetB2State();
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
			if (entry.IsName("DownloadURL")) {
				if (entry.IsGet()) return downloadUrl;
				downloadUrl = entry.GetValue();
				return "";
			}
			return base.ApplyConfigProperty(entry);
		}

		// ---- properties ----
		/// <summary>
		/// The authorized account: id, API address, download address and token as its four text
		/// fields, the recommended and the minimum part size as its two numbers.
		/// </summary>
		public AccountInfo GetAccount() {
			AccountInfo info = new AccountInfo();
			info.SetContainer(accountId);
			info.SetBlobName(apiUrl);
			info.SetSnapshot(downloadUrl);
			info.SetLeaseId(token);
			info.SetStartOffset(recommendedPartSize);
			info.SetEndOffset(minimumPartSize);
			return info;
		}

		public string GetAppKeyMarker() { return appKeyMarker; }
		public void SetAppKeyMarker(string value) { appKeyMarker = value ?? ""; }
		public ObjectList GetAppKeys() { return appKeys; }
		public string GetApplicationKey() { return key; }
		public void SetApplicationKey(string value) { key = value ?? ""; }
		public string GetApplicationKeyId() { return keyId; }
		public void SetApplicationKeyId(string value) { keyId = value ?? ""; }
		public ObjectList GetBuckets() { return buckets; }
		public string CurrentContentType() { return contentType; }
		public void ChangeContentType(string value) { contentType = value ?? ""; }
		public string GetDelimiter() { return delimiter; }
		public void ChangeDelimiter(string value) { delimiter = value ?? ""; }
		public string CurrentEncryptionPassword() { return ChildNodes(); }
		public void ChangeEncryptionPassword(string value) { SetThreadUICulture(value); }
		public byte[] GetFileData() { return fileData; }
		public void SetFileData(byte[] value) { fileData = value ?? new byte[0]; }
		public string CurrentFileMarker() { return fileMarker; }
		public void ChangeFileMarker(string value) { fileMarker = value ?? ""; }
		public ObjectList GetFiles() { return files; }
		public bool GetIdle() { return IsIdle(); }
		public void ChangeLocalFile(string value) { SetPartMarker(value); }
		public ObjectList GetMetadata() { return metadata; }
		public string CurrentOtherHeaders() { return otherHeaders; }
		public void ChangeOtherHeaders(string value) { otherHeaders = value ?? ""; }
		public bool GetOverwrite() { return GetTls13KeyShareGroups(); }
		public ObjectList GetParsedHeaders() { return GetResponseHeaders(); }
		public string GetPartMarker() { return partMarker; }
		public void ChangePartMarker(string value) { partMarker = value ?? ""; }
		public ObjectList GetParts() { return parts; }
		public string GetPrefix() { return prefix; }
		public void ChangePrefix(string value) { prefix = value ?? ""; }
		public AuthCredentials GetProxy() { return GetProxySettings(); }
		public void SetProxy(AuthCredentials value) { SetProxySettings(value); }
		public ObjectList GetQueryParams() { return queryParams; }
		public string CurrentRange() { return rangeText; }
		public void ChangeRange(string value) { rangeText = value ?? ""; }
		public string GetVersionMarker() { return versionMarker; }
		public void SetVersionMarker(string value) { versionMarker = value ?? ""; }

		protected internal bool IsAuthorized() { return apiUrl.Length > 0; }
		protected internal string GetFileMarker() { return fileMarker; }
		protected internal void SetFileMarker(string value) { fileMarker = value ?? ""; }
		protected internal void SetPrefix(string value) { prefix = value ?? ""; }
		protected internal void SetDelimiter(string value) { delimiter = value ?? ""; }

		public void AddMetadata(string name, string value) { metadata.Add(new CompareKey(name, value)); }
		public void AddQueryParam(string name, string value) { queryParams.Add(new CompareKey(name, value)); }

		// ---- account and keys ----

		/// <summary>
		/// Authorizes the account with the application key id and key (Basic authorization).
		/// </summary>
		public void Authorize() {
			if (url.Length == 0) throw new CryptoException(604, "The URL config must be set to the authorization endpoint.");
			string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(keyId + ":" + key));
			System.Xml.XmlElement root = Send("GET", url.TrimEnd('/') + "/b2api/v2/b2_authorize_account", null, "Basic " + credentials, null);
			accountId = Text(root, "accountId");
			apiUrl = Text(root, "apiUrl");
			downloadUrl = Text(root, "downloadUrl");
			token = Text(root, "authorizationToken");
			recommendedPartSize = ToLong(Text(root, "recommendedPartSize"));
			minimumPartSize = ToLong(Text(root, "absoluteMinimumPartSize"));
			if (apiUrl.Length == 0 || downloadUrl.Length == 0) throw new CryptoException(600, "The server's response did not include the required information.");
		}

		public void ListAppKeys() {
			appKeys.Clear();
			System.Xml.XmlElement root = Api("b2_list_keys", Json("accountId", accountId, "startApplicationKeyId", appKeyMarker));
			appKeyMarker = Text(root, "nextApplicationKeyId");
			foreach (System.Xml.XmlNode node in Items(root, "keys")) {
				string id = Text(node, "applicationKeyId"), name = Text(node, "keyName");
				string capabilities = string.Join(",", Strings(node, "capabilities"));
				appKeys.Add(new CompareKey(id, name));
				if (listEvents != null) listEvents.FireAppKeyList(id, name, capabilities, Text(node, "bucketId"), Text(node, "namePrefix"), ToLong(Text(node, "expirationTimestamp")));
			}
		}

		/// <summary>
		/// Creates an application key and returns its secret.
		/// </summary>
		public string CreateAppKey(string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long validityDuration) {
			StringBuilder body = new StringBuilder("{\"accountId\":").Append(Quote(accountId));
			body.Append(",\"capabilities\":[");
			string[] names = (capabilities ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			for (int index = 0; index < names.Length; index++) body.Append(index > 0 ? "," : "").Append(Quote(names[index].Trim()));
			body.Append("],\"keyName\":").Append(Quote(keyName));
			if (validityDuration > 0) body.Append(",\"validDurationInSeconds\":").Append(validityDuration);
			if (!string.IsNullOrEmpty(allowedBucketId)) body.Append(",\"bucketId\":").Append(Quote(allowedBucketId));
			if (!string.IsNullOrEmpty(allowedPrefix)) body.Append(",\"namePrefix\":").Append(Quote(allowedPrefix));
			body.Append('}');
			return Text(Api("b2_create_key", body.ToString()), "applicationKey");
		}

		public void DeleteAppKey(string keyIdToDelete) { Api("b2_delete_key", Json("applicationKeyId", keyIdToDelete)); }

		public string GetDownloadAuthToken(string allowedBucketId, string allowedPrefix, int validityDuration) {
			return Text(Api("b2_get_download_authorization", Json("bucketId", allowedBucketId, "fileNamePrefix", allowedPrefix) .TrimEnd('}') + ",\"validDurationInSeconds\":" + validityDuration + "}"), "authorizationToken");
		}

		// ---- buckets ----
		public void ListAllBuckets() { ListBuckets(""); }

		public void GetBucketInfo(string bucketId) { ListBuckets(bucketId); }

		private void ListBuckets(string bucketId) {
			buckets.Clear();
			System.Xml.XmlElement root = Api("b2_list_buckets", Json("accountId", accountId, "bucketId", bucketId));
			foreach (System.Xml.XmlNode node in Items(root, "buckets")) {
				string id = Text(node, "bucketId"), name = Text(node, "bucketName"), kind = Text(node, "bucketType");
				long revision = ToLong(Text(node, "revision"));
				buckets.Add(new CompareKey(id, name));
				if (listEvents != null) listEvents.FireBucketList(id, name, kind, revision);
				if (bucketId.Length > 0 && listEvents != null) {
					foreach (System.Xml.XmlNode info in Elements(First(node, "bucketInfo"))) listEvents.FireMetadataList(id, "", ItemName(info), info.InnerText);
				}
			}
		}

		public string CreateBucket(string bucketName, string kind) {
			return Text(Api("b2_create_bucket", Json("accountId", accountId, "bucketName", bucketName, "bucketType", kind)), "bucketId");
		}

		public void DeleteBucket(string bucketId) { Api("b2_delete_bucket", Json("accountId", accountId, "bucketId", bucketId)); }

		/// <summary>
		/// Changes the bucket's kind; with newMetadata the metadata list becomes its bucket info.
		/// </summary>
		public void UpdateBucket(string bucketId, string newKind, bool newMetadata) {
			StringBuilder body = new StringBuilder(Json("accountId", accountId, "bucketId", bucketId, "bucketType", newKind).TrimEnd('}'));
			if (newMetadata) body.Append(",\"bucketInfo\":").Append(MetadataJson());
			body.Append('}');
			Api("b2_update_bucket", body.ToString());
		}

		// ---- files ----
		public void ListFiles(string bucketId) {
			files.Clear();
			System.Xml.XmlElement root = Api("b2_list_file_names", Json("bucketId", bucketId, "startFileName", fileMarker, "prefix", prefix, "delimiter", delimiter));
			fileMarker = Text(root, "nextFileName");
			AddFiles(root);
		}

		public void ListFileVersions(string bucketId) {
			files.Clear();
			System.Xml.XmlElement root = Api("b2_list_file_versions", Json("bucketId", bucketId, "startFileName", fileMarker, "startFileId", versionIdMarker, "prefix", prefix, "delimiter", delimiter));
			fileMarker = Text(root, "nextFileName");
			versionIdMarker = Text(root, "nextFileId");
			versionMarker = fileMarker;
			AddFiles(root);
		}

		public void ListMultipartUploads(string bucketId) {
			files.Clear();
			System.Xml.XmlElement root = Api("b2_list_unfinished_large_files", Json("bucketId", bucketId, "startFileId", fileMarker, "namePrefix", prefix));
			fileMarker = Text(root, "nextFileId");
			AddFiles(root);
		}

		private void AddFiles(System.Xml.XmlElement root) {
			foreach (System.Xml.XmlNode node in Items(root, "files")) {
				string id = Text(node, "fileId"), name = Text(node, "fileName");
				files.Add(new CompareKey(id, name));
				if (listEvents != null) listEvents.FireFileList(id, name, Text(node, "bucketId"), ToLong(Text(node, "contentLength")), Text(node, "contentType"), ToLong(Text(node, "uploadTimestamp")), ToLong(Text(node, "uploadTimestamp")), Text(node, "action"), Text(node, "contentSha1"));
			}
		}

		public void GetFileInfo(string fileId) {
			System.Xml.XmlElement root = Api("b2_get_file_info", Json("fileId", fileId));
			if (listEvents != null) {
				listEvents.FireFileList(Text(root, "fileId"), Text(root, "fileName"), Text(root, "bucketId"), ToLong(Text(root, "contentLength")), Text(root, "contentType"), ToLong(Text(root, "uploadTimestamp")), ToLong(Text(root, "uploadTimestamp")), Text(root, "action"), Text(root, "contentSha1"));
				foreach (System.Xml.XmlNode info in Elements(First(root, "fileInfo"))) listEvents.FireMetadataList(Text(root, "bucketId"), Text(root, "fileId"), ItemName(info), info.InnerText);
			}
		}

		/// <summary>
		/// Uploads the upload stream, the local file or the file data and returns the new file id.
		/// </summary>
		public string UploadFile(string bucketId, string fileName) {
			System.Xml.XmlElement target = Api("b2_get_upload_url", Json("bucketId", bucketId));
			byte[] data = ReadUploadData(fileData);
			System.Collections.Generic.List<string> headers = new System.Collections.Generic.List<string>();
			headers.Add("X-Bz-File-Name"); headers.Add(Uri.EscapeDataString(fileName).Replace("%2F", "/"));
			headers.Add("Content-Type"); headers.Add(contentType.Length > 0 ? contentType : "b2/x-auto");
			headers.Add("X-Bz-Content-Sha1"); headers.Add(Sha1Hex(data));
			for (int i = 0; i < metadata.Count; i++) {
				CompareKey entry = (CompareKey)metadata[i];
				headers.Add("X-Bz-Info-" + entry.GetPrimary()); headers.Add(Uri.EscapeDataString(entry.GetSecondary()));
			}
			return Text(Send("POST", Text(target, "uploadUrl"), data, Text(target, "authorizationToken"), headers), "fileId");
		}

		/// <summary>
		/// Downloads a file by bucket name and file name into the download stream, the local file
		/// or the file data.
		/// </summary>
		public void DownloadFile(string bucketName, string fileName) {
			Download(DownloadBase() + "/file/" + Uri.EscapeDataString(bucketName) + "/" + Uri.EscapeDataString(fileName).Replace("%2F", "/"));
		}

		public void DownloadFileById(string fileId) {
			Download(DownloadBase() + "/b2api/v2/b2_download_file_by_id?fileId=" + Uri.EscapeDataString(fileId));
		}

		private string DownloadBase() {
			if (downloadUrl.Length == 0) throw new CryptoException(202, "The DownloadURL config cannot be empty; call Authorize() or set it manually.");
			return downloadUrl.TrimEnd('/');
		}

		private void Download(string address) {
			string file = GetLabel();
			if (downloadStream == null && file.Length > 0 && File.Exists(file) && !GetOverwrite())
				throw new CryptoException(608, "LocalFile exists and Overwrite is set to False.");
			System.Collections.Generic.List<string> headers = new System.Collections.Generic.List<string>();
			if (rangeText.Length > 0) { headers.Add("Range"); headers.Add("bytes=" + rangeText); }
			Send("GET", address, null, token, headers, false);
			byte[] data = ((HttpClientImpl)this).GetResponseBytes() ?? new byte[0];
			if (downloadStream != null) {
				downloadStream.Write(data, 0, data.Length);
			} else if (file.Length > 0) {
				try {
					File.WriteAllBytes(file, data);
				} catch (IOException ex) {
					throw new CryptoException(305, "An I/O exception has occurred: " + ex.Message);
				}
			} else {
				fileData = data;
			}
		}

		/// <summary>
		/// Deletes every version of the named file.
		/// </summary>
		public void DeleteFile(string bucketId, string fileName) {
			System.Xml.XmlElement root = Api("b2_list_file_versions", Json("bucketId", bucketId, "startFileName", fileName, "prefix", fileName));
			foreach (System.Xml.XmlNode node in Items(root, "files")) {
				if (Text(node, "fileName") == fileName) DeleteVersion(Text(node, "fileId"), fileName);
			}
		}

		public void DeleteFileVersion(string fileId) {
			System.Xml.XmlElement info = Api("b2_get_file_info", Json("fileId", fileId));
			DeleteVersion(fileId, Text(info, "fileName"));
		}

		private void DeleteVersion(string fileId, string fileName) {
			Api("b2_delete_file_version", Json("fileName", fileName, "fileId", fileId));
		}

		public string HideFile(string bucketId, string fileName) {
			return Text(Api("b2_hide_file", Json("bucketId", bucketId, "fileName", fileName)), "fileId");
		}

		public string CopyFile(string srcFileId, string destBucketId, string destFileName) {
			return Text(Api("b2_copy_file", Json("sourceFileId", srcFileId, "destinationBucketId", destBucketId, "fileName", destFileName, "range", rangeText.Length > 0 ? "bytes=" + rangeText : "")), "fileId");
		}

		// ---- large files ----
		public string StartMultipartUpload(string bucketId, string fileName) {
			StringBuilder body = new StringBuilder(Json("bucketId", bucketId, "fileName", fileName, "contentType", contentType.Length > 0 ? contentType : "b2/x-auto").TrimEnd('}'));
			if (metadata.Count > 0) body.Append(",\"fileInfo\":").Append(MetadataJson());
			body.Append('}');
			return Text(Api("b2_start_large_file", body.ToString()), "fileId");
		}

		public void UploadPart(string multipartFileId, int partNumber) {
			System.Xml.XmlElement target = Api("b2_get_upload_part_url", Json("fileId", multipartFileId));
			byte[] data = ReadUploadData(fileData);
			System.Collections.Generic.List<string> headers = new System.Collections.Generic.List<string>();
			headers.Add("X-Bz-Part-Number"); headers.Add(partNumber.ToString(CultureInfo.InvariantCulture));
			headers.Add("X-Bz-Content-Sha1"); headers.Add(Sha1Hex(data));
			Send("POST", Text(target, "uploadUrl"), data, Text(target, "authorizationToken"), headers);
		}

		public void CopyPart(string srcFileId, string multipartFileId, int partNumber) {
			Api("b2_copy_part", Json("sourceFileId", srcFileId, "largeFileId", multipartFileId, "range", rangeText.Length > 0 ? "bytes=" + rangeText : "").TrimEnd('}') + ",\"partNumber\":" + partNumber + "}");
		}

		public void ListParts(string multipartFileId) {
			parts.Clear();
			System.Xml.XmlElement root = Api("b2_list_parts", Json("fileId", multipartFileId, "startPartNumber", partMarker));
			partMarker = Text(root, "nextPartNumber");
			foreach (System.Xml.XmlNode node in Items(root, "parts")) {
				int number;
				int.TryParse(Text(node, "partNumber"), NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
				parts.Add(new CompareKey(Text(node, "partNumber"), Text(node, "contentSha1")));
				if (listEvents != null) listEvents.FirePartList(number, multipartFileId, ToLong(Text(node, "contentLength")), ToLong(Text(node, "uploadTimestamp")), Text(node, "contentSha1"));
			}
		}

		/// <summary>
		/// Finishes the large file with the hashes of the parts the service lists for it.
		/// </summary>
		public void CompleteMultipartUpload(string multipartFileId) {
			string saved = partMarker;
			System.Collections.Generic.List<string> hashes = new System.Collections.Generic.List<string>();
			partMarker = "";
			try {
				do {
					ListParts(multipartFileId);
					for (int index = 0; index < parts.Count; index++) hashes.Add(((CompareKey)parts[index]).GetSecondary());
				} while (partMarker.Length > 0);
			} finally {
				partMarker = saved;
			}
			StringBuilder body = new StringBuilder("{\"fileId\":").Append(Quote(multipartFileId)).Append(",\"partSha1Array\":[");
			for (int index = 0; index < hashes.Count; index++) body.Append(index > 0 ? "," : "").Append(Quote(hashes[index]));
			body.Append("]}");
			Api("b2_finish_large_file", body.ToString());
		}

		public void CancelMultipartUpload(string multipartFileId) { Api("b2_cancel_large_file", Json("fileId", multipartFileId)); }

		/// <summary>
		/// Sends a request of the given method to the named operation; the reply goes to the
		/// file data.
		/// </summary>
		public void SendCustomRequest(string httpMethod, string operation, string requestBody) {
			if (apiUrl.Length == 0) throw new CryptoException(604, "Authorize must be called first.");
			Send(string.IsNullOrEmpty(httpMethod) ? "POST" : httpMethod.ToUpperInvariant(), apiUrl.TrimEnd('/') + "/b2api/v2/" + operation, string.IsNullOrEmpty(requestBody) ? null : Encoding.UTF8.GetBytes(requestBody), token, null, false);
			fileData = ((HttpClientImpl)this).GetResponseBytes() ?? new byte[0];
		}

		// ---- requests ----
		private System.Xml.XmlElement Api(string operation, string body) {
			if (apiUrl.Length == 0) throw new CryptoException(604, "Authorize must be called first.");
			return Send("POST", apiUrl.TrimEnd('/') + "/b2api/v2/" + operation, Encoding.UTF8.GetBytes(body), token, null);
		}

		private System.Xml.XmlElement Send(string method, string address, byte[] body, string authorization, System.Collections.Generic.List<string> headers) {
			return Send(method, address, body, authorization, headers, true);
		}

		/// <summary>
		/// One request; the query parameters of the component are added to the address and the
		/// other headers sent after the given ones. Returns the JSON reply as XML (its root
		/// element) when asked for.
		/// </summary>
		private System.Xml.XmlElement Send(string method, string address, byte[] body, string authorization, System.Collections.Generic.List<string> headers, bool parse) {
			StringBuilder target = new StringBuilder(address);
			for (int i = 0; i < queryParams.Count; i++) {
				CompareKey entry = (CompareKey)queryParams[i];
				target.Append(target.ToString().IndexOf('?') < 0 ? '?' : '&').Append(Uri.EscapeDataString(entry.GetPrimary())).Append('=').Append(Uri.EscapeDataString(entry.GetSecondary()));
			}
			StringBuilder headerText = new StringBuilder();
			for (int i = 0; headers != null && i + 1 < headers.Count; i += 2) headerText.Append(headers[i]).Append(": ").Append(headers[i + 1]).Append("\r\n");
			if (otherHeaders.Length > 0) headerText.Append(otherHeaders.TrimEnd('\r', '\n')).Append("\r\n");
			SetOtherHeaders(headerText.ToString());
			SetAuthorizationToken(authorization ?? "");
			SetPostData(body ?? new byte[0]);
			try {
				switch (method) {
					case "GET": ((HttpClientImpl)this).SetDescription(target.ToString()); break;
					case "PUT": ((HttpClientImpl)this).SetThreadCulture(target.ToString()); break;
					case "DELETE": ((HttpClientImpl)this).Delete(target.ToString()); break;
					case "HEAD": ((HttpClientImpl)this).Head(target.ToString()); break;
					default: ((HttpClientImpl)this).SetThreadUICulture(target.ToString()); break;
				}
			} catch (CryptoException ex) {
				System.Xml.XmlDocument error = Parse(((HttpClientImpl)this).GetResponseBytes());
				string code = error == null ? "" : Text(error.DocumentElement, "code");
				string message = error == null ? "" : Text(error.DocumentElement, "message");
				if (code.Length == 0 && message.Length == 0) throw;
				throw new CryptoException(code == "unauthorized" || code == "bad_auth_token" || code == "expired_auth_token" ? 603 : 600, code + ": " + message);
			}
			if (!parse) return null;
			System.Xml.XmlDocument document = Parse(((HttpClientImpl)this).GetResponseBytes());
			return document == null ? null : document.DocumentElement;
		}

		private string MetadataJson() {
			StringBuilder result = new StringBuilder("{");
			for (int i = 0; i < metadata.Count; i++) {
				CompareKey entry = (CompareKey)metadata[i];
				result.Append(i > 0 ? "," : "").Append(Quote(entry.GetPrimary())).Append(':').Append(Quote(entry.GetSecondary()));
			}
			return result.Append('}').ToString();
		}

		// A JSON object of the name/value pairs whose values are not empty.
		private static string Json(params string[] pairs) {
			StringBuilder result = new StringBuilder("{");
			for (int i = 0; i + 1 < pairs.Length; i += 2) {
				if (string.IsNullOrEmpty(pairs[i + 1])) continue;
				if (result.Length > 1) result.Append(',');
				result.Append(Quote(pairs[i])).Append(':').Append(Quote(pairs[i + 1]));
			}
			return result.Append('}').ToString();
		}

		private static string Quote(string value) {
			StringBuilder result = new StringBuilder("\"");
			foreach (char c in value ?? "") {
				if (c == '"' || c == '\\') result.Append('\\').Append(c);
				else if (c < ' ') result.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
				else result.Append(c);
			}
			return result.Append('"').ToString();
		}

		private static string Sha1Hex(byte[] data) {
			using (System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create()) {
				return StringUtil.ToHex(sha1.ComputeHash(data));
			}
		}

		// The JSON reply as XML: objects and arrays are elements, array entries "item" elements.
		private static System.Xml.XmlDocument Parse(byte[] data) {
			if (data == null || data.Length == 0) return null;
			try {
				using (System.Xml.XmlDictionaryReader reader = System.Runtime.Serialization.Json.JsonReaderWriterFactory.CreateJsonReader(data, System.Xml.XmlDictionaryReaderQuotas.Max)) {
					System.Xml.XmlDocument document = new System.Xml.XmlDocument();
					document.Load(reader);
					return document;
				}
			} catch (System.Xml.XmlException) {
				return null;
			}
		}

		private static string ItemName(System.Xml.XmlNode node) {
			System.Xml.XmlAttribute item = node.Attributes == null ? null : node.Attributes["item"];
			return item != null ? item.Value : node.LocalName;
		}

		private new static System.Xml.XmlNode First(System.Xml.XmlNode node, string name) {
			foreach (System.Xml.XmlNode child in Elements(node)) if (ItemName(child) == name) return child;
			return null;
		}

		private static System.Collections.Generic.IEnumerable<System.Xml.XmlNode> Items(System.Xml.XmlNode node, string arrayName) {
			return Elements(First(node, arrayName));
		}

		private static string[] Strings(System.Xml.XmlNode node, string arrayName) {
			System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
			foreach (System.Xml.XmlNode item in Items(node, arrayName)) result.Add(item.InnerText);
			return result.ToArray();
		}

		private new static string Text(System.Xml.XmlNode node, string name) {
			System.Xml.XmlNode found = First(node, name);
			return found == null ? "" : found.InnerText;
		}

	}
}
