/*
 * Carries one bucket's name, creation date and owner details to bucket-listing event handlers. The
 * fields are internal, so the component fills them and handlers can only read them through
 * get-only properties; any field left unset reads as null.
 */
using System;

// *************************************************************
// **** NOTE: this file is auto-generated -- do not modify. ****
// *************************************************************

namespace nsoftware.@async.CloudStorage {
	public class IBMStorageBucketListEventArgs : EventArgs {
		// fields
		internal string Charset = null;

		internal string _BucketName = null;
		internal string _CreationDate = null;
		internal string _OwnerId = null;
		internal string _OwnerName = null;

		// properties
		public string BucketName {
			get { return _BucketName; }
		}

		public string CreationDate {
			get { return _CreationDate; }
		}

		public string OwnerId {
			get { return _OwnerId; }
		}

		public string OwnerName {
			get { return _OwnerName; }
		}
	}
}
