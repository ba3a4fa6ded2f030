/*
 * Exposes a blob storage client as a Component by forwarding each property to an inner engine held
 * in the field obj and raising typed events on the engine's behalf. During an operation the engine
 * calls the public Fire methods. Each one builds an event-args object, stamps it with the engine's
 * charset and runs the subscribed handlers. It calls them directly, or, when InvokeThrough names a
 * different SynchronizationContext, runs them on that context through InvokeEvent and blocks until
 * they finish. Handler exceptions become a CodecException with code -1 that is raised through the
 * error event and stored with obj.SetError, not propagated. Event subscriptions are kept in
 * delegate fields updated by lock-free compare-and-swap loops, so add and remove may run on any
 * thread.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
namespace nsoftware.async.CloudStorage {
    using CloudStorage2;
    public partial class AzureBlob: Component, IAsyncComponent, IProgressEvents, ISslEvents
    {
        #region Event Handlers
        /// <exclude/>
        [Description("Fires once for each metadata item returned when listing metadata.")]
        public event EventHandler<AzureBlobMetadataListEventArgs> OnMetadataList {
            // Lock-free add: combine the current list with value and publish it only if the field
            // still holds the list the combination was built from; otherwise retry with the newer
            // list. Example: two threads adding A and B both read null. One swaps null for A. The
            // other's CompareExchange returns A, which differs from its null snapshot, so it
            // loops, builds A+B and succeeds. Without the loop one of the two subscriptions could
            // be lost.
            add { 
				// Snapshot of the current list; each failed CompareExchange below replaces it with
				// the newer value.
				EventHandler<AzureBlobMetadataListEventArgs> initial = metadataListHandler;
				EventHandler<AzureBlobMetadataListEventArgs> desired;
				do {
					desired = initial;
					// Delegate.Combine returns a new invocation list and never changes desired, so
					// the snapshot stays valid for the comparison. A null value yields the list
					// unchanged.
					EventHandler<AzureBlobMetadataListEventArgs> d = (EventHandler<AzureBlobMetadataListEventArgs>)Delegate.Combine(desired, value);
					// CompareExchange returns what the field held before the call; equality with
					// desired means the write took place.
					initial = Interlocked.CompareExchange(ref metadataListHandler, d, desired);
				}
				while (initial != desired);
			}
            // Removal uses the same retry loop. Delegate.Remove drops the last occurrence of
            // value. Removing a handler that was never added leaves the list unchanged. Removing
            // the only handler sets the field to null, which makes FireMetadataList return early.
            remove {
				EventHandler<AzureBlobMetadataListEventArgs> initial = metadataListHandler;
				EventHandler<AzureBlobMetadataListEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobMetadataListEventArgs> d = (EventHandler<AzureBlobMetadataListEventArgs>)Delegate.Remove(desired, value);
					initial = Interlocked.CompareExchange(ref metadataListHandler, d, desired);
				}
				while (initial != desired);
			}
        }
        /// <summary>
        /// Called by the engine once per metadata item; hidden from IntelliSense because
        /// application code subscribes to OnMetadataList instead of calling this.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireMetadataList(string container, string blob, string snapshot, string name, string value) {
            // No subscribers: return before allocating an args object.
            if (metadataListHandler == null) return;
            AzureBlobMetadataListEventArgs e = new AzureBlobMetadataListEventArgs();
            // The charset is set on the args before the payload fields. The engine must derive
            // from CryptoProviderBase, or this cast throws InvalidCastException.
            e.Charset = ((CryptoProviderBase)obj).GetCharset();
            e._Container = container;
            e._Blob = blob;
            e._Snapshot = snapshot;
            e._Name = name;
            e._Value = value;
            try {
                // Marshal only when a context is configured and the raising thread is not already
                // running under it. On a single-threaded context such as a UI thread, posting and
                // then waiting from that same thread would block the very thread that has to run
                // the callback, so the direct call is taken instead.
                if (this.invoker != null && this.invoker != SynchronizationContext.Current) {
                    // Blocks until the handlers have run on invoker; an exception they throw is
                    // rethrown here and lands in the catch below.
                    InvokeEvent(metadataListHandler, e);
                }
                else {
				    // Direct call on the raising thread: handlers run in subscription order, and
				    // the first one that throws stops the rest.
				    metadataListHandler(this, e);
                }
			}
			catch (Exception ex) {
				// A handler exception from either path is wrapped with code -1 and the original as
				// inner exception. It is then reported and stored, not propagated to the engine.
				CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
				// The error event is raised on the current thread, not through invoker.
				ReportEventError(ce);
				// Records the failure on the engine after the error event has run.
				obj.SetError(ce);
				return;
			}
        }
        /// <exclude/>
        [Description("Fires once for each common prefix returned when listing blobs.")]
        public event EventHandler<AzureBlobPrefixListEventArgs> OnPrefixList {
            // Same compare-and-swap subscription scheme as OnMetadataList, applied to
            // prefixListHandler.
            add { 
				EventHandler<AzureBlobPrefixListEventArgs> initial = prefixListHandler;
				EventHandler<AzureBlobPrefixListEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobPrefixListEventArgs> d = (EventHandler<AzureBlobPrefixListEventArgs>)Delegate.Combine(desired, value);
					initial = Interlocked.CompareExchange(ref prefixListHandler, d, desired);
				}
				while (initial != desired);
			}
            // Same last-occurrence removal with retry as OnMetadataList; an empty result leaves
            // prefixListHandler null.
            remove {
				EventHandler<AzureBlobPrefixListEventArgs> initial = prefixListHandler;
				EventHandler<AzureBlobPrefixListEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobPrefixListEventArgs> d = (EventHandler<AzureBlobPrefixListEventArgs>)Delegate.Remove(desired, value);
					initial = Interlocked.CompareExchange(ref prefixListHandler, d, desired);
				}
				while (initial != desired);
			}
        }
        /// <summary>
        /// Same dispatch and error handling as FireMetadataList; the payload is a single prefix
        /// string, passed through as given.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FirePrefixList(string prefix) {
            if (prefixListHandler == null) return;
            AzureBlobPrefixListEventArgs e = new AzureBlobPrefixListEventArgs();
            e.Charset = ((CryptoProviderBase)obj).GetCharset();
            e._Prefix = prefix;
            try {
                if (this.invoker != null && this.invoker != SynchronizationContext.Current) {
                    InvokeEvent(prefixListHandler, e);
                }
                else {
				    prefixListHandler(this, e);
                }
			}
			catch (Exception ex) {
				CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
				ReportEventError(ce);
				obj.SetError(ce);
				return;
			}
        }
        /// <exclude/>
        [Description("Fires during an upload or download to indicate transfer progress.")]
        public event EventHandler<AzureBlobProgressEventArgs> OnProgress {
            // Compare-and-swap subscription for progress handlers, so subscribing from another
            // thread during a transfer does not lose concurrent updates.
            add { 
				EventHandler<AzureBlobProgressEventArgs> initial = progressHandler;
				EventHandler<AzureBlobProgressEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobProgressEventArgs> d = (EventHandler<AzureBlobProgressEventArgs>)Delegate.Combine(desired, value);
					initial = Interlocked.CompareExchange(ref progressHandler, d, desired);
				}
				while (initial != desired);
			}
            remove {
				EventHandler<AzureBlobProgressEventArgs> initial = progressHandler;
				EventHandler<AzureBlobProgressEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobProgressEventArgs> d = (EventHandler<AzureBlobProgressEventArgs>)Delegate.Remove(desired, value);
					initial = Interlocked.CompareExchange(ref progressHandler, d, desired);
				}
				while (initial != desired);
			}
        }
        /// <summary>
        /// Progress values are forwarded exactly as the engine supplies them. This method neither
        /// computes percentDone nor checks it against bytesTransferred and totalBytes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
            if (progressHandler == null) return;
            AzureBlobProgressEventArgs e = new AzureBlobProgressEventArgs();
            // Every Fire method reads the charset afresh, so it reflects the engine's setting at
            // the moment of the event.
            e.Charset = ((CryptoProviderBase)obj).GetCharset();
            e._Direction = direction;
            e._BytesTransferred = bytesTransferred;
            e._TotalBytes = totalBytes;
            e._PercentDone = percentDone;
            try {
                if (this.invoker != null && this.invoker != SynchronizationContext.Current) {
                    InvokeEvent(progressHandler, e);
                }
                else {
				    progressHandler(this, e);
                }
			}
			catch (Exception ex) {
				CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
				ReportEventError(ce);
				obj.SetError(ce);
				return;
			}
        }
        /// <exclude/>
        [Description("Fired after the server presents its certificate to the client.")]
        public event EventHandler<AzureBlobSSLServerAuthenticationEventArgs> OnSSLServerAuthentication {
            // Compare-and-swap subscription for certificate checks, like OnMetadataList.
            add { 
				EventHandler<AzureBlobSSLServerAuthenticationEventArgs> initial = sslServerAuthHandler;
				EventHandler<AzureBlobSSLServerAuthenticationEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobSSLServerAuthenticationEventArgs> d = (EventHandler<AzureBlobSSLServerAuthenticationEventArgs>)Delegate.Combine(desired, value);
					initial = Interlocked.CompareExchange(ref sslServerAuthHandler, d, desired);
				}
				while (initial != desired);
			}
            remove {
				EventHandler<AzureBlobSSLServerAuthenticationEventArgs> initial = sslServerAuthHandler;
				EventHandler<AzureBlobSSLServerAuthenticationEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobSSLServerAuthenticationEventArgs> d = (EventHandler<AzureBlobSSLServerAuthenticationEventArgs>)Delegate.Remove(desired, value);
					initial = Interlocked.CompareExchange(ref sslServerAuthHandler, d, desired);
				}
				while (initial != desired);
			}
        }
        /// <summary>
        /// Unlike the other Fire methods, this one hands a value back to the engine. accept is a
        /// one-element array used as an in/out slot: accept[0] seeds the args before the handlers
        /// run and receives e._Accept afterwards, so a handler can override the engine's verdict on
        /// the server certificate. accept must be non-null with at least one element, or indexing
        /// it throws.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            // With no subscribers, accept is left untouched, so the verdict the engine put in
            // accept[0] stands.
            if (sslServerAuthHandler == null) return;
            AzureBlobSSLServerAuthenticationEventArgs e = new AzureBlobSSLServerAuthenticationEventArgs();
            e.Charset = ((CryptoProviderBase)obj).GetCharset();
            // The encoded certificate array is stored by reference, not cloned.
            e._CertEncodedB = certEncoded;
            e._CertSubject = certSubject;
            e._CertIssuer = certIssuer;
            e._Status = status;
            // Example: the engine passes {false}; if _Accept is true once the handlers are done,
            // accept[0] is true when this method returns, and if no handler changes it, false
            // comes back.
            e._Accept = accept[0];
            try {
                if (this.invoker != null && this.invoker != SynchronizationContext.Current) {
                    InvokeEvent(sslServerAuthHandler, e);
                }
                else {
				    sslServerAuthHandler(this, e);
                }
			}
			catch (Exception ex) {
				CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
				ReportEventError(ce);
				// There is no return here, unlike the other catch blocks, so the write-back below
				// still runs after a handler failure. accept[0] then receives whatever _Accept
				// held when the handler threw.
				obj.SetError(ce);
			}
            // Copies the handlers' decision back into the engine's slot.
            accept[0] = e._Accept;
        }
        /// <exclude/>
        [Description("Fired when secure connection progress messages are available.")]
        public event EventHandler<AzureBlobSSLStatusEventArgs> OnSSLStatus {
            // Compare-and-swap subscription for status messages, like OnMetadataList.
            add { 
				EventHandler<AzureBlobSSLStatusEventArgs> initial = sslStatusHandler;
				EventHandler<AzureBlobSSLStatusEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobSSLStatusEventArgs> d = (EventHandler<AzureBlobSSLStatusEventArgs>)Delegate.Combine(desired, value);
					initial = Interlocked.CompareExchange(ref sslStatusHandler, d, desired);
				}
				while (initial != desired);
			}
            remove {
				EventHandler<AzureBlobSSLStatusEventArgs> initial = sslStatusHandler;
				EventHandler<AzureBlobSSLStatusEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobSSLStatusEventArgs> d = (EventHandler<AzureBlobSSLStatusEventArgs>)Delegate.Remove(desired, value);
					initial = Interlocked.CompareExchange(ref sslStatusHandler, d, desired);
				}
				while (initial != desired);
			}
        }
        /// <summary>
        /// Carries one secure-connection status message string; same dispatch and error handling as
        /// the other events.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(string message) {
            if (sslStatusHandler == null) return;
            AzureBlobSSLStatusEventArgs e = new AzureBlobSSLStatusEventArgs();
            e.Charset = ((CryptoProviderBase)obj).GetCharset();
            e._Message = message;
            try {
                if (this.invoker != null && this.invoker != SynchronizationContext.Current) {
                    InvokeEvent(sslStatusHandler, e);
                }
                else {
				    sslStatusHandler(this, e);
                }
			}
			catch (Exception ex) {
				CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
				ReportEventError(ce);
				obj.SetError(ce);
				return;
			}
        }
        /// <exclude/>
        [Description("This event fires when a document starts transferring (after the headers).")]
        public event EventHandler<AzureBlobStartTransferEventArgs> OnStartTransfer {
            // Compare-and-swap subscription, like OnMetadataList, over startTransferHandler.
            add { 
				EventHandler<AzureBlobStartTransferEventArgs> initial = startTransferHandler;
				EventHandler<AzureBlobStartTransferEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobStartTransferEventArgs> d = (EventHandler<AzureBlobStartTransferEventArgs>)Delegate.Combine(desired, value);
					initial = Interlocked.CompareExchange(ref startTransferHandler, d, desired);
				}
				while (initial != desired);
			}
            remove {
				EventHandler<AzureBlobStartTransferEventArgs> initial = startTransferHandler;
				EventHandler<AzureBlobStartTransferEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobStartTransferEventArgs> d = (EventHandler<AzureBlobStartTransferEventArgs>)Delegate.Remove(desired, value);
					initial = Interlocked.CompareExchange(ref startTransferHandler, d, desired);
				}
				while (initial != desired);
			}
        }
        /// <summary>
        /// Forwards only the direction value, untouched; per the event description this fires after
        /// the headers and before body data.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStartTransfer(int direction) {
            if (startTransferHandler == null) return;
            AzureBlobStartTransferEventArgs e = new AzureBlobStartTransferEventArgs();
            e.Charset = ((CryptoProviderBase)obj).GetCharset();
            e._Direction = direction;
            try {
                if (this.invoker != null && this.invoker != SynchronizationContext.Current) {
                    InvokeEvent(startTransferHandler, e);
                }
                else {
				    startTransferHandler(this, e);
                }
			}
			catch (Exception ex) {
				CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
				ReportEventError(ce);
				obj.SetError(ce);
				return;
			}
        }
        /// <exclude/>
        [Description("Fired while a document transfers (delivers document).")]
        public event EventHandler<AzureBlobTransferEventArgs> OnTransfer {
            // Compare-and-swap subscription, like OnMetadataList, over transferHandler.
            add { 
				EventHandler<AzureBlobTransferEventArgs> initial = transferHandler;
				EventHandler<AzureBlobTransferEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobTransferEventArgs> d = (EventHandler<AzureBlobTransferEventArgs>)Delegate.Combine(desired, value);
					initial = Interlocked.CompareExchange(ref transferHandler, d, desired);
				}
				while (initial != desired);
			}
            remove {
				EventHandler<AzureBlobTransferEventArgs> initial = transferHandler;
				EventHandler<AzureBlobTransferEventArgs> desired;
				do {
					desired = initial;
					EventHandler<AzureBlobTransferEventArgs> d = (EventHandler<AzureBlobTransferEventArgs>)Delegate.Remove(desired, value);
					initial = Interlocked.CompareExchange(ref transferHandler, d, desired);
				}
				while (initial != desired);
			}
        }
        /// <summary>
        /// May fire many times per operation. text is this call's chunk and is stored in _TextB by
        /// reference, so a handler that writes into it changes the array the engine passed in.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
            if (transferHandler == null) return;
            AzureBlobTransferEventArgs e = new AzureBlobTransferEventArgs();
            e.Charset = ((CryptoProviderBase)obj).GetCharset();
            e._Direction = direction;
            e._BytesTransferred = bytesTransferred;
            e._PercentDone = percentDone;
            e._TextB = text;
            try {
                if (this.invoker != null && this.invoker != SynchronizationContext.Current) {
                    InvokeEvent(transferHandler, e);
                }
                else {
				    transferHandler(this, e);
                }
			}
			catch (Exception ex) {
				CodecException ce = new CodecException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
				ReportEventError(ce);
				obj.SetError(ce);
				return;
			}
        }
        #endregion
        #region Event Registration

        /// <summary>
        /// Raises the component's error event directly on the current thread, bypassing
        /// InvokeThrough, with the code and text of the wrapped handler exception. Nothing happens
        /// when no error handler is subscribed. An exception thrown by the error handler itself is
        /// not caught here, so it leaves the catch block of the calling Fire method.
        /// </summary>
        void ReportEventError(CodecException ce){
			if (errorHandler != null) {
                AzureBlobErrorEventArgs errArgs = new AzureBlobErrorEventArgs();
                errArgs._ErrorCode = ce.GetCode();
                errArgs._Description = ce.GetText();
                errorHandler(this, errArgs);
            }
        }

        /// <exclude/>
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [Browsable(true)]
        [DefaultValue(null)]
        public SynchronizationContext InvokeThrough {
            get { return invoker; }
            // Setting null turns marshalling off; every Fire method then calls handlers on the
            // raising thread.
            set { invoker = value; }
        }

        /// <summary>
        /// Runs onEventDelegate on the invoker context and blocks the caller until it completes,
        /// turning the asynchronous Post into a synchronous call. The lock on syncObj serializes
        /// marshalled events, so at most one posted batch is waited on at a time. Every caller
        /// checks that invoker is non-null before calling.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
            //calls the delegate through invoke
            lock(syncObj) {
                // The flag and error slot are captured by the lambda; the posting thread reads
                // them once the callback has set them.
                bool finished = false;
                Exception handlerError = null;
                // The lambda's parameter is the null state passed to Post.
                System.Threading.SendOrPostCallback post = obj => {
                    try {
                        // DynamicInvoke wraps a handler exception in a TargetInvocationException.
                        // It is unwrapped and thrown again by InvokeEvent, on the raising thread.
                        onEventDelegate.DynamicInvoke(new[] { this, onEventArgs });
                    }
                    catch (Exception ex) {
                        // DynamicInvoke reports a handler failure wrapped in
                        // TargetInvocationException. The inner exception is kept when present, so
                        // the Fire method's message quotes the handler's own error text.
                        handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                    }
                    finally {
                        // Set in finally so the wait loop ends even when the handler throws.
                        finished = true;
                    }
                };
                // Post queues the callback and returns at once; the loop below provides the
                // waiting.
                invoker.Post(post, null);
                // Polls in 10 ms steps with no timeout, so this returns only once the context has
                // executed the posted callback.
                while (!finished) { NetHelpers.DelayMilliseconds(syncObj, 10); }
                // Rethrows on the raising thread, so the calling Fire method's catch reports it
                // exactly like a direct-call failure.
                if (handlerError != null) throw handlerError;
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Forwards to the engine's sync object; unlike the properties below, it does not translate
        /// CodecException.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [Browsable(false)]
        public object SyncRoot {
            get { return obj.GetSyncObject(); }
			set { obj.SetSyncObject(value); }
        }

        /// <exclude/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Description("The Azure access key to use for authentication.")]
        [Browsable(false)]
        [Category("AzureBlob")]
        public string AccessKey
        {
            // This pattern is shared by every engine-backed accessor below. Only CodecException is
            // caught, and it is rewrapped as CloudStorageException with the component name and the
            // original exception. Any other exception type escapes unchanged.
            get {
                try {
                    return obj.GetAccessKey();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex, "AzureBlob");
                }
            }
            set {
                try {
                    obj.SetAccessKey(value);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [Description("A collection of access policies.")]
        [Category("AzureBlob")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public AzureAccessPolicyList AccessPolicies
        {
            // Each read constructs a new AzureAccessPolicyList from what the engine returns, so
            // two reads yield distinct wrapper objects.
            get {
                try {
                    return new AzureAccessPolicyList(obj.GetAccessPolicies(), false);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("The Azure storage account name.")]
        [DefaultValue("")]
        [Category("AzureBlob")]
        [Browsable(false)]
        public string Account
        {
            // Forwarded to the engine as given; an empty string is the declared default.
            get {
                try {
                    return obj.GetAccount();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    obj.SetAccount(value);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }


        /// <exclude/>
        [Description("OAuth 2.0 Authorization Token.")]
        [Category("AzureBlob")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [DefaultValue("")]
        public string Authorization
        {
            // The token is passed through as a plain string with no checks here.
            get {
                try {
                    return obj.GetAuthorization();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    obj.SetAuthorization(value);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("The data that was downloaded, or that should be uploaded.")]
        [Category("AzureBlob")]
        public byte[] BlobDataB
        {
            // Returns the array obtained from the engine; no copy is made at this level.
            get {
                try {
                    return obj.GetBlobData();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    // Clones the caller's array before handing it over, so later changes by the
                    // caller do not alter what the engine received; null is passed as null.
                    obj.SetBlobData(value != null ? (byte[])value.Clone() : null);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue("")]
        [Description("The data that was downloaded, or that should be uploaded.")]
        [Category("AzureBlob")]
        public string BlobData
        {
            get {
                try {
                    // Decodes the stored bytes with the engine's current charset, so changing the
                    // charset between a set and a get can yield different text for the same bytes.
                    return TextEncoding.GetString(obj.GetBlobData(), ((CryptoProviderBase)obj).GetCharset());
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    // Encodes with the charset in effect at the time of the set. This and
                    // BlobDataB write one store, so setting either replaces the other.
                    obj.SetBlobData(TextEncoding.GetBytes(value, ((CryptoProviderBase)obj).GetCharset()));
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        public void SetBlobData(byte[] value, int offset, int length)
        {
            // Stores length bytes starting at offset. For example, offset 4 and length 3 on a
            // 10-byte array select bytes 4, 5 and 6. Range checks are left to
            // StringUtil.CopyBytes.
            try {
                obj.SetBlobData(StringUtil.CopyBytes(value, offset, length));
            }
            catch (CodecException ex) {
                throw new CloudStorageException(ex,"AzureBlob");
            }
        }

        /// <exclude/>
        [Description("The delimiter string to use when listing blobs.")]
        [Category("AzureBlob")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string BlobDelimiter
        {
            // Stored as given; an empty string is the declared default.
            get {
                try {
                    return obj.GetBlobDelimiter();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    obj.SetBlobDelimiter(value);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("AzureBlob")]
        [Description("A marker indicating what page of blobs to return next.")]
        [DefaultValue("")]
        [Browsable(false)]
        public string BlobMarker
        {
            // Paging cursor for blob listings, read and written as a plain string with no
            // validation here.
            get {
                try {
                    return obj.GetBlobMarker();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    obj.SetBlobMarker(value);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [Browsable(false)]
        [Description("A collection of blobs.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("AzureBlob")]
        public AzureBlobBlobList Blobs
        {
            get {
                try {
                    // Built fresh on every read, like AccessPolicies.
                    return new AzureBlobBlobList(obj.GetBlobs(), false);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [Description("A collection of blocks.")]
        [Category("AzureBlob")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AzureBlobBlockList Blocks
        {
            get {
                try {
                    // Built fresh on every read, with the same false second argument as Blobs.
                    return new AzureBlobBlockList(obj.GetBlocks(), false);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [Description("Selects a container.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("AzureBlob")]
        [DefaultValue("")]
        public string Container
        {
            // Forwarded to the engine unvalidated; per its description it selects the container.
            get {
                try {
                    return obj.GetContainer();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    obj.SetContainer(value);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [Description("A marker indicating what page of containers to return next.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue("")]
        [Category("AzureBlob")]
        public string ContainerMarker
        {
            // Paging cursor for container listings, handled the same way as BlobMarker.
            get {
                try {
                    return obj.GetContainerMarker();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    obj.SetContainerMarker(value);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [Browsable(false)]
        [Description("A collection of containers.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("AzureBlob")]
        public AzureBlobContainerList Containers
        {
            get {
                try {
                    // Unlike the Blobs, Blocks and AccessPolicies wrappers, this one is
                    // constructed with true as its second argument.
                    return new AzureBlobContainerList(obj.GetContainers(), true);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [Description("The encryption algorithm.")]
        [DefaultValue(AzureBlobEncryptionAlgorithms.eaAES)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("AzureBlob")]
        public AzureBlobEncryptionAlgorithms EncryptionAlgorithm
        {
            get {
                try {
                    return (AzureBlobEncryptionAlgorithms)((TransferEngine)obj).GetPostData();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    // The enum is handed to the engine as its integer value.
                    obj.SetEncryptionAlgorithm((int)value);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [Browsable(false)]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("AzureBlob")]
        [Description("The encryption password.")]
        public string EncryptionPassword
        {
            get {
                try {
                    return ((TransferEngine)obj).GetEncryptionPassword();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    ((TransferEngine)obj).PutAsync(value);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [Category("AzureBlob")]
        [Description("A set of properties related to firewall access.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public Firewall Firewall
        {
            get {
                try {
                    // The engine's FirewallSettings is wrapped in a new Firewall on every read; a
                    // null setting reads back as null, not as an empty Firewall.
                    FirewallSettings value = obj.GetFirewall();
                    return (value != null) ? new Firewall(value) : null;
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    // Unwrap supplies the settings object behind the wrapper; assigning null
                    // passes null to the engine.
                    obj.SetFirewall(value != null ? value.Unwrap() : null);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)] bool ShouldSerializeFirewall() { return (this.Firewall != null); }

        /// <exclude/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [ReadOnly(true)]
        [Category("AzureBlob")]
        [Description("The current status of the component.")]
        [DefaultValue(true)]
        public bool Idle
        {
            get {
                try {
                    // Read-only, with no setter. The value is taken from the engine at the moment
                    // of the read.
                    return obj.IsIdle();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Category("AzureBlob")]
        [Description("The lease Id to include when making requests.")]
        [DefaultValue("")]
        public string LeaseId
        {
            get {
                try {
                    return obj.GetLeaseId();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    // Forwarded as given; an empty string is the declared default.
                    obj.SetLeaseId(value);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        /// <exclude/>
        [Category("AzureBlob")]
        [Description("The location of the local file.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [DefaultValue("")]
        public string LocalFile
        {
            // Casts the engine to TransferEngine, so this property needs the engine to be of that
            // type. A failed cast raises InvalidCastException, which the CodecException handler
            // does not catch.
            get {
                try {
                    return ((TransferEngine)obj).GetLocalPath();
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
            set {
                try {
                    ((TransferEngine)obj).SetLocalFile(value);
                }
                catch (CodecException ex) {
                    throw new CloudStorageException(ex,"AzureBlob");
                }
            }
        }

        #endregion

    }

}
