/*
 * Wraps a storage engine object as a designer-friendly component. Each property reads or writes
 * one engine setting. Most public methods run a one-time license check and then make one engine
 * call, turning the engine's CryptoException into CloudStorageException. The engine calls back
 * through the Fire methods, which fill the EventArgs classes declared at the top and raise the
 * matching event. They call the handler directly, or marshal it through the SynchronizationContext
 * set in InvokeThrough. Exceptions from those handlers are caught, reported through OnError and
 * stored on the engine with SetError. The constructor builds and configures the engine before
 * anything else runs, and Dispose releases both the license object and the engine.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

using nsoftware.CloudStorage;

namespace nsoftware.CloudStorage{
	#region Event Args Classes
	
	/// <summary>
	/// Carries one bucket from a bucket listing. The backing fields are internal, so FireBucketList
	/// fills them and handlers only see read-only properties.
	/// </summary>
	public class IBMStorageBucketListEventArgs : EventArgs {
		internal string _BucketName;
		
		public string BucketName {
			get {
				return _BucketName;
			}
		}
		internal string _CreationDate;
		
		public string CreationDate {
			get {
				return _CreationDate;
			}
		}
		internal string _OwnerId;
		
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}
		internal string _OwnerName;
		
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}
		/// <summary>
		/// No property of this class reads Charset. FireBucketList still sets it from the engine's
		/// charset name, so a handler can see which charset the engine is using.
		/// </summary>
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// Direction is passed through unchanged from the engine's int. StartTransfer, Progress and
	/// Transfer receive the same kind of value, so one handler can compare them.
	/// </summary>
	public class IBMStorageEndTransferEventArgs : EventArgs {
		internal int _Direction;
		
		public int Direction {
			get {
				return _Direction;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// Built in two places: FireError fills it from the engine's code and text, and
	/// ReportEventError fills it from a CryptoException raised by a failing handler. Only the first
	/// path sets Charset.
	/// </summary>
	public class IBMStorageErrorEventArgs : EventArgs {
		internal int _ErrorCode;
		
		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}
		internal string _Description;
		
		public string Description {
			get {
				return _Description;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// Interrupt is the one writable field here. FireFragmentComplete seeds it from the engine's
	/// flag and copies it back after the handler returns, so setting it to true hands that choice
	/// to the engine.
	/// </summary>
	public class IBMStorageFragmentCompleteEventArgs : EventArgs {
		internal int _FragmentNumber;
		
		public int FragmentNumber {
			get {
				return _FragmentNumber;
			}
		}
		internal int _FragmentCount;
		
		public int FragmentCount {
			get {
				return _FragmentCount;
			}
		}
		internal bool _Interrupt;
		
		public bool Interrupt {
			get {
				return _Interrupt;
			}
			set {
				_Interrupt = value;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// One header line, split into field and value by the engine before FireHeader is called.
	/// </summary>
	public class IBMStorageHeaderEventArgs : EventArgs {
		internal string _Field;
		
		public string Field {
			get {
				return _Field;
			}
		}
		internal string _Value;
		
		public string Value {
			get {
				return _Value;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// LogLevel, Message and LogType are copied unchanged from the engine's call to FireLog.
	/// </summary>
	public class IBMStorageLogEventArgs : EventArgs {
		internal int _LogLevel;
		
		public int LogLevel {
			get {
				return _LogLevel;
			}
		}
		internal string _Message;
		
		public string Message {
			get {
				return _Message;
			}
		}
		internal string _LogType;
		
		public string LogType {
			get {
				return _LogType;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// One metadata item, as a name and value pair passed to FireMetadataList.
	/// </summary>
	public class IBMStorageMetadataListEventArgs : EventArgs {
		internal string _Name;
		
		public string Name {
			get {
				return _Name;
			}
		}
		internal string _Value;
		
		public string Value {
			get {
				return _Value;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// One listed item. The same shape serves object listings, version listings and multipart
	/// upload listings, so each field holds whatever the engine passes for it in the current
	/// listing.
	/// </summary>
	public class IBMStorageObjectListEventArgs : EventArgs {
		internal string _BucketName;
		
		public string BucketName {
			get {
				return _BucketName;
			}
		}
		internal string _ObjectName;
		
		public string ObjectName {
			get {
				return _ObjectName;
			}
		}
		internal string _LastModified;
		
		public string LastModified {
			get {
				return _LastModified;
			}
		}
		/// <summary>
		/// A long, so sizes above the int range come through without truncation.
		/// </summary>
		internal long _Size;
		
		public long Size {
			get {
				return _Size;
			}
		}
		internal string _ETag;
		
		public string ETag {
			get {
				return _ETag;
			}
		}
		internal string _OwnerId;
		
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}
		internal string _OwnerName;
		
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}
		internal string _UploadId;
		
		public string UploadId {
			get {
				return _UploadId;
			}
		}
		internal string _VersionId;
		
		public string VersionId {
			get {
				return _VersionId;
			}
		}
		internal bool _LatestVersion;
		
		public bool LatestVersion {
			get {
				return _LatestVersion;
			}
		}
		internal bool _Deleted;
		
		public bool Deleted {
			get {
				return _Deleted;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// One part of a multipart upload, filled by FirePartList from seven engine values.
	/// </summary>
	public class IBMStoragePartListEventArgs : EventArgs {
		internal int _PartNumber;
		
		public int PartNumber {
			get {
				return _PartNumber;
			}
		}
		internal string _ObjectName;
		
		public string ObjectName {
			get {
				return _ObjectName;
			}
		}
		internal string _LastModified;
		
		public string LastModified {
			get {
				return _LastModified;
			}
		}
		internal long _Size;
		
		public long Size {
			get {
				return _Size;
			}
		}
		internal string _ETag;
		
		public string ETag {
			get {
				return _ETag;
			}
		}
		internal string _OwnerId;
		
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}
		internal string _OwnerName;
		
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// One common prefix together with the bucket it was listed from.
	/// </summary>
	public class IBMStoragePrefixListEventArgs : EventArgs {
		internal string _BucketName;
		
		public string BucketName {
			get {
				return _BucketName;
			}
		}
		internal string _Prefix;
		
		public string Prefix {
			get {
				return _Prefix;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// TotalBytes and PercentDone come straight from the engine. Nothing here derives PercentDone
	/// from the two byte counts.
	/// </summary>
	public class IBMStorageProgressEventArgs : EventArgs {
		internal int _Direction;
		
		public int Direction {
			get {
				return _Direction;
			}
		}
		internal long _BytesTransferred;
		
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}
		internal long _TotalBytes;
		
		public long TotalBytes {
			get {
				return _TotalBytes;
			}
		}
		internal int _PercentDone;
		
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// The server certificate and the engine's status for it, plus a writable Accept that carries
	/// the handler's decision back to the engine.
	/// </summary>
	public class IBMStorageSSLServerAuthenticationEventArgs : EventArgs {
		/// <summary>
		/// The raw certificate bytes, held as the reference the engine passed, with no copy.
		/// </summary>
		internal byte[] _CertEncodedB;
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public byte[] CertEncodedB {
			get {
				return _CertEncodedB;
			}
		}
		
		/// <summary>
		/// Decodes the raw bytes with Charset on every read. It therefore depends on
		/// FireSSLServerAuthentication having set Charset first. A decoding CryptoException is
		/// rethrown as CloudStorageException.
		/// </summary>
		[Browsable( false )]
		public string CertEncoded {
			get {
				try {
					return CloudStorage2.TextDecoder.DecodeText(_CertEncodedB, Charset);
				} catch (CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		internal string _CertSubject;
		
		public string CertSubject {
			get {
				return _CertSubject;
			}
		}
		internal string _CertIssuer;
		
		public string CertIssuer {
			get {
				return _CertIssuer;
			}
		}
		internal string _Status;
		
		public string Status {
			get {
				return _Status;
			}
		}
		/// <summary>
		/// Seeded from accept[0] before the handler runs and copied back into that array
		/// afterwards, which is how the handler's choice reaches the engine.
		/// </summary>
		internal bool _Accept;
		
		public bool Accept {
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// A progress message about the secure connection, passed straight through from the engine.
	/// </summary>
	public class IBMStorageSSLStatusEventArgs : EventArgs {
		internal string _Message;
		
		public string Message {
			get {
				return _Message;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// Same Direction convention as EndTransfer, Progress and Transfer.
	/// </summary>
	public class IBMStorageStartTransferEventArgs : EventArgs {
		internal int _Direction;
		
		public int Direction {
			get {
				return _Direction;
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	/// <summary>
	/// One chunk of a transfer, with counters and the chunk's bytes as the engine supplied them.
	/// </summary>
	public class IBMStorageTransferEventArgs : EventArgs {
		internal int _Direction;
		
		public int Direction {
			get {
				return _Direction;
			}
		}
		internal long _BytesTransferred;
		
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}
		internal int _PercentDone;
		
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}
		/// <summary>
		/// TextB hands out this same array reference, so a handler that edits it changes the buffer
		/// the engine passed in.
		/// </summary>
		internal byte[] _TextB;
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public byte[] TextB {
			get {
				return _TextB;
			}
		}
		
		/// <summary>
		/// Decoded on each read with the Charset that FireTransfer set. Reading Text on every event
		/// therefore costs one decode per chunk.
		/// </summary>
		[Browsable( false )]
		public string Text {
			get {
				try {
					return CloudStorage2.TextDecoder.DecodeText(_TextB, Charset);
				} catch (CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		private string _Charset = null;
		public string Charset {get{ return _Charset; } set{ _Charset = value; }}
		
	}
	
	#endregion
	
	#region Enums
	
	
	/// <summary>
	/// These values are cast to int for SetAccessPolicySetting and back from AccessPolicySetting,
	/// so the numbers must stay as they are. The constructor's initial 0 is ptPrivate.
	/// </summary>
	public enum IBMStorageAccessPolicies {
		ptPrivate = 0,
		ptPublicRead = 1,
		ptPublicReadWrite = 2,
		ptAWSExecRead = 3,
		ptAuthenticatedRead = 4,
		ptBucketOwnerRead = 5,
		ptBucketOwnerFullControl = 6
	}
	
	
	
	/// <summary>
	/// Cast to int and passed to the engine. The default shown on EncryptionAlgorithm is eaAES,
	/// value 0.
	/// </summary>
	public enum IBMStorageEncryptionAlgorithms {
		eaAES = 0,
		eaBlowfish = 1,
		eaCAST = 2,
		eaDES = 3,
		eaIDEA = 4,
		eaRC2 = 5,
		eaRC4 = 6,
		eaTEA = 7,
		eaTripleDES = 8,
		eaTwofish = 9,
		eaRijndael = 10,
		eaChaCha = 11,
		eaXSalsa20 = 12
	}
	
	
	
	/// <summary>
	/// Cast to and from int. The constructor's SetFollowRedirects(0) makes frNever the starting
	/// value, which matches the property's DefaultValue.
	/// </summary>
	public enum IBMStorageFollowRedirects {
		frNever = 0,
		frAlways = 1,
		frSameScheme = 2
	}
	
	
	
	/// <summary>
	/// Cast to and from int. The constructor's SetSslProviderKind(0) starts on sslpAutomatic,
	/// matching the property's DefaultValue.
	/// </summary>
	public enum IBMStorageSSLProviders {
		sslpAutomatic = 0,
		sslpOpenSSLInternal = 1,
		sslpOpenSSL = 2,
		sslpWinNativeInternal = 3,
		sslpWinNative = 4
	}
	
	
	#endregion
	
	/// <summary>
	/// LicenseManager.Validate in the constructor consults the license provider named here.
	/// DefaultEventAttribute makes OnTransfer the event a designer wires up by default.
	/// </summary>
	[LicenseProviderAttribute(typeof(IBMStorageExtraValues))]
	[DefaultEventAttribute("OnTransfer")]
	public class IBMStorage : System.ComponentModel.Component, CloudStorage2.IStorageConfiguration, CloudStorage2.IFragmentEvents, CloudStorage2.IObjectEvents, CloudStorage2.ITransferEvents, CloudStorage2.ISslEventSink {
		
		/// <summary>
		/// Created in the constructor and passed to the engine. InvokeEvent also locks it and waits
		/// on it while a marshalled handler runs.
		/// </summary>
		private object syncObj;
		
		/// <summary>
		/// MyDispose runs inside try, so base.Dispose still runs even when releasing the license or
		/// the engine throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// Returns the static httpCtx when set, else GetHttpContextBase, which returns null as
		/// written. Any exception becomes null, so the constructor only has to test for null.
		/// </summary>
		internal static object GetHttpContext () {
			try {
				return httpCtx ?? GetHttpContextBase();
			} catch {
				return null;
			}
		}
		
		internal static object GetHttpContextBase () {
			return null;
		}
		
		/// <summary>
		/// Passed to both LockContext and UnlockContext, so the constructor's temporary license
		/// context cannot be replaced by other code while validation runs.
		/// </summary>
		internal static readonly object licenseManagerLock = new object();
		
		/// <summary>
		/// Static, so a value stored here affects the license branch chosen by every instance built
		/// afterwards.
		/// </summary>
		internal static object httpCtx = null;
		
		//IBMStorage base functions
		public IBMStorage() : this(null, null) {
		}
		
		public IBMStorage(string rtk) : this(null, rtk)  {
		}
		public IBMStorage(System.ComponentModel.IContainer container) : this(container, null) {
		}
		/// <summary>
		/// Registers with the container first. Then it builds the engine with this component as its
		/// callback sink and syncObj as the shared lock, and writes starting values that match the
		/// properties' DefaultValue attributes. Because of that match, designer serialization can
		/// leave unchanged properties out.
		/// </summary>
		public IBMStorage(System.ComponentModel.IContainer container, string rtk) {
			// Cleared before anything else, so RTKCheck performs its check once on first use even
			// when the rtk branch below is not taken.
			rtk_pass = false;
			if (container != null)
				container.Add(this);
			try {
				syncObj = new object();
				// The engine gets this instance so it can call the Fire methods and the interface
				// members listed on the class.
				obj = new CloudStorage2.StorageEngine(this, syncObj);
				((CloudStorage2.CryptoBase)obj).SetLabel("CloudStorage");
				((CloudStorage2.CryptoBase)obj).SetDescription("9046");
				obj.SetAccessKeySetting("");
				obj.SetAccessPolicySetting(0);
				obj.SetBucketSetting("");
				obj.n(0);
				obj.SetFollowRedirects(0);
				((CloudStorage2.IEngineOptions)obj).SetPartMarker("");
				obj.X(false);
				obj.SetRegionSetting("us");
				obj.SetSecretKeySetting("");
				obj.SetSslProviderKind(0);
				obj.SetTimeoutSeconds(60);
			} catch (CloudStorage2.CryptoException e) {
			}
			// There are three license paths. An explicit runtime key is stored and checked at
			// once. With a non-null HTTP context at runtime, validation runs under a temporary
			// runtime license context. Otherwise LicenseManager.Validate runs in the current
			// context, and its License is kept in lob for disposal.
			if (rtk != null) {
				this.rtk = rtk;
				RTKCheck();
			} else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				// CurrentContext is process-wide, so locking on the LicenseManager type serializes
				// this swap with other instances doing the same.
				lock(typeof(LicenseManager)) {
					// Saved here and restored in finally, so later validations elsewhere see the
					// context that was current before.
					LicenseContext savedLicenseContext = LicenseManager.CurrentContext;
					try {
						LicenseManager.CurrentContext = new CloudStorage2.RuntimeLicenseContext();
						LicenseManager.LockContext(licenseManagerLock);
						// The returned License is discarded, and the catch below swallows any
						// failure. On this path lob stays null and construction continues.
						LicenseManager.Validate(typeof(IBMStorage), this);
					}
					catch (System.Exception) {}
					finally {
						// Unlocking comes before restoring, because LicenseManager rejects any
						// change to CurrentContext while a lock is held. Restoring first would
						// throw inside finally.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = savedLicenseContext;
					}
				}
			}
			else {
				// Throws LicenseException when validation fails, which aborts construction. On
				// success the License is held until MyDispose disposes it.
				lob = LicenseManager.Validate(typeof(IBMStorage),this);
			}
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Design-Time Support.
		/// </summary>
		[DefaultValue("Cloud Storage 2024 - www.nsoftware.com")]
		[Description("Information about the component. Click to visit the product web page.")]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutIBMStorageTypeEditor), typeof(UITypeEditor))]
		public string About {
			// The getter returns fixed text, and the setter discards its value, so
			// designer-written assignments to About change nothing.
			get {
				return "Cloud Storage 2024 [Build 9046]";
			}
			set {
				
			}
		}
		
		
		/// <summary>
		/// rtk holds the runtime key from the constructor or RuntimeLicense. rtk_pass records that
		/// RTKCheck has run. lob holds the License from the plain Validate path until disposal.
		/// </summary>
		string rtk;
		bool rtk_pass;
		System.ComponentModel.License lob;
		
		/// <summary>
		/// Hidden from the property grid. The designer still serializes its content, so a key
		/// produced at design time can reach runtime code.
		/// </summary>
		[Category("IBMStorage")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[BrowsableAttribute(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			// A stored non-empty key is returned as is. Otherwise the result of LicenseHelper2.C
			// is cached in rtk, and a null result or any exception becomes an empty string.
			get
			{
				if (rtk != null && rtk.Length > 0)
					return rtk;
				else {
					try {
						int nRtk = 0;
						rtk = CloudStorage2.LicenseHelper2.C(79, typeof(IBMStorage), ref nRtk);
					} catch(System.Exception) {}
					return (rtk != null) ? rtk : "";
				}
			}
			set
			{
				// Null or empty input leaves the current key alone. For the string "-", the first
				// branch stores it and the second clears rtk to null, so the next read falls back
				// to LicenseHelper2.C.
				if (value != null && value.Length > 0)
				{
					rtk = value;
				}
				if (value == "-")
					rtk = null;
			}
		}
		
		/// <summary>
		/// Calls LicenseHelper2.G with the stored key at most once per instance. The flag is set
		/// only after G returns, so if G throws, the next wrapper call tries again.
		/// </summary>
		private void RTKCheck() {
			if (!rtk_pass) {
				CloudStorage2.LicenseHelper2.G(79, typeof(IBMStorage), rtk);
				rtk_pass = true;
			}
		}
		
		/// <summary>
		/// lob is nulled after disposal, so a second call skips it. obj is disposed but not nulled,
		/// so a second call disposes the engine again.
		/// </summary>
		void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null)
				obj.Dispose();
		}
		
		#region Events
		
		public delegate void OnBucketListHandler(object sender, IBMStorageBucketListEventArgs e);
		
		[Description("Fires once for each bucket returned when listing buckets.")]
		public event OnBucketListHandler OnBucketList;
		
		/// <summary>
		/// All Fire methods share one pattern. Nothing is allocated when no handler is attached,
		/// and the args get the engine's charset. If InvokeThrough is set and differs from the
		/// current context, the handler runs through InvokeEvent; otherwise it runs on the engine's
		/// thread. A handler exception becomes a CryptoException with code -1, is raised through
		/// ReportEventError and is stored with SetError.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
			if (OnBucketList != null) {
				IBMStorageBucketListEventArgs e = new IBMStorageBucketListEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._BucketName = bucketName;
				e._CreationDate = creationDate;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				try {
					// When the caller is already in the target context, the handler is called
					// directly, so the thread does not wait on a post that only that thread could
					// run.
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnBucketList, e);
					}
					else OnBucketList(this, e);
				} catch (Exception ex) {
					// The handler's message is prefixed with the event name, and this text is what
					// OnError and the engine's SetError receive.
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the BucketList event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnEndTransferHandler(object sender, IBMStorageEndTransferEventArgs e);
		
		[Description("This event fires when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			if (OnEndTransfer != null) {
				IBMStorageEndTransferEventArgs e = new IBMStorageEndTransferEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Direction = direction;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnEndTransfer, e);
					}
					else OnEndTransfer(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnErrorHandler(object sender, IBMStorageErrorEventArgs e);
		
		[Description("Fired when information is available about errors during data delivery.")]
		public event OnErrorHandler OnError;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				IBMStorageErrorEventArgs e = new IBMStorageErrorEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnError, e);
					}
					else OnError(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnFragmentCompleteHandler(object sender, IBMStorageFragmentCompleteEventArgs e);
		
		[Description("Fires after each part in an automatic multipart upload is complete.")]
		public event OnFragmentCompleteHandler OnFragmentComplete;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
			if (OnFragmentComplete != null) {
				IBMStorageFragmentCompleteEventArgs e = new IBMStorageFragmentCompleteEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._FragmentNumber = fragmentNumber;
				e._FragmentCount = fragmentCount;
				e._Interrupt = interrupt[0];
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnFragmentComplete, e);
					}
					else OnFragmentComplete(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
				// This follows the try/catch, so a value the handler set before throwing still
				// reaches the engine.
				interrupt[0] = e._Interrupt;
			}
		}
		public delegate void OnHeaderHandler(object sender, IBMStorageHeaderEventArgs e);
		
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (OnHeader != null) {
				IBMStorageHeaderEventArgs e = new IBMStorageHeaderEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Field = field;
				e._Value = value;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnHeader, e);
					}
					else OnHeader(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnLogHandler(object sender, IBMStorageLogEventArgs e);
		
		[Description("Fired once for each log message.")]
		public event OnLogHandler OnLog;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog != null) {
				IBMStorageLogEventArgs e = new IBMStorageLogEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._LogLevel = logLevel;
				e._Message = message;
				e._LogType = logType;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnLog, e);
					}
					else OnLog(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnMetadataListHandler(object sender, IBMStorageMetadataListEventArgs e);
		
		[Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
		public event OnMetadataListHandler OnMetadataList;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMetadataList(string name, string value) {
			if (OnMetadataList != null) {
				IBMStorageMetadataListEventArgs e = new IBMStorageMetadataListEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Name = name;
				e._Value = value;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnMetadataList, e);
					}
					else OnMetadataList(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnObjectListHandler(object sender, IBMStorageObjectListEventArgs e);
		
		[Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
		public event OnObjectListHandler OnObjectList;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
			if (OnObjectList != null) {
				IBMStorageObjectListEventArgs e = new IBMStorageObjectListEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._BucketName = bucketName;
				e._ObjectName = objectName;
				e._LastModified = lastModified;
				e._Size = size;
				e._ETag = ETag;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				e._UploadId = uploadId;
				e._VersionId = versionId;
				e._LatestVersion = latestVersion;
				e._Deleted = deleted;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnObjectList, e);
					}
					else OnObjectList(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the ObjectList event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnPartListHandler(object sender, IBMStoragePartListEventArgs e);
		
		[Description("Fires once for every part returned when listing a multipart upload's parts.")]
		public event OnPartListHandler OnPartList;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
			if (OnPartList != null) {
				IBMStoragePartListEventArgs e = new IBMStoragePartListEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._PartNumber = partNumber;
				e._ObjectName = objectName;
				e._LastModified = lastModified;
				e._Size = size;
				e._ETag = ETag;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnPartList, e);
					}
					else OnPartList(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnPrefixListHandler(object sender, IBMStoragePrefixListEventArgs e);
		
		[Description("Fires once for each common prefix returned when listing objects.")]
		public event OnPrefixListHandler OnPrefixList;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePrefixList(string bucketName, string prefix) {
			if (OnPrefixList != null) {
				IBMStoragePrefixListEventArgs e = new IBMStoragePrefixListEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._BucketName = bucketName;
				e._Prefix = prefix;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnPrefixList, e);
					}
					else OnPrefixList(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnProgressHandler(object sender, IBMStorageProgressEventArgs e);
		
		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event OnProgressHandler OnProgress;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			if (OnProgress != null) {
				IBMStorageProgressEventArgs e = new IBMStorageProgressEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._TotalBytes = totalBytes;
				e._PercentDone = percentDone;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnProgress, e);
					}
					else OnProgress(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnSSLServerAuthenticationHandler(object sender, IBMStorageSSLServerAuthenticationEventArgs e);
		
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				IBMStorageSSLServerAuthenticationEventArgs e = new IBMStorageSSLServerAuthenticationEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				// The engine's current decision is the starting value, so a handler that leaves
				// Accept alone keeps it.
				e._Accept = accept[0];
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnSSLServerAuthentication, e);
					}
					else OnSSLServerAuthentication(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
				// Written back after the catch, so the engine reads the handler's final choice.
				// With no handler attached, the array is not touched at all.
				accept[0] = e._Accept;
			}
		}
		public delegate void OnSSLStatusHandler(object sender, IBMStorageSSLStatusEventArgs e);
		
		[Description("Fired when secure connection progress messages are available.")]
		public event OnSSLStatusHandler OnSSLStatus;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				IBMStorageSSLStatusEventArgs e = new IBMStorageSSLStatusEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Message = message;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnSSLStatus, e);
					}
					else OnSSLStatus(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnStartTransferHandler(object sender, IBMStorageStartTransferEventArgs e);
		
		[Description("This event fires when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (OnStartTransfer != null) {
				IBMStorageStartTransferEventArgs e = new IBMStorageStartTransferEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Direction = direction;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnStartTransfer, e);
					}
					else OnStartTransfer(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		public delegate void OnTransferHandler(object sender, IBMStorageTransferEventArgs e);
		
		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer != null) {
				IBMStorageTransferEventArgs e = new IBMStorageTransferEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;
				try {
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnTransfer, e);
					}
					else OnTransfer(this, e);
				} catch (Exception ex) {
					CloudStorage2.CryptoException _ce = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
					ReportEventError(_ce);
					obj.SetError(_ce);
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Unlike the Fire methods, this calls OnError directly on the current thread, ignoring
		/// InvokeThrough. It leaves Charset null and has no try around the call.
		/// </summary>
		void ReportEventError(CloudStorage2.CryptoException ce) {
			if (OnError != null) {
				IBMStorageErrorEventArgs e = new IBMStorageErrorEventArgs();
				e._ErrorCode = ce.Code();
				e._Description = ce.MessageText();
				OnError(this, e);
			}
		}
		
		/// <summary>
		/// Null by default, in which case every handler runs on the thread that called the Fire
		/// method.
		/// </summary>
		SynchronizationContext invoker;
		
		/// <summary>
		/// The Fire methods compare this value with SynchronizationContext.Current on each event,
		/// so changing it takes effect from the next event.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public SynchronizationContext InvokeThrough {
			get {
				return invoker;
			}
			set {
				invoker = value;
			}
		}
		
		/// <summary>
		/// Posts the handler to invoker, then holds syncObj and waits on it in a loop until the
		/// posted delegate sets finished. The engine therefore continues only after the handler has
		/// completed on the target context.
		/// </summary>
		void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock (syncObj) {
				bool finished = false;
				System.Exception handlerError = null;
				// The handler receives this component as sender, matching the direct call in the
				// Fire methods. DynamicInvoke wraps any exception the handler throws in a
				// TargetInvocationException. It is unwrapped and thrown again
				// here, so the catch blocks in the Fire methods see it.
				invoker.Post(delegate(object o) {
					try {
						onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
					} catch (System.Exception ex) { handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally {
						// Set in finally, so the wait loop ends even when the handler throws.
						finished = true;
					}
				}, null);
				while (!finished)
					CloudStorage2.ThreadWaiter.WaitOn(syncObj, 10);
				// The Fire method's catch turns this into a CryptoException. Rethrowing the stored
				// object with throw resets its stack trace to this line.
				if (handlerError != null) throw handlerError;
			}
		}
		
		/// <summary>
		/// The single engine that every property and method forwards to. It is assigned only in the
		/// constructor.
		/// </summary>
		private CloudStorage2.StorageEngine obj;
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			// The setter hands the value to the engine, and the getter reads it back through the
			// CryptoBase view of the same engine.
			set {
				obj.SetSyncRoot(value);
			}
			get {
				return ((CloudStorage2.CryptoBase)obj).GetSyncRoot();
			}
		}
		
		/// <summary>
		/// As with the other properties, reads and writes go straight to the engine with no local
		/// copy. An engine CryptoException is rethrown as CloudStorageException tagged with the
		/// component name.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The access key to use for authentication.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		public string AccessKey {
			get {
				try {
					return obj.AccessKeySetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetAccessKeySetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// The engine's int is cast without a range check, so an int outside 0 to 6 comes back as
		/// an unnamed enum value.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The canned access policy to apply to a bucket or object.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(IBMStorageAccessPolicies.ptPrivate)]
		public IBMStorageAccessPolicies AccessPolicy {
			get {
				try {
					return (IBMStorageAccessPolicies)obj.AccessPolicySetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetAccessPolicySetting((int)value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Stored only in the engine. Setting it has no effect until a method makes a request.
		/// </summary>
		[Category("IBMStorage")]
		[Description("Selects a bucket.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		public string Bucket {
			get {
				try {
					return obj.BucketSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetBucketSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Each read builds a new S3BucketList over the engine's listed buckets. Buckets, Objects,
		/// Parts and ParsedHeaders pass true, while Metadata and QueryParams pass false.
		/// </summary>
		[Category("IBMStorage")]
		[Description("A collection of buckets.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public S3BucketList Buckets {
			get {
				try {
					return new S3BucketList(obj.ListedBuckets(), true);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// ResetHeaders clears this together with ContentType, OtherHeaders and Range.
		/// </summary>
		[Category("IBMStorage")]
		[Description("Content disposition to send for an object.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string ContentDisposition {
			get {
				try {
					return obj.ContentDispositionSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetContentDispositionSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Also cleared by ResetHeaders.
		/// </summary>
		[Category("IBMStorage")]
		[Description("Content type to send for an object.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string ContentType {
			get {
				try {
					return obj.ContentTypeSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetContentTypeSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		[Category("IBMStorage")]
		[Description("The encryption algorithm.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(IBMStorageEncryptionAlgorithms.eaAES)]
		public IBMStorageEncryptionAlgorithms EncryptionAlgorithm {
			get {
				try {
					return (IBMStorageEncryptionAlgorithms)((CloudStorage2.IEngineOptions)obj).GetSyncRoot();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.n((int)value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		[Category("IBMStorage")]
		[Description("The encryption password.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string EncryptionPassword {
			get {
				try {
					return ((CloudStorage2.IEngineOptions)obj).ChildNodes();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					((CloudStorage2.IEngineOptions)obj).SetThreadUICulture(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Each read wraps the engine's FirewallSettings2 in a new Firewall, or returns null when
		/// the engine has none. A set unwraps the value, and null passes through as null.
		/// </summary>
		[Category("IBMStorage")]
		[Description("A set of properties related to firewall access.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Firewall Firewall {
			get {
				try {
					CloudStorage2.FirewallSettings2 retVal = obj.GetFirewallSettings();
					return (retVal == null) ? null : new Firewall(retVal);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetFirewallSettings((value == null) ? null : ((Firewall)value).Unwrap());
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		/// <summary>
		/// Follows the designer's ShouldSerialize convention: the designer writes Firewall into
		/// generated code only when this returns true.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			return this.Firewall != null;
		}
		
		/// <summary>
		/// The enum is cast to int on set and back on get, with no check of the range.
		/// </summary>
		[Category("IBMStorage")]
		[Description("Determines what happens when the server issues a redirect.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(IBMStorageFollowRedirects.frNever)]
		public IBMStorageFollowRedirects FollowRedirects {
			get {
				try {
					return (IBMStorageFollowRedirects)obj.GetFollowRedirects();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetFollowRedirects((int)value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Read-only, and asks the engine on every read. The designer hides it from serialization,
		/// so it is never written into generated code.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The current status of the component.")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(true)]
		public bool Idle {
			get {
				try {
					return obj.IsIdle();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		[Category("IBMStorage")]
		[Description("The location of the local file.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		public string LocalFile {
			get {
				try {
					return ((CloudStorage2.IEngineOptions)obj).GetTimeoutSeconds();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					((CloudStorage2.IEngineOptions)obj).SetPartMarker(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// The getter reads GetLocalHostName, while the setter writes SetLocalHost.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string LocalHost {
			get {
				try {
					return obj.GetLocalHostName();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetLocalHost(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Each read wraps the engine's current metadata items in a new S3MetadataList.
		/// </summary>
		[Category("IBMStorage")]
		[Description("A collection of metadata items.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public S3MetadataList Metadata {
			get {
				try {
					return new S3MetadataList(obj.MetadataItems(), false);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		
		/// <summary>
		/// The getter returns the array the engine gives. The setter stores a Clone, so later edits
		/// to the caller's array do not reach the engine. Null passes through as null.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] ObjectDataB {
			get {
				try {
					return obj.ObjectDataBytes();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetObjectDataBytes((value == null) ? (byte[])null : (byte[])value.Clone());
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// A text view of the same engine bytes as ObjectDataB, decoded and encoded with the
		/// engine's current charset on every access. Writing one changes what the other reads.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string ObjectData {
			get {
				try {
					return CloudStorage2.TextDecoder.DecodeText(obj.ObjectDataBytes(), ((CloudStorage2.CryptoBase)obj).GetCharsetName());
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetObjectDataBytes(CloudStorage2.TextDecoder.EncodeText(value, ((CloudStorage2.CryptoBase)obj).GetCharsetName()));
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Passes the array, offset and length to ByteArrayHelper.CopyBytes and stores its result.
		/// Unlike the other public methods, this one does not call RTKCheck.
		/// </summary>
		public void SetObjectData (byte[] value, int offset, int length)
		{
			try {
				obj.SetObjectDataBytes(CloudStorage2.ByteArrayHelper.CopyBytes(value, offset, length));
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Stored in the engine for listings, and not cleared by ResetHeaders.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The delimiter string to use when listing objects.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string ObjectDelimiter {
			get {
				try {
					return obj.DelimiterSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetDelimiterSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Stored only in the engine. A caller paging through a listing sets it before each further
		/// list request.
		/// </summary>
		[Category("IBMStorage")]
		[Description("A marker indicating what page of objects to return next.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string ObjectMarker {
			get {
				try {
					return obj.ObjectMarkerSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetObjectMarkerSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Stored in the engine, and not cleared by ResetHeaders.
		/// </summary>
		[Category("IBMStorage")]
		[Description("A prefix used to restrict the results returned when listing objects.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string ObjectPrefix {
			get {
				try {
					return obj.ObjectPrefixSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetObjectPrefixSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Each read builds a new S3ObjectList over the engine's listed objects.
		/// </summary>
		[Category("IBMStorage")]
		[Description("A collection of objects.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public S3ObjectList Objects {
			get {
				try {
					return new S3ObjectList(obj.ListedObjects(), true);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Reset to empty by ResetHeaders.
		/// </summary>
		[Category("IBMStorage")]
		[Description("Other headers as determined by the user (optional).")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string OtherHeaders {
			get {
				try {
					return obj.OtherHeadersSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetOtherHeadersSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// The getter reads OverwriteSetting. The DefaultValue false matches the value the
		/// constructor writes.
		/// </summary>
		[Category("IBMStorage")]
		[Description("Determines if local files are overwritten.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public bool Overwrite {
			get {
				try {
					return obj.OverwriteSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.X(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Each read builds a new HeaderList over the engine's response headers, so it reflects the
		/// latest request.
		/// </summary>
		[Category("IBMStorage")]
		[Description("This property includes a collection of headers returned from the last request.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public HeaderList ParsedHeaders {
			get {
				try {
					return new HeaderList(obj.GetResponseHeaders(), true);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Read and written through the engine's PartMarkerSetting pair.
		/// </summary>
		[Category("IBMStorage")]
		[Description("A marker indicating what page of parts to return next.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string PartMarker {
			get {
				try {
					return obj.PartMarkerSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetPartMarkerSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Each read builds a new S3PartList over the engine's listed parts.
		/// </summary>
		[Category("IBMStorage")]
		[Description("A collection of multipart upload parts.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public S3PartList Parts {
			get {
				try {
					return new S3PartList(obj.ListedParts(), true);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Same wrap-on-read and unwrap-on-write handling as Firewall, with null passing through.
		/// </summary>
		[Category("IBMStorage")]
		[Description("A set of properties related to proxy access.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Proxy Proxy {
			get {
				try {
					CloudStorage2.AuthCredentials retVal = obj.GetProxySettings();
					return (retVal == null) ? null : new Proxy(retVal);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetProxySettings((value == null) ? null : ((Proxy)value).Unwrap());
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		/// <summary>
		/// Proxy is written into designer code only when the engine reports settings.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return this.Proxy != null;
		}
		
		/// <summary>
		/// Read-only. Its Content serialization lets the designer write the collection's items
		/// rather than replace the collection.
		/// </summary>
		[Category("IBMStorage")]
		[Description("Additional query parameters to be included in the request.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public QueryParamList QueryParams {
			get {
				try {
					return new QueryParamList(obj.QueryParamItems(), false);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Reset to empty by ResetHeaders.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The range of bytes to request.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string Range {
			get {
				try {
					return obj.RangeSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetRangeSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// The DefaultValue "us" must match the constructor's SetRegionSetting value. If they drift
		/// apart, the designer omits or writes the wrong value.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The region the component will make requests against.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("us")]
		public string Region {
			get {
				try {
					return obj.RegionSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetRegionSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Held in the engine and serialized like AccessKey, since both are Visible.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The secret key to use for authentication.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		public string SecretKey {
			get {
				try {
					return obj.SecretKeySetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetSecretKeySetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// The engine stores it through SetLocalCertificate and returns it through
		/// GetLocalCertificate, and null clears it.
		/// </summary>
		[Category("IBMStorage")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					CloudStorage2.Certificate4 retVal = obj.GetLocalCertificate();
					return (retVal == null) ? null : new Certificate(retVal);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetLocalCertificate((value == null) ? null : ((Certificate)value).Unwrap());
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		/// <summary>
		/// Written into designer code only when a certificate is set.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return SSLAcceptServerCert != null;
		}
		
		/// <summary>
		/// Uses the engine's client certificate pair, with the same null handling as
		/// SSLAcceptServerCert.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		public Certificate SSLCert {
			get {
				try {
					CloudStorage2.Certificate4 retVal = obj.GetClientCertificate();
					return (retVal == null) ? null : new Certificate(retVal);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetClientCertificate((value == null) ? null : ((Certificate)value).Unwrap());
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		/// <summary>
		/// Written into designer code only when a certificate is set.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return SSLCert != null;
		}
		
		[Category("IBMStorage")]
		[Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(IBMStorageSSLProviders.sslpAutomatic)]
		public IBMStorageSSLProviders SSLProvider {
			get {
				try {
					return (IBMStorageSSLProviders)obj.GetSslProviderKind();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetSslProviderKind((int)value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Read-only, and wrapped from the engine's remote certificate on each read. It is null
		/// when the engine has none.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The server certificate for the last established connection.")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLServerCert {
			get {
				try {
					CloudStorage2.Certificate4 retVal = obj.GetRemoteCertificate();
					return (retVal == null) ? null : new Certificate(retVal);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		/// <summary>
		/// Always false, so the last connection's certificate is never written into generated code.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}
		
		
		[Category("IBMStorage")]
		[Description("The byte offset from which to resume the upload or download.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(0L)]
		public long StartByte {
			get {
				try {
					return ((CloudStorage2.IEngineOptions)obj).GetThreadCulture();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					((CloudStorage2.IEngineOptions)obj).u(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		
		/// <summary>
		/// The DefaultValue 60 matches the constructor's SetTimeoutSeconds(60). The getter reads it
		/// through the ExpectSession view of the engine.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The timeout for the component.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(60)]
		public int Timeout {
			get {
				try {
					return ((CloudStorage2.ExpectSession)obj).GetTimeoutSeconds();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetTimeoutSeconds(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// The constructor does not set this, so the DefaultValue true relies on the engine's own
		/// starting value.
		/// </summary>
		[Category("IBMStorage")]
		[Description("Determines which style request to use.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(true)]
		public bool UseVirtualHosting {
			get {
				try {
					return obj.UseVirtualHostingSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetUseVirtualHostingSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Stored only in the engine, and left alone by ResetHeaders.
		/// </summary>
		[Category("IBMStorage")]
		[Description("The object version to make requests against.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string VersionId {
			get {
				try {
					return obj.VersionIdSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetVersionIdSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		/// <summary>
		/// Read and written through the engine's VersionMarkerSetting pair.
		/// </summary>
		[Category("IBMStorage")]
		[Description("A marker indicating what page of object versions to return next.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string VersionMarker {
			get {
				try {
					return obj.VersionMarkerSetting();
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
			set {
				try {
					obj.SetVersionMarkerSetting(value);
				}catch(CloudStorage2.CryptoException ex){
					throw new CloudStorageException(ex, "IBMStorage");
				}
			}
		}
		
		
		
		//IBMStorage method wrappers
		
		public void AbortMultipartUpload (string objectName, string uploadId)
		{
			// The method wrappers call RTKCheck before touching the engine, so the first call on
			// an instance performs the license check and later calls skip it.
			RTKCheck();
			try {
				obj.DeleteMultipartUpload(objectName, uploadId);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards the name and value unchanged to the engine's AddMetadata.
		/// </summary>
		public void AddMetadata (string name, string value)
		{
			RTKCheck();
			try {
				obj.AddMetadata(name, value);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards the name and value unchanged to the engine's AddQueryParam.
		/// </summary>
		public void AddQueryParam (string name, string value)
		{
			RTKCheck();
			try {
				obj.AddQueryParam(name, value);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Takes no bucket argument and returns the engine's answer directly.
		/// </summary>
		public bool BucketExists ()
		{
			RTKCheck();
			try {
				return obj.BucketExists();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Returns the engine's VersioningEnabled result.
		/// </summary>
		public bool CheckVersioningEnabled ()
		{
			RTKCheck();
			try {
				return obj.VersioningEnabled();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards objectName and uploadId to the engine unchanged.
		/// </summary>
		public void CompleteMultipartUpload (string objectName, string uploadId)
		{
			RTKCheck();
			try {
				obj.CompleteMultipartUpload(objectName, uploadId);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Fixed keys are answered locally before RTKCheck, so they work without the license check
		/// having passed. Everything else goes to the engine's ApplyConfigProperty.
		/// </summary>
		public string Config (String configurationString)
		{
			// These four tests compare exactly and are case-sensitive. For example, "nodeid" does
			// not match and is passed on to the engine.
			if (configurationString == "NodeID")  return CloudStorage2.SystemInfo2.NodeId();
			if (configurationString == "BuildInfo")  return "24.0.9046";
			if (configurationString == "MajorVersion") return (24).ToString();
			if (configurationString == "LicenseInfo")  return CloudStorage2.LicenseHelper2.X(79, typeof(IBMStorage), rtk, "");
			// The text after the prefix goes to LicenseHelper2.R, and an empty string is returned
			// without touching the engine. For example, "SetEditionAndPlat=abc" passes "abc".
			if (configurationString.StartsWith("SetEditionAndPlat=", StringComparison.InvariantCulture)) {
				CloudStorage2.LicenseHelper2.R(configurationString.Substring("SetEditionAndPlat=".Length));
				return "";
			}
			// A trimmed, case-insensitive match on UseFIPSCompliantAPI with an '=' after position
			// 0 first calls LicenseHelper2.G with the key. The setting then reaches the engine
			// like any other.
			if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
				CloudStorage2.LicenseHelper2.G(rtk);
			}
			// Runs only for strings not answered above, immediately before the engine sees them.
			RTKCheck();
			try {
				return obj.ApplyConfigProperty(configurationString);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// The source bucket is not a parameter here; only the destination bucket is passed
		/// explicitly.
		/// </summary>
		public void CopyObject (string srcObjectName, string destBucket, string destObjectName)
		{
			RTKCheck();
			try {
				obj.CopyObject(srcObjectName, destBucket, destObjectName);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// destPartNumber and destUploadId go to the engine unchanged.
		/// </summary>
		public void CopyPart (string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId)
		{
			RTKCheck();
			try {
				obj.CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Takes no arguments; everything the request needs comes from engine state.
		/// </summary>
		public void CreateBucket ()
		{
			RTKCheck();
			try {
				obj.CreateBucket();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Takes only a name; the data to send comes from engine state.
		/// </summary>
		public void CreateObject (string objectName)
		{
			RTKCheck();
			try {
				obj.CreateObject(objectName);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Takes no arguments, like CreateBucket.
		/// </summary>
		public void DeleteBucket ()
		{
			RTKCheck();
			try {
				obj.DeleteBucket();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards the object name to the engine's DeleteObject.
		/// </summary>
		public void DeleteObject (string objectName)
		{
			RTKCheck();
			try {
				obj.DeleteObject(objectName);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Calls the engine's SuspendVersioning.
		/// </summary>
		public void DisableVersioning ()
		{
			RTKCheck();
			try {
				obj.SuspendVersioning();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Calls Yield on the ExpectSession view of the engine.
		/// </summary>
		public void DoEvents ()
		{
			RTKCheck();
			try {
				((CloudStorage2.ExpectSession)obj).Yield();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards to the engine's EnableVersioning with no arguments.
		/// </summary>
		public void EnableVersioning ()
		{
			RTKCheck();
			try {
				obj.EnableVersioning();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Returns the engine's string as is.
		/// </summary>
		public string GetBucketLocation ()
		{
			RTKCheck();
			try {
				return obj.GetBucketLocation();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// expires goes unchanged to GetPresignedUrl, and the signed URL string comes back.
		/// </summary>
		public string GetLink (string objectName, int expires)
		{
			RTKCheck();
			try {
				return obj.GetPresignedUrl(objectName, expires);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards the object name to the engine's GetObject.
		/// </summary>
		public void GetObject (string objectName)
		{
			RTKCheck();
			try {
				obj.GetObject(objectName);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards the object name to the engine's GetObjectInfo.
		/// </summary>
		public void GetObjectInfo (string objectName)
		{
			RTKCheck();
			try {
				obj.GetObjectInfo(objectName);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Also passes through RTKCheck before InterruptSession runs.
		/// </summary>
		public void Interrupt ()
		{
			RTKCheck();
			try {
				obj.InterruptSession();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards to the engine's ListBuckets with no arguments.
		/// </summary>
		public void ListBuckets ()
		{
			RTKCheck();
			try {
				obj.ListBuckets();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards to the engine's ListMultipartUploads with no arguments.
		/// </summary>
		public void ListMultipartUploads ()
		{
			RTKCheck();
			try {
				obj.ListMultipartUploads();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards to the engine's ListObjects with no arguments.
		/// </summary>
		public void ListObjects ()
		{
			RTKCheck();
			try {
				obj.ListObjects();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards objectName and uploadId to the engine's ListParts.
		/// </summary>
		public void ListParts (string objectName, string uploadId)
		{
			RTKCheck();
			try {
				obj.ListParts(objectName, uploadId);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Forwards to the engine's ListVersions with no arguments.
		/// </summary>
		public void ListVersions ()
		{
			RTKCheck();
			try {
				obj.ListVersions();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Calls ResetConnectionState on the engine.
		/// </summary>
		public void Reset ()
		{
			RTKCheck();
			try {
				obj.ResetConnectionState();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Clears exactly four settings in this order: OtherHeaders, ContentType,
		/// ContentDisposition and Range. Metadata, QueryParams and VersionId are left alone. If one
		/// call fails, the earlier ones stay cleared.
		/// </summary>
		public void ResetHeaders ()
		{
			RTKCheck();
			try {
				obj.SetOtherHeadersSetting("");
				obj.SetContentTypeSetting("");
				obj.SetContentDispositionSetting("");
				obj.SetRangeSetting("");
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// The method, name and body go to the engine unchanged.
		/// </summary>
		public void SendCustomRequest (string httpMethod, string objectName, string requestBody)
		{
			RTKCheck();
			try {
				obj.SendCustomRequest(httpMethod, objectName, requestBody);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// The cast throws InvalidCastException for any non-null Stream that is not a
		/// StreamAdapter. That is not a CryptoException, so it escapes unwrapped.
		/// </summary>
		public void SetDownloadStream (System.IO.Stream downloadStream)
		{
			RTKCheck();
			try {
				obj.E((CloudStorage2.StreamAdapter)downloadStream);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Same cast as SetDownloadStream, with the same InvalidCastException for other Stream
		/// types.
		/// </summary>
		public void SetUploadStream (System.IO.Stream uploadStream)
		{
			RTKCheck();
			try {
				obj.K((CloudStorage2.StreamAdapter)uploadStream);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Returns the engine's upload id string, which the multipart methods take as their
		/// uploadId parameter.
		/// </summary>
		public string StartMultipartUpload (string objectName)
		{
			RTKCheck();
			try {
				return obj.StartMultipartUpload(objectName);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Takes no arguments; the engine supplies what the request needs.
		/// </summary>
		public void UpdateBucketACL ()
		{
			RTKCheck();
			try {
				obj.SetBucketAcl();
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// Only the object name is passed to the engine.
		/// </summary>
		public void UpdateObjectACL (string objectName)
		{
			RTKCheck();
			try {
				obj.SetObjectAcl(objectName);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		/// <summary>
		/// partNumber and uploadId go to the engine unchanged.
		/// </summary>
		public void UploadPart (string objectName, int partNumber, string uploadId)
		{
			RTKCheck();
			try {
				obj.UploadPart(objectName, partNumber, uploadId);
			} catch (CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "IBMStorage");
			}
		}
		
		#endregion
	}
}
