/*
 * Defines the event-argument classes that the AmazonS3 component passes to its event handlers, one
 * class per event. Each exposes public read-only properties backed by internal fields, so only
 * code inside this assembly can fill them in. FragmentComplete and SSLServerAuthentication also
 * have a settable flag, Interrupt or Accept, that a handler writes on the shared argument object.
 * Every class carries an internal Charset. The two classes holding raw bytes use it to decode a
 * string view of those bytes on demand.
 */
namespace nsoftware.CloudStorage
{

	using System;
	using System.Security;
	using System.Drawing.Design;
	using System.Drawing;

	/* AmazonS3BucketListEventArgs includes event data for the BucketList event. */
	public class AmazonS3BucketListEventArgs : System.EventArgs
	{
		public string BucketName
		{
			get { return _BucketName; }
		}

		internal string _BucketName = null;

		/// <summary>
		/// Kept as the string it was given; nothing here parses it into a date type.
		/// </summary>
		public string CreationDate
		{
			get { return _CreationDate; }
		}

		internal string _CreationDate = null;

		public string OwnerId
		{
			get { return _OwnerId; }
		}

		internal string _OwnerId = null;

		public string OwnerName
		{
			get { return _OwnerName; }
		}

		internal string _OwnerName = null;
		internal string Charset = null;
	}

	/* AmazonS3EndTransferEventArgs includes event data for the EndTransfer event. */
	public class AmazonS3EndTransferEventArgs : System.EventArgs
	{
		public int Direction
		{
			get { return _Direction; }
		}

		internal int _Direction = 0;
		internal string Charset = null;
	}

	/* AmazonS3FragmentCompleteEventArgs includes event data for the FragmentComplete event. */
	public class AmazonS3FragmentCompleteEventArgs : System.EventArgs
	{
		public int FragmentNumber
		{
			get { return _FragmentNumber; }
		}

		internal int _FragmentNumber = 0;

		public int FragmentCount
		{
			get { return _FragmentCount; }
		}

		internal int _FragmentCount = 0;

		/// <summary>
		/// The only writable member of this class, because the args object is a reference type, a
		/// value a handler sets here stays visible on the same instance after the handler returns.
		/// </summary>
		public bool Interrupt
		{
			get
			{
				return _Interrupt;
			}
			set
			{
				_Interrupt = value;
			}
		}

		/// <summary>
		/// Starts false, so a handler that never assigns Interrupt leaves it false.
		/// </summary>
		internal bool _Interrupt = false;
		internal string Charset = null;
	}

	/* AmazonS3HeaderEventArgs includes event data for the Header event. */
	public class AmazonS3HeaderEventArgs : System.EventArgs
	{
		public string Field
		{
			get { return _Field; }
		}

		internal string _Field = null;

		public string Value
		{
			get { return _Value; }
		}

		internal string _Value = null;
		internal string Charset = null;
	}

	/* AmazonS3ObjectListEventArgs includes event data for the ObjectList event. */
	public class AmazonS3ObjectListEventArgs : System.EventArgs
	{
		public string BucketName
		{
			get { return _BucketName; }
		}

		internal string _BucketName = null;

		public string ObjectName
		{
			get { return _ObjectName; }
		}

		internal string _ObjectName = null;

		public string LastModified
		{
			get { return _LastModified; }
		}

		internal string _LastModified = null;

		/// <summary>
		/// A long rather than an int, so sizes above int.MaxValue (2,147,483,647 bytes) fit without
		/// overflow.
		/// </summary>
		public long Size
		{
			get { return _Size; }
		}

		internal long _Size = 0;

		public string ETag
		{
			get { return _ETag; }
		}

		internal string _ETag = null;

		public string OwnerId
		{
			get { return _OwnerId; }
		}

		internal string _OwnerId = null;

		public string OwnerName
		{
			get { return _OwnerName; }
		}

		internal string _OwnerName = null;

		public string UploadId
		{
			get { return _UploadId; }
		}

		internal string _UploadId = null;

		public string VersionId
		{
			get { return _VersionId; }
		}

		internal string _VersionId = null;

		public bool LatestVersion
		{
			get { return _LatestVersion; }
		}

		/// <summary>
		/// Starts false and stays false unless assembly code sets it.
		/// </summary>
		internal bool _LatestVersion = false;

		public bool Deleted
		{
			get { return _Deleted; }
		}

		internal bool _Deleted = false;
		internal string Charset = null;
	}

	/* AmazonS3PartListEventArgs includes event data for the PartList event. */
	public class AmazonS3PartListEventArgs : System.EventArgs
	{
		public int PartNumber
		{
			get { return _PartNumber; }
		}

		internal int _PartNumber = 0;

		public string ObjectName
		{
			get { return _ObjectName; }
		}

		internal string _ObjectName = null;

