/*
 * Exposes Box.com file, folder, link, lock, version and metadata operations as a .NET component by
 * wrapping one BoxApiClient held in obj. Most properties and every operation method forward to
 * that client and turn its CryptoException into a CloudStorageException tagged "Box". The client
 * calls back into the public Fire methods, which build event-argument objects and raise the
 * matching events, either on the firing thread or marshaled through the SynchronizationContext in
 * InvokeThrough. Exceptions from handlers are caught, wrapped with code -1 and stored on the
 * client with SetError; every event except Error also re-raises them as an Error event. Licensing
 * is validated in the constructor, and RTKCheck guards each operation until its first successful
 * check.
 */
using System;
using System.ComponentModel;
using System.Threading;
using CloudStorage2;

namespace nsoftware.CloudStorage {
    /// <summary>
    /// The Box component is used to upload, download, create, and delete Box.com resources.
    /// </summary>
    ///
    /// <remarks>
    /// The Box component provides a way to integrate Box.com with any application.
    /// </remarks>
    [LicenseProvider(typeof(BoxExtraValues))]
    [DefaultEvent("OnTransfer")]
    public class Box : System.ComponentModel.Component, CloudStorage2.IMetadataListEvents, CloudStorage2.ITransferEvents, CloudStorage2.ISslEventSink {
        /// <summary>
        /// The single client that holds all connection and request state. It is created in the
        /// constructor with this component, which implements the client's event interfaces, and
        /// with syncObj. It is disposed in MyDispose. Casting it to CryptoBase, IEngineOptions,
        /// ExpectSession or HttpClientImpl selects which of its members a property reaches.
        /// </summary>
        private CloudStorage2.BoxApiClient obj;
        /// <summary>
        /// Key object passed to both LicenseManager.LockContext and UnlockContext. The library only
        /// unlocks for the same object that locked, so one static instance is shared by every Box
        /// built on the server path.
        /// </summary>
        private readonly static object licenseManagerLock = new object();
        /// <summary>
        /// Static value read by GetHttpContext. When it or GetHttpContextBase is non-null at
        /// runtime and no key was passed, the constructor takes the server license branch.
        /// </summary>
        private static object httpCtx = null;
        /// <summary>
        /// Shared lock created in the constructor and given to obj. InvokeEvent holds it while a
        /// marshaled handler runs, so marshaled events are delivered one at a time per instance.
        /// </summary>
        private object syncObj;
        /// <summary>
        /// Runtime license key. It comes from the constructor argument or the RuntimeLicense
        /// setter, or is fetched lazily by the RuntimeLicense getter. Null means no key is known
        /// yet, and RTKCheck and Config pass whatever value it holds.
        /// </summary>
        private string rtk;
        /// <summary>
        /// License object returned by LicenseManager.Validate on the default constructor path. It
        /// stays null on the key and server paths and is released in MyDispose.
        /// </summary>
        private System.ComponentModel.License lob;
        /// <summary>
        /// Each event has a public delegate type and a private backing field. A field is written
        /// only by its compare-and-swap add and remove accessors and is read by the matching Fire
        /// method, which skips all work while it is null.
        /// </summary>
        public delegate void OnEndTransferHandler(object sender, BoxEndTransferEventArgs e);
        private Box.OnEndTransferHandler endTransferHandler;
        public delegate void OnErrorHandler(object sender, BoxErrorEventArgs e);
        private Box.OnErrorHandler errorHandler;
        public delegate void OnFragmentCompleteHandler(object sender, BoxFragmentCompleteEventArgs e);
        private Box.OnFragmentCompleteHandler fragmentCompleteHandler;
        public delegate void OnHeaderHandler(object sender, BoxHeaderEventArgs e);
        private Box.OnHeaderHandler headerHandler;
        public delegate void OnLogHandler(object sender, BoxLogEventArgs e);
        private Box.OnLogHandler logHandler;
        public delegate void OnMetadataListHandler(object sender, BoxMetadataListEventArgs e);
        private Box.OnMetadataListHandler metadataListHandler;
        public delegate void OnProgressHandler(object sender, BoxProgressEventArgs e);
        private Box.OnProgressHandler progressHandler;
        public delegate void OnResourceListHandler(object sender, BoxResourceListEventArgs e);
        private Box.OnResourceListHandler resourceListHandler;
        public delegate void OnSSLServerAuthenticationHandler(object sender, BoxSSLServerAuthenticationEventArgs e);
        private Box.OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;
        public delegate void OnSSLStatusHandler(object sender, BoxSSLStatusEventArgs e);
        private Box.OnSSLStatusHandler sslStatusHandler;
        public delegate void OnStartTransferHandler(object sender, BoxStartTransferEventArgs e);
        private Box.OnStartTransferHandler startTransferHandler;
        public delegate void OnTransferHandler(object sender, BoxTransferEventArgs e);
        private Box.OnTransferHandler transferHandler;
        /// <summary>
        /// Context that handlers are marshaled to, set through InvokeThrough. Null means every
        /// handler runs on whatever thread the client fires the event from.
        /// </summary>
        private System.Threading.SynchronizationContext invoker;
        /// <summary>
        /// Returns httpCtx, or GetHttpContextBase when httpCtx is null. Any exception becomes null,
        /// so a failed lookup sends the constructor down the ordinary validation path rather than
        /// failing construction.
        /// </summary>
        private static object GetHttpContext() { try { return httpCtx ?? GetHttpContextBase(); } catch { return null; } }
        /// <summary>
        /// Fallback lookup for GetHttpContext. It returns null.
        /// </summary>
        private static object GetHttpContextBase() { return null; }

        // Start standard constructors
        public Box() : this(null, null) {}
        /// <summary>
        /// All public constructors funnel into the two-argument form. A non-null key, even an empty
        /// one, selects the runtime-key path instead of LicenseManager validation.
        /// </summary>
        public Box(string rtk) : this(null, rtk) {}
        public Box(System.ComponentModel.IContainer container) : this(container, null) {}

        /// <summary>
        /// Set to true only after a key check has returned without throwing. From then on RTKCheck
        /// does nothing for this instance.
        /// </summary>
        private bool rtk_pass = false;

        /// <summary>
        /// Registers with the container first, so disposing that container also disposes this
        /// component. It then creates and configures the client, and only afterwards runs one of
        /// three license branches. The branches run after obj exists, so a license failure still
        /// leaves a constructed client for Dispose to release.
        /// </summary>
        public Box(System.ComponentModel.IContainer container, string rtk) {
            if (container != null)
                  container.Add(this);
        // End standard constructors
            try {
                // Created before obj because the client receives it at construction, and
                // InvokeEvent later locks the same instance.
                syncObj = new object();

                obj = new BoxApiClient(this, syncObj);

                ((CloudStorage2.CryptoBase)obj).SetLabel("CloudStorage");
                ((CloudStorage2.CryptoBase)obj).SetDescription("9046");

                // Initial client values: an empty Authorization, encryption algorithm 0, an empty
                // LocalFile through SetPartMarker, Overwrite false through SetSynchronizeEvents,
                // SSL provider 0 and Timeout 60. The Authorization, LocalFile, Overwrite and
                // Timeout values match their DefaultValue attributes.
                obj.SetAuthorizationToken("");
                obj.SetEncryptionAlgorithm(0);
                ((CloudStorage2.IEngineOptions)obj).SetPartMarker("");
                obj.SetSynchronizeEvents(false);

                
                obj.SetSslProviderKind(0);

            // Still inside the try despite its indentation. A CryptoException from any setup call
            // skips the calls after it, and the empty catch swallows it so construction continues
            // with licensing.
            obj.SetTimeoutSeconds(60);

            } catch (CryptoException ex) {
            }
        
            // Storing the key before RTKCheck matters because the check reads the field. An
            // exception from the check propagates out of the constructor and leaves rtk_pass
            // false.
            if (rtk != null) {
                this.rtk = rtk;
                RTKCheck();
            } else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
                // Server case - for design-time licenses, we want to execute the standard behavior in order to throw a LicenseException and let the developer know they need to pay.
                lock (typeof(LicenseManager)) {
                    // The current context is process-wide, so it is saved for restoring. The outer
                    // lock on the LicenseManager type object serializes this swap with any other
                    // code that locks the same object.
                    LicenseContext prevContext = LicenseManager.CurrentContext;
                    try {
                        try {
                            // The context must be replaced before LockContext, because
                            // LicenseManager refuses to change CurrentContext while the context is
                            // locked.
                            LicenseManager.CurrentContext = new CloudStorage2.RuntimeLicenseContext();
                            LicenseManager.LockContext(licenseManagerLock);
                            // On this path any validation exception is swallowed and the returned
                            // License is not kept, so lob stays null.
                            LicenseManager.Validate(typeof(Box), this);
                        }
                        catch (System.Exception e) {
                        }
                    }finally{
                        // Unlocking must come before restoring the saved context, since the
                        // CurrentContext setter throws while the context is still locked.
                        LicenseManager.UnlockContext(licenseManagerLock);
                        LicenseManager.CurrentContext = prevContext;
                    }
                }
            }
            else {
                // Default path for design time and ordinary clients. LicenseManager.Validate
                // throws LicenseException when no valid license is found, which fails
                // construction; a returned License is held in lob until Dispose.
                lob = LicenseManager.Validate(typeof(Box), this);
            }
        
        }
        
