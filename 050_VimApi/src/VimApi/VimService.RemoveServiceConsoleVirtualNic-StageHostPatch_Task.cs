/*
 * Client-side SOAP stubs on the VimService proxy, each sending one remote operation by name
 * through the SoapHttpClientProtocol base class. Each operation comes in up to three forms. The
 * first is a blocking call through Invoke. The second is a Begin/End pair through BeginInvoke and
 * EndInvoke. The third is an event-based overload pair through InvokeAsync, whose completion goes
 * through a lazily created SendOrPostCallback field to a private handler that raises the matching
 * Completed event. Every form passes the name of the synchronous method, so that method's
 * SoapDocumentMethod attribute sets the action, namespaces and literal wrapped encoding for all
 * three. Operations ending in _Task return the ManagedObjectReference read from the response's
 * returnval element; the rest return nothing.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void RemoveServiceConsoleVirtualNicAsync(VimApi.ManagedObjectReference _this, string device, object userState) {
            // The completion delegate is built on the first asynchronous call and kept in this
            // field, so later calls reuse the same delegate instead of allocating one per call.
            if ((this.RemoveServiceConsoleVirtualNicOperationCompleted == null)) {
                this.RemoveServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveServiceConsoleVirtualNicOperationCompleted);
            }
            // The values must be listed in the same order as the parameters of the synchronous
            // RemoveServiceConsoleVirtualNic method, because the base class serializes the array
            // against that method's signature. userState is passed through unchanged and comes
            // back in the completed event, so a caller with several calls pending can tell them
            // apart.
            this.InvokeAsync("RemoveServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, this.RemoveServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        /// <summary>
        /// The base class calls this when the InvokeAsync call ends, whether it succeeded, failed
        /// or was cancelled; arg is the InvokeCompletedEventArgs the base class built for that
        /// call.
        /// </summary>
        private void OnRemoveServiceConsoleVirtualNicOperationCompleted(object arg) {
            // With no subscriber the outcome, including any server error, is dropped without
            // notice.
            if ((this.RemoveServiceConsoleVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation has no results to pass on, so plain AsyncCompletedEventArgs is
                // enough; a server fault arrives here in Error instead of being thrown to the code
                // that started the call.
                this.RemoveServiceConsoleVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateServiceConsoleVirtualNic(VimApi.ManagedObjectReference _this, string device, VimApi.HostVirtualNicSpec nic) {
            // Blocks until the response arrives. The wrapped request element holds _this, device
            // and the nic spec as child elements in that order. A SOAP fault from the server comes
            // out as an exception from Invoke, and the returned array is ignored because the
            // operation returns nothing.
            this.Invoke("UpdateServiceConsoleVirtualNic", new object[] {
                        _this,
                        device,
                        nic});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateServiceConsoleVirtualNic(VimApi.ManagedObjectReference _this, string device, VimApi.HostVirtualNicSpec nic, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that must
            // later be passed to EndUpdateServiceConsoleVirtualNic. callback runs once the call
            // ends, and asyncState is kept on the returned result for the caller's own use.
            return this.BeginInvoke("UpdateServiceConsoleVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            // Waits for the call if it has not yet finished and rethrows any error it met; with no
            // return value, nothing is read from the results.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateServiceConsoleVirtualNicAsync(VimApi.ManagedObjectReference _this, string device, VimApi.HostVirtualNicSpec nic) {
            // Passes null as userState, so calls started through this overload cannot be told
            // apart by state when several are pending at once.
            this.UpdateServiceConsoleVirtualNicAsync(_this, device, nic, null);
        }
        
        /// <remarks/>
        public void UpdateServiceConsoleVirtualNicAsync(VimApi.ManagedObjectReference _this, string device, VimApi.HostVirtualNicSpec nic, object userState) {
            // Same lazy set-up as for every other operation, but here the delegate points at
            // OnUpdateServiceConsoleVirtualNicOperationCompleted; pointing it at another
            // operation's handler would raise the wrong event.
            if ((this.UpdateServiceConsoleVirtualNicOperationCompleted == null)) {
                this.UpdateServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateServiceConsoleVirtualNicOperationCompleted);
            }
            // Three arguments in the synchronous method's parameter order: the object reference,
            // device and the spec.
            this.InvokeAsync("UpdateServiceConsoleVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, this.UpdateServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        /// <summary>
        /// Routes the finished update call to subscribers of
        /// UpdateServiceConsoleVirtualNicCompleted.
        /// </summary>
        private void OnUpdateServiceConsoleVirtualNicOperationCompleted(object arg) {
            if ((this.UpdateServiceConsoleVirtualNicCompleted != null)) {
                // The cast holds because InvokeAsync always hands its callback an
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are copied into a new AsyncCompletedEventArgs,
                // and this proxy is the sender.
                this.UpdateServiceConsoleVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RestartServiceConsoleVirtualNic(VimApi.ManagedObjectReference _this, string device) {
            // The wrapped request carries only _this and device; the response body is discarded
            // because the operation is void.
            this.Invoke("RestartServiceConsoleVirtualNic", new object[] {
                        _this,
                        device});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRestartServiceConsoleVirtualNic(VimApi.ManagedObjectReference _this, string device, System.AsyncCallback callback, object asyncState) {
            // The operation name string must match RestartServiceConsoleVirtualNic exactly,
            // because the base class looks up the method of that name to get its SOAP metadata; a
            // misspelling fails only at run time.
            return this.BeginInvoke("RestartServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRestartServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            // Must be given the IAsyncResult returned by BeginRestartServiceConsoleVirtualNic on
            // this same proxy; it is also where a failure of the asynchronous call is thrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RestartServiceConsoleVirtualNicAsync(VimApi.ManagedObjectReference _this, string device) {
            // Delegates to the userState overload with null, so the Completed event reports a null
            // UserState.
            this.RestartServiceConsoleVirtualNicAsync(_this, device, null);
        }
        
        /// <remarks/>
        public void RestartServiceConsoleVirtualNicAsync(VimApi.ManagedObjectReference _this, string device, object userState) {
            // Creates the restart completion delegate only once per proxy instance.
            if ((this.RestartServiceConsoleVirtualNicOperationCompleted == null)) {
                this.RestartServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRestartServiceConsoleVirtualNicOperationCompleted);
            }
            // The delegate stored just above is what InvokeAsync calls when the request finishes.
            this.InvokeAsync("RestartServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, this.RestartServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on completion of a restart call started through the event-based overloads, not
        /// through the Begin/End pair.
        /// </summary>
        private void OnRestartServiceConsoleVirtualNicOperationCompleted(object arg) {
            if ((this.RestartServiceConsoleVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the status of the call is reported, because the restart operation returns
                // no value.
                this.RestartServiceConsoleVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshNetworkSystem(VimApi.ManagedObjectReference _this) {
            // The single argument is the object reference, so the wrapped request holds just the
            // _this element.
            this.Invoke("RefreshNetworkSystem", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshNetworkSystem(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form of the refresh; callback and asyncState are handled by the base class and
            // do not go into the request.
            return this.BeginInvoke("RefreshNetworkSystem", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshNetworkSystem(System.IAsyncResult asyncResult) {
            // Completes the refresh started by BeginRefreshNetworkSystem and throws if that call
            // failed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RefreshNetworkSystemAsync(VimApi.ManagedObjectReference _this) {
            // Event-based form with no state; the result comes only through
            // RefreshNetworkSystemCompleted.
            this.RefreshNetworkSystemAsync(_this, null);
        }
        
        /// <remarks/>
        public void RefreshNetworkSystemAsync(VimApi.ManagedObjectReference _this, object userState) {
            // Without this check, each call would replace the stored delegate with a new one.
            if ((this.RefreshNetworkSystemOperationCompleted == null)) {
                this.RefreshNetworkSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshNetworkSystemOperationCompleted);
            }
            // One-element argument array matching the single parameter of RefreshNetworkSystem.
            this.InvokeAsync("RefreshNetworkSystem", new object[] {
                        _this}, this.RefreshNetworkSystemOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based refresh call.
        /// </summary>
        private void OnRefreshNetworkSystemOperationCompleted(object arg) {
            if ((this.RefreshNetworkSystemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers check Error before treating the refresh as done, since failures are
                // reported here rather than thrown.
                this.RefreshNetworkSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference CreateNvdimmNamespace_Task(VimApi.ManagedObjectReference _this, VimApi.NvdimmNamespaceCreateSpec createSpec) {
            // Sends the request and waits; Invoke returns an object array whose first slot holds
            // the deserialized return value.
            object[] results = this.Invoke("CreateNvdimmNamespace_Task", new object[] {
                        _this,
                        createSpec});
            // Takes the value mapped from the returnval element; if that slot is null, the cast
            // yields null rather than throwing.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateNvdimmNamespace_Task(VimApi.ManagedObjectReference _this, VimApi.NvdimmNamespaceCreateSpec createSpec, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the synchronous call: _this first, then createSpec.
            return this.BeginInvoke("CreateNvdimmNamespace_Task", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndCreateNvdimmNamespace_Task(System.IAsyncResult asyncResult) {
            // EndInvoke gives back the same kind of results array as Invoke, so the return value
            // is again at index 0.
            object[] results = this.EndInvoke(asyncResult);
            // The reference returned here is what the caller uses to follow up on the operation on
            // the server.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateNvdimmNamespace_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.NvdimmNamespaceCreateSpec createSpec) {
            // Overload without state; completion is reported through
            // CreateNvdimmNamespace_TaskCompleted with a null UserState.
            this.CreateNvdimmNamespace_TaskAsync(_this, createSpec, null);
        }
        
        /// <remarks/>
        public void CreateNvdimmNamespace_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.NvdimmNamespaceCreateSpec createSpec, object userState) {
            // Lazily creates the completion delegate for namespace creation.
            if ((this.CreateNvdimmNamespace_TaskOperationCompleted == null)) {
                this.CreateNvdimmNamespace_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNvdimmNamespace_TaskOperationCompleted);
            }
            // The completed event later carries the returned reference in its results.
            this.InvokeAsync("CreateNvdimmNamespace_Task", new object[] {
                        _this,
                        createSpec}, this.CreateNvdimmNamespace_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CreateNvdimmNamespace_TaskCompleted when the event-based call ends.
        /// </summary>
        private void OnCreateNvdimmNamespace_TaskOperationCompleted(object arg) {
            if ((this.CreateNvdimmNamespace_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, Results is passed into the operation-specific event
                // args so subscribers can reach the returned reference.
                this.CreateNvdimmNamespace_TaskCompleted(this, new CreateNvdimmNamespace_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference CreateNvdimmPMemNamespace_Task(VimApi.ManagedObjectReference _this, VimApi.NvdimmPMemNamespaceCreateSpec createSpec) {
            // Same shape as CreateNvdimmNamespace_Task but sends an NvdimmPMemNamespaceCreateSpec
            // under a different operation name.
            object[] results = this.Invoke("CreateNvdimmPMemNamespace_Task", new object[] {
                        _this,
                        createSpec});
            // The first result slot holds the reference from returnval.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateNvdimmPMemNamespace_Task(VimApi.ManagedObjectReference _this, VimApi.NvdimmPMemNamespaceCreateSpec createSpec, System.AsyncCallback callback, object asyncState) {
            // The argument array order must stay _this then createSpec for the request to
            // serialize correctly.
            return this.BeginInvoke("CreateNvdimmPMemNamespace_Task", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndCreateNvdimmPMemNamespace_Task(System.IAsyncResult asyncResult) {
            // Blocks if the Begin call has not finished, then reads the results array it produced.
            object[] results = this.EndInvoke(asyncResult);
            // The same cast as the synchronous form.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateNvdimmPMemNamespace_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.NvdimmPMemNamespaceCreateSpec createSpec) {
            // Null userState goes to the full overload.
            this.CreateNvdimmPMemNamespace_TaskAsync(_this, createSpec, null);
        }
        
        /// <remarks/>
        public void CreateNvdimmPMemNamespace_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.NvdimmPMemNamespaceCreateSpec createSpec, object userState) {
            // One delegate per operation, created on first use.
            if ((this.CreateNvdimmPMemNamespace_TaskOperationCompleted == null)) {
                this.CreateNvdimmPMemNamespace_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNvdimmPMemNamespace_TaskOperationCompleted);
            }
            // Starts the PMem namespace creation without blocking the caller.
            this.InvokeAsync("CreateNvdimmPMemNamespace_Task", new object[] {
                        _this,
                        createSpec}, this.CreateNvdimmPMemNamespace_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the PMem variant.
        /// </summary>
        private void OnCreateNvdimmPMemNamespace_TaskOperationCompleted(object arg) {
            if ((this.CreateNvdimmPMemNamespace_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState all go into
                // CreateNvdimmPMemNamespace_TaskCompletedEventArgs.
                this.CreateNvdimmPMemNamespace_TaskCompleted(this, new CreateNvdimmPMemNamespace_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference DeleteNvdimmNamespace_Task(VimApi.ManagedObjectReference _this, VimApi.NvdimmNamespaceDeleteSpec deleteSpec) {
            // Sends _this and deleteSpec and waits for the response.
            object[] results = this.Invoke("DeleteNvdimmNamespace_Task", new object[] {
                        _this,
                        deleteSpec});
            // Returns the reference deserialized from returnval.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteNvdimmNamespace_Task(VimApi.ManagedObjectReference _this, VimApi.NvdimmNamespaceDeleteSpec deleteSpec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; keep the IAsyncResult to pass to EndDeleteNvdimmNamespace_Task.
            return this.BeginInvoke("DeleteNvdimmNamespace_Task", new object[] {
                        _this,
                        deleteSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndDeleteNvdimmNamespace_Task(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the delete request when called.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the first result as a ManagedObjectReference.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteNvdimmNamespace_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.NvdimmNamespaceDeleteSpec deleteSpec) {
            // Starts the delete without state.
            this.DeleteNvdimmNamespace_TaskAsync(_this, deleteSpec, null);
        }
        
        /// <remarks/>
        public void DeleteNvdimmNamespace_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.NvdimmNamespaceDeleteSpec deleteSpec, object userState) {
            // Lazily creates the delete completion delegate.
            if ((this.DeleteNvdimmNamespace_TaskOperationCompleted == null)) {
                this.DeleteNvdimmNamespace_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteNvdimmNamespace_TaskOperationCompleted);
            }
            // The argument order must match DeleteNvdimmNamespace_Task's signature.
            this.InvokeAsync("DeleteNvdimmNamespace_Task", new object[] {
                        _this,
                        deleteSpec}, this.DeleteNvdimmNamespace_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler for the event-based delete call.
        /// </summary>
        private void OnDeleteNvdimmNamespace_TaskOperationCompleted(object arg) {
            if ((this.DeleteNvdimmNamespace_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results in DeleteNvdimmNamespace_TaskCompletedEventArgs for
                // subscribers.
                this.DeleteNvdimmNamespace_TaskCompleted(this, new DeleteNvdimmNamespace_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference DeleteNvdimmBlockNamespaces_Task(VimApi.ManagedObjectReference _this) {
            // Takes no spec, so the request holds only the _this element.
            object[] results = this.Invoke("DeleteNvdimmBlockNamespaces_Task", new object[] {
                        _this});
            // Cast of the first result.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteNvdimmBlockNamespaces_Task(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form with only the object reference as payload.
            return this.BeginInvoke("DeleteNvdimmBlockNamespaces_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndDeleteNvdimmBlockNamespaces_Task(System.IAsyncResult asyncResult) {
            // Ends the call started by BeginDeleteNvdimmBlockNamespaces_Task.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 holds the returned reference.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteNvdimmBlockNamespaces_TaskAsync(VimApi.ManagedObjectReference _this) {
            // Stateless overload.
            this.DeleteNvdimmBlockNamespaces_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void DeleteNvdimmBlockNamespaces_TaskAsync(VimApi.ManagedObjectReference _this, object userState) {
            // One delegate shared by every event-based call of this operation on this proxy.
            if ((this.DeleteNvdimmBlockNamespaces_TaskOperationCompleted == null)) {
                this.DeleteNvdimmBlockNamespaces_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteNvdimmBlockNamespaces_TaskOperationCompleted);
            }
            // Single-argument array for the one-parameter operation.
            this.InvokeAsync("DeleteNvdimmBlockNamespaces_Task", new object[] {
                        _this}, this.DeleteNvdimmBlockNamespaces_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DeleteNvdimmBlockNamespaces_TaskCompleted if anyone subscribed.
        /// </summary>
        private void OnDeleteNvdimmBlockNamespaces_TaskOperationCompleted(object arg) {
            if ((this.DeleteNvdimmBlockNamespaces_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the results on so subscribers can read the returned reference.
                this.DeleteNvdimmBlockNamespaces_TaskCompleted(this, new DeleteNvdimmBlockNamespaces_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference CheckHostPatch_Task(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("metaUrls")] string[] metaUrls, [System.Xml.Serialization.XmlElementAttribute("bundleUrls")] string[] bundleUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec) {
            // metaUrls and bundleUrls carry XmlElement attributes, so each string becomes its own
            // repeated metaUrls or bundleUrls element rather than one wrapping array element. A
            // null array writes no elements, and so does an empty one.
            object[] results = this.Invoke("CheckHostPatch_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        spec});
            // Reads the returned reference from the first result slot.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckHostPatch_Task(VimApi.ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
            // The Begin overload's array parameters lack XmlElement attributes, but serialization
            // follows the synchronous CheckHostPatch_Task signature named here, so the element
            // names stay the same.
            return this.BeginInvoke("CheckHostPatch_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndCheckHostPatch_Task(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the check request.
            object[] results = this.EndInvoke(asyncResult);
            // First result cast to the reference type.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CheckHostPatch_TaskAsync(VimApi.ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec) {
            // Forwards all four arguments with null state.
            this.CheckHostPatch_TaskAsync(_this, metaUrls, bundleUrls, spec, null);
        }
        
        /// <remarks/>
        public void CheckHostPatch_TaskAsync(VimApi.ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec, object userState) {
            // Lazily creates the check completion delegate.
            if ((this.CheckHostPatch_TaskOperationCompleted == null)) {
                this.CheckHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckHostPatch_TaskOperationCompleted);
            }
            // Four arguments in the order _this, metaUrls, bundleUrls, spec, matching the
            // synchronous method.
            this.InvokeAsync("CheckHostPatch_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        spec}, this.CheckHostPatch_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based check call.
        /// </summary>
        private void OnCheckHostPatch_TaskOperationCompleted(object arg) {
            if ((this.CheckHostPatch_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results go into CheckHostPatch_TaskCompletedEventArgs along with the error and
                // cancellation flags.
                this.CheckHostPatch_TaskCompleted(this, new CheckHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference ScanHostPatch_Task(VimApi.ManagedObjectReference _this, VimApi.HostPatchManagerLocator repository, [System.Xml.Serialization.XmlElementAttribute("updateID")] string[] updateID) {
            // Sends a repository locator followed by updateID strings, which are written as
            // repeated updateID elements because of the XmlElement attribute.
            object[] results = this.Invoke("ScanHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID});
            // Returns the reference from returnval.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginScanHostPatch_Task(VimApi.ManagedObjectReference _this, VimApi.HostPatchManagerLocator repository, string[] updateID, System.AsyncCallback callback, object asyncState) {
            // Same three arguments as the synchronous form, in the same order.
            return this.BeginInvoke("ScanHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndScanHostPatch_Task(System.IAsyncResult asyncResult) {
            // Waits for and rethrows the outcome of the scan request.
            object[] results = this.EndInvoke(asyncResult);
            // The first result is the returned reference.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ScanHostPatch_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.HostPatchManagerLocator repository, string[] updateID) {
            // Stateless overload of the scan.
            this.ScanHostPatch_TaskAsync(_this, repository, updateID, null);
        }
        
        /// <remarks/>
        public void ScanHostPatch_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.HostPatchManagerLocator repository, string[] updateID, object userState) {
            // Creates the scan completion delegate once.
            if ((this.ScanHostPatch_TaskOperationCompleted == null)) {
                this.ScanHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScanHostPatch_TaskOperationCompleted);
            }
            // Starts the scan; the outcome comes through ScanHostPatch_TaskCompleted.
            this.InvokeAsync("ScanHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID}, this.ScanHostPatch_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler for the event-based scan.
        /// </summary>
        private void OnScanHostPatch_TaskOperationCompleted(object arg) {
            if ((this.ScanHostPatch_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results on in ScanHostPatch_TaskCompletedEventArgs.
                this.ScanHostPatch_TaskCompleted(this, new ScanHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference ScanHostPatchV2_Task(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("metaUrls")] string[] metaUrls, [System.Xml.Serialization.XmlElementAttribute("bundleUrls")] string[] bundleUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec) {
            // Takes the same parameters as CheckHostPatch_Task but sends them under the
            // ScanHostPatchV2_Task operation name; both URL arrays are written as repeated
            // elements.
            object[] results = this.Invoke("ScanHostPatchV2_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        spec});
            // Reference from the first result slot.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginScanHostPatchV2_Task(VimApi.ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; the name string decides which SOAP metadata is used.
            return this.BeginInvoke("ScanHostPatchV2_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndScanHostPatchV2_Task(System.IAsyncResult asyncResult) {
            // Rethrows any fault recorded for the call.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 again holds the return value.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ScanHostPatchV2_TaskAsync(VimApi.ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec) {
            // Null state is forwarded with the four arguments.
            this.ScanHostPatchV2_TaskAsync(_this, metaUrls, bundleUrls, spec, null);
        }
        
        /// <remarks/>
        public void ScanHostPatchV2_TaskAsync(VimApi.ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec, object userState) {
            // The delegate is created only when the field is still null.
            if ((this.ScanHostPatchV2_TaskOperationCompleted == null)) {
                this.ScanHostPatchV2_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScanHostPatchV2_TaskOperationCompleted);
            }
            // Argument order must match ScanHostPatchV2_Task's signature.
            this.InvokeAsync("ScanHostPatchV2_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        spec}, this.ScanHostPatchV2_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based V2 scan.
        /// </summary>
        private void OnScanHostPatchV2_TaskOperationCompleted(object arg) {
            if ((this.ScanHostPatchV2_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps results, error, cancellation and state for ScanHostPatchV2_TaskCompleted
                // subscribers.
                this.ScanHostPatchV2_TaskCompleted(this, new ScanHostPatchV2_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference StageHostPatch_Task(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("metaUrls")] string[] metaUrls, [System.Xml.Serialization.XmlElementAttribute("bundleUrls")] string[] bundleUrls, [System.Xml.Serialization.XmlElementAttribute("vibUrls")] string[] vibUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec) {
            // Five arguments: _this, three URL arrays each written as repeated elements named
            // metaUrls, bundleUrls and vibUrls, and then the spec.
            object[] results = this.Invoke("StageHostPatch_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        vibUrls,
                        spec});
            // The returned reference is cast from the first result slot.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginStageHostPatch_Task(VimApi.ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
            // All five arguments keep the synchronous order; swapping two of the string arrays
            // would compile but send the URLs under the wrong element names.
            return this.BeginInvoke("StageHostPatch_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        vibUrls,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndStageHostPatch_Task(System.IAsyncResult asyncResult) {
            // Ends the staging call and throws if it failed.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the first result as a ManagedObjectReference.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void StageHostPatch_TaskAsync(VimApi.ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec) {
            // Stateless overload forwarding all five arguments.
            this.StageHostPatch_TaskAsync(_this, metaUrls, bundleUrls, vibUrls, spec, null);
        }
        
        /// <remarks/>
        public void StageHostPatch_TaskAsync(VimApi.ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, VimApi.HostPatchManagerPatchManagerOperationSpec spec, object userState) {
            // Lazily creates the staging completion delegate.
            if ((this.StageHostPatch_TaskOperationCompleted == null)) {
                this.StageHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStageHostPatch_TaskOperationCompleted);
            }
            // Starts staging without blocking; the reference arrives through
            // StageHostPatch_TaskCompleted.
            this.InvokeAsync("StageHostPatch_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        vibUrls,
                        spec}, this.StageHostPatch_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler for the event-based staging call.
        /// </summary>
        private void OnStageHostPatch_TaskOperationCompleted(object arg) {
            if ((this.StageHostPatch_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes results and status into StageHostPatch_TaskCompletedEventArgs, with this
                // proxy as the sender.
                this.StageHostPatch_TaskCompleted(this, new StageHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
