using System;
using System.Globalization;

namespace CloudStorage2 {
	/// <summary>
	/// The B2 engine of CloudTransferClient: the operations of BackblazeOptions on paths of the
	/// form "bucket/folder/file" (list, download, upload, delete, folders, rename), with the
	/// listings going to BucketListEvents as directory entries. Folders are the "folder/"
	/// marker files and the prefixes a listing with the "/" delimiter gives.
	/// </summary>
	internal sealed class BackblazeB2Provider : BackblazeOptions {
		/// <summary>
		/// Set while names are looked up internally, so those listings are not reported.
		/// </summary>
		public bool QuietListing;

		public BackblazeB2Provider(object owner, object syncRoot) : base(owner, syncRoot) {
		}

		/// <summary>
		/// An upload time in milliseconds since 1970 as text.
		/// </summary>
		public string FormatUploadTime(long uploaded) {
			if (uploaded <= 0) return "";
			return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(uploaded).ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
		}

		private void Split(string path, out string bucket, out string key) {
			string trimmed = (path ?? "").Trim('/');
			int slash = trimmed.IndexOf('/');
			bucket = slash < 0 ? trimmed : trimmed.Substring(0, slash);
			key = slash < 0 ? "" : trimmed.Substring(slash + 1);
			if (bucket.Length == 0) throw new CryptoException(604, "RemotePath must be specified.");
			if (!IsAuthorized()) Authorize();
		}

		// The id of the named bucket, from a bucket listing that is not reported.
		private string BucketId(string bucketName) {
			bool saved = QuietListing;
			QuietListing = true;
			try {
				ListAllBuckets();
			} finally {
				QuietListing = saved;
			}
			for (int i = 0; i < GetBuckets().Count; i++) {
				CompareKey entry = (CompareKey)GetBuckets()[i];
				if (entry.GetSecondary() == bucketName) return entry.GetPrimary();
			}
			throw new CryptoException(604, "Bucket \"" + bucketName + "\" not found.");
		}

		/// <summary>
		/// Lists the buckets (empty path) or the folder's files and folders (all below it when
		/// recursive).
		/// </summary>
		public void ListPath(string path, bool recursive) {
			if ((path ?? "").Trim('/').Length == 0) {
				if (!IsAuthorized()) Authorize();
				ListAllBuckets();
				return;
			}
			string bucket, key;
			Split(path, out bucket, out key);
			string bucketId = BucketId(bucket);
			SetPrefix(key.Length > 0 ? key + "/" : "");
			SetDelimiter(recursive ? "" : "/");
			SetFileMarker("");
			try {
				do {
					ListFiles(bucketId);
				} while (GetFileMarker().Length > 0);
			} finally {
				SetPrefix("");
				SetDelimiter("");
				SetFileMarker("");
			}
		}

		public void DownloadPath(string path) {
			string bucket, key;
			Split(path, out bucket, out key);
			DownloadFile(bucket, key);
		}

		/// <summary>
		/// Uploads the upload stream or the local file to the path; with overwrite off an
		/// existing file of that name is refused.
		/// </summary>
		public void UploadPath(string path, bool overwrite) {
			string bucket, key;
			Split(path, out bucket, out key);
			string bucketId = BucketId(bucket);
			if (!overwrite && Exists(bucketId, key)) throw new CryptoException(608, "Item with the same name already exists.");
			UploadFile(bucketId, key);
		}

		private bool Exists(string bucketId, string key) {
			bool saved = QuietListing;
			QuietListing = true;
			SetPrefix(key);
			SetDelimiter("");
			SetFileMarker(key);
			try {
				ListFiles(bucketId);
				for (int i = 0; i < GetFiles().Count; i++)
					if (((CompareKey)GetFiles()[i]).GetSecondary() == key) return true;
				return false;
			} finally {
				QuietListing = saved;
				SetPrefix("");
				SetFileMarker("");
			}
		}

		public void DeletePath(string path) {
			string bucket, key;
			Split(path, out bucket, out key);
			DeleteFile(BucketId(bucket), key);
		}

		/// <summary>
		/// Creates the bucket (a path of a bucket only, private) or the folder's marker file.
		/// </summary>
		public void MakeDirectoryPath(string path) {
			string bucket, key;
			Split(path, out bucket, out key);
			if (key.Length == 0) {
				CreateBucket(bucket, "allPrivate");
				return;
			}
			byte[] data = GetFileData();
			SetFileData(new byte[0]);
			try {
				UploadFile(BucketId(bucket), key.TrimEnd('/') + "/");
			} finally {
				SetFileData(data);
			}
		}

		/// <summary>
		/// Removes the bucket with every file in it (a path of a bucket only) or the folder's
		/// marker file.
		/// </summary>
		public void RemoveDirectoryPath(string path) {
			string bucket, key;
			Split(path, out bucket, out key);
			string bucketId = BucketId(bucket);
			if (key.Length > 0) {
				DeleteFile(bucketId, key.TrimEnd('/') + "/");
				return;
			}
			bool saved = QuietListing;
			QuietListing = true;
			try {
				SetFileMarker("");
				do {
					ListFileVersions(bucketId);
					for (int i = 0; i < GetFiles().Count; i++) {
						CompareKey entry = (CompareKey)GetFiles()[i];
						DeleteFileVersion(entry.GetPrimary());
					}
				} while (GetFileMarker().Length > 0);
			} finally {
				QuietListing = saved;
				SetFileMarker("");
			}
			DeleteBucket(bucketId);
		}

		/// <summary>
		/// Renames (moves) a file: a copy under the new path, then every version of the old one
		/// deleted.
		/// </summary>
		public void MovePath(string path, string destination) {
			string bucket, key, targetBucket, targetKey;
			Split(path, out bucket, out key);
			Split(destination, out targetBucket, out targetKey);
			string bucketId = BucketId(bucket);
			bool saved = QuietListing;
			QuietListing = true;
			try {
				SetPrefix(key);
				SetFileMarker(key);
				ListFiles(bucketId);
			} finally {
				QuietListing = saved;
				SetPrefix("");
				SetFileMarker("");
			}
			string fileId = "";
			for (int i = 0; i < GetFiles().Count; i++) {
				CompareKey entry = (CompareKey)GetFiles()[i];
				if (entry.GetSecondary() == key) fileId = entry.GetPrimary();
			}
			if (fileId.Length == 0) throw new CryptoException(604, "File \"" + path + "\" not found.");
			CopyFile(fileId, BucketId(targetBucket), targetKey);
			DeleteFile(bucketId, key);
		}
	}
}
