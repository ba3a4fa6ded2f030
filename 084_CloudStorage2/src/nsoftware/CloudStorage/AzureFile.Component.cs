/*
 * Exposes an Azure file-share client as a designer-friendly component whose properties and
 * operations forward to one AzureFileCore engine, turning the engine's CryptoException into
 * CloudStorageException. The engine is created with this object and a shared lock object, and it
 * reports activity back through the public Fire methods; each builds an event-args object and runs
 * the subscribed handlers, either directly or marshaled through the InvokeThrough
 * SynchronizationContext. Licensing is checked at construction, either by validating a supplied
 * runtime key or through LicenseManager, and RTKCheck guards every public operation so a supplied
 * key is validated only once per instance. Dispose releases the LicenseManager license and the
 * engine before the base component cleanup.
 */
namespace nsoftware.CloudStorage {
    using System;
    using System.ComponentModel;

    using Reflection = System.Reflection;
    using System.Threading;

    using CloudStorage2;

    [LicenseProviderAttribute(typeof(nsoftware.CloudStorage.AzureFileExtraValues))]
    [DefaultEventAttribute("OnTransfer")]
    public class AzureFile : System.ComponentModel.Component, IShareListEvents, ITransferEvents, ISslEventSink {

        /// <summary>
        /// The engine that every property, method and SyncRoot forwards to. It is created once in
        /// the constructor and disposed in MyDispose, and it receives this object so it can call
        /// the Fire methods below.
        /// </summary>
        private AzureFileCore obj;
        /// <summary>
        /// Handed to AzureFileCore together with this object, and used as the lock and wait object
        /// in InvokeEvent while a marshaled handler runs.
        /// </summary>
        private Object syncObj; 
        /// <summary>
        /// Runtime key. It is set by the constructor or the RuntimeLicense setter, filled on demand
        /// by the RuntimeLicense getter, and read by RTKCheck and by Config's LicenseInfo and FIPS
        /// branches.
        /// </summary>
        private string rtk;

        /// <summary>
        /// Becomes true only after ValidateRuntimeKey returns without throwing, so later RTKCheck
        /// calls on this instance skip validation.
        /// </summary>
        private bool rtk_pass = false;
        
        /// <summary>
        /// One static object passed to both LicenseManager.LockContext and UnlockContext, because
        /// the context can only be unlocked with the same object that locked it.
        /// </summary>
        private static Object licenseManagerLock = new Object();
        private static Object httpCtx = null;
	
       	/// <summary>
       	/// Returns httpCtx when it is set, and otherwise the result of GetHttpContextBase. Any
       	/// exception becomes null, so the constructor falls through to its default licensing branch
       	/// instead of failing.
       	/// </summary>
       	private static Object GetHttpContext() {
            try {
                return httpCtx != null ? httpCtx : GetHttpContextBase();
            } catch {
                return null;
            }
        }
		
		/// <summary>
		/// Returns null in every case, so GetHttpContext is non-null only when httpCtx holds a
		/// value.
		/// </summary>
		private static Object GetHttpContextBase() {
            return null;
        }


        /// <summary>
        /// Delegates to the main constructor with no container and no runtime key, so licensing
        /// goes through the LicenseManager branches.
        /// </summary>
        public AzureFile()
            : this((System.ComponentModel.IContainer)null, null) {
        }

        /// <summary>
        /// Delegates with a runtime key and no container, so the main constructor validates the key
        /// through RTKCheck instead of consulting LicenseManager.
        /// </summary>
        public AzureFile(string rtk)
            : this((System.ComponentModel.IContainer)null, rtk) {
        }

        /// <summary>
        /// Delegates with a container but no key. The container registration lets the container
        /// dispose this component along with itself.
        /// </summary>
        public AzureFile(System.ComponentModel.IContainer container)
            : this(container, null) {
        }


        public AzureFile(System.ComponentModel.IContainer container, string rtk) {

            // Registering here ties this instance's Dispose to the container's Dispose.
            if (container != null) container.Add(this);

            // Defaults are pushed into the engine before any licensing work. Timeout 60, Overwrite
            // false, and empty Authorization and LocalFile agree with those properties'
            // DefaultValue attributes, which designers compare against when deciding what to
            // persist. A CryptoException from any of these calls is caught and dropped: the
            // remaining setup calls are skipped, but construction continues.
            try {
                syncObj = new Object();
                // The engine gets this object as its event sink and syncObj as the shared lock
                // object. The casts to CryptoBase and IEngineOptions on the next lines reach
                // members declared on those types.
                obj = new AzureFileCore(this, syncObj);
                ((CryptoBase)obj).SetLabel("CloudStorage");
                ((CryptoBase)obj).SetDescription("9046");
                obj.SetAuthorization("");
                ((IEngineOptions)obj).SetEncryptionAlgorithm(0);
                obj.SetLocalFile("");
                obj.SetOverwrite(false);
                obj.SetSslProviderKind(0);
                obj.SetTimeoutSeconds(60);
            }
            catch (CryptoException e) { }

            // Licensing takes one of three paths. An explicit key is validated at once. A non-null
            // HTTP context at runtime validates under a temporary runtime LicenseContext, with
            // failures ignored. Otherwise plain LicenseManager.Validate runs, which throws
            // LicenseException when no valid license exists, so the constructor fails.
            if (rtk != null) {
                this.rtk = rtk;
                // Validating now makes a bad key throw from the constructor rather than from the
                // first operation.
                RTKCheck();
            } else if (GetHttpContext() != null
                    && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
                // Locking on the LicenseManager type keeps two constructors in this process from
                // interleaving their swaps of the process-wide CurrentContext.
                lock (typeof(System.ComponentModel.LicenseManager)) { 
                    System.ComponentModel.LicenseContext prev_ctx = System.ComponentModel.LicenseManager.CurrentContext;
                    try {
                        // The current context is saved on the line above so the finally block can
                        // put it back after validating under a runtime context.
                        System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
                        // LockContext stops other code from replacing CurrentContext while
                        // Validate runs under the temporary context.
                        System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
                        // On this path the returned License is discarded and any exception,
                        // including a LicenseException, is swallowed by the empty catch below.
                        System.ComponentModel.LicenseManager.Validate(typeof(AzureFile), this);
                    } catch (Exception) {} finally {
                        // Unlocking comes before restoring, because LicenseManager rejects
                        // assignments to CurrentContext while the context is locked.
                        System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
                        System.ComponentModel.LicenseManager.CurrentContext = prev_ctx;
                    }
                }
            } else {
                // The License is kept in objTemp so that MyDispose can dispose it with the
                // component.
                objTemp = System.ComponentModel.LicenseManager.Validate(typeof(AzureFile), this);
            }
        }

