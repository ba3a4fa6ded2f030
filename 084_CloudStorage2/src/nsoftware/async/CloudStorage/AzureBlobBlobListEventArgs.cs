/*
 * Carries one listed blob's details to event handlers as read-only properties. Each value sits in
 * an internal field that code in the same assembly fills before the event is raised, so handlers
 * can read it but not change it.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class AzureBlobBlobListEventArgs : System.EventArgs {

		/// <summary>
		/// Charset is internal and has no public property, so handlers cannot read it; it stays
		/// null unless code in the assembly sets it.
		/// </summary>
		internal string Charset = null;

		internal string _Name = null;
		public string Name {
			get { return _Name; }
		}

		internal string _Container = null;
		public string Container {
			get { return _Container; }
		}

		internal int _BlobType = 0;
		public int BlobType {
			get { return _BlobType; }
		}

		internal string _Snapshot = null;
		public string Snapshot {
			get { return _Snapshot; }
		}

		/// <summary>
		/// Defaults to 0, so an unset length reads as an empty blob.
		/// </summary>
		internal long _ContentLength = 0;
		public long ContentLength {
			get { return _ContentLength; }
		}

		internal string _ContentType = null;
		public string ContentType {
			get { return _ContentType; }
		}

		internal string _CreatedTime = null;
		public string CreatedTime {
			get { return _CreatedTime; }
		}

		internal string _ModifiedTime = null;
		public string ModifiedTime {
			get { return _ModifiedTime; }
		}

		internal string _ETag = null;
		public string ETag {
			get { return _ETag; }
		}

		internal bool _SoftDeleted = false;
		public bool SoftDeleted {
			get { return _SoftDeleted; }
		}

		internal bool _IsLeased = false;
		public bool IsLeased {
			get { return _IsLeased; }
		}

		internal int _LeaseState = 0;
		public int LeaseState {
			get { return _LeaseState; }
		}

	}
}
