using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml;

namespace CloudStorage2 {
/// <summary>
/// The S3-protocol object-store session that every provider session derives from (the
/// service provider numbers are those of S3ServiceProviders): buckets, object listings with
/// prefix, delimiter and marker, object create/get/info/copy/delete, signed with AWS
/// Signature Version 4 or sent with an OAuth authorization.
/// The subclasses come from several generations and override the same hooks under other
/// names; each hook's default hands on to the next name, so whichever one a subclass
/// overrides is the one that runs.
/// </summary>
internal abstract class ListingState<TBucket, TObject, TPart> : XmlNavigatorBase
	where TBucket : class where TObject : class where TPart : class
{
	protected internal int serviceProvider;
	protected internal IFragmentListEvents owner;
	protected internal ICloudStorage2 Listener;

	// The three lists, under the names the subclasses use for them.
	protected internal ObjectList2 bucketList = new ObjectList2(), objectList = new ObjectList2(), partList = new ObjectList2();
	protected internal ObjectList2 Containers, Objects, Parts, Fragments, Blocks;

	protected internal TextBuilder3 bucketName = new TextBuilder3();   // bucket
	protected internal ByteBuffer4 objectData = new ByteBuffer4();     // object data
	protected internal TextBuilder3 accessKey = new TextBuilder3(), secretKey = new TextBuilder3(), region = new TextBuilder3();
	protected internal TextBuilder3 prefix = new TextBuilder3(), delimiter = new TextBuilder3(), marker = new TextBuilder3();
	protected internal TextBuilder3 oauthAuthorization = new TextBuilder3(), googleProjectId = new TextBuilder3(), url = new TextBuilder3();
	protected internal TextBuilder3 contentType = new TextBuilder3(), versionId = new TextBuilder3();
	protected internal TextBuilder3 contentDisposition = new TextBuilder3(), otherHeaders = new TextBuilder3();
	protected internal TextBuilder3 partMarker = new TextBuilder3(), versionMarker = new TextBuilder3(), uploadMarker = new TextBuilder3();
	protected internal ObjectList2 metadata = new ObjectList2(), queryParams = new ObjectList2();
	protected internal bool paging, useVirtualHosting, useSsl = true;
	protected internal int accessPolicy;
	protected internal StorageObject objectInfo = new StorageObject();

	protected ListingState() : this(null, null, 0)
	{
	}

	public ListingState(object owner, object context, int provider) : base(owner, context)
	{
		serviceProvider = provider;
		if (owner is IFragmentListEvents) this.owner = (IFragmentListEvents)owner;
		ResetState();
	}

	private void ResetState()
	{
		bucketName.Reset();
		objectData.Empty();
		prefix.Reset();
		delimiter.Reset();
		marker.Reset();
		contentType.Reset();
		versionId.Reset();
		contentDisposition.Reset();
		otherHeaders.Reset();
		partMarker.Reset();
		versionMarker.Reset();
		uploadMarker.Reset();
		metadata.Clear();
		queryParams.Clear();
		paging = useVirtualHosting = false;
		useSsl = true;
		accessPolicy = 0;
		region.SetTo(DefaultRegion());
		bucketList.Clear();
		objectList.Clear();
		partList.Clear();
	}

	private string DefaultRegion()
	{
		switch (serviceProvider) {
			case 1: return "nyc3";
			case 2: return "US";
			case 7: return "us";
			default: return "us-east-1";
		}
	}

	/// <summary>
	/// OAuthResetData: whether a reset also clears the OAuth settings.
	/// </summary>
	protected internal bool ClearsOAuthOnReset { get { return OAuthResetData; } }

	// ---- record factories (bucket, object, part) ----
	protected internal virtual TBucket CreateSettings() { return CreateContainer(); }
	protected internal virtual TBucket CreateContainer() { return CreateRequestOptions(); }
	protected internal virtual TBucket CreateRequestOptions() { return CreateBucket(); }
	protected internal virtual TBucket CreateBucket() { return CreateBucketRecord(); }
	protected internal virtual TBucket CreateBucketRecord() { return null; }

	protected internal virtual TObject CreateContext() { return CreateObject(); }
	protected internal virtual TObject CreateObject() { return CreateResponseOptions(); }
	protected internal virtual TObject CreateResponseOptions() { return CreateObjectRecord(); }
	protected internal virtual TObject CreateObjectRecord() { return null; }

	protected internal virtual TPart CreateResult() { return CreatePart(); }
	protected internal virtual TPart CreatePart() { return CreateErrorOptions(); }
	protected internal virtual TPart CreateErrorOptions() { return CreatePartRecord(); }
	protected internal virtual TPart CreatePartRecord() { return null; }

	// ---- the lists ----
	protected internal virtual ObjectList2 GetFragments() { return GetContainers(); }
	protected internal virtual ObjectList2 GetContainers() { return GetConfigTree(); }
	protected internal virtual ObjectList2 GetConfigTree() { return GetBuckets(); }
	protected internal virtual ObjectList2 GetBuckets() { return GetBucketList(); }
	protected internal virtual ObjectList2 GetBucketList() { return bucketList; }

	protected internal virtual ObjectList2 GetBlocks() { return GetObjects(); }
	protected internal virtual ObjectList2 GetObjects() { return GetObjectTree(); }
	protected internal virtual ObjectList2 GetObjectTree() { return GetObjectList(); }
	protected internal virtual ObjectList2 GetObjectList() { return objectList; }

	protected internal virtual ObjectList2 GetParts() { return GetBucketTree(); }
	protected internal virtual ObjectList2 GetBucketTree() { return GetPartList(); }
	protected internal virtual ObjectList2 GetPartList() { return partList; }

	public ObjectList2 J() { return GetFragments(); }
	public ObjectList2 G() { return GetBlocks(); }

	// ---- events ----
	public virtual void OnBucketList(string name, string creationDate, string ownerId, string ownerName)
	{
		if (owner != null) owner.FireBucketList(name, creationDate, ownerId, ownerName);
	}

	public virtual void OnMetadataList(string name, string value)
	{
		if (owner != null) owner.FireMetadataList(name, value);
	}

	public virtual void OnObjectList(string bucketName, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted)
	{
		if (owner != null) owner.FireObjectList(bucketName, objectName, lastModified, size, eTag, ownerId, ownerName, uploadId, versionId, latestVersion, deleted);
	}

	public virtual void OnPrefixList(string bucketName, string prefix)
	{
		if (owner != null) owner.FirePrefixList(bucketName, prefix);
	}

	public virtual void FirePartList(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName)
	{
		RaisePartList(partNumber, objectName, lastModified, size, eTag, ownerId, ownerName);
	}

	public virtual void RaisePartList(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName)
	{
		ForwardPartList(partNumber, objectName, lastModified, size, eTag, ownerId, ownerName);
	}

	public virtual void ForwardPartList(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName)
	{
		OnPartList(partNumber, objectName, lastModified, size, eTag, ownerId, ownerName);
	}

	public virtual void OnPartList(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName)
	{
		if (owner != null) owner.FirePartList(partNumber, objectName, lastModified, size, eTag, ownerId, ownerName);
	}

	// ---- reset ----
	public override async Task StartAsync()
	{
		await ResetListingAsync();
	}

	public virtual async Task ResetListingAsync()
	{
		await InitializeAsync();
	}

	public virtual async Task InitializeAsync()
	{
		await base.StartAsync();
		ResetState();
		if (OAuthResetData) oauthAuthorization.Reset();
	}

	// ---- settings ----
	protected internal override async Task<string> SendRequestAsync(ApiRequest request)
	{
		return await ReadConfigValue(request);
	}

	protected internal virtual async Task<string> ReadConfigValue(ApiRequest request) { return await k(request); }
	protected internal virtual async Task<string> k(ApiRequest request) { return await GetOptionAsync(request); }
	protected internal virtual async Task<string> GetOptionAsync(ApiRequest request) { return await ResolveRenameTargetAsync(request); }

	protected internal virtual async Task<string> ResolveRenameTargetAsync(ApiRequest request)
	{
		TextBuilder3 setting = null;
		if (request.NameEquals("URL")) setting = url;
		else if (request.NameEquals("Region")) setting = region;
		else if (request.NameEquals("AccessKey")) setting = accessKey;
		else if (request.NameEquals("SecretKey")) setting = secretKey;
		if (setting == null) return await base.SendRequestAsync(request);
		if (request.AsksForValue()) return setting.AsString();
		setting.SetTo(request.ValueText());
		return "";
	}

	public string AccessKeySetting() { return accessKey.AsString(); }
	public void SetAccessKeySetting(string value) { accessKey.SetTo(value); }
	public void SetPostData(string value) { SetAccessKeySetting(value); }
	public string SecretKeySetting() { return secretKey.AsString(); }
	public void SetSecretKeySetting(string value) { secretKey.SetTo(value); }
	public int AccessPolicySetting() { return accessPolicy; }
	public byte[] ObjectDataBytes() { return objectData.ToBytes(); }

	public virtual void SetOAuthAuthorizationSetting(string value) { oauthAuthorization.SetTo(value); }
	public virtual string OAuthAuthorizationSetting() { return oauthAuthorization.AsString(); }
	public void SetOAuthAuthorization(string value) { SetOAuthAuthorizationSetting(value); }
	public string GetOAuthAuthorization() { return OAuthAuthorizationSetting(); }
	public void SetGoogleProjectId(string value) { googleProjectId.SetTo(value); }
	public string GetGoogleProjectId() { return googleProjectId.AsString(); }
	public void SetProjectIdSetting(string value) { SetGoogleProjectId(value); }

	public void SetBucketSetting(string bucket) { bucketName.SetTo(bucket); }
	public void SetBucket(string bucket) { SetBucketSetting(bucket); }
	public void SetContainer(string bucket) { SetBucketSetting(bucket); }
	public void SetPrefixSetting(string value) { prefix.SetTo(value); }
	public void SetPrefix(string value) { SetPrefixSetting(value); }
	public string PrefixSetting() { return prefix.AsString(); }
	public string GetPrefix() { return prefix.AsString(); }
	public void SetDelimiterSetting(string value) { delimiter.SetTo(value); }
	public void SetDelimiter(string value) { SetDelimiterSetting(value); }
	public void SetMarkerSetting(string value) { marker.SetTo(value); }
	public string MarkerSetting() { return marker.AsString(); }
	public string GetNextMarker() { return MarkerSetting(); }

	/// <summary>
	/// Set while a folder is listed: the folder's own marker object (the key equal to the
	/// prefix) is then not reported.
	/// </summary>
	public void SetPagingSetting(bool value) { paging = value; }
	public void SetPaging(bool value) { SetPagingSetting(value); }

	/// <summary>
	/// Refuses an operation on the bucket while no bucket is selected.
	/// </summary>
	protected internal void RequireBucket()
	{
		if (bucketName.CharCount() == 0) throw new CodecException(604, "Bucket must be specified.");
	}

	// ---- requests ----

	/// <summary>
	/// The endpoint: the URL setting when given, else the provider's own host.
	/// </summary>
	private string GetBaseUrl()
	{
		string address = url.AsString();
		if (address.Length == 0) {
			switch (serviceProvider) {
				case 0: address = "s3." + region.AsString() + ".amazonaws.com"; break;
				case 2: address = "storage.googleapis.com"; break;
				case 7: address = "s3." + region.AsString() + ".cloud-object-storage.appdomain.cloud"; break;
				default: throw new CodecException(604, "URL must be specified for this service provider.");
			}
			address = (useSsl ? "https://" : "http://") + address;
		}
		return address.TrimEnd('/');
	}

	/// <summary>
	/// Path-style address of a bucket ("" for the service) and an object key in it.
	/// </summary>
	protected internal void BuildObjectAddress(string bucket, string key, TextBuilder3 address)
	{
		address.SetTo(GetBaseUrl());
		if (bucket.Length > 0 && useVirtualHosting) {
			Uri uri = new Uri(address.AsString());
			address.SetTo(uri.Scheme + "://" + bucket + "." + uri.Authority + uri.AbsolutePath.TrimEnd('/'));
			address.Add("/");
			address.Add(AwsSigV4.UriEncode(key, false));
			return;
		}
		address.Add("/");
		if (bucket.Length > 0) {
			address.Add(AwsSigV4.UriEncode(bucket, true));
			if (key.Length > 0) {
				address.Add("/");
				address.Add(AwsSigV4.UriEncode(key, false));
			}
		}
	}

	protected internal override async Task UploadFragment(string path, int action, byte[] data, int length, bool readResponse)
	{
		await SendSignedRequestAsync(path, action, data, length, readResponse);
	}

	/// <summary>
	/// Sends one request: the query parameters are the custom headers, the request headers
	/// are signed (or the OAuth authorization is sent), and the body is data[0..length).
	/// </summary>
	protected internal virtual async Task SendSignedRequestAsync(string path, int action, byte[] data, int length, bool readResponse)
	{
		if (data == null) data = new byte[0];
		if (length < 0) length = data.Length;
		for (int i = 0; i < queryParams.Count; i++) CustomHeaders.Add(queryParams[i]);
		try {
			TextBuilder3 address = new TextBuilder3();
			address.SetTo(path);
			for (int i = 0; i < CustomHeaders.Count; i++) {
				StringPair2 pair = (StringPair2)CustomHeaders[i];
				address.Add(i == 0 ? "?" : "&");
				address.Add(AwsSigV4.UriEncode(pair.GetFirst(), true));
				if (pair.GetSecond().Length > 0) {
					address.Add("=");
					address.Add(AwsSigV4.UriEncode(pair.GetSecond(), true));
				}
			}
			byte[] body = new byte[length];
			Array.Copy(data, body, length);
			string payloadHash = StringUtil.ToHex(AwsSigV4.Sha256(body));
			AddHeader2("x-amz-content-sha256", payloadHash);
			if (OAuthAuthorizationSetting().Length > 0) {
				SetAuthorizationHeader(OAuthAuthorizationSetting());
			} else {
				System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> query = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
				for (int i = 0; i < CustomHeaders.Count; i++) {
					StringPair2 pair = (StringPair2)CustomHeaders[i];
					query.Add(new System.Collections.Generic.KeyValuePair<string, string>(pair.GetFirst(), pair.GetSecond()));
				}
				System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> headers = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
				for (int i = 0; i < RequestHeaders2.Count; i++) {
					StringPair2 pair = (StringPair2)RequestHeaders2[i];
					headers.Add(new System.Collections.Generic.KeyValuePair<string, string>(pair.GetFirst(), pair.GetSecond()));
				}
				string canonicalRequest, stringToSign, amzDate;
				string authorization = AwsSigV4.Sign(DateTime.UtcNow, accessKey.AsString(), secretKey.AsString(), serviceProvider == 2 ? "auto" : region.AsString(), "s3", MethodName(action), path, query, headers, payloadHash, out canonicalRequest, out stringToSign, out amzDate);
				AddHeader2("x-amz-date", amzDate);
				SetAuthorizationHeader(authorization);
			}
			TextBuilder3 other = new TextBuilder3();
			for (int i = 0; i < RequestHeaders2.Count; i++) {
				StringPair2 pair = (StringPair2)RequestHeaders2[i];
				other.Add(pair.GetFirst());
				other.Add(": ");
				other.Add(pair.GetSecond());
				other.Add("\r\n");
			}
			if (otherHeaders.CharCount() > 0) {
				other.Add(otherHeaders.AsString().TrimEnd('\r', '\n'));
				other.Add("\r\n");
			}
			SetExtraHeaders(other.AsString());
			SetUrl2(address.AsString());
			SetBodySegment(body, 0, length);
			await ExecuteRequestAsync(action, readResponse);
		} finally {
			if (!LogTransfers) ClearTraceBuffers();
			LogTransfer();
			ResetResponseState();
		}
	}

	private static string MethodName(int action)
	{
		switch (action) {
			case 2: return "POST";
			case 3: return "HEAD";
			case 5: return "PUT";
			case 6: return "DELETE";
			case 7: return "PATCH";
			case 8: return "MOVE";
			default: return "GET";
		}
	}

	/// <summary>
	/// The S3 error body (Error/Code, Error/Message) becomes the exception's text.
	/// </summary>
	protected internal override async Task HandleError(TextBuilder3 body)
	{
		XmlDocument document = ParseXml(body.AsString());
		string code = document == null ? "" : ReadText(document.DocumentElement, "Code");
		string message = document == null ? "" : ReadText(document.DocumentElement, "Message");
		if (code.Length == 0 && message.Length == 0) return;
		throw new CodecException(600, code + ": " + message);
	}

	/// <summary>
	/// Sends a request whose body is the given data.
	/// </summary>
	protected internal async Task SendBodyAsync(string address, int action, ByteBuffer4 data)
	{
		byte[] body = data == null ? new byte[0] : data.ToBytes();
		await UploadFragment(address, action, body, body.Length, true);
	}

	private string ResponseText()
	{
		TextBuilder3 text = new TextBuilder3();
		ReadResponseBody(text);
		return text.AsString();
	}

	private static XmlDocument ParseXml(string text)
	{
		if (text == null || text.Trim().Length == 0) return null;
		try {
			XmlDocument document = new XmlDocument();
			document.LoadXml(text);
			return document;
		} catch (XmlException) {
			return null;
		}
	}

	// The text of the first child element of that local name (name spaces are ignored).
	private static string ReadText(System.Xml.XmlNode node, string path)
	{
		foreach (string name in path.Split('/')) {
			System.Xml.XmlNode next = null;
			if (node != null) {
				foreach (System.Xml.XmlNode child in node.ChildNodes) {
					if (child.NodeType == System.Xml.XmlNodeType.Element && child.LocalName == name) { next = child; break; }
				}
			}
			node = next;
		}
		return node == null ? "" : node.InnerText;
	}

	private static System.Collections.Generic.IEnumerable<System.Xml.XmlNode> Elements(System.Xml.XmlNode node)
	{
		if (node == null) yield break;
		foreach (System.Xml.XmlNode child in node.ChildNodes)
			if (child.NodeType == System.Xml.XmlNodeType.Element) yield return child;
	}

	private static System.Collections.Generic.List<System.Xml.XmlNode> Children(System.Xml.XmlNode node, string name)
	{
		System.Collections.Generic.List<System.Xml.XmlNode> result = new System.Collections.Generic.List<System.Xml.XmlNode>();
		if (node == null) return result;
		foreach (System.Xml.XmlNode child in node.ChildNodes) {
			if (child.NodeType == System.Xml.XmlNodeType.Element && child.LocalName == name) result.Add(child);
		}
		return result;
	}

	private static long ToLong(string value)
	{
		long result;
		return long.TryParse(value, out result) ? result : 0L;
	}

	/// <summary>
	/// Lists the buckets of the account.
	/// </summary>
	public async Task ListBucketsAsync()
	{
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress("", "", address);
		if (googleProjectId.CharCount() > 0) AddHeader2("x-goog-project-id", googleProjectId.AsString());
		GetFragments().Clear();
		await SendFileAsync(address.AsString(), 1, "");
		XmlDocument document = ParseXml(ResponseText());
		if (document == null) return;
		string ownerId = ReadText(document.DocumentElement, "Owner/ID");
		string ownerName = ReadText(document.DocumentElement, "Owner/DisplayName");
		foreach (System.Xml.XmlNode bucket in Children(Children(document.DocumentElement, "Buckets").Count > 0 ? Children(document.DocumentElement, "Buckets")[0] : null, "Bucket")) {
			string name = ReadText(bucket, "Name");
			string created = ReadText(bucket, "CreationDate");
			TextRecord2 record = CreateSettings() as TextRecord2;
			if (record != null) {
				record.SetFirst(name);
				record.SetSecond(created);
				record.SetThird(ownerId);
				record.SetFourth(ownerName);
				GetFragments().Add(record);
			}
			OnBucketList(name, created, ownerId, ownerName);
		}
	}
	public async Task ListContainersAsync() { await ListBucketsAsync(); }

	/// <summary>
	/// Lists one page of the bucket's objects under the prefix and delimiter, from the marker;
	/// afterwards the marker holds where the next page starts, or is empty after the last page.
	/// </summary>
	public async Task ListObjects()
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), "", address);
		if (delimiter.CharCount() > 0) AddCustomHeader("delimiter", delimiter.AsString());
		if (marker.CharCount() > 0) AddCustomHeader("marker", marker.AsString());
		if (prefix.CharCount() > 0) AddCustomHeader("prefix", prefix.AsString());
		GetBlocks().Clear();
		await SendFileAsync(address.AsString(), 1, "");
		XmlDocument document = ParseXml(ResponseText());
		marker.Reset();
		if (document == null) return;
		System.Xml.XmlNode root = document.DocumentElement;
		string lastKey = "";
		foreach (System.Xml.XmlNode item in Children(root, "Contents")) {
			string key = ReadText(item, "Key");
			lastKey = key;
			if (paging && key == prefix.AsString()) continue;
			string modified = ReadText(item, "LastModified");
			string eTag = ReadText(item, "ETag").Trim('"');
			long size = ToLong(ReadText(item, "Size"));
			string ownerId = ReadText(item, "Owner/ID");
			string ownerName = ReadText(item, "Owner/DisplayName");
			StorageObject record = CreateContext() as StorageObject;
			if (record != null) {
				record.SetKey(key);
				record.SetLastModified(modified);
				record.SetSize(size);
				record.SetOwner(ownerName.Length > 0 ? ownerName : ownerId);
				record.SetStorageClass(ReadText(item, "StorageClass"));
				GetBlocks().Add(record);
			}
			OnObjectList(bucketName.AsString(), key, modified, size, eTag, ownerId, ownerName, "", "", true, false);
		}
		foreach (System.Xml.XmlNode item in Children(root, "CommonPrefixes")) {
			string name = ReadText(item, "Prefix");
			if (name.CompareTo(lastKey) > 0) lastKey = name;
			OnPrefixList(bucketName.AsString(), name);
		}
		if (string.Equals(ReadText(root, "IsTruncated"), "true", StringComparison.OrdinalIgnoreCase)) {
			string next = ReadText(root, "NextMarker");
			marker.SetTo(next.Length > 0 ? next : lastKey);
		}
	}
	public async Task ListObjectsAsync() { await ListObjects(); }

	/// <summary>
	/// Creates the bucket; outside the default region of the first provider the region goes
	/// into the body.
	/// </summary>
	public async Task CreateBucketAsync()
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), "", address);
		string body = "";
		if (serviceProvider == 0 && region.AsString() != "us-east-1")
			body = "<CreateBucketConfiguration><LocationConstraint>" + region.AsString() + "</LocationConstraint></CreateBucketConfiguration>";
		if (googleProjectId.CharCount() > 0) AddHeader2("x-goog-project-id", googleProjectId.AsString());
		await SendFileAsync(address.AsString(), 5, body);
	}
	public async Task CreateContainerAsync() { await CreateBucketAsync(); }

	public async Task DeleteBucketAsync()
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), "", address);
		await SendFileAsync(address.AsString(), 6, "");
	}

	/// <summary>
	/// Creates (uploads) the object: from the object data when set, else from the local file,
	/// else empty (a folder marker such as "docs/").
	/// </summary>
	public async Task CreateObjectAsync(string key)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		byte[] body = objectData.Size() > 0 ? objectData.ToBytes() : ReadStream(UploadStream);
		string file = GetLocalFilePath();
		if (body.Length == 0 && file.Length > 0 && !key.EndsWith("/", StringComparison.Ordinal)) {
			try {
				body = File.ReadAllBytes(file);
			} catch (IOException ex) {
				throw new CodecException(305, "An I/O exception has occurred: " + CodecException.FormatMessage(ex));
			}
		}
		if (contentType.CharCount() > 0) AddHeader2("Content-Type", contentType.AsString());
		if (contentDisposition.CharCount() > 0) AddHeader2("Content-Disposition", contentDisposition.AsString());
		AddAclHeader();
		for (int i = 0; i < metadata.Count; i++) {
			StringPair2 entry = (StringPair2)metadata[i];
			AddHeader2("x-amz-meta-" + entry.GetFirst(), entry.GetSecond());
		}
		await UploadFragment(address.AsString(), 5, body, body.Length, true);
	}
	public async Task CreateFolderAsync(string key) { await CreateObjectAsync(key); }

	/// <summary>
	/// Joins the objects of the objects list, in list order, into one object of that name.
	/// </summary>
	public async Task ComposeObjectAsync(string composedObjectName)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), composedObjectName, address);
		System.Text.StringBuilder body = new System.Text.StringBuilder("<ComposeRequest>");
		for (int index = 0; index < G().Count; index++) {
			StorageObject item = G()[index] as StorageObject;
			if (item != null) body.Append("<Component><Name>").Append(System.Security.SecurityElement.Escape(item.GetKey())).Append("</Name></Component>");
		}
		body.Append("</ComposeRequest>");
		AddCustomHeader("compose", "");
		await SendFileAsync(address.AsString(), 5, body.ToString());
	}

	/// <summary>
	/// Gets the object's torrent file, where the object itself would go.
	/// </summary>
	public async Task GetObjectTorrentAsync(string key)
	{
		AddCustomHeader("torrent", "");
		await GetObjectAsync(key);
	}

	/// <summary>
	/// Gets the object: into the local file when one is set (refused when it exists and
	/// Overwrite is off), else into the object data.
	/// </summary>
	public async Task GetObjectAsync(string key)
	{
		RequireBucket();
		string file = GetLocalFilePath();
		if (file.Length > 0) ValidateOverwrite();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		objectData.Empty();
		if (Range.CharCount() > 0) AddHeader2("Range", "bytes=" + Range.AsString());
		if (versionId.CharCount() > 0) AddCustomHeader("versionId", versionId.AsString());
		await SendDataAsync(address.AsString(), 1, "", false);
		byte[] data = GetOutputBytes() ?? new byte[0];
		if (InputStream != null) {
			InputStream.Write(data, 0, data.Length);
		} else if (file.Length > 0) {
			try {
				File.WriteAllBytes(file, data);
			} catch (IOException ex) {
				throw new CodecException(305, "An I/O exception has occurred: " + CodecException.FormatMessage(ex));
			}
		} else {
			objectData.SetContent(data);
		}
	}
	public async Task DownloadObjectAsync(string key) { await GetObjectAsync(key); }

	/// <summary>
	/// Reads the object's information (HEAD); a missing object fails with the request's error.
	/// </summary>
	public async Task GetObjectInfoAsync(string key)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		if (versionId.CharCount() > 0) AddCustomHeader("versionId", versionId.AsString());
		await SendDataAsync(address.AsString(), 3, "", false);
		objectInfo.Reset();
		objectInfo.SetKey(key);
		objectInfo.SetSize(ToLong(FindHeaderValue("Content-Length")));
		objectInfo.SetContentType(FindHeaderValue("Content-Type"));
		objectInfo.SetLastModified(FindHeaderValue("Last-Modified"));
		objectInfo.SetVersionId(FindHeaderValue("x-amz-version-id"));
		for (int i = 0; i < GetHeaders().Count; i++) {
			OptionPair header = (OptionPair)GetHeaders()[i];
			string name = header.GetName();
			if (name.StartsWith("x-amz-meta-", StringComparison.OrdinalIgnoreCase)) OnMetadataList(name.Substring(11), header.GetValue());
		}
	}

	public async Task DeleteObjectAsync(string key)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		if (versionId.CharCount() > 0) AddCustomHeader("versionId", versionId.AsString());
		await SendFileAsync(address.AsString(), 6, "");
	}

	/// <summary>
	/// Copies an object of the selected bucket to another bucket and key.
	/// </summary>
	public async Task CopyObjectAsync(string key, string targetBucket, string targetKey)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(targetBucket, targetKey, address);
		AddHeader2("x-amz-copy-source", CopySource(key));
		AddAclHeader();
		await SendFileAsync(address.AsString(), 5, "");
	}

	/// <summary>
	/// Renames by copying to the target and deleting the source.
	/// </summary>
	public async Task RenameAsync(string key, string targetBucket, string targetKey)
	{
		await CopyObjectAsync(key, targetBucket, targetKey);
		await DeleteObjectAsync(key);
	}

	private string CopySource(string key)
	{
		return "/" + AwsSigV4.UriEncode(bucketName.AsString(), true) + "/" + AwsSigV4.UriEncode(key, false) + (versionId.CharCount() > 0 ? "?versionId=" + AwsSigV4.UriEncode(versionId.AsString(), true) : "");
	}

	private void AddAclHeader()
	{
		string[] acl = { "private", "public-read", "public-read-write", "authenticated-read", "bucket-owner-read", "bucket-owner-full-control" };
		if (accessPolicy > 0 && accessPolicy < acl.Length) AddHeader2("x-amz-acl", acl[accessPolicy]);
	}

	private static byte[] ReadStream(ContentStream stream)
	{
		if (stream == null) return new byte[0];
		MemoryStream data = new MemoryStream();
		byte[] buffer = new byte[65536];
		int count;
		while ((count = stream.Read(buffer, 0, buffer.Length)) > 0) data.Write(buffer, 0, count);
		return data.ToArray();
	}

	private byte[] ReadUploadData()
	{
		byte[] body = objectData.Size() > 0 ? objectData.ToBytes() : ReadStream(UploadStream);
		string file = GetLocalFilePath();
		if (body.Length == 0 && file.Length > 0) {
			try {
				body = File.ReadAllBytes(file);
			} catch (IOException ex) {
				throw new CodecException(305, "An I/O exception has occurred: " + CodecException.FormatMessage(ex));
			}
		}
		return body;
	}

	private async Task<XmlDocument> SendForXml(string address, int action, string body)
	{
		await SendFileAsync(address, action, body);
		return ParseXml(ResponseText());
	}

	// ---- versioning, location, ACLs ----
	public async Task EnableVersioningAsync() { await SetVersioning("Enabled"); }
	public async Task DisableVersioningAsync() { await SetVersioning("Suspended"); }

	private async Task SetVersioning(string status)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), "", address);
		AddCustomHeader("versioning", "");
		await SendFileAsync(address.AsString(), 5, "<VersioningConfiguration><Status>" + status + "</Status></VersioningConfiguration>");
	}

	public async Task<bool> CheckVersioningEnabledAsync()
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), "", address);
		AddCustomHeader("versioning", "");
		XmlDocument document = await SendForXml(address.AsString(), 1, "");
		return document != null && ReadText(document.DocumentElement, "Status") == "Enabled";
	}

	/// <summary>
	/// Whether the bucket exists: a reply of 404 means it does not.
	/// </summary>
	public async Task<bool> BucketExistsAsync()
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), "", address);
		try {
			await SendDataAsync(address.AsString(), 3, "", false);
			return true;
		} catch (CodecException ex) {
			if (ex.Message.Contains("404")) return false;
			throw;
		}
	}

	public async Task<string> GetBucketLocationAsync()
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), "", address);
		AddCustomHeader("location", "");
		XmlDocument document = await SendForXml(address.AsString(), 1, "");
		return document == null ? "" : document.DocumentElement.InnerText;
	}

	public async Task SetBucketAclAsync()
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), "", address);
		AddCustomHeader("acl", "");
		AddAclHeader();
		await SendFileAsync(address.AsString(), 5, "");
	}

	public async Task SetObjectAclAsync(string key)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		AddCustomHeader("acl", "");
		AddAclHeader();
		await SendFileAsync(address.AsString(), 5, "");
	}

	/// <summary>
	/// A presigned GET address of the object, valid for the given seconds.
	/// </summary>
	public async Task<string> GetLinkAsync(string key, int expires)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		return GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult>.Presign(DateTime.UtcNow, address.AsString(), region.AsString(), accessKey.AsString(), secretKey.AsString(), expires);
	}

	// ---- listings of versions, uploads and parts ----
	public async Task ListVersionsAsync()
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), "", address);
		AddCustomHeader("versions", "");
		if (delimiter.CharCount() > 0) AddCustomHeader("delimiter", delimiter.AsString());
		if (marker.CharCount() > 0) AddCustomHeader("key-marker", marker.AsString());
		if (prefix.CharCount() > 0) AddCustomHeader("prefix", prefix.AsString());
		if (versionMarker.CharCount() > 0) AddCustomHeader("version-id-marker", versionMarker.AsString());
		GetBlocks().Clear();
		XmlDocument document = await SendForXml(address.AsString(), 1, "");
		marker.Reset();
		versionMarker.Reset();
		if (document == null) return;
		XmlElement root = document.DocumentElement;
		foreach (System.Xml.XmlNode item in Elements(root)) {
			if (item.LocalName != "Version" && item.LocalName != "DeleteMarker") continue;
			AddObject(item, ReadText(item, "VersionId"), "", ReadText(item, "IsLatest") == "true", item.LocalName == "DeleteMarker");
		}
		foreach (System.Xml.XmlNode item in Children(root, "CommonPrefixes")) OnPrefixList(bucketName.AsString(), ReadText(item, "Prefix"));
		if (string.Equals(ReadText(root, "IsTruncated"), "true", StringComparison.OrdinalIgnoreCase)) {
			marker.SetTo(ReadText(root, "NextKeyMarker"));
			versionMarker.SetTo(ReadText(root, "NextVersionIdMarker"));
		}
	}

	public async Task ListMultipartUploadsAsync()
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), "", address);
		AddCustomHeader("uploads", "");
		if (delimiter.CharCount() > 0) AddCustomHeader("delimiter", delimiter.AsString());
		if (marker.CharCount() > 0) AddCustomHeader("key-marker", marker.AsString());
		if (prefix.CharCount() > 0) AddCustomHeader("prefix", prefix.AsString());
		if (uploadMarker.CharCount() > 0) AddCustomHeader("upload-id-marker", uploadMarker.AsString());
		GetBlocks().Clear();
		XmlDocument document = await SendForXml(address.AsString(), 1, "");
		marker.Reset();
		uploadMarker.Reset();
		if (document == null) return;
		XmlElement root = document.DocumentElement;
		foreach (System.Xml.XmlNode item in Children(root, "Upload")) AddObject(item, "", ReadText(item, "UploadId"), true, false);
		foreach (System.Xml.XmlNode item in Children(root, "CommonPrefixes")) OnPrefixList(bucketName.AsString(), ReadText(item, "Prefix"));
		if (string.Equals(ReadText(root, "IsTruncated"), "true", StringComparison.OrdinalIgnoreCase)) {
			marker.SetTo(ReadText(root, "NextKeyMarker"));
			uploadMarker.SetTo(ReadText(root, "NextUploadIdMarker"));
		}
	}

	private void AddObject(System.Xml.XmlNode item, string itemVersionId, string uploadId, bool latest, bool deleted)
	{
		string key = ReadText(item, "Key");
		string modified = ReadText(item, "LastModified").Length > 0 ? ReadText(item, "LastModified") : ReadText(item, "Initiated");
		long size = ToLong(ReadText(item, "Size"));
		string ownerId = ReadText(item, "Owner/ID"), ownerName = ReadText(item, "Owner/DisplayName");
		StorageObject record = CreateContext() as StorageObject;
		if (record != null) {
			record.SetKey(key);
			record.SetLastModified(modified);
			record.SetSize(size);
			record.SetOwner(ownerName.Length > 0 ? ownerName : ownerId);
			record.SetVersionId(itemVersionId);
			GetBlocks().Add(record);
		}
		OnObjectList(bucketName.AsString(), key, modified, size, ReadText(item, "ETag").Trim('"'), ownerId, ownerName, uploadId, itemVersionId, latest, deleted);
	}

	/// <summary>
	/// Lists the parts of a multipart upload from the part marker.
	/// </summary>
	public async Task ListPartsAsync(string key, string uploadId)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		AddCustomHeader("uploadId", uploadId);
		if (partMarker.CharCount() > 0) AddCustomHeader("part-number-marker", partMarker.AsString());
		GetParts().Clear();
		XmlDocument document = await SendForXml(address.AsString(), 1, "");
		partMarker.Reset();
		if (document == null) return;
		XmlElement root = document.DocumentElement;
		string ownerId = ReadText(root, "Owner/ID"), ownerName = ReadText(root, "Owner/DisplayName");
		foreach (System.Xml.XmlNode item in Children(root, "Part")) {
			int number;
			int.TryParse(ReadText(item, "PartNumber"), out number);
			string modified = ReadText(item, "LastModified"), eTag = ReadText(item, "ETag").Trim('"');
			long size = ToLong(ReadText(item, "Size"));
			BlockEntry record = CreateResult() as BlockEntry;
			if (record != null) {
				record.SetBlockIndex(number);
				record.SetName(key);
				record.SetHash(eTag);
				record.SetBlockSize(size);
				record.SetPath(modified);
				GetParts().Add(record);
			}
			FirePartList(number, key, modified, size, eTag, ownerId, ownerName);
		}
		if (string.Equals(ReadText(root, "IsTruncated"), "true", StringComparison.OrdinalIgnoreCase)) partMarker.SetTo(ReadText(root, "NextPartNumberMarker"));
	}

	// ---- multipart uploads ----
	public async Task<string> StartMultipartUploadAsync(string key)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		AddCustomHeader("uploads", "");
		if (contentType.CharCount() > 0) AddHeader2("Content-Type", contentType.AsString());
		AddAclHeader();
		XmlDocument document = await SendForXml(address.AsString(), 2, "");
		GetParts().Clear();
		return document == null ? "" : ReadText(document.DocumentElement, "UploadId");
	}

	/// <summary>
	/// Uploads one part from the object data, the upload stream or the local file; it is added
	/// to the parts with the ETag the service answered.
	/// </summary>
	public async Task UploadPartAsync(string key, int partNumber, string uploadId)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		AddCustomHeader("partNumber", partNumber.ToString());
		AddCustomHeader("uploadId", uploadId);
		byte[] body = ReadUploadData();
		await UploadFragment(address.AsString(), 5, body, body.Length, true);
		BlockEntry record = CreateResult() as BlockEntry;
		if (record == null) return;
		record.SetBlockIndex(partNumber);
		record.SetName(key);
		record.SetHash(FindHeaderValue("ETag").Trim('"'));
		record.SetBlockSize(body.Length);
		GetParts().Add(record);
	}

	public async Task CopyPartAsync(string key, string targetBucket, string targetKey, int partNumber, string uploadId)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(targetBucket, targetKey, address);
		AddCustomHeader("partNumber", partNumber.ToString());
		AddCustomHeader("uploadId", uploadId);
		AddHeader2("x-amz-copy-source", CopySource(key));
		await SendFileAsync(address.AsString(), 5, "");
	}

	/// <summary>
	/// Completes the upload with the parts uploaded since it started, else the parts the service lists for it.
	/// </summary>
	public async Task CompleteMultipartUploadAsync(string key, string uploadId)
	{
		string saved = partMarker.AsString();
		System.Text.StringBuilder body = new System.Text.StringBuilder("<CompleteMultipartUpload>");
		partMarker.Reset();
		bool list = GetParts().Count == 0;
		try {
			do {
				if (list) await ListPartsAsync(key, uploadId);
				for (int i = 0; i < GetParts().Count; i++) {
					BlockEntry part = GetParts()[i] as BlockEntry;
					if (part != null) body.Append("<Part><PartNumber>").Append(part.GetBlockIndex()).Append("</PartNumber><ETag>\"").Append(part.GetHash()).Append("\"</ETag></Part>");
				}
			} while (partMarker.CharCount() > 0);
		} finally {
			partMarker.SetTo(saved);
		}
		body.Append("</CompleteMultipartUpload>");
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		AddCustomHeader("uploadId", uploadId);
		await SendFileAsync(address.AsString(), 2, body.ToString());
	}

	public async Task AbortMultipartUploadAsync(string key, string uploadId)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		AddCustomHeader("uploadId", uploadId);
		await SendFileAsync(address.AsString(), 6, "");
	}

	/// <summary>
	/// Appends the object data to the object (the providers that support appends).
	/// </summary>
	public async Task AppendObjectAsync(string key)
	{
		RequireBucket();
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key, address);
		AddCustomHeader("append", "");
		await SendBodyAsync(address.AsString(), 5, objectData);
	}

	/// <summary>
	/// Sends a request of the given method for the object (or the bucket); the reply body goes
	/// to the object data.
	/// </summary>
	public async Task SendCustomRequestAsync(string httpMethod, string key, string requestBody)
	{
		TextBuilder3 address = new TextBuilder3();
		BuildObjectAddress(bucketName.AsString(), key ?? "", address);
		int action = ParseHttpAction(httpMethod, 1);
		await SendDataAsync(address.AsString(), action, requestBody ?? "", false);
		objectData.Empty();
		objectData.SetContent(GetOutputBytes() ?? new byte[0]);
	}

	// ---- settings under the names the components use ----
	public async Task<string> SendConfigAsync(string configurationString) { return await SendRequestAsync(new ApiRequest(configurationString)); }
	public async Task YieldAsync() { await Task.Yield(); }
	public async Task InterruptListingAsync() { await InterruptAsync(); }
	public void InterruptListing() { TaskHelper.AwaitResult(InterruptAsync()); }
	public async Task ResetHeadersAsync()
	{
		contentType.Reset();
		contentDisposition.Reset();
		otherHeaders.Reset();
		metadata.Clear();
		queryParams.Clear();
		Range.Reset();
	}
	public async Task AttachInputStreamAsync(ContentStream stream) { await SetInputStreamAsync(stream); }
	public async Task AttachOutputStreamAsync(ContentStream stream) { await SetOutputStreamAsync(stream); }

	public void SetAccessPolicySetting(int value) { accessPolicy = value; }
	public string BucketSetting() { return bucketName.AsString(); }
	public string ContentDispositionSetting() { return contentDisposition.AsString(); }
	public void SetContentDispositionSetting(string value) { contentDisposition.SetTo(value); }
	public string ContentTypeSetting() { return contentType.AsString(); }
	public void SetContentTypeSetting(string value) { contentType.SetTo(value); }
	public ObjectList2 MetadataSetting() { return metadata; }
	public void SetObjectDataBytes(byte[] value) { objectData.Empty(); objectData.SetContent(value); }
	public string DelimiterSetting() { return delimiter.AsString(); }
	public string OtherHeadersSetting() { return otherHeaders.AsString(); }
	public void SetOtherHeadersSetting(string value) { otherHeaders.SetTo(value); }
	public string PartMarkerSetting() { return partMarker.AsString(); }
	public void SetPartMarkerSetting(string value) { partMarker.SetTo(value); }
	public ObjectList2 ny() { return GetParts(); }
	public ObjectList2 QueryParamsSetting() { return queryParams; }
	public string RangeSetting() { return Range.AsString(); }
	public void SetRangeSetting(string value) { Range.SetTo(value); }
	public string RegionSetting() { return region.AsString(); }
	public void SetRegionSetting(string value) { region.SetTo(value); }
	public bool UseVirtualHostingSetting() { return useVirtualHosting; }
	public void SetUseVirtualHostingSetting(bool value) { useVirtualHosting = value; }
	public string VersionIdSetting() { return versionId.AsString(); }
	public void SetVersionIdSetting(string value) { versionId.SetTo(value); }
	public string VersionMarkerSetting() { return versionMarker.AsString(); }
	public void SetVersionMarkerSetting(string value) { versionMarker.SetTo(value); }
	public bool UseSslSetting() { return useSsl; }
	public void SetUseSslSetting(bool value) { useSsl = value; }
	public string ProjectIdSetting() { return googleProjectId.AsString(); }
	public Task AddMetadataAsync(string name, string value) { metadata.Add(new StringPair2(name, value)); return Task.FromResult(0); }
	public Task AddQueryParamAsync(string name, string value) { queryParams.Add(new StringPair2(name, value)); return Task.FromResult(0); }

	// ---- the long names of the same settings and operations ----
	public string GetAccessKey() { return AccessKeySetting(); }
	public void SetAccessKey(string value) { SetAccessKeySetting(value); }
	public int GetAccessPolicy() { return AccessPolicySetting(); }
	public void SetAccessPolicy(int value) { SetAccessPolicySetting(value); }
	public string GetBucket() { return BucketSetting(); }
	public string GetContentDisposition() { return ContentDispositionSetting(); }
	public void SetContentDisposition(string value) { SetContentDispositionSetting(value); }
	public string GetContentType() { return ContentTypeSetting(); }
	public void SetContentType(string value) { SetContentTypeSetting(value); }
	public int GetEncryptionAlgorithm() { return GetPostData(); }
	public ObjectList2 GetMetadata() { return MetadataSetting(); }
	public byte[] GetObjectData() { return ObjectDataBytes(); }
	public void SetObjectData(byte[] value) { SetObjectDataBytes(value); }
	public string GetObjectDelimiter() { return DelimiterSetting(); }
	public void SetObjectDelimiter(string value) { SetDelimiterSetting(value); }
	public string GetObjectMarker() { return MarkerSetting(); }
	public void SetObjectMarker(string value) { SetMarkerSetting(value); }
	public string GetObjectPrefix() { return PrefixSetting(); }
	public void SetObjectPrefix(string value) { SetPrefixSetting(value); }
	public string GetOtherHeaders() { return OtherHeadersSetting(); }
	public void SetOtherHeaders(string value) { SetOtherHeadersSetting(value); }
	public string GetPartMarker() { return PartMarkerSetting(); }
	public void SetPartMarker(string value) { SetPartMarkerSetting(value); }
	public ObjectList2 GetQueryParams() { return QueryParamsSetting(); }
	public string GetRange() { return RangeSetting(); }
	public void SetRange(string value) { SetRangeSetting(value); }
	public string GetRegion() { return RegionSetting(); }
	public void SetRegion(string value) { SetRegionSetting(value); }
	public string GetSecretKey() { return SecretKeySetting(); }
	public void SetSecretKey(string value) { SetSecretKeySetting(value); }
	public int GetServiceProvider() { return serviceProvider; }
	public void SetServiceProvider(int value) { serviceProvider = value; }
	public bool GetUseSSL() { return UseSslSetting(); }
	public void SetUseSSL(bool value) { SetUseSslSetting(value); }
	public bool GetUseVirtualHosting() { return UseVirtualHostingSetting(); }
	public void SetUseVirtualHosting(bool value) { SetUseVirtualHostingSetting(value); }
	public string GetVersionId() { return VersionIdSetting(); }
	public void SetVersionId(string value) { SetVersionIdSetting(value); }
	public string GetVersionMarker() { return VersionMarkerSetting(); }
	public void SetVersionMarker(string value) { SetVersionMarkerSetting(value); }

	public Task AbortMultipartUpload(string key, string uploadId) { return AbortMultipartUploadAsync(key, uploadId); }
	public Task AddMetadata(string name, string value) { AddMetadataAsync(name, value); return Task.FromResult(0); }
	public Task AddQueryParam(string name, string value) { AddQueryParamAsync(name, value); return Task.FromResult(0); }
	public Task AppendObject(string key) { return AppendObjectAsync(key); }
	public Task<bool> BucketExists() { return BucketExistsAsync(); }
	public Task<bool> CheckVersioningEnabled() { return CheckVersioningEnabledAsync(); }
	public Task CompleteMultipartUpload(string key, string uploadId) { return CompleteMultipartUploadAsync(key, uploadId); }
	public Task<string> Config(string configurationString) { return SendConfigAsync(configurationString); }
	public Task CopyObject(string key, string targetBucket, string targetKey) { return CopyObjectAsync(key, targetBucket, targetKey); }
	public Task CopyPart(string key, string targetBucket, string targetKey, int partNumber, string uploadId) { return CopyPartAsync(key, targetBucket, targetKey, partNumber, uploadId); }
	public Task CreateObject(string key) { return CreateObjectAsync(key); }
	public Task DeleteBucket() { return DeleteBucketAsync(); }
	public Task DeleteObject(string key) { return DeleteObjectAsync(key); }
	public Task DisableVersioning() { return DisableVersioningAsync(); }
	public Task EnableVersioning() { return EnableVersioningAsync(); }
	public Task<string> GetBucketLocation() { return GetBucketLocationAsync(); }
	public Task<string> GetLink(string key, int expires) { return GetLinkAsync(key, expires); }
	public Task GetObject(string key) { return GetObjectAsync(key); }
	public Task GetObjectInfo(string key) { return GetObjectInfoAsync(key); }
	public Task Interrupt() { return InterruptListingAsync(); }
	public Task ListBuckets() { return ListBucketsAsync(); }
}
}
