/*
 * Holds one object-listing entry for event handlers. The component assigns the internal string,
 * size and flag fields, and handlers read them through get-only properties. Any value the
 * component leaves unset keeps its default: null for the strings, 0 for Size and false for both
 * flags.
 */
using System;

// *************************************************************
// **** NOTE: this file is auto-generated -- do not modify. ****
// *************************************************************

namespace nsoftware.@async.CloudStorage {
	public class IBMStorageObjectListEventArgs : EventArgs {
		// fields
		internal string Charset = null;

		internal string _BucketName = null;
		internal string _ObjectName = null;
		internal string _LastModified = null;
		/// <summary>
		/// Size is a long, so an object larger than 2,147,483,647 bytes, the int maximum, still
		/// fits without overflow.
		/// </summary>
		internal long _Size = 0;
		internal string _ETag = null;
		internal string _OwnerId = null;
		internal string _OwnerName = null;
		internal string _UploadId = null;
		internal string _VersionId = null;
		internal bool _LatestVersion = false;
		internal bool _Deleted = false;

		// properties
		public string BucketName {
			get { return _BucketName; }
		}

		public string ObjectName {
			get { return _ObjectName; }
		}

		public string LastModified {
			get { return _LastModified; }
		}

		public long Size {
			get { return _Size; }
		}

		public string ETag {
			get { return _ETag; }
		}

		public string OwnerId {
			get { return _OwnerId; }
		}

		public string OwnerName {
			get { return _OwnerName; }
		}

		public string UploadId {
			get { return _UploadId; }
		}

		public string VersionId {
			get { return _VersionId; }
		}

		public bool LatestVersion {
			get { return _LatestVersion; }
		}

		public bool Deleted {
			get { return _Deleted; }
		}
	}
}
