/*
 * Event argument classes for the S3 component. Each holds internal underscore fields, filled in by
 * the code raising the event, behind read-only properties. Only Interrupt and Accept have setters,
 * so those are the two ways a handler can pass a value back through the same object. Each
 * byte-array field is paired with a string property that decodes it with TextDecoder.DecodeText
 * using the class's Charset field.
 */
using CloudStorage2;
using System;
namespace nsoftware.CloudStorage {
	/// <summary>
	/// Raised once per bucket in a listing, with the creation date kept as an unparsed string.
	/// </summary>
	public class S3BucketListEventArgs : EventArgs {
		/// <summary>
		/// Charset is set internally in every class, but only CertEncoded and Text read it.
		/// </summary>
		internal string Charset = null;
		internal string _BucketName = null;
		internal string _CreationDate = null;
		internal string _OwnerId = null;
		internal string _OwnerName = null;

		public string BucketName {
			get { return _BucketName; }
		}
		public string CreationDate {
			get { return _CreationDate; }
		}
		public string OwnerId {
			get { return _OwnerId; }
		}
		public string OwnerName {
			get { return _OwnerName; }
		}
	}

	public class S3EndTransferEventArgs : EventArgs {
		internal string Charset = null;
		internal int _Direction = 0;

		public int Direction {
			get { return _Direction; }
		}
	}

	public class S3FragmentCompleteEventArgs : EventArgs {
		internal string Charset = null;
		internal int _FragmentNumber = 0;
		internal int _FragmentCount = 0;
		/// <summary>
		/// Interrupt is the only writable member here and starts false, so it stays false unless a
		/// handler sets it.
		/// </summary>
		internal bool _Interrupt = false;

		public int FragmentNumber {
			get { return _FragmentNumber; }
		}
		public int FragmentCount {
			get { return _FragmentCount; }
		}
		public bool Interrupt {
			get { return _Interrupt; }
			set { _Interrupt = value; }
		}
	}

	public class S3HeaderEventArgs : EventArgs {
		internal string Charset = null;
		internal string _Field = null;
		internal string _Value = null;

		public string Field {
			get { return _Field; }
		}
		public string Value {
			get { return _Value; }
		}
	}

	public class S3ObjectListEventArgs : EventArgs {
		internal string Charset = null;
		internal string _BucketName = null;
		internal string _ObjectName = null;
		internal string _LastModified = null;
		/// <summary>
		/// Size is a long, so object sizes above int's 2,147,483,647 limit still fit.
		/// </summary>
		internal long _Size = 0;
		internal string _ETag = null;
		internal string _OwnerId = null;
		internal string _OwnerName = null;
		internal string _UploadId = null;
		internal string _VersionId = null;
		/// <summary>
		/// LatestVersion and Deleted default to false, so an entry reports false for any flag the
		/// raising code leaves unset.
		/// </summary>
		internal bool _LatestVersion = false;
		internal bool _Deleted = false;

		public string BucketName {
			get { return _BucketName; }
		}
		public string ObjectName {
			get { return _ObjectName; }
		}
		public string LastModified {
			get { return _LastModified; }
		}
		public long Size {
			get { return _Size; }
		}
		public string ETag {
			get { return _ETag; }
		}
		public string OwnerId {
			get { return _OwnerId; }
		}
		public string OwnerName {
			get { return _OwnerName; }
		}
		public string UploadId {
			get { return _UploadId; }
		}
		public string VersionId {
			get { return _VersionId; }
		}
		public bool LatestVersion {
			get { return _LatestVersion; }
		}
		public bool Deleted {
			get { return _Deleted; }
		}
	}

	/// <summary>
	/// Mirrors the object listing but per part: it adds an int PartNumber and drops the bucket,
	/// upload and version fields.
	/// </summary>
	public class S3PartListEventArgs : EventArgs {
		internal string Charset = null;
		internal int _PartNumber = 0;
		internal string _ObjectName = null;
		internal string _LastModified = null;
		internal long _Size = 0;
		internal string _ETag = null;
		internal string _OwnerId = null;
		internal string _OwnerName = null;

		public int PartNumber {
			get { return _PartNumber; }
		}
		public string ObjectName {
			get { return _ObjectName; }
		}
		public string LastModified {
			get { return _LastModified; }
		}
		public long Size {
			get { return _Size; }
		}
		public string ETag {
			get { return _ETag; }
		}
		public string OwnerId {
			get { return _OwnerId; }
		}
		public string OwnerName {
			get { return _OwnerName; }
		}
	}

	/// <summary>
	/// Carries only a bucket and a prefix, with no size or date.
	/// </summary>
	public class S3PrefixListEventArgs : EventArgs {
		internal string Charset = null;
		internal string _BucketName = null;
		internal string _Prefix = null;

		public string BucketName {
			get { return _BucketName; }
		}
		public string Prefix {
			get { return _Prefix; }
		}
	}

	public class S3ProgressEventArgs : EventArgs {
		internal string Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		internal long _TotalBytes = 0;
		/// <summary>
		/// PercentDone is stored on its own beside BytesTransferred and TotalBytes, and is not
		/// computed from them here.
		/// </summary>
		internal int _PercentDone = 0;

		public int Direction {
			get { return _Direction; }
		}
		public long BytesTransferred {
			get { return _BytesTransferred; }
		}
		public long TotalBytes {
			get { return _TotalBytes; }
		}
		public int PercentDone {
			get { return _PercentDone; }
		}
	}

	public class S3SSLServerAuthenticationEventArgs : EventArgs {
		internal string Charset = null;
		internal byte[] _CertEncodedB = null;
		public byte[] CertEncodedB {
			get { return _CertEncodedB; }
		}
		/// <summary>
		/// Decoded again on every read from CertEncodedB with the event's Charset, so the string
		/// always matches the current bytes.
		/// </summary>
		public string CertEncoded {
			get { return TextDecoder.DecodeText(CertEncodedB, Charset); }
		}

		internal string _CertSubject = null;

		public string CertSubject {
			get { return _CertSubject; }
		}
		internal string _CertIssuer = null;

		public string CertIssuer {
			get { return _CertIssuer; }
		}
		/// <summary>
		/// Status is held as a plain string and is not decoded through Charset.
		/// </summary>
		internal string _Status = null;
		public string Status {
			get { return _Status; }
		}

		/// <summary>
		/// Accept starts false, so a handler has to set it to true to signal acceptance through
		/// this object.
		/// </summary>
		internal bool _Accept = false;
		public bool Accept {
			get { return _Accept; }
			set { _Accept = value; }
		}
	}

	public class S3StartTransferEventArgs : EventArgs {
		internal string Charset = null;
		internal int _Direction = 0;

		public int Direction {
			get { return _Direction; }
		}
	}

	/// <summary>
	/// Unlike S3ProgressEventArgs, this class has no TotalBytes, but it carries the transferred
	/// data itself in TextB.
	/// </summary>
	public class S3TransferEventArgs : EventArgs {
		internal string Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		internal int _PercentDone = 0;
		internal byte[] _TextB = null;

		public int Direction {
			get { return _Direction; }
		}
		public long BytesTransferred {
			get { return _BytesTransferred; }
		}
		public int PercentDone {
			get { return _PercentDone; }
		}
		public byte[] TextB {
			get { return _TextB; }
		}
		/// <summary>
		/// Decodes TextB on each read, in the same way CertEncoded decodes its bytes.
		/// </summary>
		public string Text {
			get { return TextDecoder.DecodeText(TextB, Charset); }
		}
	}
}
