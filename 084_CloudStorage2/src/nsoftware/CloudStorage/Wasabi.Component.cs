/*
 * Wraps a cloud object storage client as a designer-friendly Component. Every property and method
 * forwards to one SevenProvider instance held in obj. CryptoExceptions from it are rethrown as
 * CloudStorageException tagged with the component name. The constructor builds that provider with
 * defaults, then runs one of three license paths. The methods in the Methods region call RTKCheck
 * before forwarding. The public Fire methods, hidden from editor browsing, raise the events: they
 * fill an args object stamped with the engine charset, then call handlers directly or marshal them
 * onto the InvokeThrough SynchronizationContext while the calling thread waits. Handler exceptions
 * are reported through OnError and stored on the provider instead of propagating.
 */
using CloudStorage2;
using System;
using System.ComponentModel;
using System.IO;
using NlE = CloudStorage2.ProviderContainer;
using NlF = CloudStorage2.ProviderItem;
using Nlt = CloudStorage2.ProviderResult;

namespace nsoftware.CloudStorage {
	[DefaultEvent("OnTransfer")]
	[LicenseProvider(typeof(WasabiExtraValues))]
	public partial class Wasabi : System.ComponentModel.Component, ICloudComponent, IFragmentEvents, IObjectEvents, ITransferEvents, ISslEventSink {
		/// <summary>
		/// Returns httpCtx when it is set, otherwise GetHttpContextBase. Any exception turns into
		/// null, so the constructor treats a failure as having no HTTP context.
		/// </summary>
		private static object GetHttpContext() {
	 		try { return httpCtx != null ? httpCtx : GetHttpContextBase(); } catch { return null; }
	 	}
	 	/// <summary>
	 	/// Always null, so GetHttpContext is non-null only when httpCtx holds a value.
	 	/// </summary>
	 	private static object GetHttpContextBase() {
	 		return null;
	 	}
  
	    /// <summary>
	    /// Static key for LicenseManager.LockContext and UnlockContext. While it holds the lock,
	    /// other code cannot replace the temporary runtime license context during validation.
	    /// </summary>
	    private readonly static object licenseManagerLock = new object();
	    
	    /// <summary>
	    /// Lock object shared with the provider through its constructor. InvokeEvent holds it while
	    /// waiting for marshaled handlers.
	    /// </summary>
	    private object syncObj;
		/// <summary>
		/// Holds the runtime license key from the constructor or the RuntimeLicense setter.
		/// rtk_pass records that RTKCheck has already succeeded for this instance.
		/// </summary>
		private string rtk;
		private bool rtk_pass;
		/// <summary>
		/// License returned by LicenseManager.Validate on the default path. It stays null on the
		/// other two paths and is disposed in MyDispose.
		/// </summary>
		private License lob;
		private static object httpCtx = null;

		/// <summary>
		/// All constructors funnel into the two-argument one. A null container leaves the component
		/// unsited, and a null key selects the LicenseManager paths.
		/// </summary>
		public Wasabi() : this(null, null) {}
		
		public Wasabi(string rtk) : this(null, rtk) {}
		
		public Wasabi(IContainer container) : this(container, null) {}
		
		public Wasabi(IContainer container, string rtk) {
			rtk_pass = false;
			// Joining the container makes the container dispose this component together with its
			// other components.
			if (container != null)
				container.Add(this);

			// Setup is wrapped so that a CryptoException while applying defaults does not fail
			// construction. The provider then keeps whatever defaults were applied before the
			// throw. If the provider constructor itself throws, obj stays null.
			try {
				syncObj = new object();
				obj = new SevenProvider(this, syncObj);
				((CryptoBase)obj).SetLabel("CloudStorage");
				((CryptoBase)obj).SetDescription("9046");
				// Empty keys and bucket here match the empty DefaultValue attributes on AccessKey,
				// Bucket and SecretKey, so the designer does not serialize untouched values.
				obj.SetAccessKeySetting("");
				obj.SetAccessPolicySetting(0);
				obj.SetBucketSetting("");
				obj.n(0);
				obj.SetFollowRedirects(0);
				((IEngineOptions)obj).SetPartMarker("");
				obj.X(false);
				// Matches the us-east-1 DefaultValue on Region.
				obj.SetRegionSetting("us-east-1");
				obj.SetSecretKeySetting("");
				obj.SetSslProviderKind(0);
				
				// Matches DefaultValue(60) on Timeout. Changing one without the other makes the
				// designer write the value into generated code.
				obj.SetTimeoutSeconds(60);
				
			} catch (CryptoException) {}

			// First of three license paths: an explicit key is stored and checked at once through
			// RTKCheck. Second, with an HTTP context at runtime, validation runs under a temporary
			// runtime context and any failure is swallowed. Third, otherwise,
			// LicenseManager.Validate runs normally, stores its License in lob, and throws a
			// LicenseException out of the constructor when no license can be granted.
			if (rtk != null) {
				this.rtk = rtk;

				RTKCheck();
			} else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// Locking the LicenseManager type keeps concurrent constructions from interleaving
				// the swap and restore of CurrentContext.
				lock (typeof(LicenseManager)) {
					LicenseContext savedCtx = LicenseManager.CurrentContext;
						
					try {
						// The sequence is: swap the context, lock it, validate, then in finally
						// unlock and restore. Unlocking must come first, because setting
						// CurrentContext while it is locked throws.
						LicenseManager.CurrentContext = new RuntimeLicenseContext();
						
						LicenseManager.LockContext(licenseManagerLock);
						
						// The returned License is discarded on this path, so lob stays null and
						// MyDispose has nothing to release.
						LicenseManager.Validate(typeof(Wasabi), this);
					}
					catch (Exception) {}
					finally {
						LicenseManager.UnlockContext(licenseManagerLock);
						
						LicenseManager.CurrentContext = savedCtx;
					}
				}
			} else
				lob = LicenseManager.Validate(typeof(Wasabi), this);
		}
		
        
        
