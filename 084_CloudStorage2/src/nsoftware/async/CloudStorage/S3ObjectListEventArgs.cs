/*
 * Read-only event data for one object in a listing, including version details. Every getter
 * returns an internal field that assembly code sets before raising the event.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class S3ObjectListEventArgs : EventArgs {

		public string BucketName { get { return _BucketName; } }

		public string ObjectName { get { return _ObjectName; } }

		public string LastModified { get { return _LastModified; } }

		/// <summary>
		/// Size is a long, so sizes beyond int's limit of about 2.1 billion still fit.
		/// </summary>
		public long Size { get { return _Size; } }

		public string ETag { get { return _ETag; } }

		public string OwnerId { get { return _OwnerId; } }

		public string OwnerName { get { return _OwnerName; } }

		public string UploadId { get { return _UploadId; } }

		public string VersionId { get { return _VersionId; } }

		/// <summary>
		/// LatestVersion and Deleted stay false unless the raising code sets them.
		/// </summary>
		public bool LatestVersion { get { return _LatestVersion; } }

		public bool Deleted { get { return _Deleted; } }

		internal string Charset = null;

		internal string _BucketName = null;

		internal string _ObjectName = null;

		internal string _LastModified = null;

		internal long _Size = 0;

		internal string _ETag = null;

		internal string _OwnerId = null;

		internal string _OwnerName = null;

		internal string _UploadId = null;

		internal string _VersionId = null;

		internal bool _LatestVersion = false;

		internal bool _Deleted = false;

}

	}
