using System.Collections.Generic;
using System.Text;

namespace CloudStorage2 {
	/// <summary>
	/// The object-store engine of the DigitalOcean component (S3ServiceProviders 1).
	/// </summary>
	internal sealed class DigitalOceanProvider : GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult> {
		public DigitalOceanProvider(object owner, object syncRoot) : base(owner, syncRoot, 1) {
		}
	}

	/// <summary>
	/// The object-store engine of the IBMStorage component (S3ServiceProviders 7).
	/// </summary>
	internal class StorageEngine : GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult> {
		public StorageEngine(object owner, object syncRoot) : base(owner, syncRoot, 7) {
		}
	}

	/// <summary>
	/// The object-store engine of the GoogleStorage component (S3ServiceProviders 2): besides
	/// HMAC keys it signs in through OAuth, and sends the project id when buckets are listed
	/// or created.
	/// </summary>
	internal class GoogleStorageEngine : GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult> {
		private OAuthAuthenticator authenticator;
		private string projectId = "";

		public GoogleStorageEngine(object owner, object syncRoot) : base(owner, syncRoot, 2) {
			authenticator = new OAuthAuthenticator(null, syncRoot, this);
			authenticator.ConfigureSettings("https://accounts.google.com/o/oauth2/auth", "https://accounts.google.com/o/oauth2/token", "https://www.googleapis.com/auth/cloud-platform");
			authenticator.IsMacOSX().SetOfflineAccessMode(1);
		}

		public string GetProjectId() { return projectId; }
		public void SetProjectId(string value) { projectId = value ?? ""; }
		public new AuthorizationRequest y() { return authenticator.IsMacOSX(); }

		/// <summary>
		/// Gets an OAuth token now (Authorize).
		/// </summary>
		public void Authorize() {
			authenticator.AuthorizeRequest(true);
			SetAuthorizationToken(authenticator.IsAbsoluteTimeout());
		}

		protected internal override void BeforeRequest() {
			if (authenticator.GetCharsetName() && AccessKeySetting().Length == 0) {
				if (authenticator.IsMonoRuntime()) authenticator.AuthorizeRequest(false);
				SetAuthorizationToken(authenticator.IsAbsoluteTimeout());
			}
		}

		protected internal override void AddProviderHeaders(List<KeyValuePair<string, string>> headers) {
			if (projectId.Length > 0) headers.Add(new KeyValuePair<string, string>("x-goog-project-id", projectId));
		}

		protected internal override string ApplyConfigProperty(ConfigEntry entry) {
			if (authenticator != null && authenticator.IsOAuthPropertyName(entry)) return authenticator.GetOAuthProperty(entry);
			return base.ApplyConfigProperty(entry);
		}
	}

	/// <summary>
	/// The object-store engine of the Wasabi component (S3ServiceProviders 3): bucket and object
	/// compliance settings, appends and renames.
	/// </summary>
	internal sealed class SevenProvider : GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult> {
		// Status, LockTime, IsLocked (description), RetentionDays (quantity), ConditionalHold, DeleteAfterRetention.
		private ProductRecord bucketCompliance = new ProductRecord();
		// RetentionTime, ConditionalHold, LegalHold, SHA256 (extra).
		private ContactRecord objectCompliance = new ContactRecord();

		public SevenProvider(object owner, object syncRoot) : base(owner, syncRoot, 3) {
		}

		public ProductRecord GetBucketCompliance() { return bucketCompliance; }
		public void AssignBucketCompliance(object value) { bucketCompliance = value as ProductRecord ?? new ProductRecord(); }
		public ContactRecord GetObjectCompliance() { return objectCompliance; }
		public void AssignObjectCompliance(object value) { objectCompliance = value as ContactRecord ?? new ContactRecord(); }

