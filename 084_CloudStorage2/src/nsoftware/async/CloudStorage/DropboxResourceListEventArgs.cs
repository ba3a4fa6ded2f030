/*
 * Carries one listed resource's identity, location, type, time, size, revision, hash and deleted
 * flag to event handlers. Code in the same assembly fills the internal fields, and subscribers
 * read them through the get-only properties.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
namespace nsoftware.async.CloudStorage {
	public class DropboxResourceListEventArgs : EventArgs {
		internal string Charset = null;

		internal string _Id = null;
		public string Id {
			get {
				return _Id;
			}
		}

		internal string _Name = null;
		public string Name {
			get {
				return _Name;
			}
		}

		internal string _Path = null;
		public string Path {
			get {
				return _Path;
			}
		}

		internal int _ResourceType = 0;
		public int ResourceType {
			get {
				return _ResourceType;
			}
		}

		/// <summary>
		/// This is kept as text, so a handler must parse it to compare times.
		/// </summary>
		internal string _ModifiedTime = null;
		public string ModifiedTime {
			get {
				return _ModifiedTime;
			}
		}

		/// <summary>
		/// This stays 0 unless it is set, so a zero alone cannot tell an empty resource from an
		/// unset size.
		/// </summary>
		internal long _Size = 0L;
		public long Size {
			get {
				return _Size;
			}
		}

		internal int _AccessType = 0;
		public int AccessType {
			get {
				return _AccessType;
			}
		}

		internal string _Revision = null;
		public string Revision {
			get {
				return _Revision;
			}
		}

		internal string _Hash = null;
		public string Hash {
			get {
				return _Hash;
			}
		}

		/// <summary>
		/// This defaults to false, so a resource reads as not deleted unless the flag is set.
		/// </summary>
		internal bool _Deleted = false;
		public bool Deleted {
			get {
				return _Deleted;
			}
		}
	}
}
