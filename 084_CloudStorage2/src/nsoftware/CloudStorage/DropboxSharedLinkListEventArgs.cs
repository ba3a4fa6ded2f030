using System;
namespace nsoftware.CloudStorage{
	/// <summary>
	///   The event arguments of the SharedLinkList event.
	/// </summary>
	public class DropboxSharedLinkListEventArgs: EventArgs
	{
		#region Public Properties
		/// <summary>
		/// The URL of the shared link.
		/// </summary>
		public string URL {
			get {
				return _URL;
			}
		}
		
		/// <summary>
		/// The name of the resource for the shared link.
		/// </summary>
		public string Name {
			get {
				return _Name;
			}
		}
		
		/// <summary>
		/// The id of the resource for the shared link.
		/// </summary>
		public string Id {
			get {
				return _Id;
			}
		}
		
		/// <summary>
		/// The path of the resource for the shared link.
		/// </summary>
		public string Path {
			get {
				return _Path;
			}
		}
		
		/// <summary>
		/// The type of resource of the shared link.
		/// </summary>
		public int ResourceType {
			get {
				return _ResourceType;
			}
		}
		
		/// <summary>
		/// The visibility setting for the shared link.
		/// </summary>
		public int Visibility {
			get {
				return _Visibility;
			}
		}
		
		/// <summary>
		/// Text as received, not parsed into a date; null when no expiry was set.
		/// </summary>
		public string Expires {
			get {
				return _Expires;
			}
		}
		#endregion
		#region Private Members
		/// <summary>
		/// Defaults apply to any field the component leaves unset: strings read as null, while
		/// ResourceType and Visibility read as zero.
		/// </summary>
		internal string Charset = null;  //used only for string event params
		internal string _URL = null;
		internal string _Name = null;
		internal string _Id = null;
		internal string _Path = null;
		internal int _ResourceType = 0;
		/// <summary>
		/// Visibility is a plain integer code with no range check here.
		/// </summary>
		internal int _Visibility = 0;
		internal string _Expires = null;
		#endregion
	} //end class
} //end namespace
