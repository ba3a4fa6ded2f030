/*
 * Exposes an S3-style storage client as a designer-friendly component by wrapping one
 * DigitalOceanProvider instance. The constructor creates that provider with a shared lock object,
 * seeds its defaults and runs one of three license checks, depending on whether a runtime key was
 * passed. Properties and operation methods forward to the provider and rethrow its CryptoException
 * as CloudStorageException; most operation methods call RTKCheck first. The public, editor-hidden
 * Fire* methods build event-args objects and raise the matching event, either inline or marshalled
 * through the InvokeThrough context, and send handler exceptions to the Error event and the
 * provider's SetError. Disposal releases the license object and the provider.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;

using CloudStorage2;

namespace nsoftware.CloudStorage {

		[DefaultEvent("OnTransfer")]
	[LicenseProvider(typeof(DigitalOceanExtraValues))]
	public partial class DigitalOcean : System.ComponentModel.Component, ICloudComponent2, IFragmentEvents, IObjectEvents, ITransferEvents, ISslEventSink {

		/// <summary>
		/// Lock object created before the provider and handed to it. InvokeEvent locks it for the
		/// whole round trip of a marshalled event, so two marshalled events from this instance
		/// cannot overlap.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Target context for events. When it is null, or is the context of the thread that fires
		/// the event, handlers run inline; otherwise InvokeEvent posts to it.
		/// </summary>
		private SynchronizationContext invoker;
		/// <summary>
		/// The single provider that every property and method delegates to. It is created once in
		/// the constructor and disposed in MyDispose.
		/// </summary>
		private DigitalOceanProvider obj;

		// for runtime licensing
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Runtime license key. It is set by the constructor argument or the RuntimeLicense setter,
		/// and is filled in lazily by the RuntimeLicense getter when it is empty.
		/// </summary>
		private string rtk;
		/// <summary>
		/// Makes RTKCheck pass the key to LicenseHelper2.G at most once per instance. Without it,
		/// every operation method would repeat the check.
		/// </summary>
		private bool rtk_pass = false;

		/// <summary>
		/// License granted by LicenseManager.Validate in the constructor's last branch. MyDispose
		/// releases it and sets it to null.
		/// </summary>
		private License lob = null;
		/// <summary>
		/// Static context value that GetHttpContext returns when it is non-null. Otherwise the
		/// fallback GetHttpContextBase is consulted.
		/// </summary>
		private static object httpCtx = null;
		/// <summary>
		/// Turns any exception into null, so the constructor's branch test cannot throw. With
		/// httpCtx null, the result comes from GetHttpContextBase, which returns null as written,
		/// so the constructor then skips its second license branch.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return httpCtx ?? GetHttpContextBase();
			}
			catch {
				return null;
			}
		}
		/// <summary>
		/// Fallback for GetHttpContext. It returns null unconditionally.
		/// </summary>
		private static object GetHttpContextBase() {
			return null;
		}

		/// <summary>
		/// Chains to the two-argument constructor with no container and no key. The license is then
		/// resolved through LicenseManager instead of RTKCheck.
		/// </summary>
		public DigitalOcean() : this((System.ComponentModel.IContainer)null, (string)null) {
		}

		/// <summary>
		/// Passing a key here selects the RTKCheck branch of the main constructor, which checks the
		/// key before any operation runs.
		/// </summary>
		public DigitalOcean(string rtk) : this((System.ComponentModel.IContainer)null, rtk) {
		}

		/// <summary>
		/// A non-null container adopts the component, so disposing the container disposes it too.
		/// </summary>
		public DigitalOcean(System.ComponentModel.IContainer container) : this(container, (string)null) {
		}

		/// <summary>
		/// The order matters: the provider must exist and hold its defaults before the license
		/// check, because RTKCheck and LicenseManager.Validate both receive this fully built
		/// instance.
		/// </summary>
		public DigitalOcean(System.ComponentModel.IContainer container, string rtk) {
			// IContainer.Add registers the component, so the container's Dispose later calls this
			// component's Dispose.
			if (container != null) {
				container.Add(this);
			}

			// The try covers only provider creation and the default settings; the license check
			// runs outside it, so a license failure is not caught here.
			try {
				// Must be created before the provider, because the provider constructor takes it
				// as its lock.
				syncObj = new object();
				// The provider gets this component as its first argument, alongside the shared
				// lock.
				obj = new DigitalOceanProvider(this, syncObj);
				((CryptoBase)obj).SetLabel("CloudStorage");
				((CryptoBase)obj).SetDescription("9046");
				// These defaults match the DefaultValue attributes on the properties, so designer
				// serialization leaves them out: empty access key, private policy, empty bucket,
				// eaAES, frNever, "nyc3", automatic SSL provider and 60 seconds.
				obj.SetAccessKeySetting("");
				obj.SetAccessPolicySetting((int)DigitalOceanAccessPolicies.ptPrivate);
				obj.SetBucketSetting("");
				// Same call the EncryptionAlgorithm setter makes, here seeded with eaAES.
				obj.n((int)DigitalOceanEncryptionAlgorithms.eaAES);
				obj.SetFollowRedirects((int)DigitalOceanFollowRedirects.frNever);
				((IEngineOptions)obj).SetPartMarker("");
				// Same call the Overwrite setter makes, seeded with false to match that property's
				// default.
				obj.X(false);
				obj.SetRegionSetting("nyc3");
				obj.SetSecretKeySetting("");
				obj.SetSslProviderKind((int)DigitalOceanSSLProviders.sslpAutomatic);
				// The default of 60 matches Timeout's DefaultValue attribute. If any earlier
				// setting throws CryptoException, the empty catch below skips the rest of this
				// list and construction carries on.
				obj.SetTimeoutSeconds(60);
			} catch (CryptoException e) { }

			// for runtime licensing
			if (rtk != null) {
				// Storing the key before RTKCheck matters, because RTKCheck reads the field and
				// not the parameter.
				this.rtk = rtk;
				// This sets rtk_pass, so the RTKCheck calls at the start of later operations
				// return at once.
				RTKCheck();
			}
			else if ((GetHttpContext() != null) && (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)) {
				// Locking on the LicenseManager type serializes the temporary swap of the
				// process-wide CurrentContext across all instances built on this path.
				lock (typeof(LicenseManager)) {
					// Saved so the finally block can put back whatever context was active before.
					LicenseContext ctx = LicenseManager.CurrentContext;
					try {
						// A RuntimeLicenseContext is installed only for this Validate call.
						// LockContext then stops other code from replacing it until UnlockContext
						// runs with the same lock object.
						LicenseManager.CurrentContext = new RuntimeLicenseContext();
						LicenseManager.LockContext(licenseManagerLock);
						// The returned license is not kept, and any exception from Validate is
						// swallowed by the empty catch, so this path never fails the constructor.
						LicenseManager.Validate(typeof(DigitalOcean), this);
					}
					catch (Exception) {
					}
					finally {
						// Runs even when Validate throws. It unlocks with the same static key used
						// to lock, then restores the saved context, in that order.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = ctx;
					}
				}
			}
			else {
				// Default path. LicenseManager.Validate(Type, object) throws LicenseException when
				// no license can be granted, and that exception leaves the constructor. A granted
				// license is kept in lob until MyDispose.
				lob = LicenseManager.Validate(typeof(DigitalOcean), this);
			}
		}
		/// <summary>
		/// The getter returns a fixed build string and the setter discards its value, so a value
		/// set in the designer never changes what is read back.
		/// </summary>
		[DefaultValue("Cloud Storage 2024 - www.vendor.example")]
		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutDigitalOceanTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string About {
			// Returns the same literal on every call; nothing is read from the provider.
			get { return "Cloud Storage 2024 [Build 9046]"; }
			// Left empty so the designer can assign the property without effect.
			set { }
		}

		/// <summary>
		/// Hidden from the property grid but serialized through Content visibility. The getter
		/// lazily computes and caches the key.
		/// </summary>
		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("DigitalOcean")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			// A non-empty key set earlier is returned unchanged. Otherwise LicenseHelper2.C is
			// asked once and its result is cached in rtk.
			get {
				// Only a non-empty cached key short-circuits. An empty string falls through to the
				// helper just as null does.
				if (rtk != null && rtk.Length > 0) return rtk;
				try																															{
					// Filled in by reference by the helper call; its value is not read afterwards.
					int licresult = 0;
					// Any exception from the helper is swallowed, leaving rtk as it was.
					rtk = LicenseHelper2.C(21, typeof(DigitalOcean), ref licresult);
				}
				catch (Exception e) {
				}
				// Null becomes "", so callers never get null from this getter.
				return rtk ?? "";
			}
			// Null and "" leave the stored key unchanged. The value "-" is first stored, then
			// cleared, so the next get computes the key again.
			set {
				if (value != null && value.Length > 0) {
					// Any other non-empty value, including "-" for the moment, replaces the key.
					rtk = value;
				}
				// "-" resets the key to null. Example: setting "-" gives rtk = null, so the next
				// get calls LicenseHelper2.C again.
				if (value == "-") rtk = null;
			}
		}

		/// <summary>
		/// Idempotent check that uses the stored key. Operation methods call it first, and rtk_pass
		/// makes it a no-op after the first success.
		/// </summary>
		private void RTKCheck() {
			// If LicenseHelper2.G throws, rtk_pass stays false, so the next call checks again.
			if (!rtk_pass)																{
				// G's result is ignored; only an exception from it stops the calling operation.
				LicenseHelper2.G(21, typeof(DigitalOcean), rtk);
				// Set only after G returns normally.
				rtk_pass = true;
			}
		}

		/// <summary>
		/// Releases the license and the provider. lob is set to null so a repeated Dispose does not
		/// release it twice.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			
			// obj keeps its reference after disposal, so properties used afterwards still reach
			// the disposed provider.
			if (obj != null) obj.Dispose();
		}

		/// <summary>
		/// The finally block ensures base.Dispose runs, which removes the component from its site
		/// and raises Disposed, even when MyDispose throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			}
			finally {
				// Runs on every Dispose call whatever MyDispose did.
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Each Fire method follows one pattern: do nothing without subscribers, fill args with the
		/// provider's charset and the values, dispatch inline or through InvokeEvent, and catch
		/// handler exceptions rather than letting them reach the provider's call.
		/// </summary>
		[Description("Fires once for each bucket returned when listing buckets.")]
		public event OnBucketListHandler OnBucketList;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
			// Checked first, so no args object is built and no charset is read when nobody
			// listens.
			if (OnBucketList != null) {
				DigitalOceanBucketListEventArgs e = new DigitalOceanBucketListEventArgs();
				// Args carry the provider's charset name, so their string members can be converted
				// with the same encoding the provider uses.
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._BucketName = bucketName;
				e._CreationDate = creationDate;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;

				try {
					// Marshals only when a context is set and differs from the firing thread's
					// context; otherwise the handler runs on the current thread.
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						// InvokeEvent blocks until the handler finishes and rethrows its exception
						// here, so both dispatch paths end in the same catch.
						InvokeEvent(OnBucketList, e);
					}
					else OnBucketList(this, e);
				}
				catch (Exception ex) {
					// Code -1 marks a handler failure. The original exception is kept as the inner
					// cause, and the handler's message is appended to the fixed text.
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the BucketList event handler: " + ex.Message);
				
					// First tells Error subscribers, then records the error in the provider. The
					// exception is not rethrown to the firing code.
					ReportEventError(ce);
					// Records the failure on the provider; it is not rethrown to the caller of
					// this method.
					obj.SetError(ce);
				}

			}
		}

		[Description("This event fires when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			// Same pattern, with the direction value passed through untouched.
			if (OnEndTransfer != null) {
				DigitalOceanEndTransferEventArgs e = new DigitalOceanEndTransferEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				// The direction code is copied as given; no meaning is applied to it here.
				e._Direction = direction;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnEndTransfer, e);
					}
					else OnEndTransfer(this, e);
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
			if (OnError != null) {
				DigitalOceanErrorEventArgs e = new DigitalOceanErrorEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnError, e);
					}
					else OnError(this, e);
				}
				catch (Exception ex) {
					// A failing Error handler is only recorded with SetError. ReportEventError is
					// skipped so the failure does not feed back into the Error event.
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
				
					obj.SetError(ce);
				}

			}
		}

		[Description("Fires after each part in an automatic multipart upload is complete.")]
		public event OnFragmentCompleteHandler OnFragmentComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
			if (OnFragmentComplete != null) {
				DigitalOceanFragmentCompleteEventArgs e = new DigitalOceanFragmentCompleteEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._FragmentNumber = fragmentNumber;
				e._FragmentCount = fragmentCount;
				// Only index 0 is read; an empty array throws IndexOutOfRangeException before any
				// handler runs.
				e._Interrupt = interrupt[0];
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnFragmentComplete, e);
					}
					else OnFragmentComplete(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
				
					ReportEventError(ce);
					obj.SetError(ce);
				}

				// Runs after the catch, so the flag is copied back even when the handler throws
				// after changing it.
				interrupt[0] = e._Interrupt;
			}
		}

		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (OnHeader != null) {
				DigitalOceanHeaderEventArgs e = new DigitalOceanHeaderEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._Field = field;
				e._Value = value;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnHeader, e);
					}
					else OnHeader(this, e);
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
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog != null) {
				DigitalOceanLogEventArgs e = new DigitalOceanLogEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._LogLevel = logLevel;
				e._Message = message;
				e._LogType = logType;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnLog, e);
					}
					else OnLog(this, e);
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
				DigitalOceanMetadataListEventArgs e = new DigitalOceanMetadataListEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._Name = name;
				e._Value = value;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnMetadataList, e);
					}
					else OnMetadataList(this, e);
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
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
			if (OnObjectList != null) {
				DigitalOceanObjectListEventArgs e = new DigitalOceanObjectListEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._BucketName = bucketName;
				e._ObjectName = objectName;
				e._LastModified = lastModified;
				// Kept as long, so sizes above about 2 GB are not truncated.
				e._Size = size;
				e._ETag = ETag;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				e._UploadId = uploadId;
				e._VersionId = versionId;
				e._LatestVersion = latestVersion;
				e._Deleted = deleted;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnObjectList, e);
					}
					else OnObjectList(this, e);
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
				DigitalOceanPartListEventArgs e = new DigitalOceanPartListEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._PartNumber = partNumber;
				e._ObjectName = objectName;
				e._LastModified = lastModified;
				e._Size = size;
				e._ETag = ETag;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnPartList, e);
					}
					else OnPartList(this, e);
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
				DigitalOceanPrefixListEventArgs e = new DigitalOceanPrefixListEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._BucketName = bucketName;
				e._Prefix = prefix;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnPrefixList, e);
					}
					else OnPrefixList(this, e);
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
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			if (OnProgress != null) {
				DigitalOceanProgressEventArgs e = new DigitalOceanProgressEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._TotalBytes = totalBytes;
				e._PercentDone = percentDone;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnProgress, e);
					}
					else OnProgress(this, e);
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
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				DigitalOceanSSLServerAuthenticationEventArgs e = new DigitalOceanSSLServerAuthenticationEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				// The encoded certificate bytes are assigned by reference, not cloned.
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnSSLServerAuthentication, e);
					}
					else OnSSLServerAuthentication(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
				
					ReportEventError(ce);
					obj.SetError(ce);
				}

				// Copied back after the catch, so a handler that sets Accept and then throws still
				// has its choice applied.
				accept[0] = e._Accept;
			}
		}

		[Description("Fired when secure connection progress messages are available.")]
		public event OnSSLStatusHandler OnSSLStatus;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				DigitalOceanSSLStatusEventArgs e = new DigitalOceanSSLStatusEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._Message = message;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnSSLStatus, e);
					}
					else OnSSLStatus(this, e);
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
				DigitalOceanStartTransferEventArgs e = new DigitalOceanStartTransferEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._Direction = direction;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnStartTransfer, e);
					}
					else OnStartTransfer(this, e);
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
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer != null) {
				DigitalOceanTransferEventArgs e = new DigitalOceanTransferEventArgs();
				e.Charset = ((CryptoBase)obj).GetCharsetName();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnTransfer, e);
					}
					else OnTransfer(this, e);
				}
				catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
				
					ReportEventError(ce);
					obj.SetError(ce);
				}

			}
		}

		/// <summary>
		/// Gives Error subscribers the code and text of a handler failure. It calls OnError
		/// directly on the current thread rather than through InvokeEvent, and sets no Charset on
		/// the args.
		/// </summary>
		private void ReportEventError(CryptoException ce) {
			if (OnError != null) {
				DigitalOceanErrorEventArgs e = new DigitalOceanErrorEventArgs();
				// Code and text come from the wrapping CryptoException, so handler failures arrive
				// with code -1.
				e._ErrorCode = ce.Code();
				e._Description = ce.MessageText();
				OnError(this, e);
			}
		}

		/// <summary>
		/// Setting a SynchronizationContext makes every Fire method post handlers to that context
		/// and wait for them; null restores inline raising.
		/// </summary>
		[DefaultValue(null)]
		[Browsable(true)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public SynchronizationContext InvokeThrough {
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>
		/// Runs a handler synchronously on another context. It posts the call, polls until it
		/// finishes, then rethrows any handler exception on the firing thread. All of this happens
		/// while holding syncObj.
		/// </summary>
		private void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs) {
			lock (syncObj) {
				bool finished = false;
				System.Exception handlerError = null;
				// Post is asynchronous, so completion is tracked through the captured finished
				// flag instead of a return value.
				invoker.Post(delegate {
					try {
						// DynamicInvoke calls every handler on the delegate with this component
						// and the args, the same arguments the inline path uses.
						onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
					}
					catch (System.Exception ex)
					{
						// DynamicInvoke wraps handler exceptions in TargetInvocationException;
						// unwrapping lets the Fire method report the handler's own message.
						handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
					}
					finally {
						// Set in finally, so the waiting loop also ends when the handler throws.
						finished = true;
					}
				}, null);
				while (!finished) ThreadWaiter.WaitOn(syncObj, 10);
				// Rethrown on the firing thread, where the calling Fire method's catch turns it
				// into a CryptoException.
				if (handlerError != null) throw handlerError;
			}
		}

		/// <summary>
		/// Both directions go straight to the provider, so the same lock object is seen through
		/// either.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			get { return ((CryptoBase)obj).GetSyncRoot(); }
			set { obj.SetSyncRoot(value); }
		}

		/// <summary>
		/// Every property from here on reads or writes a provider setting and converts
		/// CryptoException into CloudStorageException with the component name. Other exceptions
		/// pass through unchanged.
		/// </summary>
		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The access key to use for authentication.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string AccessKey {
			get {
				try {
					// The value comes straight from the provider; nothing is cached in this class.
					return ((DigitalOceanProvider)obj).AccessKeySetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetAccessKeySetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The canned access policy to apply to a bucket or object.")]
		[DefaultValue(DigitalOceanAccessPolicies.ptPrivate)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DigitalOceanAccessPolicies AccessPolicy {
			get {
				try {
					// The provider stores the policy as an int. An int not defined in the enum is
					// still cast and returned without a check.
					return (DigitalOceanAccessPolicies)((DigitalOceanProvider)obj).AccessPolicySetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetAccessPolicySetting((int)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("Selects a bucket.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Bucket {
			get {
				try {
					// The bucket named here is the target of the bucket-level operations such as
					// CreateBucket, DeleteBucket and BucketExists, none of which take a bucket
					// argument.
					return ((DigitalOceanProvider)obj).BucketSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetBucketSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("A collection of buckets.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public S3BucketList Buckets {
			get {
				try {
					// Each read builds a new S3BucketList over the provider's listed buckets. The
					// flag passed is true, as for Objects, Parts and ParsedHeaders, while Metadata
					// and QueryParams pass false.
					return new S3BucketList(obj.ListedBuckets(), true);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("Content disposition to send for an object.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ContentDisposition {
			get {
				try {
					// ResetHeaders clears this together with ContentType, OtherHeaders and Range.
					return ((DigitalOceanProvider)obj).ContentDispositionSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetContentDispositionSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("Content type to send for an object.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ContentType {
			get {
				try {
					// Also cleared by ResetHeaders.
					return ((DigitalOceanProvider)obj).ContentTypeSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetContentTypeSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The encryption algorithm.")]
		[DefaultValue(DigitalOceanEncryptionAlgorithms.eaAES)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DigitalOceanEncryptionAlgorithms EncryptionAlgorithm {
			get {
				try {
					return (DigitalOceanEncryptionAlgorithms)((IEngineOptions)obj).GetSyncRoot();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).n((int)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("The encryption password.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string EncryptionPassword {
			get {
				try {
					return ((IEngineOptions)obj).ChildNodes();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((IEngineOptions)obj).SetThreadUICulture((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("A set of properties related to firewall access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Firewall Firewall {
			// Each read wraps the provider's settings in a new Firewall object. A null from the
			// provider stays null.
			get {
				try {
					FirewallSettings2 val = obj.GetFirewallSettings();
					return (val != null) ? new Firewall(val) : null;
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					// Null is passed through as null; otherwise the wrapper is unwrapped to the
					// provider's own settings type.
					obj.SetFirewallSettings(value != null ? value.Unwrap() : null);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}
		/// <summary>
		/// Lets the designer serialize Firewall only when the getter returns non-null. Each check
		/// builds a wrapper through that getter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {return (this.Firewall != null);}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("Determines what happens when the server issues a redirect.")]
		[DefaultValue(DigitalOceanFollowRedirects.frNever)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DigitalOceanFollowRedirects FollowRedirects {
			get {
				try {
					// The stored int is cast to the enum without a range check.
					return (DigitalOceanFollowRedirects)obj.GetFollowRedirects();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetFollowRedirects((int)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The current status of the component.")]
		[DefaultValue(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Idle {
			get {
				try {
					// Read-only status straight from the provider.
					return ((DigitalOceanProvider)obj).IsIdle();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The location of the local file.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string LocalFile {
			get {
				try {
					return ((IEngineOptions)obj).GetTimeoutSeconds();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((IEngineOptions)obj).SetPartMarker((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LocalHost {
			get {
				try {
					// The getter and setter use differently named provider calls, GetLocalHostName
					// and SetLocalHost.
					return obj.GetLocalHostName();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					obj.SetLocalHost((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("A collection of metadata items.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public S3MetadataList Metadata {
			get {
				try {
					// Each read wraps the provider's metadata items in a new S3MetadataList.
					// AddMetadata adds to the same store.
					return new S3MetadataList(obj.MetadataItems(), false);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] ObjectDataB {
			get {
				try {
					// ObjectDataB and ObjectData share one byte store; writing either replaces
					// what the other returns.
					return obj.ObjectDataBytes();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					// The setter clones the array, so changing the caller's buffer later does not
					// change the data held. Null is stored as null.
					obj.SetObjectDataBytes((byte[])((value != null) ? (byte[])value.Clone() : null));
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ObjectData {
			get {
				try {
					// Decodes the shared bytes with the provider's charset on every read.
					return TextDecoder.DecodeText(obj.ObjectDataBytes(), ((CryptoBase)obj).GetCharsetName());
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					// Encodes the text with the same charset used for decoding, so a string set
					// and read back with that charset comes back unchanged.
					obj.SetObjectDataBytes(TextDecoder.EncodeText(value, ((CryptoBase)obj).GetCharsetName()));
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		/// <summary>
		/// Stores a slice of the caller's buffer, replacing ObjectDataB and ObjectData alike.
		/// Example: offset 2 and length 3 on a 10-byte array select bytes 2, 3 and 4.
		/// </summary>
		public void SetObjectData(byte[] value, int offset, int length) {
			try {
				obj.SetObjectDataBytes(ByteArrayHelper.CopyBytes(value, offset, length));
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("The delimiter string to use when listing objects.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ObjectDelimiter {
			get {
				try {
					// Used with ObjectPrefix when listing objects.
					return obj.DelimiterSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					obj.SetDelimiterSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("A marker indicating what page of objects to return next.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ObjectMarker {
			get {
				try {
					// Holds the paging point that a following ListObjects call uses.
					return ((DigitalOceanProvider)obj).ObjectMarkerSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetObjectMarkerSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("A prefix used to restrict the results returned when listing objects.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ObjectPrefix {
			get {
				try {
					return obj.ObjectPrefixSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetObjectPrefixSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("A collection of objects.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public S3ObjectList Objects {
			get {
				try {
					// A new S3ObjectList wrapper over the provider's listed objects is built on
					// every read.
					return new S3ObjectList(obj.ListedObjects(), true);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("Other headers as determined by the user (optional).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string OtherHeaders {
			get {
				try {
					// ResetHeaders sets this back to "".
					return obj.OtherHeadersSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					obj.SetOtherHeadersSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("Determines if local files are overwritten.")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Overwrite {
			get {
				try {
					// The getter calls OverwriteSetting and the setter calls X; the constructor
					// seeds X with false.
					return ((DigitalOceanProvider)obj).OverwriteSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).X((bool)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("This property includes a collection of headers returned from the last request.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public HeaderList ParsedHeaders {
			get {
				try {
					// Wraps the response headers of the last request in a new HeaderList on each
					// read.
					return new HeaderList(obj.GetResponseHeaders(), true);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("A marker indicating what page of parts to return next.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PartMarker {
			get {
				try {
					// Holds the paging point for ListParts.
					return obj.PartMarkerSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					obj.SetPartMarkerSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("A collection of multipart upload parts.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public S3PartList Parts {
			get {
				try {
					// Each read gives a new S3PartList over the provider's listed parts.
					return new S3PartList(obj.ListedParts(), true);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("A set of properties related to proxy access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Proxy Proxy {
			get {
				try {
					// Same wrap-or-null pattern as Firewall, here over AuthCredentials.
					AuthCredentials val = obj.GetProxySettings();
					return (val != null) ? new Proxy(val) : null;
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					obj.SetProxySettings(value != null ? value.Unwrap() : null);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}
		/// <summary>
		/// Designer serialization happens only when a proxy object exists.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {return (this.Proxy != null);}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("Additional query parameters to be included in the request.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public QueryParamList QueryParams {
			get {
				try {
					// Each read wraps the provider's query parameters; AddQueryParam adds to the
					// same list.
					return new QueryParamList(obj.QueryParamItems(), false);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("The range of bytes to request.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Range {
			get {
				try {
					// ResetHeaders also sets this back to "".
					return obj.RangeSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					obj.SetRangeSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The region the component will make requests against.")]
		[DefaultValue("nyc3")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Region {
			get {
				try {
					// Defaults to "nyc3" through the constructor.
					return obj.RegionSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					obj.SetRegionSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The secret key to use for authentication.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string SecretKey {
			get {
				try {
					// Together with AccessKey, supplies the credentials the provider uses.
					return obj.SecretKeySetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					obj.SetSecretKeySetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					// Returned as a new Certificate wrapper, or null when the provider holds none.
					Certificate4 val = obj.GetLocalCertificate();
					return (val != null) ? new Certificate(val) : null;
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					obj.SetLocalCertificate(value != null ? value.Unwrap() : null);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}
		/// <summary>
		/// The designer serializes the accepted certificate only when one is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {return (this.SSLAcceptServerCert != null);}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLCert {
			get {
				try {
					// Same wrap-or-null pattern as SSLAcceptServerCert, backed by the provider's
					// client certificate.
					Certificate4 val = obj.GetClientCertificate();
					return (val != null) ? new Certificate(val) : null;
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					obj.SetClientCertificate(value != null ? value.Unwrap() : null);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {return (SSLCert != null);}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
		[DefaultValue(DigitalOceanSSLProviders.sslpAutomatic)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DigitalOceanSSLProviders SSLProvider {
			get {
				try {
					// The stored int is cast to the enum without a check.
					return (DigitalOceanSSLProviders)((DigitalOceanProvider)obj).GetSslProviderKind();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetSslProviderKind((int)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The server certificate for the last established connection.")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLServerCert {
			get {
				try {
					// Read-only view of the peer certificate from the last connection, or null
					// when there is none.
					Certificate4 val = obj.GetRemoteCertificate();
					return (val != null) ? new Certificate(val) : null;
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}
		/// <summary>
		/// Always false, so the designer never writes the server certificate, which only exists
		/// after a connection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {return false;}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("The byte offset from which to resume the upload or download.")]
		[DefaultValue(0L)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public long StartByte {
			get {
				try {
					return ((IEngineOptions)obj).GetThreadCulture();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((IEngineOptions)obj).u((long)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(true)]
		[Category("DigitalOcean")]
		[Description("The timeout for the component.")]
		[DefaultValue(60)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int Timeout {
			get {
				try {
					// Reads through the ExpectSession cast, while the setter calls the provider
					// directly.
					return ((ExpectSession)obj).GetTimeoutSeconds();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					obj.SetTimeoutSeconds((int)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("Determines which style request to use.")]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseVirtualHosting {
			get {
				try {
					// The DefaultValue attribute is true, but the constructor never seeds this
					// setting, so the actual default is whatever the provider starts with.
					return obj.UseVirtualHostingSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetUseVirtualHostingSetting((bool)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("The object version to make requests against.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string VersionId {
			get {
				try {
					// Picks the object version that later object requests target.
					return obj.VersionIdSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetVersionIdSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		[Browsable(false)]
		[Category("DigitalOcean")]
		[Description("A marker indicating what page of object versions to return next.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string VersionMarker {
			get {
				try {
					// Holds the paging point for ListVersions.
					return obj.VersionMarkerSetting();
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
			set {
				try {
					((DigitalOceanProvider)obj).SetVersionMarkerSetting((string)value);
				}
				catch (CryptoException e) {
					throw new CloudStorageException(e, "DigitalOcean");
				}
			}
		}

		/// <summary>
		/// Every operation below first runs RTKCheck, so with a constructor key an invalid license
		/// fails here before anything is sent.
		/// </summary>
		public void AbortMultipartUpload(string objectName, string uploadId) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).DeleteMultipartUpload((string)objectName, (string)uploadId);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void AddMetadata(string name, string value) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).AddMetadata((string)name, (string)value);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void AddQueryParam(string name, string value) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).AddQueryParam((string)name, (string)value);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public bool BucketExists() {
			RTKCheck();
			try {
				// Returns the provider's answer for the bucket named by Bucket.
				return ((DigitalOceanProvider)obj).BucketExists();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public bool CheckVersioningEnabled() {
			RTKCheck();
			try {
				return obj.VersioningEnabled();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void CompleteMultipartUpload(string objectName, string uploadId) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).CompleteMultipartUpload((string)objectName, (string)uploadId);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public string Config(string configurationString) {
			// Four exact keys are answered locally without RTKCheck or the provider.
			// configurationString must not be null, because the StartsWith check that follows
			// would throw NullReferenceException.
			if (configurationString == "NodeID") return SystemInfo2.NodeId();
			if (configurationString == "BuildInfo") return "24.0.9046";
			if (configurationString == "MajorVersion") return "24";
			// Reports the license information for the current rtk with an empty extra argument.
			if (configurationString == "LicenseInfo") return LicenseHelper2.X(21, typeof(DigitalOcean), rtk, "");
			// The text after the "SetEditionAndPlat=" prefix goes to LicenseHelper2.R, and "" is
			// returned without calling the provider.
			if (configurationString.StartsWith("SetEditionAndPlat=", StringComparison.InvariantCulture)) {
				LicenseHelper2.R(configurationString.Substring("SetEditionAndPlat=".Length));
				return "";
			}
			// Matched after trimming and ignoring case, and only when an '=' follows a first
			// character. Example: "UseFIPSCompliantAPI=true" has '=' at index 19, so
			// LicenseHelper2.G runs and the string still goes on to the provider.
			if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
				LicenseHelper2.G(rtk);
			}
			// Every other key, and the FIPS key after its extra call, is license-checked and then
			// applied by the provider, whose return string comes back to the caller.
			RTKCheck();
			try {
				return obj.ApplyConfigProperty((string)configurationString);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void CopyObject(string srcObjectName, string destBucket, string destObjectName) {
			RTKCheck();
			try {
				// Copies from the Bucket property's bucket into destBucket under destObjectName.
				obj.CopyObject((string)srcObjectName, (string)destBucket, (string)destObjectName);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
			RTKCheck();
			try {
				// The part number and upload id are passed through; no checks are made here.
				obj.CopyPart((string)srcObjectName, (string)destBucket, (string)destObjectName, (int)destPartNumber, (string)destUploadId);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void CreateBucket() {
			RTKCheck();
			try {
				// Creates the bucket named by Bucket, with the policy in AccessPolicy.
				obj.CreateBucket();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void CreateObject(string objectName) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).CreateObject((string)objectName);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void DeleteBucket() {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).DeleteBucket();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void DeleteObject(string objectName) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).DeleteObject((string)objectName);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void DisableVersioning() {
			RTKCheck();
			// The public name says Disable, but the provider call is SuspendVersioning.
			try {
				((DigitalOceanProvider)obj).SuspendVersioning();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void DoEvents() {
			RTKCheck();
			try {
				((ExpectSession)obj).Yield();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void EnableVersioning() {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).EnableVersioning();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public string GetBucketLocation() {
			RTKCheck();
			try {
				// Asks the provider for the location of the current bucket and returns its string.
				return obj.GetBucketLocation();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public string GetLink(string objectName, int expires) {
			RTKCheck();
			try {
				// The expires value goes to the provider unchanged; it is not checked here.
				return obj.GetPresignedUrl((string)objectName, (int)expires);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void GetObject(string objectName) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).GetObject((string)objectName);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void GetObjectInfo(string objectName) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).GetObjectInfo((string)objectName);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void Interrupt() {
			RTKCheck();
			try {
				// Passes through to the provider to interrupt its current session.
				obj.InterruptSession();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void ListBuckets() {
			RTKCheck();
			try {
				// Results come back through OnBucketList and the Buckets collection.
				obj.ListBuckets();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void ListMultipartUploads() {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).ListMultipartUploads();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void ListObjects() {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).ListObjects();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void ListParts(string objectName, string uploadId) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).ListParts((string)objectName, (string)uploadId);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void ListVersions() {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).ListVersions();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void Reset() {
			RTKCheck();
			try {
				// Resets the provider's connection state; the settings changed by ResetHeaders are
				// not touched.
				obj.ResetConnectionState();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void ResetHeaders() {
			RTKCheck();
			try {
				// Cleared in this order: other headers, content type, content disposition, range.
				// A CryptoException from one setter leaves the later ones unchanged.
				obj.SetOtherHeadersSetting("");
				obj.SetContentTypeSetting("");
				obj.SetContentDispositionSetting("");
				obj.SetRangeSetting("");
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void SendCustomRequest(string httpMethod, string objectName, string requestBody) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).SendCustomRequest((string)httpMethod, (string)objectName, (string)requestBody);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void SetDownloadStream(System.IO.Stream downloadStream) {
			RTKCheck();
			try {
				// The stream is converted to StreamAdapter before it reaches the provider.
				obj.E((StreamAdapter)downloadStream);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void SetUploadStream(System.IO.Stream uploadStream) {
			RTKCheck();
			try {
				// Converted the same way as the download stream.
				obj.K((StreamAdapter)uploadStream);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public string StartMultipartUpload(string objectName) {
			RTKCheck();
			try {
				// Returns the provider's result. The other multipart methods take an uploadId
				// string.
				return obj.StartMultipartUpload((string)objectName);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void UpdateBucketACL() {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).SetBucketAcl();
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void UpdateObjectACL(string objectName) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).SetObjectAcl((string)objectName);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		public void UploadPart(string objectName, int partNumber, string uploadId) {
			RTKCheck();
			try {
				((DigitalOceanProvider)obj).UploadPart((string)objectName, (int)partNumber, (string)uploadId);
			}
			catch (CryptoException e) {
				throw new CloudStorageException(e, "DigitalOcean");
			}
		}

		/// <summary>
		/// Each event has its own handler type, taking the component as sender and the matching
		/// DigitalOcean*EventArgs.
		/// </summary>
		public delegate void OnBucketListHandler(object sender, DigitalOceanBucketListEventArgs e);
		public delegate void OnEndTransferHandler(object sender, DigitalOceanEndTransferEventArgs e);
		public delegate void OnErrorHandler(object sender, DigitalOceanErrorEventArgs e);
		public delegate void OnFragmentCompleteHandler(object sender, DigitalOceanFragmentCompleteEventArgs e);
		public delegate void OnHeaderHandler(object sender, DigitalOceanHeaderEventArgs e);
		public delegate void OnLogHandler(object sender, DigitalOceanLogEventArgs e);
		public delegate void OnMetadataListHandler(object sender, DigitalOceanMetadataListEventArgs e);
		public delegate void OnObjectListHandler(object sender, DigitalOceanObjectListEventArgs e);
		public delegate void OnPartListHandler(object sender, DigitalOceanPartListEventArgs e);
		public delegate void OnPrefixListHandler(object sender, DigitalOceanPrefixListEventArgs e);
		public delegate void OnProgressHandler(object sender, DigitalOceanProgressEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, DigitalOceanSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, DigitalOceanSSLStatusEventArgs e);
		public delegate void OnStartTransferHandler(object sender, DigitalOceanStartTransferEventArgs e);
		public delegate void OnTransferHandler(object sender, DigitalOceanTransferEventArgs e);

	}
}