		/// <summary>
		/// Reads the bucket's compliance settings (empty object name) or the object's.
		/// </summary>
		public void ReadCompliance(string objectName) {
			RequireBucket();
			System.Xml.XmlElement root = Send("GET", BucketSetting(), objectName ?? "", new string[] { "compliance", "" }, null);
			if (string.IsNullOrEmpty(objectName)) {
				bucketCompliance.Reset();
				bucketCompliance.SetSku(Text(root, "Status"));
				bucketCompliance.SetProductName(Text(root, "LockTime"));
				bucketCompliance.SetDescription(Text(root, "IsLocked"));
				int days;
				bucketCompliance.SetQuantity(int.TryParse(Text(root, "RetentionDays"), out days) ? days : -1);
				bucketCompliance.SetColor(Text(root, "ConditionalHold"));
				bucketCompliance.SetSize(Text(root, "DeleteAfterRetention"));
			} else {
				objectCompliance.Reset();
				objectCompliance.SetCode(Text(root, "RetentionTime"));
				objectCompliance.SetTitle(Text(root, "ConditionalHold"));
				objectCompliance.SetSummary(Text(root, "LegalHold"));
				objectCompliance.SetExtra(Text(root, "SHA256"));
			}
		}

		/// <summary>
		/// Writes the bucket's compliance settings (empty object name) or the object's; with the
		/// status "disabled" only the status is sent.
		/// </summary>
		public void WriteCompliance(string objectName) {
			RequireBucket();
			StringBuilder body = new StringBuilder();
			if (string.IsNullOrEmpty(objectName)) {
				body.Append("<BucketComplianceConfiguration><Status>").Append(bucketCompliance.GetSku()).Append("</Status>");
				if (bucketCompliance.GetSku().ToLowerInvariant().IndexOf("disabled") < 0) {
					body.Append("<LockTime>").Append(bucketCompliance.GetProductName()).Append("</LockTime>");
					if (bucketCompliance.GetQuantity() > -1) body.Append("<RetentionDays>").Append(bucketCompliance.GetQuantity()).Append("</RetentionDays>");
					body.Append("<ConditionalHold>").Append(bucketCompliance.GetColor()).Append("</ConditionalHold>");
					body.Append("<DeleteAfterRetention>").Append(bucketCompliance.GetSize()).Append("</DeleteAfterRetention>");
				}
				body.Append("</BucketComplianceConfiguration>");
			} else {
				body.Append("<ObjectComplianceConfiguration><RetentionTime>").Append(objectCompliance.GetCode()).Append("</RetentionTime>");
				body.Append("<ConditionalHold>").Append(objectCompliance.GetTitle()).Append("</ConditionalHold>");
				body.Append("<LegalHold>").Append(objectCompliance.GetSummary()).Append("</LegalHold></ObjectComplianceConfiguration>");
			}
			Send("PUT", BucketSetting(), objectName ?? "", new string[] { "compliance", "" }, Encoding.UTF8.GetBytes(body.ToString()));
		}

		/// <summary>
		/// Appends the upload data to the object.
		/// </summary>
		public void AppendObject(string objectName) {
			RequireBucket();
			Send("PUT", BucketSetting(), objectName, new string[] { "append", "" }, UploadData());
		}

		private byte[] UploadData() {
			return ObjectDataBytes();
		}

		/// <summary>
		/// Renames an object: a copy under the new name, then the old one deleted.
		/// </summary>
		public void RenameObject(string objectName, string newName) {
			CopyObject(objectName, BucketSetting(), newName);
			DeleteObject(objectName);
		}

		/// <summary>
		/// Renames a folder: every object under "folder/" is renamed to the same path under
		/// "newName/".
		/// </summary>
		public void RenameFolder(string folderName, string newName) {
			string from = folderName.EndsWith("/") ? folderName : folderName + "/";
			string to = newName.EndsWith("/") ? newName : newName + "/";
			string prefix = ObjectPrefixSetting(), delimiter = DelimiterSetting(), marker = ObjectMarkerSetting();
			List<string> keys = new List<string>();
			try {
				ReadCompliance(from);
				SetDelimiterSetting("");
				SetObjectMarkerSetting("");
				do {
					ListObjects();
					for (int i = 0; i < ListedObjects().Count; i++) keys.Add(((ProviderItem)ListedObjects()[i]).GetKey());
				} while (ObjectMarkerSetting().Length > 0);
			} finally {
				ReadCompliance(prefix);
				SetDelimiterSetting(delimiter);
				SetObjectMarkerSetting(marker);
			}
			foreach (string key in keys) RenameObject(key, to + key.Substring(from.Length));
		}

