/*
 * Read-only event data for one part in a part listing. Each getter returns the matching internal
 * field.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class S3PartListEventArgs : EventArgs {

		/// <summary>
		/// PartNumber reads 0 if the raising code never assigns _PartNumber.
		/// </summary>
		public int PartNumber { get { return _PartNumber; } }

		public string ObjectName { get { return _ObjectName; } }

		public string LastModified { get { return _LastModified; } }

		/// <summary>
		/// Size is a long, matching the object listing's Size.
		/// </summary>
		public long Size { get { return _Size; } }

		public string ETag { get { return _ETag; } }

		public string OwnerId { get { return _OwnerId; } }

		public string OwnerName { get { return _OwnerName; } }

		internal string Charset = null;

		internal int _PartNumber = 0;

		internal string _ObjectName = null;

		internal string _LastModified = null;

		internal long _Size = 0;

		internal string _ETag = null;

		internal string _OwnerId = null;

		internal string _OwnerName = null;

}

	}
