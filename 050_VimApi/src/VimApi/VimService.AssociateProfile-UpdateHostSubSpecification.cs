/*
 * Client-side proxy methods for SOAP operations in the urn:vim25 namespace that create, query,
 * update, associate and run profiles on remote managed objects. Every operation follows one
 * pattern: the caller's arguments are packed into an object array in signature order and passed
 * with the operation's name to the inherited SoapHttpClientProtocol machinery. That machinery
 * looks up the attributed method of that name, builds a wrapped literal SOAP body, posts it, and
 * returns the deserialized response parts. Each operation is offered as a blocking call, as a
 * Begin/End pair, and through event-based Async overloads.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The first argument is the SOAPAction header value sent with the request. Wrapped style
        /// puts the parameters inside one element named after the operation in the urn:vim25
        /// namespace, and Literal use serializes them by their XML schema shape with no
        /// SOAP-encoding type attributes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AssociateProfile(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // The string must match the name of this attributed method, because Invoke uses it to
            // find the serialization metadata by reflection; if the method is renamed and the
            // string is not, the call fails. The array order must match the parameter order, since
            // the values are mapped by position. A SOAP fault comes back as a thrown exception
            // here, and the empty result array of a void operation is ignored.
            this.Invoke("AssociateProfile", new object[] {
                        _this,
                        entity});
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns the handle that EndAssociateProfile
        /// needs. The callback runs when the response arrives, and asyncState is handed back
        /// through the handle.
        /// </summary>
        public System.IAsyncResult BeginAssociateProfile(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssociateProfile", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the request started by BeginAssociateProfile to finish. Any fault or transport
        /// error from the call is thrown here, not from Begin.
        /// </summary>
        public void EndAssociateProfile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes a null userState, which means the caller cannot tell concurrent calls apart when
        /// the completion event fires.
        /// </summary>
        public void AssociateProfileAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            this.AssociateProfileAsync(_this, entity, null);
        }
        
        public void AssociateProfileAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            // The callback delegate is built on the first async call and stored in a field, so
            // later calls reuse the same instance instead of allocating a new one each time.
            if ((this.AssociateProfileOperationCompleted == null)) {
                this.AssociateProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssociateProfileOperationCompleted);
            }
            // InvokeAsync posts the completion callback through the synchronization context
            // captured at this call. On a UI thread, the completion event therefore fires back on
            // that thread.
            this.InvokeAsync("AssociateProfile", new object[] {
                        _this,
                        entity}, this.AssociateProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the raw completion argument into the public event. If no handler is subscribed,
        /// the outcome, including any error, is silently dropped.
        /// </summary>
        private void OnAssociateProfileOperationCompleted(object arg) {
            if ((this.AssociateProfileCompleted != null)) {
                // The cast relies on InvokeAsync always passing InvokeCompletedEventArgs to the
                // callback it was given.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation returns nothing, so the Results array is dropped and only the
                // error, the cancel flag and the caller's userState are passed on.
                this.AssociateProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same SOAP binding as AssociateProfile and takes the same argument shape: the
        /// target profile and the entities to detach.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DissociateProfile(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // The name string is the lookup key for the reflected method metadata and must stay
            // equal to this method's name.
            this.Invoke("DissociateProfile", new object[] {
                        _this,
                        entity});
        }
        
        /// <summary>
        /// Returns the handle that EndDissociateProfile must receive. Passing it a handle from
        /// another Begin method does not complete this call.
        /// </summary>
        public System.IAsyncResult BeginDissociateProfile(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DissociateProfile", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Throws any fault raised by the remote call. Nothing is returned because the operation
        /// has no response value.
        /// </summary>
        public void EndDissociateProfile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards to the userState overload with null.
        /// </summary>
        public void DissociateProfileAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            this.DissociateProfileAsync(_this, entity, null);
        }
        
        public void DissociateProfileAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            // The delegate is created once per proxy instance and shared by every later
            // DissociateProfileAsync call.
            if ((this.DissociateProfileOperationCompleted == null)) {
                this.DissociateProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDissociateProfileOperationCompleted);
            }
            this.InvokeAsync("DissociateProfile", new object[] {
                        _this,
                        entity}, this.DissociateProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DissociateProfileCompleted with only the error, cancellation and userState,
        /// because there is no result to carry.
        /// </summary>
        private void OnDissociateProfileOperationCompleted(object arg) {
            if ((this.DissociateProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DissociateProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The return attribute tells the deserializer to read the "returnval" response element
        /// into the first slot of the results array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckProfileCompliance_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // The reply carries a reference to a server-side task object rather than the
            // compliance outcome itself. The caller has to follow that task to learn the result.
            object[] results = this.Invoke("CheckProfileCompliance_Task", new object[] {
                        _this,
                        entity});
            // results[0] holds the deserialized "returnval". If the element is absent, the slot is
            // null and the cast yields a null reference instead of throwing.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// The Begin form takes the same packed arguments, and the task reference comes back only
        /// through EndCheckProfileCompliance_Task.
        /// </summary>
        public System.IAsyncResult BeginCheckProfileCompliance_Task(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckProfileCompliance_Task", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke gives the same results array as the blocking call, so the first slot is cast
        /// the same way. Faults surface here.
        /// </summary>
        public ManagedObjectReference EndCheckProfileCompliance_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CheckProfileCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            this.CheckProfileCompliance_TaskAsync(_this, entity, null);
        }
        
        public void CheckProfileCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            // Lazily creates the shared completion delegate, the same way as the other Async
            // overloads.
            if ((this.CheckProfileCompliance_TaskOperationCompleted == null)) {
                this.CheckProfileCompliance_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckProfileCompliance_TaskOperationCompleted);
            }
            this.InvokeAsync("CheckProfileCompliance_Task", new object[] {
                        _this,
                        entity}, this.CheckProfileCompliance_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unlike the void operations, this handler passes the Results array into a typed event
        /// args object, so subscribers can reach the returned task reference.
        /// </summary>
        private void OnCheckProfileCompliance_TaskOperationCompleted(object arg) {
            if ((this.CheckProfileCompliance_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckProfileCompliance_TaskCompleted(this, new CheckProfileCompliance_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the target reference, so the request body holds just the "_this" element
        /// inside the wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string ExportProfile(ManagedObjectReference _this) {
            // The single-element array still needs to be passed, because Invoke maps it
            // positionally onto the one parameter.
            object[] results = this.Invoke("ExportProfile", new object[] {
                        _this});
            // The exported profile arrives as a string in "returnval". A missing element gives
            // null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The Begin form passes only the target reference plus the callback and the state object.
        /// </summary>
        public System.IAsyncResult BeginExportProfile(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExportProfile", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the exported string, or throws whatever the remote call raised.
        /// </summary>
        public string EndExportProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ExportProfileAsync(ManagedObjectReference _this) {
            this.ExportProfileAsync(_this, null);
        }
        
        /// <summary>
        /// Builds the shared completion delegate on first use, then starts the request.
        /// </summary>
        public void ExportProfileAsync(ManagedObjectReference _this, object userState) {
            if ((this.ExportProfileOperationCompleted == null)) {
                this.ExportProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportProfileOperationCompleted);
            }
            this.InvokeAsync("ExportProfile", new object[] {
                        _this}, this.ExportProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps Results in typed args so subscribers can read the exported string. Nothing happens
        /// if no handler is attached.
        /// </summary>
        private void OnExportProfileOperationCompleted(object arg) {
            if ((this.ExportProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExportProfileCompleted(this, new ExportProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a ProfileCreateSpec to the target object and gets back a reference to the newly
        /// created profile.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateProfile(ManagedObjectReference _this, ProfileCreateSpec createSpec) {
            // The spec object is serialized as a single "createSpec" element, following its own
            // XML serialization attributes.
            object[] results = this.Invoke("CreateProfile", new object[] {
                        _this,
                        createSpec});
            // The new profile's reference comes from "returnval". It is null only if the response
            // omits that element.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// The returned handle must be passed to EndCreateProfile to get the new profile's
        /// reference.
        /// </summary>
        public System.IAsyncResult BeginCreateProfile(ManagedObjectReference _this, ProfileCreateSpec createSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateProfile", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the created reference from the first result slot after the asynchronous call
        /// finishes. Faults are thrown here.
        /// </summary>
        public ManagedObjectReference EndCreateProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CreateProfileAsync(ManagedObjectReference _this, ProfileCreateSpec createSpec) {
            this.CreateProfileAsync(_this, createSpec, null);
        }
        
        public void CreateProfileAsync(ManagedObjectReference _this, ProfileCreateSpec createSpec, object userState) {
            // The completion delegate is created once and kept in a field for later calls.
            if ((this.CreateProfileOperationCompleted == null)) {
                this.CreateProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateProfileOperationCompleted);
            }
            this.InvokeAsync("CreateProfile", new object[] {
                        _this,
                        createSpec}, this.CreateProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Exposes the created reference to event subscribers through typed args built from
        /// Results.
        /// </summary>
        private void OnCreateProfileOperationCompleted(object arg) {
            if ((this.CreateProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateProfileCompleted(this, new CreateProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// policyName is flattened into repeated "policyName" elements, and profile is sent as one
        /// element after them, in the order of the array below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfilePolicyMetadata[] QueryPolicyMetadata(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("policyName")] string[] policyName, ManagedObjectReference profile) {
            // There are three arguments, and they must stay in this order to match the parameter
            // list the serializer reads positionally.
            object[] results = this.Invoke("QueryPolicyMetadata", new object[] {
                        _this,
                        policyName,
                        profile});
            // The metadata comes back as an array deserialized from repeated "returnval" elements.
            // With no such elements the slot is null, not an empty array.
            return ((ProfilePolicyMetadata[])(results[0]));
        }
        
        /// <summary>
        /// Carries the same three arguments as the blocking form and returns the handle that
        /// EndQueryPolicyMetadata needs.
        /// </summary>
        public System.IAsyncResult BeginQueryPolicyMetadata(ManagedObjectReference _this, string[] policyName, ManagedObjectReference profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryPolicyMetadata", new object[] {
                        _this,
                        policyName,
                        profile}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts the first result slot to the metadata array. A null result passes through
        /// unchanged.
        /// </summary>
        public ProfilePolicyMetadata[] EndQueryPolicyMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfilePolicyMetadata[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryPolicyMetadataAsync(ManagedObjectReference _this, string[] policyName, ManagedObjectReference profile) {
            this.QueryPolicyMetadataAsync(_this, policyName, profile, null);
        }
        
        public void QueryPolicyMetadataAsync(ManagedObjectReference _this, string[] policyName, ManagedObjectReference profile, object userState) {
            // Shares a single lazily created delegate across all QueryPolicyMetadataAsync calls on
            // this proxy.
            if ((this.QueryPolicyMetadataOperationCompleted == null)) {
                this.QueryPolicyMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPolicyMetadataOperationCompleted);
            }
            this.InvokeAsync("QueryPolicyMetadata", new object[] {
                        _this,
                        policyName,
                        profile}, this.QueryPolicyMetadataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the returned metadata array to subscribers through typed args.
        /// </summary>
        private void OnQueryPolicyMetadataOperationCompleted(object arg) {
            if ((this.QueryPolicyMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryPolicyMetadataCompleted(this, new QueryPolicyMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the entity arrays elsewhere in this file, entity here is a single reference, and
        /// the reply is an array of profile references.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] FindAssociatedProfile(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Sends the target and the single entity whose associated profiles are being looked
            // up.
            object[] results = this.Invoke("FindAssociatedProfile", new object[] {
                        _this,
                        entity});
            // Returns the profile references read from "returnval". This can be null when the
            // response has no matching elements.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <summary>
        /// Returns the handle that EndFindAssociatedProfile needs.
        /// </summary>
        public System.IAsyncResult BeginFindAssociatedProfile(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindAssociatedProfile", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Gets the reference array after the asynchronous call finishes and throws any fault it
        /// raised.
        /// </summary>
        public ManagedObjectReference[] EndFindAssociatedProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void FindAssociatedProfileAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            this.FindAssociatedProfileAsync(_this, entity, null);
        }
        
        public void FindAssociatedProfileAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            // Creates the shared completion delegate only when the field is still null.
            if ((this.FindAssociatedProfileOperationCompleted == null)) {
                this.FindAssociatedProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindAssociatedProfileOperationCompleted);
            }
            this.InvokeAsync("FindAssociatedProfile", new object[] {
                        _this,
                        entity}, this.FindAssociatedProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Gives subscribers the found references through typed args built from Results.
        /// </summary>
        private void OnFindAssociatedProfileOperationCompleted(object arg) {
            if ((this.FindAssociatedProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindAssociatedProfileCompleted(this, new FindAssociatedProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a ClusterProfileConfigSpec as a single "config" element and expects no response
        /// value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateClusterProfile(ManagedObjectReference _this, ClusterProfileConfigSpec config) {
            // The results array is not read, because the operation has no return element. A fault
            // is still thrown.
            this.Invoke("UpdateClusterProfile", new object[] {
                        _this,
                        config});
        }
        
        /// <summary>
        /// Returns the handle that EndUpdateClusterProfile must receive.
        /// </summary>
        public System.IAsyncResult BeginUpdateClusterProfile(ManagedObjectReference _this, ClusterProfileConfigSpec config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateClusterProfile", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and rethrows any fault. There is no value to return.
        /// </summary>
        public void EndUpdateClusterProfile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UpdateClusterProfileAsync(ManagedObjectReference _this, ClusterProfileConfigSpec config) {
            this.UpdateClusterProfileAsync(_this, config, null);
        }
        
        public void UpdateClusterProfileAsync(ManagedObjectReference _this, ClusterProfileConfigSpec config, object userState) {
            // Builds the completion delegate once per proxy.
            if ((this.UpdateClusterProfileOperationCompleted == null)) {
                this.UpdateClusterProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateClusterProfileOperationCompleted);
            }
            this.InvokeAsync("UpdateClusterProfile", new object[] {
                        _this,
                        config}, this.UpdateClusterProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateClusterProfileCompleted with only the error, cancellation and userState.
        /// </summary>
        private void OnUpdateClusterProfileOperationCompleted(object arg) {
            if ((this.UpdateClusterProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateClusterProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no argument other than the target, so the wrapper element holds only "_this".
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostProfileResetValidationState(ManagedObjectReference _this) {
            // Blocks until the server replies and throws any fault. Nothing is returned.
            this.Invoke("HostProfileResetValidationState", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Returns the handle for EndHostProfileResetValidationState.
        /// </summary>
        public System.IAsyncResult BeginHostProfileResetValidationState(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostProfileResetValidationState", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and surfaces any fault.
        /// </summary>
        public void EndHostProfileResetValidationState(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void HostProfileResetValidationStateAsync(ManagedObjectReference _this) {
            this.HostProfileResetValidationStateAsync(_this, null);
        }
        
        public void HostProfileResetValidationStateAsync(ManagedObjectReference _this, object userState) {
            // Creates the delegate on the first async call and reuses it afterwards.
            if ((this.HostProfileResetValidationStateOperationCompleted == null)) {
                this.HostProfileResetValidationStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostProfileResetValidationStateOperationCompleted);
            }
            this.InvokeAsync("HostProfileResetValidationState", new object[] {
                        _this}, this.HostProfileResetValidationStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Fires the completion event without a result, because the operation returns nothing.
        /// </summary>
        private void OnHostProfileResetValidationStateOperationCompleted(object arg) {
            if ((this.HostProfileResetValidationStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostProfileResetValidationStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the target together with a host reference that becomes the "host" element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateReferenceHost(ManagedObjectReference _this, ManagedObjectReference host) {
            // Places the host reference second so that it maps to the host parameter.
            this.Invoke("UpdateReferenceHost", new object[] {
                        _this,
                        host});
        }
        
        /// <summary>
        /// Returns the handle for EndUpdateReferenceHost.
        /// </summary>
        public System.IAsyncResult BeginUpdateReferenceHost(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateReferenceHost", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and throws any fault.
        /// </summary>
        public void EndUpdateReferenceHost(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UpdateReferenceHostAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.UpdateReferenceHostAsync(_this, host, null);
        }
        
        public void UpdateReferenceHostAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The delegate field is filled once and then shared.
            if ((this.UpdateReferenceHostOperationCompleted == null)) {
                this.UpdateReferenceHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateReferenceHostOperationCompleted);
            }
            this.InvokeAsync("UpdateReferenceHost", new object[] {
                        _this,
                        host}, this.UpdateReferenceHostOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the event without results, because the operation is void.
        /// </summary>
        private void OnUpdateReferenceHostOperationCompleted(object arg) {
            if ((this.UpdateReferenceHostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateReferenceHostCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a HostProfileConfigSpec as the "config" element. Compare UpdateClusterProfile,
        /// which has the same shape with a cluster spec.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateHostProfile(ManagedObjectReference _this, HostProfileConfigSpec config) {
            // The response carries no value, so the result array is discarded.
            this.Invoke("UpdateHostProfile", new object[] {
                        _this,
                        config});
        }
        
        /// <summary>
        /// Returns the handle for EndUpdateHostProfile.
        /// </summary>
        public System.IAsyncResult BeginUpdateHostProfile(ManagedObjectReference _this, HostProfileConfigSpec config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateHostProfile", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and rethrows any fault.
        /// </summary>
        public void EndUpdateHostProfile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UpdateHostProfileAsync(ManagedObjectReference _this, HostProfileConfigSpec config) {
            this.UpdateHostProfileAsync(_this, config, null);
        }
        
        public void UpdateHostProfileAsync(ManagedObjectReference _this, HostProfileConfigSpec config, object userState) {
            // Lazily creates the shared completion delegate.
            if ((this.UpdateHostProfileOperationCompleted == null)) {
                this.UpdateHostProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHostProfileOperationCompleted);
            }
            this.InvokeAsync("UpdateHostProfile", new object[] {
                        _this,
                        config}, this.UpdateHostProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateHostProfileCompleted with only the error, cancellation and userState.
        /// </summary>
        private void OnUpdateHostProfileOperationCompleted(object arg) {
            if ((this.UpdateHostProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateHostProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// deferredParam is flattened into repeated "deferredParam" elements after "host". A null
        /// array adds no such elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfileExecuteResult ExecuteHostProfile(ManagedObjectReference _this, ManagedObjectReference host, [System.Xml.Serialization.XmlElementAttribute("deferredParam")] ProfileDeferredPolicyOptionParameter[] deferredParam) {
            // There are three arguments in signature order: the target, the host, then the
            // deferred parameters.
            object[] results = this.Invoke("ExecuteHostProfile", new object[] {
                        _this,
                        host,
                        deferredParam});
            // The execution result object comes from "returnval", and it is null if that element
            // is absent.
            return ((ProfileExecuteResult)(results[0]));
        }
        
        /// <summary>
        /// Returns the handle for EndExecuteHostProfile.
        /// </summary>
        public System.IAsyncResult BeginExecuteHostProfile(ManagedObjectReference _this, ManagedObjectReference host, ProfileDeferredPolicyOptionParameter[] deferredParam, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExecuteHostProfile", new object[] {
                        _this,
                        host,
                        deferredParam}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ProfileExecuteResult from the first slot, or throws the call's fault.
        /// </summary>
        public ProfileExecuteResult EndExecuteHostProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfileExecuteResult)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ExecuteHostProfileAsync(ManagedObjectReference _this, ManagedObjectReference host, ProfileDeferredPolicyOptionParameter[] deferredParam) {
            this.ExecuteHostProfileAsync(_this, host, deferredParam, null);
        }
        
        public void ExecuteHostProfileAsync(ManagedObjectReference _this, ManagedObjectReference host, ProfileDeferredPolicyOptionParameter[] deferredParam, object userState) {
            // Builds the shared delegate on first use.
            if ((this.ExecuteHostProfileOperationCompleted == null)) {
                this.ExecuteHostProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecuteHostProfileOperationCompleted);
            }
            this.InvokeAsync("ExecuteHostProfile", new object[] {
                        _this,
                        host,
                        deferredParam}, this.ExecuteHostProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results into typed args so subscribers can read the execution result.
        /// </summary>
        private void OnExecuteHostProfileOperationCompleted(object arg) {
            if ((this.ExecuteHostProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExecuteHostProfileCompleted(this, new ExecuteHostProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a host reference and a HostSpecification, in that order, with no return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateHostSpecification(ManagedObjectReference _this, ManagedObjectReference host, HostSpecification hostSpec) {
            // The positional order must match the parameters: _this, then host, then hostSpec.
            this.Invoke("UpdateHostSpecification", new object[] {
                        _this,
                        host,
                        hostSpec});
        }
        
        /// <summary>
        /// Returns the handle for EndUpdateHostSpecification.
        /// </summary>
        public System.IAsyncResult BeginUpdateHostSpecification(ManagedObjectReference _this, ManagedObjectReference host, HostSpecification hostSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateHostSpecification", new object[] {
                        _this,
                        host,
                        hostSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and rethrows any fault.
        /// </summary>
        public void EndUpdateHostSpecification(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UpdateHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, HostSpecification hostSpec) {
            this.UpdateHostSpecificationAsync(_this, host, hostSpec, null);
        }
        
        public void UpdateHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, HostSpecification hostSpec, object userState) {
            // Creates the completion delegate once and stores it for reuse.
            if ((this.UpdateHostSpecificationOperationCompleted == null)) {
                this.UpdateHostSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHostSpecificationOperationCompleted);
            }
            this.InvokeAsync("UpdateHostSpecification", new object[] {
                        _this,
                        host,
                        hostSpec}, this.UpdateHostSpecificationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the completion event without results, since nothing is returned.
        /// </summary>
        private void OnUpdateHostSpecificationOperationCompleted(object arg) {
            if ((this.UpdateHostSpecificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateHostSpecificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirrors UpdateHostSpecification but sends a HostSubSpecification as the "hostSubSpec"
        /// element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateHostSubSpecification(ManagedObjectReference _this, ManagedObjectReference host, HostSubSpecification hostSubSpec) {
            // The arguments are the target, the host and the sub-specification, mapped by position
            // onto the parameters.
            this.Invoke("UpdateHostSubSpecification", new object[] {
                        _this,
                        host,
                        hostSubSpec});
        }
        
        /// <summary>
        /// Returns the handle for EndUpdateHostSubSpecification.
        /// </summary>
        public System.IAsyncResult BeginUpdateHostSubSpecification(ManagedObjectReference _this, ManagedObjectReference host, HostSubSpecification hostSubSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateHostSubSpecification", new object[] {
                        _this,
                        host,
                        hostSubSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and surfaces any fault. There is no return value.
        /// </summary>
        public void EndUpdateHostSubSpecification(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards to the overload that takes a userState, passing null, so completions of
        /// concurrent calls cannot be told apart by state.
        /// </summary>
        public void UpdateHostSubSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, HostSubSpecification hostSubSpec) {
            this.UpdateHostSubSpecificationAsync(_this, host, hostSubSpec, null);
        }
    }
}
