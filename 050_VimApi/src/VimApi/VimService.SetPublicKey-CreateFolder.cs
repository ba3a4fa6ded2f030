/*
 * Exposes remote SOAP operations in the urn:vim25 namespace as methods on the partial VimService
 * proxy. The operations here set an extension's public key, certificate or service account, query
 * managed entities and IP allocation usage, move, copy or delete datastore files, make
 * directories, change file owners, query file locks, and create folders. Each operation comes in
 * three calling styles, all built on SoapHttpClientProtocol. A blocking method uses Invoke, a
 * Begin/End pair uses BeginInvoke and EndInvoke, and an XxxAsync overload uses InvokeAsync, which
 * reports back through a private On...OperationCompleted handler that raises the matching public
 * Completed event. Every call passes the target object reference _this first and names the
 * operation by the same string as the method.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The attribute gives the SOAPAction value and says the request and response are literal
        /// XML wrapped in an element named after the method, in the urn:vim25 namespace. Without it
        /// the serializer would not build a message the service accepts.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetPublicKey(ManagedObjectReference _this, string extensionKey, string publicKey) {
            // Invoke serializes the array in order against this method's parameters, sends the
            // request and blocks until the reply arrives. A SOAP fault comes back as a thrown
            // exception instead of a result. The operation returns nothing, so the results array
            // is not read.
            object[] results = this.Invoke("SetPublicKey", new object[] {
                        _this,
                        extensionKey,
                        publicKey});
        }
        
        /// <summary>
        /// Starts the same request without blocking. The returned IAsyncResult must be passed to
        /// EndSetPublicKey, which is also where any fault or transport error surfaces. callback
        /// runs when the reply is in, and asyncState is handed back on the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginSetPublicKey(ManagedObjectReference _this, string extensionKey, string publicKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetPublicKey", new object[] {
                        _this,
                        extensionKey,
                        publicKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by BeginSetPublicKey finishes, then rethrows any fault it
        /// produced. It returns nothing because the operation has no result.
        /// </summary>
        public void EndSetPublicKey(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState. The caller then cannot tell
        /// overlapping calls apart in the SetPublicKeyCompleted handler.
        /// </summary>
        public void SetPublicKeyAsync(ManagedObjectReference _this, string extensionKey, string publicKey) {
            this.SetPublicKeyAsync(_this, extensionKey, publicKey, null);
        }
        
        /// <summary>
        /// Event-based variant. The result is delivered by raising SetPublicKeyCompleted rather
        /// than by a return value or exception. userState is the token that ties a given call to
        /// its completion event.
        /// </summary>
        public void SetPublicKeyAsync(ManagedObjectReference _this, string extensionKey, string publicKey, object userState) {
            // The completion delegate is created on the first call and stored, so later calls
            // reuse the same SendOrPostCallback instead of allocating a new one each time.
            if ((this.SetPublicKeyOperationCompleted == null)) {
                this.SetPublicKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPublicKeyOperationCompleted);
            }
            // InvokeAsync runs the request in the background and posts the stored callback back
            // through the synchronization context captured when the call started. In a UI
            // application, the Completed event therefore fires on the calling thread.
            this.InvokeAsync("SetPublicKey", new object[] {
                        _this,
                        extensionKey,
                        publicKey}, this.SetPublicKeyOperationCompleted, userState);
        }
        
        private void OnSetPublicKeyOperationCompleted(object arg) {
            // If SetPublicKeyCompleted is null, the completion, including any fault in Error, goes unreported.
            if ((this.SetPublicKeyCompleted != null)) {
                // InvokeAsync always hands this callback an InvokeCompletedEventArgs, so the cast
                // cannot fail when the handler is used through SetPublicKeyAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // AsyncCompletedEventArgs carries no result because SetPublicKey returns nothing.
                // A subscriber must check Error before treating the call as having succeeded.
                this.SetPublicKeyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wrapped literal binding as SetPublicKey. Only the operation name and the third
        /// argument, certificatePem, differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetExtensionCertificate(ManagedObjectReference _this, string extensionKey, string certificatePem) {
            // The three values must stay in declared parameter order, because Invoke matches them
            // to this method's parameters by position when it builds the request body.
            object[] results = this.Invoke("SetExtensionCertificate", new object[] {
                        _this,
                        extensionKey,
                        certificatePem});
        }
        
        /// <summary>
        /// Pairs with EndSetExtensionCertificate. A fault is only raised when End is called, so
        /// skipping that call hides failures.
        /// </summary>
        public System.IAsyncResult BeginSetExtensionCertificate(ManagedObjectReference _this, string extensionKey, string certificatePem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetExtensionCertificate", new object[] {
                        _this,
                        extensionKey,
                        certificatePem}, callback, asyncState);
        }
        
        public void EndSetExtensionCertificate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetExtensionCertificateAsync(ManagedObjectReference _this, string extensionKey, string certificatePem) {
            this.SetExtensionCertificateAsync(_this, extensionKey, certificatePem, null);
        }
        
        /// <summary>
        /// Lazily builds the completion delegate once, then queues the request so that
        /// SetExtensionCertificateCompleted is raised with this userState when it finishes.
        /// </summary>
        public void SetExtensionCertificateAsync(ManagedObjectReference _this, string extensionKey, string certificatePem, object userState) {
            if ((this.SetExtensionCertificateOperationCompleted == null)) {
                this.SetExtensionCertificateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetExtensionCertificateOperationCompleted);
            }
            this.InvokeAsync("SetExtensionCertificate", new object[] {
                        _this,
                        extensionKey,
                        certificatePem}, this.SetExtensionCertificateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the posted context once the request ends, whether it succeeded, faulted or was
        /// cancelled. It only raises the event when something has subscribed to it.
        /// </summary>
        private void OnSetExtensionCertificateOperationCompleted(object arg) {
            if ((this.SetExtensionCertificateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are copied straight from the protocol's args, and
                // no result value is forwarded.
                this.SetExtensionCertificateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// SetServiceAccount uses the same three-argument shape as the two operations above: target
        /// reference, extensionKey and a string value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetServiceAccount(ManagedObjectReference _this, string extensionKey, string serviceAccount) {
            object[] results = this.Invoke("SetServiceAccount", new object[] {
                        _this,
                        extensionKey,
                        serviceAccount});
        }
        
        public System.IAsyncResult BeginSetServiceAccount(ManagedObjectReference _this, string extensionKey, string serviceAccount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetServiceAccount", new object[] {
                        _this,
                        extensionKey,
                        serviceAccount}, callback, asyncState);
        }
        
        public void EndSetServiceAccount(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetServiceAccountAsync(ManagedObjectReference _this, string extensionKey, string serviceAccount) {
            this.SetServiceAccountAsync(_this, extensionKey, serviceAccount, null);
        }
        
        /// <summary>
        /// Same lazy-delegate and InvokeAsync sequence as the other void operations. Completion
        /// goes to SetServiceAccountCompleted.
        /// </summary>
        public void SetServiceAccountAsync(ManagedObjectReference _this, string extensionKey, string serviceAccount, object userState) {
            if ((this.SetServiceAccountOperationCompleted == null)) {
                this.SetServiceAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetServiceAccountOperationCompleted);
            }
            this.InvokeAsync("SetServiceAccount", new object[] {
                        _this,
                        extensionKey,
                        serviceAccount}, this.SetServiceAccountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber, the outcome of the call, including any fault, is discarded.
        /// </summary>
        private void OnSetServiceAccountOperationCompleted(object arg) {
            if ((this.SetServiceAccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetServiceAccountCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The [return] attribute maps the reply element named returnval onto the method's return
        /// value. Without it the serializer would look for a differently named element and fail to
        /// read the result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryManagedBy(ManagedObjectReference _this, string extensionKey) {
            // QueryManagedBy sends two arguments, the target and one extensionKey, and reads back
            // a list of object references.
            object[] results = this.Invoke("QueryManagedBy", new object[] {
                        _this,
                        extensionKey});
            // With wrapped style the return value is the first entry of the results array. The
            // cast expects the deserializer to have produced a ManagedObjectReference array for
            // returnval.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryManagedBy(ManagedObjectReference _this, string extensionKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryManagedBy", new object[] {
                        _this,
                        extensionKey}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke returns the same object array shape as Invoke, so the result is again taken
        /// from index 0. Any fault from the call is thrown here rather than in Begin.
        /// </summary>
        public ManagedObjectReference[] EndQueryManagedBy(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void QueryManagedByAsync(ManagedObjectReference _this, string extensionKey) {
            this.QueryManagedByAsync(_this, extensionKey, null);
        }
        
        /// <summary>
        /// Registers OnQueryManagedByOperationCompleted once, then starts the call. The array comes
        /// back through QueryManagedByCompletedEventArgs rather than as a return value.
        /// </summary>
        public void QueryManagedByAsync(ManagedObjectReference _this, string extensionKey, object userState) {
            if ((this.QueryManagedByOperationCompleted == null)) {
                this.QueryManagedByOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryManagedByOperationCompleted);
            }
            this.InvokeAsync("QueryManagedBy", new object[] {
                        _this,
                        extensionKey}, this.QueryManagedByOperationCompleted, userState);
        }
        
        private void OnQueryManagedByOperationCompleted(object arg) {
            if ((this.QueryManagedByCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, the raw Results array is passed into
                // QueryManagedByCompletedEventArgs, so the subscriber can read the returned
                // references from there.
                this.QueryManagedByCompleted(this, new QueryManagedByCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The XmlElement attribute on extensionKeys makes each string its own repeated
        /// extensionKeys element, not a nested array wrapper. For example, two keys produce two
        /// sibling extensionKeys elements in the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ExtensionManagerIpAllocationUsage[] QueryExtensionIpAllocationUsage(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("extensionKeys")] string[] extensionKeys) {
            // The whole string array travels as a single entry in the argument array, and the
            // serializer expands it into repeated elements using the attribute on the parameter.
            object[] results = this.Invoke("QueryExtensionIpAllocationUsage", new object[] {
                        _this,
                        extensionKeys});
            return ((ExtensionManagerIpAllocationUsage[])(results[0]));
        }
        
        /// <summary>
        /// The Begin parameter carries no XmlElement attribute. Serialization is driven by the
        /// attributed synchronous method's signature for this operation name.
        /// </summary>
        public System.IAsyncResult BeginQueryExtensionIpAllocationUsage(ManagedObjectReference _this, string[] extensionKeys, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryExtensionIpAllocationUsage", new object[] {
                        _this,
                        extensionKeys}, callback, asyncState);
        }
        
        /// <summary>
        /// The result is read from index 0 and cast to the usage array, as in the synchronous
        /// method.
        /// </summary>
        public ExtensionManagerIpAllocationUsage[] EndQueryExtensionIpAllocationUsage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ExtensionManagerIpAllocationUsage[])(results[0]));
        }
        
        public void QueryExtensionIpAllocationUsageAsync(ManagedObjectReference _this, string[] extensionKeys) {
            this.QueryExtensionIpAllocationUsageAsync(_this, extensionKeys, null);
        }
        
        public void QueryExtensionIpAllocationUsageAsync(ManagedObjectReference _this, string[] extensionKeys, object userState) {
            if ((this.QueryExtensionIpAllocationUsageOperationCompleted == null)) {
                this.QueryExtensionIpAllocationUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryExtensionIpAllocationUsageOperationCompleted);
            }
            this.InvokeAsync("QueryExtensionIpAllocationUsage", new object[] {
                        _this,
                        extensionKeys}, this.QueryExtensionIpAllocationUsageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the results array, error, cancellation flag and user token to
        /// QueryExtensionIpAllocationUsageCompleted only if it has subscribers.
        /// </summary>
        private void OnQueryExtensionIpAllocationUsageOperationCompleted(object arg) {
            if ((this.QueryExtensionIpAllocationUsageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryExtensionIpAllocationUsageCompleted(this, new QueryExtensionIpAllocationUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The returned reference is taken from returnval and, going by the _Task suffix, points to
        /// a server-side task object rather than reporting that the move has finished. XmlIgnore
        /// keeps forceSpecified out of the request body as an element of its own.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MoveDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // Under the XmlSerializer naming convention, forceSpecified decides whether force is
            // written at all. When it is false the force element is left out, whatever value force
            // holds, for example force=true with forceSpecified=false sends no force element.
            object[] results = this.Invoke("MoveDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified});
            // The single returned value at index 0 is cast to ManagedObjectReference. A reply of
            // another type would make this cast throw.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Takes the same seven operation arguments as the synchronous call, followed by the
        /// standard callback and state. Pass the result to EndMoveDatastoreFile_Task to get the
        /// task reference.
        /// </summary>
        public System.IAsyncResult BeginMoveDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the Begin call completes, rethrows any fault, and returns the reference
        /// found at index 0.
        /// </summary>
        public ManagedObjectReference EndMoveDatastoreFile_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void MoveDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified) {
            this.MoveDatastoreFile_TaskAsync(_this, sourceName, sourceDatacenter, destinationName, destinationDatacenter, force, forceSpecified, null);
        }
        
        /// <summary>
        /// Both force and forceSpecified have to be forwarded together. Dropping the flag would
        /// change whether force reaches the service.
        /// </summary>
        public void MoveDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, object userState) {
            if ((this.MoveDatastoreFile_TaskOperationCompleted == null)) {
                this.MoveDatastoreFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveDatastoreFile_TaskOperationCompleted);
            }
            this.InvokeAsync("MoveDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, this.MoveDatastoreFile_TaskOperationCompleted, userState);
        }
        
        private void OnMoveDatastoreFile_TaskOperationCompleted(object arg) {
            // If MoveDatastoreFile_TaskCompleted is null, nothing is raised, so the task reference and any fault in Error are
            // not reported anywhere.
            if ((this.MoveDatastoreFile_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The task reference sits inside Results and is exposed through
                // MoveDatastoreFile_TaskCompletedEventArgs for the subscriber to read.
                this.MoveDatastoreFile_TaskCompleted(this, new MoveDatastoreFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same parameter list and force/forceSpecified handling as MoveDatastoreFile_Task, under
        /// the CopyDatastoreFile_Task operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CopyDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // The argument order must match the parameter order of this signature, because
            // serialization maps the values by position: source name and datacenter first, then
            // destination name and datacenter, then the force pair.
            object[] results = this.Invoke("CopyDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the copy. The reference comes out of EndCopyDatastoreFile_Task,
        /// not from the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginCopyDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CopyDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the reference from index 0 of the completed call's results, and throws there if
        /// the call faulted.
        /// </summary>
        public ManagedObjectReference EndCopyDatastoreFile_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CopyDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified) {
            this.CopyDatastoreFile_TaskAsync(_this, sourceName, sourceDatacenter, destinationName, destinationDatacenter, force, forceSpecified, null);
        }
        
        /// <summary>
        /// Creates OnCopyDatastoreFile_TaskOperationCompleted as the posted callback on the first
        /// use, then queues the eight-value request.
        /// </summary>
        public void CopyDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, object userState) {
            if ((this.CopyDatastoreFile_TaskOperationCompleted == null)) {
                this.CopyDatastoreFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyDatastoreFile_TaskOperationCompleted);
            }
            this.InvokeAsync("CopyDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, this.CopyDatastoreFile_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CopyDatastoreFile_TaskCompleted with the results array when there are
        /// subscribers. Otherwise the returned reference is lost.
        /// </summary>
        private void OnCopyDatastoreFile_TaskOperationCompleted(object arg) {
            if ((this.CopyDatastoreFile_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CopyDatastoreFile_TaskCompleted(this, new CopyDatastoreFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only a name and an optional-looking datacenter reference, with no force pair, so
        /// every field of this request is always sent as given.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DeleteDatastoreFile_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // Three values are serialized in order, and the reply's returnval is read as a single
            // reference.
            object[] results = this.Invoke("DeleteDatastoreFile_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteDatastoreFile_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteDatastoreFile_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <summary>
        /// As with the other _Task operations, the End method yields the reference taken from index
        /// 0.
        /// </summary>
        public ManagedObjectReference EndDeleteDatastoreFile_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void DeleteDatastoreFile_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.DeleteDatastoreFile_TaskAsync(_this, name, datacenter, null);
        }
        
        /// <summary>
        /// Lazily registers the completion callback, then starts the delete so that
        /// DeleteDatastoreFile_TaskCompleted is raised later.
        /// </summary>
        public void DeleteDatastoreFile_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.DeleteDatastoreFile_TaskOperationCompleted == null)) {
                this.DeleteDatastoreFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDatastoreFile_TaskOperationCompleted);
            }
            this.InvokeAsync("DeleteDatastoreFile_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.DeleteDatastoreFile_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps Results in DeleteDatastoreFile_TaskCompletedEventArgs so that subscribers can read
        /// the reference, together with Error and Cancelled.
        /// </summary>
        private void OnDeleteDatastoreFile_TaskOperationCompleted(object arg) {
            if ((this.DeleteDatastoreFile_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteDatastoreFile_TaskCompleted(this, new DeleteDatastoreFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// createParentDirectoriesSpecified works like forceSpecified. It is excluded from the body
        /// and controls whether createParentDirectories is emitted.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MakeDirectory(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool createParentDirectories, [System.Xml.Serialization.XmlIgnoreAttribute()] bool createParentDirectoriesSpecified) {
            // Sends five values, but the Specified flag is consumed by the serializer rather than
            // written as an element. The void reply leaves the results array unused.
            object[] results = this.Invoke("MakeDirectory", new object[] {
                        _this,
                        name,
                        datacenter,
                        createParentDirectories,
                        createParentDirectoriesSpecified});
        }
        
        /// <summary>
        /// Begin form of MakeDirectory. Completion and any fault are observed through
        /// EndMakeDirectory.
        /// </summary>
        public System.IAsyncResult BeginMakeDirectory(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool createParentDirectories, bool createParentDirectoriesSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MakeDirectory", new object[] {
                        _this,
                        name,
                        datacenter,
                        createParentDirectories,
                        createParentDirectoriesSpecified}, callback, asyncState);
        }
        
        public void EndMakeDirectory(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void MakeDirectoryAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool createParentDirectories, bool createParentDirectoriesSpecified) {
            this.MakeDirectoryAsync(_this, name, datacenter, createParentDirectories, createParentDirectoriesSpecified, null);
        }
        
        /// <summary>
        /// Forwards the flag pair unchanged into InvokeAsync, and reports through
        /// MakeDirectoryCompleted with userState.
        /// </summary>
        public void MakeDirectoryAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool createParentDirectories, bool createParentDirectoriesSpecified, object userState) {
            if ((this.MakeDirectoryOperationCompleted == null)) {
                this.MakeDirectoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMakeDirectoryOperationCompleted);
            }
            this.InvokeAsync("MakeDirectory", new object[] {
                        _this,
                        name,
                        datacenter,
                        createParentDirectories,
                        createParentDirectoriesSpecified}, this.MakeDirectoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises MakeDirectoryCompleted with plain AsyncCompletedEventArgs, because the operation
        /// has no return value.
        /// </summary>
        private void OnMakeDirectoryOperationCompleted(object arg) {
            if ((this.MakeDirectoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MakeDirectoryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// ChangeOwner sends four strings and references: the target, a name, a datacenter and the
        /// new owner value. It returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeOwner(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string owner) {
            // The four arguments are serialized in the listed order. A failure reaches the caller
            // only as an exception thrown by Invoke.
            object[] results = this.Invoke("ChangeOwner", new object[] {
                        _this,
                        name,
                        datacenter,
                        owner});
        }
        
        public System.IAsyncResult BeginChangeOwner(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string owner, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeOwner", new object[] {
                        _this,
                        name,
                        datacenter,
                        owner}, callback, asyncState);
        }
        
        public void EndChangeOwner(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ChangeOwnerAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string owner) {
            this.ChangeOwnerAsync(_this, name, datacenter, owner, null);
        }
        
        /// <summary>
        /// First use creates and stores OnChangeOwnerOperationCompleted, and each call then starts
        /// a background request tagged with userState.
        /// </summary>
        public void ChangeOwnerAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string owner, object userState) {
            if ((this.ChangeOwnerOperationCompleted == null)) {
                this.ChangeOwnerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeOwnerOperationCompleted);
            }
            this.InvokeAsync("ChangeOwner", new object[] {
                        _this,
                        name,
                        datacenter,
                        owner}, this.ChangeOwnerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the error, cancellation flag and user token to ChangeOwnerCompleted if it has
        /// subscribers.
        /// </summary>
        private void OnChangeOwnerOperationCompleted(object arg) {
            if ((this.ChangeOwnerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangeOwnerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a FileLockInfoResult object read from the returnval element, for the given path
        /// and host reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public FileLockInfoResult QueryFileLockInfo(ManagedObjectReference _this, string path, ManagedObjectReference host) {
            // The path and host are sent after the target reference, in the order of the method's
            // parameters.
            object[] results = this.Invoke("QueryFileLockInfo", new object[] {
                        _this,
                        path,
                        host});
            // The first results entry is cast to FileLockInfoResult. A successful call returns a
            // single object, not an array.
            return ((FileLockInfoResult)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryFileLockInfo(ManagedObjectReference _this, string path, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryFileLockInfo", new object[] {
                        _this,
                        path,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginQueryFileLockInfo call, rethrows its fault if any, and returns the
        /// result at index 0.
        /// </summary>
        public FileLockInfoResult EndQueryFileLockInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FileLockInfoResult)(results[0]));
        }
        
        public void QueryFileLockInfoAsync(ManagedObjectReference _this, string path, ManagedObjectReference host) {
            this.QueryFileLockInfoAsync(_this, path, host, null);
        }
        
        /// <summary>
        /// The result is delivered later in QueryFileLockInfoCompletedEventArgs, through the stored
        /// OnQueryFileLockInfoOperationCompleted callback.
        /// </summary>
        public void QueryFileLockInfoAsync(ManagedObjectReference _this, string path, ManagedObjectReference host, object userState) {
            if ((this.QueryFileLockInfoOperationCompleted == null)) {
                this.QueryFileLockInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryFileLockInfoOperationCompleted);
            }
            this.InvokeAsync("QueryFileLockInfo", new object[] {
                        _this,
                        path,
                        host}, this.QueryFileLockInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results through so the subscriber can read the lock information. No event is
        /// raised without a subscriber.
        /// </summary>
        private void OnQueryFileLockInfoOperationCompleted(object arg) {
            if ((this.QueryFileLockInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryFileLockInfoCompleted(this, new QueryFileLockInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// CreateFolder sends the parent reference and the new folder's name, and returns the
        /// reference read from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateFolder(ManagedObjectReference _this, string name) {
            // Two values in parameter order. The single returned value is then cast at index 0.
            object[] results = this.Invoke("CreateFolder", new object[] {
                        _this,
                        name});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form. EndCreateFolder must be called with this IAsyncResult to receive the new
        /// reference or the fault.
        /// </summary>
        public System.IAsyncResult BeginCreateFolder(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateFolder", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call to finish, then returns index 0 of the results as a
        /// ManagedObjectReference.
        /// </summary>
        public ManagedObjectReference EndCreateFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreateFolderAsync(ManagedObjectReference _this, string name) {
            this.CreateFolderAsync(_this, name, null);
        }
        
        /// <summary>
        /// Registers OnCreateFolderOperationCompleted once in CreateFolderOperationCompleted, then
        /// starts the request, which posts back to that callback with userState when it ends.
        /// </summary>
        public void CreateFolderAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.CreateFolderOperationCompleted == null)) {
                this.CreateFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFolderOperationCompleted);
            }
            this.InvokeAsync("CreateFolder", new object[] {
                        _this,
                        name}, this.CreateFolderOperationCompleted, userState);
        }
    }
}
