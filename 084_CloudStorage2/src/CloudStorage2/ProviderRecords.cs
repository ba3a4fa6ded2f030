namespace CloudStorage2 {
	/// <summary>
	/// A listed bucket of the object-store engines of the older generation.
	/// </summary>
	internal sealed class ProviderContainer {
		private readonly string name, creationDate, ownerId, ownerName;

		public ProviderContainer(string name, string creationDate, string ownerId, string ownerName) {
			this.name = name;
			this.creationDate = creationDate;
			this.ownerId = ownerId;
			this.ownerName = ownerName;
		}

		public string GetName() { return name; }
		public string GetCreationDate() { return creationDate; }
		public string GetOwnerId() { return ownerId; }
		public string GetOwnerName() { return ownerName; }
	}

	/// <summary>
	/// A listed object (or object version, or multipart upload).
	/// </summary>
	internal sealed class ProviderItem {
		private readonly string key, lastModified, eTag, ownerId, ownerName, uploadId, versionId;
		private readonly long size;
		private readonly bool latestVersion, deleted;

		public ProviderItem(string key, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
			this.key = key;
			this.lastModified = lastModified;
			this.size = size;
			this.eTag = eTag;
			this.ownerId = ownerId;
			this.ownerName = ownerName;
			this.uploadId = uploadId;
			this.versionId = versionId;
			this.latestVersion = latestVersion;
			this.deleted = deleted;
		}

		public string y() { return key; }
		public string GetKey() { return key; }
		public string GetLastModified() { return lastModified; }
		public long GetSize() { return size; }
		public string GetETag() { return eTag; }
		public string GetOwnerId() { return ownerId; }
		public string GetOwnerName() { return ownerName; }
		public string GetUploadId() { return uploadId; }
		public string GetVersionId() { return versionId; }
		public bool IsLatestVersion() { return latestVersion; }
		public bool IsDeleted() { return deleted; }
	}

	/// <summary>
	/// A listed part of a multipart upload.
	/// </summary>
	internal sealed class ProviderResult {
		private readonly int partNumber;
		private readonly string objectName, lastModified, eTag;
		private readonly long size;

		public ProviderResult(int partNumber, string objectName, string lastModified, long size, string eTag) {
			this.partNumber = partNumber;
			this.objectName = objectName;
			this.lastModified = lastModified;
			this.size = size;
			this.eTag = eTag;
		}

		public int GetPartNumber() { return partNumber; }
		public string GetObjectName() { return objectName; }
		public string GetLastModified() { return lastModified; }
		public long GetSize() { return size; }
		public string GetETag() { return eTag; }
	}
}
