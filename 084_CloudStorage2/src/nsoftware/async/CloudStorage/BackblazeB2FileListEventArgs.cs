/*
 * Event data for one listed file, grouping its identifiers, size, content type, two time values,
 * kind and SHA-1 hash; each public property returns the internal field of the same name with a
 * leading underscore.
 */
using System;

using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {
	public class BackblazeB2FileListEventArgs : EventArgs
	{
		public string Id {
			get { return _Id;}
		}

		public string Name {
			get { return _Name;}
		}

		public string BucketId {
			get { return _BucketId;}
		}

		public long Size {
			get { return _Size;}
		}

		public string ContentType {
			get { return _ContentType;}
		}

		public long CreatedTime {
			get { return _CreatedTime;}
		}

		public long ModifiedTime {
			get { return _ModifiedTime;}
		}

		public string Kind {
			get { return _Kind;}
		}

		public string SHA1Hash {
			get { return _SHA1Hash;}
		}

		/// <summary>
		/// Charset has no public property, so only code inside the assembly can see it.
		/// </summary>
		internal string Charset = null;
		internal string _Id = null;
		internal string _Name = null;
		internal string _BucketId = null;
		internal long _Size = 0;
		internal string _ContentType = null;
		internal long _CreatedTime = 0;
		internal long _ModifiedTime = 0;
		internal string _Kind = null;
		internal string _SHA1Hash = null;
	}
}