        [DescriptionAttribute("Information about the component. Click to visit the product web page.")]
        [EditorAttribute(typeof(nsoftware.CloudStorage.AboutAzureFileTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValueAttribute("Cloud Storage 2024 - www.vendor.example")]
        [ParenthesizePropertyNameAttribute(true)]
        public string About {
            // The getter returns a fixed string that differs from the DefaultValue attribute.
            get { 
                return "Cloud Storage 2024 [Build 9046]";
            }
            // Assignments, such as those from a designer, are accepted and ignored.
            set { }
        }

        [CategoryAttribute("AzureFile")]
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
	    [DefaultValue("")]
        [DescriptionAttribute("Runtime license key (derived automatically from the development license).")]
        public string RuntimeLicense {
            get { 
                    // A non-empty stored key is returned as is. A null or empty key triggers a
                    // derivation attempt, and a successful attempt is cached in rtk for later
                    // reads.
                    if ((rtk != null) && (rtk.Length > 0)) return rtk; else {
					   try {
						  // ci is passed by reference to GetRuntimeKey. Its value afterwards is
						  // not used here.
						  int ci = 0;
						  // If derivation throws, the empty catch leaves rtk unchanged, so the
						  // getter falls back to the empty string below.
						  rtk = CloudStorage2.LicenseHelper2.GetRuntimeKey(64, typeof(AzureFile), ref ci);
					   } catch {}
                       // Callers never receive null from this getter, only a key or "".
                       return (rtk == null) ? "" : rtk;
					}
            }
            set { 
					// Null and empty values are ignored and leave any existing key in place.
					if ((value != null) && (value.Length > 0)) {
						rtk = value;
					} 
					// "-" is first stored by the branch above and then cleared here, so the next
					// read tries to derive a key again. rtk_pass is not reset, so a key already
					// validated is not checked again.
					if (value == "-") rtk = null; 
            } 
        }

        /// <summary>
        /// Runs at the start of every public operation, at the end of Config, and in the
        /// constructor when a key is supplied. It is cheap after the first success because of
        /// rtk_pass.
        /// </summary>
        private void RTKCheck() {
            if (!rtk_pass) {
                // If this throws, rtk_pass stays false and the next operation retries validation.
                // The exception reaches the caller unwrapped, because each caller invokes RTKCheck
                // outside its try block.
                LicenseHelper2.ValidateRuntimeKey(64, typeof(AzureFile), rtk);
                rtk_pass = true;
            }
        }


        /// <summary>
        /// Holds the License returned on the default constructor path. It stays null when a runtime
        /// key was supplied or when the HTTP-context branch ran.
        /// </summary>
        System.ComponentModel.License objTemp;
        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        private void MyDispose() {
            // Clearing the field after disposing keeps a second Dispose call from disposing the
            // same License twice.
            if (objTemp != null) {
                objTemp.Dispose();
                objTemp = null;
            }
            if (obj != null) obj.Dispose();
        }
        /// <summary>
        /// The finally block makes base.Dispose run even when MyDispose throws. For a component
        /// sited in a container, that base call is what removes it from the container.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
              MyDispose();
            } finally {
              base.Dispose(disposing);
            }
        }

        /* BEGIN EVENT SECTION */

        private OnEndTransferHandler onEndTransfer;
        /// <summary>
        /// Backing fields for the events, one per event. Null means there are no subscribers, and
        /// each Fire method checks for that before building event args. onError is also read
        /// directly by ReportEventError.
        /// </summary>
        private OnErrorHandler onError;
        private OnFragmentCompleteHandler onFragmentComplete;
        private OnHeaderHandler onHeader;
        private OnLogHandler onLog;
        private OnProgressHandler onProgress;
        private OnResourceListHandler onResourceList;
        private OnShareListHandler onShareList;
        private OnSSLServerAuthenticationHandler onSSLServerAuthentication;
        private OnSSLStatusHandler onSSLStatus;
        private OnStartTransferHandler onStartTransfer;
        private OnTransferHandler onTransfer;

