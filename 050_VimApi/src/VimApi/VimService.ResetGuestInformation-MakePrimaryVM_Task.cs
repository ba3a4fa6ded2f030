/*
 * Client-side SOAP proxy members that send a set of virtual-machine-related operations to a server
 * in the urn:vim25 namespace and turn the responses back into .NET values. Each operation is
 * offered three ways, all built on the SoapHttpClientProtocol base class: a blocking call through
 * Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-based pair of Async
 * overloads through InvokeAsync. The event-based path is the only one with shared state. A
 * per-operation SendOrPostCallback field is created on first use, and a per-operation completion
 * event is raised by a private handler that repackages the framework's InvokeCompletedEventArgs.
 * Callers must call each End method with the IAsyncResult from the matching Begin method, and must
 * subscribe to the completion event before calling an Async method if they want the outcome.
 */
#pragma warning disable 1591

namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetGuestInformation(ManagedObjectReference _this) {
            // Invoke finds this method by the name string through reflection and reads its
            // SoapDocumentMethodAttribute. It then serializes the array entries, in order, as
            // children of a wrapped ResetGuestInformation element, so the string must stay equal
            // to the method name. The call blocks until the response arrives, and a server error
            // surfaces as a thrown SoapException. This operation declares no return value, so the
            // returned array is ignored.
            this.Invoke("ResetGuestInformation", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetGuestInformation(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The callback runs when the response
            // arrives, and asyncState is exposed as AsyncState on the returned IAsyncResult.
            // Serialization metadata is taken from ResetGuestInformation, looked up by name, so
            // the wire format matches the blocking call.
            return this.BeginInvoke("ResetGuestInformation", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetGuestInformation(System.IAsyncResult asyncResult) {
            // asyncResult must be the object returned by BeginResetGuestInformation. EndInvoke
            // waits if the call is still running and rethrows any error here rather than in the
            // callback, so skipping this call leaves failures unobserved.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ResetGuestInformationAsync(ManagedObjectReference _this) {
            // With a null userState, the completion event reports a null UserState, so concurrent
            // calls made through this overload cannot be told apart by their state.
            this.ResetGuestInformationAsync(_this, null);
        }
        
        /// <remarks/>
        public void ResetGuestInformationAsync(ManagedObjectReference _this, object userState) {
            // The delegate is built on the first asynchronous call and kept in the field, so every
            // later call reuses the same instance.
            if ((this.ResetGuestInformationOperationCompleted == null)) {
                this.ResetGuestInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetGuestInformationOperationCompleted);
            }
            // Returns at once. When the call ends, the framework posts the delegate through the
            // synchronization context captured here, so under a UI context the completion handler
            // runs on that UI thread. userState travels with the call, comes back in the event
            // arguments and is the key CancelAsync uses to find this call.
            this.InvokeAsync("ResetGuestInformation", new object[] {
                        _this}, this.ResetGuestInformationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per asynchronous call, after a response, an error or a cancellation.
        /// </summary>
        private void OnResetGuestInformationOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, including any error, because InvokeAsync
            // does not throw for failures that happen after the request is sent.
            if ((this.ResetGuestInformationCompleted != null)) {
                // arg is the InvokeCompletedEventArgs that the framework posted for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Because the operation returns nothing, only Error, Cancelled and UserState are
                // forwarded, in a plain AsyncCompletedEventArgs. Handlers should check Error
                // before treating the call as having succeeded.
                this.ResetGuestInformationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MountToolsInstaller(ManagedObjectReference _this) {
            // Same single-argument, no-result shape as ResetGuestInformation. The name string
            // selects both the reflected method and the MountToolsInstaller wrapper element.
            this.Invoke("MountToolsInstaller", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMountToolsInstaller(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The layout for this request comes from MountToolsInstaller, found by name, and not
            // from this method's own signature.
            return this.BeginInvoke("MountToolsInstaller", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMountToolsInstaller(System.IAsyncResult asyncResult) {
            // Nothing is returned, so the only effect visible to the caller is completing the
            // pending call and rethrowing any error it produced.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MountToolsInstallerAsync(ManagedObjectReference _this) {
            this.MountToolsInstallerAsync(_this, null);
        }
        
        /// <remarks/>
        public void MountToolsInstallerAsync(ManagedObjectReference _this, object userState) {
            // The lazy check keeps one delegate per client instance for this operation, shared by
            // all of its asynchronous calls.
            if ((this.MountToolsInstallerOperationCompleted == null)) {
                this.MountToolsInstallerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMountToolsInstallerOperationCompleted);
            }
            // Completion is delivered through MountToolsInstallerOperationCompleted, which points
            // at the handler below.
            this.InvokeAsync("MountToolsInstaller", new object[] {
                        _this}, this.MountToolsInstallerOperationCompleted, userState);
        }
        
        private void OnMountToolsInstallerOperationCompleted(object arg) {
            if ((this.MountToolsInstallerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only status fields are forwarded, as for every operation here without a result.
                this.MountToolsInstallerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnmountToolsInstaller(ManagedObjectReference _this) {
            // Same pattern again for UnmountToolsInstaller. A typo in the name string would break
            // the reflection lookup, not the compile.
            this.Invoke("UnmountToolsInstaller", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnmountToolsInstaller(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnmountToolsInstaller", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnmountToolsInstaller(System.IAsyncResult asyncResult) {
            // Rethrows any error from the matching BeginUnmountToolsInstaller call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnmountToolsInstallerAsync(ManagedObjectReference _this) {
            this.UnmountToolsInstallerAsync(_this, null);
        }
        
        /// <remarks/>
        public void UnmountToolsInstallerAsync(ManagedObjectReference _this, object userState) {
            if ((this.UnmountToolsInstallerOperationCompleted == null)) {
                this.UnmountToolsInstallerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountToolsInstallerOperationCompleted);
            }
            // If the event is not subscribed, the outcome of this call is discarded, as explained
            // in OnResetGuestInformationOperationCompleted.
            this.InvokeAsync("UnmountToolsInstaller", new object[] {
                        _this}, this.UnmountToolsInstallerOperationCompleted, userState);
        }
        
        private void OnUnmountToolsInstallerOperationCompleted(object arg) {
            if ((this.UnmountToolsInstallerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards status only, so handlers cannot read a value from this event.
                this.UnmountToolsInstallerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpgradeTools_Task(ManagedObjectReference _this, string installerOptions) {
            // Two arguments are sent in parameter order: _this, then installerOptions. A null
            // installerOptions is written as no element at all, while an empty string is written
            // as an empty element, so the server can tell the two apart.
            object[] results = this.Invoke("UpgradeTools_Task", new object[] {
                        _this,
                        installerOptions});
            // The returnval attribute on the return value maps the response element returnval to
            // results[0], which is cast back to ManagedObjectReference here.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpgradeTools_Task(ManagedObjectReference _this, string installerOptions, System.AsyncCallback callback, object asyncState) {
            // The array order must match the blocking signature, because the serializer maps
            // entries to parameters by position.
            return this.BeginInvoke("UpgradeTools_Task", new object[] {
                        _this,
                        installerOptions}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUpgradeTools_Task(System.IAsyncResult asyncResult) {
            // EndInvoke yields the same array the blocking call would, so index 0 again holds the
            // returnval element.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpgradeTools_TaskAsync(ManagedObjectReference _this, string installerOptions) {
            this.UpgradeTools_TaskAsync(_this, installerOptions, null);
        }
        
        /// <remarks/>
        public void UpgradeTools_TaskAsync(ManagedObjectReference _this, string installerOptions, object userState) {
            if ((this.UpgradeTools_TaskOperationCompleted == null)) {
                this.UpgradeTools_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeTools_TaskOperationCompleted);
            }
            // The same two values are packed in the same order as in the blocking call.
            this.InvokeAsync("UpgradeTools_Task", new object[] {
                        _this,
                        installerOptions}, this.UpgradeTools_TaskOperationCompleted, userState);
        }
        
        private void OnUpgradeTools_TaskOperationCompleted(object arg) {
            if ((this.UpgradeTools_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, the results array is passed into
                // UpgradeTools_TaskCompletedEventArgs so handlers can reach the returned
                // reference. That value is only meaningful when Error is null and Cancelled is
                // false.
                this.UpgradeTools_TaskCompleted(this, new UpgradeTools_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineMksTicket AcquireMksTicket(ManagedObjectReference _this) {
            // Sends only _this. The response's returnval element is deserialized into a
            // VirtualMachineMksTicket.
            object[] results = this.Invoke("AcquireMksTicket", new object[] {
                        _this});
            // results[0] is the deserialized ticket object. The cast only reinterprets the
            // reference and does not convert anything.
            return ((VirtualMachineMksTicket)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAcquireMksTicket(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcquireMksTicket", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineMksTicket EndAcquireMksTicket(System.IAsyncResult asyncResult) {
            // Rethrows any error before the cast is reached, so a returned value means the call
            // completed.
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualMachineMksTicket)(results[0]));
        }
        
        /// <remarks/>
        public void AcquireMksTicketAsync(ManagedObjectReference _this) {
            this.AcquireMksTicketAsync(_this, null);
        }
        
        /// <remarks/>
        public void AcquireMksTicketAsync(ManagedObjectReference _this, object userState) {
            if ((this.AcquireMksTicketOperationCompleted == null)) {
                this.AcquireMksTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireMksTicketOperationCompleted);
            }
            // Completion is routed to OnAcquireMksTicketOperationCompleted through the cached
            // delegate.
            this.InvokeAsync("AcquireMksTicket", new object[] {
                        _this}, this.AcquireMksTicketOperationCompleted, userState);
        }
        
        private void OnAcquireMksTicketOperationCompleted(object arg) {
            if ((this.AcquireMksTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results through so the handler's event arguments can expose the ticket.
                this.AcquireMksTicketCompleted(this, new AcquireMksTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineConnection[] QueryConnections(ManagedObjectReference _this) {
            // The return is an array. Each repeated returnval element in the response becomes one
            // entry, in document order.
            object[] results = this.Invoke("QueryConnections", new object[] {
                        _this});
            return ((VirtualMachineConnection[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConnections(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryConnections", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineConnection[] EndQueryConnections(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same array layout as the blocking QueryConnections, read from the completed
            // asynchronous call.
            return ((VirtualMachineConnection[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryConnectionsAsync(ManagedObjectReference _this) {
            this.QueryConnectionsAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryConnectionsAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryConnectionsOperationCompleted == null)) {
                this.QueryConnectionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConnectionsOperationCompleted);
            }
            // One argument, queued without blocking. The result arrives only through
            // QueryConnectionsCompleted.
            this.InvokeAsync("QueryConnections", new object[] {
                        _this}, this.QueryConnectionsOperationCompleted, userState);
        }
        
        private void OnQueryConnectionsOperationCompleted(object arg) {
            if ((this.QueryConnectionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // QueryConnectionsCompletedEventArgs receives the raw results array holding the
                // connection array at index 0.
                this.QueryConnectionsCompleted(this, new QueryConnectionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool DropConnections(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("listOfConnections")] VirtualMachineConnection[] listOfConnections) {
            // The XmlElement attribute on listOfConnections flattens the array. For example, two
            // connections become two sibling listOfConnections elements after _this, with no
            // container element. A null or empty array writes no such elements.
            object[] results = this.Invoke("DropConnections", new object[] {
                        _this,
                        listOfConnections});
            // The returnval value arrives boxed in the object array and is unboxed to bool here.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDropConnections(ManagedObjectReference _this, VirtualMachineConnection[] listOfConnections, System.AsyncCallback callback, object asyncState) {
            // This overload's parameter has no XmlElement attribute, but the layout comes from
            // DropConnections, found by name, so the elements are still named listOfConnections.
            return this.BeginInvoke("DropConnections", new object[] {
                        _this,
                        listOfConnections}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDropConnections(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Unboxes the same boolean returnval as the blocking call.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DropConnectionsAsync(ManagedObjectReference _this, VirtualMachineConnection[] listOfConnections) {
            // Delegates with a null userState, like the other short Async overloads.
            this.DropConnectionsAsync(_this, listOfConnections, null);
        }
        
        /// <remarks/>
        public void DropConnectionsAsync(ManagedObjectReference _this, VirtualMachineConnection[] listOfConnections, object userState) {
            if ((this.DropConnectionsOperationCompleted == null)) {
                this.DropConnectionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDropConnectionsOperationCompleted);
            }
            // The connection array is passed by reference. It is serialized when the request is
            // written, not when this call returns.
            this.InvokeAsync("DropConnections", new object[] {
                        _this,
                        listOfConnections}, this.DropConnectionsOperationCompleted, userState);
        }
        
        private void OnDropConnectionsOperationCompleted(object arg) {
            if ((this.DropConnectionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are forwarded so the handler's event arguments can carry the boolean
                // outcome.
                this.DropConnectionsCompleted(this, new DropConnectionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineTicket AcquireTicket(ManagedObjectReference _this, string ticketType) {
            // ticketType is a string parameter. Null omits its element from the request, while an
            // empty string sends an empty element.
            object[] results = this.Invoke("AcquireTicket", new object[] {
                        _this,
                        ticketType});
            // results[0] holds the deserialized VirtualMachineTicket from returnval.
            return ((VirtualMachineTicket)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAcquireTicket(ManagedObjectReference _this, string ticketType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcquireTicket", new object[] {
                        _this,
                        ticketType}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineTicket EndAcquireTicket(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Errors from the server are thrown by EndInvoke, before this cast runs.
            return ((VirtualMachineTicket)(results[0]));
        }
        
        /// <remarks/>
        public void AcquireTicketAsync(ManagedObjectReference _this, string ticketType) {
            this.AcquireTicketAsync(_this, ticketType, null);
        }
        
        /// <remarks/>
        public void AcquireTicketAsync(ManagedObjectReference _this, string ticketType, object userState) {
            if ((this.AcquireTicketOperationCompleted == null)) {
                this.AcquireTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireTicketOperationCompleted);
            }
            // Same two-argument packing as AcquireTicket, completed through the cached delegate.
            this.InvokeAsync("AcquireTicket", new object[] {
                        _this,
                        ticketType}, this.AcquireTicketOperationCompleted, userState);
        }
        
        private void OnAcquireTicketOperationCompleted(object arg) {
            if ((this.AcquireTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // AcquireTicketCompletedEventArgs is given the results array, so the ticket can be
                // read from the completion event.
                this.AcquireTicketCompleted(this, new AcquireTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetScreenResolution(ManagedObjectReference _this, int width, int height) {
            // For example, SetScreenResolution(vm, 1024, 768) sends three children in order:
            // _this, width 1024 and height 768. Both integers are value types, so they are always
            // written, even when 0.
            this.Invoke("SetScreenResolution", new object[] {
                        _this,
                        width,
                        height});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetScreenResolution(ManagedObjectReference _this, int width, int height, System.AsyncCallback callback, object asyncState) {
            // Width and height must keep the same positions here, because swapping them would
            // silently swap the values on the wire.
            return this.BeginInvoke("SetScreenResolution", new object[] {
                        _this,
                        width,
                        height}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetScreenResolution(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetScreenResolutionAsync(ManagedObjectReference _this, int width, int height) {
            this.SetScreenResolutionAsync(_this, width, height, null);
        }
        
        /// <remarks/>
        public void SetScreenResolutionAsync(ManagedObjectReference _this, int width, int height, object userState) {
            if ((this.SetScreenResolutionOperationCompleted == null)) {
                this.SetScreenResolutionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetScreenResolutionOperationCompleted);
            }
            // The three values are packed in the same positional order as the blocking call.
            this.InvokeAsync("SetScreenResolution", new object[] {
                        _this,
                        width,
                        height}, this.SetScreenResolutionOperationCompleted, userState);
        }
        
        private void OnSetScreenResolutionOperationCompleted(object arg) {
            if ((this.SetScreenResolutionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation, so the handler gets only status fields.
                this.SetScreenResolutionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DefragmentAllDisks(ManagedObjectReference _this) {
            // One-argument void call, blocking until the server answers or an error is thrown.
            this.Invoke("DefragmentAllDisks", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDefragmentAllDisks(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DefragmentAllDisks", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDefragmentAllDisks(System.IAsyncResult asyncResult) {
            // Completes the Begin call and rethrows any error it produced.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DefragmentAllDisksAsync(ManagedObjectReference _this) {
            this.DefragmentAllDisksAsync(_this, null);
        }
        
        /// <remarks/>
        public void DefragmentAllDisksAsync(ManagedObjectReference _this, object userState) {
            if ((this.DefragmentAllDisksOperationCompleted == null)) {
                this.DefragmentAllDisksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDefragmentAllDisksOperationCompleted);
            }
            // Completion goes through DefragmentAllDisksOperationCompleted, created on first use.
            this.InvokeAsync("DefragmentAllDisks", new object[] {
                        _this}, this.DefragmentAllDisksOperationCompleted, userState);
        }
        
        private void OnDefragmentAllDisksOperationCompleted(object arg) {
            if ((this.DefragmentAllDisksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Error, Cancelled and UserState only.
                this.DefragmentAllDisksCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference host) {
            // Sends _this and host. A null host is written as no element, so the request then
            // carries only _this.
            object[] results = this.Invoke("CreateSecondaryVM_Task", new object[] {
                        _this,
                        host});
            // The returned ManagedObjectReference is read from results[0], as in
            // UpgradeTools_Task.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateSecondaryVM_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateSecondaryVM_Task(System.IAsyncResult asyncResult) {
            // Same single-value result as the blocking call, taken from the finished asynchronous
            // request.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.CreateSecondaryVM_TaskAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void CreateSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            if ((this.CreateSecondaryVM_TaskOperationCompleted == null)) {
                this.CreateSecondaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSecondaryVM_TaskOperationCompleted);
            }
            // Two references, packed in the same order as the blocking call.
            this.InvokeAsync("CreateSecondaryVM_Task", new object[] {
                        _this,
                        host}, this.CreateSecondaryVM_TaskOperationCompleted, userState);
        }
        
        private void OnCreateSecondaryVM_TaskOperationCompleted(object arg) {
            if ((this.CreateSecondaryVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array is handed on so the handler can read the returned reference.
                this.CreateSecondaryVM_TaskCompleted(this, new CreateSecondaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateSecondaryVMEx_Task(ManagedObjectReference _this, ManagedObjectReference host, FaultToleranceConfigSpec spec) {
            // Three arguments in order: _this, host, spec. A null spec is omitted from the
            // request, just as a null host is.
            object[] results = this.Invoke("CreateSecondaryVMEx_Task", new object[] {
                        _this,
                        host,
                        spec});
            // Casts the returnval element from the response.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateSecondaryVMEx_Task(ManagedObjectReference _this, ManagedObjectReference host, FaultToleranceConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            // Keeps the three-argument order, so spec must stay last.
            return this.BeginInvoke("CreateSecondaryVMEx_Task", new object[] {
                        _this,
                        host,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateSecondaryVMEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Rethrows any server error, then returns results[0] as a ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateSecondaryVMEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, FaultToleranceConfigSpec spec) {
            this.CreateSecondaryVMEx_TaskAsync(_this, host, spec, null);
        }
        
        /// <remarks/>
        public void CreateSecondaryVMEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, FaultToleranceConfigSpec spec, object userState) {
            if ((this.CreateSecondaryVMEx_TaskOperationCompleted == null)) {
                this.CreateSecondaryVMEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSecondaryVMEx_TaskOperationCompleted);
            }
            // The asynchronous variant sends the same three values through the cached delegate.
            this.InvokeAsync("CreateSecondaryVMEx_Task", new object[] {
                        _this,
                        host,
                        spec}, this.CreateSecondaryVMEx_TaskOperationCompleted, userState);
        }
        
        private void OnCreateSecondaryVMEx_TaskOperationCompleted(object arg) {
            if ((this.CreateSecondaryVMEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are forwarded so the returned reference is available to subscribers.
                this.CreateSecondaryVMEx_TaskCompleted(this, new CreateSecondaryVMEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference TurnOffFaultToleranceForVM_Task(ManagedObjectReference _this) {
            // Sends only _this and returns the reference found in returnval.
            object[] results = this.Invoke("TurnOffFaultToleranceForVM_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTurnOffFaultToleranceForVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TurnOffFaultToleranceForVM_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndTurnOffFaultToleranceForVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Reads the same returnval slot as the blocking variant.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void TurnOffFaultToleranceForVM_TaskAsync(ManagedObjectReference _this) {
            this.TurnOffFaultToleranceForVM_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void TurnOffFaultToleranceForVM_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.TurnOffFaultToleranceForVM_TaskOperationCompleted == null)) {
                this.TurnOffFaultToleranceForVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTurnOffFaultToleranceForVM_TaskOperationCompleted);
            }
            // Queued without blocking. The outcome arrives only through the completion event.
            this.InvokeAsync("TurnOffFaultToleranceForVM_Task", new object[] {
                        _this}, this.TurnOffFaultToleranceForVM_TaskOperationCompleted, userState);
        }
        
        private void OnTurnOffFaultToleranceForVM_TaskOperationCompleted(object arg) {
            if ((this.TurnOffFaultToleranceForVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // TurnOffFaultToleranceForVM_TaskCompletedEventArgs receives the raw results
                // array.
                this.TurnOffFaultToleranceForVM_TaskCompleted(this, new TurnOffFaultToleranceForVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MakePrimaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm) {
            // Both arguments are ManagedObjectReference values and are told apart only by
            // position, so the order _this, then vm, must be kept.
            object[] results = this.Invoke("MakePrimaryVM_Task", new object[] {
                        _this,
                        vm});
            // Returns results[0], the deserialized returnval reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMakePrimaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            // Same positional packing as MakePrimaryVM_Task.
            return this.BeginInvoke("MakePrimaryVM_Task", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMakePrimaryVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Any error is thrown by EndInvoke before this cast.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MakePrimaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            // Passes a null userState, so the completion reports no state for this call.
            this.MakePrimaryVM_TaskAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void MakePrimaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            // The delegate is created on first use and then shared by every
            // MakePrimaryVM_TaskAsync call on this client.
            if ((this.MakePrimaryVM_TaskOperationCompleted == null)) {
                this.MakePrimaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMakePrimaryVM_TaskOperationCompleted);
            }
            // Queues the request and returns at once. Completion is posted through
            // MakePrimaryVM_TaskOperationCompleted on the captured synchronization context.
            this.InvokeAsync("MakePrimaryVM_Task", new object[] {
                        _this,
                        vm}, this.MakePrimaryVM_TaskOperationCompleted, userState);
        }
    }
}

#pragma warning restore 1591