        [Editor(typeof(AboutWasabiTypeEditor), typeof(System.Drawing.Design.UITypeEditor)),
 Description("Information about the component. Click to visit the product web page."),
 DefaultValue("Cloud Storage 2024 - www.componentvendor.example"),
 ParenthesizePropertyName(true)
]
	  	public string About {
	  		// The getter returns a fixed build string and the setter ignores input. The entry
	  		// exists so the grid can open the about editor.
	  		get { return "Cloud Storage 2024 [Build 9046]"; }
	  		set { }
	  	}
	  	
	  	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), DefaultValue(""), Category("Wasabi"), Browsable(false), Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			// A non-empty stored key is returned as is. Otherwise rtk is filled from
			// LicenseHelper2.C with 51 and this type, any exception is ignored, and a null result
			// reads as an empty string.
			get {
				if (rtk != null && rtk.Length > 0) return rtk;
				try { int flag = 0; rtk = LicenseHelper2.C(51, typeof(Wasabi), ref flag); }
				catch (Exception) {}
				return rtk ?? "";
			}
			// Null or empty values are ignored. The literal "-" is first stored and then cleared
			// to null, so the next get recomputes the key.
			set {
				if (value != null && value.Length > 0) {
					rtk = value;
				}
				if (value == "-")
					rtk = null;
			}
		}
		
		/// <summary>
		/// Runs LicenseHelper2.G with the stored key once per instance. rtk_pass is set only after
		/// G returns, so if G throws, the next method call tries again.
		/// </summary>
		private void RTKCheck() {
			if (!rtk_pass) {
				LicenseHelper2.G(51, typeof(Wasabi), rtk);
				rtk_pass = true;
			}
		}

		/// <summary>
		/// Disposes the license before the provider. lob is nulled so a repeated call skips it.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			
			if (obj != null)
                obj.Dispose();
		}
		
		/// <summary>
		/// The finally block makes base Component disposal run even if disposing the provider
		/// throws. That disposal removes the component from its container and raises Disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// One handler delegate per event, each taking the sender and its matching args type from
		/// the event parameter classes.
		/// </summary>
		public delegate void OnBucketListHandler(object sender, WasabiBucketListEventArgs e);
		public delegate void OnEndTransferHandler(object sender, WasabiEndTransferEventArgs e);
		public delegate void OnErrorHandler(object sender, WasabiErrorEventArgs e);
		public delegate void OnFragmentCompleteHandler(object sender, WasabiFragmentCompleteEventArgs e);
		public delegate void OnHeaderHandler(object sender, WasabiHeaderEventArgs e);
		public delegate void OnLogHandler(object sender, WasabiLogEventArgs e);
		public delegate void OnMetadataListHandler(object sender, WasabiMetadataListEventArgs e);
		public delegate void OnObjectListHandler(object sender, WasabiObjectListEventArgs e);
		public delegate void OnPartListHandler(object sender, WasabiPartListEventArgs e);
		public delegate void OnPrefixListHandler(object sender, WasabiPrefixListEventArgs e);
		public delegate void OnProgressHandler(object sender, WasabiProgressEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, WasabiSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, WasabiSSLStatusEventArgs e);
		public delegate void OnStartTransferHandler(object sender, WasabiStartTransferEventArgs e);
		public delegate void OnTransferHandler(object sender, WasabiTransferEventArgs e);
		
		#region Events
		
		[Description("Fires once for each bucket returned when listing buckets.")]
		public event OnBucketListHandler OnBucketList;
		
		/// <summary>
		/// Sets the pattern every Fire method follows. Nothing happens without subscribers.
		/// Otherwise the args are filled, including the provider's charset name, and the handler is
		/// called directly or through InvokeEvent. An exception from the handler is wrapped with
		/// code -1 and the event name, reported through OnError, and stored with SetError, so it
		/// never escapes to the provider.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
			if (OnBucketList != null) {
				WasabiBucketListEventArgs e = new WasabiBucketListEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._BucketName = bucketName;
					e._CreationDate = creationDate;
					e._OwnerId = ownerId;
					e._OwnerName = ownerName;
				try {
					// Compared by reference with SynchronizationContext.Current. On the context's
					// own thread the direct call is used, because posting and then blocking there
					// would wait on itself.
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnBucketList, e);
					} else OnBucketList(this, e);
				}
				catch (Exception ex) {
					// Code -1 and a message naming the event let an OnError handler tell handler
					// failures apart from service errors.
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the BucketList event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		[Description("This event fires when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			if (OnEndTransfer != null) {
				WasabiEndTransferEventArgs e = new WasabiEndTransferEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._Direction = direction;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnEndTransfer, e);
					} else OnEndTransfer(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		[Description("Fired when information is available about errors during data delivery.")]
		public event OnErrorHandler OnError;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			// Same dispatch as the other Fire methods, with one difference in error handling.
			if (OnError != null) {
				WasabiErrorEventArgs e = new WasabiErrorEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._ErrorCode = errorCode;
					e._Description = description;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnError, e);
					} else OnError(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					// A failing OnError handler is not passed to ReportEventError, which would
					// call OnError again. The exception is only stored on the provider.
					obj.SetError(ce);
				}
			}
		}
		
		[Description("Fires after each part in an automatic multipart upload is complete.")]
		public event OnFragmentCompleteHandler OnFragmentComplete;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
			if (OnFragmentComplete != null) {
				WasabiFragmentCompleteEventArgs e = new WasabiFragmentCompleteEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._FragmentNumber = fragmentNumber;
					e._FragmentCount = fragmentCount;
					// Only element 0 is read, so the caller must pass an array with at least one
					// element.
					e._Interrupt = interrupt[0];
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnFragmentComplete, e);
					} else OnFragmentComplete(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
				// Written back outside the try, so a value set before a handler exception still
				// reaches the caller. On the InvokeEvent path the same args object is changed in
				// place on the other thread before the wait ends.
				interrupt[0] = e._Interrupt;
			}
		}
		
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;
		
		/// <summary>
		/// Called once per received header field and value pair, with the same dispatch and error
		/// handling as FireBucketList.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (OnHeader != null) {
				WasabiHeaderEventArgs e = new WasabiHeaderEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._Field = field;
					e._Value = value;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnHeader, e);
					} else OnHeader(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		[Description("Fired once for each log message.")]
		public event OnLogHandler OnLog;
		
		/// <summary>
		/// logLevel, message and logType are copied into the args unchanged. Log handlers can run
		/// very often, so a slow handler delays the caller, especially when marshaled through
		/// InvokeEvent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog != null) {
				WasabiLogEventArgs e = new WasabiLogEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._LogLevel = logLevel;
					e._Message = message;
					e._LogType = logType;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnLog, e);
					} else OnLog(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		[Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
		public event OnMetadataListHandler OnMetadataList;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMetadataList(string name, string value) {
			if (OnMetadataList != null) {
				WasabiMetadataListEventArgs e = new WasabiMetadataListEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._Name = name;
					e._Value = value;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnMetadataList, e);
					} else OnMetadataList(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		[Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
		public event OnObjectListHandler OnObjectList;
		
		/// <summary>
		/// Called once per listed object, version or upload. The eleven parameters are copied into
		/// the args without conversion.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
			if (OnObjectList != null) {
				WasabiObjectListEventArgs e = new WasabiObjectListEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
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
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnObjectList, e);
					} else OnObjectList(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the ObjectList event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		[Description("Fires once for every part returned when listing a multipart upload's parts.")]
		public event OnPartListHandler OnPartList;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
			if (OnPartList != null) {
				WasabiPartListEventArgs e = new WasabiPartListEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._PartNumber = partNumber;
					e._ObjectName = objectName;
					e._LastModified = lastModified;
					e._Size = size;
					e._ETag = ETag;
					e._OwnerId = ownerId;
					e._OwnerName = ownerName;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnPartList, e);
					} else OnPartList(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		[Description("Fires once for each common prefix returned when listing objects.")]
		public event OnPrefixListHandler OnPrefixList;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePrefixList(string bucketName, string prefix) {
			if (OnPrefixList != null) {
				WasabiPrefixListEventArgs e = new WasabiPrefixListEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._BucketName = bucketName;
					e._Prefix = prefix;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnPrefixList, e);
					} else OnPrefixList(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event OnProgressHandler OnProgress;
		
		/// <summary>
		/// Progress values are passed through as received. This method does not compute percentDone
		/// from the byte counts.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			if (OnProgress != null) {
				WasabiProgressEventArgs e = new WasabiProgressEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._Direction = direction;
					e._BytesTransferred = bytesTransferred;
					e._TotalBytes = totalBytes;
					e._PercentDone = percentDone;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnProgress, e);
					} else OnProgress(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		
		/// <summary>
		/// accept works like interrupt in FireFragmentComplete: accept[0] seeds Accept, and the
		/// handler's decision is copied back after the call.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				WasabiSSLServerAuthenticationEventArgs e = new WasabiSSLServerAuthenticationEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					// The encoded certificate array is handed to the handler without copying, so a
					// handler that changes it changes the caller's array.
					e._CertEncodedB = certEncoded;
					e._CertSubject = certSubject;
					e._CertIssuer = certIssuer;
					e._Status = status;
					e._Accept = accept[0];
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnSSLServerAuthentication, e);
					} else OnSSLServerAuthentication(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
				// Copied back even when the handler threw, so the caller sees whatever Accept held
				// at that point.
				accept[0] = e._Accept;
			}
		}
		
		[Description("Fired when secure connection progress messages are available.")]
		public event OnSSLStatusHandler OnSSLStatus;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				WasabiSSLStatusEventArgs e = new WasabiSSLStatusEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._Message = message;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnSSLStatus, e);
					} else OnSSLStatus(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		[Description("This event fires when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (OnStartTransfer != null) {
				WasabiStartTransferEventArgs e = new WasabiStartTransferEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._Direction = direction;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnStartTransfer, e);
					} else OnStartTransfer(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;
		
		/// <summary>
		/// Fired during a transfer with the current chunk of data as well as the counters.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer != null) {
				WasabiTransferEventArgs e = new WasabiTransferEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
					e._Direction = direction;
					e._BytesTransferred = bytesTransferred;
					e._PercentDone = percentDone;
					// The data array is passed by reference without copying.
					e._TextB = text;
				try {
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnTransfer, e);
					} else OnTransfer(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}
		
		/// <summary>
		/// Calls OnError directly on the current thread. It bypasses InvokeThrough and leaves
		/// Charset unset, so this path differs from FireError. An exception from the OnError
		/// handler here propagates out of the calling Fire method's catch block.
		/// </summary>
		private void ReportEventError(CryptoException ce) {
			if (OnError != null) {
				WasabiErrorEventArgs e = new WasabiErrorEventArgs();
					e._ErrorCode = ce.Code();
					e._Description = ce.MessageText();
				// Raised synchronously while the failed handler's Fire call is still on the stack.
				OnError(this, e);
			}
		}
		
		/// <summary>
		/// Posts the handler to the InvokeThrough context and blocks until it finishes, so event
		/// order and in/out values behave as with a direct call. The posted delegate records any
		/// handler exception and then sets finished. The wait loop rethrows that exception on the
		/// calling thread, where the Fire method's catch handles it.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			bool finished = false;
			System.Exception handlerError = null;
			
				// syncObj stays locked for the whole wait. ThreadWaiter.WaitOn is given the same lock
				// and a 10 ms interval, and the loop checks finished after each wait.
				lock (syncObj) {
				// Post is asynchronous. The only signal that the handler completed is the finished
				// flag set in the callback's finally block.
				invoker.Post(new System.Threading.SendOrPostCallback(delegate(object obj) {
					try {
						onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
					} catch (System.Exception ex) { handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally {
						// Set in finally, so the wait ends whether or not the handler threw.
						finished = true;
					}
				}), null);
				
				// If the target context never runs posted callbacks, finished stays false and this
				// loop does not end.
				while (!finished) {
					ThreadWaiter.WaitOn(syncObj, 10);
				}
				// The exception captured on the context's thread is rethrown here. DynamicInvoke's
				// TargetInvocationException has already been unwrapped to the handler's own
				// exception.
				if (handlerError != null) throw handlerError;
			}
		}
		#endregion
		
		
		#region Properties
		/// <summary>
		/// Optional marshaling target. When it is null, handlers run on whichever thread calls the
		/// Fire method.
		/// </summary>
		private System.Threading.SynchronizationContext invoker;
		/// <summary>
		/// The single provider instance behind every property and method. It is created in the
		/// constructor and disposed in MyDispose.
		/// </summary>
		private SevenProvider obj;
		[DefaultValue(null),
Browsable(true),
 Description("If set to a valid Control, all event calls are synchronized through it.")
]
		public System.Threading.SynchronizationContext InvokeThrough {
			get { return invoker; }
			set {
				// Read at each Fire call, so a change applies to the next event. Setting null
				// returns all events to direct calls.
				invoker = value; ;
			}
		}
		
		[Browsable(false), 
Description("Gets or sets an object that can be used to synchronize access to this component."),
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
]
		public object SyncRoot {
			// SyncRoot is neither stored nor cached here. Get and set both go straight to the
			// provider.
			get { return ((CryptoBase)obj).GetSyncRoot(); }
			set { obj.SetSyncRoot(value); }
		}	
		

		#region AccessKey
		// The access key ID for the user account.
 
 		
 		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
 Description("The access key to use for authentication."),
 Browsable(true), 
 DefaultValue(""), 
 Category("Wasabi")
]
		public string AccessKey {
			// Sets the pattern of the property wrappers: get and set forward to one provider call.
			// A CryptoException is rethrown as CloudStorageException with the component name, and
			// the provider holds all state.
			get {
				try {
					return ((GenericProviderBase<NlE, NlF, Nlt>)obj).AccessKeySetting();
				}
				catch(CryptoException cex) {
					// Only CryptoException is converted. Any other exception type from the
					// provider passes through unchanged.
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetAccessKeySetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region AccessPolicy
		// The canned access policy to apply to a bucket or object.
 		
 		[Description("The canned access policy to apply to a bucket or object."),
DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
 Browsable(true), 
 DefaultValue(WasabiAccessPolicies.ptPrivate),
Category("Wasabi")
]
		public WasabiAccessPolicies AccessPolicy {
			get {
				try {
					// The enum value is a plain cast of the provider's int, so an int with no
					// matching member comes back as an undefined enum value rather than failing.
					return (WasabiAccessPolicies)((GenericProviderBase<NlE, NlF, Nlt>)obj).AccessPolicySetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetAccessPolicySetting((int)value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region Bucket
		// Selects a bucket.
 
 		
 		[Browsable(true), 
 DefaultValue(""), 
Description("Selects a bucket."),
DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
 Category("Wasabi")
]
		public string Bucket {
			get {
				try {
					return obj.BucketSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetBucketSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region BucketCompliance
		// Represents a bucket's compliance settings.
 		
 		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
Browsable(true),
 Category("Wasabi"), 
 Description("Represents a bucket's compliance settings.")
]
		public WasabiBucketCompliance BucketCompliance {
			get {
				try {
					// Each read creates a new WasabiBucketCompliance around the provider's record,
					// or returns null when the provider has none.
					ProductRecord val = obj.GetBucketCompliance();
					return val == null ? null : new WasabiBucketCompliance(val);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					// Assigning null passes null through to the provider. Otherwise the wrapper's
					// unwrapped record is handed over.
					obj.AssignBucketCompliance(value == null ? null : value.Unwrap());
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeBucketCompliance() {
			return this.BucketCompliance != null;
		}
		#endregion	
		#region Buckets
		// A collection of buckets.
 
 		
 		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
Browsable(false), 
Category("Wasabi"),
 Description("A collection of buckets.")
]
		public S3BucketList Buckets {
			get {
				try {
					// Each read wraps the provider's listed buckets in a new S3BucketList. The
					// second argument is true here and for Parts and ParsedHeaders, and false for
					// Metadata, Objects and QueryParams.
					return new S3BucketList(obj.ListedBuckets(), true);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			
		}
		#endregion	
		#region ContentDisposition
		// Content disposition to send for an object.
 
 		
 		[DefaultValue(""), 
 Description("Content disposition to send for an object."),
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
 Browsable(false), 
Category("Wasabi")
]
		public string ContentDisposition {
			get {
				try {
					// ResetHeaders sets this back to empty together with ContentType, Range and
					// OtherHeaders.
					return obj.ContentDispositionSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetContentDispositionSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region ContentType
		// Content type to send for an object.
 		
 		[Category("Wasabi"), 
 DefaultValue(""), 
 Description("Content type to send for an object."),
Browsable(false),
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
]
		public string ContentType {
			get {
				try {
					return obj.ContentTypeSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetContentTypeSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region EncryptionAlgorithm
		// The encryption algorithm.
 
 		
 		[Browsable(true), 
 DefaultValue(WasabiEncryptionAlgorithms.eaAES),
Description("The encryption algorithm."), Category("Wasabi"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
]
		public WasabiEncryptionAlgorithms EncryptionAlgorithm {
			get {
				try {
					return (WasabiEncryptionAlgorithms)((IEngineOptions)obj).GetSyncRoot();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.n((int)value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region EncryptionPassword
		// The encryption password.
 
 		
 		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
 DefaultValue(""), 
Browsable(false),
 Description("The encryption password.")
, Category("Wasabi")]
		public string EncryptionPassword {
			get {
				try {
					return ((IEngineOptions)obj).ChildNodes();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					((IEngineOptions)obj).SetThreadUICulture(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region Firewall
		// A set of properties related to firewall access.
 
 		
 		[Description("A set of properties related to firewall access."), 
 Browsable(true), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
 Category("Wasabi")
]
		public Firewall Firewall {
			get {
				try {
					// Like BucketCompliance, each read builds a new Firewall wrapper, or returns
					// null when the provider has no settings.
					FirewallSettings2 val = obj.GetFirewallSettings();
					return val == null ? null : new Firewall(val);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetFirewallSettings(value == null ? null : value.Unwrap());
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			return this.Firewall != null;
		}
		#endregion	
		#region FollowRedirects
		// Determines what happens when the server issues a redirect.
 
 		
 		[Description("Determines what happens when the server issues a redirect."), 
 Browsable(true), 
 DefaultValue(WasabiFollowRedirects.frNever), 
DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
Category("Wasabi")
]
		public WasabiFollowRedirects FollowRedirects {
			get {
				try {
					// Same plain int-to-enum cast as AccessPolicy.
					return (WasabiFollowRedirects)obj.GetFollowRedirects();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetFollowRedirects((int)value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region Idle
		// The current status of the component.
 
 		
 		[Browsable(true), 
 Description("The current status of the component."), 
 ReadOnly(true),
 Category("Wasabi"), 
DefaultValue(true), 
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
]
		public bool Idle {
			get {
				try {
					// Read-only. The value reflects the provider's state at the moment of the read
					// and is never serialized.
					return obj.IsIdle();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region LocalFile
		// The location of the local file.
 
 		
 		[Description("The location of the local file."), 
 DefaultValue(""), 
 Browsable(true), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
Category("Wasabi")
]
		public string LocalFile {
			get {
				try {
					return ((IEngineOptions)obj).GetTimeoutSeconds();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					((IEngineOptions)obj).SetPartMarker(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region LocalHost
		// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
 		
 		[Category("Wasabi"), 
Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."), 
DefaultValue(""),
 Browsable(true),
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
]
		public string LocalHost {
			get {
				try {
					return obj.GetLocalHostName();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetLocalHost(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region Metadata
		// A collection of metadata items.
 
 		
 		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
 Category("Wasabi"), 
Browsable(false),
 Description("A collection of metadata items.")
]
		public S3MetadataList Metadata {
			get {
				try {
					return new S3MetadataList(obj.MetadataItems(), false);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			
		}
		#endregion	
		#region ObjectCompliance
		// Represents an object's compliance settings.
 		
 		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
Browsable(true),
 Category("Wasabi"), 
 Description("Represents an object's compliance settings.")
]
		public WasabiObjectCompliance ObjectCompliance {
			get {
				try {
					ContactRecord val = obj.GetObjectCompliance();
					return val == null ? null : new WasabiObjectCompliance(val);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.AssignObjectCompliance(value == null ? null : value.Unwrap());
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeObjectCompliance() {
			return this.ObjectCompliance != null;
		}
		#endregion	
		#region ObjectData
		// The data that was downloaded, or that should be uploaded.
 		
 		[Category("Wasabi"), 
 Browsable(false),
 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
Description("The data that was downloaded, or that should be uploaded.")
]
		public byte[] ObjectDataB {
			get {
				try {
					// Returns the provider's array as given, without copying it here.
					return obj.ObjectDataBytes();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					// The setter clones the input, so later changes to the caller's array do not
					// alter the stored data. Null is passed through as null.
					obj.SetObjectDataBytes(value == null ? null : (byte[])value.Clone());
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
 	 
 		
 		[DefaultValue(""), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
 Description("The data that was downloaded, or that should be uploaded."), 
 Category("Wasabi"), 
 Browsable(false)
]
		public string ObjectData {
			get {
				try {
					// A string view of the same bytes as ObjectDataB, decoded with the provider's
					// current charset. Changing the charset changes how the same data reads.
					return TextDecoder.DecodeText(obj.ObjectDataBytes(), ((CryptoBase)obj).GetCharsetName());
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					// Encoded with the same charset the getter decodes with, so a string set here
					// reads back the same as long as the charset is unchanged.
					obj.SetObjectDataBytes(TextDecoder.EncodeText(value, ((CryptoBase)obj).GetCharsetName()));
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
 	 
		/// <summary>
		/// Stores the array from ByteArrayHelper.CopyBytes for the given offset and length as the
		/// object data. It is not in the Methods region and skips RTKCheck, like the property
		/// setters.
		/// </summary>
		public void SetObjectData(byte[] value, int offset, int length) {
			try {
				obj.SetObjectDataBytes(ByteArrayHelper.CopyBytes(value, offset, length));
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		#endregion	
		#region ObjectDelimiter
		// The delimiter string to use when listing objects.
 
		[Category("Wasabi"), DefaultValue(""), Description("The delimiter string to use when listing objects."), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ObjectDelimiter {
			get {
				try {
					// Get and set go straight to the provider. As with the other listing settings,
					// this value is kept until it is changed.
					return obj.DelimiterSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetDelimiterSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region ObjectMarker
		// A marker indicating what page of objects to return next.
 
 		
 		[Browsable(false), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
 Category("Wasabi"), 
Description("A marker indicating what page of objects to return next."),
DefaultValue("")
]
		public string ObjectMarker {
			get {
				try {
					// Stored as a plain setting. Code outside this wrapper decides what it holds
					// between ListObjects calls.
					return obj.ObjectMarkerSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetObjectMarkerSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region ObjectPrefix
		// A prefix used to restrict the results returned when listing objects.
 
 		
 		[Category("Wasabi"), 
Description("A prefix used to restrict the results returned when listing objects."),
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
 Browsable(false), 
 DefaultValue("")
]
		public string ObjectPrefix {
			get {
				try {
					// The getter uses the SevenProvider member directly, while the setter goes
					// through the GenericProviderBase view.
					return obj.ObjectPrefixSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					((GenericProviderBase<NlE, NlF, Nlt>)obj).SetObjectPrefixSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region Objects
		// A collection of objects.
 
 		
 		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
 Description("A collection of objects."), 
 Category("Wasabi"),
 Browsable(false)
]
		public S3ObjectList Objects {
			get {
				try {
					// Each read builds a new S3ObjectList over the provider's listed objects.
					return new S3ObjectList(obj.ListedObjects(), false);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			
		}
		#endregion	
		#region OtherHeaders
		// Other headers as determined by the user (optional).
 
 		
 		[Category("Wasabi"),
Description("Other headers as determined by the user (optional)."), 
Browsable(false),
 DefaultValue(""),
 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
]
		public string OtherHeaders {
			get {
				try {
					// Also cleared to empty by ResetHeaders.
					return obj.OtherHeadersSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					((GenericProviderBase<NlE, NlF, Nlt>)obj).SetOtherHeadersSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region Overwrite
		// Determines if local files are overwritten.
 
 		
 		[Category("Wasabi"),
 DefaultValue(false), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
Description("Determines if local files are overwritten."),
 Browsable(true)
]
		public bool Overwrite {
			get {
				try {
					return obj.OverwriteSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.X(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region ParsedHeaders
		// This property includes a collection of headers returned from the last request.
 
 		
 		[Category("Wasabi"),
Description("This property includes a collection of headers returned from the last request."),
DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
 Browsable(false)
]
		public HeaderList ParsedHeaders {
			get {
				try {
					// Each read builds a new HeaderList over the provider's response headers from
					// the last request.
					return new HeaderList(obj.GetResponseHeaders(), true);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			
		}
		#endregion	
		#region PartMarker
		// A marker indicating what page of parts to return next.
 
 		
 		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
Description("A marker indicating what page of parts to return next."), 
DefaultValue(""), 
 Category("Wasabi"), 
 Browsable(false)
]
		public string PartMarker {
			get {
				try {
					// The paging marker for ListParts, stored and returned as a plain string.
					return obj.PartMarkerSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetPartMarkerSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region Parts
		// A collection of multipart upload parts.
 
 		
 		[Category("Wasabi"), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
 Browsable(false),
Description("A collection of multipart upload parts.")
]
		public S3PartList Parts {
			get {
				try {
					// Each read builds a new S3PartList over the provider's listed parts.
					return new S3PartList(obj.ListedParts(), true);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			
		}
		#endregion	
		#region Proxy
		// A set of properties related to proxy access.
 		
 		[Category("Wasabi"), 
 Browsable(true), 
 Description("A set of properties related to proxy access."),
DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
]
		public Proxy Proxy {
			get {
				try {
					AuthCredentials val = obj.GetProxySettings();
					// Like Firewall, a new wrapper per read, or null when the provider has no
					// proxy settings.
					return val == null ? null : new Proxy(val);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetProxySettings(value == null ? null : value.Unwrap());
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return this.Proxy != null;
		}
		#endregion	
		#region QueryParams
		// Additional query parameters to be included in the request.
 
 		
 		[Description("Additional query parameters to be included in the request."),
 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
 Browsable(true), 
Category("Wasabi")
]
		public QueryParamList QueryParams {
			get {
				try {
					// Serialized as Content, so parameters added in the designer are persisted
					// through the returned list. The list is rebuilt around the provider's items
					// on each read.
					return new QueryParamList(obj.QueryParamItems(), false);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			
		}
		#endregion	
		#region Range
		// The range of bytes to request.
 
 		
 		[Category("Wasabi"), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
 DefaultValue(""), 
 Browsable(false),
Description("The range of bytes to request.")
]
		public string Range {
			get {
				try {
					// Also cleared to empty by ResetHeaders.
					return obj.RangeSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetRangeSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region Region
		// The region the component will make requests against.
 
 		
 		[Category("Wasabi"), 
 DefaultValue("us-east-1"), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
Description("The region the component will make requests against."), 
Browsable(true)
]
		public string Region {
			get {
				try {
					// Default us-east-1 comes from the constructor and matches the DefaultValue
					// attribute.
					return obj.RegionSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetRegionSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region SecretKey
		// The secret key to use for authentication.
 
 		
 		[DefaultValue(""), 
Description("The secret key to use for authentication."),
 Browsable(true),
DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
 Category("Wasabi")
]
		public string SecretKey {
			get {
				try {
					return obj.SecretKeySetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetSecretKeySetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region SSLAcceptServerCert
		// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
 
 		
 		[Category("Wasabi"), 
 Browsable(true), 
 Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), 
 Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."),
 DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					// Edited in the grid through CertificateUITypeEditor. It is backed by the
					// provider's local certificate slot, with a new Certificate wrapper per read,
					// or null.
					Certificate4 val = obj.GetLocalCertificate();
					return val == null ? null : new Certificate(val);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetLocalCertificate(value == null ? null : value.Unwrap());
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return this.SSLAcceptServerCert != null;
		}
		#endregion	
		#region SSLCert
		// The certificate to be used during Secure Sockets Layer (SSL) negotiation.
 		
 		
 		[Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation."),
 Browsable(true), 
 Category("Wasabi"), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
 Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Certificate SSLCert {
			get {
				try {
					// Also edited with CertificateUITypeEditor. It is backed by the provider's
					// client certificate slot, and setting null clears the slot.
					Certificate4 val = obj.GetClientCertificate();
					return val == null ? null : new Certificate(val);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetClientCertificate(value == null ? null : value.Unwrap());
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return this.SSLCert != null;
		}
		#endregion	
		#region SSLProvider
		// The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.
 
 		
 		[Category("Wasabi"), 
 Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use."),
 DefaultValue(WasabiSSLProviders.sslpAutomatic), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
Browsable(true)
]
		public WasabiSSLProviders SSLProvider {
			get {
				try {
					// Same plain int-to-enum cast as AccessPolicy and FollowRedirects.
					return (WasabiSSLProviders)obj.GetSslProviderKind();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetSslProviderKind((int)value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region SSLServerCert
		// The server certificate for the last established connection.
 
 		
 		[Browsable(true), 
 ReadOnly(true), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
Description("The server certificate for the last established connection."),
 Category("Wasabi")
]
		public Certificate SSLServerCert {
			get {
				try {
					// Read-only and built from the provider's remote certificate, or null when
					// there is none.
					Certificate4 val = obj.GetRemoteCertificate();
					return val == null ? null : new Certificate(val);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			// Always false, so the designer never writes this value into generated code, even when
			// it is non-null.
			return false;
		}
		#endregion	
		#region StartByte
		// The byte offset from which to resume the upload or download.
 
 		
 		[Category("Wasabi"), 
Browsable(false),
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
 Description("The byte offset from which to resume the upload or download."),
 DefaultValue(0L)
]
		public long StartByte {
			get {
				try {
					return ((IEngineOptions)obj).GetThreadCulture();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					((IEngineOptions)obj).u(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region Timeout
		// The timeout for the component.
 
 		
 		[DefaultValue(60),
 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
 Description("The timeout for the component."), 
 Category("Wasabi"), 
 Browsable(true)
]
		public int Timeout {
			get {
				try {
					// The getter reads through the ExpectSession view. The default 60 is set in
					// the constructor and matches the DefaultValue attribute.
					return ((ExpectSession)obj).GetTimeoutSeconds();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					// Forwarded unchanged; no range check happens in this wrapper.
					obj.SetTimeoutSeconds(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region UseSSL
		// Whether to use SSL/TLS when connecting.
 
 		
 		[DefaultValue(true), 
Browsable(false), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
Description("Whether to use SSL/TLS when connecting."), 
Category("Wasabi")
]
		public bool UseSSL {
			get {
				try {
					// Not browsable and not serialized, so it can only be set in code.
					return obj.UseSslSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetUseSslSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region UseVirtualHosting
		// Determines which style request to use.
 
 		
 		[Description("Determines which style request to use."),
Browsable(false), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
 Category("Wasabi"), 
 DefaultValue(true)
]
		public bool UseVirtualHosting {
			get {
				try {
					// Like UseSSL, hidden from the grid and from designer serialization.
					return obj.UseVirtualHostingSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetUseVirtualHostingSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region VersionId
		// The object version to make requests against.
 
 		
 		[Category("Wasabi"), 
 Description("The object version to make requests against."),
 Browsable(false), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
 DefaultValue("")
]
		public string VersionId {
			get {
				try {
					// Forwarded unchanged to the provider.
					return obj.VersionIdSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetVersionIdSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#region VersionMarker
		// A marker indicating what page of object versions to return next.
 
 		
 		[Category("Wasabi"), 
 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
 Browsable(false),
 DefaultValue(""), 
Description("A marker indicating what page of object versions to return next.")
]
		public string VersionMarker {
			get {
				try {
					// The paging marker for ListVersions, stored and returned as a plain string.
					return obj.VersionMarkerSetting();
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
			set {
				try {
					obj.SetVersionMarkerSetting(value);
				}
				catch(CryptoException cex) {
					throw new CloudStorageException(cex, "Wasabi");
				}
			}
			
		}
		#endregion	
		#endregion
		#region Methods
		
		/// <summary>
		/// Sets the pattern of the methods: RTKCheck runs first, outside the try, so a license
		/// failure keeps its own exception type instead of becoming CloudStorageException. Then
		/// comes the single provider call, with CryptoException converted.
		/// </summary>
		public void AbortMultipartUpload(string objectName, string uploadId) {
			// On a license failure the provider call below is never reached.
			RTKCheck();
			try {
				((GenericProviderBase<NlE, NlF, Nlt>)obj).DeleteMultipartUpload(objectName, uploadId);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Goes through the GenericProviderBase view of the provider, as do AbortMultipartUpload
		/// and AddQueryParam.
		/// </summary>
		public void AddMetadata(string name, string value) {
			RTKCheck();
			try {
				((GenericProviderBase<NlE, NlF, Nlt>)obj).AddMetadata(name, value);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Name and value are forwarded unchanged. The QueryParams property shows the provider's
		/// current list.
		/// </summary>
		public void AddQueryParam(string name, string value) {
			RTKCheck();
			try {
				((GenericProviderBase<NlE, NlF, Nlt>)obj).AddQueryParam(name, value);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Forwards the object name unchanged.
		/// </summary>
		public void AppendObject(string objectName) {
			RTKCheck();
			try {
				obj.AppendObject(objectName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Returns the provider's answer directly.
		/// </summary>
		public bool BucketExists() {
			RTKCheck();
			try {
				return obj.BucketExists();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Returns the provider's VersioningEnabled result.
		/// </summary>
		public bool CheckVersioningEnabled() {
			RTKCheck();
			try {
				return obj.VersioningEnabled();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Takes the same object name and upload id pair as UploadPart, ListParts and
		/// AbortMultipartUpload.
		/// </summary>
		public void CompleteMultipartUpload(string objectName, string uploadId) {
			RTKCheck();
			try {
				obj.CompleteMultipartUpload(objectName, uploadId);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// The composed object name is the only argument.
		/// </summary>
		public void ComposeObjects(string composedObjectName) {
			RTKCheck();
			try {
				obj.ComposeObject(composedObjectName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		public string Config(string configurationString) {
	// Fixed keys are answered before any license check, using exact case-sensitive comparison:
	// NodeID, BuildInfo, MajorVersion and LicenseInfo. A string starting with SetEditionAndPlat=
	// has the text after that prefix passed to LicenseHelper2.R, and an empty string is returned.
	// None of these reach the provider.
	if(configurationString == "NodeID") return SystemInfo2.NodeId(); else if(configurationString == "BuildInfo") return "24.0.9046"; else if(configurationString == "MajorVersion") return "24"; else if(configurationString == "LicenseInfo") return LicenseHelper2.X(51, typeof(Wasabi), rtk, ""); else if (configurationString.StartsWith("SetEditionAndPlat=", System.StringComparison.InvariantCulture)) { LicenseHelper2.R(configurationString.Substring("SetEditionAndPlat=".Length)); return ""; } else {
				// A UseFIPSCompliantAPI setting is matched case-insensitively after trimming, and
				// needs an '=' after the first character. For example " UseFIPSCompliantAPI=true"
				// matches. A match triggers LicenseHelper2.G with the stored key before RTKCheck,
				// and the string is still forwarded below.
				if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
					LicenseHelper2.G(rtk);
				}
				
				// Every other configuration string runs RTKCheck first, so the license check
				// happens here rather than for the fixed keys.
				RTKCheck();
			
			try {
				// The provider parses the string and its return value is passed back unchanged.
				return obj.ApplyConfigProperty(configurationString);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
	  }
		}
		
		/// <summary>
		/// Source object, destination bucket and destination name are forwarded in that order.
		/// </summary>
		public void CopyObject(string srcObjectName, string destBucket, string destObjectName) {
			RTKCheck();
			try {
				obj.CopyObject(srcObjectName, destBucket, destObjectName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Adds the destination part number and upload id to CopyObject's arguments.
		/// </summary>
		public void CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
			RTKCheck();
			try {
				obj.CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Takes no arguments and calls the provider's CreateBucket.
		/// </summary>
		public void CreateBucket() {
			RTKCheck();
			try {
				obj.CreateBucket();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		public void CreateObject(string objectName) {
			RTKCheck();
			try {
				obj.CreateObject(objectName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Takes no arguments, like CreateBucket.
		/// </summary>
		public void DeleteBucket() {
			RTKCheck();
			try {
				obj.DeleteBucket();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		public void DeleteObject(string objectName) {
			RTKCheck();
			try {
				obj.DeleteObject(objectName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Maps to the provider's SuspendVersioning call.
		/// </summary>
		public void DisableVersioning() {
			RTKCheck();
			try {
				obj.SuspendVersioning();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Calls Yield through the ExpectSession view of the provider.
		/// </summary>
		public void DoEvents() {
			RTKCheck();
			try {
				((ExpectSession)obj).Yield();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		public void EnableVersioning() {
			RTKCheck();
			try {
				obj.EnableVersioning();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Returns the provider's string directly.
		/// </summary>
		public string GetBucketLocation() {
			RTKCheck();
			try {
				return obj.GetBucketLocation();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Calls ReadCompliance on the provider. The ObjectCompliance property exposes the
		/// provider's record.
		/// </summary>
		public void GetCompliance(string objectName) {
			RTKCheck();
			try {
				obj.ReadCompliance(objectName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// expires is passed unchanged to GetPresignedUrl, and the URL string comes back.
		/// </summary>
		public string GetLink(string objectName, int expires) {
			RTKCheck();
			try {
				return obj.GetPresignedUrl(objectName, expires);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Forwards the object name to the provider's GetObject.
		/// </summary>
		public void GetObject(string objectName) {
			RTKCheck();
			try {
				obj.GetObject(objectName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Forwards the object name to the provider's GetObjectInfo.
		/// </summary>
		public void GetObjectInfo(string objectName) {
			RTKCheck();
			try {
				obj.GetObjectInfo(objectName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Calls InterruptSession after RTKCheck.
		/// </summary>
		public void Interrupt() {
			RTKCheck();
			try {
				obj.InterruptSession();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// ListBuckets takes no arguments.
		/// </summary>
		public void ListBuckets() {
			RTKCheck();
			try {
				obj.ListBuckets();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		public void ListMultipartUploads() {
			RTKCheck();
			try {
				obj.ListMultipartUploads();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Takes no arguments.
		/// </summary>
		public void ListObjects() {
			RTKCheck();
			try {
				obj.ListObjects();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Uses the same object name and upload id pair as the other multipart methods.
		/// </summary>
		public void ListParts(string objectName, string uploadId) {
			RTKCheck();
			try {
				obj.ListParts(objectName, uploadId);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		public void ListVersions() {
			RTKCheck();
			try {
				obj.ListVersions();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Both names are forwarded to the provider unchanged.
		/// </summary>
		public void RenameBucket(string bucketName, string newName) {
			RTKCheck();
			try {
				obj.RenameBucket(bucketName, newName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Same shape as RenameBucket and RenameObject: old name, then new name.
		/// </summary>
		public void RenameFolder(string folderName, string newName) {
			RTKCheck();
			try {
				obj.RenameFolder(folderName, newName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		public void RenameObject(string objectName, string newName) {
			RTKCheck();
			try {
				obj.RenameObject(objectName, newName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Calls ResetConnectionState. Unlike ResetHeaders, it does not touch the four header
		/// settings.
		/// </summary>
		public void Reset() {
			RTKCheck();
			try {
				obj.ResetConnectionState();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Clears four request settings in order. If one throws, the earlier ones are already
		/// empty.
		/// </summary>
		public void ResetHeaders() {
			RTKCheck();
			try {
				((GenericProviderBase<NlE, NlF, Nlt>)obj).SetOtherHeadersSetting("");
				obj.SetContentTypeSetting("");
				obj.SetContentDispositionSetting("");
				obj.SetRangeSetting("");
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// The HTTP method, object name and request body are forwarded unchanged.
		/// </summary>
		public void SendCustomRequest(string httpMethod, string objectName, string requestBody) {
			RTKCheck();
			try {
				obj.SendCustomRequest(httpMethod, objectName, requestBody);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		public void SetDownloadStream(Stream downloadStream) {
			RTKCheck();
			try {
				obj.E((StreamAdapter)downloadStream);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		public void SetUploadStream(Stream uploadStream) {
			RTKCheck();
			try {
				obj.K((StreamAdapter)uploadStream);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Returns the string from the provider's StartMultipartUpload. The other multipart methods
		/// take an uploadId string.
		/// </summary>
		public string StartMultipartUpload(string objectName) {
			RTKCheck();
			try {
				return obj.StartMultipartUpload(objectName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		public void UpdateBucketACL() {
			RTKCheck();
			try {
				obj.SetBucketAcl();
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Calls WriteCompliance on the provider, the counterpart of GetCompliance's
		/// ReadCompliance.
		/// </summary>
		public void UpdateCompliance(string objectName) {
			RTKCheck();
			try {
				obj.WriteCompliance(objectName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// Forwards the object name to the provider's SetObjectAcl call.
		/// </summary>
		public void UpdateObjectACL(string objectName) {
			RTKCheck();
			try {
				obj.SetObjectAcl(objectName);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		/// <summary>
		/// The part number and upload id are forwarded as given.
		/// </summary>
		public void UploadPart(string objectName, int partNumber, string uploadId) {
			RTKCheck();
			try {
				obj.UploadPart(objectName, partNumber, uploadId);
			} catch (CryptoException cex) {
				throw new CloudStorageException(cex, "Wasabi");
			}
		}
		
		#endregion
	}
}
