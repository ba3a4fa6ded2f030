/*
 * Client-side SOAP proxy methods for profile and compliance operations. Each method forwards its
 * arguments to SoapHttpClientProtocol as a literal, wrapped document call in the urn:vim25
 * namespace, with SOAP action urn:vim25/8.0.0.1. Every operation comes in three calling styles: a
 * blocking method built on Invoke, a Begin/End pair built on BeginInvoke and EndInvoke, and an
 * event-based XxxAsync method built on InvokeAsync. The event style keeps per-operation state on
 * the instance: a lazily created SendOrPostCallback field routes completion to a private
 * On...OperationCompleted handler, which raises the public ...Completed event. The first argument,
 * _this, is the server-side managed object the call acts on.
 */
namespace VimService {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ComplianceResult[] QueryComplianceStatus(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profile")] ManagedObjectReference[] profile, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Invoke finds this method's SOAP attributes by the name string, so the string must
            // equal the C# method name. The array must follow the parameter order, because values
            // are serialized by position. With two profile references and one entity, the body
            // holds a QueryComplianceStatus element wrapping _this, two sibling profile elements
            // and one entity element. Because of the XmlElement attributes, the items are repeated
            // elements, not nested lists.
            object[] results = this.Invoke("QueryComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity});
            // Invoke returns the response values with the return value first, so results[0] is the
            // array read from the returnval elements. A SOAP fault or transport error is thrown by
            // Invoke and never reaches this cast.
            return ((ComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryComplianceStatus(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Sends the same request without blocking and returns the IAsyncResult that must later
            // be handed to EndQueryComplianceStatus. The callback and asyncState go to the
            // framework unchanged.
            return this.BeginInvoke("QueryComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public ComplianceResult[] EndQueryComplianceStatus(System.IAsyncResult asyncResult) {
            // EndInvoke blocks if the request is still running, then yields the response values or
            // rethrows the failure recorded for that IAsyncResult.
            object[] results = this.EndInvoke(asyncResult);
            // Uses the same cast as the blocking form, so both styles give the caller the same
            // result shape.
            return ((ComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity) {
            // Forwards a null userState, so subscribers to the Completed event see null in
            // UserState.
            this.QueryComplianceStatusAsync(_this, profile, entity, null);
        }
        
        /// <remarks/>
        public void QueryComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, object userState) {
            // The completion delegate is created on the first async call for this proxy instance
            // and reused afterwards. Repeated calls therefore share one SendOrPostCallback bound
            // to OnQueryComplianceStatusOperationCompleted.
            if ((this.QueryComplianceStatusOperationCompleted == null)) {
                this.QueryComplianceStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryComplianceStatusOperationCompleted);
            }
            // InvokeAsync returns at once. When the response or a failure arrives, it runs the
            // delegate through the synchronization context that was current when this method ran,
            // for example a UI thread. userState travels through to the event arguments so callers
            // can tell concurrent requests apart.
            this.InvokeAsync("QueryComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, this.QueryComplianceStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the framework's untyped completion callback to the typed
        /// QueryComplianceStatusCompleted event.
        /// </summary>
        private void OnQueryComplianceStatusOperationCompleted(object arg) {
            // If nothing is subscribed, the outcome, including any error, is dropped without
            // notice.
            if ((this.QueryComplianceStatusCompleted != null)) {
                // InvokeAsync posts an InvokeCompletedEventArgs to this callback, so the cast
                // holds whenever this runs as that callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results keeps the raw response values for the typed wrapper to expose. Error,
                // Cancelled and UserState are copied unchanged, so a failed request still raises
                // the event, with Error set.
                this.QueryComplianceStatusCompleted(this, new QueryComplianceStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearComplianceStatus(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profile")] ManagedObjectReference[] profile, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // The response values are ignored because the operation returns nothing. Success only
            // means Invoke came back without throwing; faults propagate to the caller from here.
            this.Invoke("ClearComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginClearComplianceStatus(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Starts the same wrapped request as ClearComplianceStatus without waiting for it.
            return this.BeginInvoke("ClearComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndClearComplianceStatus(System.IAsyncResult asyncResult) {
            // Called only to wait for the request and surface any failure, since there is no value
            // to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ClearComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity) {
            // A null userState reaches the Completed event as null.
            this.ClearComplianceStatusAsync(_this, profile, entity, null);
        }
        
        /// <remarks/>
        public void ClearComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, object userState) {
            // Builds the completion delegate once per instance; later calls reuse it.
            if ((this.ClearComplianceStatusOperationCompleted == null)) {
                this.ClearComplianceStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearComplianceStatusOperationCompleted);
            }
            // The delegate passed here decides which handler runs when the request finishes.
            this.InvokeAsync("ClearComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, this.ClearComplianceStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the untyped completion into the ClearComplianceStatusCompleted event, and only
        /// when something is subscribed.
        /// </summary>
        private void OnClearComplianceStatusOperationCompleted(object arg) {
            if ((this.ClearComplianceStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // For a void operation, plain AsyncCompletedEventArgs is used, so
                // invokeArgs.Results is discarded and subscribers see only Error, Cancelled and
                // UserState.
                this.ClearComplianceStatusCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfileExpressionMetadata[] QueryExpressionMetadata(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("expressionName")] string[] expressionName, ManagedObjectReference profile) {
            // An array and a single reference are sent together. Each expressionName entry becomes
            // its own expressionName element, followed by one profile element. For two names, the
            // wrapper holds _this, two expressionName elements, then profile.
            object[] results = this.Invoke("QueryExpressionMetadata", new object[] {
                        _this,
                        expressionName,
                        profile});
            // The returnval elements are deserialized into a ProfileExpressionMetadata array,
            // which is the first response value.
            return ((ProfileExpressionMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryExpressionMetadata(ManagedObjectReference _this, string[] expressionName, ManagedObjectReference profile, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of QueryExpressionMetadata. The IAsyncResult must be passed to
            // EndQueryExpressionMetadata to obtain the array.
            return this.BeginInvoke("QueryExpressionMetadata", new object[] {
                        _this,
                        expressionName,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfileExpressionMetadata[] EndQueryExpressionMetadata(System.IAsyncResult asyncResult) {
            // Blocks until the request finishes, then returns its values or rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfileExpressionMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryExpressionMetadataAsync(ManagedObjectReference _this, string[] expressionName, ManagedObjectReference profile) {
            // Forwards with a null userState.
            this.QueryExpressionMetadataAsync(_this, expressionName, profile, null);
        }
        
        /// <remarks/>
        public void QueryExpressionMetadataAsync(ManagedObjectReference _this, string[] expressionName, ManagedObjectReference profile, object userState) {
            // Lazily creates the shared completion delegate for this operation.
            if ((this.QueryExpressionMetadataOperationCompleted == null)) {
                this.QueryExpressionMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryExpressionMetadataOperationCompleted);
            }
            // Queues the request; the result arrives later through
            // OnQueryExpressionMetadataOperationCompleted.
            this.InvokeAsync("QueryExpressionMetadata", new object[] {
                        _this,
                        expressionName,
                        profile}, this.QueryExpressionMetadataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the framework callback to QueryExpressionMetadataCompleted.
        /// </summary>
        private void OnQueryExpressionMetadataOperationCompleted(object arg) {
            if ((this.QueryExpressionMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed wrapper gets the raw Results so it can expose the metadata array,
                // along with the error, cancellation flag and caller token.
                this.QueryExpressionMetadataCompleted(this, new QueryExpressionMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfileDescription RetrieveDescription(ManagedObjectReference _this) {
            // Only the target reference is sent. The single returnval element is read as one
            // ProfileDescription object, not an array.
            object[] results = this.Invoke("RetrieveDescription", new object[] {
                        _this});
            // Casts the first response value to ProfileDescription.
            return ((ProfileDescription)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveDescription(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begins RetrieveDescription asynchronously; EndRetrieveDescription completes it.
            return this.BeginInvoke("RetrieveDescription", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfileDescription EndRetrieveDescription(System.IAsyncResult asyncResult) {
            // Waits for the request if needed and rethrows any failure before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfileDescription)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveDescriptionAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.RetrieveDescriptionAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveDescriptionAsync(ManagedObjectReference _this, object userState) {
            // The delegate is created only when the field is still null, so one instance is kept
            // per proxy.
            if ((this.RetrieveDescriptionOperationCompleted == null)) {
                this.RetrieveDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveDescriptionOperationCompleted);
            }
            // Sends the request in the background and returns immediately.
            this.InvokeAsync("RetrieveDescription", new object[] {
                        _this}, this.RetrieveDescriptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RetrieveDescriptionCompleted, but only when it has subscribers.
        /// </summary>
        private void OnRetrieveDescriptionOperationCompleted(object arg) {
            if ((this.RetrieveDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on so the typed wrapper can expose the ProfileDescription.
                this.RetrieveDescriptionCompleted(this, new RetrieveDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyProfile(ManagedObjectReference _this) {
            // Sends only the target reference and ignores the response values. An exception from
            // Invoke means the server reported a fault or the request failed.
            this.Invoke("DestroyProfile", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyProfile(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of DestroyProfile; nothing is returned until EndDestroyProfile.
            return this.BeginInvoke("DestroyProfile", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyProfile(System.IAsyncResult asyncResult) {
            // Its only effect is to wait and to rethrow a failure recorded for this request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyProfileAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.DestroyProfileAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyProfileAsync(ManagedObjectReference _this, object userState) {
            // One completion delegate per instance, created on first use.
            if ((this.DestroyProfileOperationCompleted == null)) {
                this.DestroyProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyProfileOperationCompleted);
            }
            // The request is queued and this method returns without waiting.
            this.InvokeAsync("DestroyProfile", new object[] {
                        _this}, this.DestroyProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DestroyProfileCompleted when handlers are attached; otherwise the outcome, errors
        /// included, is lost.
        /// </summary>
        private void OnDestroyProfileOperationCompleted(object arg) {
            if ((this.DestroyProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result value exists, so only Error, Cancelled and UserState are passed on.
                this.DestroyProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AssociateProfile(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Each entity in the array is written as a separate entity element after _this. For
            // three entities, the wrapper holds _this followed by three entity elements.
            this.Invoke("AssociateProfile", new object[] {
                        _this,
                        entity});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssociateProfile(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Begins AssociateProfile without blocking; finish it with EndAssociateProfile.
            return this.BeginInvoke("AssociateProfile", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAssociateProfile(System.IAsyncResult asyncResult) {
            // Waits for completion and surfaces any failure; there is no return value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AssociateProfileAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            // Forwards with a null userState.
            this.AssociateProfileAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void AssociateProfileAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            // Lazily creates the delegate shared by every AssociateProfileAsync call on this
            // instance.
            if ((this.AssociateProfileOperationCompleted == null)) {
                this.AssociateProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssociateProfileOperationCompleted);
            }
            // Runs the request in the background; completion goes to
            // OnAssociateProfileOperationCompleted.
            this.InvokeAsync("AssociateProfile", new object[] {
                        _this,
                        entity}, this.AssociateProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the framework callback into AssociateProfileCompleted, and only if it is
        /// subscribed.
        /// </summary>
        private void OnAssociateProfileOperationCompleted(object arg) {
            if ((this.AssociateProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so the response values are not forwarded.
                this.AssociateProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DissociateProfile(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Same argument shape as AssociateProfile: the target reference, then one entity
            // element per array item. Response values are ignored.
            this.Invoke("DissociateProfile", new object[] {
                        _this,
                        entity});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDissociateProfile(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; the IAsyncResult must reach EndDissociateProfile.
            return this.BeginInvoke("DissociateProfile", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDissociateProfile(System.IAsyncResult asyncResult) {
            // Blocks until done and rethrows any failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DissociateProfileAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            // Forwards with a null userState.
            this.DissociateProfileAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void DissociateProfileAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            // Creates the completion delegate once and keeps it in the field.
            if ((this.DissociateProfileOperationCompleted == null)) {
                this.DissociateProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDissociateProfileOperationCompleted);
            }
            // Queues DissociateProfile and returns immediately.
            this.InvokeAsync("DissociateProfile", new object[] {
                        _this,
                        entity}, this.DissociateProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DissociateProfileCompleted when a subscriber exists.
        /// </summary>
        private void OnDissociateProfileOperationCompleted(object arg) {
            if ((this.DissociateProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the completion status and caller token are reported, because nothing is
                // returned.
                this.DissociateProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckProfileCompliance_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Sends the target and an entity array and receives a single ManagedObjectReference.
            // The method returns as soon as the server answers with that reference.
            object[] results = this.Invoke("CheckProfileCompliance_Task", new object[] {
                        _this,
                        entity});
            // The first response value is cast to one ManagedObjectReference, not an array.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckProfileCompliance_Task(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Begins CheckProfileCompliance_Task; EndCheckProfileCompliance_Task yields the
            // returned reference.
            return this.BeginInvoke("CheckProfileCompliance_Task", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCheckProfileCompliance_Task(System.IAsyncResult asyncResult) {
            // Waits if needed, then returns the values or rethrows the recorded failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CheckProfileCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            // Forwards with a null userState.
            this.CheckProfileCompliance_TaskAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void CheckProfileCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            // Lazily builds the completion delegate for this operation.
            if ((this.CheckProfileCompliance_TaskOperationCompleted == null)) {
                this.CheckProfileCompliance_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckProfileCompliance_TaskOperationCompleted);
            }
            // The request runs in the background; its outcome is posted to
            // OnCheckProfileCompliance_TaskOperationCompleted.
            this.InvokeAsync("CheckProfileCompliance_Task", new object[] {
                        _this,
                        entity}, this.CheckProfileCompliance_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges to CheckProfileCompliance_TaskCompleted when handlers are attached.
        /// </summary>
        private void OnCheckProfileCompliance_TaskOperationCompleted(object arg) {
            if ((this.CheckProfileCompliance_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raw Results go to the typed wrapper so it can expose the returned reference.
                this.CheckProfileCompliance_TaskCompleted(this, new CheckProfileCompliance_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string ExportProfile(ManagedObjectReference _this) {
            // Only the target is sent. The returnval element is read as a string.
            object[] results = this.Invoke("ExportProfile", new object[] {
                        _this});
            // The first response value is cast directly to string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExportProfile(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of ExportProfile; EndExportProfile returns the string.
            return this.BeginInvoke("ExportProfile", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndExportProfile(System.IAsyncResult asyncResult) {
            // Blocks until complete and rethrows any failure before returning.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ExportProfileAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.ExportProfileAsync(_this, null);
        }
        
        /// <remarks/>
        public void ExportProfileAsync(ManagedObjectReference _this, object userState) {
            // Creates the completion delegate the first time this instance uses
            // ExportProfileAsync.
            if ((this.ExportProfileOperationCompleted == null)) {
                this.ExportProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportProfileOperationCompleted);
            }
            // Sends the request and returns without waiting for the string.
            this.InvokeAsync("ExportProfile", new object[] {
                        _this}, this.ExportProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ExportProfileCompleted when something is subscribed.
        /// </summary>
        private void OnExportProfileOperationCompleted(object arg) {
            if ((this.ExportProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results so the typed wrapper can expose the exported string.
                this.ExportProfileCompleted(this, new ExportProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateProfile(ManagedObjectReference _this, ProfileCreateSpec createSpec) {
            // createSpec has no XmlElement attribute, so it is serialized as one element named
            // after the parameter, with its members as child content. The reply is a single
            // reference.
            object[] results = this.Invoke("CreateProfile", new object[] {
                        _this,
                        createSpec});
            // The first response value is cast to the returned ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateProfile(ManagedObjectReference _this, ProfileCreateSpec createSpec, System.AsyncCallback callback, object asyncState) {
            // Begins CreateProfile; EndCreateProfile hands back the reference.
            return this.BeginInvoke("CreateProfile", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateProfile(System.IAsyncResult asyncResult) {
            // Waits for completion and returns the values or rethrows the failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateProfileAsync(ManagedObjectReference _this, ProfileCreateSpec createSpec) {
            // Forwards with a null userState.
            this.CreateProfileAsync(_this, createSpec, null);
        }
        
        /// <remarks/>
        public void CreateProfileAsync(ManagedObjectReference _this, ProfileCreateSpec createSpec, object userState) {
            // Lazily creates and keeps the CreateProfile completion delegate.
            if ((this.CreateProfileOperationCompleted == null)) {
                this.CreateProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateProfileOperationCompleted);
            }
            // Queues the request; the reference arrives through the completion handler.
            this.InvokeAsync("CreateProfile", new object[] {
                        _this,
                        createSpec}, this.CreateProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CreateProfileCompleted only if there are subscribers.
        /// </summary>
        private void OnCreateProfileOperationCompleted(object arg) {
            if ((this.CreateProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the typed wrapper can surface the new reference.
                this.CreateProfileCompleted(this, new CreateProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfilePolicyMetadata[] QueryPolicyMetadata(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("policyName")] string[] policyName, ManagedObjectReference profile) {
            // Same shape as QueryExpressionMetadata: one policyName element per array entry, then
            // a single profile element after the target.
            object[] results = this.Invoke("QueryPolicyMetadata", new object[] {
                        _this,
                        policyName,
                        profile});
            // Reads the returnval elements as a ProfilePolicyMetadata array.
            return ((ProfilePolicyMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPolicyMetadata(ManagedObjectReference _this, string[] policyName, ManagedObjectReference profile, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; EndQueryPolicyMetadata returns the array.
            return this.BeginInvoke("QueryPolicyMetadata", new object[] {
                        _this,
                        policyName,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfilePolicyMetadata[] EndQueryPolicyMetadata(System.IAsyncResult asyncResult) {
            // Blocks if needed, then returns the values or rethrows the failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfilePolicyMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryPolicyMetadataAsync(ManagedObjectReference _this, string[] policyName, ManagedObjectReference profile) {
            // Forwards with a null userState.
            this.QueryPolicyMetadataAsync(_this, policyName, profile, null);
        }
        
        /// <remarks/>
        public void QueryPolicyMetadataAsync(ManagedObjectReference _this, string[] policyName, ManagedObjectReference profile, object userState) {
            // One delegate per instance, made on first use.
            if ((this.QueryPolicyMetadataOperationCompleted == null)) {
                this.QueryPolicyMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPolicyMetadataOperationCompleted);
            }
            // Sends the request in the background.
            this.InvokeAsync("QueryPolicyMetadata", new object[] {
                        _this,
                        policyName,
                        profile}, this.QueryPolicyMetadataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryPolicyMetadataCompleted when handlers exist.
        /// </summary>
        private void OnQueryPolicyMetadataOperationCompleted(object arg) {
            if ((this.QueryPolicyMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed wrapper receives Results to expose the metadata array.
                this.QueryPolicyMetadataCompleted(this, new QueryPolicyMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] FindAssociatedProfile(ManagedObjectReference _this, ManagedObjectReference entity) {
            // The inverse shape of AssociateProfile: a single entity goes in, and an array of
            // references comes back.
            object[] results = this.Invoke("FindAssociatedProfile", new object[] {
                        _this,
                        entity});
            // The first response value is cast to a ManagedObjectReference array.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindAssociatedProfile(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Begins FindAssociatedProfile; EndFindAssociatedProfile returns the array.
            return this.BeginInvoke("FindAssociatedProfile", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndFindAssociatedProfile(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any recorded failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void FindAssociatedProfileAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Forwards with a null userState.
            this.FindAssociatedProfileAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void FindAssociatedProfileAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            // Lazily creates the shared completion delegate.
            if ((this.FindAssociatedProfileOperationCompleted == null)) {
                this.FindAssociatedProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindAssociatedProfileOperationCompleted);
            }
            // Queues the lookup and returns at once.
            this.InvokeAsync("FindAssociatedProfile", new object[] {
                        _this,
                        entity}, this.FindAssociatedProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises FindAssociatedProfileCompleted if subscribed.
        /// </summary>
        private void OnFindAssociatedProfileOperationCompleted(object arg) {
            if ((this.FindAssociatedProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on so the typed wrapper can expose the reference array.
                this.FindAssociatedProfileCompleted(this, new FindAssociatedProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateClusterProfile(ManagedObjectReference _this, ClusterProfileConfigSpec config) {
            // config is sent as one element named after the parameter. The response values are
            // ignored because nothing is returned.
            this.Invoke("UpdateClusterProfile", new object[] {
                        _this,
                        config});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateClusterProfile(ManagedObjectReference _this, ClusterProfileConfigSpec config, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of UpdateClusterProfile.
            return this.BeginInvoke("UpdateClusterProfile", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateClusterProfile(System.IAsyncResult asyncResult) {
            // Waits and surfaces any failure; there is no return value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateClusterProfileAsync(ManagedObjectReference _this, ClusterProfileConfigSpec config) {
            // Forwards with a null userState.
            this.UpdateClusterProfileAsync(_this, config, null);
        }
        
        /// <remarks/>
        public void UpdateClusterProfileAsync(ManagedObjectReference _this, ClusterProfileConfigSpec config, object userState) {
            // Creates the completion delegate only while the field is null.
            if ((this.UpdateClusterProfileOperationCompleted == null)) {
                this.UpdateClusterProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateClusterProfileOperationCompleted);
            }
            // Runs the update in the background.
            this.InvokeAsync("UpdateClusterProfile", new object[] {
                        _this,
                        config}, this.UpdateClusterProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateClusterProfileCompleted when handlers are attached.
        /// </summary>
        private void OnUpdateClusterProfileOperationCompleted(object arg) {
            if ((this.UpdateClusterProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so only Error, Cancelled and UserState reach subscribers.
                this.UpdateClusterProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostProfileResetValidationState(ManagedObjectReference _this) {
            // Sends only the target reference; success means Invoke returned without throwing.
            this.Invoke("HostProfileResetValidationState", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostProfileResetValidationState(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begins HostProfileResetValidationState without blocking.
            return this.BeginInvoke("HostProfileResetValidationState", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostProfileResetValidationState(System.IAsyncResult asyncResult) {
            // Blocks until done and rethrows any failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostProfileResetValidationStateAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.HostProfileResetValidationStateAsync(_this, null);
        }
        
        /// <remarks/>
        public void HostProfileResetValidationStateAsync(ManagedObjectReference _this, object userState) {
            // Lazily builds the completion delegate for this operation.
            if ((this.HostProfileResetValidationStateOperationCompleted == null)) {
                this.HostProfileResetValidationStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostProfileResetValidationStateOperationCompleted);
            }
            // Queues the request and returns immediately.
            this.InvokeAsync("HostProfileResetValidationState", new object[] {
                        _this}, this.HostProfileResetValidationStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises HostProfileResetValidationStateCompleted only when it has subscribers.
        /// </summary>
        private void OnHostProfileResetValidationStateOperationCompleted(object arg) {
            if ((this.HostProfileResetValidationStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result is forwarded because the operation returns nothing.
                this.HostProfileResetValidationStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateReferenceHost(ManagedObjectReference _this, ManagedObjectReference host) {
            // Sends the target followed by a single host element. The response values are ignored.
            this.Invoke("UpdateReferenceHost", new object[] {
                        _this,
                        host});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateReferenceHost(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Begins UpdateReferenceHost; EndUpdateReferenceHost must be called with the returned
            // IAsyncResult to observe failures.
            return this.BeginInvoke("UpdateReferenceHost", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateReferenceHost(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any failure; there is no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateReferenceHostAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            // Forwards with a null userState.
            this.UpdateReferenceHostAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void UpdateReferenceHostAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The delegate is bound to OnUpdateReferenceHostOperationCompleted and created once
            // per instance on first use.
            if ((this.UpdateReferenceHostOperationCompleted == null)) {
                this.UpdateReferenceHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateReferenceHostOperationCompleted);
            }
            // InvokeAsync returns immediately and later posts the outcome, carrying userState, to
            // that delegate.
            this.InvokeAsync("UpdateReferenceHost", new object[] {
                        _this,
                        host}, this.UpdateReferenceHostOperationCompleted, userState);
        }
    }
}
