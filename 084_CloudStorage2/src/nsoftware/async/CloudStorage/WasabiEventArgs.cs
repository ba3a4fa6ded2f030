using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Security.Permissions;

using CloudStorage2;

namespace nsoftware.@async.CloudStorage {

	/// <summary><para>Fired when a bucket is encountered in the <see cref="nsoftware.@async.CloudStorage.WasabiStorage.GetBucketList(string)"/> response.</para></summary>
	public class WasabiBucketListEventArgs : EventArgs {
		/// <summary>
		/// Charset is set internally, and only the two computed string properties in this file,
		/// CertEncoded and Text, use it to decode bytes. In the other event classes it is stored
		/// but never read.
		/// </summary>
		internal string Charset = null;

		internal string _BucketName = null;
		/// <summary><para>The name of the encountered bucket.</para></summary>
		public string BucketName {
			get {
				return _BucketName;
			}
		}

		internal string _CreationDate = null;
		/// <summary><para>The creation date and time of the bucket.</para></summary>
		public string CreationDate {
			get {
				return _CreationDate;
			}
		}

		internal string _OwnerId = null;
		/// <summary><para>The canonical ID of the owner of the bucket.</para></summary>
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}

		internal string _OwnerName = null;
		/// <summary><para>The name of the owner of the bucket.</para></summary>
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}
	}

	/// <summary><para>Fired after the file transfer is completed.</para></summary>
	public class WasabiEndTransferEventArgs : EventArgs {
		internal string Charset = null;

		/// <summary>
		/// Only the values 0 and 1 are documented for this field. It stays a raw int, so callers
		/// should compare against those values and not assume an enum.
		/// </summary>
		internal int _Direction = 0;
		/// <summary><para>Will be 0 (upload) or 1 (download), indicating the direction of the transfer the transfer just completed.</para></summary>
		public int Direction {
			get {
				return _Direction;
			}
		}
	}

	/// <summary><para>Fires when a fragment is uploaded over HTTPS.</para></summary>
	/// <remarks>
	/// <para>This event is only fired when a file is uploaded over HTTPS and "ObjectUpload" Fragment setting in the <see cref="nsoftware.@async.CloudStorage.WasabiStorage.Config"/> method is set to true.
	/// </para> 
	/// <para>The number and size of fragments can be specified by the "ObjectUpload" Fragment value and "Default" ChunkSize.</para>
	/// </remarks>
	public class WasabiFragmentCompleteEventArgs : EventArgs {
		internal string Charset = null;

		internal int _FragmentNumber = 0;
		/// <summary><para>The number of the fragment being uploaded.</para></summary>
		public int FragmentNumber {
			get {
				return _FragmentNumber;
			}
		}

		internal int _FragmentCount = 0;
		/// <summary><para>The total number of fragments for the upload.</para></summary>
		public int FragmentCount {
			get {
				return _FragmentCount;
			}
		}

		/// <summary>
		/// This is the only writable member on the fragment event. The handler sets it, and the
		/// component reads it after the event returns.
		/// </summary>
		internal bool _Interrupt = false;
		/// <summary><para>False by default. Set to true to interrupt the upload.</para></summary>
		/// <remarks><para>After all fragments are sent, the client must call (with no arguments) the UploadFile method to return a completion response from the server.</para></remarks>
		public bool Interrupt {
			get {
				return _Interrupt;
			}
			set {
				_Interrupt = value;
			}
		}
	}

	/// <summary><para>Fires for each HTTP header received in the server's response.</para></summary>
	/// <remarks>
	/// <para>The client uses this event to receive all response headers from the server. Headers sent by this component should NOT appear.
	/// </para> 
	/// </remarks>
	public class WasabiHeaderEventArgs : EventArgs {
		internal string Charset = null;

		internal string _Field = null;
		/// <summary><para>The header field name.</para></summary>
		public string Field {
			get {
				return _Field;
			}
		}

		internal string _Value = null;
		/// <summary><para>The header field value.</para></summary>
		public string Value {
			get {
				return _Value;
			}
		}
	}

	/// <summary><para>Fired when an object is encountered in the <see cref="nsoftware.@async.CloudStorage.WasabiStorage.GetObjectList(string)"/> response.</para></summary>
	public class WasabiObjectListEventArgs : EventArgs {
		internal string Charset = null;

		internal string _BucketName = null;
		/// <summary><para>The name of the bucket the object resides in.</para></summary>
		public string BucketName {
			get {
				return _BucketName;
			}
		}

		internal string _ObjectName = null;
		/// <summary><para>The name of the encountered object.</para></summary>
		public string ObjectName {
			get {
				return _ObjectName;
			}
		}

		internal string _LastModified = null;
		/// <summary><para>The date and time the object was last modified.</para></summary>
		public string LastModified {
			get {
				return _LastModified;
			}
		}

		/// <summary>
		/// This is a long, so objects larger than 2 GB are reported without overflow.
		/// </summary>
		internal long _Size = 0L;
		/// <summary><para>The size of the object in bytes.</para></summary>
		public long Size {
			get {
				return _Size;
			}
		}

		internal string _ETag = null;
		/// <summary><para>The HTTP entity tag for the object.</para></summary>
		public string ETag {
			get {
				return _ETag;
			}
		}

		internal string _OwnerId = null;
		/// <summary><para>The ID of the object's owner.</para></summary>
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}

		internal string _OwnerName = null;
		/// <summary><para>The name of the object's owner.</para></summary>
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}

		internal string _UploadId = null;
		/// <summary><para>The ID of the upload in progress.</para></summary>
		public string UploadId {
			get {
				return _UploadId;
			}
		}

		internal string _VersionId = null;
		/// <summary><para>The version ID of the encountered object.</para></summary>
		public string VersionId {
			get {
				return _VersionId;
			}
		}

		internal bool _LatestVersion = false;
		/// <summary><para>For versioned objects, True if the object is the latest version of the object.</para></summary>
		public bool LatestVersion {
			get {
				return _LatestVersion;
			}
		}

		internal bool _Deleted = false;
		/// <summary><para>True if the version of the object has been deleted.</para></summary>
		public bool Deleted {
			get {
				return _Deleted;
			}
		}
	}

	/// <summary><para>Fired when a part is encountered in the <see cref="nsoftware.@async.CloudStorage.WasabiStorage.GetPartList(string,int)"/> response when listing multipart uploads.</para></summary>
	public class WasabiPartListEventArgs : EventArgs {
		internal string Charset = null;

		internal int _PartNumber = 0;
		/// <summary><para>The number of the part.</para></summary>
		public int PartNumber {
			get {
				return _PartNumber;
			}
		}

		internal string _ObjectName = null;
		/// <summary><para>The name of the uploaded object.</para></summary>
		public string ObjectName {
			get {
				return _ObjectName;
			}
		}

		internal string _LastModified = null;
		/// <summary><para>The date and time of the last part modification.</para></summary>
		public string LastModified {
			get {
				return _LastModified;
			}
		}

		internal long _Size = 0L;
		/// <summary><para>The size of the uploaded part in bytes.</para></summary>
		public long Size {
			get {
				return _Size;
			}
		}

		internal string _ETag = null;
		/// <summary><para>The HTTP entity tag of the uploaded part.</para></summary>
		public string ETag {
			get {
				return _ETag;
			}
		}

		internal string _OwnerId = null;
		/// <summary><para>The ID of the initiator of the part upload.</para></summary>
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}

		internal string _OwnerName = null;
		/// <summary><para>The name of the initiator of the part upload.</para></summary>
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}
	}

	/// <summary><para>Fired when a prefix is encountered in the <see cref="nsoftware.@async.CloudStorage.WasabiStorage.GetPrefixList(string,string)"/> response.</para></summary>
	public class WasabiPrefixListEventArgs : EventArgs {
		internal string Charset = null;

		internal string _BucketName = null;
		/// <summary><para>The name of the bucket in which the object resides.</para></summary>
		public string BucketName {
			get {
				return _BucketName;
			}
		}

		internal string _Prefix = null;
		/// <summary><para>The value of the prefix.</para></summary>
		public string Prefix {
			get {
				return _Prefix;
			}
		}
	}

	/// <summary><para>Fires as a transfer makes progress.</para></summary>
	public class WasabiProgressEventArgs : EventArgs {
		internal string Charset = null;

		internal int _Direction = 0;
		/// <summary><para>Will be 0 (upload) or 1 (download), indicating the direction of the transfer.</para></summary>
		public int Direction {
			get {
				return _Direction;
			}
		}

		/// <summary>
		/// This count restarts at zero for each request sent, including after redirects and
		/// authentication retries. It can therefore go down between events and may include bytes
		/// that are not part of the body.
		/// </summary>
		internal long _BytesTransferred = 0L;
		/// <summary><para>Indicates the total number of bytes transferred at the time of the event.</para></summary>
		/// <remarks><para>The total number of bytes sent and received is reinitialized to 0 when a request is sent. After a redirection, the value will reflect the bytes sent or received after the redirection. When the server requests the body of the request again due to an authentication error, only the number of bytes sent after the authentication request will exist. This lets the client determine exactly how many bytes were sent or received for the desired request; however, it should be noted that the total number of bytes sent may be more than just what represents the body of the request. Extra bytes may also include those bytes sent to satisfy any authentication request.</para></remarks>
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}

		internal long _TotalBytes = 0L;
		/// <summary><para>Indicates the total number of bytes to be transferred.</para></summary>
		public long TotalBytes {
			get {
				return _TotalBytes;
			}
		}

		/// <summary>
		/// The value is an int percentage, while the byte counts it relates to are long.
		/// </summary>
		internal int _PercentDone = 0;
		/// <summary><para>Indicates the progress of the transfer as a percent of the total bytes to be transferred.</para></summary>
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}
	}

	/// <summary><para>Fires when the connection encounters the server's certificate.</para></summary>
	/// <remarks>
	/// <para>Upon receiving the server certificate information, the client must decide if the the identification of the server is valid. The <b>CertEncoded</b> parameter returns the server's certificate in PEM format as parsed by SecureBlackbox's Certificate parser. If <b>CertEncoded</b> returns an empty string, the server did not present a certificate, because the connection has been re-started after a timeout.</para> 
	/// </remarks>
	public class WasabiSSLServerAuthenticationEventArgs : EventArgs {
		internal string Charset = null;

		/// <summary>
		/// These bytes are the single source for CertEncoded, which decodes them again on every
		/// read. An empty array means the server presented no certificate, for example after a
		/// restart following a timeout.
		/// </summary>
		internal byte[] _CertEncodedB = null;
		/// <summary><para>The Base64-decoded version of CertEncoded.</para></summary>
		public byte[] CertEncodedB {
			get {
				return _CertEncodedB;
			}
		}

		/// <summary><para>The server certificate (PEM/Base64 encoded).</para></summary>
		public string CertEncoded {
			get {
				// Each read runs a new conversion using the event's Charset, so cache the result
				// if you read it often.
				return TextEncoding.ByteToString(CertEncodedB, Charset);
			}
		}

		internal string _CertSubject = null;
		/// <summary><para>The subject of the server's certificate.</para></summary>
		public string CertSubject {
			get {
				return _CertSubject;
			}
		}

		internal string _CertIssuer = null;
		/// <summary><para>The issuer of the server's certificate.</para></summary>
		public string CertIssuer {
			get {
				return _CertIssuer;
			}
		}

		internal string _Status = null;
		/// <summary><para>This describes the status of the certificate.</para></summary>
		public string Status {
			get {
				return _Status;
			}
		}

		/// <summary>
		/// Accept defaults to false, so the certificate is rejected unless the handler sets this to
		/// true.
		/// </summary>
		internal bool _Accept = false;
		/// <summary><para>Indicates whether the server certificate is accepted.</para></summary>
		public bool Accept {
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}
	}

	/// <summary><para>Fired when the file transfer is started.</para></summary>
	/// <remarks>
	/// <para>The <b>Direction</b> parameter will indicate whether it is an upload or download, using values 0 (upload) and 1 (download) respectively.</para> 
	/// </remarks>
	public class WasabiStartTransferEventArgs : EventArgs {
		internal string Charset = null;

		internal int _Direction = 0;
		/// <summary><para>Will be 0 (upload) or 1 (download), indicating the direction of the transfer that is about to begin.</para></summary>
		public int Direction {
			get {
				return _Direction;
			}
		}
	}

	/// <summary><para>Fires while a transfer (delivery or receipt) is in progress.</para></summary>
	/// <remarks>
	/// <para>In upload scenarios, this event will fire as the data is being sent. However, the amounts that the event relates to the caller may already be buffered by the operating system and thus &quot;sent&quot; already.</para> 
	/// </remarks>
	public class WasabiTransferEventArgs : EventArgs {
		internal string Charset = null;

		internal int _Direction = 0;
		/// <summary><para>Will be 0 (upload) or 1 (download), indicating the direction of the local transfer.</para></summary>
		public int Direction {
			get {
				return _Direction;
			}
		}

		internal long _BytesTransferred = 0L;
		/// <summary><para>The total number of bytes transferred so far, including the bytes in the current <b>Text</b>.</para></summary>
		/// <remarks><para>The total number of bytes sent and received is reinitialized to 0 when a request is sent. After a redirection, the value will reflect the bytes sent or received after the redirection. When the server requests the body of the request again due to an authentication error, only the number of bytes sent after the authentication request will exist. This lets the client determine exactly how many bytes were sent or received for the desired request; However, it should be noted that the total number of bytes sent may be more than just what represents the body of the request. Extra bytes may also include those bytes sent to satisfy any authentication request.</para></remarks>
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}

		internal int _PercentDone = 0;
		/// <summary><para>Indicates progress made for the current request/response.</para></summary>
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}

		/// <summary>
		/// The raw chunk bytes. Chunk size depends on the operating system and can change from one
		/// event to the next within a single transfer.
		/// </summary>
		internal byte[] _TextB = null;
		/// <summary><para>The Base64-decoded version of Text.</para></summary>
		public byte[] TextB {
			get {
				return _TextB;
			}
		}

		/// <summary><para>A portion of the data established according to transfer rules of the transport protocol being used.</para></summary>
		/// <remarks><para>A successful transfer may deliver more than one &quot;chunk&quot; of data, each of which will cause this event to fire. The size of the chunk (and hence the size of the Text parameter) is subject to the behavior of the operating system. In other words, chunk size cannot be predicted in advance. The actual size of the chunk may increase or decrease during a given transfer.</para></remarks>
		public string Text {
			get {
				// The text is decoded from TextB with Charset on every access. Binary payloads may
				// not survive the round trip, so use TextB for exact bytes.
				return TextEncoding.ByteToString(TextB, Charset);
			}
		}
	}
}
