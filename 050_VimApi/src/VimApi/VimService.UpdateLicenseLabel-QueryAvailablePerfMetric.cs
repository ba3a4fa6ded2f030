/*
 * Exposes vim25 SOAP operations on VimService: license labels, Reload, renaming and destroying,
 * network removal, VM overhead memory lookup, OVF descriptor validation, parsing and creation, and
 * performance metric queries. Each operation takes the target managed object as its first
 * argument, _this, and comes in three forms: a blocking call, a Begin/End pair built on
 * IAsyncResult, and an event-based Async form. The blocking and Begin forms put their arguments in
 * an object array that is matched by position to the synchronous method's parameters, and the
 * operation is looked up by the name string. The Async forms create one SendOrPostCallback per
 * operation on first use and keep it in a field. Each such callback leads to a private handler
 * that rewraps the outcome and raises the matching Completed event. Operations that return a value
 * read it from element 0 of the returned array, taken from the returnval element.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;


    public partial class VimService {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue) {
            // Sends UpdateLicenseLabel and blocks until the response arrives. With Wrapped style
            // the four values become the child elements _this, licenseKey, labelKey and labelValue
            // of one UpdateLicenseLabel request element in urn:vim25, in this order. There is no
            // return value, so the array from Invoke is ignored, and a SOAP fault surfaces as an
            // exception from this call.
            this.Invoke("UpdateLicenseLabel", new object[] {
                        _this,
                        licenseKey,
                        labelKey,
                        labelValue});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that
            // EndUpdateLicenseLabel needs. The callback, if given, runs when the response is in,
            // and asyncState comes back through the IAsyncResult. The name string must match the
            // synchronous method's name, because this method carries no SoapDocumentMethod
            // attribute and the SOAP settings are found under that name.
            return this.BeginInvoke("UpdateLicenseLabel", new object[] {
                        _this,
                        licenseKey,
                        labelKey,
                        labelValue}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateLicenseLabel(System.IAsyncResult asyncResult) {
            // Waits for the call begun by BeginUpdateLicenseLabel if it has not finished;
            // asyncResult must be the object that Begin returned. A failure of the request, such
            // as a SOAP fault, is thrown here rather than at Begin.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue) {
            // Passes null as userState, so UserState in the UpdateLicenseLabelCompleted arguments
            // is null for calls made through this overload.
            this.UpdateLicenseLabelAsync(_this, licenseKey, labelKey, labelValue, null);
        }
        
        /// <remarks/>
        public void UpdateLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue, object userState) {
            // The completion delegate is built only on the first Async call and stored in the
            // field, so later calls reuse the same SendOrPostCallback.
            if ((this.UpdateLicenseLabelOperationCompleted == null)) {
                this.UpdateLicenseLabelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLicenseLabelOperationCompleted);
            }
            // InvokeAsync returns at once. When the request finishes, the client posts the stored
            // delegate with an InvokeCompletedEventArgs through the synchronization context
            // captured for this call, so the handler and the event run on that context, for
            // example a UI thread.
            this.InvokeAsync("UpdateLicenseLabel", new object[] {
                        _this,
                        licenseKey,
                        labelKey,
                        labelValue}, this.UpdateLicenseLabelOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion post for each UpdateLicenseLabelAsync call and is the only place
        /// its outcome reaches callers.
        /// </summary>
        private void OnUpdateLicenseLabelOperationCompleted(object arg) {
            // When UpdateLicenseLabelCompleted is null the outcome is discarded, Error included. This operation returns
            // nothing, so only Error, Cancelled and UserState are passed on.
            if ((this.UpdateLicenseLabelCompleted != null)) {
                // The client hands InvokeCompletedEventArgs to this callback, so the cast exposes
                // Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers need to check Error and Cancelled before treating the label as updated,
                // since the event is raised for failures too.
                this.UpdateLicenseLabelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey) {
            // Blocking RemoveLicenseLabel call. The array {_this, licenseKey, labelKey} becomes
            // the request's child elements in that order, so any change to the parameter list
            // needs the array changed to match.
            this.Invoke("RemoveLicenseLabel", new object[] {
                        _this,
                        licenseKey,
                        labelKey});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of RemoveLicenseLabel; keep the returned IAsyncResult, because
            // EndRemoveLicenseLabel needs it to collect the outcome or the error.
            return this.BeginInvoke("RemoveLicenseLabel", new object[] {
                        _this,
                        licenseKey,
                        labelKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveLicenseLabel(System.IAsyncResult asyncResult) {
            // Blocks until the request is done and rethrows any failure that happened while it
            // ran.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey) {
            // Delegates with a null userState.
            this.RemoveLicenseLabelAsync(_this, licenseKey, labelKey, null);
        }
        
        /// <remarks/>
        public void RemoveLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey, object userState) {
            // The first Async call for this operation creates the completion delegate, and each
            // later call reuses it.
            if ((this.RemoveLicenseLabelOperationCompleted == null)) {
                this.RemoveLicenseLabelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveLicenseLabelOperationCompleted);
            }
            // The three arguments go in the same order as in the blocking call, and completion is
            // delivered to OnRemoveLicenseLabelOperationCompleted through the stored delegate.
            this.InvokeAsync("RemoveLicenseLabel", new object[] {
                        _this,
                        licenseKey,
                        labelKey}, this.RemoveLicenseLabelOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the client's completion arguments for RemoveLicenseLabel into the event's
        /// arguments.
        /// </summary>
        private void OnRemoveLicenseLabelOperationCompleted(object arg) {
            // When RemoveLicenseLabelCompleted is null the outcome, including any Error, is not passed on.
            if ((this.RemoveLicenseLabelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState are carried over, since the operation yields
                // no result.
                this.RemoveLicenseLabelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Reload(ManagedObjectReference _this) {
            // Reload sends only _this, as the single child of the Reload request element, and
            // returns nothing; a fault surfaces as an exception here.
            this.Invoke("Reload", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReload(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts Reload without blocking; hand the returned IAsyncResult to EndReload.
            return this.BeginInvoke("Reload", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReload(System.IAsyncResult asyncResult) {
            // With the Begin/End pair, this is where a failed Reload throws.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReloadAsync(ManagedObjectReference _this) {
            // Calls the userState overload with null.
            this.ReloadAsync(_this, null);
        }
        
        /// <remarks/>
        public void ReloadAsync(ManagedObjectReference _this, object userState) {
            // Creates the Reload completion delegate once per VimService instance and reuses it
            // afterwards.
            if ((this.ReloadOperationCompleted == null)) {
                this.ReloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReloadOperationCompleted);
            }
            // Starts Reload and returns at once; the outcome arrives later in
            // OnReloadOperationCompleted.
            this.InvokeAsync("Reload", new object[] {
                        _this}, this.ReloadOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ReloadAsync, reached through the ReloadOperationCompleted
        /// delegate.
        /// </summary>
        private void OnReloadOperationCompleted(object arg) {
            // When ReloadCompleted is null nothing is raised, so a failed Reload started with ReloadAsync
            // leaves no trace.
            if ((this.ReloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps Error, Cancelled and UserState in AsyncCompletedEventArgs; there is no
                // result to forward.
                this.ReloadCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference Rename_Task(ManagedObjectReference _this, string newName) {
            // Unlike the void operations above, Rename_Task reads a result. It sends _this and
            // newName, and the response's returnval element, named by the return attribute, is
            // deserialized into a ManagedObjectReference.
            object[] results = this.Invoke("Rename_Task", new object[] {
                        _this,
                        newName});
            // Invoke returns the response values as an array, and element 0 holds the deserialized
            // returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRename_Task(ManagedObjectReference _this, string newName, System.AsyncCallback callback, object asyncState) {
            // Begins Rename_Task without blocking; EndRename_Task later yields the same reference
            // the blocking call would return.
            return this.BeginInvoke("Rename_Task", new object[] {
                        _this,
                        newName}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRename_Task(System.IAsyncResult asyncResult) {
            // EndInvoke blocks if needed and throws the call's failure, so reaching the next line
            // means a response was received.
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 is the returnval reference, as in the blocking form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void Rename_TaskAsync(ManagedObjectReference _this, string newName) {
            // Delegates with a null userState.
            this.Rename_TaskAsync(_this, newName, null);
        }
        
        /// <remarks/>
        public void Rename_TaskAsync(ManagedObjectReference _this, string newName, object userState) {
            // The Rename_Task completion delegate is created once and cached in its field.
            if ((this.Rename_TaskOperationCompleted == null)) {
                this.Rename_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRename_TaskOperationCompleted);
            }
            // Both arguments go in the blocking call's order, and completion is routed through the
            // cached delegate.
            this.InvokeAsync("Rename_Task", new object[] {
                        _this,
                        newName}, this.Rename_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises Rename_TaskCompleted for each finished Rename_TaskAsync call.
        /// </summary>
        private void OnRename_TaskOperationCompleted(object arg) {
            // With no handler attached, the returned reference and any Error are dropped silently.
            if ((this.Rename_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array goes into Rename_TaskCompletedEventArgs along with
                // Error, Cancelled and UserState, so the returned reference travels with the
                // event.
                this.Rename_TaskCompleted(this, new Rename_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference Destroy_Task(ManagedObjectReference _this) {
            // Destroy_Task sends only _this and receives a ManagedObjectReference from the
            // returnval element.
            object[] results = this.Invoke("Destroy_Task", new object[] {
                        _this});
            // Element 0 of the results is the deserialized returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroy_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form of Destroy_Task; the returned IAsyncResult must go to EndDestroy_Task.
            return this.BeginInvoke("Destroy_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDestroy_Task(System.IAsyncResult asyncResult) {
            // Throws here if the request failed.
            object[] results = this.EndInvoke(asyncResult);
            // Same unpacking of element 0 as in Destroy_Task.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void Destroy_TaskAsync(ManagedObjectReference _this) {
            // Delegates with a null userState.
            this.Destroy_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void Destroy_TaskAsync(ManagedObjectReference _this, object userState) {
            // Creates the Destroy_Task completion delegate on first use only.
            if ((this.Destroy_TaskOperationCompleted == null)) {
                this.Destroy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroy_TaskOperationCompleted);
            }
            // Starts the request and returns; completion goes to OnDestroy_TaskOperationCompleted.
            this.InvokeAsync("Destroy_Task", new object[] {
                        _this}, this.Destroy_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for Destroy_TaskAsync.
        /// </summary>
        private void OnDestroy_TaskOperationCompleted(object arg) {
            // Without a subscriber, the result and any Error are discarded.
            if ((this.Destroy_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results together with Error, Cancelled and UserState, so the handler
                // receives the returned reference.
                this.Destroy_TaskCompleted(this, new Destroy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyNetwork(ManagedObjectReference _this) {
            // DestroyNetwork is void: only _this is sent, and nothing from the response is read.
            this.Invoke("DestroyNetwork", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyNetwork(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form; keep the IAsyncResult for EndDestroyNetwork.
            return this.BeginInvoke("DestroyNetwork", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyNetwork(System.IAsyncResult asyncResult) {
            // With the Begin/End pair, a failed DestroyNetwork surfaces here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyNetworkAsync(ManagedObjectReference _this) {
            // Delegates with a null userState.
            this.DestroyNetworkAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyNetworkAsync(ManagedObjectReference _this, object userState) {
            // Completion delegate created on first use, then reused.
            if ((this.DestroyNetworkOperationCompleted == null)) {
                this.DestroyNetworkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyNetworkOperationCompleted);
            }
            // Starts the request; the outcome arrives through OnDestroyNetworkOperationCompleted.
            this.InvokeAsync("DestroyNetwork", new object[] {
                        _this}, this.DestroyNetworkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for DestroyNetworkAsync.
        /// </summary>
        private void OnDestroyNetworkOperationCompleted(object arg) {
            // When DestroyNetworkCompleted is null the completion is dropped, Error included.
            if ((this.DestroyNetworkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No Results are forwarded, since the operation returns nothing.
                this.DestroyNetworkCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long LookupVmOverheadMemory(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host) {
            // Sends _this, vm and host in that order as child elements and gets back a long from
            // returnval.
            object[] results = this.Invoke("LookupVmOverheadMemory", new object[] {
                        _this,
                        vm,
                        host});
            // The cast unboxes element 0, so it must hold a boxed long. For example, a returnval
            // element with the text 4096 is deserialized to the long 4096 and returned unchanged.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLookupVmOverheadMemory(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same three references; pair it with EndLookupVmOverheadMemory.
            return this.BeginInvoke("LookupVmOverheadMemory", new object[] {
                        _this,
                        vm,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndLookupVmOverheadMemory(System.IAsyncResult asyncResult) {
            // Throws the call's failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Unboxes the long exactly as the blocking form does.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void LookupVmOverheadMemoryAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host) {
            // Delegates with a null userState.
            this.LookupVmOverheadMemoryAsync(_this, vm, host, null);
        }
        
        /// <remarks/>
        public void LookupVmOverheadMemoryAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, object userState) {
            // Creates the completion delegate once and keeps it for later calls.
            if ((this.LookupVmOverheadMemoryOperationCompleted == null)) {
                this.LookupVmOverheadMemoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLookupVmOverheadMemoryOperationCompleted);
            }
            // Same argument order as the blocking call; completion comes through the cached
            // delegate.
            this.InvokeAsync("LookupVmOverheadMemory", new object[] {
                        _this,
                        vm,
                        host}, this.LookupVmOverheadMemoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for LookupVmOverheadMemoryAsync.
        /// </summary>
        private void OnLookupVmOverheadMemoryOperationCompleted(object arg) {
            // With no subscriber, the value and any Error are lost.
            if ((this.LookupVmOverheadMemoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results goes into LookupVmOverheadMemoryCompletedEventArgs, so the long reaches
                // the handler through the event arguments rather than a return value.
                this.LookupVmOverheadMemoryCompleted(this, new LookupVmOverheadMemoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public OvfValidateHostResult ValidateHost(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp) {
            // Sends _this, the descriptor, host and vhp. ovfDescriptor is a string, so its markup
            // is escaped as element text rather than embedded as child elements.
            object[] results = this.Invoke("ValidateHost", new object[] {
                        _this,
                        ovfDescriptor,
                        host,
                        vhp});
            // Element 0 is the returnval deserialized as OvfValidateHostResult.
            return ((OvfValidateHostResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateHost(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp, System.AsyncCallback callback, object asyncState) {
            // Begin form; the four arguments must stay in the synchronous method's order.
            return this.BeginInvoke("ValidateHost", new object[] {
                        _this,
                        ovfDescriptor,
                        host,
                        vhp}, callback, asyncState);
        }
        
        /// <remarks/>
        public OvfValidateHostResult EndValidateHost(System.IAsyncResult asyncResult) {
            // Throws here if the request failed.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast of element 0 as in ValidateHost.
            return ((OvfValidateHostResult)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateHostAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp) {
            // Delegates with a null userState.
            this.ValidateHostAsync(_this, ovfDescriptor, host, vhp, null);
        }
        
        /// <remarks/>
        public void ValidateHostAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp, object userState) {
            // Completion delegate created once per instance.
            if ((this.ValidateHostOperationCompleted == null)) {
                this.ValidateHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateHostOperationCompleted);
            }
            // Starts the request; completion goes to OnValidateHostOperationCompleted.
            this.InvokeAsync("ValidateHost", new object[] {
                        _this,
                        ovfDescriptor,
                        host,
                        vhp}, this.ValidateHostOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ValidateHostAsync.
        /// </summary>
        private void OnValidateHostOperationCompleted(object arg) {
            // With no subscriber, the result and any Error are dropped.
            if ((this.ValidateHostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are forwarded so the handler gets the validation result along with
                // Error, Cancelled and UserState.
                this.ValidateHostCompleted(this, new ValidateHostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public OvfParseDescriptorResult ParseDescriptor(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp) {
            // Sends _this, the descriptor string and pdp, and reads an OvfParseDescriptorResult
            // from returnval.
            object[] results = this.Invoke("ParseDescriptor", new object[] {
                        _this,
                        ovfDescriptor,
                        pdp});
            // Element 0 holds the deserialized result.
            return ((OvfParseDescriptorResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginParseDescriptor(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp, System.AsyncCallback callback, object asyncState) {
            // Begin form; pair it with EndParseDescriptor.
            return this.BeginInvoke("ParseDescriptor", new object[] {
                        _this,
                        ovfDescriptor,
                        pdp}, callback, asyncState);
        }
        
        /// <remarks/>
        public OvfParseDescriptorResult EndParseDescriptor(System.IAsyncResult asyncResult) {
            // Throws here if parsing failed on the server or the call failed.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form.
            return ((OvfParseDescriptorResult)(results[0]));
        }
        
        /// <remarks/>
        public void ParseDescriptorAsync(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp) {
            // Delegates with a null userState.
            this.ParseDescriptorAsync(_this, ovfDescriptor, pdp, null);
        }
        
        /// <remarks/>
        public void ParseDescriptorAsync(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp, object userState) {
            // Creates the completion delegate on first use.
            if ((this.ParseDescriptorOperationCompleted == null)) {
                this.ParseDescriptorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnParseDescriptorOperationCompleted);
            }
            // Starts the request; completion goes to OnParseDescriptorOperationCompleted.
            this.InvokeAsync("ParseDescriptor", new object[] {
                        _this,
                        ovfDescriptor,
                        pdp}, this.ParseDescriptorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ParseDescriptorAsync.
        /// </summary>
        private void OnParseDescriptorOperationCompleted(object arg) {
            if ((this.ParseDescriptorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so the parse result reaches the handler.
                this.ParseDescriptorCompleted(this, new ParseDescriptorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public OvfCreateImportSpecResult CreateImportSpec(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, ManagedObjectReference datastore, OvfCreateImportSpecParams cisp) {
            // Sends five values in the order _this, ovfDescriptor, resourcePool, datastore, cisp.
            // They are matched to the parameters by position, so swapping the two references here
            // would send each under the other's element name.
            object[] results = this.Invoke("CreateImportSpec", new object[] {
                        _this,
                        ovfDescriptor,
                        resourcePool,
                        datastore,
                        cisp});
            // Element 0 is the returnval deserialized as OvfCreateImportSpecResult.
            return ((OvfCreateImportSpecResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateImportSpec(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, ManagedObjectReference datastore, OvfCreateImportSpecParams cisp, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same five arguments in the same order.
            return this.BeginInvoke("CreateImportSpec", new object[] {
                        _this,
                        ovfDescriptor,
                        resourcePool,
                        datastore,
                        cisp}, callback, asyncState);
        }
        
        /// <remarks/>
        public OvfCreateImportSpecResult EndCreateImportSpec(System.IAsyncResult asyncResult) {
            // Throws the call's failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as CreateImportSpec.
            return ((OvfCreateImportSpecResult)(results[0]));
        }
        
        /// <remarks/>
        public void CreateImportSpecAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, ManagedObjectReference datastore, OvfCreateImportSpecParams cisp) {
            // Delegates with a null userState.
            this.CreateImportSpecAsync(_this, ovfDescriptor, resourcePool, datastore, cisp, null);
        }
        
        /// <remarks/>
        public void CreateImportSpecAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, ManagedObjectReference datastore, OvfCreateImportSpecParams cisp, object userState) {
            // Completion delegate created once and reused.
            if ((this.CreateImportSpecOperationCompleted == null)) {
                this.CreateImportSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateImportSpecOperationCompleted);
            }
            // Starts the request; completion goes to OnCreateImportSpecOperationCompleted.
            this.InvokeAsync("CreateImportSpec", new object[] {
                        _this,
                        ovfDescriptor,
                        resourcePool,
                        datastore,
                        cisp}, this.CreateImportSpecOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for CreateImportSpecAsync.
        /// </summary>
        private void OnCreateImportSpecOperationCompleted(object arg) {
            if ((this.CreateImportSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are forwarded so the import spec result reaches the handler.
                this.CreateImportSpecCompleted(this, new CreateImportSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public OvfCreateDescriptorResult CreateDescriptor(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp) {
            // Sends _this, obj and cdp, and reads an OvfCreateDescriptorResult from returnval.
            object[] results = this.Invoke("CreateDescriptor", new object[] {
                        _this,
                        obj,
                        cdp});
            // Element 0 holds the deserialized result.
            return ((OvfCreateDescriptorResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDescriptor(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp, System.AsyncCallback callback, object asyncState) {
            // Begin form; pair it with EndCreateDescriptor.
            return this.BeginInvoke("CreateDescriptor", new object[] {
                        _this,
                        obj,
                        cdp}, callback, asyncState);
        }
        
        /// <remarks/>
        public OvfCreateDescriptorResult EndCreateDescriptor(System.IAsyncResult asyncResult) {
            // Throws here if the request failed.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form.
            return ((OvfCreateDescriptorResult)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDescriptorAsync(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp) {
            // Delegates with a null userState.
            this.CreateDescriptorAsync(_this, obj, cdp, null);
        }
        
        /// <remarks/>
        public void CreateDescriptorAsync(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp, object userState) {
            // Creates the completion delegate on first use.
            if ((this.CreateDescriptorOperationCompleted == null)) {
                this.CreateDescriptorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDescriptorOperationCompleted);
            }
            // Starts the request; completion goes to OnCreateDescriptorOperationCompleted.
            this.InvokeAsync("CreateDescriptor", new object[] {
                        _this,
                        obj,
                        cdp}, this.CreateDescriptorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for CreateDescriptorAsync.
        /// </summary>
        private void OnCreateDescriptorOperationCompleted(object arg) {
            if ((this.CreateDescriptorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are forwarded with Error, Cancelled and UserState.
                this.CreateDescriptorCompleted(this, new CreateDescriptorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PerfProviderSummary QueryPerfProviderSummary(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Sends _this and entity, and reads a PerfProviderSummary from returnval.
            object[] results = this.Invoke("QueryPerfProviderSummary", new object[] {
                        _this,
                        entity});
            // Element 0 holds the deserialized summary.
            return ((PerfProviderSummary)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPerfProviderSummary(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Begin form; pair it with EndQueryPerfProviderSummary.
            return this.BeginInvoke("QueryPerfProviderSummary", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public PerfProviderSummary EndQueryPerfProviderSummary(System.IAsyncResult asyncResult) {
            // Throws the call's failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form.
            return ((PerfProviderSummary)(results[0]));
        }
        
        /// <remarks/>
        public void QueryPerfProviderSummaryAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Delegates with a null userState.
            this.QueryPerfProviderSummaryAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void QueryPerfProviderSummaryAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            // Completion delegate created once per instance.
            if ((this.QueryPerfProviderSummaryOperationCompleted == null)) {
                this.QueryPerfProviderSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPerfProviderSummaryOperationCompleted);
            }
            // Starts the request; completion goes to OnQueryPerfProviderSummaryOperationCompleted.
            this.InvokeAsync("QueryPerfProviderSummary", new object[] {
                        _this,
                        entity}, this.QueryPerfProviderSummaryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for QueryPerfProviderSummaryAsync.
        /// </summary>
        private void OnQueryPerfProviderSummaryOperationCompleted(object arg) {
            if ((this.QueryPerfProviderSummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are forwarded so the summary reaches the handler.
                this.QueryPerfProviderSummaryCompleted(this, new QueryPerfProviderSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PerfMetricId[] QueryAvailablePerfMetric(ManagedObjectReference _this, ManagedObjectReference entity, System.DateTime beginTime, [System.Xml.Serialization.XmlIgnoreAttribute()] bool beginTimeSpecified, System.DateTime endTime, [System.Xml.Serialization.XmlIgnoreAttribute()] bool endTimeSpecified, int intervalId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool intervalIdSpecified) {
            // The three Specified flags carry XmlIgnore, so they are never sent themselves. By the
            // XmlSerializer convention, each flag decides whether the value with the matching name
            // is sent. For example, beginTimeSpecified false, endTimeSpecified true, intervalId 20
            // and intervalIdSpecified true send _this, entity, endTime and intervalId but no
            // beginTime, whatever beginTime holds.
            object[] results = this.Invoke("QueryAvailablePerfMetric", new object[] {
                        _this,
                        entity,
                        beginTime,
                        beginTimeSpecified,
                        endTime,
                        endTimeSpecified,
                        intervalId,
                        intervalIdSpecified});
            // Element 0 is the returnval content deserialized as a PerfMetricId array.
            return ((PerfMetricId[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryAvailablePerfMetric(ManagedObjectReference _this, ManagedObjectReference entity, System.DateTime beginTime, bool beginTimeSpecified, System.DateTime endTime, bool endTimeSpecified, int intervalId, bool intervalIdSpecified, System.AsyncCallback callback, object asyncState) {
            // These parameters carry no XmlIgnore, but the request is built from the metadata of
            // the synchronous method with this name, so the flags still only decide whether each
            // matching value is sent.
            return this.BeginInvoke("QueryAvailablePerfMetric", new object[] {
                        _this,
                        entity,
                        beginTime,
                        beginTimeSpecified,
                        endTime,
                        endTimeSpecified,
                        intervalId,
                        intervalIdSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public PerfMetricId[] EndQueryAvailablePerfMetric(System.IAsyncResult asyncResult) {
            // Throws the call's failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Same array cast as the blocking form.
            return ((PerfMetricId[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryAvailablePerfMetricAsync(ManagedObjectReference _this, ManagedObjectReference entity, System.DateTime beginTime, bool beginTimeSpecified, System.DateTime endTime, bool endTimeSpecified, int intervalId, bool intervalIdSpecified) {
            // Passes all eight values on in the blocking call's order, with a null userState.
            this.QueryAvailablePerfMetricAsync(_this, entity, beginTime, beginTimeSpecified, endTime, endTimeSpecified, intervalId, intervalIdSpecified, null);
        }
    }
}
