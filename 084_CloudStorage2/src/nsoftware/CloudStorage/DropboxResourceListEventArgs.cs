using System;
namespace nsoftware.CloudStorage{
	/// <summary>
	///   The event arguments of the ResourceList event.
	/// </summary>
	public class DropboxResourceListEventArgs: EventArgs
	{
		#region Public Properties
		/// <summary>
		/// The id of the resource.
		/// </summary>
		public string Id {
			get {
				return _Id;
			}
		}
		
		/// <summary>
		/// The name of the resource.
		/// </summary>
		public string Name {
			get {
				return _Name;
			}
		}
		
		/// <summary>
		/// The path of the resource.
		/// </summary>
		public string Path {
			get {
				return _Path;
			}
		}
		
		/// <summary>
		/// The type of resource.
		/// </summary>
		public int ResourceType {
			get {
				return _ResourceType;
			}
		}
		
		/// <summary>
		/// The time the resource was last modified.
		/// </summary>
		public string ModifiedTime {
			get {
				return _ModifiedTime;
			}
		}
		
		/// <summary>
		/// The size of the resource.
		/// </summary>
		public long Size {
			get {
				return _Size;
			}
		}
		
		/// <summary>
		/// Getters below have no summary of their own; like the rest, each only returns the field
		/// the component assigned.
		/// </summary>
		public int AccessType {
			get {
				return _AccessType;
			}
		}
		
		public string Revision {
			get {
				return _Revision;
			}
		}
		
		public string Hash {
			get {
				return _Hash;
			}
		}
		
		public bool Deleted {
			get {
				return _Deleted;
			}
		}
		#endregion
		#region Private Members
		/// <summary>
		/// Unset strings read as null, Size as zero and Deleted as false, so a zero Size may mean
		/// either an empty file or no size given.
		/// </summary>
		internal string Charset = null;  //used only for string event params
		internal string _Id = null;
		internal string _Name = null;
		internal string _Path = null;
		internal int _ResourceType = 0;
		/// <summary>
		/// Kept as text exactly as received; callers parse it themselves if they need a date.
		/// </summary>
		internal string _ModifiedTime = null;
		/// <summary>
		/// Held as long so sizes beyond the 32-bit range fit.
		/// </summary>
		internal long _Size = 0;
		internal int _AccessType = 0;
		internal string _Revision = null;
		internal string _Hash = null;
		internal bool _Deleted = false;
		#endregion
	} //end class
} //end namespace
