#pragma warning disable 1591

namespace VimApi {
    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Finishes an asynchronous GetVsanObjExtAttrs call. EndInvoke blocks until the reply is
        /// parsed and rethrows any fault raised during the call. Index 0 of the returned values
        /// holds the string read from the returnval element.
        /// </summary>
        public string EndGetVsanObjExtAttrs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, so the completion event cannot tell overlapping calls
        /// apart by UserState.
        /// </summary>
        public void GetVsanObjExtAttrsAsync(ManagedObjectReference _this, string[] uuids) {
            this.GetVsanObjExtAttrsAsync(_this, uuids, null);
        }
        
        /// <summary>
        /// Returns at once without a result. The outcome arrives later through
        /// OnGetVsanObjExtAttrsOperationCompleted, and userState comes back unchanged as the event
        /// args' UserState so a caller can match a completion to its request.
        /// </summary>
        public void GetVsanObjExtAttrsAsync(ManagedObjectReference _this, string[] uuids, object userState) {
            // The delegate is built once on first use and cached in the field, so later calls
            // reuse the same instance instead of allocating a new one each time.
            if ((this.GetVsanObjExtAttrsOperationCompleted == null)) {
                this.GetVsanObjExtAttrsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVsanObjExtAttrsOperationCompleted);
            }
            // InvokeAsync captures the caller's SynchronizationContext and posts the completion
            // callback to it, so on a UI thread the event is raised on that thread and not on a
            // pool thread.
            this.InvokeAsync("GetVsanObjExtAttrs", new object[] {
                        _this,
                        uuids}, this.GetVsanObjExtAttrsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once the request has finished. The protocol base passes an
        /// InvokeCompletedEventArgs, and its Results, Error, Cancelled and UserState are copied
        /// into the typed event args. With no subscriber, the outcome, including any error, is not
        /// surfaced anywhere.
        /// </summary>
        private void OnGetVsanObjExtAttrsOperationCompleted(object arg) {
            if ((this.GetVsanObjExtAttrsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVsanObjExtAttrsCompleted(this, new GetVsanObjExtAttrsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The first argument is the SOAPAction header value. With Literal use and Wrapped style,
        /// the parameters become child elements of one element named after the method in urn:vim25,
        /// and the reply's returnval child supplies the result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VsanPolicySatisfiability[] ReconfigurationSatisfiable(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("pcbs")] VsanPolicyChangeBatch[] pcbs, bool ignoreSatisfiability, [System.Xml.Serialization.XmlIgnoreAttribute()] bool ignoreSatisfiabilitySpecified) {
            // The method name string must match this method, because the protocol uses it to look
            // up the message layout built from these attributes. Values are mapped to parameters
            // by position. ignoreSatisfiabilitySpecified is XmlIgnore and is never written itself.
            // Under the XmlSerializer Specified convention, a false value leaves
            // ignoreSatisfiability out even when it is true.
            object[] results = this.Invoke("ReconfigurationSatisfiable", new object[] {
                        _this,
                        pcbs,
                        ignoreSatisfiability,
                        ignoreSatisfiabilitySpecified});
            // Index 0 holds the deserialized returnval. The cast must match the declared return
            // type for the reply to be read without an InvalidCastException.
            return ((VsanPolicySatisfiability[])(results[0]));
        }
        
        /// <summary>
        /// Sends the same four values as ReconfigurationSatisfiable without blocking. callback
        /// fires when the reply arrives, after which EndReconfigurationSatisfiable must be called
        /// with the returned IAsyncResult to obtain the result or the fault.
        /// </summary>
        public System.IAsyncResult BeginReconfigurationSatisfiable(ManagedObjectReference _this, VsanPolicyChangeBatch[] pcbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigurationSatisfiable", new object[] {
                        _this,
                        pcbs,
                        ignoreSatisfiability,
                        ignoreSatisfiabilitySpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if the reply has not arrived yet. A failure of the call is thrown here, not from
        /// the Begin method.
        /// </summary>
        public VsanPolicySatisfiability[] EndReconfigurationSatisfiable(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VsanPolicySatisfiability[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState to the overload that does the work.
        /// </summary>
        public void ReconfigurationSatisfiableAsync(ManagedObjectReference _this, VsanPolicyChangeBatch[] pcbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified) {
            this.ReconfigurationSatisfiableAsync(_this, pcbs, ignoreSatisfiability, ignoreSatisfiabilitySpecified, null);
        }
        
        /// <summary>
        /// Event-based form whose result reaches ReconfigurationSatisfiableCompleted subscribers.
        /// The argument order must stay identical to the blocking method's parameter list.
        /// </summary>
        public void ReconfigurationSatisfiableAsync(ManagedObjectReference _this, VsanPolicyChangeBatch[] pcbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified, object userState) {
            // One cached delegate serves every outstanding ReconfigurationSatisfiable call, so
            // userState is the only thing that distinguishes their completions.
            if ((this.ReconfigurationSatisfiableOperationCompleted == null)) {
                this.ReconfigurationSatisfiableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigurationSatisfiableOperationCompleted);
            }
            this.InvokeAsync("ReconfigurationSatisfiable", new object[] {
                        _this,
                        pcbs,
                        ignoreSatisfiability,
                        ignoreSatisfiabilitySpecified}, this.ReconfigurationSatisfiableOperationCompleted, userState);
        }
        
        /// <summary>
        /// Copies all four completion values unchanged into
        /// ReconfigurationSatisfiableCompletedEventArgs, so Error and Cancelled reach the handler
        /// as the protocol reported them.
        /// </summary>
        private void OnReconfigurationSatisfiableOperationCompleted(object arg) {
            if ((this.ReconfigurationSatisfiableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigurationSatisfiableCompleted(this, new ReconfigurationSatisfiableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same message shape and return type as ReconfigurationSatisfiable, but items go out under
        /// the element name npbs. Because XmlElementAttribute sits on an array, each item becomes
        /// its own sibling npbs element, and a null or empty array sends none.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VsanPolicySatisfiability[] CanProvisionObjects(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("npbs")] VsanNewPolicyBatch[] npbs, bool ignoreSatisfiability, [System.Xml.Serialization.XmlIgnoreAttribute()] bool ignoreSatisfiabilitySpecified) {
            // Passing true and true writes an ignoreSatisfiability element set to true. Passing
            // true and false sends no such element at all.
            object[] results = this.Invoke("CanProvisionObjects", new object[] {
                        _this,
                        npbs,
                        ignoreSatisfiability,
                        ignoreSatisfiabilitySpecified});
            return ((VsanPolicySatisfiability[])(results[0]));
        }
        
        /// <summary>
        /// Pair the returned IAsyncResult with EndCanProvisionObjects, so the cast there matches
        /// this operation's reply type.
        /// </summary>
        public System.IAsyncResult BeginCanProvisionObjects(ManagedObjectReference _this, VsanNewPolicyBatch[] npbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CanProvisionObjects", new object[] {
                        _this,
                        npbs,
                        ignoreSatisfiability,
                        ignoreSatisfiabilitySpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Any exception from the call surfaces here. The result is the VsanPolicySatisfiability
        /// array taken from index 0.
        /// </summary>
        public VsanPolicySatisfiability[] EndCanProvisionObjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VsanPolicySatisfiability[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CanProvisionObjectsAsync(ManagedObjectReference _this, VsanNewPolicyBatch[] npbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified) {
            this.CanProvisionObjectsAsync(_this, npbs, ignoreSatisfiability, ignoreSatisfiabilitySpecified, null);
        }
        
        /// <summary>
        /// Starts CanProvisionObjects without blocking. The result is delivered through
        /// CanProvisionObjectsCompleted.
        /// </summary>
        public void CanProvisionObjectsAsync(ManagedObjectReference _this, VsanNewPolicyBatch[] npbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified, object userState) {
            if ((this.CanProvisionObjectsOperationCompleted == null)) {
                this.CanProvisionObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCanProvisionObjectsOperationCompleted);
            }
            // The argument array repeats the blocking method's order, including the Specified flag
            // placed after its value.
            this.InvokeAsync("CanProvisionObjects", new object[] {
                        _this,
                        npbs,
                        ignoreSatisfiability,
                        ignoreSatisfiabilitySpecified}, this.CanProvisionObjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CanProvisionObjectsCompleted only when it has subscribers, with the base args
        /// copied into the typed class.
        /// </summary>
        private void OnCanProvisionObjectsOperationCompleted(object arg) {
            if ((this.CanProvisionObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CanProvisionObjectsCompleted(this, new CanProvisionObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Each uuid goes out as a separate uuids element. force is optional on the wire, so a call
        /// with force true and forceSpecified false sends no force element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostVsanInternalSystemDeleteVsanObjectsResult[] DeleteVsanObjects(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // The order _this, uuids, force, forceSpecified must match the parameter list, because
            // the protocol binds values by position.
            object[] results = this.Invoke("DeleteVsanObjects", new object[] {
                        _this,
                        uuids,
                        force,
                        forceSpecified});
            // The reply is read as an array of HostVsanInternalSystemDeleteVsanObjectsResult from
            // the returnval elements.
            return ((HostVsanInternalSystemDeleteVsanObjectsResult[])(results[0]));
        }
        
        /// <summary>
        /// Begin half for DeleteVsanObjects. The array layout is the same as the blocking call.
        /// </summary>
        public System.IAsyncResult BeginDeleteVsanObjects(ManagedObjectReference _this, string[] uuids, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteVsanObjects", new object[] {
                        _this,
                        uuids,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Call once per Begin call. It blocks until completion and rethrows any fault.
        /// </summary>
        public HostVsanInternalSystemDeleteVsanObjectsResult[] EndDeleteVsanObjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostVsanInternalSystemDeleteVsanObjectsResult[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DeleteVsanObjectsAsync(ManagedObjectReference _this, string[] uuids, bool force, bool forceSpecified) {
            this.DeleteVsanObjectsAsync(_this, uuids, force, forceSpecified, null);
        }
        
        /// <summary>
        /// Reports its result through DeleteVsanObjectsCompleted rather than a return value.
        /// </summary>
        public void DeleteVsanObjectsAsync(ManagedObjectReference _this, string[] uuids, bool force, bool forceSpecified, object userState) {
            if ((this.DeleteVsanObjectsOperationCompleted == null)) {
                this.DeleteVsanObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVsanObjectsOperationCompleted);
            }
            // Hands the cached delegate and userState to InvokeAsync, which returns before the
            // reply is sent back.
            this.InvokeAsync("DeleteVsanObjects", new object[] {
                        _this,
                        uuids,
                        force,
                        forceSpecified}, this.DeleteVsanObjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion into DeleteVsanObjectsCompletedEventArgs when a handler is
        /// attached.
        /// </summary>
        private void OnDeleteVsanObjectsOperationCompleted(object arg) {
            if ((this.DeleteVsanObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteVsanObjectsCompleted(this, new DeleteVsanObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// newVersion has no Specified flag, so the int is always serialized. A newVersion of 0 is
        /// sent as an element with value 0, not omitted.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostVsanInternalSystemVsanObjectOperationResult[] UpgradeVsanObjects(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids, int newVersion) {
            // Three values in parameter order. There is no flag slot because every parameter is
            // always written.
            object[] results = this.Invoke("UpgradeVsanObjects", new object[] {
                        _this,
                        uuids,
                        newVersion});
            // The result array type differs from DeleteVsanObjects even though the request uses
            // the same uuids element.
            return ((HostVsanInternalSystemVsanObjectOperationResult[])(results[0]));
        }
        
        /// <summary>
        /// Begin half for UpgradeVsanObjects. It must be finished with EndUpgradeVsanObjects.
        /// </summary>
        public System.IAsyncResult BeginUpgradeVsanObjects(ManagedObjectReference _this, string[] uuids, int newVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpgradeVsanObjects", new object[] {
                        _this,
                        uuids,
                        newVersion}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the per-object results or rethrows the call's fault.
        /// </summary>
        public HostVsanInternalSystemVsanObjectOperationResult[] EndUpgradeVsanObjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostVsanInternalSystemVsanObjectOperationResult[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UpgradeVsanObjectsAsync(ManagedObjectReference _this, string[] uuids, int newVersion) {
            this.UpgradeVsanObjectsAsync(_this, uuids, newVersion, null);
        }
        
        /// <summary>
        /// Event-based form. The result arrives through UpgradeVsanObjectsCompleted.
        /// </summary>
        public void UpgradeVsanObjectsAsync(ManagedObjectReference _this, string[] uuids, int newVersion, object userState) {
            if ((this.UpgradeVsanObjectsOperationCompleted == null)) {
                this.UpgradeVsanObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVsanObjectsOperationCompleted);
            }
            this.InvokeAsync("UpgradeVsanObjects", new object[] {
                        _this,
                        uuids,
                        newVersion}, this.UpgradeVsanObjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skips all work when no handler is attached to UpgradeVsanObjectsCompleted.
        /// </summary>
        private void OnUpgradeVsanObjectsOperationCompleted(object arg) {
            if ((this.UpgradeVsanObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpgradeVsanObjectsCompleted(this, new UpgradeVsanObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Two optional ints are each gated by their own flag. For example, limit 50 with
        /// limitSpecified true and version 7 with versionSpecified false sends a limit element of
        /// 50 and no version element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] QueryVsanObjectUuidsByFilter(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids, int limit, [System.Xml.Serialization.XmlIgnoreAttribute()] bool limitSpecified, int version, [System.Xml.Serialization.XmlIgnoreAttribute()] bool versionSpecified) {
            // Six values follow the parameter order. The flags sit right after the value they
            // govern, even though they produce no element themselves.
            object[] results = this.Invoke("QueryVsanObjectUuidsByFilter", new object[] {
                        _this,
                        uuids,
                        limit,
                        limitSpecified,
                        version,
                        versionSpecified});
            // The reply is a plain string array read from the repeated returnval elements.
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Begin form with the same six-value layout as the blocking call.
        /// </summary>
        public System.IAsyncResult BeginQueryVsanObjectUuidsByFilter(ManagedObjectReference _this, string[] uuids, int limit, bool limitSpecified, int version, bool versionSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVsanObjectUuidsByFilter", new object[] {
                        _this,
                        uuids,
                        limit,
                        limitSpecified,
                        version,
                        versionSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the reply is parsed, then returns the string array or throws the call's
        /// fault.
        /// </summary>
        public string[] EndQueryVsanObjectUuidsByFilter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryVsanObjectUuidsByFilterAsync(ManagedObjectReference _this, string[] uuids, int limit, bool limitSpecified, int version, bool versionSpecified) {
            this.QueryVsanObjectUuidsByFilterAsync(_this, uuids, limit, limitSpecified, version, versionSpecified, null);
        }
        
        /// <summary>
        /// Non-blocking form whose string array result reaches
        /// QueryVsanObjectUuidsByFilterCompleted.
        /// </summary>
        public void QueryVsanObjectUuidsByFilterAsync(ManagedObjectReference _this, string[] uuids, int limit, bool limitSpecified, int version, bool versionSpecified, object userState) {
            if ((this.QueryVsanObjectUuidsByFilterOperationCompleted == null)) {
                this.QueryVsanObjectUuidsByFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVsanObjectUuidsByFilterOperationCompleted);
            }
            // The flags must keep their positions here too, or values would bind to the wrong
            // parameters.
            this.InvokeAsync("QueryVsanObjectUuidsByFilter", new object[] {
                        _this,
                        uuids,
                        limit,
                        limitSpecified,
                        version,
                        versionSpecified}, this.QueryVsanObjectUuidsByFilterOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the base completion args into QueryVsanObjectUuidsByFilterCompletedEventArgs when
        /// a handler exists.
        /// </summary>
        private void OnQueryVsanObjectUuidsByFilterOperationCompleted(object arg) {
            if ((this.QueryVsanObjectUuidsByFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryVsanObjectUuidsByFilterCompleted(this, new QueryVsanObjectUuidsByFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Each canonicalName item is sent as a repeated canonicalName element. A null array sends
        /// only the _this element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VsanHostDiskResult[] QueryDisksForVsan(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("canonicalName")] string[] canonicalName) {
            // Two values, _this then canonicalName, in parameter order.
            object[] results = this.Invoke("QueryDisksForVsan", new object[] {
                        _this,
                        canonicalName});
            return ((VsanHostDiskResult[])(results[0]));
        }
        
        /// <summary>
        /// Begin form. It must be finished with EndQueryDisksForVsan.
        /// </summary>
        public System.IAsyncResult BeginQueryDisksForVsan(ManagedObjectReference _this, string[] canonicalName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDisksForVsan", new object[] {
                        _this,
                        canonicalName}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the VsanHostDiskResult array from index 0, or throws the call's fault.
        /// </summary>
        public VsanHostDiskResult[] EndQueryDisksForVsan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VsanHostDiskResult[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryDisksForVsanAsync(ManagedObjectReference _this, string[] canonicalName) {
            this.QueryDisksForVsanAsync(_this, canonicalName, null);
        }
        
        /// <summary>
        /// Result is delivered through QueryDisksForVsanCompleted.
        /// </summary>
        public void QueryDisksForVsanAsync(ManagedObjectReference _this, string[] canonicalName, object userState) {
            if ((this.QueryDisksForVsanOperationCompleted == null)) {
                this.QueryDisksForVsanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDisksForVsanOperationCompleted);
            }
            this.InvokeAsync("QueryDisksForVsan", new object[] {
                        _this,
                        canonicalName}, this.QueryDisksForVsanOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryDisksForVsanCompleted with the copied completion values when subscribed.
        /// </summary>
        private void OnQueryDisksForVsanOperationCompleted(object arg) {
            if ((this.QueryDisksForVsanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDisksForVsanCompleted(this, new QueryDisksForVsanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns as soon as the reply carrying a ManagedObjectReference is parsed. The proxy
        /// waits for nothing beyond that single HTTP exchange.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AddDisks_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("disk")] HostScsiDisk[] disk) {
            // Sends _this followed by one disk element per HostScsiDisk item.
            object[] results = this.Invoke("AddDisks_Task", new object[] {
                        _this,
                        disk});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form for AddDisks_Task with the same two-value layout.
        /// </summary>
        public System.IAsyncResult BeginAddDisks_Task(ManagedObjectReference _this, HostScsiDisk[] disk, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddDisks_Task", new object[] {
                        _this,
                        disk}, callback, asyncState);
        }
        
        /// <summary>
        /// The result is the ManagedObjectReference from the reply, or the call's fault is thrown.
        /// </summary>
        public ManagedObjectReference EndAddDisks_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AddDisks_TaskAsync(ManagedObjectReference _this, HostScsiDisk[] disk) {
            this.AddDisks_TaskAsync(_this, disk, null);
        }
        
        /// <summary>
        /// Non-blocking form. The returned reference reaches AddDisks_TaskCompleted.
        /// </summary>
        public void AddDisks_TaskAsync(ManagedObjectReference _this, HostScsiDisk[] disk, object userState) {
            if ((this.AddDisks_TaskOperationCompleted == null)) {
                this.AddDisks_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDisks_TaskOperationCompleted);
            }
            this.InvokeAsync("AddDisks_Task", new object[] {
                        _this,
                        disk}, this.AddDisks_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddDisks_TaskCompleted with the copied completion values when it has subscribers.
        /// </summary>
        private void OnAddDisks_TaskOperationCompleted(object arg) {
            if ((this.AddDisks_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddDisks_TaskCompleted(this, new AddDisks_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends each VsanHostDiskMapping as a mapping element and returns the
        /// ManagedObjectReference found in returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InitializeDisks_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("mapping")] VsanHostDiskMapping[] mapping) {
            // Two values, _this then mapping, bound by position.
            object[] results = this.Invoke("InitializeDisks_Task", new object[] {
                        _this,
                        mapping});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form. It must be finished with EndInitializeDisks_Task.
        /// </summary>
        public System.IAsyncResult BeginInitializeDisks_Task(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InitializeDisks_Task", new object[] {
                        _this,
                        mapping}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks for the reply, then returns the reference or rethrows the fault.
        /// </summary>
        public ManagedObjectReference EndInitializeDisks_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void InitializeDisks_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping) {
            this.InitializeDisks_TaskAsync(_this, mapping, null);
        }
        
        /// <summary>
        /// Result is delivered through InitializeDisks_TaskCompleted.
        /// </summary>
        public void InitializeDisks_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, object userState) {
            if ((this.InitializeDisks_TaskOperationCompleted == null)) {
                this.InitializeDisks_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitializeDisks_TaskOperationCompleted);
            }
            this.InvokeAsync("InitializeDisks_Task", new object[] {
                        _this,
                        mapping}, this.InitializeDisks_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Copies the base completion values into InitializeDisks_TaskCompletedEventArgs when a
        /// handler exists.
        /// </summary>
        private void OnInitializeDisks_TaskOperationCompleted(object arg) {
            if ((this.InitializeDisks_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InitializeDisks_TaskCompleted(this, new InitializeDisks_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// maintenanceSpec is a reference-typed parameter without IsNullable, so passing null
        /// leaves its element out. timeout is written only when timeoutSpecified is true, so a
        /// timeout of 30 with the flag false sends no timeout element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RemoveDisk_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("disk")] HostScsiDisk[] disk, HostMaintenanceSpec maintenanceSpec, int timeout, [System.Xml.Serialization.XmlIgnoreAttribute()] bool timeoutSpecified) {
            // Five values in parameter order, with timeoutSpecified directly after timeout.
            object[] results = this.Invoke("RemoveDisk_Task", new object[] {
                        _this,
                        disk,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form with the same five-value layout. It must be finished with EndRemoveDisk_Task.
        /// </summary>
        public System.IAsyncResult BeginRemoveDisk_Task(ManagedObjectReference _this, HostScsiDisk[] disk, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveDisk_Task", new object[] {
                        _this,
                        disk,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ManagedObjectReference or throws the call's fault.
        /// </summary>
        public ManagedObjectReference EndRemoveDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RemoveDisk_TaskAsync(ManagedObjectReference _this, HostScsiDisk[] disk, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified) {
            this.RemoveDisk_TaskAsync(_this, disk, maintenanceSpec, timeout, timeoutSpecified, null);
        }
        
        /// <summary>
        /// Event-based form. The reference arrives through RemoveDisk_TaskCompleted.
        /// </summary>
        public void RemoveDisk_TaskAsync(ManagedObjectReference _this, HostScsiDisk[] disk, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified, object userState) {
            if ((this.RemoveDisk_TaskOperationCompleted == null)) {
                this.RemoveDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveDisk_TaskOperationCompleted);
            }
            // Keeps the argument order of the blocking method, so the flag stays tied to timeout.
            this.InvokeAsync("RemoveDisk_Task", new object[] {
                        _this,
                        disk,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified}, this.RemoveDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveDisk_TaskCompleted only when it has subscribers.
        /// </summary>
        private void OnRemoveDisk_TaskOperationCompleted(object arg) {
            if ((this.RemoveDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveDisk_TaskCompleted(this, new RemoveDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same message shape as RemoveDisk_Task except that the first list is VsanHostDiskMapping
        /// items under the element name mapping. The null and Specified rules for maintenanceSpec
        /// and timeout are the same.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RemoveDiskMapping_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("mapping")] VsanHostDiskMapping[] mapping, HostMaintenanceSpec maintenanceSpec, int timeout, [System.Xml.Serialization.XmlIgnoreAttribute()] bool timeoutSpecified) {
            // Five values bound by position. Moving timeoutSpecified would make it govern the
            // wrong value.
            object[] results = this.Invoke("RemoveDiskMapping_Task", new object[] {
                        _this,
                        mapping,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form for RemoveDiskMapping_Task. It must be finished with
        /// EndRemoveDiskMapping_Task.
        /// </summary>
        public System.IAsyncResult BeginRemoveDiskMapping_Task(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveDiskMapping_Task", new object[] {
                        _this,
                        mapping,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until completion, then returns the reference or rethrows the fault.
        /// </summary>
        public ManagedObjectReference EndRemoveDiskMapping_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RemoveDiskMapping_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified) {
            this.RemoveDiskMapping_TaskAsync(_this, mapping, maintenanceSpec, timeout, timeoutSpecified, null);
        }
        
        /// <summary>
        /// Non-blocking form whose result reaches RemoveDiskMapping_TaskCompleted.
        /// </summary>
        public void RemoveDiskMapping_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified, object userState) {
            if ((this.RemoveDiskMapping_TaskOperationCompleted == null)) {
                this.RemoveDiskMapping_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveDiskMapping_TaskOperationCompleted);
            }
            // The cached delegate and userState go to InvokeAsync. The method returns before any
            // reply.
            this.InvokeAsync("RemoveDiskMapping_Task", new object[] {
                        _this,
                        mapping,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified}, this.RemoveDiskMapping_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds RemoveDiskMapping_TaskCompletedEventArgs from the four base completion values and
        /// raises the event when subscribed.
        /// </summary>
        private void OnRemoveDiskMapping_TaskOperationCompleted(object arg) {
            if ((this.RemoveDiskMapping_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveDiskMapping_TaskCompleted(this, new RemoveDiskMapping_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