        #region Properties

        /// <summary>
        /// Always reports a fixed product string. The empty setter lets a designer or serializer
        /// assign the property without error or effect.
        /// </summary>
        [ParenthesizePropertyName(true)]
        [Description("Information about the component. Click to visit the product web page.")]
        [DefaultValue("Cloud Storage 2024 - www.nsoftware.com")]
        [Editor(typeof(AboutBoxTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string About {
            get { return "Cloud Storage 2024 [Build 9046]"; }
            set { }
        }

        /// <summary>
        /// Runtime key with lazy lookup. It is hidden from the property grid, and its value is read
        /// from and written to the rtk field that RTKCheck, Config and the constructor also use.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Box")]
        [Description("Runtime license key (derived automatically from the development license).")]
        [Browsable(false)]
        [DefaultValue("")]
        public string RuntimeLicense {
            get {
                // A key already held wins, so the helper is consulted only while rtk is null or
                // empty.
                if (rtk != null && rtk.Length > 0)
                    return rtk;
                
                try {
                    // c is passed by reference to GetRuntimeKey, and its value is not read
                    // afterwards.
                    int c = 0;
                    // The result is cached in rtk for later reads and for RTKCheck. If the helper
                    // throws, rtk keeps its previous null or empty value.
                    rtk = CloudStorage2.LicenseHelper2.GetRuntimeKey(26, typeof(Box), ref c);
                }
                catch (Exception ex) {
                }

                // Never returns null; a missing key reads as an empty string.
                return rtk ?? "";
            }
            set {
                // Null and empty assignments are ignored and keep the current key. Example:
                // assigning "-" first stores "-" here, then the next test resets rtk to null, so
                // the following read asks the helper again.
                if (value != null && value.Length > 0) {
                    rtk = value;
                }
                if (value == "-")
                    rtk = null;
            }
        }
        
        /// <summary>
        /// Guard at the start of every operation method and of Config's forwarded path. The flag is
        /// set only after CheckRuntimeKey returns, so a check that throws is retried on the next
        /// call. A passing check is never repeated, even if rtk is changed later through
        /// RuntimeLicense.
        /// </summary>
        private void RTKCheck() {
            if (!rtk_pass) {
                CloudStorage2.LicenseHelper2.CheckRuntimeKey(26, typeof(Box), rtk);
                rtk_pass = true;
            }
        }
        
        /// <summary>
        /// Releases the held license and then the client. lob is cleared so a second call does not
        /// dispose the same License again.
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
        /// base.Dispose runs in finally, so Component's own cleanup, including removal from its
        /// container, happens even if releasing the client throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                MyDispose();
            } finally {
                base.Dispose(disposing);
            }
        }

        /// <summary>Fires when a transfer has completed.</summary>
        /// <include file='Box.xml' path='doc/Box/OnEndTransfer/doc/*' />
        [Description("This event fires when a document finishes transferring.")]
        public event OnEndTransferHandler OnEndTransfer {
            // Lock-free subscribe. It reads the current delegate, builds a combined delegate and
            // publishes it with CompareExchange only if the field still holds what was read. If
            // another thread changed the field in between, the loop retries with the fresh value,
            // so no subscription is lost. Adding null leaves the list unchanged.
            add {
                OnEndTransferHandler o_vb0;
                OnEndTransferHandler o_vb1;
                do {
                    o_vb0 = endTransferHandler;
                    OnEndTransferHandler ox_vb = (OnEndTransferHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref endTransferHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Same retry loop using Delegate.Remove. Removing a handler that is not subscribed
            // leaves the list unchanged, and removing the last one yields null, which makes
            // FireEndTransfer return early.
            remove {
                OnEndTransferHandler o_vb0;
                OnEndTransferHandler o_vb1;
                do {
                    o_vb0 = endTransferHandler;
                    OnEndTransferHandler ox_vb = (OnEndTransferHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref endTransferHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>Fires when a transfer has completed.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireEndTransfer(int direction) {
            // Called by the client when a transfer ends, with the direction as an int. When nobody
            // is subscribed it returns before building an args object or reading the charset.
            if (endTransferHandler == null)
                return;
            BoxEndTransferEventArgs e = new BoxEndTransferEventArgs();
            // Every args object in this class gets the client's current charset name before the
            // handler sees it.
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._Direction = direction;
            try {
                // Marshals only when a context is set and differs from the one already running.
                // When the firing thread is already on that context the handler runs inline,
                // because posting to the current context and then waiting for it could wait
                // forever.
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(endTransferHandler, e);
                }
                else
                    endTransferHandler(this, e);
            }
            catch (System.Exception ex) {
                // Any handler exception, including one rethrown by InvokeEvent, is wrapped with
                // error code -1 and a message naming the event. It is raised as an Error event and
                // stored on the client with SetError rather than thrown back into the client's
                // transfer code.
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
                ReportEventError(error);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
        }

        /// <summary>Information about errors during data delivery.</summary>
        /// <include file='Box.xml' path='doc/Box/OnError/doc/*' />
        [Description("Fired when information is available about errors during data delivery.")]
        public event OnErrorHandler OnError {
            // Same compare-and-swap subscription as OnEndTransfer, applied to errorHandler, which
            // ReportEventError also reads.
            add {
                OnErrorHandler o_vb0;
                OnErrorHandler o_vb1;
                do {
                    o_vb0 = errorHandler;
                    OnErrorHandler ox_vb = (OnErrorHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref errorHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Removing the last Error handler also stops ReportEventError from raising Error
            // events for other handlers' failures.
            remove {
                OnErrorHandler o_vb0;
                OnErrorHandler o_vb1;
                do {
                    o_vb0 = errorHandler;
                    OnErrorHandler ox_vb = (OnErrorHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref errorHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>Fired when information is available about errors during data delivery.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
            // Raised by the client with a numeric code and description. The args carry both values
            // exactly as supplied.
            if (errorHandler == null)
                return;
            BoxErrorEventArgs e = new BoxErrorEventArgs();
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._ErrorCode = errorCode;
            e._Description = description;
            try {
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(errorHandler, e);
                }
                else
                    errorHandler(this, e);
            }
            catch (System.Exception ex) {
                // Unlike the other Fire methods, this catch does not call ReportEventError. An
                // exception from an Error handler is therefore only stored with SetError and never
                // re-enters the Error handler itself.
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
        }

        /// <summary>Fires after each fragment of a resumable upload is completed.</summary>
        /// <include file='Box.xml' path='doc/Box/OnFragmentComplete/doc/*' />
        [Description("Fires after each fragment of a resumable upload is completed.")]
        public event OnFragmentCompleteHandler OnFragmentComplete {
            // Same compare-and-swap subscription pattern, applied to fragmentCompleteHandler.
            add {
                OnFragmentCompleteHandler o_vb0;
                OnFragmentCompleteHandler o_vb1;
                do {
                    o_vb0 = fragmentCompleteHandler;
                    OnFragmentCompleteHandler ox_vb = (OnFragmentCompleteHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref fragmentCompleteHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Removal retries until the swap succeeds, exactly as for OnEndTransfer.
            remove {
                OnFragmentCompleteHandler o_vb0;
                OnFragmentCompleteHandler o_vb1;
                do {
                    o_vb0 = fragmentCompleteHandler;
                    OnFragmentCompleteHandler ox_vb = (OnFragmentCompleteHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref fragmentCompleteHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>Fires after each fragment of a resumable upload is completed.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
            // interrupt is a one-element array used as an in/out flag: element 0 seeds
            // e.Interrupt, and the handler's choice is written back into it. The array is touched
            // only when a handler exists. With one, it must have at least one element, or reading
            // element 0 throws.
            if (fragmentCompleteHandler == null)
                return;
            BoxFragmentCompleteEventArgs e = new BoxFragmentCompleteEventArgs();
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._FragmentNumber = fragmentNumber;
            e._FragmentCount = fragmentCount;
            // The fragment number and count are passed through unchanged; no progress is computed
            // here.
            e._Interrupt = interrupt[0];
            try {
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(fragmentCompleteHandler, e);
                }
                else
                    fragmentCompleteHandler(this, e);
            }
            catch (System.Exception ex) {
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
                ReportEventError(error);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
            // Copied back after the try/catch, so the client sees the handler's choice even if the
            // handler threw after setting it. Example: interrupt[0] is false, the handler sets
            // Interrupt to true and then throws; the error is reported and interrupt[0] still
            // becomes true.
            interrupt[0] = e._Interrupt;
            
        }

        /// <summary>This event is fired every time a header line comes in.</summary>
        /// <include file='Box.xml' path='doc/Box/OnHeader/doc/*' />
        [Description("Fired every time a header line comes in.")]
        public event OnHeaderHandler OnHeader {
            // Same compare-and-swap subscription pattern, applied to headerHandler.
            add {
                OnHeaderHandler o_vb0;
                OnHeaderHandler o_vb1;
                do {
                    o_vb0 = headerHandler;
                    OnHeaderHandler ox_vb = (OnHeaderHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref headerHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Removal uses the same retry loop as the other events.
            remove {
                OnHeaderHandler o_vb0;
                OnHeaderHandler o_vb1;
                do {
                    o_vb0 = headerHandler;
                    OnHeaderHandler ox_vb = (OnHeaderHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref headerHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>This event is fired every time a header line comes in.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireHeader(string field, string value) {
            // Fired once per header line. The field and value strings go to the args unchanged,
            // with no trimming or case folding here.
            if (headerHandler == null)
                return;
            BoxHeaderEventArgs e = new BoxHeaderEventArgs();
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._Field = field;
            e._Value = value;
            try {
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(headerHandler, e);
                }
                else
                    headerHandler(this, e);
            }
            catch (System.Exception ex) {
                // Same wrapping as in FireEndTransfer, with the Header event named in the message.
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
                ReportEventError(error);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
        }

        /// <summary>Fired once for each log message.</summary>
        /// <include file='Box.xml' path='doc/Box/OnLog/doc/*' />
        [Description("Fired once for each log message.")]
        public event OnLogHandler OnLog {
            // Same compare-and-swap subscription pattern, applied to logHandler.
            add {
                OnLogHandler o_vb0;
                OnLogHandler o_vb1;
                do {
                    o_vb0 = logHandler;
                    OnLogHandler ox_vb = (OnLogHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref logHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Removal uses the same retry loop as the other events.
            remove {
                OnLogHandler o_vb0;
                OnLogHandler o_vb1;
                do {
                    o_vb0 = logHandler;
                    OnLogHandler ox_vb = (OnLogHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref logHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>Fired once for each log message.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireLog(int logLevel, string message, string logType) {
            // Level, message and log type pass through as given. No filtering by level happens
            // here, so any filtering is left to the client or the handler.
            if (logHandler == null)
                return;
            BoxLogEventArgs e = new BoxLogEventArgs();
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._LogLevel = logLevel;
            e._Message = message;
            e._LogType = logType;
            try {
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(logHandler, e);
                }
                else
                    logHandler(this, e);
            }
            catch (System.Exception ex) {
                // Same wrapping as in FireEndTransfer, with the Log event named in the message.
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
                ReportEventError(error);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
        }

        /// <summary>Fired once per metadata item when listing a resource metadata.</summary>
        /// <include file='Box.xml' path='doc/Box/OnMetadataList/doc/*' />
        [Description("Fires once for each metadata item when listing a resource metadata.")]
        public event OnMetadataListHandler OnMetadataList {
            // Same compare-and-swap subscription pattern, applied to metadataListHandler.
            add {
                OnMetadataListHandler o_vb0;
                OnMetadataListHandler o_vb1;
                do {
                    o_vb0 = metadataListHandler;
                    OnMetadataListHandler ox_vb = (OnMetadataListHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref metadataListHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Removal uses the same retry loop as the other events.
            remove {
                OnMetadataListHandler o_vb0;
                OnMetadataListHandler o_vb1;
                do {
                    o_vb0 = metadataListHandler;
                    OnMetadataListHandler ox_vb = (OnMetadataListHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref metadataListHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>Fired once per metadata item when listing a resource metadata.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireMetadataList(string name, string value, int valueType, string containerScope, string containerSchema, string resourceId) {
            // Fired once per metadata item. The name, value, scope, schema and owning resource id
            // are copied as given, and valueType stays a raw int.
            if (metadataListHandler == null)
                return;
            BoxMetadataListEventArgs e = new BoxMetadataListEventArgs();
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._Name = name;
            e._Value = value;
            e._ValueType = valueType;
            e._ContainerScope = containerScope;
            e._ContainerSchema = containerSchema;
            e._ResourceId = resourceId;
            try {
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(metadataListHandler, e);
                }
                else
                    metadataListHandler(this, e);
            }
            catch (System.Exception ex) {
                // Same wrapping as in FireEndTransfer, with the MetadataList event named in the
                // message.
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
                ReportEventError(error);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
        }

        /// <summary>Provides transfer progress updates on uploads or downloads.</summary>
        /// <include file='Box.xml' path='doc/Box/OnProgress/doc/*' />
        [Description("Fires during an upload or download to indicate transfer progress.")]
        public event OnProgressHandler OnProgress {
            // Same compare-and-swap subscription pattern, applied to progressHandler.
            add {
                OnProgressHandler o_vb0;
                OnProgressHandler o_vb1;
                do {
                    o_vb0 = progressHandler;
                    OnProgressHandler ox_vb = (OnProgressHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref progressHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Removal uses the same retry loop as the other events.
            remove {
                OnProgressHandler o_vb0;
                OnProgressHandler o_vb1;
                do {
                    o_vb0 = progressHandler;
                    OnProgressHandler ox_vb = (OnProgressHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref progressHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>Provides transfer progress updates on uploads or downloads.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
            // All four numbers come from the client. percentDone is not recomputed from
            // bytesTransferred and totalBytes here, so the handler sees the client's values as
            // they are.
            if (progressHandler == null)
                return;
            BoxProgressEventArgs e = new BoxProgressEventArgs();
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._Direction = direction;
            e._BytesTransferred = bytesTransferred;
            e._TotalBytes = totalBytes;
            e._PercentDone = percentDone;
            try {
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(progressHandler, e);
                }
                else
                    progressHandler(this, e);
            }
            catch (System.Exception ex) {
                // Same wrapping as in FireEndTransfer, with the Progress event named in the
                // message.
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
                ReportEventError(error);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
        }

        /// <summary>Fired once per resource returned when listing resources or versions.</summary>
        /// <include file='Box.xml' path='doc/Box/OnResourceList/doc/*' />
        [Description("Fires once for each resource returned when listing resources or versions.")]
        public event OnResourceListHandler OnResourceList {
            // Same compare-and-swap subscription pattern, applied to resourceListHandler.
            add {
                OnResourceListHandler o_vb0;
                OnResourceListHandler o_vb1;
                do {
                    o_vb0 = resourceListHandler;
                    OnResourceListHandler ox_vb = (OnResourceListHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref resourceListHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Removal uses the same retry loop as the other events.
            remove {
                OnResourceListHandler o_vb0;
                OnResourceListHandler o_vb1;
                do {
                    o_vb0 = resourceListHandler;
                    OnResourceListHandler ox_vb = (OnResourceListHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref resourceListHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>Fired once per resource returned when listing resources or versions.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireResourceList(string id, string name, string description, int resourceType, string createdTime, string modifiedTime, long size, string versionId, string ETag, string hash, bool trashed, string sharedLink) {
            // Fired once per resource returned by a listing. The twelve fields are copied one to
            // one: times stay strings, size is a long, and trashed is a bool, so no parsing
            // happens in this method.
            if (resourceListHandler == null)
                return;
            BoxResourceListEventArgs e = new BoxResourceListEventArgs();
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._Id = id;
            e._Name = name;
            e._Description = description;
            e._ResourceType = resourceType;
            e._CreatedTime = createdTime;
            e._ModifiedTime = modifiedTime;
            e._Size = size;
            e._VersionId = versionId;
            e._ETag = ETag;
            e._Hash = hash;
            e._Trashed = trashed;
            e._SharedLink = sharedLink;
            try {
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(resourceListHandler, e);
                }
                else
                    resourceListHandler(this, e);
            }
            catch (System.Exception ex) {
                // Same wrapping as in FireEndTransfer, with the ResourceList event named in the
                // message.
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the ResourceList event handler: " + ex.Message);
                ReportEventError(error);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
        }

        /// <summary>Fired after the server presents its certificate to the client.</summary>
        /// <include file='Box.xml' path='doc/Box/OnSSLServerAuthentication/doc/*' />
        [Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
            // Same compare-and-swap subscription pattern, applied to
            // sslServerAuthenticationHandler.
            add {
                OnSSLServerAuthenticationHandler o_vb0;
                OnSSLServerAuthenticationHandler o_vb1;
                do {
                    o_vb0 = sslServerAuthenticationHandler;
                    OnSSLServerAuthenticationHandler ox_vb = (OnSSLServerAuthenticationHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref sslServerAuthenticationHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Removal uses the same retry loop as the other events.
            remove {
                OnSSLServerAuthenticationHandler o_vb0;
                OnSSLServerAuthenticationHandler o_vb1;
                do {
                    o_vb0 = sslServerAuthenticationHandler;
                    OnSSLServerAuthenticationHandler ox_vb = (OnSSLServerAuthenticationHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref sslServerAuthenticationHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>Fired after the server presents its certificate to the client.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            // accept works like interrupt in FireFragmentComplete. accept[0] seeds e.Accept, and
            // the handler's final value is written back, which lets a handler change the
            // acceptance the client started with. With no handler, accept is left as the client
            // passed it.
            if (sslServerAuthenticationHandler == null)
                return;
            BoxSSLServerAuthenticationEventArgs e = new BoxSSLServerAuthenticationEventArgs();
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._CertEncodedB = certEncoded;
            e._CertSubject = certSubject;
            e._CertIssuer = certIssuer;
            e._Status = status;
            e._Accept = accept[0];
            try {
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(sslServerAuthenticationHandler, e);
                }
                else
                    sslServerAuthenticationHandler(this, e);
            }
            catch (System.Exception ex) {
                // Same wrapping as in FireEndTransfer, with the SSLServerAuthentication event
                // named in the message.
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
                ReportEventError(error);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
            // Written back even after a handler exception, so an Accept value set before the throw
            // still reaches the client.
            accept[0] = e._Accept;
            
        }

        /// <summary>This event is fired when secure connection progress messages are available.</summary>
        /// <include file='Box.xml' path='doc/Box/OnSSLStatus/doc/*' />
        [Description("Fired when secure connection progress messages are available.")]
        public event OnSSLStatusHandler OnSSLStatus {
            // Same compare-and-swap subscription pattern, applied to sslStatusHandler.
            add {
                OnSSLStatusHandler o_vb0;
                OnSSLStatusHandler o_vb1;
                do {
                    o_vb0 = sslStatusHandler;
                    OnSSLStatusHandler ox_vb = (OnSSLStatusHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref sslStatusHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Removal uses the same retry loop as the other events.
            remove {
                OnSSLStatusHandler o_vb0;
                OnSSLStatusHandler o_vb1;
                do {
                    o_vb0 = sslStatusHandler;
                    OnSSLStatusHandler ox_vb = (OnSSLStatusHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref sslStatusHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>This event is fired when secure connection progress messages are available.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(string message) {
            // Forwards one secure-connection status message to the args unchanged.
            if (sslStatusHandler == null)
                return;
            BoxSSLStatusEventArgs e = new BoxSSLStatusEventArgs();
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._Message = message;
            try {
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(sslStatusHandler, e);
                }
                else
                    sslStatusHandler(this, e);
            }
            catch (System.Exception ex) {
                // Same wrapping as in FireEndTransfer, with the SSLStatus event named in the
                // message.
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
                ReportEventError(error);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
        }

        /// <summary>Fires when a document transfer starts.</summary>
        /// <include file='Box.xml' path='doc/Box/OnStartTransfer/doc/*' />
        [Description("This event fires when a document starts transferring (after the headers).")]
        public event OnStartTransferHandler OnStartTransfer {
            // Same compare-and-swap subscription pattern, applied to startTransferHandler.
            add {
                OnStartTransferHandler o_vb0;
                OnStartTransferHandler o_vb1;
                do {
                    o_vb0 = startTransferHandler;
                    OnStartTransferHandler ox_vb = (OnStartTransferHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref startTransferHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Removal uses the same retry loop as the other events.
            remove {
                OnStartTransferHandler o_vb0;
                OnStartTransferHandler o_vb1;
                do {
                    o_vb0 = startTransferHandler;
                    OnStartTransferHandler ox_vb = (OnStartTransferHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref startTransferHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>Fires when a document transfer starts.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStartTransfer(int direction) {
            // Counterpart of FireEndTransfer for the start of a transfer; only the direction int
            // is passed.
            if (startTransferHandler == null)
                return;
            BoxStartTransferEventArgs e = new BoxStartTransferEventArgs();
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._Direction = direction;
            try {
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(startTransferHandler, e);
                }
                else
                    startTransferHandler(this, e);
            }
            catch (System.Exception ex) {
                // Same wrapping as in FireEndTransfer, with the StartTransfer event named in the
                // message.
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
                ReportEventError(error);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
        }

        /// <summary>Fired while a document transfers (delivers document).</summary>
        /// <include file='Box.xml' path='doc/Box/OnTransfer/doc/*' />
        [Description("Fired while a document transfers (delivers document).")]
        public event OnTransferHandler OnTransfer {
            // Same compare-and-swap subscription pattern, applied to transferHandler, the
            // component's default event.
            add {
                OnTransferHandler o_vb0;
                OnTransferHandler o_vb1;
                do {
                    o_vb0 = transferHandler;
                    OnTransferHandler ox_vb = (OnTransferHandler)Delegate.Combine(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref transferHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
            // Removal uses the same retry loop as the other events.
            remove {
                OnTransferHandler o_vb0;
                OnTransferHandler o_vb1;
                do {
                    o_vb0 = transferHandler;
                    OnTransferHandler ox_vb = (OnTransferHandler) Delegate.Remove(o_vb0, value);
                    o_vb1 = Interlocked.CompareExchange(ref transferHandler, ox_vb, o_vb0);
                } while (o_vb1 != o_vb0);
            }
        }

        /// <summary>Fired while a document transfers (delivers document).</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
            // Carries the direction, the running byte count, the client's percentage and a byte
            // array. The array is handed to the args as given.
            if (transferHandler == null)
                return;
            BoxTransferEventArgs e = new BoxTransferEventArgs();
            e.Charset = ((CloudStorage2.CryptoBase)obj).GetCharsetName();
            e._Direction = direction;
            e._BytesTransferred = bytesTransferred;
            e._PercentDone = percentDone;
            e._TextB = text;
            try {
                if (invoker != null && invoker != SynchronizationContext.Current)
                {
                    InvokeEvent(transferHandler, e);
                }
                else
                    transferHandler(this, e);
            }
            catch (System.Exception ex) {
                // Same wrapping as in FireEndTransfer, with the Transfer event named in the
                // message.
                CloudStorage2.CryptoException error = new CloudStorage2.CryptoException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
                ReportEventError(error);
                ((CloudStorage2.CryptoBase)obj).SetError(error);
            }
        }
        /// <summary>
        /// Turns a wrapped handler failure into an Error event using the exception's code and
        /// description. It calls the Error handler directly on the current thread, without
        /// InvokeThrough marshaling, and does nothing when no Error handler is subscribed. An
        /// exception thrown by that Error handler is not caught here.
        /// </summary>
        private void ReportEventError(CloudStorage2.CryptoException ce) {
            if (errorHandler != null) {
                BoxErrorEventArgs e = new BoxErrorEventArgs();
                e._ErrorCode = ce.GetErrorCode();
                e._Description = ce.GetDescription();
                errorHandler(this, e);
            }
        }

        
        
        /// <summary>
        /// Setting a context makes each Fire method post its handler there and block until the
        /// handler finishes, for example with a SynchronizationContext.Current captured on a UI
        /// thread. Null restores inline delivery; the value only affects events fired after the
        /// change.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(true)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        public SynchronizationContext InvokeThrough {
            get { 
                return this.invoker; 
            }
            set {
                this.invoker = value;
            }
        }
        
        /// <summary>
        /// Runs a handler on invoker and blocks until it completes, so a marshaled event behaves
        /// like a direct call. Holding syncObj means a second thread firing a marshaled event waits
        /// until the first handler has finished.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
        {
            lock (syncObj)
            {
                bool finished = false;
                System.Exception handlerError = null;
                // Post is asynchronous, so completion is tracked by the captured finished flag and
                // failure by handlerError, both set inside the callback.
                invoker.Post(
                    new SendOrPostCallback(
                        (obj) =>
                        {
                            try
                            {
                                // DynamicInvoke wraps handler exceptions in
                                // TargetInvocationException. The catch unwraps one level so the
                                // firing thread sees the handler's own exception.
                                onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
                            }
                            catch (System.Exception ex)
                            {
                                handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                            }
                            finally
                            {
                                // Set in finally so the wait below ends even when the handler
                                // throws; that exception is thrown again by the waiting thread.
                                finished = true;
                            }
                        }
                    ),
                    null
                    );
                // Polls until the callback has run, calling ThreadWaiter.Wait on syncObj with 10
                // between checks. The loop has no upper bound, so it ends only when the context
                // actually executes the posted callback.
                while (!finished)
                {
                    ThreadWaiter.Wait(syncObj, 10);
                }
                // Rethrown on the firing thread, where the calling Fire method's catch wraps it
                // exactly like a failure of an inline handler.
                if (handlerError != null) throw handlerError;
            }
        }


        /// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
        /// <include file='Box.xml' path='doc/Box/SyncObject/doc/*' />
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SyncRoot {
            // Reads through the client's CryptoBase view and writes through obj directly. Unlike
            // most properties, client exceptions here are not translated into
            // CloudStorageException.
            get { return ((CloudStorage2.CryptoBase)obj).GetSyncRoot(); }
            set { obj.SetSyncRoot(value); }
        }

        /// <summary>Details about the current user's account and space usage.</summary>
        /// <remarks>
        /// This property contains information about the current account.
        /// <para/>
        /// <para/>
        /// 
        /// This property is read-only and not available at design time.
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Category("Box")]
        [Description("Details about the current user's account and space usage.")]
        public BoxAccount Account {
            // Builds a new BoxAccount around the client's AccountData on each read, so two reads
            // return distinct wrapper objects; null from the client gives null.
            get {
                try {
                    CloudStorage2.AccountData retVal = obj.GetTls13SupportedGroupsList();
                    return retVal == null ? null : new BoxAccount(retVal);
                }
                catch (CloudStorage2.CryptoException e) {
                    // This is the translation used by most members of the class: a CryptoException
                    // becomes CloudStorageException tagged "Box", and other exception types pass
                    // through unchanged.
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>
        /// Designers call ShouldSerialize followed by a property name to decide whether to emit
        /// code for that property. Returning false keeps the read-only account data out of
        /// generated code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeAccount() {
            return false;
        }
        
        /// <summary>OAuth 2.0 Authorization Token.</summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("Box")]
        [Description("OAuth 2.0 Authorization Token.")]
        public string Authorization {
            // Reads use GetAuthorizationValue and writes use SetAuthorizationToken on the client.
            // The constructor sets it to an empty string.
            get {
                try {
                    return obj.GetAuthorizationValue();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetAuthorizationToken(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>The download type to use for file resources.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(BoxDownloadTypes.bdtFileContent)]
        [Category("Box")]
        [Description("The download type to use for file resources.")]
        public BoxDownloadTypes DownloadType {
            // The client holds the value as an int, and the read casts it back without a range
            // check. An int outside the enum therefore yields an undefined BoxDownloadTypes value
            // rather than an error.
            get {
                try {
                    return (BoxDownloadTypes) obj.IsWindowsPlatform();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetStatus((int) value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>The encryption algorithm.</summary>
        /// <remarks>
        /// This property determines the algorithm used when encrypting or decrypting data that is transferred to or from the
        /// cloud provider.
        /// </remarks>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(BoxEncryptionAlgorithms.eaAES)]
        [Category("Box")]
        [Description("The encryption algorithm.")]
        public BoxEncryptionAlgorithms EncryptionAlgorithm {
            // Read through the client's IEngineOptions view and cast to the enum, then written
            // back as its int value. The constructor sets 0.
            get {
                try {
                    return (BoxEncryptionAlgorithms) ((CloudStorage2.IEngineOptions)obj).GetSyncRoot();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetEncryptionAlgorithm((int) value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>The encryption password.</summary>
        /// <remarks>
        /// This property is the password used to encrypt and decrypt data that is transferred to or from the cloud provider.
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Category("Box")]
        [Description("The encryption password.")]
        public string EncryptionPassword {
            // Marked Hidden for designer serialization, so the password is not written into
            // generated designer code. It is read and written through two different client calls.
            get {
                try {
                    return obj.ChildNodes();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetThreadUICulture(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>A set of properties related to firewall access.</summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Box")]
        [Description("A set of properties related to firewall access.")]
        public Firewall Firewall {
            // Returns a new Firewall wrapper per read. The setter unwraps to the client's settings
            // object, and null is passed through to the client as null.
            get {
                try {
                    CloudStorage2.FirewallSettings2 retVal = obj.GetFirewallSettings();
                    return retVal == null ? null : new Firewall(retVal);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetFirewallSettings(value == null ? null : value.Unwrap());
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>
        /// Firewall settings are persisted only when the client reports some. Each check builds a
        /// wrapper through the getter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeFirewall() {
            return this.Firewall != null;
        }
        
        /// <summary>Whether the control is ready for a new request.</summary>
        /// <remarks>
        /// This property describes the state of the Box component and indicates whether the component is ready for a new operation.
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [ReadOnly(true)]
        [DefaultValue(true)]
        [Category("Box")]
        [Description("The current status of the component.")]
        public bool Idle {
            // Read from the client each time and never cached, so it reflects whether an operation
            // is running at the moment of the read.
            get {
                try {
                    return obj.IsIdle();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>The location of the local file.</summary>
        /// <remarks>
        /// If a LocalFile or ResourceData is provided, the corresponding data will be uploaded.
        /// </remarks>
        [DefaultValue("")]
        [Category("Box")]
        [Description("The location of the local file.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string LocalFile {
            // Read through the IEngineOptions view. The setter uses the same SetPartMarker call
            // the constructor uses to clear the value.
            get {
                try {
                    return ((CloudStorage2.IEngineOptions)obj).GetTimeoutSeconds();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    ((CloudStorage2.IEngineOptions)obj).SetPartMarker(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>The local host.</summary>
        /// <remarks>
        /// This property specifies the name of the local host or user-assigned interface through which connections are initiated and accepted.
        /// </remarks>
        [DefaultValue("")]
        [Category("Box")]
        [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LocalHost {
            // Passed through to the client as given; this class does not validate it as a host
            // name or address.
            get {
                try {
                    return obj.GetLocalHostName();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetLocalHost(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>Information about the metadata.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Box")]
        [Description("A collection of resources.")]
        public BoxMetadataList Metadata {
            // Each read creates a new BoxMetadataList around the client's list, passing false as
            // its second argument. Holding an old wrapper does not take a fresh snapshot.
            get {
                try {
                    return new BoxMetadataList(obj.GetCodePageMode(), false);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <include file='Box.xml' path='doc/Box/OAuth/remarks/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnly(true)]
        [Browsable(false)]
        [Category("Box")]
        [Description("This property holds the OAuth Settings.")]
        public OAuthSettings OAuth {
            // There is no setter. The property exposes a new OAuthSettings wrapper around the
            // client's AuthorizationRequest on each read, or null when the client has none.
            get {
                try {
                    CloudStorage2.AuthorizationRequest retVal = obj.GetOAuthConfig();
                    return retVal == null ? null : new OAuthSettings(retVal);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>
        /// Returning false keeps OAuth settings out of designer-generated code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeOAuth() {
            return false;
        }
        
        /// <summary>Other headers as determined by the user (optional).</summary>
        /// <remarks>
        /// This configuration can be used to set additional fields in the header. Fields are separated by carriage return and line feed (CRLF) characters.
        /// </remarks>
        [DefaultValue("")]
        [Category("Box")]
        [Description("Other headers as determined by the user (optional).")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OtherHeaders {
            // Stored in the client as a single string. This class does not check the
            // CRLF-separated field format.
            get {
                try {
                    return obj.GetOtherHeaders();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetOtherHeaders(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>Whether local files should be overwritten.</summary>
        /// <remarks>
        /// If Overwrite is False when any method is called, the method will fail if the local file already exists.
        /// </remarks>
        [DefaultValue(false)]
        [Category("Box")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Determines if local files are overwritten.")]
        public bool Overwrite {
            // The same SetSynchronizeEvents call the setter uses is made in the constructor with
            // false, which matches DefaultValue(false).
            get {
                try {
                    return obj.GetTls13KeyShareGroups();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetSynchronizeEvents(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>A collection of headers returned from the last request.</summary>
        /// <remarks>
        /// After a request is performed, all headers that are returned from the server can be seen in this property.
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        [Category("Box")]
        [Description("This property includes a collection of headers returned from the last request.")]
        public HeaderList ParsedHeaders {
            // Each read wraps the client's response headers in a new HeaderList, passing true as
            // its second argument.
            get {
                try {
                    return new HeaderList(obj.GetResponseHeaders(), true);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>A set of properties related to proxy access.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Box")]
        [Browsable(true)]
        [Description("A set of properties related to proxy access.")]
        public Proxy Proxy {
            // Returns a new Proxy wrapper per read. The setter unwraps the value, passing null to
            // the client as null.
            get {
                try {
                    CloudStorage2.AuthCredentials retVal = obj.GetProxySettings();
                    return retVal == null ? null : new Proxy(retVal);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetProxySettings(value == null ? null : value.Unwrap());
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>
        /// Proxy settings are persisted only when the client reports some.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy() {
            return this.Proxy != null;
        }
        
        /// <summary>Specifies query params to be included in the request.</summary>
        /// <remarks>
        /// You can use this configuration to specify any query parameters to be included in the query string of the request.
        /// </remarks>
        [Category("Box")]
        [Browsable(true)]
        [Description("Additional query parameters to be included in the request.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public QueryParamList QueryParams {
            // A collection with no setter. AddQueryParam adds entries through the client, and this
            // getter wraps the client's list in a new QueryParamList on each read.
            get {
                try {
                    return new QueryParamList(obj.GetError(), false);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>The raw bytes of the downloaded resource.</summary>
        /// <remarks>
        /// This property will contain the binary data from a resource. This property is primarily used to access binary data from a Download method, but can also be used to specify binary
        /// data to be uploaded in an Upload method.
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Box")]
        [Description("The data that was downloaded, or that should be uploaded.")]
        public byte[] ResourceDataB {
            // Returns whatever byte array the client hands back, holding either downloaded data or
            // data queued for upload.
            get {
                try {
                    return obj.GetCodePage();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    // The incoming array is cloned, so later changes to the caller's array do not
                    // alter the data held by the client. Null passes through as null.
                    obj.SetContentBytes(value == null ? null : (byte[])value.Clone());
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }

        /// <include file='Box.xml' path='doc/Box/ResourceData/remarks/*' />
        [Description("The data that was downloaded, or that should be uploaded.")]
        [Category("Box")]
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ResourceData {
            // A string view of the same bytes as ResourceDataB, decoded and encoded with the
            // client's current charset name. Changing the charset between a write and a read
            // changes how the same bytes appear.
            get {
                try {
                    return CloudStorage2.TextDecoder.Decode(obj.GetCodePage(), ((CloudStorage2.CryptoBase)obj).GetCharsetName());
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetContentBytes(CloudStorage2.TextDecoder.Encode(value, ((CloudStorage2.CryptoBase)obj).GetCharsetName()));
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>Sets the ResourceData property to a substring of a byte[].</summary>
        /// <remarks>
        /// Copies byte array into a new byte array which is set to the ResourceDataB property
        /// </remarks>
        public void SetResourceData(byte[] value, int offset, int length) {
            // Stores the array built by ByteArrayHelper.CopyRange from value, offset and length as
            // the client's data. Any bounds checking happens in that helper, not here.
            try {
                obj.SetContentBytes(CloudStorage2.ByteArrayHelper.CopyRange(value, offset, length));
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }
        
        /// <summary>Returns the Marker to use when calling ListResources for subsequent pages of resources.</summary>
        /// <remarks>
        /// If the number of resources returned is larger than the limit, this property will return a marker to use when calling <see cref="ListResources"/> for the next page of resources, if any.  
        /// <para/>
        /// <para/>
        /// 
        /// This property is not available at design time.
        /// </remarks>
        [Category("Box")]
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("A marker indicating what page of resources to return next.")]
        public string ResourceMarker {
            // Paging cursor read and written through two different client calls. Nothing is cached
            // in this class, so the value always comes from the client's latest state.
            get {
                try {
                    return obj.IsMonoRuntime();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.PathExists(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>Information about the resources.</summary>
        /// <remarks>
        /// This property is not available at design time.
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [Category("Box")]
        [Description("A collection of resources.")]
        public BoxResourceList Resources {
            // Each read wraps the client's current resource list in a new BoxResourceList, passing
            // false. A wrapper obtained before a new listing is not refreshed.
            get {
                try {
                    return new BoxResourceList(obj.ThrowPendingErrors(), false);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>The Resumable Upload URL.</summary>
        [Category("Box")]
        [DefaultValue("")]
        [Description("The resumable upload URL.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ResumeURL {
            // Read and written through two different client calls. The string is passed as given,
            // with no URL validation here.
            get {
                try {
                    return obj.GetNtlmV2Enabled();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.ParseInt(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>Returns the Marker to use when calling Search for subsequent pages of search results.</summary>
        /// <remarks>
        /// If the number of search results returned is larger than the limit, this property will return a marker to use when 
        /// calling <see cref="Search"/> for the next page of results, if any.  
        /// <para/>
        /// <para/>
        /// 
        /// This property is not available at design time.
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Category("Box")]
        [Description("A marker indicating what page of search results to return next.")]
        public string SearchMarker {
            // Paging cursor for Search. The setter calls SetPartMarker on obj directly, while
            // LocalFile reaches a method of the same name through the IEngineOptions view.
            get {
                try {
                    return obj.GetSearchOffset();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetPartMarker(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
	}
        
        /// <summary>A certificate to be unconditionally accepted when the server certificate matches it.</summary>
        [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Box")]
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        public Certificate SSLAcceptServerCert {
            // Wraps the client's certificate in a new Certificate on read. On write the wrapper is
            // unwrapped, and null is passed through to the client.
            get {
                try {
                    CloudStorage2.Certificate4 retVal = obj.GetLocalCertificate();
                    return retVal == null ? null : new Certificate(retVal);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetLocalCertificate(value == null ? null : value.Unwrap());
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>
        /// Persisted only while a certificate is set; the check goes through the getter and so
        /// builds a wrapper.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert() {
            return SSLAcceptServerCert != null;
        }
        
        /// <summary>The Secure Sockets Layer (SSL) certificate to be used during SSL negotiations.</summary>
        [Category("Box")]
        [Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        public Certificate SSLCert {
            // Client certificate for TLS negotiation, unwrapped on set and wrapped anew on each
            // read.
            get {
                try {
                    CloudStorage2.Certificate4 retVal = obj.GetClientCertificate();
                    return retVal == null ? null : new Certificate(retVal);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetClientCertificate(value == null ? null : value.Unwrap());
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>
        /// Persisted only while a client certificate is set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert() {
            return SSLCert != null;
        }
        
        /// <summary>The SSL/TLS implementation to use.</summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(BoxSSLProviders.sslpAutomatic)]
        [Category("Box")]
        [Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use.")]
        public BoxSSLProviders SSLProvider {
            // Cast between the enum and the client's int without range checks. The constructor
            // initializes it to 0.
            get {
                try {
                    return (BoxSSLProviders) obj.GetSslProviderKind();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetSslProviderKind((int) value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>The server certificate.</summary>
        [Category("Box")]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Description("The server certificate for the last established connection.")]
        public Certificate SSLServerCert {
            // Read-only wrapper around the certificate the client holds for its last connection,
            // or null when there is none.
            get {
                try {
                    CloudStorage2.Certificate4 retVal = obj.GetRemoteCertificate();
                    return retVal == null ? null : new Certificate(retVal);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>
        /// Returning false keeps the server certificate, which describes a past connection, out of
        /// generated code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert() {
            return false;
        }
        
        /// <summary>Specifies the starting point for a file upload or download.</summary>
        [DefaultValue(0L)]
        [Category("Box")]
        [Description("The byte offset from which to start the upload or download.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long StartByte {
            // A long, so offsets above int.MaxValue (2,147,483,647 bytes) can be expressed. It is
            // read through the IEngineOptions view and written with SetStartByte.
            get {
                try {
                    return ((CloudStorage2.IEngineOptions)obj).GetThreadCulture();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetStartByte(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>Timeout (in seconds) for the control.</summary>
        /// <remarks>
        /// Timeout is the time in seconds that the control will allow the web service provider to respond.
        /// </remarks>
        [Browsable(true)]
        [DefaultValue(60)]
        [Description("The timeout for the component.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Box")]
        public int Timeout {
            // Read through the ExpectSession view of the client and written with
            // SetTimeoutSeconds. The constructor sets 60, matching DefaultValue(60).
            get {
                try {
                    return ((CloudStorage2.ExpectSession)obj).GetTimeoutSeconds();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetTimeoutSeconds(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>Whether to use a resumable upload.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        [Browsable(false)]
        [Description("Whether to use resumable uploads.")]
        [Category("Box")]
        public bool UseResumableUpload {
            // Read through the IEngineOptions view and written with SetUseResumableUpload. This
            // class only stores the flag; fragment progress arrives through FireFragmentComplete.
            get {
                try {
                    return ((CloudStorage2.IEngineOptions)obj).GetError();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetUseResumableUpload(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }
        
        /// <summary>Returns the Marker to use when calling ListVersions for subsequent pages of file versions.</summary>
        /// <remarks>
        /// If the number of versions returned is larger than the limit, this property will return a marker to use when calling <see cref="ListVersions"/> for the next page of versions, if any.  
        /// <para/>
        /// <para/>
        /// 
        /// This property is not available at design time.
        /// </remarks>
        [Category("Box")]
        [Browsable(false)]
        [Description("A marker indicating what page of file versions to return next.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string VersionMarker {
            // Paging cursor for ListVersions. Reads use GetVersionsOffset and writes use
            // SetCharsetName on the client, with no value kept in this class.
            get {
                try {
                    return obj.GetVersionsOffset();
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
            set {
                try {
                    obj.SetCharsetName(value);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>Aborts a resumable upload without deleting the resource.</summary>
        public void AbortUpload() {
            // Operation methods share this shape. RTKCheck runs first, so an instance whose key
            // check fails throws before any request; then one client call runs with
            // CryptoException translated.
            RTKCheck();        
            try {
                obj.AbortUpload();
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Adds a QueryParam to the collection and URL.</summary>
        /// <remarks>
        /// Calling this method will add a query param to the QueryParams collection, which will be added to the query string when the request is sent.
        /// </remarks>
        public void AddQueryParam(string name, string value) {
            // Adds the pair through the client, and the entry appears in the QueryParams wrapper
            // on its next read.
            RTKCheck();        
            try {
                obj.AddStringValue(name, value);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Performs OAuth authorization.</summary>
        public void Authorize() {
            // Forwards to the client's SetupOAuth; any token it obtains stays in the client rather
            // than being returned.
            RTKCheck();        
            try {
                obj.SetupOAuth();
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Calculates the OAuth authorization header as a 'Bearer' token using the supplied OAuth settings.</summary>
        public void CalcAuthorization() {
            // Forwards through the client's HttpClientImpl view. Any value the call returns is
            // discarded here.
            RTKCheck();        
            try {
                ((CloudStorage2.HttpClientImpl)obj).IsAbsoluteTimeout();
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>
        /// Answers a few queries locally and forwards everything else to the client. The local keys
        /// are exact, case-sensitive matches and skip RTKCheck, so they work even before a runtime
        /// key has passed.
        /// </summary>
        public string Config(string configurationString) {
            if (configurationString == "NodeID")
                return CloudStorage2.SystemInfo2.GetNodeId();
            if (configurationString == "BuildInfo")
                return "24.0.9046";
            if (configurationString == "MajorVersion")
                return "24";
            if (configurationString == "LicenseInfo")
                return CloudStorage2.LicenseHelper2.GetLicenseInfo(26, typeof(Box), rtk, "");
            // Prefix form: everything after "SetEditionAndPlat=" goes to the license helper, and
            // an empty string is returned without touching the client. Example:
            // "SetEditionAndPlat=X" passes "X".
            if (configurationString.StartsWith("SetEditionAndPlat=", StringComparison.InvariantCulture)) {
                CloudStorage2.LicenseHelper2.SetEditionAndPlatform(configurationString.Substring("SetEditionAndPlat=".Length));
                return "";
            } else {
                // Setting the FIPS option needs an extra license check. The test trims, ignores
                // case and requires an '=' after the first character. So "
                // usefipscompliantapi=true" triggers the check, while the bare query
                // "UseFIPSCompliantAPI" does not.
                if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
                    CloudStorage2.LicenseHelper2.CheckFipsLicense(rtk);
                }

                // Every other setting or query requires a passing runtime key and returns whatever
                // string the client produces.
                RTKCheck();
                try {
                    return obj.ApplyConfigProperty(configurationString);
                }
                catch (CloudStorage2.CryptoException e) {
                    throw new CloudStorageException(e, "Box");
                }
                
            }
            
        }
        /// <summary>Copies a resource to a provided folder.</summary>
        /// <remarks>
        /// Creates a copy of a file. The ParentResourceId must be specified and a NewName can also be provided.
        /// </remarks>
        public string CopyResource(string resourceId, string parentId, string newName) {
            // Returns the client's result string unchanged.
            RTKCheck();        
            try {
                return obj.CopyFile(resourceId, parentId, newName);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Creates a new folder.</summary>
        /// <remarks>
        /// Creates a new folder with the specified folder name.
        /// </remarks>
        public string CreateFolder(string folderName, string parentId) {
            // Returns the client's result string for the new folder unchanged.
            RTKCheck();        
            try {
                return obj.CreateFolder(folderName, parentId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Creates a shared link to an existing file. Returns the created link.</summary>
        public string CreateLink(string resourceId) {
            // Returns the link string produced by the client's CreateSharedLink.
            RTKCheck();        
            try {
                return obj.CreateSharedLink(resourceId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Creates new metadata with the specified scope and schema.</summary>
        public void CreateMetadata(string resourceId, string scope, string schema) {
            // Forwards the resource id, scope and schema unchanged; any values to write come from
            // the client's state, not from parameters.
            RTKCheck();        
            try {
                obj.CreateMetadata(resourceId, scope, schema);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Creates a link for previewing the file. Returns the created link.</summary>
        public string CreatePreviewLink(string fileId) {
            // Returns the link string produced by the client's GetEmbedLink.
            RTKCheck();        
            try {
                return obj.GetEmbedLink(fileId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Deletes the metadata with the given scope and schema.</summary>
        public void DeleteMetadata(string resourceId, string scope, string schema) {
            // Takes the same scope and schema pair as CreateMetadata and UpdateMetadata.
            RTKCheck();        
            try {
                obj.DeleteMetadata(resourceId, scope, schema);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Deletes the specified resource.</summary>
        public void DeleteResource(string resourceId) {
            RTKCheck();        
            try {
                // Forwards resourceId to the client's SetSslServerCaCerts. Nothing is returned, so
                // success is signaled only by the absence of an exception.
                obj.SetSslServerCaCerts(resourceId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Downloads a file from Box.</summary>
        public void DownloadFile(string fileId) {
            RTKCheck();        
            try {
                // Forwards fileId to the client's GetStringLength. Downloaded data goes wherever
                // the client directs it, such as LocalFile, ResourceDataB or a stream set with
                // SetDownloadStream.
                obj.GetStringLength(fileId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Retrieves account information.</summary>
        /// <remarks>
        /// This method retrieves the account information for the current user, which can then be read from Account.
        /// </remarks>
        public void GetAccountInfo() {
            RTKCheck();        
            try {
                // Forwards to the client's GetCurrentUser; nothing is returned, and the Account
                // property reads the client's account data.
                obj.GetCurrentUser();
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Retrieves information about a resource.</summary>
        public void GetResourceInfo(string resourceId) {
            RTKCheck();        
            try {
                // Forwards resourceId to the client's FetchItem; nothing is returned here.
                obj.FetchItem(resourceId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Interrupts the current operation.</summary>
        public void Interrupt() {
            RTKCheck();        
            try {
                // Still goes through RTKCheck, so Interrupt throws on an instance whose key check
                // fails, like every other operation.
                obj.InterruptSession();
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Returns the metadata for a given resource.</summary>
        /// <remarks>
        /// This method lists the metadata on the provided resource for the provided scope and schema.
        /// </remarks>
        public void ListMetadata(string resourceId, string scope, string schema) {
            RTKCheck();        
            try {
                // Results are not returned; each item is reported through FireMetadataList, and
                // the Metadata property wraps the client's list.
                obj.GetMetadata(resourceId, scope, schema);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Retrieves a list of resources in a folder.</summary>
        public void ListResources(string folderId) {
            RTKCheck();        
            try {
                // Results are not returned; each resource is reported through FireResourceList,
                // and ResourceMarker holds the client's paging cursor.
                obj.ListFolderItems(folderId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Lists versions.</summary>
        /// <remarks>
        /// List all versions of a file.
        /// 
        /// If the number of versions returned is larger than the limit, VersionMarker will contain a marker to be used when calling ListVersions again to retrieve another page of versions.
        /// </remarks>
        public void ListVersions(string fileId) {
            RTKCheck();        
            try {
                // Versions are reported the same way as resources, through FireResourceList, with
                // VersionMarker as the paging cursor.
                obj.ListFileVersions(fileId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Locks a file, if possible, with the supplied parameters.</summary>
        public void LockFile(string fileId, string expiration, bool allowDownloading) {
            RTKCheck();        
            try {
                // expiration is passed as a string without parsing, and allowDownloading is passed
                // through unchanged.
                obj.LockFile(fileId, expiration, allowDownloading);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Moves a resource to a new parent.</summary>
        public void MoveResource(string resourceId, string parentId, string newName) {
            RTKCheck();        
            try {
                // Takes the same parameters as CopyResource but returns nothing.
                obj.MoveFile(resourceId, parentId, newName);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Polls the current status of an upload.</summary>
        public void PollUploadStatus() {
            RTKCheck();        
            try {
                // Forwards to the client's GetUploadSessionStatus; nothing is returned here.
                obj.GetUploadSessionStatus();
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Promotes a previous version of a file to be the current file version.</summary>
        public void PromoteVersion(string fileId, string versionId) {
            RTKCheck();        
            try {
                // Forwards both ids to the client's AbortMultipartUpload unchanged.
                obj.AbortMultipartUpload(fileId, versionId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Resets the component.</summary>
        public void Reset() {
            RTKCheck();        
            try {
                // Forwards to the client's ResetConnectionState. InvokeThrough and the license
                // fields in this class are not touched.
                obj.ResetConnectionState();
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Restores a resource that has been previously deleted.</summary>
        public void RestoreResource(string resourceId, string parentId, string newName) {
            RTKCheck();        
            try {
                // Forwards the three arguments to the client's CreateFolderAt unchanged.
                obj.CreateFolderAt(resourceId, parentId, newName);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Revokes a link if one exists for the given resource.</summary>
        public void RevokeLink(string resourceId) {
            RTKCheck();        
            try {
                // Forwards resourceId to the client's RemoveSharedLink.
                obj.RemoveSharedLink(resourceId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Searches the Box account for resources matching a query.</summary>
        /// <remarks>
        /// If the number of search results returned is larger than the limit, a marker to use when calling Search() for the next page of results is stored in SearchMarker.
        /// </remarks>
        public void Search(string query) {
            RTKCheck();        
            try {
                // Results are not returned; SearchMarker holds the client's paging cursor
                // afterwards.
                obj.SearchItems(query);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Sends a custom request to the URL.</summary>
        /// <remarks>
        /// This method allows you to specify a custom request path, HTTP method and request body.
        /// </remarks>
        public void SendCustomRequest(string httpMethod, string requestPath, string requestBody) {
            RTKCheck();        
            try {
                // The method, path and body strings are passed to the client unchanged.
                obj.SendRequest(httpMethod, requestPath, requestBody);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Sets a .NET Stream where downloaded data is written.</summary>
        /// <include file='Box.xml' path='doc/Box/Config/SetDownloadStream/doc/*' />
        public void SetDownloadStream(System.IO.Stream downloadStream) {
            RTKCheck();        
            try {
                // The explicit cast to StreamAdapter happens inside the try, but only
                // CryptoException is translated. Any other exception from the cast propagates
                // unchanged.
                obj.SetDownloadStream((CloudStorage2.StreamAdapter)downloadStream);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Sets a .NET Stream where uploaded data is read from.</summary>
        /// <include file='Box.xml' path='doc/Box/Config/SetUploadStream/doc/*' />
        public void SetUploadStream(System.IO.Stream uploadStream) {
            RTKCheck();        
            try {
                // Uses the same cast and exception rules as SetDownloadStream.
                obj.SetUploadStream((CloudStorage2.StreamAdapter)uploadStream);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Unlocks a file, if possible.</summary>
        public void UnlockFile(string fileId) {
            RTKCheck();        
            try {
                // Counterpart of LockFile; only the file id is passed.
                obj.UnlockFile(fileId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Updates existing metadata with the specified scope and schema.</summary>
        public void UpdateMetadata(string resourceId, string scope, string schema) {
            RTKCheck();        
            try {
                // Same argument shape as CreateMetadata and DeleteMetadata.
                obj.UpdateMetadata(resourceId, scope, schema);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Updates information for a given resource.</summary>
        /// <remarks>
        /// This method updates information about a resource.
        /// </remarks>
        public void UpdateResource(string resourceId) {
            RTKCheck();        
            try {
                // Only the id is passed; the changed values come from the client's state.
                obj.UpdateResource(resourceId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        /// <summary>Uploads a file to Box.</summary>
        public string UploadFile(string fileName, string parentId) {
            RTKCheck();        
            try {
                // Returns the client's result string unchanged. The data source is chosen by the
                // client, for example LocalFile, ResourceData or a stream set with
                // SetUploadStream.
                return obj.UploadNewFile(fileName, parentId);
            }
            catch (CloudStorage2.CryptoException e) {
                throw new CloudStorageException(e, "Box");
            }
        }

        #endregion
    }
}
