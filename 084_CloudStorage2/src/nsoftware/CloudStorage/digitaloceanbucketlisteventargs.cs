/*
 * Carries one bucket's name, creation date and owner details to an event handler. Handlers can
 * only read these strings, which stay null until set internally.
 */
using System;

namespace nsoftware.CloudStorage {
	public class DigitalOceanBucketListEventArgs : EventArgs {
		internal string Charset = null;

		public string BucketName {
			get {return _BucketName;}
		}
		internal string _BucketName = null;

		public string CreationDate {
			get {return _CreationDate;}
		}
		internal string _CreationDate = null;

		public string OwnerId {
			get {return _OwnerId;}
		}
		internal string _OwnerId = null;

		public string OwnerName {
			get {return _OwnerName;}
		}
		internal string _OwnerName = null;


		public DigitalOceanBucketListEventArgs() : base() { }
	}

}