		/// <summary>
		/// A bucket cannot be renamed through copies.
		/// </summary>
		public void RenameBucket(string bucketName, string newName) {
			throw new CryptoException(601, "RenameBucket is not supported.");
		}
	}
}

namespace CloudStorage2 {
	/// <summary>
	/// The object-store engine of the S3 component, for every S3ServiceProviders value (set
	/// through SetServiceProvider), under the long names that component calls.
	/// </summary>
	internal sealed class S3Engine : GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult> {
		public S3Engine(object owner, object syncRoot) : base(owner, syncRoot, 0) {
		}

		public int GetServiceProvider() { return serviceProvider; }
		public void SetServiceProvider(int value) { serviceProvider = value; }

		public string GetAccessKey() { return AccessKeySetting(); }
		public void SetAccessKey(string value) { SetAccessKeySetting(value); }
		public string GetSecretKey() { return SecretKeySetting(); }
		public void SetSecretKey(string value) { SetSecretKeySetting(value); }
		public int GetAccessPolicy() { return AccessPolicySetting(); }
		public void SetAccessPolicy(int value) { SetAccessPolicySetting(value); }
		public string GetBucket() { return BucketSetting(); }
		public void SetBucket(string value) { SetBucketSetting(value); }
		public ObjectList GetBuckets() { return ListedBuckets(); }
		public int GetCompressionMethod() { return GetReadLength(); }
		public void SetCompressionMethod(int value) { SetThumbnailSize(value); }
		public string GetContentDisposition() { return ContentDispositionSetting(); }
		public void SetContentDisposition(string value) { SetContentDispositionSetting(value); }
		public string GetObjectContentType() { return ContentTypeSetting(); }
		public void SetObjectContentType(string value) { SetContentTypeSetting(value); }
		public string GetCustomHeaders() { return OtherHeadersSetting(); }
		public void SetCustomHeaders(string value) { SetOtherHeadersSetting(value); }
		public ObjectList GetMetadata() { return MetadataItems(); }
		public byte[] GetObjectData() { return ObjectDataBytes(); }
		public void SetObjectBytes(byte[] value) { SetObjectDataBytes(value); }
		public string GetObjectDelimiter() { return DelimiterSetting(); }
		public void SetObjectDelimiter(string value) { SetDelimiterSetting(value); }
		public string GetObjectMarker() { return ObjectMarkerSetting(); }
		public void SetObjectMarker(string value) { SetObjectMarkerSetting(value); }
		public string GetObjectPrefix() { return ObjectPrefixSetting(); }
		public void SetObjectPrefix(string value) { SetObjectPrefixSetting(value); }
		public ObjectList GetObjects() { return ListedObjects(); }
		public bool GetOverwrite() { return OverwriteSetting(); }
		public void SetOverwrite(bool value) { X(value); }
		public ObjectList GetParts() { return ListedParts(); }
		public string GetPartsMarker() { return PartMarkerSetting(); }
		public void SetPartsMarker(string value) { SetPartMarkerSetting(value); }
		public ObjectList GetQueryParams() { return QueryParamItems(); }
		public string GetRange() { return RangeSetting(); }
		public void SetRange(string value) { SetRangeSetting(value); }
		public string GetRegion() { return RegionSetting(); }
		public void SetRegion(string value) { SetRegionSetting(value); }
		public bool GetUseSsl() { return UseSslSetting(); }
		public void SetUseSsl(bool value) { SetUseSslSetting(value); }
		public bool GetUseVirtualHosting() { return UseVirtualHostingSetting(); }
		public void SetUseVirtualHosting(bool value) { SetUseVirtualHostingSetting(value); }
		public string GetVersionId() { return VersionIdSetting(); }
		public void SetVersionId(string value) { SetVersionIdSetting(value); }
		public string GetVersionMarker() { return VersionMarkerSetting(); }
		public void SetVersionMarker(string value) { SetVersionMarkerSetting(value); }
		public void SetDownloadTarget(StreamAdapter stream) { E(stream); }
		public void SetUploadSource(StreamAdapter stream) { K(stream); }