        /// <summary>
        /// Each event has its own delegate type. Handlers receive this component as sender and an
        /// args object filled from the Fire method's parameters.
        /// </summary>
        public delegate void OnEndTransferHandler(object sender, AzureFileEndTransferEventArgs e);
        [DescriptionAttribute("This event fires when a document finishes transferring.")]
        public event OnEndTransferHandler OnEndTransfer {
            // Lock-free subscribe: read the current delegate, combine it with the new handler, and
            // publish the result only if the field still holds what was read. For example, with A
            // subscribed, two threads adding B and C concurrently each combine from A; one stores
            // A+B, the other's CompareExchange returns A+B instead of A, so it retries and stores
            // A+B+C.
            add {
                OnEndTransferHandler p = onEndTransfer;
                OnEndTransferHandler p2;
                do {
                    p2 = p;
                    OnEndTransferHandler p3 = (OnEndTransferHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onEndTransfer, p3, p2);
                } while (p != p2);
            }
            // Same retry loop as add. Delegate.Remove drops the last matching entry, so with A+B+A
            // removing A leaves A+B. Removing an unsubscribed handler leaves the list unchanged,
            // and removing the last handler stores null.
            remove {
                OnEndTransferHandler p = onEndTransfer;
                OnEndTransferHandler p2;
                do {
                    p2 = p;
                    OnEndTransferHandler p3 = (OnEndTransferHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onEndTransfer, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// Called by the engine, and hidden from IntelliSense. Nothing is allocated when there are
        /// no subscribers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireEndTransfer(int direction) {
            if (onEndTransfer != null) {
                AzureFileEndTransferEventArgs e = new AzureFileEndTransferEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._Direction = direction;
                try {
                    // Marshals through InvokeEvent only when a context is set and the raising
                    // thread is not already running under it. A call made on that context's own
                    // thread goes straight to the handlers, since posting and then waiting there
                    // could block on itself.
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onEndTransfer, e);
                    } else this.onEndTransfer(this, e);
                } catch (Exception ex) {
                    // A handler failure is wrapped with error code -1 and shown first to Error
                    // subscribers. It is then passed to the engine's SetError instead of being
                    // thrown, so the error reaches the engine rather than propagating out of this
                    // Fire method.
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
                    ReportEventError(ce);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
            }
        }

        /// <summary>
        /// Error args carry a numeric code and text, supplied by the engine or, through
        /// ReportEventError, taken from a wrapped handler exception.
        /// </summary>
        public delegate void OnErrorHandler(object sender, AzureFileErrorEventArgs e);
        [DescriptionAttribute("Fired when information is available about errors during data delivery.")]
        public event OnErrorHandler OnError {
            // Same compare-and-swap accessors as OnEndTransfer. Error subscribers also receive
            // failures from other events' handlers through ReportEventError.
            add {
                OnErrorHandler p = onError;
                OnErrorHandler p2;
                do {
                    p2 = p;
                    OnErrorHandler p3 = (OnErrorHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onError, p3, p2);
                } while (p != p2);
            }
            remove {
                OnErrorHandler p = onError;
                OnErrorHandler p2;
                do {
                    p2 = p;
                    OnErrorHandler p3 = (OnErrorHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onError, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// Raised by the engine with its own error code and description.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
            if (onError != null) {
                AzureFileErrorEventArgs e = new AzureFileErrorEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._ErrorCode = errorCode;
                e._Description = description;
                try {
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onError, e);
                    } else this.onError(this, e);
                } catch (Exception ex) {
                    // Unlike the other Fire methods, this catch does not call ReportEventError,
                    // which would run the same failing Error handlers again. The failure goes only
                    // to the engine through SetError.
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
            }
        }

        /// <summary>
        /// Fragment args report the completed fragment's number and the total count, and expose an
        /// Interrupt flag the handler may set.
        /// </summary>
        public delegate void OnFragmentCompleteHandler(object sender, AzureFileFragmentCompleteEventArgs e);
        [DescriptionAttribute("Fires after each fragment of a resumable upload is completed.")]
        public event OnFragmentCompleteHandler OnFragmentComplete {
            add {
                OnFragmentCompleteHandler p = onFragmentComplete;
                OnFragmentCompleteHandler p2;
                do {
                    p2 = p;
                    OnFragmentCompleteHandler p3 = (OnFragmentCompleteHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onFragmentComplete, p3, p2);
                } while (p != p2);
            }
            remove {
                OnFragmentCompleteHandler p = onFragmentComplete;
                OnFragmentCompleteHandler p2;
                do {
                    p2 = p;
                    OnFragmentCompleteHandler p3 = (OnFragmentCompleteHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onFragmentComplete, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// interrupt is a one-element array used as an in/out flag between the engine and the
        /// handler.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
            if (onFragmentComplete != null) {
                AzureFileFragmentCompleteEventArgs e = new AzureFileFragmentCompleteEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._FragmentNumber = fragmentNumber;
                e._FragmentCount = fragmentCount;
                // The engine's current value seeds the args, so a handler that doesn't touch
                // Interrupt leaves it as it was.
                e._Interrupt = interrupt[0];
                try {
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onFragmentComplete, e);
                    } else this.onFragmentComplete(this, e);
                } catch (Exception ex) {
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
                    ReportEventError(ce);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
                // Copied back after the handler runs, even if the handler threw. For example,
                // interrupt[0] false on entry and e.Interrupt set to true in the handler leaves
                // interrupt[0] true for the engine to read.
                interrupt[0] = e._Interrupt;
            }
        }

        /// <summary>
        /// Header args carry one field name and value per incoming header line.
        /// </summary>
        public delegate void OnHeaderHandler(object sender, AzureFileHeaderEventArgs e);
        [DescriptionAttribute("Fired every time a header line comes in.")]
        public event OnHeaderHandler OnHeader {
            add {
                OnHeaderHandler p = onHeader;
                OnHeaderHandler p2;
                do {
                    p2 = p;
                    OnHeaderHandler p3 = (OnHeaderHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onHeader, p3, p2);
                } while (p != p2);
            }
            remove {
                OnHeaderHandler p = onHeader;
                OnHeaderHandler p2;
                do {
                    p2 = p;
                    OnHeaderHandler p3 = (OnHeaderHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onHeader, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// Called once per header line, so a response with five header lines raises five events.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireHeader(string field, string value) {
            if (onHeader != null) {
                AzureFileHeaderEventArgs e = new AzureFileHeaderEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._Field = field;
                e._Value = value;
                try {
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onHeader, e);
                    } else this.onHeader(this, e);
                } catch (Exception ex) {
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
                    ReportEventError(ce);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
            }
        }

        /// <summary>
        /// Log args carry the level, the message text and a log type string, all passed through
        /// from the engine.
        /// </summary>
        public delegate void OnLogHandler(object sender, AzureFileLogEventArgs e);
        [DescriptionAttribute("Fired once for each log message.")]
        public event OnLogHandler OnLog {
            add {
                OnLogHandler p = onLog;
                OnLogHandler p2;
                do {
                    p2 = p;
                    OnLogHandler p3 = (OnLogHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onLog, p3, p2);
                } while (p != p2);
            }
            remove {
                OnLogHandler p = onLog;
                OnLogHandler p2;
                do {
                    p2 = p;
                    OnLogHandler p3 = (OnLogHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onLog, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// The level, message and type are copied into the args unchanged. Any filtering by level
        /// happens in the engine, not here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireLog(int logLevel, string message, string logType) {
            if (onLog != null) {
                AzureFileLogEventArgs e = new AzureFileLogEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._LogLevel = logLevel;
                e._Message = message;
                e._LogType = logType;
                try {
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onLog, e);
                    } else this.onLog(this, e);
                } catch (Exception ex) {
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
                    ReportEventError(ce);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
            }
        }

        /// <summary>
        /// Progress args carry the direction, the bytes moved so far, the total, and a percentage.
        /// </summary>
        public delegate void OnProgressHandler(object sender, AzureFileProgressEventArgs e);
        [DescriptionAttribute("Fires during an upload or download to indicate transfer progress.")]
        public event OnProgressHandler OnProgress {
            add {
                OnProgressHandler p = onProgress;
                OnProgressHandler p2;
                do {
                    p2 = p;
                    OnProgressHandler p3 = (OnProgressHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onProgress, p3, p2);
                } while (p != p2);
            }
            remove {
                OnProgressHandler p = onProgress;
                OnProgressHandler p2;
                do {
                    p2 = p;
                    OnProgressHandler p3 = (OnProgressHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onProgress, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// percentDone comes from the engine and is not recomputed here from bytesTransferred and
        /// totalBytes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
            if (onProgress != null) {
                AzureFileProgressEventArgs e = new AzureFileProgressEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._Direction = direction;
                e._BytesTransferred = bytesTransferred;
                e._TotalBytes = totalBytes;
                e._PercentDone = percentDone;
                try {
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onProgress, e);
                    } else this.onProgress(this, e);
                } catch (Exception ex) {
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
                    ReportEventError(ce);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
            }
        }

        /// <summary>
        /// Resource-list args describe one listed item: name, path, share, type code, modified
        /// time, size and ETag.
        /// </summary>
        public delegate void OnResourceListHandler(object sender, AzureFileResourceListEventArgs e);
        [DescriptionAttribute("Fires once for each resource returned when listing resources.")]
        public event OnResourceListHandler OnResourceList {
            add {
                OnResourceListHandler p = onResourceList;
                OnResourceListHandler p2;
                do {
                    p2 = p;
                    OnResourceListHandler p3 = (OnResourceListHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onResourceList, p3, p2);
                } while (p != p2);
            }
            remove {
                OnResourceListHandler p = onResourceList;
                OnResourceListHandler p2;
                do {
                    p2 = p;
                    OnResourceListHandler p3 = (OnResourceListHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onResourceList, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// Called once per listed resource, so the handler sees items one at a time as the engine
        /// reports them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireResourceList(string name, string path, string share, int resourceType, string modifiedTime, long size, string ETag) {
            if (onResourceList != null) {
                AzureFileResourceListEventArgs e = new AzureFileResourceListEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._Name = name;
                e._Path = path;
                e._Share = share;
                e._ResourceType = resourceType;
                e._ModifiedTime = modifiedTime;
                e._Size = size;
                e._ETag = ETag;
                try {
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onResourceList, e);
                    } else this.onResourceList(this, e);
                } catch (Exception ex) {
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the ResourceList event handler: " + ex.Message);
                    ReportEventError(ce);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
            }
        }

        /// <summary>
        /// Share-list args carry a share's name, modified time, ETag and quota.
        /// </summary>
        public delegate void OnShareListHandler(object sender, AzureFileShareListEventArgs e);
        [DescriptionAttribute("Fires once for each share returned when listing shares.")]
        public event OnShareListHandler OnShareList {
            add {
                OnShareListHandler p = onShareList;
                OnShareListHandler p2;
                do {
                    p2 = p;
                    OnShareListHandler p3 = (OnShareListHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onShareList, p3, p2);
                } while (p != p2);
            }
            remove {
                OnShareListHandler p = onShareList;
                OnShareListHandler p2;
                do {
                    p2 = p;
                    OnShareListHandler p3 = (OnShareListHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onShareList, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// Called once per listed share.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireShareList(string name, string modifiedTime, string ETag, int quota) {
            if (onShareList != null) {
                AzureFileShareListEventArgs e = new AzureFileShareListEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._Name = name;
                e._ModifiedTime = modifiedTime;
                e._ETag = ETag;
                e._Quota = quota;
                try {
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onShareList, e);
                    } else this.onShareList(this, e);
                } catch (Exception ex) {
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the ShareList event handler: " + ex.Message);
                    ReportEventError(ce);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
            }
        }

        /// <summary>
        /// Server-certificate args carry the encoded certificate, its subject and issuer, a status
        /// string, and an Accept flag.
        /// </summary>
        public delegate void OnSSLServerAuthenticationHandler(object sender, AzureFileSSLServerAuthenticationEventArgs e);
        [DescriptionAttribute("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
            add {
                OnSSLServerAuthenticationHandler p = onSSLServerAuthentication;
                OnSSLServerAuthenticationHandler p2;
                do {
                    p2 = p;
                    OnSSLServerAuthenticationHandler p3 = (OnSSLServerAuthenticationHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onSSLServerAuthentication, p3, p2);
                } while (p != p2);
            }
            remove {
                OnSSLServerAuthenticationHandler p = onSSLServerAuthentication;
                OnSSLServerAuthenticationHandler p2;
                do {
                    p2 = p;
                    OnSSLServerAuthenticationHandler p3 = (OnSSLServerAuthenticationHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onSSLServerAuthentication, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// accept is a one-element in/out array. It carries the engine's initial decision into the
        /// handler and the handler's decision back out.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            if (onSSLServerAuthentication != null) {
                AzureFileSSLServerAuthenticationEventArgs e = new AzureFileSSLServerAuthenticationEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._CertEncodedB = certEncoded;
                e._CertSubject = certSubject;
                e._CertIssuer = certIssuer;
                e._Status = status;
                // Seeding Accept from the engine means a handler that only inspects the
                // certificate leaves the engine's decision as it was.
                e._Accept = accept[0];
                try {
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onSSLServerAuthentication, e);
                    } else this.onSSLServerAuthentication(this, e);
                } catch (Exception ex) {
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
                    ReportEventError(ce);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
                // The handler's Accept value is written back even when the handler threw. For
                // example, accept[0] false on entry and e.Accept set to true leaves accept[0] true
                // for the engine.
                accept[0] = e._Accept;
            }
        }

        /// <summary>
        /// SSL status args carry one progress message from the secure connection setup.
        /// </summary>
        public delegate void OnSSLStatusHandler(object sender, AzureFileSSLStatusEventArgs e);
        [DescriptionAttribute("Fired when secure connection progress messages are available.")]
        public event OnSSLStatusHandler OnSSLStatus {
            add {
                OnSSLStatusHandler p = onSSLStatus;
                OnSSLStatusHandler p2;
                do {
                    p2 = p;
                    OnSSLStatusHandler p3 = (OnSSLStatusHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onSSLStatus, p3, p2);
                } while (p != p2);
            }
            remove {
                OnSSLStatusHandler p = onSSLStatus;
                OnSSLStatusHandler p2;
                do {
                    p2 = p;
                    OnSSLStatusHandler p3 = (OnSSLStatusHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onSSLStatus, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// Receives each progress message from the engine during secure connection setup.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(string message) {
            if (onSSLStatus != null) {
                AzureFileSSLStatusEventArgs e = new AzureFileSSLStatusEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._Message = message;
                try {
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onSSLStatus, e);
                    } else this.onSSLStatus(this, e);
                } catch (Exception ex) {
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
                    ReportEventError(ce);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
            }
        }

        /// <summary>
        /// Start-transfer args carry only the direction.
        /// </summary>
        public delegate void OnStartTransferHandler(object sender, AzureFileStartTransferEventArgs e);
        [DescriptionAttribute("This event fires when a document starts transferring (after the headers).")]
        public event OnStartTransferHandler OnStartTransfer {
            add {
                OnStartTransferHandler p = onStartTransfer;
                OnStartTransferHandler p2;
                do {
                    p2 = p;
                    OnStartTransferHandler p3 = (OnStartTransferHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onStartTransfer, p3, p2);
                } while (p != p2);
            }
            remove {
                OnStartTransferHandler p = onStartTransfer;
                OnStartTransferHandler p2;
                do {
                    p2 = p;
                    OnStartTransferHandler p3 = (OnStartTransferHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onStartTransfer, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// Paired with FireEndTransfer, and carrying the same direction argument.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStartTransfer(int direction) {
            if (onStartTransfer != null) {
                AzureFileStartTransferEventArgs e = new AzureFileStartTransferEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._Direction = direction;
                try {
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onStartTransfer, e);
                    } else this.onStartTransfer(this, e);
                } catch (Exception ex) {
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
                    ReportEventError(ce);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
            }
        }

        /// <summary>
        /// Transfer args carry the direction, byte count, percentage and the raw chunk of data.
        /// </summary>
        public delegate void OnTransferHandler(object sender, AzureFileTransferEventArgs e);
        [DescriptionAttribute("Fired while a document transfers (delivers document).")]
        public event OnTransferHandler OnTransfer {
            add {
                OnTransferHandler p = onTransfer;
                OnTransferHandler p2;
                do {
                    p2 = p;
                    OnTransferHandler p3 = (OnTransferHandler)System.Delegate.Combine(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onTransfer, p3, p2);
                } while (p != p2);
            }
            remove {
                OnTransferHandler p = onTransfer;
                OnTransferHandler p2;
                do {
                    p2 = p;
                    OnTransferHandler p3 = (OnTransferHandler)System.Delegate.Remove(p2, value);
                    p = System.Threading.Interlocked.CompareExchange(ref this.onTransfer, p3, p2);
                } while (p != p2);
            }
        }

        /// <summary>
        /// Called repeatedly while data moves. Every call allocates a new args object, but only
        /// when a handler is subscribed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
            if (onTransfer != null) {
                AzureFileTransferEventArgs e = new AzureFileTransferEventArgs();
                e.Charset = ((CryptoBase)obj).GetCharsetName();
                e._Direction = direction;
                e._BytesTransferred = bytesTransferred;
                e._PercentDone = percentDone;
                // The raw bytes are handed over as is, and Charset travels with them on the same
                // args object.
                e._TextB = text;
                try {
                    if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
                        InvokeEvent(onTransfer, e);
                    } else this.onTransfer(this, e);
                } catch (Exception ex) {
                    CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
                    ReportEventError(ce);
                    obj.SetError(ce); //Processing may be desired before raising an exception.
                }
            }
        }

        /// <summary>
        /// Reports a wrapped handler failure to Error subscribers on the current thread, even when
        /// InvokeThrough is set. An exception thrown by an Error handler here is not caught, so it
        /// leaves the calling Fire method's catch block before SetError runs.
        /// </summary>
        private void ReportEventError(CryptoException ce) { //primarily to use within events
            if (onError != null) {
                AzureFileErrorEventArgs e = new AzureFileErrorEventArgs();
                // Code and description are copied from the wrapped exception, so handler failures
                // arrive with code -1. Charset is not set on these args.
                e._ErrorCode = ce.GetErrorCode();
                e._Description = ce.GetDescription();
                onError(this, e);
            }
        }

        /// <summary>
        /// Null by default, in which case every handler runs on the thread that raised the event.
        /// </summary>
        private System.Threading.SynchronizationContext invoker;
        [BrowsableAttribute(true)]
        [DefaultValue(null)]
        [DescriptionAttribute("If set to a valid Control, all event calls are synchronized through it.")]
        public System.Threading.SynchronizationContext InvokeThrough {
            // The context is read by every Fire method at raise time, so setting it takes effect
            // from the next event.
            get { return invoker; }
            set { invoker = value; }
        }
        /// <summary>
        /// Runs a handler on the invoker context and blocks the raising thread until it finishes.
        /// This turns the asynchronous Post into a synchronous call, so changes a handler makes to
        /// the args, such as Accept or Interrupt, are visible to the Fire method afterwards.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
            // syncObj is the same object given to the engine at construction. It also serves as
            // the wait object in the polling loop below.
            lock (syncObj) {
                bool invocationComplete = false;
                System.Exception handlerError = null;
                // Post returns at once, so the callback reports back through the captured
                // invocationComplete and handlerError locals.
                invoker.Post(new System.Threading.SendOrPostCallback((object obj) => {
                    try {
                        // DynamicInvoke runs every handler in the invocation list with this
                        // component as sender.
                        onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
                    }
                    catch (System.Exception ex)
                    {
                        // DynamicInvoke wraps a handler's exception in TargetInvocationException,
                        // and unwrapping restores the handler's own exception for the message
                        // built in the Fire method.
                        handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                    }
                    finally {
                        // Set in finally so the waiting loop ends whether the handler returned or
                        // threw.
                        invocationComplete = true;
                    }
                }), null);

                while (!invocationComplete) ThreadWaiter.Wait(syncObj, 10);
                // Rethrowing on the raising thread hands the failure to the Fire method's catch,
                // which wraps and reports it like a direct-call failure.
                if (handlerError != null) throw handlerError;
            } 
        }
        /* END EVENT SECTION */

        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DescriptionAttribute("Gets or sets an object that can be used to synchronize access to this component.")]
        public object SyncRoot {
            // Forwards to the engine, so the object returned here is the one the engine itself
            // exposes through GetSyncRoot.
            get { return ((CryptoBase)obj).GetSyncRoot(); }
            // Replaces the engine's synchronization object. syncObj, used by InvokeEvent, is not
            // affected.
            set { obj.SetSyncRoot(value); }
        }
            
	/* BEGIN PROPERTY SECTION */

		
		/// <summary>
		/// The Azure access key to use for authentication.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("The Azure access key to use for authentication.")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string AccessKey {
			get { 
				// Each property follows this shape: forward to the engine and rethrow a
				// CryptoException as CloudStorageException tagged "AzureFile". Exceptions of other
				// types pass through unchanged.
				try {
					return obj.GetAccessKey();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					obj.SetAccessKey(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// The Azure storage account name.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("The Azure storage account name.")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string Account {
			get { 
				try {
					// Forwards the account name to the engine. Nothing is validated or cached
					// here.
					return obj.GetAccount();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					obj.SetAccount(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// OAuth 2.0 Authorization Token.
		/// </summary>

		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[DescriptionAttribute("OAuth 2.0 Authorization Token.")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string Authorization {
			get { 
				try {
					// The engine value starts as "", set by the constructor.
					return obj.GetAuthorization();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					obj.SetAuthorization(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// The encryption algorithm.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[DescriptionAttribute("The encryption algorithm.")]
		[DefaultValue(AzureFileEncryptionAlgorithms.eaAES)]
		[CategoryAttribute("AzureFile")]
		public AzureFileEncryptionAlgorithms EncryptionAlgorithm {
			get { 
				try {
					return (AzureFileEncryptionAlgorithms)((IEngineOptions)obj).GetSyncRoot();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			// Sends the enum's underlying int to the engine, the same call the constructor makes
			// with 0.
			set { 
				try {
					((IEngineOptions)obj).SetEncryptionAlgorithm((int)value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// The encryption password.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("The encryption password.")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string EncryptionPassword {
			get { 
				try {
					return ((IEngineOptions)obj).ChildNodes();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					((IEngineOptions)obj).SetThreadUICulture(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// A set of properties related to firewall access.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[DescriptionAttribute("A set of properties related to firewall access.")]
		[CategoryAttribute("AzureFile")]
		public Firewall Firewall {
			get { 
				try {
					FirewallSettings2 ret = obj.GetFirewallSettings();
					// A new Firewall wrapper is built on every read, and a null engine object
					// gives null. Two reads therefore return different wrapper instances over the
					// same settings.
					return ret != null ? new Firewall(ret) : null;
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					// Unwrap gives the engine object to store, and null passes through as null.
					obj.SetFirewallSettings(value != null ? value.Unwrap() : null);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			// Follows the designer's ShouldSerialize convention: Firewall is persisted only when
			// this returns true. It reads the getter, so it can throw CloudStorageException.
			return Firewall != null;
		}

		/// <summary>
		/// The current status of the component.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("The current status of the component.")]
		[DefaultValue(true)]
		[CategoryAttribute("AzureFile")]
		[ReadOnly(true)]
		public bool Idle {
			get { 
				try {
					// Read-only status taken from the engine on each read, with nothing cached
					// here.
					return obj.IsIdle();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// The location of the local file.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[DescriptionAttribute("The location of the local file.")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string LocalFile {
			get { 
				try {
					return ((IEngineOptions)obj).GetTimeoutSeconds();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					// The setter stores the path in the engine, which the constructor initialised
					// to "".
					obj.SetLocalFile(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string LocalHost {
			get { 
				try {
					// The getter reads the engine's host name and the setter below writes through
					// SetLocalHost.
					return obj.GetLocalHostName();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					obj.SetLocalHost(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// A collection of metadata items.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[DescriptionAttribute("A collection of metadata items.")]
		[CategoryAttribute("AzureFile")]
		public AzureMetadataList Metadata {
			get { 
				try {
					// A new wrapper around the engine's metadata list is built on each read, so
					// callers should not compare instances.
					return new AzureMetadataList(obj.GetMetadataList(), false);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// This property holds the OAuth Settings.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("This property holds the OAuth Settings.")]
		[CategoryAttribute("AzureFile")]
		public OAuthSettings OAuth {
			get { 
				try {
					AuthorizationRequest ret = obj.GetOAuthSettings();
					// Read-only: there is no setter, and a null engine object gives null.
					return ret != null ? new OAuthSettings(ret) : null;
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeOAuth() {
			// Always false, so designers never persist OAuth.
			return false;
		}

		/// <summary>
		/// Other headers as determined by the user (optional).
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("Other headers as determined by the user (optional).")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string OtherHeaders {
			get { 
				try {
					// Forwarded to the engine unchanged, with no parsing or splitting of header
					// lines here.
					return obj.GetOtherHeaders();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					obj.SetOtherHeaders(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// Determines if files are overwritten.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[DescriptionAttribute("Determines if files are overwritten.")]
		[DefaultValue(false)]
		[CategoryAttribute("AzureFile")]
		public bool Overwrite {
			get { 
				try {
					// Mirrors the engine flag, which the constructor set to false.
					return obj.GetOverwrite();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					obj.SetOverwrite(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// This property includes a collection of headers returned from the last request.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[CategoryAttribute("AzureFile")]
		[DescriptionAttribute("This property includes a collection of headers returned from the last request.")]
		public HeaderList ParsedHeaders {
			get { 
				try {
					// Wraps the engine's response headers from the last request, building a new
					// wrapper on each read.
					return new HeaderList(obj.GetResponseHeaders(), true);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// A prefix used to restrict the results returned when listing resources or shares.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("A prefix used to restrict the results returned when listing resources or shares.")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string Prefix {
			get { 
				try {
					// Forwarded unchanged. An empty value is also the DefaultValue.
					return obj.GetPrefix();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					obj.SetPrefix(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// A set of properties related to proxy access.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[DescriptionAttribute("A set of properties related to proxy access.")]
		[CategoryAttribute("AzureFile")]
		public Proxy Proxy {
			get { 
				try {
					AuthCredentials ret = obj.GetProxySettings();
					// Same wrap-on-read pattern as Firewall, with null passing through.
					return ret != null ? new Proxy(ret) : null;
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					// Unwrap gives the engine object, and null is forwarded as null.
					obj.SetProxySettings(value != null ? value.Unwrap() : null);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			// Persisted only when the getter returns a non-null Proxy.
			return Proxy != null;
		}

		/// <summary>
		/// Additional query parameters to be included in the request.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[DescriptionAttribute("Additional query parameters to be included in the request.")]
		[CategoryAttribute("AzureFile")]
		public QueryParamList QueryParams {
			get { 
				try {
					// Wraps the engine's query-parameter list. AddQueryParam is the method that
					// adds entries to it.
					return new QueryParamList(obj.GetQueryParamList(), false);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// A collection of byte ranges.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[DescriptionAttribute("A collection of byte ranges.")]
		[CategoryAttribute("AzureFile")]
		public AzureRangeList Ranges {
			get { 
				try {
					// Wraps the engine's range list on each read.
					return new AzureRangeList(obj.GetRangeList(), true);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// The data that was downloaded, or that should be uploaded.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("The data that was downloaded, or that should be uploaded.")]
		[CategoryAttribute("AzureFile")]
		public byte[] ResourceDataB {
			get { 
				try {
					// Returns the array from GetResourceData directly, with no copy taken here.
					return obj.GetResourceData();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					// The setter stores a clone, so changes the caller later makes to its own
					// array do not reach the engine. Null is forwarded as null.
					obj.SetResourceData(value != null ? (byte[])value.Clone() : null);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// The data that was downloaded, or that should be uploaded.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("The data that was downloaded, or that should be uploaded.")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string ResourceData {
			get { 
				try {
					// Decodes the same bytes ResourceDataB exposes, using the engine's current
					// charset name. The text depends on that charset as well as on the data.
					return TextDecoder.Decode(obj.GetResourceData(), ((CryptoBase)obj).GetCharsetName());
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					// Encodes with the engine's current charset before storing, so text written
					// here and read back through ResourceDataB yields the encoded bytes.
					obj.SetResourceData(TextDecoder.Encode(value, ((CryptoBase)obj).GetCharsetName()));
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}
		/// <summary>
		/// Lets a caller supply part of an array. The value, offset and length go through
		/// ByteArrayHelper.Copy, and its result is what the engine stores.
		/// </summary>
		public void SetResourceData(byte[] value, int offset, int length) {
			try {
				obj.SetResourceData(ByteArrayHelper.Copy(value, offset, length));
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// A marker indicating what page of resources to return next.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("A marker indicating what page of resources to return next.")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string ResourceMarker {
			get { 
				try {
					// Forwarded to the engine, which starts from "" according to the DefaultValue.
					return obj.GetResourceMarker();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					obj.SetResourceMarker(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// A collection of resources.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[DescriptionAttribute("A collection of resources.")]
		[CategoryAttribute("AzureFile")]
		public AzureFileResourceList Resources {
			get { 
				try {
					// Wraps the engine's resource list on each read.
					return new AzureFileResourceList(obj.GetResourceList(), true);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// Selects a share.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("Selects a share.")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string Share {
			get { 
				try {
					// The share selected here applies to the share-level methods, such as
					// CreateShare, DeleteShare, GetShareInfo and SetShareQuota, which take no
					// share argument.
					return obj.GetShare();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					obj.SetShare(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// A marker indicating what page of shares to return next.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("A marker indicating what page of shares to return next.")]
		[DefaultValue("")]
		[CategoryAttribute("AzureFile")]
		public string ShareMarker {
			get { 
				try {
					// Forwarded to the engine unchanged.
					return obj.GetShareMarker();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					obj.SetShareMarker(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// A collection of shares.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[DescriptionAttribute("A collection of shares.")]
		[CategoryAttribute("AzureFile")]
		public AzureFileShareList Shares {
			get { 
				try {
					// Wraps the engine's share list on each read.
					return new AzureFileShareList(obj.GetShareList(), true);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[EditorAttribute(typeof(nsoftware.CloudStorage.CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[DescriptionAttribute("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[CategoryAttribute("AzureFile")]
		public Certificate SSLAcceptServerCert {
			get { 
				try {
					Certificate4 ret = obj.GetLocalCertificate();
					// Wraps the engine's certificate on each read, and null passes through.
					return ret != null ? new Certificate(ret) : null;
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					// Unwrap gives the engine certificate, and null clears it.
					obj.SetLocalCertificate(value != null ? value.Unwrap() : null);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			// Persisted only when a certificate is set.
			return SSLAcceptServerCert != null;
		}

		/// <summary>
		/// The certificate to be used during Secure Sockets Layer (SSL) negotiation.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[EditorAttribute(typeof(nsoftware.CloudStorage.CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[DescriptionAttribute("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
		[CategoryAttribute("AzureFile")]
		public Certificate SSLCert {
			get { 
				try {
					Certificate4 ret = obj.GetClientCertificate();
					// Wraps the engine's client certificate on each read.
					return ret != null ? new Certificate(ret) : null;
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					// Same unwrap-or-null pattern as SSLAcceptServerCert.
					obj.SetClientCertificate(value != null ? value.Unwrap() : null);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			// Persisted only when a certificate is set.
			return SSLCert != null;
		}

		/// <summary>
		/// The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[DescriptionAttribute("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
		[DefaultValue(AzureFileSSLProviders.sslpAutomatic)]
		[CategoryAttribute("AzureFile")]
		public AzureFileSSLProviders SSLProvider {
			get { 
				try {
					// The engine's int is cast directly to the enum, so an int with no named
					// member still comes back as an enum value.
					return (AzureFileSSLProviders)obj.GetSslProviderKind();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					// Sends the enum's underlying int, the same call the constructor makes with 0.
					obj.SetSslProviderKind((int)value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// The server certificate for the last established connection.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[ReadOnlyAttribute(true)]
		[DescriptionAttribute("The server certificate for the last established connection.")]
		[CategoryAttribute("AzureFile")]
		public Certificate SSLServerCert {
			get { 
				try {
					Certificate4 ret = obj.GetRemoteCertificate();
					// Read-only wrapper around the engine's view of the server certificate.
					return ret != null ? new Certificate(ret) : null;
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			// Always false, so designers never persist SSLServerCert.
			return false;
		}

		/// <summary>
		/// The byte offset from which to start the upload or download.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("The byte offset from which to start the upload or download.")]
		[DefaultValue(0L)]
		[CategoryAttribute("AzureFile")]
		public long StartByte {
			get { 
				try {
					return ((IEngineOptions)obj).GetThreadCulture();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					// The setter forwards the offset to the engine through SetStartByte.
					obj.SetStartByte(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// The timeout for the component.
		/// </summary>
		
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[DescriptionAttribute("The timeout for the component.")]
		[DefaultValue(60)]
		[CategoryAttribute("AzureFile")]
		public int Timeout {
			get { 
				try {
					return ((ExpectSession)obj).GetTimeoutSeconds();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					// The setter forwards to SetTimeoutSeconds, the same call the constructor made
					// with 60.
					obj.SetTimeoutSeconds(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

		/// <summary>
		/// Whether to use SSL/TLS when connecting.
		/// </summary>
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("Whether to use SSL/TLS when connecting.")]
		[DefaultValue(true)]
		[CategoryAttribute("AzureFile")]
		public bool UseSSL {
			get { 
				try {
					// Forwarded to the engine, with no change of port or scheme here.
					return obj.GetUseSSL();
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
			set { 
				try {
					obj.SetUseSSL(value);
				} catch (CryptoException e) {
					throw new CloudStorageException(e, "AzureFile");
				}
			}
		}

	/* END PROPERTY SECTION */



	/* BEGIN METHOD SECTION */


		/// <summary>
		/// Aborts the specified copy operation.
		/// </summary>
		public void AbortCopy(string destFilePath, string copyId)	{
            // Every operation calls RTKCheck before its try block, so a licensing failure is not
            // wrapped in CloudStorageException.
            RTKCheck();
			try {
				obj.AbortCopy(destFilePath, copyId);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Adds a metadata item.
		/// </summary>
		public void AddMetadata(string name, string value)	{
            RTKCheck();
			try {
				// Adds to the engine's list, the same one the Metadata property wraps.
				obj.AddMetadata(name, value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Adds a query parameter to the request.
		/// </summary>
		public void AddQueryParam(string name, string value)	{
            RTKCheck();
			try {
				// Adds to the engine's list, the same one the QueryParams property wraps.
				obj.AddQueryParam(name, value);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Authenticates the Azure resource owner via OAuth.
		/// </summary>
		public void Authorize()	{
            RTKCheck();
			try {
				// Forwarded to the engine with no arguments, so it works from the engine's current
				// settings.
				obj.Authorize();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Clears a range of bytes on a file.
		/// </summary>
		public void ClearRange(string filePath, long first, long last)	{
            RTKCheck();
			try {
				// first and last are passed through unchanged, with no range checks here.
				obj.ClearRange(filePath, first, last);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Set or retrieve a configuration setting.
		/// </summary>
		public string Config(string configurationString) {
			// Several keys are answered here without the engine or RTKCheck: "NodeID",
			// "BuildInfo", "MajorVersion" and "LicenseInfo" return values directly. Anything
			// starting with "SetEditionAndPlat=" passes the text after the equals sign to
			// LicenseHelper2; for example, "SetEditionAndPlat=X" passes "X" and returns "".
			if (configurationString == "NodeID") return SystemInfo2.GetNodeId();
			else if (configurationString == "BuildInfo") return "24.0.9046";
			else if (configurationString == "MajorVersion") return "24";
			else if (configurationString == "LicenseInfo")  return LicenseHelper2.GetLicenseInfo(64, typeof(AzureFile), rtk, "");
			else if (configurationString.StartsWith("SetEditionAndPlat=", System.StringComparison.InvariantCulture)) {
			    // Only the part after the prefix is passed on.
			    LicenseHelper2.SetEditionAndPlatform(configurationString.Substring("SetEditionAndPlat=".Length));
				return "";
			}
			// Matches a trimmed key that starts with UseFIPSCompliantAPI in any letter case and
			// contains '=' after the first character. For example, " usefipscompliantapi=true"
			// triggers the FIPS license check, while "UseFIPSCompliantAPI" with no '=' does not.
			if ((configurationString != null) && (configurationString.Trim().StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && (configurationString.IndexOf('=') > 0))) 
				LicenseHelper2.CheckFipsLicense(rtk);

			// All other configuration strings pass the license check before reaching the engine.
			RTKCheck();
			try {
				// The engine parses and applies the string and returns the result.
				return obj.ApplyConfigProperty(configurationString);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Copies a file.
		/// </summary>
		public string CopyFile(string fromFilePath, string toFilePath, string toShare)	{
            RTKCheck();
			try {
				// Returns the engine's result string unchanged.
				return obj.CopyFile(fromFilePath, toFilePath, toShare);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Creates a file.
		/// </summary>
		public string CreateFile(string newFilePath, long fileLength)	{
            RTKCheck();
			try {
				// Returns the engine's result string.
				return obj.CreateFile(newFilePath, fileLength);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Creates a folder.
		/// </summary>
		public string CreateFolder(string newFolderPath)	{
            RTKCheck();
			try {
				// Returns the engine's result string.
				return obj.CreateFolder(newFolderPath);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Creates a share.
		/// </summary>
		public void CreateShare()	{
            RTKCheck();
			try {
				// Acts on the share selected by the Share property.
				obj.CreateShare();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Deletes a file.
		/// </summary>
		public void DeleteFile(string filePath)	{
            RTKCheck();
			try {
				// Forwarded to the engine with the path unchanged.
				obj.DeleteFile(filePath);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Deletes a folder.
		/// </summary>
		public void DeleteFolder(string folderPath)	{
            RTKCheck();
			try {
				// Forwarded to the engine with the path unchanged.
				obj.DeleteFolder(folderPath);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Deletes a share.
		/// </summary>
		public void DeleteShare()	{
            RTKCheck();
			try {
				// Acts on the share selected by the Share property.
				obj.DeleteShare();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Downloads a file.
		/// </summary>
		public void DownloadFile(string filePath)	{
            RTKCheck();
			try {
				// Forwarded to the engine, which handles the download itself.
				obj.DownloadFile(filePath);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Gets information about a file.
		/// </summary>
		public void GetFileInfo(string filePath)	{
            RTKCheck();
			try {
				// Forwarded to the engine, with no result returned here.
				obj.GetFileInfo(filePath);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Gets information about a folder.
		/// </summary>
		public void GetFolderInfo(string folderPath)	{
            RTKCheck();
			try {
				// Forwarded to the engine, with no result returned here.
				obj.GetFolderInfo(folderPath);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Gets an expiring download link.
		/// </summary>
		public string GetLink(string filePath, string permissions, string startTime, string expiryTime)	{
            RTKCheck();
			try {
				// All four strings go to the engine unchanged, and its generated link is returned.
				return obj.GetLink(filePath, permissions, startTime, expiryTime);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Gets a list of valid byte ranges for a file.
		/// </summary>
		public void GetRanges(string filePath)	{
            RTKCheck();
			try {
				// Forwarded to the engine, with no result returned here.
				obj.GetRanges(filePath);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Gets information about a share.
		/// </summary>
		public void GetShareInfo()	{
            RTKCheck();
			try {
				// Acts on the share selected by the Share property.
				obj.GetShareInfo();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Interrupts the current method.
		/// </summary>
		public void Interrupt()	{
            RTKCheck();
			try {
				// Like every other operation, it passes RTKCheck first, so an unlicensed instance
				// cannot interrupt.
				obj.InterruptSession();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Lists resources.
		/// </summary>
		public void ListResources(string folderPath)	{
            RTKCheck();
			try {
				// Forwarded to the engine, with no result returned here.
				obj.ListResources(folderPath);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Lists shares.
		/// </summary>
		public void ListShares()	{
            RTKCheck();
			try {
				// Forwarded to the engine, with no result returned here.
				obj.ListShares();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Marks a range of bytes as available or unavailable.
		/// </summary>
		public void PutRange(string filePath, long writeOffset)	{
            RTKCheck();
			try {
				// writeOffset is passed unchanged, with no range checks here.
				obj.PutRange(filePath, writeOffset);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Renames a file.
		/// </summary>
		public void RenameFile(string oldFilePath, string newFilePath)	{
            RTKCheck();
			try {
				// Both paths go to the engine unchanged.
				obj.RenameFile(oldFilePath, newFilePath);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Renames a folder.
		/// </summary>
		public void RenameFolder(string oldDirPath, string newDirPath)	{
            RTKCheck();
			try {
				// Both paths go to the engine unchanged.
				obj.RenameFolder(oldDirPath, newDirPath);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Resets the component's properties to their default values.
		/// </summary>
		public void Reset()	{
            RTKCheck();
			try {
				// Delegates to the engine's ResetConnectionState.
				obj.ResetConnectionState();
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Resizes a file.
		/// </summary>
		public void ResizeFile(string filePath, long newSize)	{
            RTKCheck();
			try {
				// newSize is passed unchanged, with no range checks here.
				obj.ResizeFile(filePath, newSize);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Sets the stream the downloaded data is written to.
		/// </summary>
		public void SetDownloadStream(System.IO.Stream downloadStream)	{
            RTKCheck();
			try {
				// The Stream is cast to StreamAdapter before being handed to the engine.
				obj.SetDownloadStream((StreamAdapter)downloadStream);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Sets the share quota.
		/// </summary>
		public void SetShareQuota(int quota)	{
            RTKCheck();
			try {
				// Acts on the share selected by the Share property, with no range check on quota
				// here.
				obj.SetShareQuota(quota);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Sets the stream the data to upload is read from.
		/// </summary>
		public void SetUploadStream(System.IO.Stream uploadStream)	{
            RTKCheck();
			try {
				// Same cast to StreamAdapter as SetDownloadStream.
				obj.SetUploadStream((StreamAdapter)uploadStream);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Updates the metadata for a resource.
		/// </summary>
		public void UpdateMetadata(string path, int resourceType)	{
            RTKCheck();
			try {
				// resourceType is an int passed to the engine without translation.
				obj.UpdateMetadata(path, resourceType);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

		/// <summary>
		/// Uploads a file.
		/// </summary>
		public string UploadFile(string newFilePath)	{
            RTKCheck();
			try {
				// Returns the engine's result string.
				return obj.UploadFile(newFilePath);
			} catch (CryptoException e) {
				throw new CloudStorageException(e, "AzureFile");
			}
		}

    /* END METHOD SECTION */


	}
} // end of namespace
