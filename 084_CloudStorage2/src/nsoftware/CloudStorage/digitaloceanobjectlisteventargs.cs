/*
 * Describes one entry in an object listing: its bucket, name, modification time, size, ETag,
 * owner, upload ID and version details. Handlers can only read these values.
 */
using System;

namespace nsoftware.CloudStorage {
	public class DigitalOceanObjectListEventArgs : EventArgs {
		internal string Charset = null;

		public string BucketName {
			get {return _BucketName;}
		}
		internal string _BucketName = null;

		public string ObjectName {
			get {return _ObjectName;}
		}
		internal string _ObjectName = null;

		public string LastModified {
			get {return _LastModified;}
		}
		internal string _LastModified = null;

		/// <summary>
		/// Size is an Int64 backed by a long, so it holds sizes beyond the 2,147,483,647 limit of
		/// an int.
		/// </summary>
		public Int64 Size {
			get {return _Size;}
		}
		internal long _Size = 0;

		public string ETag {
			get {return _ETag;}
		}
		internal string _ETag = null;

		public string OwnerId {
			get {return _OwnerId;}
		}
		internal string _OwnerId = null;

		public string OwnerName {
			get {return _OwnerName;}
		}
		internal string _OwnerName = null;

		public string UploadId {
			get {return _UploadId;}
		}
		internal string _UploadId = null;

		public string VersionId {
			get {return _VersionId;}
		}
		internal string _VersionId = null;

		/// <summary>
		/// LatestVersion and Deleted both start false, so an entry whose flags are never set reads
		/// as neither.
		/// </summary>
		public bool LatestVersion {
			get {return _LatestVersion;}
		}
		internal bool _LatestVersion = false;

		public bool Deleted {
			get {return _Deleted;}
		}
		internal bool _Deleted = false;


		public DigitalOceanObjectListEventArgs() : base() { }
	}

}