		public void AbortUpload(string objectName, string uploadId) { DeleteMultipartUpload(objectName, uploadId); }
		public void AddMetadataItem(string name, string value) { AddMetadata(name, value); }
		public void AddQueryParameter(string name, string value) { AddQueryParam(name, value); }
		public string BeginMultipartUpload(string objectName) { return StartMultipartUpload(objectName); }
		public bool CheckBucketExists() { return BucketExists(); }
		public void CompleteUpload(string objectName, string uploadId) { CompleteMultipartUpload(objectName, uploadId); }
		public void CopyObjectTo(string srcObjectName, string destBucket, string destObjectName) { CopyObject(srcObjectName, destBucket, destObjectName); }
		public void CopyPartTo(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) { CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId); }
		public void CreateNewBucket() { CreateBucket(); }
		public void CreateNewObject(string objectName) { CreateObject(objectName); }
		public void DisableBucketVersioning() { SuspendVersioning(); }
		public void EnableBucketVersioning() { EnableVersioning(); }
		public void DownloadObject(string objectName) { GetObject(objectName); }
		public string GetLocation() { return GetBucketLocation(); }
		public string GetObjectLink(string objectName, int expires) { return GetPresignedUrl(objectName, expires); }
		public bool IsVersioningEnabled() { return VersioningEnabled(); }
		public void ListAllBuckets() { ListBuckets(); }
		public void ListAllObjects() { ListObjects(); }
		public void ListObjectVersions() { ListVersions(); }
		public void ListUploadParts(string objectName, string uploadId) { ListParts(objectName, uploadId); }
		public void ListUploads() { ListMultipartUploads(); }
		public void RemoveBucket() { DeleteBucket(); }
		public void RemoveObject(string objectName) { DeleteObject(objectName); }
		public void RetrieveObjectInfo(string objectName) { GetObjectInfo(objectName); }
		public void SendCustom(string httpMethod, string objectName, string requestBody) { SendCustomRequest(httpMethod, objectName, requestBody); }
		public void UpdateBucketAcl() { SetBucketAcl(); }
		public void UpdateObjectAcl(string objectName) { SetObjectAcl(objectName); }
		public void UploadObjectPart(string objectName, int partNumber, string uploadId) { UploadPart(objectName, partNumber, uploadId); }

		/// <summary>
		/// Appends the object data to the object (the providers that support appends).
		/// </summary>
		public void AppendToObject(string objectName) {
			RequireBucket();
			Send("PUT", BucketSetting(), objectName, new string[] { "append", "" }, ObjectDataBytes());
		}
	}
}

namespace CloudStorage2 {
	/// <summary>
	/// The Amazon S3 engine of CloudTransferClient (S3ServiceProviders 0).
	/// </summary>
	internal sealed class AmazonS3Provider : GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult> {
		public AmazonS3Provider(object owner, object syncRoot) : base(owner, syncRoot, 0) {
		}
	}

	/// <summary>
	/// Turns the bucket, object and prefix listings of one object-store engine into directory
	/// entries of CloudTransferClient, with the listing prefix removed.
	/// </summary>
	internal abstract class ObjectStoreHost : EventRaiserBase, IFragmentEvents, IObjectEvents, ITransferEvents, ISslEventSink {
		private GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult> provider;

		public ObjectStoreHost(CloudTransferClient listener) : base(listener) {
		}

		public void SetProvider(GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult> value) {
			provider = value;
		}

		public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
			if (Listener != null) Listener.HandleDirEntry(bucketName, true, 0, creationDate, "");
		}

		public void FireMetadataList(string name, string value) {
		}

