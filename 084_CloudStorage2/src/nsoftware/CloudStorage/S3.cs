/*
 * Exposes an S3 client as a designer-friendly Component that holds a single S3Engine in obj and
 * forwards nearly all work to it. The constructor creates the engine with this instance and a
 * shared lock object, sets defaults that match the properties' DefaultValue attributes, and then
 * runs license validation. Properties forward to engine getters and setters. Methods first call
 * RTKCheck and then the engine. Both turn a CryptoException into a CloudStorageException tagged
 * "S3". The engine is given this instance, which implements its event interfaces. The public Fire
 * methods build event arguments and either call handlers directly or marshal them through the
 * InvokeThrough context. Any exception thrown by a handler is turned into an error that is
 * recorded on the engine.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CloudStorage2;

namespace nsoftware.CloudStorage {
	[LicenseProvider(typeof(nsoftware.CloudStorage.S3ExtraValues))] [DefaultEvent("OnTransfer")]
	public partial class S3 : System.ComponentModel.Component, CloudStorage2.IFragmentEvents, CloudStorage2.IObjectEvents, CloudStorage2.ITransferEvents, CloudStorage2.ISslEventSink {
		/// <summary>
		/// Static lock token passed to LicenseManager.LockContext and UnlockContext, so it is
		/// shared by every S3 instance in the process.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		/// <summary>
		/// Created once in the constructor and handed to the engine. InvokeEvent locks and waits on
		/// this same object, so event marshalling and the engine share one monitor.
		/// </summary>
		private object syncObj;

		/// <summary>
		/// Runtime key supplied by the constructor or the RuntimeLicense setter, or fetched lazily
		/// by the RuntimeLicense getter. Null means no key is held.
		/// </summary>
		private string rtk;
		/// <summary>
		/// Becomes true only after ValidateRuntimeKey returns. If validation throws, the flag stays
		/// false and the next RTKCheck call validates again.
		/// </summary>
		private bool rtk_pass;

		/// <summary>
		/// License object returned by LicenseManager.Validate on the constructor's last branch.
		/// MyDispose disposes it and clears it.
		/// </summary>
		private System.ComponentModel.License lob;

		/// <summary>
		/// Target context for event handlers. It stays null unless InvokeThrough is set, and while
		/// null every handler runs on the thread that fired the event.
		/// </summary>
		private System.Threading.SynchronizationContext invoker;
		/// <summary>
		/// Backing engine that every property, method and Fire method reads from or forwards to. It
		/// stays null if the S3Engine constructor throws a CryptoException.
		/// </summary>
		private CloudStorage2.S3Engine obj;

		private static object httpCtx = null;
		/// <summary>
		/// Returns httpCtx when it is set and otherwise the result of GetHttpContextBase. Any
		/// exception becomes null. The constructor takes its runtime-context license branch only
		/// when this returns non-null.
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
		/// Base lookup used by GetHttpContext when httpCtx is null. In this class it returns null.
		/// </summary>
		private static object GetHttpContextBase() {
			return null;
		}

		/// <summary>
		/// No container and no runtime key, so license checking falls through to the HTTP-context
		/// test or plain LicenseManager.Validate.
		/// </summary>
		public S3()
			: this(null, null) {
		}
		/// <summary>
		/// Supplying a runtime key makes the constructor validate it at once through RTKCheck,
		/// bypassing LicenseManager.
		/// </summary>
		public S3(string rtk)
			: this(null, rtk) {
		}

		/// <summary>
		/// Lets the designer add the component to a container, with no runtime key.
		/// </summary>
		public S3(System.ComponentModel.IContainer container)
			: this(container, null) {
		}

		/// <summary>
		/// All overloads end here. The order is: add to the container, build and configure the
		/// engine, then validate the license. The engine therefore exists even when validation
		/// later throws out of the constructor.
		/// </summary>
		public S3(System.ComponentModel.IContainer container, string rtk) {
			// Forces the next RTKCheck, including the one just below, to actually validate.
			rtk_pass = false;

			// Registers with the container before anything else, so container disposal reaches
			// this component even if a later step fails.
			if (container != null)
				container.Add((System.ComponentModel.IComponent)this);

		    
			// A CryptoException anywhere in this block is swallowed. If it happens partway, the
			// remaining defaults are simply not applied, and if the engine constructor throws, obj
			// stays null.
			try {
				this.syncObj = new Object();

				// The engine gets this instance as its event sink and syncObj as the lock it
				// shares with InvokeEvent.
				obj = new CloudStorage2.S3Engine(this, syncObj);
				((CloudStorage2.CryptoBase)obj).SetLabel("CloudStorage");
				((CloudStorage2.CryptoBase)obj).SetDescription("9046");
				// From here the defaults mirror the DefaultValue attributes on the matching
				// properties: empty keys and bucket, ptPrivate, cmNone, eaAES, frNever, no
				// overwrite, us-east-1 and 60. Change a value here only together with its
				// attribute, or the designer will serialize or omit the property wrongly.
				obj.SetAccessKey("");
				obj.SetAccessPolicy(((int)(S3AccessPolicies.ptPrivate)));
				obj.SetBucket("");
				obj.SetCompressionMethod(((int)(S3CompressionMethods.cmNone)));
				obj.SetEncryptionAlgorithm(((int)(S3EncryptionAlgorithms.eaAES)));
				obj.SetFollowRedirects(((int)(S3FollowRedirects.frNever)));
				((CloudStorage2.IEngineOptions)obj).SetPartMarker("");
				obj.SetOverwrite(false);
				// Same string as the Region property's DefaultValue attribute.
				obj.SetRegion("us-east-1");
				obj.SetSecretKey("");
				obj.SetSslProviderKind(((int)(S3SSLProviders.sslpAutomatic)));
				// Same value as the Timeout property's DefaultValue attribute.
				obj.SetTimeoutSeconds(60);
			} catch (CloudStorage2.CryptoException) {
			}

			// A caller-supplied key is stored and validated immediately. Any exception from
			// validation leaves the constructor, because this branch has no catch.
			if (rtk != null) {
				this.rtk = rtk;
				// Sets rtk_pass on success, so later method calls skip validation.
				RTKCheck();
			}
			else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				// Locks on the LicenseManager type so that two instances cannot interleave the
				// swap of CurrentContext and its restore below.
				lock (typeof(System.ComponentModel.LicenseManager)) {
					// Saved so the finally block can put the process-wide context back whatever
					// Validate does.
					System.ComponentModel.LicenseContext oldContext = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						// Swaps in a RuntimeLicenseContext only for this one Validate call.
						System.ComponentModel.LicenseManager.CurrentContext = new CloudStorage2.RuntimeLicenseContext();
						// Stops other code from replacing CurrentContext while the temporary
						// context is installed. UnlockContext must later be given the same
						// licenseManagerLock.
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						// On this branch the returned License is not kept in lob, and any
						// exception is swallowed by the catch that follows.
						System.ComponentModel.LicenseManager.Validate(typeof(S3), this);
					}
					catch (System.Exception e) { }
					finally {
						// Unlocks before restoring, because SetCurrentContext is rejected while
						// the context is locked.
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
						// Restores the context saved above, so other components see the original
						// licensing mode.
						System.ComponentModel.LicenseManager.CurrentContext = oldContext;
					}
				}
			}
			else {
					// Default path. Validate throws a LicenseException when no valid license is
					// found, and that exception leaves the constructor. On success the License is
					// kept for MyDispose.
					lob = System.ComponentModel.LicenseManager.Validate(typeof(S3), this);
			}

		}

		/// <summary>
		/// The getter returns a fixed string and the setter discards its value. The attributes only
		/// affect how the designer shows and serializes the property.
		/// </summary>
		[DefaultValue("Cloud Storage 2024 - www.nsoftware.com")]
		[ParenthesizePropertyName(true)] [Description("Information about the component. Click to visit the product web page.")]		
		[Editor(typeof(AboutS3TypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		
		public String About {
			get { return "Cloud Storage 2024 [Build 9046]"; }
			set {   }
		}

		/// <summary>
		/// Content visibility lets the designer write the key into generated code, while
		/// Browsable(false) keeps it out of the property grid.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		[DefaultValue("")] [Browsable(false)]
		[Category("S3")]
		[Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			// A non-empty stored key is returned as is. Otherwise LicenseHelper2 derives one, and
			// the result is cached in rtk so later reads reuse it.
			get {
				if (rtk != null && rtk.Length > 0)
					return rtk;
				try {
					// Passed by reference as the helper requires. Its value after the call is not
					// used.
					int rtkCount = 0;
					rtk = CloudStorage2.LicenseHelper2.GetRuntimeKey(96, typeof(S3), ref rtkCount);
				} catch (System.Exception ex) {
				}
				// If the helper threw or returned null, callers get an empty string, never null.
				return (rtk != null ? rtk : "");
			}
			// Null or empty values are ignored rather than clearing the key. The value "-" first
			// passes the length test and is stored, then the second test replaces it with null. So
			// "-" is the only way to clear the key.
			set {
				if (value != null && value.Length > 0) {
					rtk = value;
				}
				if (value == "-")
					rtk = null;
			}
		}

		/// <summary>
		/// Called at the start of every public method and by Config, but not by property accessors.
		/// Validation runs once per instance after it first succeeds.
		/// </summary>
		void RTKCheck() {
			if (!rtk_pass) {
				CloudStorage2.LicenseHelper2.ValidateRuntimeKey(96, typeof(S3), rtk);
				rtk_pass = true;
			}
		}

		/// <summary>
		/// Disposes the license before the engine. lob is set to null so a repeated call skips it,
		/// and the null test on obj covers a constructor whose engine creation failed.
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
		/// The finally block makes sure the Component base cleanup runs even if disposing the
		/// license or the engine throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}



		/// <summary>
		/// One handler delegate per event, each taking the sender and that event's own EventArgs
		/// type. The Fire methods below create these arguments.
		/// </summary>
		public delegate void OnBucketListHandler(object sender, S3BucketListEventArgs e);
		public delegate void OnEndTransferHandler(object sender, S3EndTransferEventArgs e);
		public delegate void OnErrorHandler(object sender, S3ErrorEventArgs e);
		public delegate void OnFragmentCompleteHandler(object sender, S3FragmentCompleteEventArgs e);
		public delegate void OnHeaderHandler(object sender, S3HeaderEventArgs e);
		public delegate void OnLogHandler(object sender, S3LogEventArgs e);
		public delegate void OnMetadataListHandler(object sender, S3MetadataListEventArgs e);
		public delegate void OnObjectListHandler(object sender, S3ObjectListEventArgs e);
		public delegate void OnPartListHandler(object sender, S3PartListEventArgs e);
		public delegate void OnPrefixListHandler(object sender, S3PrefixListEventArgs e);
		public delegate void OnProgressHandler(object sender, S3ProgressEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, S3SSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, S3SSLStatusEventArgs e);
		public delegate void OnStartTransferHandler(object sender, S3StartTransferEventArgs e);
		public delegate void OnTransferHandler(object sender, S3TransferEventArgs e);

		/// <summary>
		/// This event fires once for each bucket returned when listing buckets.
		/// </summary>
		[Description("This event fires once for each bucket returned when listing buckets.")] 
		public event OnBucketListHandler OnBucketList;

		/// <summary>
		/// Hidden from IntelliSense because it is meant to be called by the engine. Each Fire
		/// method follows the same pattern: return if there are no subscribers, build the
		/// arguments, dispatch, and turn any handler exception into an engine error.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
			// With no subscribers no arguments are built and nothing is reported. The engine sees
			// the call as a no-op.
			if (OnBucketList != null) {
				S3BucketListEventArgs e = new S3BucketListEventArgs();
				// The charset is read from the engine on every firing, so the arguments reflect
				// any change made since the last event.
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._BucketName = bucketName;
				e._CreationDate = creationDate;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				try {
					// Marshals only when a context is set and the current thread is not already on
					// it. Posting from the context's own thread and then waiting, as InvokeEvent
					// does, would block the thread that has to run the handler if the context is
					// single-threaded.
					if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
						InvokeEvent(OnBucketList, e);
					}
					else
						this.OnBucketList(this, e); 
				}
				catch (Exception e_) {
					// The handler's exception is wrapped with code -1. OnError is raised first,
					// then the engine records the same exception through SetError. Only the
					// handler's message reaches the text, not its stack.
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the BucketList event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// This event fires when a document finishes transferring.
		/// </summary>
		[Description("This event fires when a document finishes transferring.")] 
		public event OnEndTransferHandler OnEndTransfer;

		/// <summary>
		/// Carries only the direction code, which is passed through unchanged from the engine.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			// Same pattern as FireBucketList: no subscribers, no work.
			if (OnEndTransfer != null) {
				S3EndTransferEventArgs e = new S3EndTransferEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Direction = direction;
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnEndTransfer, e);
						}
						else
							this.OnEndTransfer(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the EndTransfer event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// Fired when information is available about errors during data delivery.
		/// </summary>
		[Description("Fired when information is available about errors during data delivery.")] 
		public event OnErrorHandler OnError;

		/// <summary>
		/// Unlike the other Fire methods, the catch block does not call ReportEventError. An
		/// exception from an OnError handler is recorded on the engine instead of raising OnError
		/// again from inside itself.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				S3ErrorEventArgs e = new S3ErrorEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnError, e);
						}
						else
							this.OnError(this, e); 
				}
				catch (Exception e_) {
					// The only handling of a failing OnError handler is to record the exception on
					// the engine.
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the Error event handler: " + e_.Message);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// This event fires after each part in an automatic multipart upload is complete.
		/// </summary>
		[Description("This event fires after each part in an automatic multipart upload is complete.")] 
		public event OnFragmentCompleteHandler OnFragmentComplete;

		/// <summary>
		/// interrupt is a one-element array that works as an in/out flag. The handler's choice is
		/// written back into element 0 after dispatch.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
			if (OnFragmentComplete != null) {
				S3FragmentCompleteEventArgs e = new S3FragmentCompleteEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._FragmentNumber = fragmentNumber;
				e._FragmentCount = fragmentCount;
				// Reads the element before the try block, so a null or empty array throws straight
				// back to the caller rather than becoming an engine error.
				e._Interrupt = interrupt[0];
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnFragmentComplete, e);
						}
						else
							this.OnFragmentComplete(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the FragmentComplete event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				// Runs after the catch, so the value the handler last set is returned even if it
				// then threw. For example, the engine passes {false}, the handler sets Interrupt
				// to true, and element 0 becomes true.
				interrupt[0] = e._Interrupt;
			}
		}

		/// <summary>
		/// Fired every time a header line comes in.
		/// </summary>
		[Description("Fired every time a header line comes in.")] 
		public event OnHeaderHandler OnHeader;

		/// <summary>
		/// Raised with one field name and value at a time, both passed as received.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (OnHeader != null) {
				S3HeaderEventArgs e = new S3HeaderEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Field = field;
				e._Value = value;
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnHeader, e);
						}
						else
							this.OnHeader(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the Header event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// Fired once for each log message.
		/// </summary>
		[Description("Fired once for each log message.")] 
		public event OnLogHandler OnLog;

		/// <summary>
		/// Passes the level, message and type text unchanged. No filtering by level happens here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog != null) {
				S3LogEventArgs e = new S3LogEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._LogLevel = logLevel;
				e._Message = message;
				e._LogType = logType;
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnLog, e);
						}
						else
							this.OnLog(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the Log event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// This event fires once for each metadata item returned when object information and metadata are retrieved.
		/// </summary>
		[Description("This event fires once for each metadata item returned when object information and metadata are retrieved.")] 
		public event OnMetadataListHandler OnMetadataList;

		/// <summary>
		/// One name and value pair per call, copied into the arguments unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMetadataList(string name, string value) {
			if (OnMetadataList != null) {
				S3MetadataListEventArgs e = new S3MetadataListEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Name = name;
				e._Value = value;
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnMetadataList, e);
						}
						else
							this.OnMetadataList(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the MetadataList event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// This event fires once for each object, object version, or multipart upload returned when listing such items.
		/// </summary>
		[Description("This event fires once for each object, object version, or multipart upload returned when listing such items.")] 
		public event OnObjectListHandler OnObjectList;

		/// <summary>
		/// Copies all eleven values into the arguments. size stays a long, so objects larger than 2
		/// GB are not truncated here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
			if (OnObjectList != null) {
				S3ObjectListEventArgs e = new S3ObjectListEventArgs();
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
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnObjectList, e);
						}
						else
							this.OnObjectList(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the ObjectList event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// This event fires once for every part returned when listing a multipart upload's parts.
		/// </summary>
		[Description("This event fires once for every part returned when listing a multipart upload's parts.")] 
		public event OnPartListHandler OnPartList;

		/// <summary>
		/// Seven values per part, with size kept as a long, as in FireObjectList.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
			if (OnPartList != null) {
				S3PartListEventArgs e = new S3PartListEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._PartNumber = partNumber;
				e._ObjectName = objectName;
				e._LastModified = lastModified;
				e._Size = size;
				e._ETag = ETag;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnPartList, e);
						}
						else
							this.OnPartList(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the PartList event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// This event fires once for each common prefix returned when listing objects.
		/// </summary>
		[Description("This event fires once for each common prefix returned when listing objects.")] 
		public event OnPrefixListHandler OnPrefixList;

		/// <summary>
		/// Passes one bucket name and common prefix per call.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePrefixList(string bucketName, string prefix) {
			if (OnPrefixList != null) {
				S3PrefixListEventArgs e = new S3PrefixListEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._BucketName = bucketName;
				e._Prefix = prefix;
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnPrefixList, e);
						}
						else
							this.OnPrefixList(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the PrefixList event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// This event fires during an upload or download to indicate transfer progress.
		/// </summary>
		[Description("This event fires during an upload or download to indicate transfer progress.")] 
		public event OnProgressHandler OnProgress;

		/// <summary>
		/// percentDone is taken from the engine as given. It is not recomputed from
		/// bytesTransferred and totalBytes here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			if (OnProgress != null) {
				S3ProgressEventArgs e = new S3ProgressEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._TotalBytes = totalBytes;
				e._PercentDone = percentDone;
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnProgress, e);
						}
						else
							this.OnProgress(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the Progress event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// Fired after the server presents its certificate to the client.
		/// </summary>
		[Description("Fired after the server presents its certificate to the client.")] 
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

		/// <summary>
		/// accept works like interrupt in FireFragmentComplete: element 0 seeds e.Accept, and the
		/// handler's final value is written back after dispatch. The certificate bytes are stored
		/// by reference, not copied.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				S3SSLServerAuthenticationEventArgs e = new S3SSLServerAuthenticationEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				// Read outside the try block, so a null or empty array throws to the caller
				// instead of being recorded as an event error.
				e._Accept = accept[0];
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnSSLServerAuthentication, e);
						}
						else
							this.OnSSLServerAuthentication(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				// Written back even when the handler threw, so a handler that set Accept before
				// failing still decides the outcome.
				accept[0] = e._Accept;
			}
		}

		/// <summary>
		/// Fired when secure connection progress messages are available.
		/// </summary>
		[Description("Fired when secure connection progress messages are available.")] 
		public event OnSSLStatusHandler OnSSLStatus;

		/// <summary>
		/// Carries a single message string and follows the shared dispatch and error path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				S3SSLStatusEventArgs e = new S3SSLStatusEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Message = message;
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnSSLStatus, e);
						}
						else
							this.OnSSLStatus(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the SSLStatus event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// This event fires when a document starts transferring (after the headers).
		/// </summary>
		[Description("This event fires when a document starts transferring (after the headers).")] 
		public event OnStartTransferHandler OnStartTransfer;

		/// <summary>
		/// Carries only the direction code, like FireEndTransfer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (OnStartTransfer != null) {
				S3StartTransferEventArgs e = new S3StartTransferEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Direction = direction;
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnStartTransfer, e);
						}
						else
							this.OnStartTransfer(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the StartTransfer event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// Fired while a document transfers (delivers document).
		/// </summary>
		[Description("Fired while a document transfers (delivers document).")] 
		public event OnTransferHandler OnTransfer;

		/// <summary>
		/// The data chunk is kept as the raw byte array in _TextB. The Charset set above comes from
		/// the engine.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer != null) {
				S3TransferEventArgs e = new S3TransferEventArgs();
				e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;
				try {
						if (invoker != null && (!invoker.Equals(System.Threading.SynchronizationContext.Current))) {						
							InvokeEvent(OnTransfer, e);
						}
						else
							this.OnTransfer(this, e); 
				}
				catch (Exception e_) {
					CryptoException ce_ = new CryptoException(e_, -1, "An unhandled error occurred in the Transfer event handler: " + e_.Message);
					ReportEventError(ce_);
					obj.SetError(ce_);
				}
				
			}
		}

		/// <summary>
		/// Raises OnError on the current thread without going through InvokeThrough and without a
		/// try/catch. Charset is not set on these arguments, unlike in the Fire methods.
		/// </summary>
		private void ReportEventError(CryptoException ce) {
			if (OnError != null) {
				S3ErrorEventArgs args = new S3ErrorEventArgs();
				args._ErrorCode = ce.GetCode();
				args._Description = ce.GetDescription();
				this.OnError(this, args);
			}
		}

		//Invoke Target
		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Threading.SynchronizationContext InvokeThrough {
			// Null turns marshalling off. Any SynchronizationContext makes handlers run through
			// its Post whenever an event is fired from another context.
			get {
				return this.invoker;
			}
			set {
				this.invoker = value;
			}
		}

		/// <summary>
		/// Runs a handler on the InvokeThrough context and blocks the calling thread until it has
		/// run. The lock on syncObj keeps events from one component from overlapping. The finally
		/// clause sets finished even when the handler throws, so the wait loop always ends. Such an
		/// exception is thrown again here and reaches the Fire method's catch block.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			// syncObj is the same object the engine was built with.
			lock (this.syncObj) {
				bool finished = false;
				System.Exception handlerError = null;
				// Post is asynchronous, so completion is detected only through the finished flag
				// set by the posted delegate.
				this.invoker.Post(delegate (object o) {
					try {
						// DynamicInvoke wraps handler exceptions in a TargetInvocationException.
						// The catch unwraps it, so the Fire method's message shows the handler's
						// own exception.
						onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
					} catch (System.Exception ex) { handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally {
						finished = true;
					}
				}, null);

				// Rechecks the flag after each ThreadWaiter.Wait call on syncObj until the posted
				// delegate has run.
				while (!finished) {
					ThreadWaiter.Wait(syncObj, 10);
				}
				if (handlerError != null) throw handlerError;
			}
		}


		/// <summary>
		/// Both directions reach the engine, the setter directly and the getter through the
		/// CryptoBase cast. The value is not stored in this class.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public Object SyncRoot {
			set {obj.SetSyncRoot(value);}
			get {return ((CloudStorage2.CryptoBase)obj).GetSyncRoot();}
		}

		/// <summary>
		/// Like every property below, this forwards straight to the engine with no RTKCheck. A
		/// CryptoException from either accessor is rethrown as a CloudStorageException tagged "S3".
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue("")] [Category("S3")] [Description("This property includes the access key to use for authentication.")]
		public String AccessKey {
			get {
				try {
					return obj.GetAccessKey();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetAccessKey(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The enum is cast to and from an int. An int from the engine with no matching member
		/// still casts without error.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue(S3AccessPolicies.ptPrivate)] [Category("S3")] [Description("This property includes the canned access policy to apply to a bucket or object.")]
		public S3AccessPolicies AccessPolicy {
			get {
				try {
					return (S3AccessPolicies)(obj.GetAccessPolicy());
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetAccessPolicy((int)value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The bucket that the bucket-level methods without a bucket argument, such as CreateBucket
		/// and DeleteBucket, rely on through the engine.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue("")] [Category("S3")] [Description("This property selects a bucket.")]
		public String Bucket {
			get {
				try {
					return obj.GetBucket();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetBucket(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Each read builds a new S3BucketList around the engine's collection, so reading it twice
		/// gives two wrapper objects.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)] [Category("S3")] [Description("This property includes the collection of buckets.")]
		public S3BucketList Buckets {
			get {
				try {
					return new S3BucketList(obj.GetBuckets(), true);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Stored as an int in the engine. The default cmNone matches the constructor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue(S3CompressionMethods.cmNone)] [Category("S3")] [Description("Specifies an optional compression method.")]
		public S3CompressionMethods CompressionMethod {
			get {
				try {
					return (S3CompressionMethods)(obj.GetCompressionMethod());
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetCompressionMethod((int)value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// One of the four values that ResetHeaders clears to an empty string.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("This property includes content disposition to send for an object.")]
		public String ContentDisposition {
			get {
				try {
					return obj.GetContentDisposition();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetContentDisposition(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Maps to the engine's object content type. ResetHeaders also clears it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("This property includes the content type to send for an object.")]
		public String ContentType {
			get {
				try {
					return obj.GetObjectContentType();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetObjectContentType(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The DefaultValue eaAES matches the value the constructor sets through
		/// SetEncryptionAlgorithm.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue(S3EncryptionAlgorithms.eaAES)] [Category("S3")] [Description("This property includes the encryption algorithm.")]
		public S3EncryptionAlgorithms EncryptionAlgorithm {
			get {
				try {
					return (S3EncryptionAlgorithms)(((CloudStorage2.IEngineOptions)obj).GetSyncRoot());
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetEncryptionAlgorithm((int)value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Hidden serialization keeps the password out of designer-generated code, and
		/// Browsable(false) keeps it off the property grid.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("This property includes the encryption password.")]
		public String EncryptionPassword {
			get {
				try {
					return ((CloudStorage2.IEngineOptions)obj).ChildNodes();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					((CloudStorage2.IEngineOptions)obj).SetThreadUICulture(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The getter wraps the engine's settings in a new Firewall each time, or returns null. The
		/// setter unwraps, so null passes through both ways.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)] [Category("S3")] [Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get {
			try {
					CloudStorage2.FirewallSettings2 val = obj.GetFirewallSettings();
					return (val!=null) ? new nsoftware.CloudStorage.Firewall(val) : null;
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetFirewallSettings(value!=null ? value.Unwrap() : null);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The designer writes Firewall only when the getter returns a non-null object, which calls
		/// the engine again.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		private bool ShouldSerializeFirewall() { return this.Firewall != null; }

		/// <summary>
		/// The DefaultValue frNever matches the constructor's default.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue(S3FollowRedirects.frNever)] [Category("S3")] [Description("This property determines what happens when the server issues a redirect.")]
		public S3FollowRedirects FollowRedirects {
			get {
				try {
					return (S3FollowRedirects)(obj.GetFollowRedirects());
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetFollowRedirects((int)value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Read-only with no setter. ReadOnly(true) also greys it out in the property grid.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)] [DefaultValue(true)] [ReadOnly(true)] [Category("S3")] [Description("The current status of the component.")]
		public bool Idle {
			get {
				try {
					return obj.IsIdle();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue("")] [Category("S3")] [Description("This property includes the location of the local file.")]
		public String LocalFile {
			get {
				try {
					return ((CloudStorage2.IEngineOptions)obj).GetTimeoutSeconds();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					((CloudStorage2.IEngineOptions)obj).SetPartMarker(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Reads through GetLocalHostName but writes through SetLocalHost.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)] [DefaultValue("")] [Category("S3")] [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public String LocalHost {
			get {
				try {
					return obj.GetLocalHostName();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetLocalHost(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Wraps the engine's metadata collection, which AddMetadata adds to. It is marked Content
		/// so the designer serializes its items.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)] [Category("S3")] [Description("This property includes a collection of metadata items.")]
		public S3MetadataList Metadata {
			get {
				try {
					return new S3MetadataList(obj.GetMetadata(), false);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The setter gives the engine a clone, so later changes to the caller's array do not
		/// change what gets uploaded. The getter returns the engine's array without copying it
		/// here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [Category("S3")] [Description("This property includes the data that were downloaded or that should be uploaded.")]
		public byte[] ObjectDataB {
			get {
				try {
					return obj.GetObjectData();				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetObjectBytes(value != null ? (byte[]) value.Clone() : null);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}
		/// <summary>
		/// Text view of the same data as ObjectDataB, converted with the engine's current charset.
		/// With UTF-8, for example, a single "é" becomes two bytes on set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("This property includes the data that were downloaded or that should be uploaded.")]
		public String ObjectData {
			get {
				try {
					return CloudStorage2.TextDecoder.Decode(obj.GetObjectData(), ((CloudStorage2.CryptoBase)obj).GetCharsetName());				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetObjectBytes(CloudStorage2.TextDecoder.Encode(value, ((CloudStorage2.CryptoBase)obj).GetCharsetName()));
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Gives the engine the array that ByteArrayHelper.CopyRange returns for offset and length,
		/// rather than the whole buffer that ObjectDataB's setter takes.
		/// </summary>
		public void SetObjectData(byte[] value, int offset, int length) {
			try {
					obj.SetObjectBytes(CloudStorage2.ByteArrayHelper.CopyRange(value, offset, length));
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("This property includes the delimiter string to use when listing objects.")]
		public String ObjectDelimiter {
			get {
				try {
					return obj.GetObjectDelimiter();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetObjectDelimiter(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Paging value for object listings. It is forwarded with no checks here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("This property includes a marker indicating what page of objects to return next.")]
		public String ObjectMarker {
			get {
				try {
					return obj.GetObjectMarker();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetObjectMarker(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Forwarded unchanged to the engine to restrict object listings.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("This property includes a prefix used to restrict the results returned when listing objects.")]
		public String ObjectPrefix {
			get {
				try {
					return obj.GetObjectPrefix();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetObjectPrefix(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Like Buckets, this returns a new wrapper over the engine's collection on each read.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)] [Category("S3")] [Description("This property includes a collection of objects.")]
		public S3ObjectList Objects {
			get {
				try {
					return new S3ObjectList(obj.GetObjects(), true);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Free-form headers held by the engine. ResetHeaders empties them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("Other headers as determined by the user (optional).")]
		public String OtherHeaders {
			get {
				try {
					return obj.GetCustomHeaders();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetCustomHeaders(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The default false matches the constructor's SetOverwrite(false).
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue(false)] [Category("S3")] [Description("This property determines if local files are overwritten.")]
		public bool Overwrite {
			get {
				try {
					return obj.GetOverwrite();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetOverwrite(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Wraps the engine's response headers from the last request in a new HeaderList on each
		/// read.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)] [Category("S3")] [Description("This property includes a collection of headers returned from the last request.")]
		public HeaderList ParsedHeaders {
			get {
				try {
					return new nsoftware.CloudStorage.HeaderList(obj.GetResponseHeaders(), true);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("This property includes a marker indicating what page of parts to return next.")]
		public String PartMarker {
			get {
				try {
					return obj.GetPartsMarker();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetPartsMarker(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// A new S3PartList wrapper over the engine's part collection on each read.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)] [Category("S3")] [Description("This property includes a collection of multipart upload parts.")]
		public S3PartList Parts {
			get {
				try {
					return new S3PartList(obj.GetParts(), true);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Same null-preserving wrap and unwrap as Firewall.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)] [Category("S3")] [Description("A set of properties related to proxy access.")]
		public Proxy Proxy {
			get {
			try {
					CloudStorage2.AuthCredentials val = obj.GetProxySettings();
					return (val!=null) ? new nsoftware.CloudStorage.Proxy(val) : null;
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetProxySettings(value!=null ? value.Unwrap() : null);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// As with Firewall, serialization depends on the getter returning non-null.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		private bool ShouldSerializeProxy() { return this.Proxy != null; }

		/// <summary>
		/// The same engine collection that AddQueryParam adds to, wrapped anew on each read.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)] [Category("S3")] [Description("This property includes the additional query parameters to be included in the request.")]
		public S3QueryParamList QueryParams {
			get {
				try {
					return new S3QueryParamList(obj.GetQueryParams(), false);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The requested byte range. ResetHeaders clears it together with the headers and content
		/// fields.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("This property includes the range of bytes to request.")]
		public String Range {
			get {
				try {
					return obj.GetRange();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetRange(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The designer default "us-east-1" is the same string the constructor sets.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue("us-east-1")] [Category("S3")] [Description("This property includes the region the component will make requests against.")]
		public String Region {
			get {
				try {
					return obj.GetRegion();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetRegion(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Kept in the engine. Like AccessKey, it is Visible, so the designer can write its value
		/// into generated code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue("")] [Category("S3")] [Description("This property includes the secret key to use for authentication.")]
		public String SecretKey {
			get {
				try {
					return obj.GetSecretKey();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetSecretKey(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue(S3ServiceProviders.spAmazonS3)] [Category("S3")] [Description("This property includes the S3 service provider to use.")]
		public S3ServiceProviders ServiceProvider {
			get {
				try {
					return (S3ServiceProviders)(obj.GetServiceProvider());
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetServiceProvider((int)value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)] [Category("S3")] [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Certificate SSLAcceptServerCert {
			// Null passes through. Otherwise the engine's certificate is wrapped in a new
			// Certificate on each read.
			get {
			try {
					CloudStorage2.Certificate4 val = obj.GetLocalCertificate();
					return (val!=null) ? new nsoftware.CloudStorage.Certificate(val) : null;
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetLocalCertificate(value!=null ? value.Unwrap() : null);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Serialized only when a certificate is set.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)] [Category("S3")] [Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Certificate SSLCert {
			// Reads and writes the engine's client certificate, with the same null pass-through as
			// above.
			get {
			try {
					CloudStorage2.Certificate4 val = obj.GetClientCertificate();
					return (val!=null) ? new nsoftware.CloudStorage.Certificate(val) : null;
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetClientCertificate(value!=null ? value.Unwrap() : null);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		private bool ShouldSerializeSSLCert() { return SSLCert != null; }

		/// <summary>
		/// The default sslpAutomatic matches the constructor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue(S3SSLProviders.sslpAutomatic)] [Category("S3")] [Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
		public S3SSLProviders SSLProvider {
			get {
				try {
					return (S3SSLProviders)(obj.GetSslProviderKind());
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetSslProviderKind((int)value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)] [ReadOnly(true)] [Category("S3")] [Description("The server certificate for the last established connection.")]
		public Certificate SSLServerCert {
			// Read-only. It is rebuilt from the engine's remote certificate on each read and is
			// null when the engine has none.
			get {
			try {
					CloudStorage2.Certificate4 val = obj.GetRemoteCertificate();
					return (val!=null) ? new nsoftware.CloudStorage.Certificate(val) : null;
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Always false, so the designer never writes this per-connection value into code.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		private bool ShouldSerializeSSLServerCert() { return false; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue(0L)] [Category("S3")] [Description("This property includes the byte offset from which to resume the upload or download.")]
		public long StartByte {
			get {
				try {
					return ((CloudStorage2.IEngineOptions)obj).GetThreadCulture();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					((CloudStorage2.IEngineOptions)obj).SetStartByte(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// The getter reads through an ExpectSession cast and the setter calls the engine directly.
		/// The default 60 matches the constructor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)] [DefaultValue(60)] [Category("S3")] [Description("The timeout for the component.")]
		public int Timeout {
			get {
				try {
					return ((CloudStorage2.ExpectSession)obj).GetTimeoutSeconds();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetTimeoutSeconds(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Forwarded as a boolean with no checks here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue(true)] [Category("S3")] [Description("This method includes whether to use SSL/TLS when connecting.")]
		public bool UseSSL {
			get {
				try {
					return obj.GetUseSsl();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetUseSsl(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Forwarded unchanged. The designer default is true.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue(true)] [Category("S3")] [Description("This property determines which URL style to use when making requests.")]
		public bool UseVirtualHosting {
			get {
				try {
					return obj.GetUseVirtualHosting();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetUseVirtualHosting(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Forwarded unchanged as the version the engine makes requests against.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("This property includes the object version to make requests against.")]
		public String VersionId {
			get {
				try {
					return obj.GetVersionId();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetVersionId(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Paging value for version listings, forwarded like ObjectMarker.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)] [DefaultValue("")] [Category("S3")] [Description("This property includes a marker indicating what page of object versions to return next.")]
		public String VersionMarker {
			get {
				try {
					return obj.GetVersionMarker();
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
			set {
				try {
					obj.SetVersionMarker(value);
				}
				catch(CloudStorage2.CryptoException ex) {
					throw new CloudStorageException(ex, "S3");
				}
			}
		}

		/// <summary>
		/// Like every method below, RTKCheck runs before the try block, so a failed runtime-key
		/// validation is not turned into a CloudStorageException.
		/// </summary>
		public void AbortMultipartUpload(string objectName, string uploadId) {
			RTKCheck();
			try {
				obj.AbortUpload(objectName, uploadId);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Adds to the engine's collection exposed by Metadata.
		/// </summary>
		public void AddMetadata(string name, string value) {
			RTKCheck();
			try {
				obj.AddMetadataItem(name, value);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Adds to the engine's collection exposed by QueryParams.
		/// </summary>
		public void AddQueryParam(string name, string value) {
			RTKCheck();
			try {
				obj.AddQueryParameter(name, value);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Forwards the object name to the engine's append operation.
		/// </summary>
		public void AppendObject(string objectName) {
			RTKCheck();
			try {
				obj.AppendToObject(objectName);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Returns the engine's boolean result directly.
		/// </summary>
		public bool BucketExists() {
			RTKCheck();
			try {
				return obj.CheckBucketExists();}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Returns the engine's boolean result directly.
		/// </summary>
		public bool CheckVersioningEnabled() {
			RTKCheck();
			try {
				return obj.IsVersioningEnabled();}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Forwards the object name and upload id unchanged.
		/// </summary>
		public void CompleteMultipartUpload(string objectName, string uploadId) {
			RTKCheck();
			try {
				obj.CompleteUpload(objectName, uploadId);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// A few fixed keys are answered here, without RTKCheck or the engine. Every other string
		/// is validated and then passed to the engine.
		/// </summary>
		public string Config(string configurationString) {
			// Exact, case-sensitive matches only. "nodeid", for example, falls through to the
			// engine.
			if (configurationString == "NodeID") return CloudStorage2.SystemInfo2.GetNodeId();
			else if (configurationString == "BuildInfo") return "24.0.9046";
			else if (configurationString == "MajorVersion") return "24";
			else if (configurationString == "LicenseInfo") return CloudStorage2.LicenseHelper2.GetLicenseInfo(96, typeof(S3), rtk, "");
			else if (configurationString.StartsWith("SetEditionAndPlat=", System.StringComparison.InvariantCulture)) {
				CloudStorage2.LicenseHelper2.SetEditionAndPlatform(configurationString.Substring("SetEditionAndPlat=".Length));
				return "";
			}
			// Matched case-insensitively after trimming, and only if an "=" appears after the
			// first character. For example, " usefipscompliantapi=true" enables FIPS mode with the
			// current rtk and then continues to the engine.
			if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
				CloudStorage2.LicenseHelper2.EnableFipsCompliance(rtk);
			}
			// Validated only after the special keys, so those keys work before any runtime key
			// passes.
			RTKCheck();
			try {
				return obj.ApplyConfigProperty(configurationString);
			} catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Forwards the source name, destination bucket and destination name in that order.
		/// </summary>
		public void CopyObject(string srcObjectName, string destBucket, string destObjectName) {
			RTKCheck();
			try {
				obj.CopyObjectTo(srcObjectName, destBucket, destObjectName);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Forwards all five arguments unchanged to the engine's part-copy call.
		/// </summary>
		public void CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
			RTKCheck();
			try {
				obj.CopyPartTo(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// No arguments, so the engine works from its own state, such as Bucket.
		/// </summary>
		public void CreateBucket() {
			RTKCheck();
			try {
				obj.CreateNewBucket();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		public void CreateObject(string objectName) {
			RTKCheck();
			try {
				obj.CreateNewObject(objectName);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Like CreateBucket, it takes no arguments and relies on engine state.
		/// </summary>
		public void DeleteBucket() {
			RTKCheck();
			try {
				obj.RemoveBucket();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Forwards the object name to the engine's remove call.
		/// </summary>
		public void DeleteObject(string objectName) {
			RTKCheck();
			try {
				obj.RemoveObject(objectName);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Takes no arguments and forwards to the engine.
		/// </summary>
		public void DisableVersioning() {
			RTKCheck();
			try {
				obj.DisableBucketVersioning();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Reaches the engine's Yield through an ExpectSession cast.
		/// </summary>
		public void DoEvents() {
			RTKCheck();
			try {
				((CloudStorage2.ExpectSession)obj).Yield();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Takes no arguments and forwards to the engine.
		/// </summary>
		public void EnableVersioning() {
			RTKCheck();
			try {
				obj.EnableBucketVersioning();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Returns the engine's location string unchanged.
		/// </summary>
		public string GetBucketLocation() {
			RTKCheck();
			try {
				return obj.GetLocation();}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// expires is passed through without range checks here.
		/// </summary>
		public string GetLink(string objectName, int expires) {
			RTKCheck();
			try {
				return obj.GetObjectLink(objectName, expires);}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Forwards the object name to the engine's download call.
		/// </summary>
		public void GetObject(string objectName) {
			RTKCheck();
			try {
				obj.DownloadObject(objectName);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Forwards the object name to the engine's info call.
		/// </summary>
		public void GetObjectInfo(string objectName) {
			RTKCheck();
			try {
				obj.RetrieveObjectInfo(objectName);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Goes through RTKCheck like any other method before calling the engine.
		/// </summary>
		public void Interrupt() {
			RTKCheck();
			try {
				obj.InterruptSession();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Takes no arguments and forwards to the engine.
		/// </summary>
		public void ListBuckets() {
			RTKCheck();
			try {
				obj.ListAllBuckets();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Takes no arguments and forwards to the engine.
		/// </summary>
		public void ListMultipartUploads() {
			RTKCheck();
			try {
				obj.ListUploads();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Takes no arguments and forwards to the engine.
		/// </summary>
		public void ListObjects() {
			RTKCheck();
			try {
				obj.ListAllObjects();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Forwards the object name and upload id unchanged.
		/// </summary>
		public void ListParts(string objectName, string uploadId) {
			RTKCheck();
			try {
				obj.ListUploadParts(objectName, uploadId);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Takes no arguments and forwards to the engine.
		/// </summary>
		public void ListVersions() {
			RTKCheck();
			try {
				obj.ListObjectVersions();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Delegates entirely to the engine's reset. No fields of this class are touched.
		/// </summary>
		public void Reset() {
			RTKCheck();
			try {
				obj.ResetConnectionState();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Clears other headers, content type, content disposition and range, in that order. If one
		/// call throws, the ones after it keep their old values.
		/// </summary>
		public void ResetHeaders() {
			RTKCheck();
			try {
				obj.SetCustomHeaders("");
				obj.SetObjectContentType("");
				obj.SetContentDisposition("");
				obj.SetRange("");
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// The method, object name and body are forwarded unchanged.
		/// </summary>
		public void SendCustomRequest(string httpMethod, string objectName, string requestBody) {
			RTKCheck();
			try {
				obj.SendCustom(httpMethod, objectName, requestBody);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// The explicit StreamAdapter cast runs inside the try, but only a CryptoException is
		/// translated. Any other exception from the cast or the call passes through as is.
		/// </summary>
		public void SetDownloadStream(System.IO.Stream downloadStream) {
			RTKCheck();
			try {
				obj.SetDownloadTarget((CloudStorage2.StreamAdapter)downloadStream);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Same cast and exception handling as SetDownloadStream.
		/// </summary>
		public void SetUploadStream(System.IO.Stream uploadStream) {
			RTKCheck();
			try {
				obj.SetUploadSource((CloudStorage2.StreamAdapter)uploadStream);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Returns the engine's string for the new upload. UploadPart, CompleteMultipartUpload,
		/// AbortMultipartUpload and ListParts each take an uploadId string.
		/// </summary>
		public string StartMultipartUpload(string objectName) {
			RTKCheck();
			try {
				return obj.BeginMultipartUpload(objectName);}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Takes no arguments and forwards to the engine.
		/// </summary>
		public void UpdateBucketACL() {
			RTKCheck();
			try {
				obj.UpdateBucketAcl();
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// Forwards the object name unchanged.
		/// </summary>
		public void UpdateObjectACL(string objectName) {
			RTKCheck();
			try {
				obj.UpdateObjectAcl(objectName);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

		/// <summary>
		/// partNumber and uploadId go to the engine unchanged, with no range check here.
		/// </summary>
		public void UploadPart(string objectName, int partNumber, string uploadId) {
			RTKCheck();
			try {
				obj.UploadObjectPart(objectName, partNumber, uploadId);
			}
			catch(CloudStorage2.CryptoException ex) {
				throw new CloudStorageException(ex, "S3");
			}
		}

	}
}