		public string LastModified
		{
			get { return _LastModified; }
		}

		internal string _LastModified = null;

		public long Size
		{
			get { return _Size; }
		}

		/// <summary>
		/// A long for the same reason as ObjectList.Size: part sizes past 2,147,483,647 bytes still
		/// fit.
		/// </summary>
		internal long _Size = 0;

		public string ETag
		{
			get { return _ETag; }
		}

		internal string _ETag = null;

		public string OwnerId
		{
			get { return _OwnerId; }
		}

		internal string _OwnerId = null;

		public string OwnerName
		{
			get { return _OwnerName; }
		}

		internal string _OwnerName = null;
		internal string Charset = null;
	}

	/* AmazonS3PrefixListEventArgs includes event data for the PrefixList event. */
	public class AmazonS3PrefixListEventArgs : System.EventArgs
	{
		public string BucketName
		{
			get { return _BucketName; }
		}

		internal string _BucketName = null;

		public string Prefix
		{
			get { return _Prefix; }
		}

		internal string _Prefix = null;
		internal string Charset = null;
	}

	/* AmazonS3ProgressEventArgs includes event data for the Progress event. */
	public class AmazonS3ProgressEventArgs : System.EventArgs
	{
		public int Direction
		{
			get { return _Direction; }
		}

		internal int _Direction = 0;

		public long BytesTransferred
		{
			get { return _BytesTransferred; }
		}

		internal long _BytesTransferred = 0;

		public long TotalBytes
		{
			get { return _TotalBytes; }
		}

		internal long _TotalBytes = 0;

		/// <summary>
		/// Stored as given; the class does not derive it from BytesTransferred and TotalBytes, so
		/// it need not match their ratio.
		/// </summary>
		public int PercentDone
		{
			get { return _PercentDone; }
		}

		internal int _PercentDone = 0;
		internal string Charset = null;
	}

	/* AmazonS3SSLServerAuthenticationEventArgs includes event data for the SSLServerAuthentication event. */
	public class AmazonS3SSLServerAuthenticationEventArgs : System.EventArgs
	{
		/// <summary>
		/// Returns the internal array itself, not a copy, so a handler that alters its contents
		/// also changes what CertEncoded decodes afterwards.
		/// </summary>
		public byte[] CertEncodedB
		{
			get { return _CertEncodedB; }
		}

		internal byte[] _CertEncodedB = null;

		/// <summary>
		/// Computed on every read by decoding CertEncodedB with this object's Charset; the result
		/// is not cached, so repeated reads decode again.
		/// </summary>
		public string CertEncoded
		{
			get
			{
				return CloudStorage2.TextDecoder.ToString(CertEncodedB, this.Charset);
			}
		}

		public string CertSubject
		{
			get { return _CertSubject; }
		}

		internal string _CertSubject = null;

		public string CertIssuer
		{
			get { return _CertIssuer; }
		}

		internal string _CertIssuer = null;

		public string Status
		{
			get { return _Status; }
		}

		internal string _Status = null;

		/// <summary>
		/// The handler's answer travels back on this same object; because the field starts false,
		/// the value read back is true only if a handler sets it.
		/// </summary>
		public bool Accept
		{
			get
			{
				return _Accept;
			}
			set
			{
				_Accept = value;
			}
		}

		internal bool _Accept = false;
		internal string Charset = null;
	}

	/* AmazonS3StartTransferEventArgs includes event data for the StartTransfer event. */
	public class AmazonS3StartTransferEventArgs : System.EventArgs
	{
		public int Direction
		{
			get { return _Direction; }
		}

		internal int _Direction = 0;
		internal string Charset = null;
	}

	/* AmazonS3TransferEventArgs includes event data for the Transfer event. */
	public class AmazonS3TransferEventArgs : System.EventArgs
	{
		public int Direction
		{
			get { return _Direction; }
		}

		internal int _Direction = 0;

		public long BytesTransferred
		{
			get { return _BytesTransferred; }
		}

		internal long _BytesTransferred = 0;

		public int PercentDone
		{
			get { return _PercentDone; }
		}

		internal int _PercentDone = 0;

		/// <summary>
		/// Like CertEncodedB, hands out the stored array by reference, so changes a handler makes
		/// to it show up in Text.
		/// </summary>
		public byte[] TextB
		{
			get { return _TextB; }
		}

		internal byte[] _TextB = null;

		/// <summary>
		/// Decoded afresh on each access from TextB and Charset; the raw bytes stay the source and
		/// this string is only a view of them.
		/// </summary>
		public string Text
		{
			get
			{
				return CloudStorage2.TextDecoder.ToString(TextB, this.Charset);
			}
		}

		/// <summary>
		/// Internal, so only code within this assembly can choose the encoding that Text decodes
		/// with.
		/// </summary>
		internal string Charset = null;
	}
}
