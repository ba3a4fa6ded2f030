using System;
using System.ComponentModel;
using System.Security;
using System.Text;
using CloudStorage2;

namespace nsoftware.CloudStorage {
	public class IBMStorageBucketListEventArgs: System.EventArgs {
		public string BucketName { get { return _BucketName; } }
		public string CreationDate { get { return _CreationDate; } }
		public string OwnerId { get { return _OwnerId; } }
		public string OwnerName { get { return _OwnerName; } }
		/// <summary>
		/// Charset is internal and shared across these event types; it only matters where a byte
		/// array is turned into a string.
		/// </summary>
		internal string Charset = null;
		internal string _BucketName = null;
		internal string _CreationDate = null;
		internal string _OwnerId = null;
		internal string _OwnerName = null;
	}

	public class IBMStorageEndTransferEventArgs: System.EventArgs {
		public int Direction { get { return _Direction; } }
		internal string Charset = null;
		internal int _Direction = 0;
	}

	public class IBMStorageFragmentCompleteEventArgs: System.EventArgs {
		public int FragmentNumber { get { return _FragmentNumber; } }
		public int FragmentCount { get { return _FragmentCount; } }
		/// <summary>
		/// Handlers may set this to true; it starts false on every event.
		/// </summary>
		public bool Interrupt { get { return _Interrupt; } set { _Interrupt = value; } }
		internal string Charset = null;
		internal int _FragmentNumber = 0;
		internal int _FragmentCount = 0;
		internal bool _Interrupt = false;
	}

	public class IBMStorageHeaderEventArgs: System.EventArgs {
		public string Field { get { return _Field; } }
		public string Value { get { return _Value; } }
		internal string Charset = null;
		internal string _Field = null;
		internal string _Value = null;
	}

	public class IBMStorageObjectListEventArgs: System.EventArgs {
		public string BucketName { get { return _BucketName; } }
		public string ObjectName { get { return _ObjectName; } }
		public string LastModified { get { return _LastModified; } }
		/// <summary>
		/// 64-bit, so object sizes above 2 GB are carried without overflow.
		/// </summary>
		public long Size { get { return _Size; } }
		public string ETag { get { return _ETag; } }
		public string OwnerId { get { return _OwnerId; } }
		public string OwnerName { get { return _OwnerName; } }
		public string UploadId { get { return _UploadId; } }
		public string VersionId { get { return _VersionId; } }
		public bool LatestVersion { get { return _LatestVersion; } }
		public bool Deleted { get { return _Deleted; } }
		internal string Charset = null;
		internal string _BucketName = null;
		internal string _ObjectName = null;
		internal string _LastModified = null;
		internal long _Size = 0;
		internal string _ETag = null;
		internal string _OwnerId = null;
		internal string _OwnerName = null;
		internal string _UploadId = null;
		internal string _VersionId = null;
		internal bool _LatestVersion = false;
		internal bool _Deleted = false;
	}

	public class IBMStoragePartListEventArgs: System.EventArgs {
		public int PartNumber { get { return _PartNumber; } }
		public string ObjectName { get { return _ObjectName; } }
		public string LastModified { get { return _LastModified; } }
		public long Size { get { return _Size; } }
		public string ETag { get { return _ETag; } }
		public string OwnerId { get { return _OwnerId; } }
		public string OwnerName { get { return _OwnerName; } }
		internal string Charset = null;
		internal int _PartNumber = 0;
		internal string _ObjectName = null;
		internal string _LastModified = null;
		internal long _Size = 0;
		internal string _ETag = null;
		internal string _OwnerId = null;
		internal string _OwnerName = null;
	}

	public class IBMStoragePrefixListEventArgs: System.EventArgs {
		public string BucketName { get { return _BucketName; } }
		public string Prefix { get { return _Prefix; } }
		internal string Charset = null;
		internal string _BucketName = null;
		internal string _Prefix = null;
	}

	public class IBMStorageProgressEventArgs: System.EventArgs {
		public int Direction { get { return _Direction; } }
		public long BytesTransferred { get { return _BytesTransferred; } }
		public long TotalBytes { get { return _TotalBytes; } }
		/// <summary>
		/// Kept apart from the two byte counts; nothing here ties it to BytesTransferred and
		/// TotalBytes.
		/// </summary>
		public int PercentDone { get { return _PercentDone; } }
		internal string Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		internal long _TotalBytes = 0;
		internal int _PercentDone = 0;
	}

	public class IBMStorageSSLServerAuthenticationEventArgs: System.EventArgs {
		public byte[] CertEncodedB { get { return _CertEncodedB; } }
		/// <summary>
		/// Decoded again on each read using the event's Charset, so repeated reads allocate new
		/// strings.
		/// </summary>
		public string CertEncoded { get { return TextDecoder.BytesToString(CertEncodedB, this.Charset); } }
		public string CertSubject { get { return _CertSubject; } }
		public string CertIssuer { get { return _CertIssuer; } }
		public string Status { get { return _Status; } }
		/// <summary>
		/// Starts false, so the certificate counts as accepted only if a handler sets this to true.
		/// </summary>
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
		internal string Charset = null;
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		internal bool _Accept = false;
	}

	public class IBMStorageStartTransferEventArgs: System.EventArgs {
		public int Direction { get { return _Direction; } }
		internal string Charset = null;
		internal int _Direction = 0;
	}

	public class IBMStorageTransferEventArgs: System.EventArgs {
		public int Direction { get { return _Direction; } }
		public long BytesTransferred { get { return _BytesTransferred; } }
		public int PercentDone { get { return _PercentDone; } }
		public byte[] TextB { get { return _TextB; } }
		/// <summary>
		/// Decoded again from TextB on each read using the event's Charset.
		/// </summary>
		public string Text { get { return TextDecoder.BytesToString(TextB, this.Charset); } }
		internal string Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		internal int _PercentDone = 0;
		internal byte[] _TextB = null;
	}
}