		public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
			AddEntry(objectName, size, lastModified);
		}

		public void FirePartList(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName) {
		}

		public void FirePrefixList(string bucketName, string prefix) {
			AddEntry(prefix, 0, "");
		}

		// "docs/a/" under the prefix "docs/" is the folder "a".
		private void AddEntry(string name, long size, string lastModified) {
			if (Listener == null) return;
			string prefix = provider != null ? provider.ObjectPrefixSetting() : "";
			bool isDir = name.EndsWith("/", System.StringComparison.Ordinal);
			if (isDir) name = name.Substring(0, name.Length - 1);
			if (prefix.Length > 0 && name.StartsWith(prefix, System.StringComparison.Ordinal)) name = name.Substring(prefix.Length);
			if (name.Length == 0) return;
			Listener.HandleDirEntry(name, isDir, size, lastModified, "");
		}
	}

	internal sealed class AmazonS3Host : ObjectStoreHost {
		public AmazonS3Host(CloudTransferClient listener) : base(listener) {
		}
	}

	internal sealed class DigitalOceanHost : ObjectStoreHost {
		public DigitalOceanHost(CloudTransferClient listener) : base(listener) {
		}
	}

	internal sealed class SevenHost : ObjectStoreHost {
		public SevenHost(CloudTransferClient listener) : base(listener) {
		}
	}
}

namespace CloudStorage2 {
	/// <summary>
	/// The GoogleStorage provider of CloudTransferClient: the engine of GoogleStorageEngine on paths.
	/// </summary>
	internal sealed class NineProvider : GoogleStorageEngine {
		public NineProvider(object owner, object syncRoot, CloudTransferClient client) : base(owner, syncRoot) {
		}

		public void DeleteAt(string path) { DeletePath(path); }
		public void DownloadAt(string path) { DownloadPath(path); }
		public void ListAt(string path, bool recursive) { ListPath(path, recursive); }
		public void MakeDirectoryAt(string path) { MakeDirectoryPath(path); }
		public void RemoveDirectoryAt(string path) { RemoveDirectoryPath(path); }
		public void RenameAt(string path, string newName) { throw new CryptoException(601, "RenameFile is not supported for GoogleStorage."); }
		public void UploadAt(string path, bool overwrite) { UploadPath(path, overwrite); }
		public void CopyAt(string path, string destination) { CopyPath(path, destination); }
	}

	/// <summary>
	/// The IBMStorage provider of CloudTransferClient: the engine of StorageEngine on paths.
	/// </summary>
	internal sealed class ThirteenProvider : StorageEngine {
		public ThirteenProvider(object owner, object syncRoot, CloudTransferClient client) : base(owner, syncRoot) {
		}

		public void DeleteAt(string path) { DeletePath(path); }
		public void DownloadAt(string path) { DownloadPath(path); }
		public void ListAt(string path, bool recursive) { ListPath(path, recursive); }
		public void MakeDirectoryAt(string path) { MakeDirectoryPath(path); }
		public void RemoveDirectoryAt(string path) { RemoveDirectoryPath(path); }
		public void RenameAt(string path, string newName) { throw new CryptoException(601, "RenameFile is not supported for IBMStorage."); }
		public void UploadAt(string path, bool overwrite) { UploadPath(path, overwrite); }
		public void CopyAt(string path, string destination) { CopyPath(path, destination); }
	}

	/// <summary>
	/// The Linode provider of CloudTransferClient (S3ServiceProviders 9) on paths.
	/// </summary>
	internal sealed class FourteenProvider : GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult> {
		public FourteenProvider(object owner, object syncRoot, CloudTransferClient client) : base(owner, syncRoot, 9) {
		}

		public void DeleteAt(string path) { DeletePath(path); }
		public void DownloadAt(string path) { DownloadPath(path); }
		public void ListAt(string path, bool recursive) { ListPath(path, recursive); }
		public void MakeDirectoryAt(string path) { MakeDirectoryPath(path); }
		public void RemoveDirectoryAt(string path) { RemoveDirectoryPath(path); }
		public void RenameAt(string path, string newName) { throw new CryptoException(601, "RenameFile is not supported for Linode."); }
		public void UploadAt(string path, bool overwrite) { UploadPath(path, overwrite); }
		public void CopyAt(string path, string destination) { CopyPath(path, destination); }
	}

	internal sealed class NineHost : ObjectStoreHost {
		public NineHost(CloudTransferClient listener) : base(listener) {
		}
	}

	internal sealed class ThirteenHost : ObjectStoreHost {
		public ThirteenHost(CloudTransferClient listener) : base(listener) {
		}
	}

	internal sealed class FourteenHost : ObjectStoreHost {
		public FourteenHost(CloudTransferClient listener) : base(listener) {
		}
	}
}
