/*
 * Gives event handlers the details of one listed part, identified by an int part number, through
 * read-only properties over internal fields that the component fills. Unlike the object-listing
 * arguments, it carries no bucket name and no version or upload data.
 */
using System;

// *************************************************************
// **** NOTE: this file is auto-generated -- do not modify. ****
// *************************************************************

namespace nsoftware.@async.CloudStorage {
	public class IBMStoragePartListEventArgs : EventArgs {
		// fields
		internal string Charset = null;

		internal int _PartNumber = 0;
		internal string _ObjectName = null;
		internal string _LastModified = null;
		/// <summary>
		/// Size is a long and reads 0 when the component leaves it unset.
		/// </summary>
		internal long _Size = 0;
		internal string _ETag = null;
		internal string _OwnerId = null;
		internal string _OwnerName = null;

		// properties
		public int PartNumber {
			get { return _PartNumber; }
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
	}
}
