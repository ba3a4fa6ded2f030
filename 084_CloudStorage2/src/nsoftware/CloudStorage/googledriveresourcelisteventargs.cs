/*
 * Describes one listed resource to a handler: its identity, name, type, shared drive, timestamps,
 * size and trash state. All of it is read-only and filled in through internal fields within this
 * assembly.
 */
using System;

namespace nsoftware.CloudStorage {
	public class GoogleDriveResourceListEventArgs : System.EventArgs { 
		public string Id {
			get { return _Id; }
		}
	
		public string Name {
			get { return _Name; }
		}
	
		public string Extension {
			get { return _Extension; }
		}
	
		public string Description {
			get { return _Description; }
		}
	
		/// <summary>Specifies the resource type such as a file, directory, shared drive, etc.</summary>
		public int ResourceType {
			get { return _ResourceType; }
		}
	
		public string SharedDriveId {
			get { return _SharedDriveId; }
		}
	
		/// <summary>
		/// Timestamps are kept as the strings they were set to, and no date parsing happens here.
		/// </summary>
		public string CreatedTime {
			get { return _CreatedTime; }
		}
	
		public string ModifiedTime {
			get { return _ModifiedTime; }
		}
	
		public long Size {
			get { return _Size; }
		}
	
		public bool Trashed {
			get { return _Trashed; }
		}
	
		internal string Charset = null;
		
		internal string _Id = null;
		internal string _Name = null;
		internal string _Extension = null;
		internal string _Description = null;
		internal int _ResourceType = 0;
		internal string _SharedDriveId = null;
		internal string _CreatedTime = null;
		internal string _ModifiedTime = null;
		/// <summary>
		/// Size is a long, so values above int's 2,147,483,647 limit are kept whole; it reads 0
		/// when never set.
		/// </summary>
		internal long _Size = 0;
		internal bool _Trashed = false;
		
		public GoogleDriveResourceListEventArgs() : base()
		{
		}
	}
}
