/*
 * Read-only event data for one bucket in a listing. Each public getter returns an internal field
 * that assembly code fills in before raising the event.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class S3BucketListEventArgs : EventArgs {

		public string BucketName { get { return _BucketName; } }

		public string CreationDate { get { return _CreationDate; } }

		public string OwnerId { get { return _OwnerId; } }

		public string OwnerName { get { return _OwnerName; } }

		/// <summary>
		/// Charset sits beside the data fields but none of these getters read it.
		/// </summary>
		internal string Charset = null;

		internal string _BucketName = null;

		internal string _CreationDate = null;

		internal string _OwnerId = null;

		internal string _OwnerName = null;

}

	}
