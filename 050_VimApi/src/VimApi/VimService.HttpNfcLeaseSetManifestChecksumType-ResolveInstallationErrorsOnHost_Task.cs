/*
 * Client-side proxy calls for a remote SOAP service, covering HTTP NFC lease operations (manifest,
 * checksum types, completion, abort, progress, pulling and probing source URLs) and I/O filter
 * install, uninstall, upgrade, query and host-error operations. Most operations appear in several
 * forms that all funnel into the base SoapHttpClientProtocol. There is a blocking call through
 * Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-based form through
 * InvokeAsync. The event-based form shares per-operation SendOrPostCallback fields and Completed
 * events with the rest of the partial class. Each Begin call must be finished by passing its
 * IAsyncResult to the matching End method, which is where errors surface for that form.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion callback that InvokeAsync posts when the manifest request finishes. It
        /// repackages the base class's InvokeCompletedEventArgs, Results array included, into
        /// HttpNfcLeaseGetManifestCompletedEventArgs so subscribers receive the reply payload
        /// rather than a bare object array.
        /// </summary>
        private void OnHttpNfcLeaseGetManifestOperationCompleted(object arg) {
            // When HttpNfcLeaseGetManifestCompleted is null the outcome is dropped, including any Error, so a failure of this
            // call goes unseen.
            if ((this.HttpNfcLeaseGetManifestCompleted != null)) {
                // The cast relies on InvokeAsync handing its completion delegate an
                // InvokeCompletedEventArgs. Wiring this method to any other caller with a
                // different argument type would throw InvalidCastException here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are forwarded unchanged, so a subscriber can
                // match the event to the userState passed when the call was started.
                this.HttpNfcLeaseGetManifestCompleted(this, new HttpNfcLeaseGetManifestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attribute fixes the SOAP action and the request and response namespaces. Literal use
        /// with Wrapped style puts the parameters inside one element named after the method.
        /// Changing any of these values changes the XML the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HttpNfcLeaseSetManifestChecksumType(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("deviceUrlsToChecksumTypes")] KeyValue[] deviceUrlsToChecksumTypes) {
            // Invoke finds this method by the name string and reads its attribute, so the string
            // must stay identical to the method name. Arguments are serialized in array order
            // against the signature. Because deviceUrlsToChecksumTypes carries XmlElement, each
            // KeyValue becomes its own sibling element with no wrapper element. A server fault is
            // thrown here as a SoapException, and the empty results array is ignored.
            this.Invoke("HttpNfcLeaseSetManifestChecksumType", new object[] {
                        _this,
                        deviceUrlsToChecksumTypes});
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns at once. The callback runs when the
        /// reply arrives, and asyncState is carried on the returned IAsyncResult for the caller's
        /// own use.
        /// </summary>
        public System.IAsyncResult BeginHttpNfcLeaseSetManifestChecksumType(ManagedObjectReference _this, KeyValue[] deviceUrlsToChecksumTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HttpNfcLeaseSetManifestChecksumType", new object[] {
                        _this,
                        deviceUrlsToChecksumTypes}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by BeginHttpNfcLeaseSetManifestChecksumType finishes and
        /// rethrows any exception it hit. Pass only the IAsyncResult that Begin returned. Skipping
        /// this call leaves failures of the Begin form unobserved.
        /// </summary>
        public void EndHttpNfcLeaseSetManifestChecksumType(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Starts the event-based call with a null userState, so completion events cannot be told
        /// apart by state when several such calls overlap.
        /// </summary>
        public void HttpNfcLeaseSetManifestChecksumTypeAsync(ManagedObjectReference _this, KeyValue[] deviceUrlsToChecksumTypes) {
            this.HttpNfcLeaseSetManifestChecksumTypeAsync(_this, deviceUrlsToChecksumTypes, null);
        }
        
        /// <summary>
        /// Event-based form: the call runs in the background and its outcome arrives through
        /// OnHttpNfcLeaseSetManifestChecksumTypeOperationCompleted and then the
        /// HttpNfcLeaseSetManifestChecksumTypeCompleted event.
        /// </summary>
        public void HttpNfcLeaseSetManifestChecksumTypeAsync(ManagedObjectReference _this, KeyValue[] deviceUrlsToChecksumTypes, object userState) {
            // The delegate is created on the first async call only and then reused by every later
            // call of this operation on the same instance.
            if ((this.HttpNfcLeaseSetManifestChecksumTypeOperationCompleted == null)) {
                this.HttpNfcLeaseSetManifestChecksumTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseSetManifestChecksumTypeOperationCompleted);
            }
            // InvokeAsync returns before the reply arrives. It posts the completion delegate
            // through the synchronization context captured when the call was made, so a UI caller
            // receives the event on its own thread.
            this.InvokeAsync("HttpNfcLeaseSetManifestChecksumType", new object[] {
                        _this,
                        deviceUrlsToChecksumTypes}, this.HttpNfcLeaseSetManifestChecksumTypeOperationCompleted, userState);
        }
        
        /// <summary>
        /// The operation returns nothing, so the plain AsyncCompletedEventArgs is built here and
        /// the Results array from the base class is not passed on.
        /// </summary>
        private void OnHttpNfcLeaseSetManifestChecksumTypeOperationCompleted(object arg) {
            // When HttpNfcLeaseSetManifestChecksumTypeCompleted is null nothing is invoked. An Error or Cancelled outcome from this call is
            // then never raised or rethrown anywhere.
            if ((this.HttpNfcLeaseSetManifestChecksumTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers must read Error themselves, since nothing here rethrows a failed or
                // cancelled call.
                this.HttpNfcLeaseSetManifestChecksumTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same binding as the other operations in this class. The wrapper element here carries
        /// only the lease reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HttpNfcLeaseComplete(ManagedObjectReference _this) {
            // Only the target object reference goes on the wire. Any SOAP fault from the server
            // surfaces as an exception from Invoke.
            this.Invoke("HttpNfcLeaseComplete", new object[] {
                        _this});
        }

        /// <summary>
        /// Begin half of the non-blocking pair. The result must later go to EndHttpNfcLeaseComplete
        /// to finish the call and observe errors.
        /// </summary>
        public System.IAsyncResult BeginHttpNfcLeaseComplete(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HttpNfcLeaseComplete", new object[] {
                        _this}, callback, asyncState);
        }

        /// <summary>
        /// Waits for the call to finish and rethrows any exception it hit. There is no return value
        /// to unpack.
        /// </summary>
        public void EndHttpNfcLeaseComplete(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void HttpNfcLeaseCompleteAsync(ManagedObjectReference _this) {
            this.HttpNfcLeaseCompleteAsync(_this, null);
        }

        /// <summary>
        /// Builds the shared completion delegate on first use, then queues the request so the
        /// caller is not blocked.
        /// </summary>
        public void HttpNfcLeaseCompleteAsync(ManagedObjectReference _this, object userState) {
            if ((this.HttpNfcLeaseCompleteOperationCompleted == null)) {
                this.HttpNfcLeaseCompleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseCompleteOperationCompleted);
            }
            this.InvokeAsync("HttpNfcLeaseComplete", new object[] {
                        _this}, this.HttpNfcLeaseCompleteOperationCompleted, userState);
        }

        /// <summary>
        /// Raises HttpNfcLeaseCompleteCompleted with only the error, cancel flag and user state,
        /// because this operation returns no data. With no subscriber the outcome, errors included,
        /// is discarded.
        /// </summary>
        private void OnHttpNfcLeaseCompleteOperationCompleted(object arg) {
            if ((this.HttpNfcLeaseCompleteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HttpNfcLeaseCompleteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HttpNfcLeaseAbort(ManagedObjectReference _this, LocalizedMethodFault fault) {
            // The fault object is serialized as the second child element of the request. Its
            // content is passed through untouched by this method.
            this.Invoke("HttpNfcLeaseAbort", new object[] {
                        _this,
                        fault});
        }

        /// <summary>
        /// Non-blocking start of the abort request. Its IAsyncResult belongs to
        /// EndHttpNfcLeaseAbort.
        /// </summary>
        public System.IAsyncResult BeginHttpNfcLeaseAbort(ManagedObjectReference _this, LocalizedMethodFault fault, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HttpNfcLeaseAbort", new object[] {
                        _this,
                        fault}, callback, asyncState);
        }

        /// <summary>
        /// Completes the abort request and rethrows any failure it hit.
        /// </summary>
        public void EndHttpNfcLeaseAbort(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void HttpNfcLeaseAbortAsync(ManagedObjectReference _this, LocalizedMethodFault fault) {
            this.HttpNfcLeaseAbortAsync(_this, fault, null);
        }
        
        /// <summary>
        /// Lazily creates the abort completion delegate and queues the request. The reply is
        /// reported through HttpNfcLeaseAbortCompleted.
        /// </summary>
        public void HttpNfcLeaseAbortAsync(ManagedObjectReference _this, LocalizedMethodFault fault, object userState) {
            if ((this.HttpNfcLeaseAbortOperationCompleted == null)) {
                this.HttpNfcLeaseAbortOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseAbortOperationCompleted);
            }
            this.InvokeAsync("HttpNfcLeaseAbort", new object[] {
                        _this,
                        fault}, this.HttpNfcLeaseAbortOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the outcome when HttpNfcLeaseAbortCompleted has no subscribers. Otherwise it
        /// raises the event with AsyncCompletedEventArgs, since abort returns nothing.
        /// </summary>
        private void OnHttpNfcLeaseAbortOperationCompleted(object arg) {
            if ((this.HttpNfcLeaseAbortCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HttpNfcLeaseAbortCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HttpNfcLeaseProgress(ManagedObjectReference _this, int percent) {
            // percent is sent exactly as given. No range check is made here, so a value such as
            // 150 or -1 reaches the server unchanged, and how it is handled is decided there.
            this.Invoke("HttpNfcLeaseProgress", new object[] {
                        _this,
                        percent});
        }

        /// <summary>
        /// Non-blocking progress report. Pair it with EndHttpNfcLeaseProgress.
        /// </summary>
        public System.IAsyncResult BeginHttpNfcLeaseProgress(ManagedObjectReference _this, int percent, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HttpNfcLeaseProgress", new object[] {
                        _this,
                        percent}, callback, asyncState);
        }

        /// <summary>
        /// Finishes the progress call and rethrows any failure it hit.
        /// </summary>
        public void EndHttpNfcLeaseProgress(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void HttpNfcLeaseProgressAsync(ManagedObjectReference _this, int percent) {
            this.HttpNfcLeaseProgressAsync(_this, percent, null);
        }
        
        /// <summary>
        /// Same lazy delegate setup as the other event-based methods, keyed to this operation's own
        /// field and handler.
        /// </summary>
        public void HttpNfcLeaseProgressAsync(ManagedObjectReference _this, int percent, object userState) {
            if ((this.HttpNfcLeaseProgressOperationCompleted == null)) {
                this.HttpNfcLeaseProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseProgressOperationCompleted);
            }
            this.InvokeAsync("HttpNfcLeaseProgress", new object[] {
                        _this,
                        percent}, this.HttpNfcLeaseProgressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises HttpNfcLeaseProgressCompleted with no result payload. Errors reach the caller
        /// only through the event's Error property.
        /// </summary>
        private void OnHttpNfcLeaseProgressOperationCompleted(object arg) {
            if ((this.HttpNfcLeaseProgressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HttpNfcLeaseProgressCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The return attribute names the reply element returnval, which the serializer reads into
        /// results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HttpNfcLeasePullFromUrls_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("files")] HttpNfcLeaseSourceFile[] files) {
            // files uses XmlElement, so each HttpNfcLeaseSourceFile is emitted as a repeated files
            // element directly inside the request wrapper.
            object[] results = this.Invoke("HttpNfcLeasePullFromUrls_Task", new object[] {
                        _this,
                        files});
            // The first entry of the results array is the deserialized returnval. A null reply
            // stays null through the cast, and the reference is returned without further checks.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. EndHttpNfcLeasePullFromUrls_Task returns the same reference the
        /// blocking call would.
        /// </summary>
        public System.IAsyncResult BeginHttpNfcLeasePullFromUrls_Task(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HttpNfcLeasePullFromUrls_Task", new object[] {
                        _this,
                        files}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke rethrows any failure before the cast, so the cast is reached only on success.
        /// </summary>
        public ManagedObjectReference EndHttpNfcLeasePullFromUrls_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void HttpNfcLeasePullFromUrls_TaskAsync(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files) {
            this.HttpNfcLeasePullFromUrls_TaskAsync(_this, files, null);
        }
        
        /// <summary>
        /// Queues the request. The returned reference arrives inside
        /// HttpNfcLeasePullFromUrls_TaskCompletedEventArgs.
        /// </summary>
        public void HttpNfcLeasePullFromUrls_TaskAsync(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files, object userState) {
            if ((this.HttpNfcLeasePullFromUrls_TaskOperationCompleted == null)) {
                this.HttpNfcLeasePullFromUrls_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeasePullFromUrls_TaskOperationCompleted);
            }
            this.InvokeAsync("HttpNfcLeasePullFromUrls_Task", new object[] {
                        _this,
                        files}, this.HttpNfcLeasePullFromUrls_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unlike the void operations, this handler passes Results on so the typed event args can
        /// expose the returned reference.
        /// </summary>
        private void OnHttpNfcLeasePullFromUrls_TaskOperationCompleted(object arg) {
            if ((this.HttpNfcLeasePullFromUrls_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HttpNfcLeasePullFromUrls_TaskCompleted(this, new HttpNfcLeasePullFromUrls_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HttpNfcLeaseProbeResult[] HttpNfcLeaseProbeUrls(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("files")] HttpNfcLeaseSourceFile[] files, int timeout, [System.Xml.Serialization.XmlIgnoreAttribute()] bool timeoutSpecified) {
            // All four arguments, including the ignored flag, must be supplied in signature order,
            // because Invoke maps the array positionally onto the method's parameters. Two files
            // produce two files elements.
            object[] results = this.Invoke("HttpNfcLeaseProbeUrls", new object[] {
                        _this,
                        files,
                        timeout,
                        timeoutSpecified});
            // The reply is cast to an array of probe results. A null reply stays null through the
            // cast.
            return ((HttpNfcLeaseProbeResult[])(results[0]));
        }
        
        /// <summary>
        /// Takes the same four values as the blocking form. timeoutSpecified governs whether
        /// timeout is sent here too.
        /// </summary>
        public System.IAsyncResult BeginHttpNfcLeaseProbeUrls(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files, int timeout, bool timeoutSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HttpNfcLeaseProbeUrls", new object[] {
                        _this,
                        files,
                        timeout,
                        timeoutSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the probe and returns the result array, rethrowing any failure before the cast.
        /// </summary>
        public HttpNfcLeaseProbeResult[] EndHttpNfcLeaseProbeUrls(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HttpNfcLeaseProbeResult[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void HttpNfcLeaseProbeUrlsAsync(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files, int timeout, bool timeoutSpecified) {
            this.HttpNfcLeaseProbeUrlsAsync(_this, files, timeout, timeoutSpecified, null);
        }
        
        /// <summary>
        /// Lazily creates the probe completion delegate and queues the request. Results arrive in
        /// HttpNfcLeaseProbeUrlsCompletedEventArgs.
        /// </summary>
        public void HttpNfcLeaseProbeUrlsAsync(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files, int timeout, bool timeoutSpecified, object userState) {
            if ((this.HttpNfcLeaseProbeUrlsOperationCompleted == null)) {
                this.HttpNfcLeaseProbeUrlsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseProbeUrlsOperationCompleted);
            }
            this.InvokeAsync("HttpNfcLeaseProbeUrls", new object[] {
                        _this,
                        files,
                        timeout,
                        timeoutSpecified}, this.HttpNfcLeaseProbeUrlsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Does nothing without subscribers. Otherwise it wraps Results and the error state in the
        /// typed args for this operation.
        /// </summary>
        private void OnHttpNfcLeaseProbeUrlsOperationCompleted(object arg) {
            if ((this.HttpNfcLeaseProbeUrlsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HttpNfcLeaseProbeUrlsCompleted(this, new HttpNfcLeaseProbeUrlsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InstallIoFilter_Task(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes) {
            // vibUrl is sent as a plain string and compRes as an object reference, in that order.
            // The returned reference is whatever the server puts in returnval.
            object[] results = this.Invoke("InstallIoFilter_Task", new object[] {
                        _this,
                        vibUrl,
                        compRes});
            // A null reply stays null through the cast.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking install. EndInstallIoFilter_Task yields the returned reference.
        /// </summary>
        public System.IAsyncResult BeginInstallIoFilter_Task(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InstallIoFilter_Task", new object[] {
                        _this,
                        vibUrl,
                        compRes}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the install call, rethrowing any failure, and unpacks the reference.
        /// </summary>
        public ManagedObjectReference EndInstallIoFilter_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void InstallIoFilter_TaskAsync(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes) {
            this.InstallIoFilter_TaskAsync(_this, vibUrl, compRes, null);
        }
        
        /// <summary>
        /// Lazily creates the install completion delegate and queues the request.
        /// </summary>
        public void InstallIoFilter_TaskAsync(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes, object userState) {
            if ((this.InstallIoFilter_TaskOperationCompleted == null)) {
                this.InstallIoFilter_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallIoFilter_TaskOperationCompleted);
            }
            this.InvokeAsync("InstallIoFilter_Task", new object[] {
                        _this,
                        vibUrl,
                        compRes}, this.InstallIoFilter_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Repackages the install outcome, Results included, into
        /// InstallIoFilter_TaskCompletedEventArgs.
        /// </summary>
        private void OnInstallIoFilter_TaskOperationCompleted(object arg) {
            if ((this.InstallIoFilter_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InstallIoFilter_TaskCompleted(this, new InstallIoFilter_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UninstallIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            // filterId comes before compRes. Invoke maps arguments by position, so the array order
            // must match this signature.
            object[] results = this.Invoke("UninstallIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes});
            // Same unpacking as the other reference-returning calls: the first result, cast, null
            // passed through.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking uninstall, finished by EndUninstallIoFilter_Task.
        /// </summary>
        public System.IAsyncResult BeginUninstallIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UninstallIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure, then returns the reference from the reply.
        /// </summary>
        public ManagedObjectReference EndUninstallIoFilter_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UninstallIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            this.UninstallIoFilter_TaskAsync(_this, filterId, compRes, null);
        }
        
        /// <summary>
        /// Lazily creates the uninstall completion delegate and queues the request.
        /// </summary>
        public void UninstallIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, object userState) {
            if ((this.UninstallIoFilter_TaskOperationCompleted == null)) {
                this.UninstallIoFilter_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUninstallIoFilter_TaskOperationCompleted);
            }
            this.InvokeAsync("UninstallIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes}, this.UninstallIoFilter_TaskOperationCompleted, userState);
        }
        
        private void OnUninstallIoFilter_TaskOperationCompleted(object arg) {
            // When UninstallIoFilter_TaskCompleted is null the outcome, including any Error, is dropped.
            if ((this.UninstallIoFilter_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args keep Results, so a subscriber can read the returned reference
                // once Error is known to be null.
                this.UninstallIoFilter_TaskCompleted(this, new UninstallIoFilter_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpgradeIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl) {
            // The argument order here is filterId, compRes, vibUrl, which differs from
            // InstallIoFilter_Task's vibUrl, compRes. Mixing the orders up would put values under
            // the wrong element names.
            object[] results = this.Invoke("UpgradeIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes,
                        vibUrl});
            // Returns the first result cast to an object reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking upgrade with the same four-argument order as the blocking form.
        /// </summary>
        public System.IAsyncResult BeginUpgradeIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpgradeIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes,
                        vibUrl}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the upgrade call and rethrows any failure before unpacking.
        /// </summary>
        public ManagedObjectReference EndUpgradeIoFilter_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UpgradeIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl) {
            this.UpgradeIoFilter_TaskAsync(_this, filterId, compRes, vibUrl, null);
        }
        
        /// <summary>
        /// Lazily creates the upgrade completion delegate and queues the request.
        /// </summary>
        public void UpgradeIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl, object userState) {
            if ((this.UpgradeIoFilter_TaskOperationCompleted == null)) {
                this.UpgradeIoFilter_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeIoFilter_TaskOperationCompleted);
            }
            this.InvokeAsync("UpgradeIoFilter_Task", new object[] {
                        _this,
                        filterId,
                        compRes,
                        vibUrl}, this.UpgradeIoFilter_TaskOperationCompleted, userState);
        }
        
        private void OnUpgradeIoFilter_TaskOperationCompleted(object arg) {
            // When UpgradeIoFilter_TaskCompleted is null the outcome, including any Error, is dropped.
            if ((this.UpgradeIoFilter_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results on so subscribers receive the returned reference through
                // UpgradeIoFilter_TaskCompletedEventArgs.
                this.UpgradeIoFilter_TaskCompleted(this, new UpgradeIoFilter_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IoFilterQueryIssueResult QueryIoFilterIssues(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            // Unlike the task-style operations, this query returns a single
            // IoFilterQueryIssueResult object rather than a reference.
            object[] results = this.Invoke("QueryIoFilterIssues", new object[] {
                        _this,
                        filterId,
                        compRes});
            // A reply whose returnval is of another type would fail this cast with
            // InvalidCastException.
            return ((IoFilterQueryIssueResult)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking query. EndQueryIoFilterIssues performs the same cast.
        /// </summary>
        public System.IAsyncResult BeginQueryIoFilterIssues(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryIoFilterIssues", new object[] {
                        _this,
                        filterId,
                        compRes}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure of the query, then casts the first result.
        /// </summary>
        public IoFilterQueryIssueResult EndQueryIoFilterIssues(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IoFilterQueryIssueResult)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryIoFilterIssuesAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            this.QueryIoFilterIssuesAsync(_this, filterId, compRes, null);
        }
        
        /// <summary>
        /// Lazily creates the query completion delegate and queues the request.
        /// </summary>
        public void QueryIoFilterIssuesAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, object userState) {
            if ((this.QueryIoFilterIssuesOperationCompleted == null)) {
                this.QueryIoFilterIssuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryIoFilterIssuesOperationCompleted);
            }
            this.InvokeAsync("QueryIoFilterIssues", new object[] {
                        _this,
                        filterId,
                        compRes}, this.QueryIoFilterIssuesOperationCompleted, userState);
        }
        
        private void OnQueryIoFilterIssuesOperationCompleted(object arg) {
            // When QueryIoFilterIssuesCompleted is null the outcome, including any Error, is dropped.
            if ((this.QueryIoFilterIssuesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the raw Results array, and the issue result is read from
                // it there.
                this.QueryIoFilterIssuesCompleted(this, new QueryIoFilterIssuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ClusterIoFilterInfo[] QueryIoFilterInfo(ManagedObjectReference _this, ManagedObjectReference compRes) {
            // Sends only the target and compRes. The reply is an array of ClusterIoFilterInfo.
            object[] results = this.Invoke("QueryIoFilterInfo", new object[] {
                        _this,
                        compRes});
            // A null reply stays null through the cast, so callers should check before iterating.
            return ((ClusterIoFilterInfo[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of the info query.
        /// </summary>
        public System.IAsyncResult BeginQueryIoFilterInfo(ManagedObjectReference _this, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryIoFilterInfo", new object[] {
                        _this,
                        compRes}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the info query, rethrowing any failure, and returns the array.
        /// </summary>
        public ClusterIoFilterInfo[] EndQueryIoFilterInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClusterIoFilterInfo[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryIoFilterInfoAsync(ManagedObjectReference _this, ManagedObjectReference compRes) {
            this.QueryIoFilterInfoAsync(_this, compRes, null);
        }
        
        /// <summary>
        /// Lazily creates the info completion delegate and queues the request.
        /// </summary>
        public void QueryIoFilterInfoAsync(ManagedObjectReference _this, ManagedObjectReference compRes, object userState) {
            if ((this.QueryIoFilterInfoOperationCompleted == null)) {
                this.QueryIoFilterInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryIoFilterInfoOperationCompleted);
            }
            this.InvokeAsync("QueryIoFilterInfo", new object[] {
                        _this,
                        compRes}, this.QueryIoFilterInfoOperationCompleted, userState);
        }
        
        private void OnQueryIoFilterInfoOperationCompleted(object arg) {
            // When QueryIoFilterInfoCompleted is null the outcome, including any Error, is dropped.
            if ((this.QueryIoFilterInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands Results to QueryIoFilterInfoCompletedEventArgs for typed access to the
                // returned array.
                this.QueryIoFilterInfoCompleted(this, new QueryIoFilterInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ResolveInstallationErrorsOnHost_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference host) {
            // Targets one host reference together with a filter id. The reply is unpacked like the
            // other task-style calls.
            object[] results = this.Invoke("ResolveInstallationErrorsOnHost_Task", new object[] {
                        _this,
                        filterId,
                        host});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. The IAsyncResult must go to EndResolveInstallationErrorsOnHost_Task.
        /// </summary>
        public System.IAsyncResult BeginResolveInstallationErrorsOnHost_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResolveInstallationErrorsOnHost_Task", new object[] {
                        _this,
                        filterId,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call finishes, rethrows any failure, and returns the reference from the
        /// reply.
        /// </summary>
        public ManagedObjectReference EndResolveInstallationErrorsOnHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the overload that takes a userState, passing null, so overlapping calls
        /// cannot be told apart by state in the completion event.
        /// </summary>
        public void ResolveInstallationErrorsOnHost_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference host) {
            this.ResolveInstallationErrorsOnHost_TaskAsync(_this, filterId, host, null);
        }
    }
}
