/*
 * Describes one part entry with its part number, object name, modification time, size, ETag and
 * owner. Handlers can only read these values.
 */
using System;

namespace nsoftware.CloudStorage {
	public class DigitalOceanPartListEventArgs : EventArgs {
		internal string Charset = null;

		/// <summary>
		/// PartNumber and Size start at 0, so an entry that was never filled in also shows 0 for
		/// both.
		/// </summary>
		public int PartNumber {
			get {return _PartNumber;}
		}
		internal int _PartNumber = 0;

		public string ObjectName {
			get {return _ObjectName;}
		}
		internal string _ObjectName = null;

		public string LastModified {
			get {return _LastModified;}
		}
		internal string _LastModified = null;

		public Int64 Size {
			get {return _Size;}
		}
		internal long _Size = 0;

		public string ETag {
			get {return _ETag;}
		}
		internal string _ETag = null;

		public string OwnerId {
			get {return _OwnerId;}
		}
		internal string _OwnerId = null;

		public string OwnerName {
			get {return _OwnerName;}
		}
		internal string _OwnerName = null;


		public DigitalOceanPartListEventArgs() : base() { }
	}

}
