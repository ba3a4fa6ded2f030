using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace CloudStorage2 {
	/// <summary>
	/// The S3-protocol engine of the older (synchronous) generation, under the short names the
	/// components call: buckets, objects, versions, multipart uploads, metadata, ACLs and
	/// presigned links, signed with AWS Signature Version 4 (or sent with an authorization
	/// token). The service provider numbers are those of S3ServiceProviders; the host is the
	/// provider's own or the one of the "URL" setting.
	/// Listed buckets, objects and parts are ProviderContainer, ProviderItem and ProviderResult.
	/// </summary>
	internal abstract class GenericProviderBase<TContainer, TItem, TResult> : IEngineOptions {
		protected internal int serviceProvider;
		private IObjectEvents objectEvents;
		private IFragmentEvents fragmentEvents;

		private string accessKey = "", secretKey = "", bucket = "", region = "", url = "";
		private string contentDisposition = "", contentType = "", delimiter = "", objectMarker = "", objectPrefix = "";
		private string otherHeaders = "", partMarker = "", versionId = "", versionMarker = "", uploadMarker = "", rangeText = "";
		private int accessPolicy;
		private bool useVirtualHosting, listingFolder;
		private byte[] objectData = new byte[0];
		protected internal ObjectList buckets = new ObjectList(), objects = new ObjectList(), parts = new ObjectList();
		protected internal ObjectList metadata = new ObjectList(), queryParams = new ObjectList();

		public GenericProviderBase(object owner, object syncRoot, int provider) : base(owner, syncRoot) {
			serviceProvider = provider;
			if (owner is IObjectEvents) objectEvents = (IObjectEvents)owner;
			if (owner is IFragmentEvents) fragmentEvents = (IFragmentEvents)owner;
			ResetProviderState();
		}

		private void ResetProviderState() {
			accessKey = secretKey = bucket = url = "";
			contentDisposition = contentType = delimiter = objectMarker = objectPrefix = "";
			otherHeaders = partMarker = versionId = versionMarker = uploadMarker = rangeText = "";
			region = serviceProvider == 1 ? "nyc3" : serviceProvider == 7 ? "us" : "us-east-1";
			accessPolicy = 0;
			useVirtualHosting = false;
			objectData = new byte[0];
			buckets.Clear(); objects.Clear(); parts.Clear(); metadata.Clear(); queryParams.Clear();
		}

		public override void ResetConnectionState() {
			base.ResetConnectionState();
			ResetProviderState();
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
			return base.ApplyConfigProperty(entry);
		}

		// ---- properties ----
		public string AccessKeySetting() { return accessKey; }
		public void SetAccessKeySetting(string value) { accessKey = value ?? ""; }
		public int AccessPolicySetting() { return accessPolicy; }
		public void SetAccessPolicySetting(int value) { accessPolicy = value; }
		public string BucketSetting() { return bucket; }
		public void SetBucketSetting(string value) { bucket = value ?? ""; }
		public ObjectList ListedBuckets() { return buckets; }
		public string ContentDispositionSetting() { return contentDisposition; }
		public void SetContentDispositionSetting(string value) { contentDisposition = value ?? ""; }
		public string ContentTypeSetting() { return contentType; }
		public void SetContentTypeSetting(string value) { contentType = value ?? ""; }
		public ObjectList MetadataItems() { return metadata; }
		public byte[] ObjectDataBytes() { return objectData; }
		public void SetObjectDataBytes(byte[] value) { objectData = value ?? new byte[0]; }
		public string DelimiterSetting() { return delimiter; }
		public void SetDelimiterSetting(string value) { delimiter = value ?? ""; }
		public string ObjectMarkerSetting() { return objectMarker; }
		public void SetObjectMarkerSetting(string value) { objectMarker = value ?? ""; }
		public string ObjectPrefixSetting() { return objectPrefix; }
		public void SetObjectPrefixSetting(string value) { objectPrefix = value ?? ""; }
		public ObjectList ListedObjects() { return objects; }
		public string OtherHeadersSetting() { return otherHeaders; }
		public void SetOtherHeadersSetting(string value) { otherHeaders = value ?? ""; }
		public bool OverwriteSetting() { return GetTls13KeyShareGroups(); }
		public string PartMarkerSetting() { return partMarker; }
		public void SetPartMarkerSetting(string value) { partMarker = value ?? ""; }
		public ObjectList ListedParts() { return parts; }
		public ObjectList QueryParamItems() { return queryParams; }
		public string RangeSetting() { return rangeText; }
		public void SetRangeSetting(string value) { rangeText = value ?? ""; }
		public string RegionSetting() { return region; }
		public void SetRegionSetting(string value) { region = value ?? ""; }
		public string SecretKeySetting() { return secretKey; }
		public void SetSecretKeySetting(string value) { secretKey = value ?? ""; }
		public bool UseVirtualHostingSetting() { return useVirtualHosting; }
		public void SetUseVirtualHostingSetting(bool value) { useVirtualHosting = value; }
		public string VersionIdSetting() { return versionId; }
		public void SetVersionIdSetting(string value) { versionId = value ?? ""; }
		public string VersionMarkerSetting() { return versionMarker; }
		public void SetVersionMarkerSetting(string value) { versionMarker = value ?? ""; }
		public bool UseSslSetting() { return url.Length == 0 || url.StartsWith("https:", StringComparison.OrdinalIgnoreCase); }
		public void SetUseSslSetting(bool value) {
			string address = url.Length > 0 ? url : BuildUrl("", "").TrimEnd('/');
			int scheme = address.IndexOf("://", StringComparison.Ordinal);
			url = (value ? "https" : "http") + (scheme >= 0 ? address.Substring(scheme) : "://" + address);
		}
		/// <summary>
		/// Set while a folder is listed: the folder's own marker object (the key equal to the
		/// prefix) is then not reported.
		/// </summary>
		public void SetListingFolder(bool value) { listingFolder = value; }


		public void AddMetadata(string name, string value) { metadata.Add(new CommandLine(name, value)); }
		public void AddQueryParam(string name, string value) { queryParams.Add(new CommandLine(name, value)); }

		// ---- operations ----
		/// <summary>
		/// Joins the listed objects, in list order, into one object of that name.
		/// </summary>
		public void ComposeObject(string composedObjectName) {
			RequireBucket();
			StringBuilder body = new StringBuilder("<ComposeRequest>");
			for (int index = 0; index < objects.Count; index++)
				body.Append("<Component><Name>").Append(System.Security.SecurityElement.Escape(((ProviderItem)objects[index]).GetKey())).Append("</Name></Component>");
			body.Append("</ComposeRequest>");
			Send("PUT", bucket, composedObjectName, new string[] { "compose", "" }, Encoding.UTF8.GetBytes(body.ToString()));
		}

		public void ListBuckets() {
			buckets.Clear();
			System.Xml.XmlElement root = Send("GET", "", "", null, null);
			string ownerId = Text(root, "Owner/ID"), ownerName = Text(root, "Owner/DisplayName");
			foreach (System.Xml.XmlNode node in Children(First(root, "Buckets"), "Bucket")) {
				string name = Text(node, "Name"), created = Text(node, "CreationDate");
				buckets.Add(new ProviderContainer(name, created, ownerId, ownerName));
				if (objectEvents != null) objectEvents.FireBucketList(name, created, ownerId, ownerName);
			}
		}

		public void CreateBucket() {
			RequireBucket();
			string body = null;
			if (serviceProvider == 0 && region != "us-east-1")
				body = "<CreateBucketConfiguration><LocationConstraint>" + region + "</LocationConstraint></CreateBucketConfiguration>";
			Send("PUT", bucket, "", null, body == null ? null : Encoding.UTF8.GetBytes(body), AclHeader());
		}

		public void DeleteBucket() { RequireBucket(); Send("DELETE", bucket, "", null, null); }

		public bool BucketExists() {
			RequireBucket();
			try {
				Send("HEAD", bucket, "", null, null);
				return true;
			} catch (CryptoException ex) {
				if (ex.GetCode() == 404 || ex.Message.Contains("404")) return false;
				throw;
			}
		}

		public string GetBucketLocation() {
			RequireBucket();
			System.Xml.XmlElement root = Send("GET", bucket, "", new string[] { "location", "" }, null);
			return root == null ? "" : root.InnerText;
		}

		public bool VersioningEnabled() {
			RequireBucket();
			System.Xml.XmlElement root = Send("GET", bucket, "", new string[] { "versioning", "" }, null);
			return Text(root, "Status") == "Enabled";
		}

		public void EnableVersioning() { SetVersioning("Enabled"); }
		public void SuspendVersioning() { SetVersioning("Suspended"); }

		private void SetVersioning(string status) {
			RequireBucket();
			Send("PUT", bucket, "", new string[] { "versioning", "" }, Encoding.UTF8.GetBytes("<VersioningConfiguration><Status>" + status + "</Status></VersioningConfiguration>"));
		}

		public void SetBucketAcl() { RequireBucket(); Send("PUT", bucket, "", new string[] { "acl", "" }, null, AclHeader()); }
		public void SetObjectAcl(string objectName) { RequireBucket(); Send("PUT", bucket, objectName, new string[] { "acl", "" }, null, AclHeader()); }

		/// <summary>
		/// One page of the bucket's objects under the prefix and delimiter, from the marker; the
		/// marker is left where the next page starts, or empty after the last page.
		/// </summary>
		public void ListObjects() {
			RequireBucket();
			objects.Clear();
			System.Xml.XmlElement root = Send("GET", bucket, "", ListQuery("marker", objectMarker), null);
			objectMarker = "";
			string lastKey = "";
			foreach (System.Xml.XmlNode node in Children(root, "Contents")) {
				lastKey = Text(node, "Key");
				if (listingFolder && lastKey == objectPrefix) continue;
				AddItem(node, lastKey, "", Text(node, "VersionId"), true, false);
			}
			FirePrefixes(root, ref lastKey);
			if (IsTruncated(root)) objectMarker = Text(root, "NextMarker").Length > 0 ? Text(root, "NextMarker") : lastKey;
		}

		public void ListVersions() {
			RequireBucket();
			objects.Clear();
			string[] query = ListQuery("key-marker", objectMarker);
			if (versionMarker.Length > 0) query = Concat(query, new string[] { "version-id-marker", versionMarker });
			System.Xml.XmlElement root = Send("GET", bucket, "", Concat(new string[] { "versions", "" }, query), null);
			objectMarker = versionMarker = "";
			string lastKey = "";
			foreach (System.Xml.XmlNode node in root == null ? new System.Collections.Generic.List<System.Xml.XmlNode>() : new System.Collections.Generic.List<System.Xml.XmlNode>(Elements(root))) {
				if (node.LocalName != "Version" && node.LocalName != "DeleteMarker") continue;
				lastKey = Text(node, "Key");
				AddItem(node, lastKey, "", Text(node, "VersionId"), Text(node, "IsLatest") == "true", node.LocalName == "DeleteMarker");
			}
			FirePrefixes(root, ref lastKey);
			if (IsTruncated(root)) {
				objectMarker = Text(root, "NextKeyMarker");
				versionMarker = Text(root, "NextVersionIdMarker");
			}
		}

		public void ListMultipartUploads() {
			RequireBucket();
			objects.Clear();
			string[] query = Concat(new string[] { "uploads", "" }, ListQuery("key-marker", objectMarker));
			if (uploadMarker.Length > 0) query = Concat(query, new string[] { "upload-id-marker", uploadMarker });
			System.Xml.XmlElement root = Send("GET", bucket, "", query, null);
			objectMarker = uploadMarker = "";
			string lastKey = "";
			foreach (System.Xml.XmlNode node in Children(root, "Upload")) {
				lastKey = Text(node, "Key");
				AddItem(node, lastKey, Text(node, "UploadId"), "", true, false);
			}
			FirePrefixes(root, ref lastKey);
			if (IsTruncated(root)) {
				objectMarker = Text(root, "NextKeyMarker");
				uploadMarker = Text(root, "NextUploadIdMarker");
			}
		}

		public void ListParts(string objectName, string uploadId) {
			RequireBucket();
			parts.Clear();
			string[] query = new string[] { "uploadId", uploadId };
			if (partMarker.Length > 0) query = Concat(query, new string[] { "part-number-marker", partMarker });
			System.Xml.XmlElement root = Send("GET", bucket, objectName, query, null);
			partMarker = "";
			string ownerId = Text(root, "Owner/ID"), ownerName = Text(root, "Owner/DisplayName");
			foreach (System.Xml.XmlNode node in Children(root, "Part")) {
				int number;
				int.TryParse(Text(node, "PartNumber"), NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
				string modified = Text(node, "LastModified"), eTag = Text(node, "ETag").Trim('"');
				long size = ToLong(Text(node, "Size"));
				parts.Add(new ProviderResult(number, objectName, modified, size, eTag));
				if (objectEvents != null) objectEvents.FirePartList(number, objectName, modified, size, eTag, ownerId, ownerName);
			}
			if (IsTruncated(root)) partMarker = Text(root, "NextPartNumberMarker");
		}

		/// <summary>
		/// Uploads the object from the upload stream, the local file or the object data.
		/// </summary>
		public void CreateObject(string objectName) {
			RequireBucket();
			byte[] body = objectName.EndsWith("/", StringComparison.Ordinal) ? new byte[0] : ReadUploadData(objectData);
			System.Collections.Generic.List<string> headers = AclHeader();
			if (contentType.Length > 0) { headers.Add("Content-Type"); headers.Add(contentType); }
			if (contentDisposition.Length > 0) { headers.Add("Content-Disposition"); headers.Add(contentDisposition); }
			for (int i = 0; i < metadata.Count; i++) {
				CommandLine entry = (CommandLine)metadata[i];
				headers.Add("x-amz-meta-" + entry.GetCommand());
				headers.Add(entry.GetArguments());
			}
			Send("PUT", bucket, objectName, null, body, headers);
		}

		/// <summary>
		/// Gets the object into the download stream, else the local file (refused when it exists
		/// and Overwrite is off), else the object data.
		/// </summary>
		public void GetObject(string objectName) {
			RequireBucket();
			string file = GetLabel();
			if (downloadStream == null && file.Length > 0 && File.Exists(file) && !GetTls13KeyShareGroups())
				throw new CryptoException(608, "LocalFile exists and Overwrite is set to False.");
			System.Collections.Generic.List<string> headers = new System.Collections.Generic.List<string>();
			if (rangeText.Length > 0) { headers.Add("Range"); headers.Add("bytes=" + rangeText); }
			Send("GET", bucket, objectName, VersionQuery(), null, headers, false);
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
				objectData = data;
			}
		}

		public void GetObjectInfo(string objectName) {
			RequireBucket();
			metadata.Clear();
			Send("HEAD", bucket, objectName, VersionQuery(), null, null, false);
			ObjectList headers = GetResponseHeaders();
			for (int i = 0; i < headers.Count; i++) {
				CommandLine header = (CommandLine)headers[i];
				string name = header.GetCommand();
				if (name.StartsWith("x-amz-meta-", StringComparison.OrdinalIgnoreCase)) {
					metadata.Add(new CommandLine(name.Substring(11), header.GetArguments()));
					if (objectEvents != null) objectEvents.FireMetadataList(name.Substring(11), header.GetArguments());
				}
			}
		}

		public void DeleteObject(string objectName) { RequireBucket(); Send("DELETE", bucket, objectName, VersionQuery(), null); }

		public void CopyObject(string srcObjectName, string destBucket, string destObjectName) {
			RequireBucket();
			System.Collections.Generic.List<string> headers = AclHeader();
			headers.Add("x-amz-copy-source");
			headers.Add(CopySource(srcObjectName));
			Send("PUT", destBucket, destObjectName, null, null, headers);
		}

		public void CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
			RequireBucket();
			System.Collections.Generic.List<string> headers = new System.Collections.Generic.List<string>();
			headers.Add("x-amz-copy-source");
			headers.Add(CopySource(srcObjectName));
			Send("PUT", destBucket, destObjectName, new string[] { "partNumber", destPartNumber.ToString(CultureInfo.InvariantCulture), "uploadId", destUploadId }, null, headers);
		}

		public string StartMultipartUpload(string objectName) {
			RequireBucket();
			System.Xml.XmlElement root = Send("POST", bucket, objectName, new string[] { "uploads", "" }, null, AclHeader());
			parts.Clear();
			return Text(root, "UploadId");
		}

		/// <summary>
		/// Uploads one part; it is added to the parts with the ETag the service answered.
		/// </summary>
		public void UploadPart(string objectName, int partNumber, string uploadId) {
			RequireBucket();
			byte[] body = ReadUploadData(objectData);
			Send("PUT", bucket, objectName, new string[] { "partNumber", partNumber.ToString(CultureInfo.InvariantCulture), "uploadId", uploadId }, body, null, false);
			parts.Add(new ProviderResult(partNumber, objectName, "", body.Length, GetResponseHeader("ETag").Trim('"')));
		}

		/// <summary>
		/// Completes the upload with the parts uploaded since it started, else the parts the service lists for it.
		/// </summary>
		public void CompleteMultipartUpload(string objectName, string uploadId) {
			if (parts.Count == 0) ListParts(objectName, uploadId);
			StringBuilder body = new StringBuilder("<CompleteMultipartUpload>");
			for (int index = 0; index < parts.Count; index++) {
				ProviderResult part = (ProviderResult)parts[index];
				body.Append("<Part><PartNumber>").Append(part.GetPartNumber()).Append("</PartNumber><ETag>\"").Append(part.GetETag()).Append("\"</ETag></Part>");
			}
			body.Append("</CompleteMultipartUpload>");
			Send("POST", bucket, objectName, new string[] { "uploadId", uploadId }, Encoding.UTF8.GetBytes(body.ToString()));
		}

		public void DeleteMultipartUpload(string objectName, string uploadId) { RequireBucket(); Send("DELETE", bucket, objectName, new string[] { "uploadId", uploadId }, null); }

		public void SendCustomRequest(string httpMethod, string objectName, string requestBody) {
			Send(httpMethod.Length == 0 ? "GET" : httpMethod.ToUpperInvariant(), bucket, objectName, null, string.IsNullOrEmpty(requestBody) ? null : Encoding.UTF8.GetBytes(requestBody), null, false);
			objectData = ((HttpClientImpl)this).GetResponseBytes() ?? new byte[0];
		}

		/// <summary>
		/// A presigned GET address of the object, valid for the given seconds.
		/// </summary>
		public string GetPresignedUrl(string objectName, int expires) {
			RequireBucket();
			return Presign(DateTime.UtcNow, BuildUrl(bucket, objectName), region, accessKey, secretKey, expires);
		}

		/// <summary>
		/// Signature Version 4 query-string signing of a GET of the address (host the only
		/// signed header, the payload unsigned).
		/// </summary>
		internal static string Presign(DateTime now, string address, string region, string accessKey, string secretKey, int expires) {
			string amzDate = now.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
			string scope = amzDate.Substring(0, 8) + "/" + region + "/s3/aws4_request";
			System.Collections.Generic.SortedDictionary<string, string> query = new System.Collections.Generic.SortedDictionary<string, string>(StringComparer.Ordinal);
			query["X-Amz-Algorithm"] = "AWS4-HMAC-SHA256";
			query["X-Amz-Credential"] = accessKey + "/" + scope;
			query["X-Amz-Date"] = amzDate;
			query["X-Amz-Expires"] = expires.ToString(CultureInfo.InvariantCulture);
			query["X-Amz-SignedHeaders"] = "host";
			StringBuilder queryText = new StringBuilder();
			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in query) {
				if (queryText.Length > 0) queryText.Append('&');
				queryText.Append(AwsSigV4.UriEncode(pair.Key, true)).Append('=').Append(AwsSigV4.UriEncode(pair.Value, true));
			}
			Uri uri = new Uri(address);
			string host = uri.IsDefaultPort ? uri.Host : uri.Host + ":" + uri.Port;
			string canonical = "GET\n" + uri.AbsolutePath + "\n" + queryText + "\nhost:" + host + "\n\nhost\nUNSIGNED-PAYLOAD";
			string toSign = "AWS4-HMAC-SHA256\n" + amzDate + "\n" + scope + "\n" + StringUtil.ToHex(AwsSigV4.Sha256(Encoding.UTF8.GetBytes(canonical)));
			byte[] key = AwsSigV4.Hmac(Encoding.UTF8.GetBytes("AWS4" + secretKey), amzDate.Substring(0, 8));
			key = AwsSigV4.Hmac(key, region);
			key = AwsSigV4.Hmac(key, "s3");
			key = AwsSigV4.Hmac(key, "aws4_request");
			return address + "?" + queryText + "&X-Amz-Signature=" + StringUtil.ToHex(AwsSigV4.Hmac(key, toSign));
		}

		// ---- request helpers ----
		protected internal void RequireBucket() {
			if (bucket.Length == 0) throw new CryptoException(604, "Bucket must be specified.");
		}

		private System.Collections.Generic.List<string> AclHeader() {
			string[] acl = { "private", "public-read", "public-read-write", "authenticated-read", "bucket-owner-read", "bucket-owner-full-control" };
			System.Collections.Generic.List<string> headers = new System.Collections.Generic.List<string>();
			if (accessPolicy > 0 && accessPolicy < acl.Length) { headers.Add("x-amz-acl"); headers.Add(acl[accessPolicy]); }
			return headers;
		}

		private string CopySource(string objectName) {
			return "/" + bucket + "/" + AwsSigV4.UriEncode(objectName, false) + (versionId.Length > 0 ? "?versionId=" + AwsSigV4.UriEncode(versionId, true) : "");
		}

		private string[] VersionQuery() {
			return versionId.Length > 0 ? new string[] { "versionId", versionId } : null;
		}

		private string[] ListQuery(string markerName, string markerValue) {
			System.Collections.Generic.List<string> query = new System.Collections.Generic.List<string>();
			if (delimiter.Length > 0) { query.Add("delimiter"); query.Add(delimiter); }
			if (markerValue.Length > 0) { query.Add(markerName); query.Add(markerValue); }
			if (objectPrefix.Length > 0) { query.Add("prefix"); query.Add(objectPrefix); }
			return query.ToArray();
		}

		private static string[] Concat(string[] first, string[] second) {
			string[] result = new string[(first == null ? 0 : first.Length) + (second == null ? 0 : second.Length)];
			if (first != null) first.CopyTo(result, 0);
			if (second != null) second.CopyTo(result, result.Length - second.Length);
			return result;
		}

		private void AddItem(System.Xml.XmlNode node, string key, string uploadId, string itemVersionId, bool latest, bool deleted) {
			string modified = Text(node, "LastModified").Length > 0 ? Text(node, "LastModified") : Text(node, "Initiated");
			long size = ToLong(Text(node, "Size"));
			string eTag = Text(node, "ETag").Trim('"');
			string ownerId = Text(node, "Owner/ID"), ownerName = Text(node, "Owner/DisplayName");
			objects.Add(new ProviderItem(key, modified, size, eTag, ownerId, ownerName, uploadId, itemVersionId, latest, deleted));
			if (objectEvents != null) objectEvents.FireObjectList(bucket, key, modified, size, eTag, ownerId, ownerName, uploadId, itemVersionId, latest, deleted);
		}

		private void FirePrefixes(System.Xml.XmlElement root, ref string lastKey) {
			foreach (System.Xml.XmlNode node in Children(root, "CommonPrefixes")) {
				string prefix = Text(node, "Prefix");
				if (string.CompareOrdinal(prefix, lastKey) > 0) lastKey = prefix;
				if (objectEvents != null) objectEvents.FirePrefixList(bucket, prefix);
			}
		}

		private static bool IsTruncated(System.Xml.XmlElement root) {
			return string.Equals(Text(root, "IsTruncated"), "true", StringComparison.OrdinalIgnoreCase);
		}

		private string BuildUrl(string bucketName, string objectName) {
			string address = url;
			if (address.Length == 0) {
				switch (serviceProvider) {
					case 0: address = "https://s3." + region + ".amazonaws.com"; break;
					case 2: address = "https://storage.googleapis.com"; break;
					case 7: address = "https://s3." + region + ".cloud-object-storage.appdomain.cloud"; break;
					default: throw new CryptoException(604, "URL must be specified for this service provider.");
				}
			}
			address = address.TrimEnd('/');
			if (bucketName.Length > 0 && useVirtualHosting) {
				Uri uri = new Uri(address);
				address = uri.Scheme + "://" + bucketName + "." + uri.Authority + uri.AbsolutePath.TrimEnd('/');
			} else if (bucketName.Length > 0) {
				address += "/" + AwsSigV4.UriEncode(bucketName, true);
			}
			return address + "/" + (bucketName.Length > 0 ? AwsSigV4.UriEncode(objectName, false) : "");
		}

		/// <summary>
		/// Runs before each request (a provider that signs in through OAuth sets its token here).
		/// </summary>
		protected internal virtual void BeforeRequest() {
		}

		protected internal virtual void AddProviderHeaders(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> headers) {
		}

		protected internal System.Xml.XmlElement Send(string method, string bucketName, string objectName, string[] query, byte[] body) {
			return Send(method, bucketName, objectName, query, body, null, true);
		}

		protected internal System.Xml.XmlElement Send(string method, string bucketName, string objectName, string[] query, byte[] body, System.Collections.Generic.List<string> headers) {
			return Send(method, bucketName, objectName, query, body, headers, true);
		}

		/// <summary>
		/// One signed request; the query is name/value pairs (the query parameters of the
		/// component come after them), the headers name/value pairs (the other headers of the
		/// component are sent unsigned). Returns the XML reply's root element when asked for.
		/// </summary>
		protected internal System.Xml.XmlElement Send(string method, string bucketName, string objectName, string[] query, byte[] body, System.Collections.Generic.List<string> headers, bool parse) {
			BeforeRequest();
			if (body == null) body = new byte[0];
			string address = BuildUrl(bucketName, objectName);
			System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> queryList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
			for (int i = 0; query != null && i + 1 < query.Length; i += 2) queryList.Add(new System.Collections.Generic.KeyValuePair<string, string>(query[i], query[i + 1]));
			for (int i = 0; i < queryParams.Count; i++) {
				CommandLine entry = (CommandLine)queryParams[i];
				queryList.Add(new System.Collections.Generic.KeyValuePair<string, string>(entry.GetCommand(), entry.GetArguments()));
			}
			StringBuilder queryText = new StringBuilder();
			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in queryList) {
				queryText.Append(queryText.Length == 0 ? '?' : '&').Append(AwsSigV4.UriEncode(pair.Key, true));
				if (pair.Value.Length > 0) queryText.Append('=').Append(AwsSigV4.UriEncode(pair.Value, true));
			}
			System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> headerList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
			for (int i = 0; headers != null && i + 1 < headers.Count; i += 2) headerList.Add(new System.Collections.Generic.KeyValuePair<string, string>(headers[i], headers[i + 1]));
			AddProviderHeaders(headerList);
			string payloadHash = StringUtil.ToHex(AwsSigV4.Sha256(body));
			headerList.Add(new System.Collections.Generic.KeyValuePair<string, string>("x-amz-content-sha256", payloadHash));
			if (GetAuthorizationValue().Length == 0 || accessKey.Length > 0) {
				string canonicalRequest, stringToSign, amzDate;
				string authorization = AwsSigV4.Sign(DateTime.UtcNow, accessKey, secretKey, serviceProvider == 2 ? "auto" : region, "s3", method, address, queryList, headerList, payloadHash, out canonicalRequest, out stringToSign, out amzDate);
				headerList.Add(new System.Collections.Generic.KeyValuePair<string, string>("x-amz-date", amzDate));
				SetAuthorizationToken(authorization);
			}
			StringBuilder headerText = new StringBuilder();
			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in headerList) headerText.Append(pair.Key).Append(": ").Append(pair.Value).Append("\r\n");
			if (otherHeaders.Length > 0) headerText.Append(otherHeaders.TrimEnd('\r', '\n')).Append("\r\n");
			SetOtherHeaders(headerText.ToString());
			SetPostData(body);
			string target = address + queryText;
			try {
				switch (method) {
					case "GET": ((HttpClientImpl)this).SetDescription(target); break;
					case "POST": ((HttpClientImpl)this).SetThreadUICulture(target); break;
					case "PUT": ((HttpClientImpl)this).SetThreadCulture(target); break;
					case "DELETE": ((HttpClientImpl)this).Delete(target); break;
					case "HEAD": ((HttpClientImpl)this).Head(target); break;
					default: throw new CryptoException(601, "Unsupported method \"" + method + "\".");
				}
			} catch (CryptoException ex) {
				System.Xml.XmlDocument error = ParseXmlDocument(((HttpClientImpl)this).GetResponseBytes());
				string code = error == null ? "" : Text(error.DocumentElement, "Code");
				string message = error == null ? "" : Text(error.DocumentElement, "Message");
				if (code.Length == 0 && message.Length == 0) throw;
				throw new CryptoException(600, code + ": " + message);
			}
			if (!parse) return null;
			System.Xml.XmlDocument document = ParseXmlDocument(((HttpClientImpl)this).GetResponseBytes());
			return document == null ? null : document.DocumentElement;
		}

		// ---- operations on paths "bucket/key" (the providers of CloudTransferClient) ----
		private void SplitPath(string path, out string bucketName, out string key) {
			string trimmed = (path ?? "").Trim('/');
			int slash = trimmed.IndexOf('/');
			bucketName = slash < 0 ? trimmed : trimmed.Substring(0, slash);
			key = slash < 0 ? "" : trimmed.Substring(slash + 1);
		}

		private void SelectBucket(string bucketName) {
			if (bucketName.Length == 0) throw new CryptoException(604, "RemotePath must be specified.");
			SetBucketSetting(bucketName);
		}

		protected internal void DeletePath(string path) {
			string bucketName, key;
			SplitPath(path, out bucketName, out key);
			SelectBucket(bucketName);
			DeleteObject(key);
		}

		protected internal void DownloadPath(string path) {
			string bucketName, key;
			SplitPath(path, out bucketName, out key);
			SelectBucket(bucketName);
			GetObject(key);
		}

		/// <summary>
		/// Lists the buckets (no bucket in the path) or the folder (all below it when recursive).
		/// </summary>
		protected internal void ListPath(string path, bool recursive) {
			string bucketName, key;
			SplitPath(path, out bucketName, out key);
			if (bucketName.Length == 0) {
				ListBuckets();
				return;
			}
			SetBucketSetting(bucketName);
			if (!recursive) SetDelimiterSetting("/");
			if (key.Length > 0) {
				SetObjectPrefixSetting(key + "/");
				SetListingFolder(true);
			}
			try {
				do {
					ListObjects();
				} while (ObjectMarkerSetting().Length > 0);
			} finally {
				SetObjectPrefixSetting("");
				SetListingFolder(false);
				SetDelimiterSetting("");
			}
		}

		/// <summary>
		/// Creates the bucket (a path of a bucket only) or the folder's marker object.
		/// </summary>
		protected internal void MakeDirectoryPath(string path) {
			string bucketName, key;
			SplitPath(path, out bucketName, out key);
			SelectBucket(bucketName);
			if (key.Length == 0) CreateBucket();
			else CreateObject(key + "/");
		}

		/// <summary>
		/// Removes the bucket with every object in it (a path of a bucket only) or the folder's
		/// marker object.
		/// </summary>
		protected internal void RemoveDirectoryPath(string path) {
			string bucketName, key;
			SplitPath(path, out bucketName, out key);
			SelectBucket(bucketName);
			if (key.Length > 0) {
				DeleteObject(key + "/");
				return;
			}
			do {
				ListObjects();
				for (int i = 0; i < objects.Count; i++) DeleteObject(((ProviderItem)objects[i]).GetKey());
			} while (ObjectMarkerSetting().Length > 0);
			DeleteBucket();
		}

		protected internal void UploadPath(string path, bool overwrite) {
			string bucketName, key;
			SplitPath(path, out bucketName, out key);
			SelectBucket(bucketName);
			if (!overwrite) {
				bool exists = true;
				try {
					GetObjectInfo(key);
				} catch (CryptoException) {
					exists = false;
				}
				if (exists) throw new CryptoException(608, "Item with the same name already exists.");
			}
			CreateObject(key);
		}

		protected internal void CopyPath(string path, string destination) {
			string bucketName, key, targetBucket, targetKey;
			SplitPath(path, out bucketName, out key);
			SplitPath(destination, out targetBucket, out targetKey);
			if (targetBucket.Length == 0) throw new CryptoException(604, "RemotePath must be specified.");
			SelectBucket(bucketName);
			CopyObject(key, targetBucket, targetKey);
		}
	}
}
