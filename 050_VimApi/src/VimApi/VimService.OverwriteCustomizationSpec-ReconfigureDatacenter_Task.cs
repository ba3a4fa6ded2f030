/*
 * Acts as a SOAP client for a group of urn:vim25 operations: editing and converting customization
 * specs, checking customization resources, querying host connection data, powering on several VMs,
 * and querying or reconfiguring a datacenter. Each operation has up to three calling styles: a
 * blocking call built on Invoke, a Begin/End pair built on BeginInvoke and EndInvoke, and an
 * event-based Async overload built on InvokeAsync. The Async style sets up a completion delegate
 * the first time it is needed and then uses that same delegate for later calls. The delegate's
 * handler turns the raw completion data into the event arguments for the matching Completed event.
 * Every style packs its arguments into an object array in declared order and names the operation
 * by the blocking method's C# name, so the base class can find that method's SOAP attributes.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    

    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void OverwriteCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item) {
            // Invoke uses this string to find the method above that carries the SoapDocumentMethod
            // attribute, then serializes the array against that method's parameters by position.
            // With the Wrapped style, the array {_this, item} becomes child elements _this and
            // item inside an OverwriteCustomizationSpec element in urn:vim25. A SOAP fault comes
            // back as a thrown exception, and the returned array is ignored because the operation
            // has no result.
            this.Invoke("OverwriteCustomizationSpec", new object[] {
                        _this,
                        item});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginOverwriteCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke sends the same request without blocking the caller. It calls back when
            // the reply arrives, and asyncState comes back as AsyncState on the returned
            // IAsyncResult. The request is only finished, and any fault only shows up, when
            // EndOverwriteCustomizationSpec is called with that IAsyncResult.
            return this.BeginInvoke("OverwriteCustomizationSpec", new object[] {
                        _this,
                        item}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndOverwriteCustomizationSpec(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the reply has not arrived, then rethrows any fault or transport
            // error from the call. Call it once for each IAsyncResult that
            // BeginOverwriteCustomizationSpec returns.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void OverwriteCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item) {
            // Passes a null userState, so the Completed event carries null in its UserState.
            this.OverwriteCustomizationSpecAsync(_this, item, null);
        }
        
        /// <remarks/>
        public void OverwriteCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item, object userState) {
            // Builds the completion delegate only on the first Async call. Later calls reuse it,
            // so one handler serves every pending OverwriteCustomizationSpec call on this client.
            if ((this.OverwriteCustomizationSpecOperationCompleted == null)) {
                this.OverwriteCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOverwriteCustomizationSpecOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply or an error arrives, it posts the
            // delegate through the context that was current when this call started, and userState
            // goes with it to the event.
            this.InvokeAsync("OverwriteCustomizationSpec", new object[] {
                        _this,
                        item}, this.OverwriteCustomizationSpecOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the posted context with the InvokeCompletedEventArgs that InvokeAsync built for
        /// this call.
        /// </summary>
        private void OnOverwriteCustomizationSpecOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, errors included, so an Async caller
            // learns nothing unless it subscribed before starting the call.
            if ((this.OverwriteCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation has no result, so plain AsyncCompletedEventArgs is used. A handler
                // must check Error and Cancelled itself, because no result property is there to
                // throw on a failed call.
                this.OverwriteCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteCustomizationSpec(ManagedObjectReference _this, string name) {
            // The spec is chosen only by the name string. The array order {_this, name} maps onto
            // the parameters of the same name by position.
            this.Invoke("DeleteCustomizationSpec", new object[] {
                        _this,
                        name});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteCustomizationSpec(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            // Same request as the blocking call. The outcome is known only after
            // EndDeleteCustomizationSpec runs.
            return this.BeginInvoke("DeleteCustomizationSpec", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteCustomizationSpec(System.IAsyncResult asyncResult) {
            // Rethrows a fault from the delete. A call that ends without an exception means the
            // server answered without a fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteCustomizationSpecAsync(ManagedObjectReference _this, string name) {
            this.DeleteCustomizationSpecAsync(_this, name, null);
        }
        
        /// <remarks/>
        public void DeleteCustomizationSpecAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.DeleteCustomizationSpecOperationCompleted == null)) {
                // Created once and then reused, in the same way as the other Async operations in
                // this class.
                this.DeleteCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("DeleteCustomizationSpec", new object[] {
                        _this,
                        name}, this.DeleteCustomizationSpecOperationCompleted, userState);
        }
        
        private void OnDeleteCustomizationSpecOperationCompleted(object arg) {
            if ((this.DeleteCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event gets AsyncCompletedEventArgs with no result data, so only Error,
                // Cancelled and UserState say what happened.
                this.DeleteCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DuplicateCustomizationSpec(ManagedObjectReference _this, string name, string newName) {
            // The positions of name and newName in this array decide which XML element each string
            // goes into. For example, arguments "A" and "B" send name=A and newName=B, so swapping
            // the two arguments swaps the source and the target.
            this.Invoke("DuplicateCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDuplicateCustomizationSpec(ManagedObjectReference _this, string name, string newName, System.AsyncCallback callback, object asyncState) {
            // Uses the same three-element order as the blocking call. The Begin/End and Async
            // paths must stay in line with it.
            return this.BeginInvoke("DuplicateCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDuplicateCustomizationSpec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DuplicateCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName) {
            // Forwards both strings unchanged and adds a null userState.
            this.DuplicateCustomizationSpecAsync(_this, name, newName, null);
        }
        
        /// <remarks/>
        public void DuplicateCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName, object userState) {
            if ((this.DuplicateCustomizationSpecOperationCompleted == null)) {
                this.DuplicateCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDuplicateCustomizationSpecOperationCompleted);
            }
            // Same argument order as the blocking call. Completion is reported through
            // DuplicateCustomizationSpecCompleted, and only if someone subscribed.
            this.InvokeAsync("DuplicateCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, this.DuplicateCustomizationSpecOperationCompleted, userState);
        }
        
        private void OnDuplicateCustomizationSpecOperationCompleted(object arg) {
            if ((this.DuplicateCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DuplicateCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameCustomizationSpec(ManagedObjectReference _this, string name, string newName) {
            // The arguments map onto the elements name and newName by position, the same way as in
            // DuplicateCustomizationSpec.
            this.Invoke("RenameCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRenameCustomizationSpec(ManagedObjectReference _this, string name, string newName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRenameCustomizationSpec(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the rename. There is no return value to read.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RenameCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName) {
            this.RenameCustomizationSpecAsync(_this, name, newName, null);
        }
        
        /// <remarks/>
        public void RenameCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName, object userState) {
            if ((this.RenameCustomizationSpecOperationCompleted == null)) {
                this.RenameCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameCustomizationSpecOperationCompleted);
            }
            // Starts the rename without blocking. The completion delegate set up just above
            // forwards its outcome to RenameCustomizationSpecCompleted.
            this.InvokeAsync("RenameCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, this.RenameCustomizationSpecOperationCompleted, userState);
        }
        
        private void OnRenameCustomizationSpecOperationCompleted(object arg) {
            if ((this.RenameCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Like the other operations with no result, this raises plain
                // AsyncCompletedEventArgs.
                this.RenameCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string CustomizationSpecItemToXml(ManagedObjectReference _this, CustomizationSpecItem item) {
            // For an operation with a result, Invoke returns the deserialized response values. The
            // return value mapped from the returnval element named by the return attribute is at
            // index 0.
            object[] results = this.Invoke("CustomizationSpecItemToXml", new object[] {
                        _this,
                        item});
            // Casting null to string gives null. If the response has no returnval element, the
            // caller gets null and no exception is thrown.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCustomizationSpecItemToXml(ManagedObjectReference _this, CustomizationSpecItem item, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CustomizationSpecItemToXml", new object[] {
                        _this,
                        item}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCustomizationSpecItemToXml(System.IAsyncResult asyncResult) {
            // EndInvoke hands back the same results array that Invoke would, so index 0 again
            // holds the returnval string.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CustomizationSpecItemToXmlAsync(ManagedObjectReference _this, CustomizationSpecItem item) {
            this.CustomizationSpecItemToXmlAsync(_this, item, null);
        }
        
        /// <remarks/>
        public void CustomizationSpecItemToXmlAsync(ManagedObjectReference _this, CustomizationSpecItem item, object userState) {
            if ((this.CustomizationSpecItemToXmlOperationCompleted == null)) {
                this.CustomizationSpecItemToXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCustomizationSpecItemToXmlOperationCompleted);
            }
            // The string result reaches subscribers only through the event arguments built in
            // OnCustomizationSpecItemToXmlOperationCompleted.
            this.InvokeAsync("CustomizationSpecItemToXml", new object[] {
                        _this,
                        item}, this.CustomizationSpecItemToXmlOperationCompleted, userState);
        }
        
        private void OnCustomizationSpecItemToXmlOperationCompleted(object arg) {
            if ((this.CustomizationSpecItemToXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the operations with no result, this passes invokeArgs.Results into a
                // specialized event-args type, which exposes the returned value to the handler.
                this.CustomizationSpecItemToXmlCompleted(this, new CustomizationSpecItemToXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CustomizationSpecItem XmlToCustomizationSpecItem(ManagedObjectReference _this, string specItemXml) {
            // The XML text goes out as one string element named specItemXml.
            object[] results = this.Invoke("XmlToCustomizationSpecItem", new object[] {
                        _this,
                        specItemXml});
            // The returnval element is deserialized into a CustomizationSpecItem by the
            // XmlSerializer. A missing element gives null.
            return ((CustomizationSpecItem)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginXmlToCustomizationSpecItem(ManagedObjectReference _this, string specItemXml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("XmlToCustomizationSpecItem", new object[] {
                        _this,
                        specItemXml}, callback, asyncState);
        }
        
        /// <remarks/>
        public CustomizationSpecItem EndXmlToCustomizationSpecItem(System.IAsyncResult asyncResult) {
            // Returns the converted item. Any server fault is thrown from EndInvoke before the
            // cast runs.
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomizationSpecItem)(results[0]));
        }
        
        /// <remarks/>
        public void XmlToCustomizationSpecItemAsync(ManagedObjectReference _this, string specItemXml) {
            this.XmlToCustomizationSpecItemAsync(_this, specItemXml, null);
        }
        
        /// <remarks/>
        public void XmlToCustomizationSpecItemAsync(ManagedObjectReference _this, string specItemXml, object userState) {
            if ((this.XmlToCustomizationSpecItemOperationCompleted == null)) {
                this.XmlToCustomizationSpecItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnXmlToCustomizationSpecItemOperationCompleted);
            }
            this.InvokeAsync("XmlToCustomizationSpecItem", new object[] {
                        _this,
                        specItemXml}, this.XmlToCustomizationSpecItemOperationCompleted, userState);
        }
        
        private void OnXmlToCustomizationSpecItemOperationCompleted(object arg) {
            if ((this.XmlToCustomizationSpecItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler receives Results wrapped in
                // XmlToCustomizationSpecItemCompletedEventArgs.
                this.XmlToCustomizationSpecItemCompleted(this, new XmlToCustomizationSpecItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckCustomizationResources(ManagedObjectReference _this, string guestOs) {
            // Only guestOs and _this are sent. The operation has no result, so the only outcome a
            // caller sees is success or a thrown fault.
            this.Invoke("CheckCustomizationResources", new object[] {
                        _this,
                        guestOs});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckCustomizationResources(ManagedObjectReference _this, string guestOs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckCustomizationResources", new object[] {
                        _this,
                        guestOs}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCheckCustomizationResources(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CheckCustomizationResourcesAsync(ManagedObjectReference _this, string guestOs) {
            this.CheckCustomizationResourcesAsync(_this, guestOs, null);
        }
        
        /// <remarks/>
        public void CheckCustomizationResourcesAsync(ManagedObjectReference _this, string guestOs, object userState) {
            if ((this.CheckCustomizationResourcesOperationCompleted == null)) {
                this.CheckCustomizationResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCustomizationResourcesOperationCompleted);
            }
            // Any fault is delivered in the Error of the AsyncCompletedEventArgs raised for
            // CheckCustomizationResourcesCompleted.
            this.InvokeAsync("CheckCustomizationResources", new object[] {
                        _this,
                        guestOs}, this.CheckCustomizationResourcesOperationCompleted, userState);
        }
        
        private void OnCheckCustomizationResourcesOperationCompleted(object arg) {
            if ((this.CheckCustomizationResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckCustomizationResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DatacenterBasicConnectInfo[] BatchQueryConnectInfo(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hostSpecs")] HostConnectSpec[] hostSpecs) {
            // Because of the XmlElement attribute on hostSpecs, the array is written as repeated
            // hostSpecs elements with no wrapping element. A two-item array becomes two hostSpecs
            // siblings after _this.
            object[] results = this.Invoke("BatchQueryConnectInfo", new object[] {
                        _this,
                        hostSpecs});
            // The server's returnval elements are gathered into one array at index 0. The
            // XmlSerializer builds it from however many of those elements the response holds.
            return ((DatacenterBasicConnectInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBatchQueryConnectInfo(ManagedObjectReference _this, HostConnectSpec[] hostSpecs, System.AsyncCallback callback, object asyncState) {
            // The Begin signature has no XmlElement attribute, but Invoke metadata comes from the
            // blocking method's name. The hostSpecs array is therefore serialized by that method's
            // attributes.
            return this.BeginInvoke("BatchQueryConnectInfo", new object[] {
                        _this,
                        hostSpecs}, callback, asyncState);
        }
        
        /// <remarks/>
        public DatacenterBasicConnectInfo[] EndBatchQueryConnectInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Gives back the same array shape as the blocking call.
            return ((DatacenterBasicConnectInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void BatchQueryConnectInfoAsync(ManagedObjectReference _this, HostConnectSpec[] hostSpecs) {
            this.BatchQueryConnectInfoAsync(_this, hostSpecs, null);
        }
        
        /// <remarks/>
        public void BatchQueryConnectInfoAsync(ManagedObjectReference _this, HostConnectSpec[] hostSpecs, object userState) {
            if ((this.BatchQueryConnectInfoOperationCompleted == null)) {
                this.BatchQueryConnectInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchQueryConnectInfoOperationCompleted);
            }
            this.InvokeAsync("BatchQueryConnectInfo", new object[] {
                        _this,
                        hostSpecs}, this.BatchQueryConnectInfoOperationCompleted, userState);
        }
        
        private void OnBatchQueryConnectInfoOperationCompleted(object arg) {
            if ((this.BatchQueryConnectInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results go into BatchQueryConnectInfoCompletedEventArgs for the handler.
                this.BatchQueryConnectInfoCompleted(this, new BatchQueryConnectInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostConnectInfo QueryConnectionInfo(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint) {
            // Six values are sent in this order. The int port is a value type, so it is always
            // written, even when it is 0.
            object[] results = this.Invoke("QueryConnectionInfo", new object[] {
                        _this,
                        hostname,
                        port,
                        username,
                        password,
                        sslThumbprint});
            // The returned returnval element is cast to HostConnectInfo. Null comes back if the
            // response has none.
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConnectionInfo(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint, System.AsyncCallback callback, object asyncState) {
            // Must list the six values in the same order as the blocking call, because they are
            // matched to that method's parameters by position.
            return this.BeginInvoke("QueryConnectionInfo", new object[] {
                        _this,
                        hostname,
                        port,
                        username,
                        password,
                        sslThumbprint}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostConnectInfo EndQueryConnectionInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <remarks/>
        public void QueryConnectionInfoAsync(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint) {
            // Adds a null userState after the six connection values and changes none of them.
            this.QueryConnectionInfoAsync(_this, hostname, port, username, password, sslThumbprint, null);
        }
        
        /// <remarks/>
        public void QueryConnectionInfoAsync(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint, object userState) {
            if ((this.QueryConnectionInfoOperationCompleted == null)) {
                this.QueryConnectionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConnectionInfoOperationCompleted);
            }
            // Same six-value order, with the shared completion delegate and the caller's userState
            // added at the end.
            this.InvokeAsync("QueryConnectionInfo", new object[] {
                        _this,
                        hostname,
                        port,
                        username,
                        password,
                        sslThumbprint}, this.QueryConnectionInfoOperationCompleted, userState);
        }
        
        private void OnQueryConnectionInfoOperationCompleted(object arg) {
            if ((this.QueryConnectionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // QueryConnectionInfoCompletedEventArgs carries the Results array, so the handler
                // can read the returned connection info.
                this.QueryConnectionInfoCompleted(this, new QueryConnectionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostConnectInfo QueryConnectionInfoViaSpec(ManagedObjectReference _this, HostConnectSpec spec) {
            // All the connection details travel inside the single spec object rather than as
            // separate arguments.
            object[] results = this.Invoke("QueryConnectionInfoViaSpec", new object[] {
                        _this,
                        spec});
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConnectionInfoViaSpec(ManagedObjectReference _this, HostConnectSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryConnectionInfoViaSpec", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostConnectInfo EndQueryConnectionInfoViaSpec(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // EndInvoke rethrows a fault before index 0 is read.
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <remarks/>
        public void QueryConnectionInfoViaSpecAsync(ManagedObjectReference _this, HostConnectSpec spec) {
            this.QueryConnectionInfoViaSpecAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void QueryConnectionInfoViaSpecAsync(ManagedObjectReference _this, HostConnectSpec spec, object userState) {
            if ((this.QueryConnectionInfoViaSpecOperationCompleted == null)) {
                this.QueryConnectionInfoViaSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConnectionInfoViaSpecOperationCompleted);
            }
            // The outcome is reported through QueryConnectionInfoViaSpecCompleted.
            this.InvokeAsync("QueryConnectionInfoViaSpec", new object[] {
                        _this,
                        spec}, this.QueryConnectionInfoViaSpecOperationCompleted, userState);
        }
        
        private void OnQueryConnectionInfoViaSpecOperationCompleted(object arg) {
            if ((this.QueryConnectionInfoViaSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryConnectionInfoViaSpecCompleted(this, new QueryConnectionInfoViaSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerOnMultiVM_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm, [System.Xml.Serialization.XmlElementAttribute("option")] OptionValue[] option) {
            // Both arrays use XmlElement attributes, so each item becomes its own vm or option
            // element. For example, three VM references and one option produce three vm elements
            // followed by one option element.
            object[] results = this.Invoke("PowerOnMultiVM_Task", new object[] {
                        _this,
                        vm,
                        option});
            // The returnval is one ManagedObjectReference, not a value per VM.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerOnMultiVM_Task(ManagedObjectReference _this, ManagedObjectReference[] vm, OptionValue[] option, System.AsyncCallback callback, object asyncState) {
            // Sends the same three-part request without blocking. The returned reference is read
            // in EndPowerOnMultiVM_Task.
            return this.BeginInvoke("PowerOnMultiVM_Task", new object[] {
                        _this,
                        vm,
                        option}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndPowerOnMultiVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking call. A null array entry means the server sent no
            // returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void PowerOnMultiVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, OptionValue[] option) {
            this.PowerOnMultiVM_TaskAsync(_this, vm, option, null);
        }
        
        /// <remarks/>
        public void PowerOnMultiVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, OptionValue[] option, object userState) {
            if ((this.PowerOnMultiVM_TaskOperationCompleted == null)) {
                this.PowerOnMultiVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOnMultiVM_TaskOperationCompleted);
            }
            this.InvokeAsync("PowerOnMultiVM_Task", new object[] {
                        _this,
                        vm,
                        option}, this.PowerOnMultiVM_TaskOperationCompleted, userState);
        }
        
        private void OnPowerOnMultiVM_TaskOperationCompleted(object arg) {
            if ((this.PowerOnMultiVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // PowerOnMultiVM_TaskCompletedEventArgs gets the Results array from InvokeAsync.
                this.PowerOnMultiVM_TaskCompleted(this, new PowerOnMultiVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineConfigOptionDescriptor[] queryDatacenterConfigOptionDescriptor(ManagedObjectReference _this) {
            // This string must keep the method's exact casing, lowercase first letter included.
            // Invoke looks the method up by this name, and the Begin and Async calls below pass
            // the same text.
            object[] results = this.Invoke("queryDatacenterConfigOptionDescriptor", new object[] {
                        _this});
            // The response's returnval elements come back as one array at index 0.
            return ((VirtualMachineConfigOptionDescriptor[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryDatacenterConfigOptionDescriptor(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Only _this is sent. The callback and asyncState are handed to BeginInvoke to use
            // when the reply arrives.
            return this.BeginInvoke("queryDatacenterConfigOptionDescriptor", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineConfigOptionDescriptor[] EndqueryDatacenterConfigOptionDescriptor(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualMachineConfigOptionDescriptor[])(results[0]));
        }
        
        /// <remarks/>
        public void queryDatacenterConfigOptionDescriptorAsync(ManagedObjectReference _this) {
            this.queryDatacenterConfigOptionDescriptorAsync(_this, null);
        }
        
        /// <remarks/>
        public void queryDatacenterConfigOptionDescriptorAsync(ManagedObjectReference _this, object userState) {
            if ((this.queryDatacenterConfigOptionDescriptorOperationCompleted == null)) {
                this.queryDatacenterConfigOptionDescriptorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryDatacenterConfigOptionDescriptorOperationCompleted);
            }
            this.InvokeAsync("queryDatacenterConfigOptionDescriptor", new object[] {
                        _this}, this.queryDatacenterConfigOptionDescriptorOperationCompleted, userState);
        }
        
        private void OnqueryDatacenterConfigOptionDescriptorOperationCompleted(object arg) {
            if ((this.queryDatacenterConfigOptionDescriptorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The descriptor array reaches the handler through
                // queryDatacenterConfigOptionDescriptorCompletedEventArgs.
                this.queryDatacenterConfigOptionDescriptorCompleted(this, new queryDatacenterConfigOptionDescriptorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureDatacenter_Task(ManagedObjectReference _this, DatacenterConfigSpec spec, bool modify) {
            // modify is a bool, so it is always written, with false sent as an explicit element
            // and not left out. The spec element comes before it, as in the parameter list.
            object[] results = this.Invoke("ReconfigureDatacenter_Task", new object[] {
                        _this,
                        spec,
                        modify});
            // Returns the single returnval reference from index 0 of the results.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureDatacenter_Task(ManagedObjectReference _this, DatacenterConfigSpec spec, bool modify, System.AsyncCallback callback, object asyncState) {
            // Keeps the order _this, spec, modify so the values match the blocking method's
            // parameters by position.
            return this.BeginInvoke("ReconfigureDatacenter_Task", new object[] {
                        _this,
                        spec,
                        modify}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndReconfigureDatacenter_Task(System.IAsyncResult asyncResult) {
            // Rethrows any fault, then returns the reference from index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ReconfigureDatacenter_TaskAsync(ManagedObjectReference _this, DatacenterConfigSpec spec, bool modify) {
            // Forwards spec and modify unchanged to the overload with a userState, and passes null
            // as the userState.
            this.ReconfigureDatacenter_TaskAsync(_this, spec, modify, null);
        }
    }
}
