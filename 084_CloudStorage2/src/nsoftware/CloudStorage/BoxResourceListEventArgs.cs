namespace nsoftware.CloudStorage {
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing.Design;

	/// <summary>
	/// One instance describes one listed file or folder; fields not assigned keep their defaults of
	/// null, 0 or false.
	/// </summary>
	public class BoxResourceListEventArgs : System.EventArgs {
		/// <summary>The ID of the resource.</summary>
		public string Id { 
			get { return _Id; } 
		}
		internal string _Id = null;

		/// <summary>The name of the resource.</summary>
		public string Name { 
			get { return _Name; } 
		}
		internal string _Name = null;

		/// <summary>The description of the resource.</summary>
		public string Description { 
			get { return _Description; } 
		}
		internal string _Description = null;

		/// <summary>Indicates the resource type.</summary>
		public int ResourceType { 
			get { return _ResourceType; } 
		}
		internal int _ResourceType = 0;

		/// <summary>The time the resource was created.</summary>
		public string CreatedTime { 
			get { return _CreatedTime; } 
		}
		/// <summary>
		/// Times are kept as strings with no parsing here, so callers convert them themselves.
		/// </summary>
		internal string _CreatedTime = null;

		/// <summary>The time the resource was last modified.</summary>
		public string ModifiedTime { 
			get { return _ModifiedTime; } 
		}
		internal string _ModifiedTime = null;

		/// <summary>The resource size in bytes.</summary>
		public long Size { 
			get { return _Size; } 
		}
		/// <summary>
		/// Long, so sizes above 2 GB fit; stays 0 when not assigned.
		/// </summary>
		internal long _Size = 0;

		/// <summary>The current version ID of the file.</summary>
		public string VersionId { 
			get { return _VersionId; } 
		}
		internal string _VersionId = null;

		/// <summary>The current entity tag for the file version.</summary>
		public string ETag { 
			get { return _ETag; } 
		}
		internal string _ETag = null;

		/// <summary>The hash of the current version of the file.</summary>
		public string Hash { 
			get { return _Hash; } 
		}
		internal string _Hash = null;

		/// <summary>Indicates whether the resource has been moved to the trash.</summary>
		public bool Trashed { 
			get { return _Trashed; } 
		}
		/// <summary>
		/// Stays false unless the assembly sets it, so an unset value reads as not trashed.
		/// </summary>
		internal bool _Trashed = false;

		/// <summary>The shared link for the file (if applicable).</summary>
		public string SharedLink { 
			get { return _SharedLink; } 
		}
		internal string _SharedLink = null;

		/// <summary>
		/// Internal only and not reachable from handlers.
		/// </summary>
		internal string Charset = null;

		public BoxResourceListEventArgs() {}
	}

}
