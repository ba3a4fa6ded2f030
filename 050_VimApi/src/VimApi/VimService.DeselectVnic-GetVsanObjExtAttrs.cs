/*
 * Exposes a group of remote SOAP operations on the VimService client, each in up to four calling
 * styles that all go through the SoapHttpClientProtocol base class: a blocking call through
 * Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-based pair of XxxAsync
 * overloads through InvokeAsync. Every style packs the target ManagedObjectReference first and
 * then the operation's own arguments into an object array. The base class finds the SOAP metadata
 * by the operation-name string, so that array's order must match the parameters of the synchronous
 * method with the same name. Replies come back as an object array whose first slot holds the
 * deserialized returnval element, which is cast to the declared return type. For the event style,
 * a per-operation SendOrPostCallback field is built on first use and then reused. The matching
 * private On...Completed handler turns the base class's InvokeCompletedEventArgs into the public
 * event's own arguments before raising it.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginDeselectVnic(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke starts the request without blocking and returns the IAsyncResult that
            // EndDeselectVnic needs. The callback and asyncState pass straight through to the base
            // class. A SOAP fault or transport failure does not surface here; it surfaces when
            // EndDeselectVnic is called.
            return this.BeginInvoke("DeselectVnic", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeselectVnic(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the request started by BeginDeselectVnic on this same client
            // has finished, and rethrows any fault it produced. The returned array is ignored
            // because this operation carries no return value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeselectVnicAsync(VimApi.ManagedObjectReference _this) {
            // Passing null as userState means the completion event cannot tell this call apart
            // from other pending DeselectVnic calls by its state object.
            this.DeselectVnicAsync(_this, null);
        }
        
        /// <remarks/>
        public void DeselectVnicAsync(VimApi.ManagedObjectReference _this, object userState) {
            // The delegate is built only the first time an event-style DeselectVnic call is made
            // and is then cached in the field, so later calls reuse the same callback.
            if ((this.DeselectVnicOperationCompleted == null)) {
                this.DeselectVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeselectVnicOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and later posts the cached
            // callback there with an InvokeCompletedEventArgs. Failures are not thrown from this
            // method; they arrive through that argument's Error property.
            this.InvokeAsync("DeselectVnic", new object[] {
                        _this}, this.DeselectVnicOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured context each time an event-style DeselectVnic call ends, whether it
        /// succeeded, failed or was cancelled.
        /// </summary>
        private void OnDeselectVnicOperationCompleted(object arg) {
            // With no subscriber attached, the outcome, including any error, is dropped without
            // notice.
            if ((this.DeselectVnicCompleted != null)) {
                // The base class posts an InvokeCompletedEventArgs to this callback, so the cast
                // matches calls started by DeselectVnicAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // DeselectVnic returns nothing, so plain AsyncCompletedEventArgs carries only the
                // error, cancellation flag and user state, and no results array is forwarded.
                this.DeselectVnicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.VirtualNicManagerNetConfig QueryNetConfig(VimApi.ManagedObjectReference _this, string nicType) {
            // Invoke builds a wrapped request element named QueryNetConfig in the urn:vim25
            // namespace, with _this and nicType as child elements in that order. It sends the
            // attribute's first argument as the SOAPAction and blocks until the reply arrives. A
            // SOAP fault is thrown as SoapException and a transport failure as WebException.
            object[] results = this.Invoke("QueryNetConfig", new object[] {
                        _this,
                        nicType});
            // Slot 0 holds the deserialized returnval element. If the reply has no such element,
            // the slot is null and null is returned instead of an exception, because a null
            // reference casts to any reference type.
            return ((VimApi.VirtualNicManagerNetConfig)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryNetConfig(VimApi.ManagedObjectReference _this, string nicType, System.AsyncCallback callback, object asyncState) {
            // Sends the same request as QueryNetConfig without waiting. The configuration only
            // becomes available later through EndQueryNetConfig, given the IAsyncResult returned
            // here.
            return this.BeginInvoke("QueryNetConfig", new object[] {
                        _this,
                        nicType}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.VirtualNicManagerNetConfig EndQueryNetConfig(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the matching BeginQueryNetConfig request and rethrows its fault,
            // if any, on the calling thread.
            object[] results = this.EndInvoke(asyncResult);
            // Casting slot 0 the same way as QueryNetConfig does means both styles yield the same
            // object for the same reply, including null when returnval is absent.
            return ((VimApi.VirtualNicManagerNetConfig)(results[0]));
        }
        
        /// <remarks/>
        public void QueryNetConfigAsync(VimApi.ManagedObjectReference _this, string nicType) {
            // Forwards with a null userState, so subscribers get null from UserState for calls
            // made through this overload.
            this.QueryNetConfigAsync(_this, nicType, null);
        }
        
        /// <remarks/>
        public void QueryNetConfigAsync(VimApi.ManagedObjectReference _this, string nicType, object userState) {
            // The callback field is checked for null on each call so that the delegate is created
            // once and then shared by every later QueryNetConfigAsync call.
            if ((this.QueryNetConfigOperationCompleted == null)) {
                this.QueryNetConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryNetConfigOperationCompleted);
            }
            // The argument order must match the QueryNetConfig parameters, because the base class
            // looks the operation up by this name and serializes the array positionally.
            this.InvokeAsync("QueryNetConfig", new object[] {
                        _this,
                        nicType}, this.QueryNetConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured context once an event-style QueryNetConfig request completes, fails
        /// or is cancelled.
        /// </summary>
        private void OnQueryNetConfigOperationCompleted(object arg) {
            // Without any subscriber the returned configuration is discarded.
            if ((this.QueryNetConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole results array goes to QueryNetConfigCompletedEventArgs together with
                // error, cancellation and user state, so the configuration reaches subscribers
                // through that object rather than as a return value.
                this.QueryNetConfigCompleted(this, new QueryNetConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SelectVnicForNicType(VimApi.ManagedObjectReference _this, string nicType, string device) {
            // Sends _this, nicType and device in that order. Both trailing values are strings, so
            // swapping them would still compile but would send each value under the other's
            // element name. The reply has no returnval, so the results array is not read.
            this.Invoke("SelectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVnicForNicType(VimApi.ManagedObjectReference _this, string nicType, string device, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of SelectVnicForNicType with the same three-argument order.
            // Completion and any fault are observed only through EndSelectVnicForNicType.
            return this.BeginInvoke("SelectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSelectVnicForNicType(System.IAsyncResult asyncResult) {
            // Needed even though nothing is returned, because this is where a failure of the
            // BeginSelectVnicForNicType request is rethrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SelectVnicForNicTypeAsync(VimApi.ManagedObjectReference _this, string nicType, string device) {
            // Delegates with a null userState to the four-argument overload.
            this.SelectVnicForNicTypeAsync(_this, nicType, device, null);
        }
        
        /// <remarks/>
        public void SelectVnicForNicTypeAsync(VimApi.ManagedObjectReference _this, string nicType, string device, object userState) {
            // The delegate is built lazily once and cached, so the same SendOrPostCallback serves
            // every event-style SelectVnicForNicType call on this client.
            if ((this.SelectVnicForNicTypeOperationCompleted == null)) {
                this.SelectVnicForNicTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVnicForNicTypeOperationCompleted);
            }
            // Same positional order as the synchronous call. The outcome reaches
            // SelectVnicForNicTypeCompleted through the cached callback rather than as an
            // exception.
            this.InvokeAsync("SelectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device}, this.SelectVnicForNicTypeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked once per finished event-style SelectVnicForNicType call on the context captured
        /// by InvokeAsync.
        /// </summary>
        private void OnSelectVnicForNicTypeOperationCompleted(object arg) {
            // Outcomes are silently dropped when nobody has subscribed.
            if ((this.SelectVnicForNicTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // This is a void operation, so only error, cancellation and user state are
                // reported, in plain AsyncCompletedEventArgs.
                this.SelectVnicForNicTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeselectVnicForNicType(VimApi.ManagedObjectReference _this, string nicType, string device) {
            // Mirror of SelectVnicForNicType with the same argument order, _this, nicType, device.
            // Faults surface as exceptions from Invoke, and nothing is returned on success.
            this.Invoke("DeselectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeselectVnicForNicType(VimApi.ManagedObjectReference _this, string nicType, string device, System.AsyncCallback callback, object asyncState) {
            // Starts DeselectVnicForNicType without blocking; pair it with
            // EndDeselectVnicForNicType on this same client.
            return this.BeginInvoke("DeselectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeselectVnicForNicType(System.IAsyncResult asyncResult) {
            // Blocks until the request finishes and rethrows its fault, if any. The empty results
            // array is discarded.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeselectVnicForNicTypeAsync(VimApi.ManagedObjectReference _this, string nicType, string device) {
            // Uses null as the user state.
            this.DeselectVnicForNicTypeAsync(_this, nicType, device, null);
        }
        
        /// <remarks/>
        public void DeselectVnicForNicTypeAsync(VimApi.ManagedObjectReference _this, string nicType, string device, object userState) {
            // Lazily creates and caches the completion delegate the first time it is needed.
            if ((this.DeselectVnicForNicTypeOperationCompleted == null)) {
                this.DeselectVnicForNicTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeselectVnicForNicTypeOperationCompleted);
            }
            // InvokeAsync returns at once, and the outcome is posted later to
            // OnDeselectVnicForNicTypeOperationCompleted.
            this.InvokeAsync("DeselectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device}, this.DeselectVnicForNicTypeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base class's completion data into the public
        /// DeselectVnicForNicTypeCompleted event.
        /// </summary>
        private void OnDeselectVnicForNicTypeOperationCompleted(object arg) {
            if ((this.DeselectVnicForNicTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No results are forwarded, because the operation returns nothing.
                this.DeselectVnicForNicTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryCmmds(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("queries")] VimApi.HostVsanInternalSystemCmmdsQuery[] queries) {
            // XmlElementAttribute flattens the queries array, so each
            // HostVsanInternalSystemCmmdsQuery becomes its own sibling element named queries with
            // no wrapper. For example, two queries yield _this followed by two queries elements.
            object[] results = this.Invoke("QueryCmmds", new object[] {
                        _this,
                        queries});
            // The reply is a single string rather than typed objects, so any structure inside it
            // is left for the caller to parse. A missing returnval yields null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryCmmds(VimApi.ManagedObjectReference _this, VimApi.HostVsanInternalSystemCmmdsQuery[] queries, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of QueryCmmds. The query array is serialized the same flattened
            // way.
            return this.BeginInvoke("QueryCmmds", new object[] {
                        _this,
                        queries}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryCmmds(System.IAsyncResult asyncResult) {
            // Rethrows any fault of the BeginQueryCmmds request and then reads the string reply
            // from slot 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueryCmmdsAsync(VimApi.ManagedObjectReference _this, VimApi.HostVsanInternalSystemCmmdsQuery[] queries) {
            // Forwards with a null user state.
            this.QueryCmmdsAsync(_this, queries, null);
        }
        
        /// <remarks/>
        public void QueryCmmdsAsync(VimApi.ManagedObjectReference _this, VimApi.HostVsanInternalSystemCmmdsQuery[] queries, object userState) {
            // The cached-delegate check avoids allocating a new SendOrPostCallback on each
            // QueryCmmdsAsync call.
            if ((this.QueryCmmdsOperationCompleted == null)) {
                this.QueryCmmdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCmmdsOperationCompleted);
            }
            // The queries array is passed by reference into the argument array and is serialized
            // when the request is sent.
            this.InvokeAsync("QueryCmmds", new object[] {
                        _this,
                        queries}, this.QueryCmmdsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion of each event-style QueryCmmds call.
        /// </summary>
        private void OnQueryCmmdsOperationCompleted(object arg) {
            if ((this.QueryCmmdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // QueryCmmdsCompletedEventArgs receives the results array, so the string reply
                // travels with the error, cancellation and state information.
                this.QueryCmmdsCompleted(this, new QueryCmmdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryPhysicalVsanDisks(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("props")] string[] props) {
            // Each entry of props is sent as its own props element after _this. A null array and
            // an empty array both produce no props elements, so the server cannot tell them apart.
            object[] results = this.Invoke("QueryPhysicalVsanDisks", new object[] {
                        _this,
                        props});
            // The disk information comes back as one string from slot 0, or null when no returnval
            // was present.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPhysicalVsanDisks(VimApi.ManagedObjectReference _this, string[] props, System.AsyncCallback callback, object asyncState) {
            // Starts QueryPhysicalVsanDisks without blocking; EndQueryPhysicalVsanDisks collects
            // the string.
            return this.BeginInvoke("QueryPhysicalVsanDisks", new object[] {
                        _this,
                        props}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryPhysicalVsanDisks(System.IAsyncResult asyncResult) {
            // Blocks for the reply and rethrows any fault before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueryPhysicalVsanDisksAsync(VimApi.ManagedObjectReference _this, string[] props) {
            // The state object defaults to null.
            this.QueryPhysicalVsanDisksAsync(_this, props, null);
        }
        
        /// <remarks/>
        public void QueryPhysicalVsanDisksAsync(VimApi.ManagedObjectReference _this, string[] props, object userState) {
            // Built once and then cached, like the other completion delegates in this class.
            if ((this.QueryPhysicalVsanDisksOperationCompleted == null)) {
                this.QueryPhysicalVsanDisksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPhysicalVsanDisksOperationCompleted);
            }
            // Arguments must stay in the order _this, props to match the QueryPhysicalVsanDisks
            // signature.
            this.InvokeAsync("QueryPhysicalVsanDisks", new object[] {
                        _this,
                        props}, this.QueryPhysicalVsanDisksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryPhysicalVsanDisksCompleted on the captured context when the event-style call
        /// ends.
        /// </summary>
        private void OnQueryPhysicalVsanDisksOperationCompleted(object arg) {
            if ((this.QueryPhysicalVsanDisksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, error, cancellation and state are wrapped together for subscribers.
                this.QueryPhysicalVsanDisksCompleted(this, new QueryPhysicalVsanDisksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryVsanObjects(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids) {
            // Each UUID becomes a separate uuids element. For example, passing two UUIDs sends
            // _this followed by two uuids elements, while null or an empty array sends none.
            object[] results = this.Invoke("QueryVsanObjects", new object[] {
                        _this,
                        uuids});
            // The object data is returned as one string; a missing returnval becomes null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVsanObjects(VimApi.ManagedObjectReference _this, string[] uuids, System.AsyncCallback callback, object asyncState) {
            // Same request as QueryVsanObjects, issued without waiting.
            return this.BeginInvoke("QueryVsanObjects", new object[] {
                        _this,
                        uuids}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryVsanObjects(System.IAsyncResult asyncResult) {
            // Rethrows a failure of the BeginQueryVsanObjects request, then casts slot 0 to
            // string.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueryVsanObjectsAsync(VimApi.ManagedObjectReference _this, string[] uuids) {
            // Passes null as userState.
            this.QueryVsanObjectsAsync(_this, uuids, null);
        }
        
        /// <remarks/>
        public void QueryVsanObjectsAsync(VimApi.ManagedObjectReference _this, string[] uuids, object userState) {
            // The completion delegate is created only while the field is still null.
            if ((this.QueryVsanObjectsOperationCompleted == null)) {
                this.QueryVsanObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVsanObjectsOperationCompleted);
            }
            // The outcome reaches QueryVsanObjectsCompleted through the cached callback.
            this.InvokeAsync("QueryVsanObjects", new object[] {
                        _this,
                        uuids}, this.QueryVsanObjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion for QueryVsanObjectsAsync calls.
        /// </summary>
        private void OnQueryVsanObjectsOperationCompleted(object arg) {
            if ((this.QueryVsanObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array is forwarded, so subscribers can read the string reply through
                // QueryVsanObjectsCompletedEventArgs.
                this.QueryVsanObjectsCompleted(this, new QueryVsanObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryObjectsOnPhysicalVsanDisk(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("disks")] string[] disks) {
            // The disks array is flattened into repeated disks elements after _this, in array
            // order.
            object[] results = this.Invoke("QueryObjectsOnPhysicalVsanDisk", new object[] {
                        _this,
                        disks});
            // The reply is one string taken from slot 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryObjectsOnPhysicalVsanDisk(VimApi.ManagedObjectReference _this, string[] disks, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; EndQueryObjectsOnPhysicalVsanDisk returns the string.
            return this.BeginInvoke("QueryObjectsOnPhysicalVsanDisk", new object[] {
                        _this,
                        disks}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryObjectsOnPhysicalVsanDisk(System.IAsyncResult asyncResult) {
            // Waits for the request, rethrows its fault and reads slot 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueryObjectsOnPhysicalVsanDiskAsync(VimApi.ManagedObjectReference _this, string[] disks) {
            // Uses a null user state.
            this.QueryObjectsOnPhysicalVsanDiskAsync(_this, disks, null);
        }
        
        /// <remarks/>
        public void QueryObjectsOnPhysicalVsanDiskAsync(VimApi.ManagedObjectReference _this, string[] disks, object userState) {
            // The delegate is cached after its first creation.
            if ((this.QueryObjectsOnPhysicalVsanDiskOperationCompleted == null)) {
                this.QueryObjectsOnPhysicalVsanDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryObjectsOnPhysicalVsanDiskOperationCompleted);
            }
            // The positional order _this, disks must match the synchronous signature.
            this.InvokeAsync("QueryObjectsOnPhysicalVsanDisk", new object[] {
                        _this,
                        disks}, this.QueryObjectsOnPhysicalVsanDiskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Posted back on the captured context when the event-style call finishes.
        /// </summary>
        private void OnQueryObjectsOnPhysicalVsanDiskOperationCompleted(object arg) {
            if ((this.QueryObjectsOnPhysicalVsanDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The string reply travels inside QueryObjectsOnPhysicalVsanDiskCompletedEventArgs
                // together with any error.
                this.QueryObjectsOnPhysicalVsanDiskCompleted(this, new QueryObjectsOnPhysicalVsanDiskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] AbdicateDomOwnership(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids) {
            // The reply is declared as a flattened XmlElement array, so each returnval element in
            // the response becomes one string in the array held in slot 0.
            object[] results = this.Invoke("AbdicateDomOwnership", new object[] {
                        _this,
                        uuids});
            // Unlike the single-string queries here, this cast yields a string array.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAbdicateDomOwnership(VimApi.ManagedObjectReference _this, string[] uuids, System.AsyncCallback callback, object asyncState) {
            // Starts AbdicateDomOwnership without blocking; EndAbdicateDomOwnership returns the
            // string array.
            return this.BeginInvoke("AbdicateDomOwnership", new object[] {
                        _this,
                        uuids}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndAbdicateDomOwnership(System.IAsyncResult asyncResult) {
            // Rethrows any fault, then casts slot 0 to string[] exactly as the synchronous form
            // does.
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void AbdicateDomOwnershipAsync(VimApi.ManagedObjectReference _this, string[] uuids) {
            // Forwards with a null user state.
            this.AbdicateDomOwnershipAsync(_this, uuids, null);
        }
        
        /// <remarks/>
        public void AbdicateDomOwnershipAsync(VimApi.ManagedObjectReference _this, string[] uuids, object userState) {
            // Lazily creates and caches the completion callback.
            if ((this.AbdicateDomOwnershipOperationCompleted == null)) {
                this.AbdicateDomOwnershipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAbdicateDomOwnershipOperationCompleted);
            }
            // The uuids array is serialized when the request goes out.
            this.InvokeAsync("AbdicateDomOwnership", new object[] {
                        _this,
                        uuids}, this.AbdicateDomOwnershipOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of the event-style AbdicateDomOwnership call.
        /// </summary>
        private void OnAbdicateDomOwnershipOperationCompleted(object arg) {
            if ((this.AbdicateDomOwnershipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array holding the string array is passed to
                // AbdicateDomOwnershipCompletedEventArgs.
                this.AbdicateDomOwnershipCompleted(this, new AbdicateDomOwnershipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryVsanStatistics(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("labels")] string[] labels) {
            // Each label becomes its own labels element after _this, in array order.
            object[] results = this.Invoke("QueryVsanStatistics", new object[] {
                        _this,
                        labels});
            // The statistics arrive as one string, or null when returnval is missing.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVsanStatistics(VimApi.ManagedObjectReference _this, string[] labels, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of QueryVsanStatistics.
            return this.BeginInvoke("QueryVsanStatistics", new object[] {
                        _this,
                        labels}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryVsanStatistics(System.IAsyncResult asyncResult) {
            // Blocks until the BeginQueryVsanStatistics request ends and rethrows its fault, if
            // any.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueryVsanStatisticsAsync(VimApi.ManagedObjectReference _this, string[] labels) {
            this.QueryVsanStatisticsAsync(_this, labels, null);
        }
        
        /// <remarks/>
        public void QueryVsanStatisticsAsync(VimApi.ManagedObjectReference _this, string[] labels, object userState) {
            // Builds the completion delegate once and then reuses it.
            if ((this.QueryVsanStatisticsOperationCompleted == null)) {
                this.QueryVsanStatisticsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVsanStatisticsOperationCompleted);
            }
            this.InvokeAsync("QueryVsanStatistics", new object[] {
                        _this,
                        labels}, this.QueryVsanStatisticsOperationCompleted, userState);
        }
        
        private void OnQueryVsanStatisticsOperationCompleted(object arg) {
            if ((this.QueryVsanStatisticsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers get the string reply through QueryVsanStatisticsCompletedEventArgs.
                this.QueryVsanStatisticsCompleted(this, new QueryVsanStatisticsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureDomObject(VimApi.ManagedObjectReference _this, string uuid, string policy) {
            // Sends _this, uuid and policy in that order. Both trailing values are strings, so an
            // accidental swap compiles but puts the policy text under the uuid element. Nothing is
            // returned.
            this.Invoke("ReconfigureDomObject", new object[] {
                        _this,
                        uuid,
                        policy});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureDomObject(VimApi.ManagedObjectReference _this, string uuid, string policy, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form with the same three-argument order.
            return this.BeginInvoke("ReconfigureDomObject", new object[] {
                        _this,
                        uuid,
                        policy}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReconfigureDomObject(System.IAsyncResult asyncResult) {
            // Rethrows a failure of the BeginReconfigureDomObject request; there is no result to
            // return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconfigureDomObjectAsync(VimApi.ManagedObjectReference _this, string uuid, string policy) {
            this.ReconfigureDomObjectAsync(_this, uuid, policy, null);
        }
        
        /// <remarks/>
        public void ReconfigureDomObjectAsync(VimApi.ManagedObjectReference _this, string uuid, string policy, object userState) {
            // The delegate is created lazily and cached for later calls.
            if ((this.ReconfigureDomObjectOperationCompleted == null)) {
                this.ReconfigureDomObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureDomObjectOperationCompleted);
            }
            // The outcome reaches ReconfigureDomObjectCompleted through the cached callback, never
            // as an exception from this method.
            this.InvokeAsync("ReconfigureDomObject", new object[] {
                        _this,
                        uuid,
                        policy}, this.ReconfigureDomObjectOperationCompleted, userState);
        }
        
        private void OnReconfigureDomObjectOperationCompleted(object arg) {
            if ((this.ReconfigureDomObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only error, cancellation and user state are reported, because the operation
                // returns nothing.
                this.ReconfigureDomObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QuerySyncingVsanObjects(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids) {
            // Each UUID is sent as a separate uuids element after _this. A null array and an empty
            // array both send none.
            object[] results = this.Invoke("QuerySyncingVsanObjects", new object[] {
                        _this,
                        uuids});
            // Returns the string from slot 0 unchanged.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQuerySyncingVsanObjects(VimApi.ManagedObjectReference _this, string[] uuids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QuerySyncingVsanObjects", new object[] {
                        _this,
                        uuids}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQuerySyncingVsanObjects(System.IAsyncResult asyncResult) {
            // Waits for the BeginQuerySyncingVsanObjects request and rethrows any fault before the
            // cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QuerySyncingVsanObjectsAsync(VimApi.ManagedObjectReference _this, string[] uuids) {
            this.QuerySyncingVsanObjectsAsync(_this, uuids, null);
        }
        
        /// <remarks/>
        public void QuerySyncingVsanObjectsAsync(VimApi.ManagedObjectReference _this, string[] uuids, object userState) {
            // The completion delegate is shared across calls once it exists.
            if ((this.QuerySyncingVsanObjectsOperationCompleted == null)) {
                this.QuerySyncingVsanObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuerySyncingVsanObjectsOperationCompleted);
            }
            this.InvokeAsync("QuerySyncingVsanObjects", new object[] {
                        _this,
                        uuids}, this.QuerySyncingVsanObjectsOperationCompleted, userState);
        }
        
        private void OnQuerySyncingVsanObjectsOperationCompleted(object arg) {
            if ((this.QuerySyncingVsanObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The string reply is forwarded inside QuerySyncingVsanObjectsCompletedEventArgs.
                this.QuerySyncingVsanObjectsCompleted(this, new QuerySyncingVsanObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult[] RunVsanPhysicalDiskDiagnostics(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("disks")] string[] disks) {
            // Unlike the string-returning queries nearby, this operation's reply is deserialized
            // into typed HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult objects. Each
            // entry of disks is sent as its own disks element.
            object[] results = this.Invoke("RunVsanPhysicalDiskDiagnostics", new object[] {
                        _this,
                        disks});
            // Slot 0 is cast to the typed result array, so the caller gets objects instead of a
            // string to parse.
            return ((VimApi.HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRunVsanPhysicalDiskDiagnostics(VimApi.ManagedObjectReference _this, string[] disks, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RunVsanPhysicalDiskDiagnostics", new object[] {
                        _this,
                        disks}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult[] EndRunVsanPhysicalDiskDiagnostics(System.IAsyncResult asyncResult) {
            // Rethrows any fault, then casts slot 0 to the same typed array as the synchronous
            // form.
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult[])(results[0]));
        }
        
        /// <remarks/>
        public void RunVsanPhysicalDiskDiagnosticsAsync(VimApi.ManagedObjectReference _this, string[] disks) {
            this.RunVsanPhysicalDiskDiagnosticsAsync(_this, disks, null);
        }
        
        /// <remarks/>
        public void RunVsanPhysicalDiskDiagnosticsAsync(VimApi.ManagedObjectReference _this, string[] disks, object userState) {
            // Lazily creates and caches the completion callback.
            if ((this.RunVsanPhysicalDiskDiagnosticsOperationCompleted == null)) {
                this.RunVsanPhysicalDiskDiagnosticsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunVsanPhysicalDiskDiagnosticsOperationCompleted);
            }
            this.InvokeAsync("RunVsanPhysicalDiskDiagnostics", new object[] {
                        _this,
                        disks}, this.RunVsanPhysicalDiskDiagnosticsOperationCompleted, userState);
        }
        
        private void OnRunVsanPhysicalDiskDiagnosticsOperationCompleted(object arg) {
            if ((this.RunVsanPhysicalDiskDiagnosticsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed results array travels inside
                // RunVsanPhysicalDiskDiagnosticsCompletedEventArgs.
                this.RunVsanPhysicalDiskDiagnosticsCompleted(this, new RunVsanPhysicalDiskDiagnosticsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string GetVsanObjExtAttrs(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids) {
            // The uuids array is flattened into repeated uuids elements after _this, and the reply
            // is read from the returnval element.
            object[] results = this.Invoke("GetVsanObjExtAttrs", new object[] {
                        _this,
                        uuids});
            // Returns the attributes as one string, or null when no returnval came back.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetVsanObjExtAttrs(VimApi.ManagedObjectReference _this, string[] uuids, System.AsyncCallback callback, object asyncState) {
            // Starts GetVsanObjExtAttrs without blocking. The IAsyncResult returned here must
            // later be handed to the base class's EndInvoke, and slot 0 of its result cast to
            // string, to obtain the reply.
            return this.BeginInvoke("GetVsanObjExtAttrs", new object[] {
                        _this,
                        uuids}, callback, asyncState);
        }
    }
}
