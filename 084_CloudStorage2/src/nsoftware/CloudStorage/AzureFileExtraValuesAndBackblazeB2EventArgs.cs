using System;
namespace nsoftware.CloudStorage {
	/// <summary>
	/// License provider for AzureFile. At runtime it restores a license key saved at build time.
	/// Outside runtime, or when no key was saved, it generates a key and records it in the license
	/// context.
	/// </summary>
	internal sealed class AzureFileExtraValues : System.ComponentModel.LicenseProvider {
	public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
	CloudStorage2.LicenseKeyBlob lic = null;
	// Without a license context, no key can be read or saved, so null is returned.
	if (context == null) return(null);
	if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
	string saved = null;
	try {
	// A SecurityException while reading the saved key is swallowed. It is then treated the same as
	// having no saved key, so control falls through to key generation.
	saved = context.GetSavedLicenseKey(type,null);
	} catch (System.Security.SecurityException) {
	}
	if (saved != null) {
	// The saved key is converted with the system default ANSI encoding and given a trailing NUL
	// byte before it is wrapped. The key string itself is not changed by this.
	lic = new CloudStorage2.LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(saved+"\x0"));
	// The cast assumes instance is an AzureFile. Any other non-null type throws
	// InvalidCastException, and a null instance throws NullReferenceException on the next line.
	AzureFile ctl = (AzureFile)instance;
	// The raw saved key is copied onto the component so it can read it later at runtime.
	ctl.RuntimeLicense = saved;
	}
	// A runtime request that found a saved key ends here. Only a runtime request with no saved key
	// reaches the generation step below.
	if (lic != null) return(lic);
	}
	if (lic == null) {
	string key = null;
	int type1 = 0;
	try {
	// Any exception from key generation is swallowed, so no key is saved and no error reaches the
	// designer. type1 receives an output value that is not used afterwards.
	key = CloudStorage2.LicenseHelper2.C(64,type,ref type1);
	} catch (Exception) {
	}
	// The generated key is stored in the license context so that later runtime calls can read it
	// back with GetSavedLicenseKey.
	if (key != null) context.SetSavedLicenseKey(type,key);
	}
	// Every path except the early runtime return ends with a blob built from null, whether or not
	// a key was generated or saved.
	return(new CloudStorage2.LicenseKeyBlob(null));
	}
	}
	// BackblazeB2AppKeyListEventArgs collects the arguments for the AppKeyList event.
	public class BackblazeB2AppKeyListEventArgs : EventArgs {
		
		public BackblazeB2AppKeyListEventArgs() {
		}
		
		
		// Charset governs the behavior of the string properties of this class.
		internal string Charset = null;
		
		internal string _KeyId = null;
		/// <summary>
		/// The application key's ID.\r\n<para>This value can be used as its key ID during 
		/// authentication.
		/// </para>
		/// </summary>
		public string KeyId {
			get {
				return _KeyId;
			}
		}
		
		
		internal string _KeyName = null;
		/// <summary>
		/// The name of the key.
		/// </summary>
		public string KeyName {
			get {
				return _KeyName;
			}
		}
		
		
		internal string _Capabilities = null;
		/// <summary>
		/// A comma-separated list of access capabilities allowed by the key.
		/// </summary>
		public string Capabilities {
			get {
				return _Capabilities;
			}
		}
		
		
		internal string _AllowedBucketId = null;
		/// <summary>
		/// If the api key restricts access to a specific bucket, this value will be returned. 
		/// If access is unrestricted, this value will be blank.
		/// </summary>
		public string AllowedBucketId {
			get {
				return _AllowedBucketId;
			}
		}
		
		
		internal string _AllowedPrefix = null;
		/// <summary>
		/// If the API key restricts access to a specific path within a bucket, this value will 
		/// be returned. If access is unrestricted, this value will be blank.
		/// </summary>
		public string AllowedPrefix {
			get {
				return _AllowedPrefix;
			}
		}
		
		
		/// <summary>
		/// This is zero unless a value has been assigned. A long cannot be blank, so zero is the
		/// only default a caller will see.
		/// </summary>
		internal long _ExpirationTime = 0;
		/// <summary>
		/// The Unix timestamp value indicating the expiration date of the key. If the key does 
		/// not expire, this value will be blank.
		/// </summary>
		public long ExpirationTime {
			get {
				return _ExpirationTime;
			}
		}
	}
	
	// BackblazeB2EndTransferEventArgs collects the arguments for the EndTransfer event.
	public class BackblazeB2EndTransferEventArgs : EventArgs {
		
		public BackblazeB2EndTransferEventArgs() {
		}
		
		
		// Charset governs the behavior of the string properties of this class.
		internal string Charset = null;
		
		/// <summary>
		/// The direction is an integer code. Its mapping to send and receive is not defined in this
		/// file.
		/// </summary>
		internal int _Direction = 0;
		/// <summary>
		/// The direction of the transfer as either client-to-server (send) or server-to-client 
		/// (receive).
		/// </summary>
		public int Direction {
			get {
				return _Direction;
			}
		}
	}
	
	// BackblazeB2FragmentCompleteEventArgs collects the arguments for the FragmentComplete event.
	public class BackblazeB2FragmentCompleteEventArgs : EventArgs {
		
		public BackblazeB2FragmentCompleteEventArgs() {
		}
		
		
		// Charset governs the behavior of the string properties of this class.
		internal string Charset = null;
		
		internal int _FragmentNumber = 0;
		/// <summary>
		/// The number of the completed fragment.
		/// </summary>
		public int FragmentNumber {
			get {
				return _FragmentNumber;
			}
		}
		
		
		internal int _FragmentCount = 0;
		/// <summary>
		/// The total number of fragments being uploaded.
		/// </summary>
		public int FragmentCount {
			get {
				return _FragmentCount;
			}
		}
		
		
		/// <summary>
		/// The handler sets this flag and the component reads it back after the event returns. It
		/// starts as false, so uploads continue unless a handler sets it.
		/// </summary>
		internal bool _Interrupt = false;
		/// <summary>
		/// This parameter can be set to True to halt further fragment uploads.
		/// </summary>
		public bool Interrupt {
			get {
				return _Interrupt;
			}
			set {
				_Interrupt = value;
			}
		}
	}
	
	// BackblazeB2HeaderEventArgs collects the arguments for the Header event.
	public class BackblazeB2HeaderEventArgs : EventArgs {
		
		public BackblazeB2HeaderEventArgs() {
		}
		
		
		// Charset governs the behavior of the string properties of this class.
		internal string Charset = null;
		
		internal string _Field = null;
		/// <summary>
		/// The field of the HTTP header being returned.
		/// </summary>
		public string Field {
			get {
				return _Field;
			}
		}
		
		
		internal string _Value = null;
		/// <summary>
		/// The header's field value.
		/// </summary>
		public string Value {
			get {
				return _Value;
			}
		}
	}
	
	// BackblazeB2PartListEventArgs collects the arguments for the PartList event.
	public class BackblazeB2PartListEventArgs : EventArgs {
		
		public BackblazeB2PartListEventArgs() {
		}
		
		
		// Charset governs the behavior of the string properties of this class.
		internal string Charset = null;
		
		internal int _PartNumber = 0;
		/// <summary>
		/// The part number is the ordering of the part within the parent file.
		/// </summary>
		public int PartNumber {
			get {
				return _PartNumber;
			}
		}
		
		
		internal string _MultipartFileId = null;
		/// <summary>
		/// The part file identifier.
		/// </summary>
		public string MultipartFileId {
			get {
				return _MultipartFileId;
			}
		}
		
		
		internal long _Size = 0;
		/// <summary>
		/// The size of part in bytes.
		/// </summary>
		public long Size {
			get {
				return _Size;
			}
		}
		
		
		/// <summary>
		/// This is a Unix time value and stays zero until a value is assigned.
		/// </summary>
		internal long _CreatedTime = 0;
		/// <summary>
		/// The upload creation time. This value is a Unix time value.
		/// </summary>
		public long CreatedTime {
			get {
				return _CreatedTime;
			}
		}
		
		
		internal string _SHA1Hash = null;
		/// <summary>
		/// The SHA1 hash for the part.
		/// </summary>
		public string SHA1Hash {
			get {
				return _SHA1Hash;
			}
		}
	}
	
	// BackblazeB2ProgressEventArgs collects the arguments for the Progress event.
	public class BackblazeB2ProgressEventArgs : EventArgs {
		
		public BackblazeB2ProgressEventArgs() {
		}
		
		
		// Charset governs the behavior of the string properties of this class.
		internal string Charset = null;
		
		internal int _Direction = 0;
		/// <summary>
		/// The direction of the transfer as either client-to-server (send) or server-to-client 
		/// (receive).
		/// </summary>
		public int Direction {
			get {
				return _Direction;
			}
		}
		
		
		internal long _BytesTransferred = 0;
		/// <summary>
		/// The number of bytes transferred so far.
		/// </summary>
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}
		
		
		internal long _TotalBytes = 0;
		/// <summary>
		/// The total size (in bytes) of the transfer if known.
		/// </summary>
		public long TotalBytes {
			get {
				return _TotalBytes;
			}
		}
		
		
		/// <summary>
		/// This is an integer percentage, so fractional progress is truncated to whole percents.
		/// </summary>
		internal int _PercentDone = 0;
		/// <summary>
		/// The percentage of the transfer completed.
		/// </summary>
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}
	}
	
	// BackblazeB2SSLServerAuthenticationEventArgs collects the arguments for the SSLServerAuthentication event.
	public class BackblazeB2SSLServerAuthenticationEventArgs : EventArgs {
		
		public BackblazeB2SSLServerAuthenticationEventArgs() {
		}
		
		
		// Charset governs the behavior of the string properties of this class.
		internal string Charset = null;
		
		internal byte[] _CertEncodedB = null;
		/// <summary>
		/// The Base64 encoded certificate as a string.
		/// </summary>
		public byte[] CertEncodedB {
			get {
				return _CertEncodedB;
			}
		}
		/// <summary>
		/// The decoded text is built again on each read from CertEncodedB, using Charset. Changing
		/// Charset changes what later reads return.
		/// </summary>
		public string CertEncoded {
			get {
				return CloudStorage2.TextDecoder.DecodeText(this.CertEncodedB,Charset);
			}
		}
		
		
		internal string _CertSubject = null;
		/// <summary>
		/// The subject of the certificate used for authentication.
		/// </summary>
		public string CertSubject {
			get {
				return _CertSubject;
			}
		}
		
		
		internal string _CertIssuer = null;
		/// <summary>
		/// The name of the Certificate Authority that issued the server's certificate.
		/// </summary>
		public string CertIssuer {
			get {
				return _CertIssuer;
			}
		}
		
		
		internal string _Status = null;
		/// <summary>
		/// The status of the certificate presented by the server, and a value of "OK" indicates 
		/// that the certificate was validated.
		/// </summary>
		public string Status {
			get {
				return _Status;
			}
		}
		
		
		/// <summary>
		/// The handler's value is read back after the event. It starts as false, so a certificate
		/// stays rejected unless a handler sets Accept to true.
		/// </summary>
		internal bool _Accept = false;
		/// <summary>
		/// An indication of whether the certificate is trusted.\r\n<para>By the far the most 
		/// common reason for a server certificate not being trusted is when it is not signed 
		/// by a well-known CA, in which case you can optionally add the certificate's issuer 
		/// to your system's root CAs, or configure your system to trust the issuer. Other reasons 
		/// may include time issues, if the certificate has expired, or has been revoked by the 
		/// issuer.
		/// </para>
		/// </summary>
		public bool Accept {
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}
	}
	
	// BackblazeB2StartTransferEventArgs collects the arguments for the StartTransfer event.
	public class BackblazeB2StartTransferEventArgs : EventArgs {
		
		public BackblazeB2StartTransferEventArgs() {
		}
		
		
		// Charset governs the behavior of the string properties of this class.
		internal string Charset = null;
		
		internal int _Direction = 0;
		/// <summary>
		/// The direction of the transfer as either client-to-server (send) or server-to-client 
		/// (receive).
		/// </summary>
		public int Direction {
			get {
				return _Direction;
			}
		}
	}
	
	// BackblazeB2TransferEventArgs collects the arguments for the Transfer event.
	public class BackblazeB2TransferEventArgs : EventArgs {
		
		public BackblazeB2TransferEventArgs() {
		}
		
		
		// Charset governs the behavior of the string properties of this class.
		internal string Charset = null;
		
		internal int _Direction = 0;
		/// <summary>
		/// The direction of the transfer as either client-to-server (send) or server-to-client 
		/// (receive).
		/// </summary>
		public int Direction {
			get {
				return _Direction;
			}
		}
		
		
		internal long _BytesTransferred = 0;
		/// <summary>
		/// The number of bytes transferred so far.
		/// </summary>
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}
		
		
		internal int _PercentDone = 0;
		/// <summary>
		/// The percentage of the transfer completed.
		/// </summary>
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}
		
		
		internal byte[] _TextB = null;
		/// <summary>
		/// The string containing the data read or written.\r\n<para>This parameter contains the 
		/// data read or written as it is transferred, and is intended primarily for debugging 
		/// purposes.\r\nIn blocking mode, Text is reported a line at a time. In non-blocking 
		/// mode, Text may contain only part of the line.\r\n</para>\r\n</summary>
		public byte[] TextB {
			get {
				return _TextB;
			}
		}
		/// <summary>
		/// Text is decoded from TextB on every access with the current Charset. Callers who need
		/// the exact bytes should read TextB.
		/// </summary>
		public string Text {
			get {
				return CloudStorage2.TextDecoder.DecodeText(this.TextB,Charset);
			}
		}
	}
}
