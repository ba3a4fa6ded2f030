namespace CloudStorage2
{
	/// <summary>A Box file or folder as BoxApiClient reads it from a response and lists it.</summary>
	internal sealed class BoxItem
	{
		private string id = "", name = "", description = "", createdTime = "", modifiedTime = "", versionId = "", etag = "", hash = "", sharedLink = "";
		private string parentId = "", clientCreatedTime = "", clientModifiedTime = "", expirationTime = "", purgeTime = "", downloadUrl = "", linkExpiration = "", tags = "";
		private string createdBy = "", modifiedBy = "", owner = "", trashedTime = "";
		private int type = 0, syncState = 0, linkAccess = 0;
		private long size = 0;
		private bool trashed = false, canDownload = false, passwordEnabled = false;

		public void SetId(string value) { id = value ?? ""; }
		public string GetId() { return id; }
		public void SetName(string value) { name = value ?? ""; }
		public string GetName() { return name; }
		public void SetDescription(string value) { description = value ?? ""; }
		public string GetDescription() { return description; }
		public void SetItemType(int value) { type = value; }
		public int GetItemType() { return type; }
		public void SetCreatedTime(string value) { createdTime = value ?? ""; }
		public string GetCreatedTime() { return createdTime; }
		public void SetModifiedTime(string value) { modifiedTime = value ?? ""; }
		public string GetModifiedTime() { return modifiedTime; }
		public void SetSize(long value) { size = value; }
		public long GetSize() { return size; }
		public void SetVersionId(string value) { versionId = value ?? ""; }
		public string GetVersionId() { return versionId; }
		public void SetEtag(string value) { etag = value ?? ""; }
		public string GetEtag() { return etag; }
		public void SetHash(string value) { hash = value ?? ""; }
		public string GetHash() { return hash; }
		public void SetTrashed(bool value) { trashed = value; }
		public bool IsTrashed() { return trashed; }
		public void SetSharedLink(string value) { sharedLink = value ?? ""; }
		public string GetSharedLink() { return sharedLink; }
		public void SetParentId(string value) { parentId = value ?? ""; }
		public string GetParentId() { return parentId; }
		public void SetClientCreatedTime(string value) { clientCreatedTime = value ?? ""; }
		public string GetClientCreatedTime() { return clientCreatedTime; }
		public void SetClientModifiedTime(string value) { clientModifiedTime = value ?? ""; }
		public string GetClientModifiedTime() { return clientModifiedTime; }
		public void SetExpirationTime(string value) { expirationTime = value ?? ""; }
		public string GetExpirationTime() { return expirationTime; }
		public void SetPurgeTime(string value) { purgeTime = value ?? ""; }
		public string GetPurgeTime() { return purgeTime; }
		public void SetCanDownload(bool value) { canDownload = value; }
		public bool CanDownload() { return canDownload; }
		public void SetDownloadUrl(string value) { downloadUrl = value ?? ""; }
		public string GetDownloadUrl() { return downloadUrl; }
		public void SetLinkExpiration(string value) { linkExpiration = value ?? ""; }
		public string GetLinkExpiration() { return linkExpiration; }
		public void SetTags(string value) { tags = value ?? ""; }
		public string GetTags() { return tags; }
		public void SetSyncState(int value) { syncState = value; }
		public int GetSyncState() { return syncState; }
		public void SetCreatedBy(string value) { createdBy = value ?? ""; }
		public void SetModifiedBy(string value) { modifiedBy = value ?? ""; }
		public void SetOwner(string value) { owner = value ?? ""; }
		public void SetLinkAccess(int value) { linkAccess = value; }
		public void SetPasswordEnabled(bool value) { passwordEnabled = value; }
		public void SetTrashedTime(string value) { trashedTime = value ?? ""; }

		public void CopyFrom(BoxItem other)
		{
			id = other.id; name = other.name; description = other.description; createdTime = other.createdTime;
			modifiedTime = other.modifiedTime; versionId = other.versionId; etag = other.etag; hash = other.hash;
			sharedLink = other.sharedLink; parentId = other.parentId; clientCreatedTime = other.clientCreatedTime;
			clientModifiedTime = other.clientModifiedTime; expirationTime = other.expirationTime; purgeTime = other.purgeTime;
			downloadUrl = other.downloadUrl; linkExpiration = other.linkExpiration; tags = other.tags; createdBy = other.createdBy;
			modifiedBy = other.modifiedBy; owner = other.owner; trashedTime = other.trashedTime; type = other.type;
			syncState = other.syncState; linkAccess = other.linkAccess; size = other.size; trashed = other.trashed;
			canDownload = other.canDownload; passwordEnabled = other.passwordEnabled;
		}
	}
}
