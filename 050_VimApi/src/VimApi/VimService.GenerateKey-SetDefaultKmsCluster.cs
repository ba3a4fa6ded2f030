/*
 * Exposes a set of remote SOAP operations (key generation, KMIP server and client certificates,
 * certificate signing requests, KMS cluster status and default selection) as client methods on
 * VimService, all sent through the base SoapHttpClientProtocol. Each operation has a blocking
 * method that calls Invoke, a Begin/End pair built on BeginInvoke and EndInvoke, and an XAsync
 * method built on InvokeAsync. All three styles name the operation by the string of the blocking
 * method, so that method's SOAP attributes and parameter list define the request for every style.
 * The XAsync methods share per-operation callback fields and Completed events on the instance, and
 * a private handler turns each base-class completion into a Completed event.
 */
namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Sends GenerateKey for the server object referenced by _this and returns the
        /// CryptoKeyResult from the response. Wrapped style puts the arguments inside one element
        /// named after the operation, with each child named after its C# parameter, so renaming
        /// _this, keyProvider or spec changes the XML on the wire. The return attribute makes the
        /// result come from the response element named returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CryptoKeyResult GenerateKey(ManagedObjectReference _this, KeyProviderId keyProvider, CryptoManagerKmipCustomAttributeSpec spec) {
            // Invoke finds the method's SOAP metadata by this string, so it must match the name of
            // this attributed method. Arguments are serialized by position against the declared
            // parameters, so the array order must match the signature. The call blocks until the
            // response arrives, and a SOAP fault is thrown as an exception instead of being
            // returned.
            object[] results = this.Invoke("GenerateKey", new object[] {
                        _this,
                        keyProvider,
                        spec});
            // With one returnval element, the return value sits at index 0; a null there passes
            // the reference cast unchanged.
            return ((CryptoKeyResult)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns the IAsyncResult that
        /// EndGenerateKey needs; callback runs when the call finishes, and asyncState comes back as
        /// the IAsyncResult's AsyncState.
        /// </summary>
        public System.IAsyncResult BeginGenerateKey(ManagedObjectReference _this, KeyProviderId keyProvider, CryptoManagerKmipCustomAttributeSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GenerateKey", new object[] {
                        _this,
                        keyProvider,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// The IAsyncResult must come from BeginGenerateKey. EndInvoke waits if the request is
        /// still running and rethrows any failure, so the cast only runs after a successful
        /// response.
        /// </summary>
        public CryptoKeyResult EndGenerateKey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CryptoKeyResult)(results[0]));
        }
        
        /// <summary>
        /// Starts the event-based call with null user state, so the completed event args report
        /// UserState as null.
        /// </summary>
        public void GenerateKeyAsync(ManagedObjectReference _this, KeyProviderId keyProvider, CryptoManagerKmipCustomAttributeSpec spec) {
            this.GenerateKeyAsync(_this, keyProvider, spec, null);
        }
        
        /// <summary>
        /// Returns at once and later raises GenerateKeyCompleted, posted to the synchronization
        /// context that was current when this method was called. userState travels unchanged into
        /// the event args and lets callers tell overlapping calls apart.
        /// </summary>
        public void GenerateKeyAsync(ManagedObjectReference _this, KeyProviderId keyProvider, CryptoManagerKmipCustomAttributeSpec spec, object userState) {
            // Builds the delegate on first use and keeps it in a field, so later calls reuse one
            // callback instead of allocating a new one for each request.
            if ((this.GenerateKeyOperationCompleted == null)) {
                this.GenerateKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateKeyOperationCompleted);
            }
            // Uses the same operation name and argument order as the blocking call; the base class
            // hands the stored callback an InvokeCompletedEventArgs once the call ends.
            this.InvokeAsync("GenerateKey", new object[] {
                        _this,
                        keyProvider,
                        spec}, this.GenerateKeyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for GenerateKeyAsync. With no subscriber on GenerateKeyCompleted,
        /// the outcome, including any error, is dropped without notice.
        /// </summary>
        private void OnGenerateKeyOperationCompleted(object arg) {
            if ((this.GenerateKeyCompleted != null)) {
                // The cast holds because InvokeAsync always passes InvokeCompletedEventArgs to
                // this callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw Results array with Error, Cancelled and UserState, so the typed
                // event args decide how the result is read.
                this.GenerateKeyCompleted(this, new GenerateKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends RetrieveKmipServerCert with the key provider and the KmipServerInfo describing the
        /// server, and returns the certificate information read from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CryptoManagerKmipServerCertInfo RetrieveKmipServerCert(ManagedObjectReference _this, KeyProviderId keyProvider, KmipServerInfo server) {
            // The order is target, provider, server, matching the parameter list the serializer
            // walks.
            object[] results = this.Invoke("RetrieveKmipServerCert", new object[] {
                        _this,
                        keyProvider,
                        server});
            // Index 0 is the returnval element, cast to CryptoManagerKmipServerCertInfo.
            return ((CryptoManagerKmipServerCertInfo)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the same request; the returned IAsyncResult is the handle
        /// EndRetrieveKmipServerCert expects.
        /// </summary>
        public System.IAsyncResult BeginRetrieveKmipServerCert(ManagedObjectReference _this, KeyProviderId keyProvider, KmipServerInfo server, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveKmipServerCert", new object[] {
                        _this,
                        keyProvider,
                        server}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the request started by BeginRetrieveKmipServerCert ends, then returns its
        /// result or throws its failure.
        /// </summary>
        public CryptoManagerKmipServerCertInfo EndRetrieveKmipServerCert(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CryptoManagerKmipServerCertInfo)(results[0]));
        }

        /// <summary>
        /// Delegates with null user state; completion arrives only through
        /// RetrieveKmipServerCertCompleted.
        /// </summary>
        public void RetrieveKmipServerCertAsync(ManagedObjectReference _this, KeyProviderId keyProvider, KmipServerInfo server) {
            this.RetrieveKmipServerCertAsync(_this, keyProvider, server, null);
        }
        
        /// <summary>
        /// Event-based form. It returns immediately, and the server result reaches subscribers
        /// through RetrieveKmipServerCertCompleted.
        /// </summary>
        public void RetrieveKmipServerCertAsync(ManagedObjectReference _this, KeyProviderId keyProvider, KmipServerInfo server, object userState) {
            // Lazily creates the shared callback once per instance.
            if ((this.RetrieveKmipServerCertOperationCompleted == null)) {
                this.RetrieveKmipServerCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveKmipServerCertOperationCompleted);
            }
            this.InvokeAsync("RetrieveKmipServerCert", new object[] {
                        _this,
                        keyProvider,
                        server}, this.RetrieveKmipServerCertOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RetrieveKmipServerCertCompleted only when a handler is attached; otherwise the
        /// completion is ignored.
        /// </summary>
        private void OnRetrieveKmipServerCertOperationCompleted(object arg) {
            if ((this.RetrieveKmipServerCertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the base-class results in the operation's typed event args, keeping the
                // error and cancellation flags.
                this.RetrieveKmipServerCertCompleted(this, new RetrieveKmipServerCertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends UploadKmipServerCert with a certificate string. The KeyProviderId parameter is
        /// named cluster, and that name, not its type, becomes the XML element name. There is no
        /// return attribute because the operation returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UploadKmipServerCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
            // The results array is discarded, but Invoke still blocks and still throws on a SOAP
            // fault, so failure shows up only as an exception.
            this.Invoke("UploadKmipServerCert", new object[] {
                        _this,
                        cluster,
                        certificate});
        }
        
        /// <summary>
        /// Starts the upload without blocking; the caller later passes the IAsyncResult to
        /// EndUploadKmipServerCert.
        /// </summary>
        public System.IAsyncResult BeginUploadKmipServerCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadKmipServerCert", new object[] {
                        _this,
                        cluster,
                        certificate}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing, but calling it is the only way to wait for the upload and to see an
        /// exception if it failed.
        /// </summary>
        public void EndUploadKmipServerCert(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Starts the upload with null user state.
        /// </summary>
        public void UploadKmipServerCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
            this.UploadKmipServerCertAsync(_this, cluster, certificate, null);
        }
        
        /// <summary>
        /// Event-based upload; success or failure is reported through
        /// UploadKmipServerCertCompleted.
        /// </summary>
        public void UploadKmipServerCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate, object userState) {
            // Reuses a single callback instance after the first call.
            if ((this.UploadKmipServerCertOperationCompleted == null)) {
                this.UploadKmipServerCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadKmipServerCertOperationCompleted);
            }
            // Same name and argument order as the blocking upload.
            this.InvokeAsync("UploadKmipServerCert", new object[] {
                        _this,
                        cluster,
                        certificate}, this.UploadKmipServerCertOperationCompleted, userState);
        }

        /// <summary>
        /// Completion callback for the upload, silent when no handler is attached.
        /// </summary>
        private void OnUploadKmipServerCertOperationCompleted(object arg) {
            if ((this.UploadKmipServerCertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses plain AsyncCompletedEventArgs because there are no results to expose;
                // Results from the base args is not passed on.
                this.UploadKmipServerCertCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends GenerateSelfSignedClientCert with a CryptoManagerKmipCertSignRequest and returns
        /// the string from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string GenerateSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster, CryptoManagerKmipCertSignRequest request) {
            // The arguments are serialized in declared order: target, cluster, request.
            object[] results = this.Invoke("GenerateSelfSignedClientCert", new object[] {
                        _this,
                        cluster,
                        request});
            // The single string result sits at index 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; pair it with EndGenerateSelfSignedClientCert.
        /// </summary>
        public System.IAsyncResult BeginGenerateSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster, CryptoManagerKmipCertSignRequest request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GenerateSelfSignedClientCert", new object[] {
                        _this,
                        cluster,
                        request}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion, rethrows a failure, or returns the string result.
        /// </summary>
        public string EndGenerateSelfSignedClientCert(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Calls the full overload with null user state.
        /// </summary>
        public void GenerateSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, CryptoManagerKmipCertSignRequest request) {
            this.GenerateSelfSignedClientCertAsync(_this, cluster, request, null);
        }
        
        /// <summary>
        /// Returns at once; the string arrives through GenerateSelfSignedClientCertCompleted on the
        /// caller's synchronization context.
        /// </summary>
        public void GenerateSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, CryptoManagerKmipCertSignRequest request, object userState) {
            // Creates the shared callback only when the field is still null.
            if ((this.GenerateSelfSignedClientCertOperationCompleted == null)) {
                this.GenerateSelfSignedClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateSelfSignedClientCertOperationCompleted);
            }
            // Routes completion to the stored callback.
            this.InvokeAsync("GenerateSelfSignedClientCert", new object[] {
                        _this,
                        cluster,
                        request}, this.GenerateSelfSignedClientCertOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the completion when nobody subscribes to GenerateSelfSignedClientCertCompleted.
        /// </summary>
        private void OnGenerateSelfSignedClientCertOperationCompleted(object arg) {
            if ((this.GenerateSelfSignedClientCertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results to the typed args, which expose the returned string.
                this.GenerateSelfSignedClientCertCompleted(this, new GenerateSelfSignedClientCertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends GenerateClientCsr; it takes the same request type as GenerateSelfSignedClientCert
        /// but is a separate operation, chosen only by the name string passed to Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string GenerateClientCsr(ManagedObjectReference _this, KeyProviderId cluster, CryptoManagerKmipCertSignRequest request) {
            // The name here selects this method's metadata, so it must not be copied over from the
            // self-signed operation.
            object[] results = this.Invoke("GenerateClientCsr", new object[] {
                        _this,
                        cluster,
                        request});
            // Returns the string at index 0 of the response.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts GenerateClientCsr without blocking.
        /// </summary>
        public System.IAsyncResult BeginGenerateClientCsr(ManagedObjectReference _this, KeyProviderId cluster, CryptoManagerKmipCertSignRequest request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GenerateClientCsr", new object[] {
                        _this,
                        cluster,
                        request}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call begun by BeginGenerateClientCsr and returns its string.
        /// </summary>
        public string EndGenerateClientCsr(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Uses null user state.
        /// </summary>
        public void GenerateClientCsrAsync(ManagedObjectReference _this, KeyProviderId cluster, CryptoManagerKmipCertSignRequest request) {
            this.GenerateClientCsrAsync(_this, cluster, request, null);
        }
        
        /// <summary>
        /// Event-based request; the result is delivered through GenerateClientCsrCompleted.
        /// </summary>
        public void GenerateClientCsrAsync(ManagedObjectReference _this, KeyProviderId cluster, CryptoManagerKmipCertSignRequest request, object userState) {
            // The callback is created once and cached.
            if ((this.GenerateClientCsrOperationCompleted == null)) {
                this.GenerateClientCsrOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateClientCsrOperationCompleted);
            }
            // Same arguments and order as the blocking form.
            this.InvokeAsync("GenerateClientCsr", new object[] {
                        _this,
                        cluster,
                        request}, this.GenerateClientCsrOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler that does nothing without subscribers.
        /// </summary>
        private void OnGenerateClientCsrOperationCompleted(object arg) {
            if ((this.GenerateClientCsrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results, Error, Cancelled and UserState in the typed args.
                this.GenerateClientCsrCompleted(this, new GenerateClientCsrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends RetrieveSelfSignedClientCert with only the target and the cluster, so the wrapper
        /// element has two children, and returns the string from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string RetrieveSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster) {
            // A two-element array, matching the two parameters.
            object[] results = this.Invoke("RetrieveSelfSignedClientCert", new object[] {
                        _this,
                        cluster});
            // The string result is read from index 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start with the same two arguments.
        /// </summary>
        public System.IAsyncResult BeginRetrieveSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveSelfSignedClientCert", new object[] {
                        _this,
                        cluster}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for and returns the string, or throws the failure.
        /// </summary>
        public string EndRetrieveSelfSignedClientCert(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Uses null user state.
        /// </summary>
        public void RetrieveSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster) {
            this.RetrieveSelfSignedClientCertAsync(_this, cluster, null);
        }
        
        /// <summary>
        /// Event-based form that reports through RetrieveSelfSignedClientCertCompleted.
        /// </summary>
        public void RetrieveSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, object userState) {
            // Lazily caches the callback delegate.
            if ((this.RetrieveSelfSignedClientCertOperationCompleted == null)) {
                this.RetrieveSelfSignedClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveSelfSignedClientCertOperationCompleted);
            }
            // Passes the same two arguments as the blocking call.
            this.InvokeAsync("RetrieveSelfSignedClientCert", new object[] {
                        _this,
                        cluster}, this.RetrieveSelfSignedClientCertOperationCompleted, userState);
        }
        
        /// <summary>
        /// Ignores the completion when no handler is attached.
        /// </summary>
        private void OnRetrieveSelfSignedClientCertOperationCompleted(object arg) {
            if ((this.RetrieveSelfSignedClientCertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the typed args from the base-class completion data.
                this.RetrieveSelfSignedClientCertCompleted(this, new RetrieveSelfSignedClientCertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends RetrieveClientCsr for the given cluster and returns the string from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string RetrieveClientCsr(ManagedObjectReference _this, KeyProviderId cluster) {
            // Two arguments, in declared order.
            object[] results = this.Invoke("RetrieveClientCsr", new object[] {
                        _this,
                        cluster});
            // Casts index 0 to string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the request without blocking.
        /// </summary>
        public System.IAsyncResult BeginRetrieveClientCsr(ManagedObjectReference _this, KeyProviderId cluster, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveClientCsr", new object[] {
                        _this,
                        cluster}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginRetrieveClientCsr, rethrowing any failure.
        /// </summary>
        public string EndRetrieveClientCsr(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Uses null user state.
        /// </summary>
        public void RetrieveClientCsrAsync(ManagedObjectReference _this, KeyProviderId cluster) {
            this.RetrieveClientCsrAsync(_this, cluster, null);
        }
        
        /// <summary>
        /// Non-blocking form; the outcome is delivered through RetrieveClientCsrCompleted.
        /// </summary>
        public void RetrieveClientCsrAsync(ManagedObjectReference _this, KeyProviderId cluster, object userState) {
            // The shared callback is built once.
            if ((this.RetrieveClientCsrOperationCompleted == null)) {
                this.RetrieveClientCsrOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveClientCsrOperationCompleted);
            }
            // Same name and arguments as the blocking call.
            this.InvokeAsync("RetrieveClientCsr", new object[] {
                        _this,
                        cluster}, this.RetrieveClientCsrOperationCompleted, userState);
        }
        
        /// <summary>
        /// Silent when there are no subscribers.
        /// </summary>
        private void OnRetrieveClientCsrOperationCompleted(object arg) {
            if ((this.RetrieveClientCsrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the results in typed event args.
                this.RetrieveClientCsrCompleted(this, new RetrieveClientCsrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends RetrieveClientCert and returns the string result from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string RetrieveClientCert(ManagedObjectReference _this, KeyProviderId cluster) {
            // The target and the cluster, in declared order.
            object[] results = this.Invoke("RetrieveClientCert", new object[] {
                        _this,
                        cluster});
            // Reads the string at index 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begins the request; keep the IAsyncResult for EndRetrieveClientCert.
        /// </summary>
        public System.IAsyncResult BeginRetrieveClientCert(ManagedObjectReference _this, KeyProviderId cluster, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveClientCert", new object[] {
                        _this,
                        cluster}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits, then returns the string or throws.
        /// </summary>
        public string EndRetrieveClientCert(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Uses null user state.
        /// </summary>
        public void RetrieveClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster) {
            this.RetrieveClientCertAsync(_this, cluster, null);
        }
        
        /// <summary>
        /// Event-based variant raising RetrieveClientCertCompleted.
        /// </summary>
        public void RetrieveClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, object userState) {
            // Creates the callback on first use.
            if ((this.RetrieveClientCertOperationCompleted == null)) {
                this.RetrieveClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveClientCertOperationCompleted);
            }
            // Dispatches with the stored callback.
            this.InvokeAsync("RetrieveClientCert", new object[] {
                        _this,
                        cluster}, this.RetrieveClientCertOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skips notification when no handler is attached.
        /// </summary>
        private void OnRetrieveClientCertOperationCompleted(object arg) {
            if ((this.RetrieveClientCertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the base results in the typed args.
                this.RetrieveClientCertCompleted(this, new RetrieveClientCertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends UpdateSelfSignedClientCert with a certificate string; nothing is returned, so
        /// success is shown only by the absence of an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
            // The return array is not used.
            this.Invoke("UpdateSelfSignedClientCert", new object[] {
                        _this,
                        cluster,
                        certificate});
        }
        
        /// <summary>
        /// Begins the update without blocking.
        /// </summary>
        public System.IAsyncResult BeginUpdateSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSelfSignedClientCert", new object[] {
                        _this,
                        cluster,
                        certificate}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be called to wait for the update and to see any failure.
        /// </summary>
        public void EndUpdateSelfSignedClientCert(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Uses null user state.
        /// </summary>
        public void UpdateSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
            this.UpdateSelfSignedClientCertAsync(_this, cluster, certificate, null);
        }
        
        /// <summary>
        /// Event-based update reporting through UpdateSelfSignedClientCertCompleted.
        /// </summary>
        public void UpdateSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate, object userState) {
            // Builds the cached callback once.
            if ((this.UpdateSelfSignedClientCertOperationCompleted == null)) {
                this.UpdateSelfSignedClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSelfSignedClientCertOperationCompleted);
            }
            // Same name and argument order as the blocking update.
            this.InvokeAsync("UpdateSelfSignedClientCert", new object[] {
                        _this,
                        cluster,
                        certificate}, this.UpdateSelfSignedClientCertOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback, silent without subscribers.
        /// </summary>
        private void OnUpdateSelfSignedClientCertOperationCompleted(object arg) {
            if ((this.UpdateSelfSignedClientCertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, since the operation has no results.
                this.UpdateSelfSignedClientCertCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends UpdateKmsSignedCsrClientCert with a certificate string and returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateKmsSignedCsrClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
            // Blocks until the server answers; any fault is thrown.
            this.Invoke("UpdateKmsSignedCsrClientCert", new object[] {
                        _this,
                        cluster,
                        certificate});
        }
        
        /// <summary>
        /// Non-blocking start of the update.
        /// </summary>
        public System.IAsyncResult BeginUpdateKmsSignedCsrClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateKmsSignedCsrClientCert", new object[] {
                        _this,
                        cluster,
                        certificate}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the update and rethrows a failure.
        /// </summary>
        public void EndUpdateKmsSignedCsrClientCert(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Uses null user state.
        /// </summary>
        public void UpdateKmsSignedCsrClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
            this.UpdateKmsSignedCsrClientCertAsync(_this, cluster, certificate, null);
        }
        
        /// <summary>
        /// Event-based form reporting through UpdateKmsSignedCsrClientCertCompleted.
        /// </summary>
        public void UpdateKmsSignedCsrClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate, object userState) {
            // The callback delegate is cached after first use.
            if ((this.UpdateKmsSignedCsrClientCertOperationCompleted == null)) {
                this.UpdateKmsSignedCsrClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateKmsSignedCsrClientCertOperationCompleted);
            }
            // Uses the same argument order as the other forms.
            this.InvokeAsync("UpdateKmsSignedCsrClientCert", new object[] {
                        _this,
                        cluster,
                        certificate}, this.UpdateKmsSignedCsrClientCertOperationCompleted, userState);
        }
        
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void OnUpdateKmsSignedCsrClientCertOperationCompleted(object arg) {
            if ((this.UpdateKmsSignedCsrClientCertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reports only the error, cancellation and user state, because there is no return
                // value.
                this.UpdateKmsSignedCsrClientCertCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends UploadClientCert with four arguments: the certificate and the privateKey strings
        /// go into the request body as element content named after those parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UploadClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate, string privateKey) {
            // Four elements in declared order; swapping certificate and privateKey here would send
            // each in the other's element.
            this.Invoke("UploadClientCert", new object[] {
                        _this,
                        cluster,
                        certificate,
                        privateKey});
        }
        
        /// <summary>
        /// Begins the upload with the same four arguments plus the callback and state.
        /// </summary>
        public System.IAsyncResult BeginUploadClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate, string privateKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadClientCert", new object[] {
                        _this,
                        cluster,
                        certificate,
                        privateKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the upload and surfaces any failure.
        /// </summary>
        public void EndUploadClientCert(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Uses null user state.
        /// </summary>
        public void UploadClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate, string privateKey) {
            this.UploadClientCertAsync(_this, cluster, certificate, privateKey, null);
        }
        
        /// <summary>
        /// Event-based upload reporting through UploadClientCertCompleted.
        /// </summary>
        public void UploadClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate, string privateKey, object userState) {
            // Creates the shared callback once.
            if ((this.UploadClientCertOperationCompleted == null)) {
                this.UploadClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadClientCertOperationCompleted);
            }
            // Passes the four arguments in the same order as the blocking call.
            this.InvokeAsync("UploadClientCert", new object[] {
                        _this,
                        cluster,
                        certificate,
                        privateKey}, this.UploadClientCertOperationCompleted, userState);
        }
        
        /// <summary>
        /// Silent when there is no subscriber.
        /// </summary>
        private void OnUploadClientCertOperationCompleted(object arg) {
            if ((this.UploadClientCertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No Results are forwarded for this void operation.
                this.UploadClientCertCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends IsKmsClusterActive and returns the boolean read from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool IsKmsClusterActive(ManagedObjectReference _this, KeyProviderId cluster) {
            // Target and cluster, in declared order.
            object[] results = this.Invoke("IsKmsClusterActive", new object[] {
                        _this,
                        cluster});
            // Unboxes results[0], so it must hold a boxed bool; unlike the reference-type casts
            // elsewhere, a null here throws rather than passing through.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the check without blocking.
        /// </summary>
        public System.IAsyncResult BeginIsKmsClusterActive(ManagedObjectReference _this, KeyProviderId cluster, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsKmsClusterActive", new object[] {
                        _this,
                        cluster}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits, then unboxes the boolean result under the same rule as the blocking call.
        /// </summary>
        public bool EndIsKmsClusterActive(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Uses null user state.
        /// </summary>
        public void IsKmsClusterActiveAsync(ManagedObjectReference _this, KeyProviderId cluster) {
            this.IsKmsClusterActiveAsync(_this, cluster, null);
        }
        
        /// <summary>
        /// Event-based check reporting through IsKmsClusterActiveCompleted.
        /// </summary>
        public void IsKmsClusterActiveAsync(ManagedObjectReference _this, KeyProviderId cluster, object userState) {
            // Lazily caches the callback.
            if ((this.IsKmsClusterActiveOperationCompleted == null)) {
                this.IsKmsClusterActiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsKmsClusterActiveOperationCompleted);
            }
            // Dispatches with the stored callback.
            this.InvokeAsync("IsKmsClusterActive", new object[] {
                        _this,
                        cluster}, this.IsKmsClusterActiveOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the completion when no handler is attached.
        /// </summary>
        private void OnIsKmsClusterActiveOperationCompleted(object arg) {
            if ((this.IsKmsClusterActiveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed args receive the raw Results holding the boxed bool.
                this.IsKmsClusterActiveCompleted(this, new IsKmsClusterActiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
       
        /// <summary>
        /// Sends SetDefaultKmsCluster with two managed object references, _this and entity, plus
        /// clusterId; the two references share a type and are told apart on the wire only by their
        /// element names. Nothing is returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetDefaultKmsCluster(ManagedObjectReference _this, ManagedObjectReference entity, KeyProviderId clusterId) {
            // Blocks until the server answers; the result array is ignored, and a fault is thrown.
            this.Invoke("SetDefaultKmsCluster", new object[] {
                        _this,
                        entity,
                        clusterId});
        }
        
        /// <summary>
        /// Starts the request with the same three arguments in the same order.
        /// </summary>
        public System.IAsyncResult BeginSetDefaultKmsCluster(ManagedObjectReference _this, ManagedObjectReference entity, KeyProviderId clusterId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetDefaultKmsCluster", new object[] {
                        _this,
                        entity,
                        clusterId}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call and rethrows any failure.
        /// </summary>
        public void EndSetDefaultKmsCluster(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes null user state to the overload that also takes userState.
        /// </summary>
        public void SetDefaultKmsClusterAsync(ManagedObjectReference _this, ManagedObjectReference entity, KeyProviderId clusterId) {
            this.SetDefaultKmsClusterAsync(_this, entity, clusterId, null);
        }
    }
}
