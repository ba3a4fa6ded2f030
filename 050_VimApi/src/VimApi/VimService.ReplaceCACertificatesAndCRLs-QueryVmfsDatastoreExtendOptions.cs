/*
 * Exposes remote SOAP operations on a client proxy, each in three calling styles that all go
 * through the base SoapHttpClientProtocol: a blocking call through Invoke, a Begin/End pair
 * through BeginInvoke and EndInvoke, and an event-based Async call through InvokeAsync. Every call
 * packs its arguments into an object array in the blocking method's parameter order, and the first
 * argument is always the ManagedObjectReference the operation is aimed at. The base class finds
 * the operation by its name string and builds the request from the SOAP attributes on the blocking
 * method, so those attributes set the wire format for all three styles. For the event-based style,
 * each operation has a lazily created SendOrPostCallback field and a completed event; the Async
 * starter and its private On...OperationCompleted handler share them. Replies come back as object
 * arrays whose slot 0 holds the returnval element.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginReplaceCACertificatesAndCRLs(ManagedObjectReference _this, string[] caCert, string[] caCrl, System.AsyncCallback callback, object asyncState) {
            // Starts the request without blocking. The name string selects the operation's
            // metadata, and the array must follow that operation's parameter order (_this, caCert,
            // caCrl), because the base class maps array positions to parameters. The returned
            // IAsyncResult is what EndReplaceCACertificatesAndCRLs needs later.
            return this.BeginInvoke("ReplaceCACertificatesAndCRLs", new object[] {
                        _this,
                        caCert,
                        caCrl}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReplaceCACertificatesAndCRLs(System.IAsyncResult asyncResult) {
            // Waits for the request begun above if it has not finished yet, and rethrows any SOAP
            // fault or transport error from the exchange. The operation has no returnval, so the
            // result array is discarded, and success shows only as the absence of an exception.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReplaceCACertificatesAndCRLsAsync(ManagedObjectReference _this, string[] caCert, string[] caCrl) {
            // Forwards with a null userState, so the completion handler later sees null in
            // UserState.
            this.ReplaceCACertificatesAndCRLsAsync(_this, caCert, caCrl, null);
        }
        
        /// <remarks/>
        public void ReplaceCACertificatesAndCRLsAsync(ManagedObjectReference _this, string[] caCert, string[] caCrl, object userState) {
            // Creates the completion delegate on first use and keeps it in the field, so later
            // calls reuse one callback instead of building a new one each time.
            if ((this.ReplaceCACertificatesAndCRLsOperationCompleted == null)) {
                this.ReplaceCACertificatesAndCRLsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReplaceCACertificatesAndCRLsOperationCompleted);
            }
            // Queues the request and returns at once. When it finishes, the base class posts an
            // InvokeCompletedEventArgs to the delegate above, on the synchronization context that
            // was current when this method was called. userState travels with the request and
            // comes back unchanged.
            this.InvokeAsync("ReplaceCACertificatesAndCRLs", new object[] {
                        _this,
                        caCert,
                        caCrl}, this.ReplaceCACertificatesAndCRLsOperationCompleted, userState);
        }
        
        private void OnReplaceCACertificatesAndCRLsOperationCompleted(object arg) {
            // With no subscriber, the outcome, including any Error, goes nowhere: nothing is
            // raised or thrown.
            if ((this.ReplaceCACertificatesAndCRLsCompleted != null)) {
                // InvokeAsync always hands this callback an InvokeCompletedEventArgs, so the cast
                // holds. It carries Error, Cancelled, UserState and the raw Results.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation returns nothing, so plain AsyncCompletedEventArgs is enough and
                // Results is not forwarded. Subscribers learn of failure only through its Error
                // property.
                this.ReplaceCACertificatesAndCRLsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] ListCACertificates(ManagedObjectReference _this) {
            // Sends the request and blocks the calling thread until the reply is parsed. A SOAP
            // fault from the server surfaces as an exception thrown out of Invoke.
            object[] results = this.Invoke("ListCACertificates", new object[] {
                        _this});
            // Slot 0 holds the deserialized element named returnval by the return attribute above.
            // A null there passes through the cast unchanged.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListCACertificates(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Builds the same request as the blocking form but returns at once. The callback, if
            // one is given, runs when the reply arrives, and asyncState is exposed on the
            // IAsyncResult.
            return this.BeginInvoke("ListCACertificates", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndListCACertificates(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginListCACertificates. It rethrows errors from
            // the exchange instead of returning them.
            object[] results = this.EndInvoke(asyncResult);
            // Same slot and cast as the blocking form, so both styles yield the same string array
            // for the same reply.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void ListCACertificatesAsync(ManagedObjectReference _this) {
            // Null userState overload; it behaves like the one below.
            this.ListCACertificatesAsync(_this, null);
        }
        
        /// <remarks/>
        public void ListCACertificatesAsync(ManagedObjectReference _this, object userState) {
            // Built only once per proxy instance, then reused for every later
            // ListCACertificatesAsync call.
            if ((this.ListCACertificatesOperationCompleted == null)) {
                this.ListCACertificatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListCACertificatesOperationCompleted);
            }
            // Non-blocking start. The reply is parsed on completion and delivered to
            // OnListCACertificatesOperationCompleted through the delegate above.
            this.InvokeAsync("ListCACertificates", new object[] {
                        _this}, this.ListCACertificatesOperationCompleted, userState);
        }
        
        private void OnListCACertificatesOperationCompleted(object arg) {
            // The handler check comes first, so a completed call with no listener is not unpacked
            // at all.
            if ((this.ListCACertificatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, this passes the whole Results array, together with
                // the error state, into the typed completed-args class, so subscribers read the
                // returned value from that object.
                this.ListCACertificatesCompleted(this, new ListCACertificatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] ListCACertificateRevocationLists(ManagedObjectReference _this) {
            // Single-argument request. The target reference is the only data sent, and the reply's
            // returnval element is the only data read back.
            object[] results = this.Invoke("ListCACertificateRevocationLists", new object[] {
                        _this});
            // Takes the string array from slot 0. An absent or null element gives a null result
            // rather than an empty array.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListCACertificateRevocationLists(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Same operation name as the blocking call, so this form shares that call's request
            // layout.
            return this.BeginInvoke("ListCACertificateRevocationLists", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndListCACertificateRevocationLists(System.IAsyncResult asyncResult) {
            // EndInvoke blocks if the reply has not arrived yet, and throws if the exchange
            // failed.
            object[] results = this.EndInvoke(asyncResult);
            // Reads slot 0 exactly as the blocking form does.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void ListCACertificateRevocationListsAsync(ManagedObjectReference _this) {
            // Shorthand for the userState overload with null.
            this.ListCACertificateRevocationListsAsync(_this, null);
        }
        
        /// <remarks/>
        public void ListCACertificateRevocationListsAsync(ManagedObjectReference _this, object userState) {
            // Lazy creation of the completion delegate, kept in the field for reuse.
            if ((this.ListCACertificateRevocationListsOperationCompleted == null)) {
                this.ListCACertificateRevocationListsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListCACertificateRevocationListsOperationCompleted);
            }
            // Returns before the server answers. Completion is posted back to the caller's
            // synchronization context.
            this.InvokeAsync("ListCACertificateRevocationLists", new object[] {
                        _this}, this.ListCACertificateRevocationListsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured by InvokeAsync, so handlers attached from a UI thread are
        /// raised back on that thread.
        /// </summary>
        private void OnListCACertificateRevocationListsOperationCompleted(object arg) {
            if ((this.ListCACertificateRevocationListsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed args so that
                // one object carries the whole outcome.
                this.ListCACertificateRevocationListsCompleted(this, new ListCACertificateRevocationListsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableHyperThreading(ManagedObjectReference _this) {
            // Blocking void call. Invoke still returns a result array, but it is ignored here.
            this.Invoke("EnableHyperThreading", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnableHyperThreading(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the request. Completion is detected through the IAsyncResult or the callback,
            // and EndEnableHyperThreading must still be called to observe errors.
            return this.BeginInvoke("EnableHyperThreading", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEnableHyperThreading(System.IAsyncResult asyncResult) {
            // Its only job is to surface the outcome: it returns nothing and throws if the call
            // failed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EnableHyperThreadingAsync(ManagedObjectReference _this) {
            // Convenience overload passing null as userState.
            this.EnableHyperThreadingAsync(_this, null);
        }
        
        /// <remarks/>
        public void EnableHyperThreadingAsync(ManagedObjectReference _this, object userState) {
            // First use creates the delegate; later calls find it set and skip creation.
            if ((this.EnableHyperThreadingOperationCompleted == null)) {
                this.EnableHyperThreadingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableHyperThreadingOperationCompleted);
            }
            // Event-based start. The completed event reports the outcome, since nothing is
            // returned here.
            this.InvokeAsync("EnableHyperThreading", new object[] {
                        _this}, this.EnableHyperThreadingOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base class's callback into the public completed event.
        /// </summary>
        private void OnEnableHyperThreadingOperationCompleted(object arg) {
            if ((this.EnableHyperThreadingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No value to report, so only Error, Cancelled and UserState reach subscribers.
                this.EnableHyperThreadingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableHyperThreading(ManagedObjectReference _this) {
            // Same shape as EnableHyperThreading: one reference in, nothing back except an
            // exception on failure.
            this.Invoke("DisableHyperThreading", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDisableHyperThreading(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The target reference is packed alone. The callback and state go to the base class,
            // not into the request.
            return this.BeginInvoke("DisableHyperThreading", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDisableHyperThreading(System.IAsyncResult asyncResult) {
            // Call this with the IAsyncResult from BeginDisableHyperThreading so that faults are
            // not lost.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DisableHyperThreadingAsync(ManagedObjectReference _this) {
            // Null userState forwarding overload.
            this.DisableHyperThreadingAsync(_this, null);
        }
        
        /// <remarks/>
        public void DisableHyperThreadingAsync(ManagedObjectReference _this, object userState) {
            // Delegate created once and cached in the field.
            if ((this.DisableHyperThreadingOperationCompleted == null)) {
                this.DisableHyperThreadingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableHyperThreadingOperationCompleted);
            }
            // Queues DisableHyperThreading; the completion callback is the cached delegate.
            this.InvokeAsync("DisableHyperThreading", new object[] {
                        _this}, this.DisableHyperThreadingOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based disable call.
        /// </summary>
        private void OnDisableHyperThreadingOperationCompleted(object arg) {
            if ((this.DisableHyperThreadingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised with plain AsyncCompletedEventArgs, because the operation has no
                // returnval.
                this.DisableHyperThreadingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference SearchDatastore_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // The array order _this, datastorePath, searchSpec must stay aligned with the
            // parameter list, since the base class maps positions, not names, to request elements.
            object[] results = this.Invoke("SearchDatastore_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec});
            // The reply's returnval is itself a ManagedObjectReference, so the value can be passed
            // as _this to other methods of this class.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSearchDatastore_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form with the same three-argument layout as the blocking call.
            return this.BeginInvoke("SearchDatastore_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndSearchDatastore_Task(System.IAsyncResult asyncResult) {
            // Throws here if the exchange failed, so the cast below only runs on a successful
            // reply.
            object[] results = this.EndInvoke(asyncResult);
            // Same returnval extraction as the blocking form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void SearchDatastore_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // Forwards to the userState overload with null.
            this.SearchDatastore_TaskAsync(_this, datastorePath, searchSpec, null);
        }
        
        /// <remarks/>
        public void SearchDatastore_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, object userState) {
            // Cached completion delegate, created on first use.
            if ((this.SearchDatastore_TaskOperationCompleted == null)) {
                this.SearchDatastore_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchDatastore_TaskOperationCompleted);
            }
            // Starts SearchDatastore_Task in the background. The reference it returns reaches
            // subscribers through SearchDatastore_TaskCompletedEventArgs.
            this.InvokeAsync("SearchDatastore_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, this.SearchDatastore_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Dispatches the finished call to the public completed event, if anyone listens.
        /// </summary>
        private void OnSearchDatastore_TaskOperationCompleted(object arg) {
            if ((this.SearchDatastore_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raw Results go into the typed args, where the returned reference is exposed.
                this.SearchDatastore_TaskCompleted(this, new SearchDatastore_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference SearchDatastoreSubFolders_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // Same parameters as SearchDatastore_Task; only the operation name sent to the server
            // differs, so mixing up the two name strings would still compile.
            object[] results = this.Invoke("SearchDatastoreSubFolders_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec});
            // Returns the ManagedObjectReference found in slot 0 of the reply.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSearchDatastoreSubFolders_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, System.AsyncCallback callback, object asyncState) {
            // Begin form. The name string must match the blocking operation exactly, or the base
            // class cannot find its metadata.
            return this.BeginInvoke("SearchDatastoreSubFolders_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndSearchDatastoreSubFolders_Task(System.IAsyncResult asyncResult) {
            // Waits for and validates the reply begun by BeginSearchDatastoreSubFolders_Task.
            object[] results = this.EndInvoke(asyncResult);
            // Extracts the returned reference from slot 0.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void SearchDatastoreSubFolders_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // Null userState overload.
            this.SearchDatastoreSubFolders_TaskAsync(_this, datastorePath, searchSpec, null);
        }
        
        /// <remarks/>
        public void SearchDatastoreSubFolders_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, object userState) {
            // Creates the completion delegate only when the field is still null.
            if ((this.SearchDatastoreSubFolders_TaskOperationCompleted == null)) {
                this.SearchDatastoreSubFolders_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchDatastoreSubFolders_TaskOperationCompleted);
            }
            // Event-based start; the result arrives later through
            // SearchDatastoreSubFolders_TaskCompleted.
            this.InvokeAsync("SearchDatastoreSubFolders_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, this.SearchDatastoreSubFolders_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler; it does nothing when the event has no subscribers.
        /// </summary>
        private void OnSearchDatastoreSubFolders_TaskOperationCompleted(object arg) {
            if ((this.SearchDatastoreSubFolders_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results with the error and cancellation state into the operation's
                // typed args.
                this.SearchDatastoreSubFolders_TaskCompleted(this, new SearchDatastoreSubFolders_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteFile(ManagedObjectReference _this, string datastorePath) {
            // Void operation taking the target reference and a path string. Success is signalled
            // only by Invoke returning without an exception.
            this.Invoke("DeleteFile", new object[] {
                        _this,
                        datastorePath});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteFile(ManagedObjectReference _this, string datastorePath, System.AsyncCallback callback, object asyncState) {
            // Starts DeleteFile asynchronously with the same two-argument layout.
            return this.BeginInvoke("DeleteFile", new object[] {
                        _this,
                        datastorePath}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteFile(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the DeleteFile exchange; there is no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteFileAsync(ManagedObjectReference _this, string datastorePath) {
            // Forwards with null userState.
            this.DeleteFileAsync(_this, datastorePath, null);
        }
        
        /// <remarks/>
        public void DeleteFileAsync(ManagedObjectReference _this, string datastorePath, object userState) {
            // Lazily caches the completion delegate.
            if ((this.DeleteFileOperationCompleted == null)) {
                this.DeleteFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFileOperationCompleted);
            }
            // Queues DeleteFile and returns immediately; its outcome is reported through
            // DeleteFileCompleted.
            this.InvokeAsync("DeleteFile", new object[] {
                        _this,
                        datastorePath}, this.DeleteFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Maps the base-class completion to the public event.
        /// </summary>
        private void OnDeleteFileOperationCompleted(object arg) {
            if ((this.DeleteFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void result, so only error, cancellation and user state are reported.
                this.DeleteFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateLocalSwapDatastore(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Both arguments are ManagedObjectReference values. Swapping _this and datastore in
            // the array would still compile and serialize, but the request would address the wrong
            // objects.
            this.Invoke("UpdateLocalSwapDatastore", new object[] {
                        _this,
                        datastore});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateLocalSwapDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Begin form; it keeps the same _this-then-datastore order as the blocking call.
            return this.BeginInvoke("UpdateLocalSwapDatastore", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateLocalSwapDatastore(System.IAsyncResult asyncResult) {
            // Completes the call begun above and rethrows its failure, if any.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateLocalSwapDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Null userState shorthand.
            this.UpdateLocalSwapDatastoreAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void UpdateLocalSwapDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            // Completion delegate created once and reused.
            if ((this.UpdateLocalSwapDatastoreOperationCompleted == null)) {
                this.UpdateLocalSwapDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLocalSwapDatastoreOperationCompleted);
            }
            // Event-based start of UpdateLocalSwapDatastore.
            this.InvokeAsync("UpdateLocalSwapDatastore", new object[] {
                        _this,
                        datastore}, this.UpdateLocalSwapDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous update finishes.
        /// </summary>
        private void OnUpdateLocalSwapDatastoreOperationCompleted(object arg) {
            if ((this.UpdateLocalSwapDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain completion args, because the operation returns nothing.
                this.UpdateLocalSwapDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostScsiDisk[] QueryAvailableDisksForVmfs(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Sends the host reference and the datastore reference, and blocks for a disk list.
            object[] results = this.Invoke("QueryAvailableDisksForVmfs", new object[] {
                        _this,
                        datastore});
            // Casts slot 0 to a HostScsiDisk array. A null element stays null.
            return ((HostScsiDisk[])(results[0]));
        }

        /// <summary>
        /// Starts the disk query without blocking; the same name string ties it to the attributed
        /// blocking method above.
        /// </summary>
        public System.IAsyncResult BeginQueryAvailableDisksForVmfs(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryAvailableDisksForVmfs", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }

        /// <summary>
        /// Finishes the disk query, rethrowing any failure, and returns the same array shape as the
        /// blocking form.
        /// </summary>
        public HostScsiDisk[] EndQueryAvailableDisksForVmfs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostScsiDisk[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryAvailableDisksForVmfsAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.QueryAvailableDisksForVmfsAsync(_this, datastore, null);
        }

        /// <summary>
        /// Event-based disk query. The array reaches subscribers through
        /// QueryAvailableDisksForVmfsCompletedEventArgs.
        /// </summary>
        public void QueryAvailableDisksForVmfsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            // Creates the cached completion delegate on the first event-based call.
            if ((this.QueryAvailableDisksForVmfsOperationCompleted == null)) {
                this.QueryAvailableDisksForVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailableDisksForVmfsOperationCompleted);
            }
            // Queues the request; the cached delegate receives the parsed reply.
            this.InvokeAsync("QueryAvailableDisksForVmfs", new object[] {
                        _this,
                        datastore}, this.QueryAvailableDisksForVmfsOperationCompleted, userState);
        }

        /// <summary>
        /// Completion handler for the event-based disk query.
        /// </summary>
        private void OnQueryAvailableDisksForVmfsOperationCompleted(object arg) {
            if ((this.QueryAvailableDisksForVmfsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw Results in the typed args so subscribers get the disk array
                // together with the error state.
                this.QueryAvailableDisksForVmfsCompleted(this, new QueryAvailableDisksForVmfsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VmfsDatastoreOption[] QueryVmfsDatastoreCreateOptions(ManagedObjectReference _this, string devicePath, int vmfsMajorVersion, [System.Xml.Serialization.XmlIgnoreAttribute()] bool vmfsMajorVersionSpecified) {
            // vmfsMajorVersionSpecified follows the XmlSerializer Specified convention. XmlIgnore
            // keeps it from being sent as its own element, and when it is false the
            // vmfsMajorVersion element is left out. For example, (ref, path, 6, false) sends no
            // version element, not a 6 or a 0, while (ref, path, 6, true) sends 6.
            object[] results = this.Invoke("QueryVmfsDatastoreCreateOptions", new object[] {
                        _this,
                        devicePath,
                        vmfsMajorVersion,
                        vmfsMajorVersionSpecified});
            // Casts the returnval to the option array; a missing element yields null.
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVmfsDatastoreCreateOptions(ManagedObjectReference _this, string devicePath, int vmfsMajorVersion, bool vmfsMajorVersionSpecified, System.AsyncCallback callback, object asyncState) {
            // The flag is packed in the same fourth position here. These later forms carry no
            // XmlIgnore of their own, because the request layout comes from the attributes on the
            // blocking method.
            return this.BeginInvoke("QueryVmfsDatastoreCreateOptions", new object[] {
                        _this,
                        devicePath,
                        vmfsMajorVersion,
                        vmfsMajorVersionSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public VmfsDatastoreOption[] EndQueryVmfsDatastoreCreateOptions(System.IAsyncResult asyncResult) {
            // Completes the query and rethrows any failure from the exchange.
            object[] results = this.EndInvoke(asyncResult);
            // Same slot 0 cast as the blocking form.
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryVmfsDatastoreCreateOptionsAsync(ManagedObjectReference _this, string devicePath, int vmfsMajorVersion, bool vmfsMajorVersionSpecified) {
            // Null userState overload; it passes the Specified flag through untouched.
            this.QueryVmfsDatastoreCreateOptionsAsync(_this, devicePath, vmfsMajorVersion, vmfsMajorVersionSpecified, null);
        }
        
        /// <remarks/>
        public void QueryVmfsDatastoreCreateOptionsAsync(ManagedObjectReference _this, string devicePath, int vmfsMajorVersion, bool vmfsMajorVersionSpecified, object userState) {
            // Caches the completion delegate on first use.
            if ((this.QueryVmfsDatastoreCreateOptionsOperationCompleted == null)) {
                this.QueryVmfsDatastoreCreateOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVmfsDatastoreCreateOptionsOperationCompleted);
            }
            // All four values go in the blocking method's order, so the Specified convention
            // applies to the event-based path too.
            this.InvokeAsync("QueryVmfsDatastoreCreateOptions", new object[] {
                        _this,
                        devicePath,
                        vmfsMajorVersion,
                        vmfsMajorVersionSpecified}, this.QueryVmfsDatastoreCreateOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler for the event-based create-options query.
        /// </summary>
        private void OnQueryVmfsDatastoreCreateOptionsOperationCompleted(object arg) {
            if ((this.QueryVmfsDatastoreCreateOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands Results to QueryVmfsDatastoreCreateOptionsCompletedEventArgs along with
                // the error and cancellation state.
                this.QueryVmfsDatastoreCreateOptionsCompleted(this, new QueryVmfsDatastoreCreateOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateVmfsDatastore(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec) {
            // Sends the host reference and the VmfsDatastoreCreateSpec, and blocks for the reply.
            object[] results = this.Invoke("CreateVmfsDatastore", new object[] {
                        _this,
                        spec});
            // The reply is a ManagedObjectReference, usable as _this for later calls.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateVmfsDatastore(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start with the same two-argument layout.
            return this.BeginInvoke("CreateVmfsDatastore", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateVmfsDatastore(System.IAsyncResult asyncResult) {
            // Throws if the create request failed; otherwise the reply array is available.
            object[] results = this.EndInvoke(asyncResult);
            // Extracts the returned reference exactly as the blocking form does.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateVmfsDatastoreAsync(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec) {
            // Null userState shorthand.
            this.CreateVmfsDatastoreAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CreateVmfsDatastoreAsync(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec, object userState) {
            // Lazily creates and caches the completion delegate.
            if ((this.CreateVmfsDatastoreOperationCompleted == null)) {
                this.CreateVmfsDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVmfsDatastoreOperationCompleted);
            }
            // Queues CreateVmfsDatastore; the result comes back through
            // CreateVmfsDatastoreCompleted.
            this.InvokeAsync("CreateVmfsDatastore", new object[] {
                        _this,
                        spec}, this.CreateVmfsDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based create call.
        /// </summary>
        private void OnCreateVmfsDatastoreOperationCompleted(object arg) {
            if ((this.CreateVmfsDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results into the typed args so subscribers can read the returned
                // reference.
                this.CreateVmfsDatastoreCompleted(this, new CreateVmfsDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VmfsDatastoreOption[] QueryVmfsDatastoreExtendOptions(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, [System.Xml.Serialization.XmlIgnoreAttribute()] bool suppressExpandCandidatesSpecified) {
            // suppressExpandCandidatesSpecified works like vmfsMajorVersionSpecified above. When
            // it is false the flag element is left out, which is not the same as sending false;
            // when it is true, suppressExpandCandidates is sent as given.
            object[] results = this.Invoke("QueryVmfsDatastoreExtendOptions", new object[] {
                        _this,
                        datastore,
                        devicePath,
                        suppressExpandCandidates,
                        suppressExpandCandidatesSpecified});
            // Casts the returnval to the option array, the same type the create-options query
            // returns.
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVmfsDatastoreExtendOptions(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, bool suppressExpandCandidatesSpecified, System.AsyncCallback callback, object asyncState) {
            // Packs all five values in the blocking method's order, including the Specified flag
            // in the last position.
            return this.BeginInvoke("QueryVmfsDatastoreExtendOptions", new object[] {
                        _this,
                        datastore,
                        devicePath,
                        suppressExpandCandidates,
                        suppressExpandCandidatesSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public VmfsDatastoreOption[] EndQueryVmfsDatastoreExtendOptions(System.IAsyncResult asyncResult) {
            // Completes the extend-options query and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Reads slot 0 as in the blocking form.
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryVmfsDatastoreExtendOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, bool suppressExpandCandidatesSpecified) {
            // Forwards to the overload taking userState with null, carrying both boolean arguments
            // through in the same order.
            this.QueryVmfsDatastoreExtendOptionsAsync(_this, datastore, devicePath, suppressExpandCandidates, suppressExpandCandidatesSpecified, null);
        }
    }
}
