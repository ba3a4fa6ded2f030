/*
 * Defines the argument objects passed with a storage component's events: bucket, object, part and
 * prefix listings, headers, transfer start, progress, data and end, fragment completion and server
 * certificate checks. Each class keeps its data in internal fields that outside code cannot
 * assign, and exposes them through properties. Only Interrupt and Accept have setters, which let a
 * handler write a value back onto the same instance. The two byte-array fields are paired with
 * string properties that decode them through the instance's Charset.
 */
namespace nsoftware.@async.CloudStorage {
	using System;

	public class AmazonS3BucketListEventArgs : System.EventArgs {
		/// <summary>
		/// Each class declares a Charset field, but only the certificate and transfer classes read
		/// it, when decoding their byte arrays.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// String fields start as null, so a property whose field was never assigned returns null
		/// rather than an empty string.
		/// </summary>
		internal string _BucketName = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="bucketlist"]/BucketName/*'/>
		public string BucketName {
			get {
				return _BucketName;
			}
		}

		/// <summary>
		/// The date is kept as text rather than parsed into a DateTime, so its format is whatever
		/// was assigned.
		/// </summary>
		internal string _CreationDate = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="bucketlist"]/CreationDate/*'/>
		public string CreationDate {
			get {
				return _CreationDate;
			}
		}

		internal string _OwnerId = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="bucketlist"]/OwnerId/*'/>
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}

		internal string _OwnerName = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="bucketlist"]/OwnerName/*'/>
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}

	}
	
	public class AmazonS3EndTransferEventArgs : System.EventArgs {
		internal string Charset = null;

		/// <summary>
		/// A plain integer defaulting to 0; the class itself gives its values no meaning.
		/// </summary>
		internal int _Direction = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="endtransfer"]/Direction/*'/>
		public int Direction {
			get {
				return _Direction;
			}
		}

	}
	
	public class AmazonS3FragmentCompleteEventArgs : System.EventArgs {
		internal string Charset = null;

		/// <summary>
		/// Both fragment counters default to 0, and nothing here checks that FragmentNumber stays
		/// within FragmentCount.
		/// </summary>
		internal int _FragmentNumber = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="fragmentcomplete"]/FragmentNumber/*'/>
		public int FragmentNumber {
			get {
				return _FragmentNumber;
			}
		}

		internal int _FragmentCount = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="fragmentcomplete"]/FragmentCount/*'/>
		public int FragmentCount {
			get {
				return _FragmentCount;
			}
		}

		/// <summary>
		/// A handler can set this to true, and the value stays on this instance for whichever code
		/// holds the object to read after the handler returns.
		/// </summary>
		internal bool _Interrupt = false;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="fragmentcomplete"]/Interrupt/*'/>
		public bool Interrupt {
			get {
				return _Interrupt;
			}
			set {
				_Interrupt = value;
			}
		}

	}
	
	public class AmazonS3HeaderEventArgs : System.EventArgs {
		internal string Charset = null;

		/// <summary>
		/// Carries a single header as a separate name and value, each null until assigned.
		/// </summary>
		internal string _Field = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="header"]/Field/*'/>
		public string Field {
			get {
				return _Field;
			}
		}

		internal string _Value = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="header"]/Value/*'/>
		public string Value {
			get {
				return _Value;
			}
		}

	}
	
	/// <summary>
	/// Describes one listed object; its fields are independent, so any subset may be left at its
	/// default.
	/// </summary>
	public class AmazonS3ObjectListEventArgs : System.EventArgs {
		internal string Charset = null;

		internal string _BucketName = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="objectlist"]/BucketName/*'/>
		public string BucketName {
			get {
				return _BucketName;
			}
		}

		internal string _ObjectName = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="objectlist"]/ObjectName/*'/>
		public string ObjectName {
			get {
				return _ObjectName;
			}
		}

		internal string _LastModified = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="objectlist"]/LastModified/*'/>
		public string LastModified {
			get {
				return _LastModified;
			}
		}

		/// <summary>
		/// Stored as a long so sizes beyond the 2,147,483,647 limit of an int fit.
		/// </summary>
		internal long _Size = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="objectlist"]/Size/*'/>
		public long Size {
			get {
				return _Size;
			}
		}

		internal string _ETag = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="objectlist"]/ETag/*'/>
		public string ETag {
			get {
				return _ETag;
			}
		}

		internal string _OwnerId = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="objectlist"]/OwnerId/*'/>
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}

		internal string _OwnerName = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="objectlist"]/OwnerName/*'/>
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}

		/// <summary>
		/// UploadId and VersionId stay null for entries where they were not assigned.
		/// </summary>
		internal string _UploadId = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="objectlist"]/UploadId/*'/>
		public string UploadId {
			get {
				return _UploadId;
			}
		}

		internal string _VersionId = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="objectlist"]/VersionId/*'/>
		public string VersionId {
			get {
				return _VersionId;
			}
		}

		/// <summary>
		/// Both flags default to false, so an entry with neither assigned reads as a non-latest,
		/// non-deleted object.
		/// </summary>
		internal bool _LatestVersion = false;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="objectlist"]/LatestVersion/*'/>
		public bool LatestVersion {
			get {
				return _LatestVersion;
			}
		}

		internal bool _Deleted = false;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="objectlist"]/Deleted/*'/>
		public bool Deleted {
			get {
				return _Deleted;
			}
		}

	}
	
	/// <summary>
	/// Describes one listed part, with a layout close to the object listing but keyed by a part
	/// number instead of a bucket name.
	/// </summary>
	public class AmazonS3PartListEventArgs : System.EventArgs {
		internal string Charset = null;

		/// <summary>
		/// Defaults to 0 when unset.
		/// </summary>
		internal int _PartNumber = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="partlist"]/PartNumber/*'/>
		public int PartNumber {
			get {
				return _PartNumber;
			}
		}

		internal string _ObjectName = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="partlist"]/ObjectName/*'/>
		public string ObjectName {
			get {
				return _ObjectName;
			}
		}

		internal string _LastModified = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="partlist"]/LastModified/*'/>
		public string LastModified {
			get {
				return _LastModified;
			}
		}

		internal long _Size = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="partlist"]/Size/*'/>
		public long Size {
			get {
				return _Size;
			}
		}

		internal string _ETag = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="partlist"]/ETag/*'/>
		public string ETag {
			get {
				return _ETag;
			}
		}

		internal string _OwnerId = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="partlist"]/OwnerId/*'/>
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}

		internal string _OwnerName = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="partlist"]/OwnerName/*'/>
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}

	}
	
	/// <summary>
	/// Carries only a bucket name and a prefix string.
	/// </summary>
	public class AmazonS3PrefixListEventArgs : System.EventArgs {
		internal string Charset = null;

		internal string _BucketName = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="prefixlist"]/BucketName/*'/>
		public string BucketName {
			get {
				return _BucketName;
			}
		}

		internal string _Prefix = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="prefixlist"]/Prefix/*'/>
		public string Prefix {
			get {
				return _Prefix;
			}
		}

	}
	
	/// <summary>
	/// Progress figures; the two byte counts are longs, so totals above the int range are held
	/// without overflow.
	/// </summary>
	public class AmazonS3ProgressEventArgs : System.EventArgs {
		internal string Charset = null;

		internal int _Direction = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="progress"]/Direction/*'/>
		public int Direction {
			get {
				return _Direction;
			}
		}

		internal long _BytesTransferred = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="progress"]/BytesTransferred/*'/>
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}

		internal long _TotalBytes = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="progress"]/TotalBytes/*'/>
		public long TotalBytes {
			get {
				return _TotalBytes;
			}
		}

		/// <summary>
		/// Stored separately rather than computed from BytesTransferred and TotalBytes, so it shows
		/// only what was assigned; 50 of 200 bytes reads as 25 only if that value was set.
		/// </summary>
		internal int _PercentDone = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="progress"]/PercentDone/*'/>
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}

	}
	
	public class AmazonS3SSLServerAuthenticationEventArgs : System.EventArgs {
		/// <summary>
		/// Passed unchanged to TextEncoding.DecodeText when CertEncoded is read.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// The getter hands back the array reference itself, so a handler that changes its elements
		/// changes the stored bytes too.
		/// </summary>
		internal byte[] _CertEncodedB = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="sslserverauthentication"]/CertEncodedB/*'/>
		public byte[] CertEncodedB {
			get {
				return _CertEncodedB;
			}
		}

		/// <summary>
		/// Decodes CertEncodedB on every read without caching, so each access runs the decode
		/// again.
		/// </summary>
		public string CertEncoded {
			get {
				return CloudStorage2.TextEncoding.DecodeText(CertEncodedB, Charset);
			}
		}

		internal string _CertSubject = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="sslserverauthentication"]/CertSubject/*'/>
		public string CertSubject {
			get {
				return _CertSubject;
			}
		}

		internal string _CertIssuer = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="sslserverauthentication"]/CertIssuer/*'/>
		public string CertIssuer {
			get {
				return _CertIssuer;
			}
		}

		internal string _Status = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="sslserverauthentication"]/Status/*'/>
		public string Status {
			get {
				return _Status;
			}
		}

		/// <summary>
		/// Defaults to false, so the value a handler leaves here is the only way this object
		/// carries an accept decision back.
		/// </summary>
		internal bool _Accept = false;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="sslserverauthentication"]/Accept/*'/>
		public bool Accept {
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}

	}
	
	public class AmazonS3StartTransferEventArgs : System.EventArgs {
		internal string Charset = null;

		internal int _Direction = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="starttransfer"]/Direction/*'/>
		public int Direction {
			get {
				return _Direction;
			}
		}

	}
	
	/// <summary>
	/// Per-transfer data event: direction, running byte count, percentage and the raw text bytes.
	/// </summary>
	public class AmazonS3TransferEventArgs : System.EventArgs {
		internal string Charset = null;

		internal int _Direction = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="transfer"]/Direction/*'/>
		public int Direction {
			get {
				return _Direction;
			}
		}

		internal long _BytesTransferred = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="transfer"]/BytesTransferred/*'/>
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}

		/// <summary>
		/// Like the progress class, it holds an assigned percentage rather than deriving one.
		/// </summary>
		internal int _PercentDone = 0;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="transfer"]/PercentDone/*'/>
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}

		/// <summary>
		/// Returned by reference like CertEncodedB, so callers share the stored array.
		/// </summary>
		internal byte[] _TextB = null;
		
		/// <include file='AmazonS3.xml' path='docs/members[@name="transfer"]/TextB/*'/>
		public byte[] TextB {
			get {
				return _TextB;
			}
		}

		/// <summary>
		/// Decodes TextB with Charset each time it is read; code that needs the string more than
		/// once can store it rather than decoding again.
		/// </summary>
		public string Text {
			get {
				return CloudStorage2.TextEncoding.DecodeText(TextB, Charset);
			}
		}

	}
}
