/*
 * Describes one shared drive to a list handler through read-only properties whose values come from
 * internal fields set within this assembly.
 */
using System;

namespace nsoftware.CloudStorage {
	public class GoogleDriveSharedDriveListEventArgs : System.EventArgs { 
		public string Id {
			get { return _Id; }
		}
	
		public string Name {
			get { return _Name; }
		}
	
		public string CreatedTime {
			get { return _CreatedTime; }
		}
	
		public bool Hidden {
			get { return _Hidden; }
		}
	
		public int Capabilities {
			get { return _Capabilities; }
		}
	
		public int Restrictions {
			get { return _Restrictions; }
		}
	
		internal string Charset = null;
		
		internal string _Id = null;
		internal string _Name = null;
		internal string _CreatedTime = null;
		/// <summary>
		/// Fields left unset keep their defaults, so a handler sees false, 0 or null rather than an
		/// error.
		/// </summary>
		internal bool _Hidden = false;
		internal int _Capabilities = 0;
		internal int _Restrictions = 0;
		
		public GoogleDriveSharedDriveListEventArgs() : base()
		{
		}
	}
}
