/*
 * Client-side SOAP proxy calls on VimService for crypto key and KMIP server operations, each sent
 * as a wrapped, literal request in the urn:vim25 namespace. Most operations come in a blocking
 * form built on Invoke, a Begin/End pair built on BeginInvoke and EndInvoke, and two event-based
 * overloads built on InvokeAsync, where the shorter overload forwards a null userState. Every form
 * sends the same object array under the same operation name, and typed results are cast from
 * element zero of the returned array. The event-based path keeps one SendOrPostCallback per
 * operation in a field created on first use. The matching private On...Completed method unpacks
 * the InvokeCompletedEventArgs and raises the operation's Completed event, with typed event args
 * where a value comes back and plain AsyncCompletedEventArgs where it does not.
 */
namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void RemoveKeyAsync(ManagedObjectReference _this, CryptoKeyId key, bool force, object userState) {
            // The completion delegate is built on the first asynchronous RemoveKey call and kept
            // in a field, so later calls reuse one SendOrPostCallback instead of allocating a new
            // one each time.
            if ((this.RemoveKeyOperationCompleted == null)) {
                this.RemoveKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveKeyOperationCompleted);
            }
            // The array order _this, key, force is the order of the request's parameters, and
            // changing it would put values under the wrong elements. userState comes back
            // unchanged in the completion args, which is how a caller tells overlapping RemoveKey
            // calls apart.
            this.InvokeAsync("RemoveKey", new object[] {
                        _this,
                        key,
                        force}, this.RemoveKeyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs that InvokeAsync built for this call. RemoveKey
        /// returns no value, so only the error, the cancelled flag and userState are forwarded and
        /// the Results array is ignored.
        /// </summary>
        private void OnRemoveKeyOperationCompleted(object arg) {
            if ((this.RemoveKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // InvokeAsync posts this callback through the synchronization context captured
                // when the call started, so in a UI application the Completed handlers run on the
                // thread that began the call.
                this.RemoveKeyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CryptoKeyResult[] RemoveKeys(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("keys")] CryptoKeyId[] keys, bool force) {
            // Invoke serializes the three values into one wrapped RemoveKeys request and blocks
            // until the reply arrives. A SOAP fault surfaces as a SoapException here instead of a
            // result. Because of the XmlElement attribute, each entry of keys becomes its own
            // repeated keys element, not an item inside a wrapper element.
            object[] results = this.Invoke("RemoveKeys", new object[] {
                        _this,
                        keys,
                        force});
            // results[0] holds the deserialized returnval elements, one array entry per element,
            // so the cast relies on the reply matching the CryptoKeyResult mapping declared on
            // this method.
            return ((CryptoKeyResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveKeys(ManagedObjectReference _this, CryptoKeyId[] keys, bool force, System.AsyncCallback callback, object asyncState) {
            // Sends the same RemoveKeys request without blocking. The returned IAsyncResult must
            // later go to EndRemoveKeys. callback fires once the reply or a failure arrives, and
            // asyncState rides on the IAsyncResult for the callback to read.
            return this.BeginInvoke("RemoveKeys", new object[] {
                        _this,
                        keys,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public CryptoKeyResult[] EndRemoveKeys(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running and rethrows any failure from it, so
            // faults from a BeginRemoveKeys call appear here and not in Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((CryptoKeyResult[])(results[0]));
        }
        
        /// <remarks/>
        public void RemoveKeysAsync(ManagedObjectReference _this, CryptoKeyId[] keys, bool force) {
            // Forwards a null userState, which leaves the completion handler with no way to tell
            // this call from another pending RemoveKeys call.
            this.RemoveKeysAsync(_this, keys, force, null);
        }
        
        /// <remarks/>
        public void RemoveKeysAsync(ManagedObjectReference _this, CryptoKeyId[] keys, bool force, object userState) {
            // Same lazy, once-only creation of the completion delegate as for RemoveKey, held in a
            // separate field so the two operations raise separate events.
            if ((this.RemoveKeysOperationCompleted == null)) {
                this.RemoveKeysOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveKeysOperationCompleted);
            }
            this.InvokeAsync("RemoveKeys", new object[] {
                        _this,
                        keys,
                        force}, this.RemoveKeysOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unlike RemoveKey, this passes invokeArgs.Results into RemoveKeysCompletedEventArgs so
        /// handlers can read the returned CryptoKeyResult array alongside the error state.
        /// </summary>
        private void OnRemoveKeysOperationCompleted(object arg) {
            if ((this.RemoveKeysCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveKeysCompleted(this, new RemoveKeysCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CryptoKeyId[] ListKeys(ManagedObjectReference _this, int limit, [System.Xml.Serialization.XmlIgnoreAttribute()] bool limitSpecified) {
            // limitSpecified carries XmlIgnore, so it is never sent as an element of its own.
            // Under the XmlSerializer Specified convention it only decides whether limit is
            // written. For example, limit 0 with limitSpecified false sends no limit element at
            // all, while limit 0 with limitSpecified true sends an explicit 0.
            object[] results = this.Invoke("ListKeys", new object[] {
                        _this,
                        limit,
                        limitSpecified});
            // A reply with several returnval elements yields a CryptoKeyId array with one entry
            // per element.
            return ((CryptoKeyId[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListKeys(ManagedObjectReference _this, int limit, bool limitSpecified, System.AsyncCallback callback, object asyncState) {
            // limitSpecified sits in the same array position as in ListKeys, so the same rule
            // about omitting limit applies to this non-blocking form.
            return this.BeginInvoke("ListKeys", new object[] {
                        _this,
                        limit,
                        limitSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public CryptoKeyId[] EndListKeys(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The cast matches the synchronous ListKeys, so both forms return the same CryptoKeyId
            // array shape.
            return ((CryptoKeyId[])(results[0]));
        }
        
        /// <remarks/>
        public void ListKeysAsync(ManagedObjectReference _this, int limit, bool limitSpecified) {
            // A null userState here means ListKeysCompleted handlers receive null in UserState.
            this.ListKeysAsync(_this, limit, limitSpecified, null);
        }
        
        /// <remarks/>
        public void ListKeysAsync(ManagedObjectReference _this, int limit, bool limitSpecified, object userState) {
            if ((this.ListKeysOperationCompleted == null)) {
                this.ListKeysOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListKeysOperationCompleted);
            }
            // The three values follow the same order as in ListKeys, with limitSpecified still
            // deciding whether limit is serialized.
            this.InvokeAsync("ListKeys", new object[] {
                        _this,
                        limit,
                        limitSpecified}, this.ListKeysOperationCompleted, userState);
        }
        
        private void OnListKeysOperationCompleted(object arg) {
            // When ListKeysCompleted is null, the listed keys and any fault are dropped.
            if ((this.ListKeysCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // ListKeysCompletedEventArgs receives the whole Results array, from which the
                // listed keys are taken.
                this.ListKeysCompleted(this, new ListKeysCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CryptoManagerHostPrepare(ManagedObjectReference _this) {
            // CryptoManagerHostPrepare returns no value, so the object array from Invoke is
            // dropped and only a thrown fault tells the caller the call failed.
            this.Invoke("CryptoManagerHostPrepare", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCryptoManagerHostPrepare(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CryptoManagerHostPrepare", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCryptoManagerHostPrepare(System.IAsyncResult asyncResult) {
            // Calling EndInvoke is still needed even though nothing is returned, because it is
            // where a fault from the non-blocking form is rethrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CryptoManagerHostPrepareAsync(ManagedObjectReference _this) {
            this.CryptoManagerHostPrepareAsync(_this, null);
        }
        
        /// <remarks/>
        public void CryptoManagerHostPrepareAsync(ManagedObjectReference _this, object userState) {
            // The prepare operation keeps its own completion delegate field, created on first use
            // like the others.
            if ((this.CryptoManagerHostPrepareOperationCompleted == null)) {
                this.CryptoManagerHostPrepareOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCryptoManagerHostPrepareOperationCompleted);
            }
            this.InvokeAsync("CryptoManagerHostPrepare", new object[] {
                        _this}, this.CryptoManagerHostPrepareOperationCompleted, userState);
        }
        
        private void OnCryptoManagerHostPrepareOperationCompleted(object arg) {
            // When CryptoManagerHostPrepareCompleted is null, a failed prepare goes unnoticed by the caller.
            if ((this.CryptoManagerHostPrepareCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is enough because the operation has no result to
                // pass on.
                this.CryptoManagerHostPrepareCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CryptoManagerHostEnable(ManagedObjectReference _this, CryptoKeyPlain initialKey) {
            // initialKey is serialized as a CryptoKeyPlain element after _this, and the call
            // blocks until the enable request is answered or faults.
            this.Invoke("CryptoManagerHostEnable", new object[] {
                        _this,
                        initialKey});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCryptoManagerHostEnable(ManagedObjectReference _this, CryptoKeyPlain initialKey, System.AsyncCallback callback, object asyncState) {
            // Same two-element array as CryptoManagerHostEnable, so the request built here is
            // identical to the blocking form.
            return this.BeginInvoke("CryptoManagerHostEnable", new object[] {
                        _this,
                        initialKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCryptoManagerHostEnable(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CryptoManagerHostEnableAsync(ManagedObjectReference _this, CryptoKeyPlain initialKey) {
            // Delegates to the userState overload with null.
            this.CryptoManagerHostEnableAsync(_this, initialKey, null);
        }
        
        /// <remarks/>
        public void CryptoManagerHostEnableAsync(ManagedObjectReference _this, CryptoKeyPlain initialKey, object userState) {
            if ((this.CryptoManagerHostEnableOperationCompleted == null)) {
                this.CryptoManagerHostEnableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCryptoManagerHostEnableOperationCompleted);
            }
            // initialKey is placed second in the array to keep the request's parameter order.
            this.InvokeAsync("CryptoManagerHostEnable", new object[] {
                        _this,
                        initialKey}, this.CryptoManagerHostEnableOperationCompleted, userState);
        }
        
        private void OnCryptoManagerHostEnableOperationCompleted(object arg) {
            // When CryptoManagerHostEnableCompleted is null, an error from the enable call is discarded.
            if ((this.CryptoManagerHostEnableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the error, the cancelled flag and userState are forwarded because enable
                // returns nothing.
                this.CryptoManagerHostEnableCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ChangeKey_Task(ManagedObjectReference _this, CryptoKeyPlain newKey) {
            // newKey is sent after _this. The reply carries a single ManagedObjectReference under
            // returnval, taken from results[0], and no key data.
            object[] results = this.Invoke("ChangeKey_Task", new object[] {
                        _this,
                        newKey});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangeKey_Task(ManagedObjectReference _this, CryptoKeyPlain newKey, System.AsyncCallback callback, object asyncState) {
            // Starts the same ChangeKey_Task request without blocking, and the reference is
            // obtained by passing the IAsyncResult to EndChangeKey_Task.
            return this.BeginInvoke("ChangeKey_Task", new object[] {
                        _this,
                        newKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndChangeKey_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form, applied after EndInvoke has rethrown any fault.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ChangeKey_TaskAsync(ManagedObjectReference _this, CryptoKeyPlain newKey) {
            this.ChangeKey_TaskAsync(_this, newKey, null);
        }
        
        /// <remarks/>
        public void ChangeKey_TaskAsync(ManagedObjectReference _this, CryptoKeyPlain newKey, object userState) {
            if ((this.ChangeKey_TaskOperationCompleted == null)) {
                this.ChangeKey_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeKey_TaskOperationCompleted);
            }
            // The array holds _this and newKey in request order, and userState comes back in the
            // completion args.
            this.InvokeAsync("ChangeKey_Task", new object[] {
                        _this,
                        newKey}, this.ChangeKey_TaskOperationCompleted, userState);
        }
        
        private void OnChangeKey_TaskOperationCompleted(object arg) {
            if ((this.ChangeKey_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // ChangeKey_TaskCompletedEventArgs gets Results so handlers can read the returned
                // ManagedObjectReference.
                this.ChangeKey_TaskCompleted(this, new ChangeKey_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CryptoManagerHostDisable(ManagedObjectReference _this) {
            // Only _this is sent, and with no return value the call either completes silently or
            // throws on a fault.
            this.Invoke("CryptoManagerHostDisable", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCryptoManagerHostDisable(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CryptoManagerHostDisable", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCryptoManagerHostDisable(System.IAsyncResult asyncResult) {
            // EndInvoke is still required to observe a fault from the non-blocking disable.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CryptoManagerHostDisableAsync(ManagedObjectReference _this) {
            this.CryptoManagerHostDisableAsync(_this, null);
        }
        
        /// <remarks/>
        public void CryptoManagerHostDisableAsync(ManagedObjectReference _this, object userState) {
            if ((this.CryptoManagerHostDisableOperationCompleted == null)) {
                this.CryptoManagerHostDisableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCryptoManagerHostDisableOperationCompleted);
            }
            // Only _this is sent, so this asynchronous form carries no parameters besides the
            // target reference and userState.
            this.InvokeAsync("CryptoManagerHostDisable", new object[] {
                        _this}, this.CryptoManagerHostDisableOperationCompleted, userState);
        }
        
        private void OnCryptoManagerHostDisableOperationCompleted(object arg) {
            // When CryptoManagerHostDisableCompleted is null, a failed disable is not reported to the caller.
            if ((this.CryptoManagerHostDisableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args carry no result because disable returns nothing.
                this.CryptoManagerHostDisableCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CryptoManagerHostKeyStatus[] GetCryptoKeyStatus(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("keys")] CryptoKeyId[] keys) {
            // Each entry of keys becomes a repeated keys element in the request. The reply's
            // returnval elements become the CryptoManagerHostKeyStatus array cast from results[0].
            object[] results = this.Invoke("GetCryptoKeyStatus", new object[] {
                        _this,
                        keys});
            return ((CryptoManagerHostKeyStatus[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCryptoKeyStatus(ManagedObjectReference _this, CryptoKeyId[] keys, System.AsyncCallback callback, object asyncState) {
            // Same two-element array as GetCryptoKeyStatus, so the non-blocking form builds the
            // same request.
            return this.BeginInvoke("GetCryptoKeyStatus", new object[] {
                        _this,
                        keys}, callback, asyncState);
        }
        
        /// <remarks/>
        public CryptoManagerHostKeyStatus[] EndGetCryptoKeyStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The cast mirrors the blocking form, so both return the same status array shape.
            return ((CryptoManagerHostKeyStatus[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCryptoKeyStatusAsync(ManagedObjectReference _this, CryptoKeyId[] keys) {
            this.GetCryptoKeyStatusAsync(_this, keys, null);
        }
        
        /// <remarks/>
        public void GetCryptoKeyStatusAsync(ManagedObjectReference _this, CryptoKeyId[] keys, object userState) {
            if ((this.GetCryptoKeyStatusOperationCompleted == null)) {
                this.GetCryptoKeyStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCryptoKeyStatusOperationCompleted);
            }
            // keys follows _this in the array, keeping the order the request mapping expects.
            this.InvokeAsync("GetCryptoKeyStatus", new object[] {
                        _this,
                        keys}, this.GetCryptoKeyStatusOperationCompleted, userState);
        }
        
        private void OnGetCryptoKeyStatusOperationCompleted(object arg) {
            if ((this.GetCryptoKeyStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // GetCryptoKeyStatusCompletedEventArgs receives Results so handlers can read the
                // status array.
                this.GetCryptoKeyStatusCompleted(this, new GetCryptoKeyStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RegisterKmipServer(ManagedObjectReference _this, KmipServerSpec server) {
            // server is serialized as a KmipServerSpec element after _this, and nothing comes back
            // on success.
            this.Invoke("RegisterKmipServer", new object[] {
                        _this,
                        server});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterKmipServer(ManagedObjectReference _this, KmipServerSpec server, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterKmipServer", new object[] {
                        _this,
                        server}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRegisterKmipServer(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows a fault from the registration started by BeginRegisterKmipServer.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RegisterKmipServerAsync(ManagedObjectReference _this, KmipServerSpec server) {
            this.RegisterKmipServerAsync(_this, server, null);
        }
        
        /// <remarks/>
        public void RegisterKmipServerAsync(ManagedObjectReference _this, KmipServerSpec server, object userState) {
            if ((this.RegisterKmipServerOperationCompleted == null)) {
                this.RegisterKmipServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterKmipServerOperationCompleted);
            }
            // server goes second in the array, in the request's parameter order.
            this.InvokeAsync("RegisterKmipServer", new object[] {
                        _this,
                        server}, this.RegisterKmipServerOperationCompleted, userState);
        }
        
        private void OnRegisterKmipServerOperationCompleted(object arg) {
            // When RegisterKmipServerCompleted is null, a registration error goes unobserved.
            if ((this.RegisterKmipServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Registration returns nothing, so only the error state and userState reach the
                // handler.
                this.RegisterKmipServerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MarkDefault(ManagedObjectReference _this, KeyProviderId clusterId) {
            // clusterId is sent as a KeyProviderId element, and the call returns nothing on
            // success.
            this.Invoke("MarkDefault", new object[] {
                        _this,
                        clusterId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkDefault(ManagedObjectReference _this, KeyProviderId clusterId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MarkDefault", new object[] {
                        _this,
                        clusterId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMarkDefault(System.IAsyncResult asyncResult) {
            // Needed to observe a fault from BeginMarkDefault even though there is no value to
            // return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MarkDefaultAsync(ManagedObjectReference _this, KeyProviderId clusterId) {
            this.MarkDefaultAsync(_this, clusterId, null);
        }
        
        /// <remarks/>
        public void MarkDefaultAsync(ManagedObjectReference _this, KeyProviderId clusterId, object userState) {
            if ((this.MarkDefaultOperationCompleted == null)) {
                this.MarkDefaultOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkDefaultOperationCompleted);
            }
            // clusterId follows _this, and userState is handed back in the completion args.
            this.InvokeAsync("MarkDefault", new object[] {
                        _this,
                        clusterId}, this.MarkDefaultOperationCompleted, userState);
        }
        
        private void OnMarkDefaultOperationCompleted(object arg) {
            if ((this.MarkDefaultCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // AsyncCompletedEventArgs carries no payload because MarkDefault returns nothing.
                this.MarkDefaultCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateKmipServer(ManagedObjectReference _this, KmipServerSpec server) {
            // Takes the same KmipServerSpec type as RegisterKmipServer but is sent under the
            // UpdateKmipServer operation name, so the server chooses the behaviour by name.
            this.Invoke("UpdateKmipServer", new object[] {
                        _this,
                        server});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateKmipServer(ManagedObjectReference _this, KmipServerSpec server, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateKmipServer", new object[] {
                        _this,
                        server}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateKmipServer(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows a fault from the update started by BeginUpdateKmipServer.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateKmipServerAsync(ManagedObjectReference _this, KmipServerSpec server) {
            this.UpdateKmipServerAsync(_this, server, null);
        }
        
        /// <remarks/>
        public void UpdateKmipServerAsync(ManagedObjectReference _this, KmipServerSpec server, object userState) {
            if ((this.UpdateKmipServerOperationCompleted == null)) {
                this.UpdateKmipServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateKmipServerOperationCompleted);
            }
            // server is placed second, matching UpdateKmipServer's parameter order.
            this.InvokeAsync("UpdateKmipServer", new object[] {
                        _this,
                        server}, this.UpdateKmipServerOperationCompleted, userState);
        }
        
        private void OnUpdateKmipServerOperationCompleted(object arg) {
            // When UpdateKmipServerCompleted is null, errors from the update are not surfaced.
            if ((this.UpdateKmipServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateKmipServerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveKmipServer(ManagedObjectReference _this, KeyProviderId clusterId, string serverName) {
            // Three values are sent in order: _this, clusterId, then serverName as a string
            // element. Swapping clusterId and serverName would not compile because their types
            // differ, but the request order still depends on this array.
            this.Invoke("RemoveKmipServer", new object[] {
                        _this,
                        clusterId,
                        serverName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveKmipServer(ManagedObjectReference _this, KeyProviderId clusterId, string serverName, System.AsyncCallback callback, object asyncState) {
            // The non-blocking form builds the same three-element array as RemoveKmipServer.
            return this.BeginInvoke("RemoveKmipServer", new object[] {
                        _this,
                        clusterId,
                        serverName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveKmipServer(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveKmipServerAsync(ManagedObjectReference _this, KeyProviderId clusterId, string serverName) {
            this.RemoveKmipServerAsync(_this, clusterId, serverName, null);
        }
        
        /// <remarks/>
        public void RemoveKmipServerAsync(ManagedObjectReference _this, KeyProviderId clusterId, string serverName, object userState) {
            if ((this.RemoveKmipServerOperationCompleted == null)) {
                this.RemoveKmipServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveKmipServerOperationCompleted);
            }
            // clusterId and serverName keep their request order, and userState returns in the
            // completion args.
            this.InvokeAsync("RemoveKmipServer", new object[] {
                        _this,
                        clusterId,
                        serverName}, this.RemoveKmipServerOperationCompleted, userState);
        }
        
        private void OnRemoveKmipServerOperationCompleted(object arg) {
            if ((this.RemoveKmipServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Removal returns nothing, so the handler sees only the error, the cancelled flag
                // and userState.
                this.RemoveKmipServerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public KmipClusterInfo[] ListKmipServers(ManagedObjectReference _this, int limit, [System.Xml.Serialization.XmlIgnoreAttribute()] bool limitSpecified) {
            // limit follows the same Specified rule as ListKeys. With limitSpecified false no
            // limit element is written, whatever limit holds. The reply becomes a KmipClusterInfo
            // array, one entry per returnval element.
            object[] results = this.Invoke("ListKmipServers", new object[] {
                        _this,
                        limit,
                        limitSpecified});
            return ((KmipClusterInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListKmipServers(ManagedObjectReference _this, int limit, bool limitSpecified, System.AsyncCallback callback, object asyncState) {
            // limitSpecified keeps the same array position, so the rule about omitting limit holds
            // for the non-blocking form.
            return this.BeginInvoke("ListKmipServers", new object[] {
                        _this,
                        limit,
                        limitSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public KmipClusterInfo[] EndListKmipServers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form, applied after EndInvoke has surfaced any fault.
            return ((KmipClusterInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void ListKmipServersAsync(ManagedObjectReference _this, int limit, bool limitSpecified) {
            this.ListKmipServersAsync(_this, limit, limitSpecified, null);
        }
        
        /// <remarks/>
        public void ListKmipServersAsync(ManagedObjectReference _this, int limit, bool limitSpecified, object userState) {
            if ((this.ListKmipServersOperationCompleted == null)) {
                this.ListKmipServersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListKmipServersOperationCompleted);
            }
            // The three values keep ListKmipServers' order, with limitSpecified again deciding
            // whether limit is serialized.
            this.InvokeAsync("ListKmipServers", new object[] {
                        _this,
                        limit,
                        limitSpecified}, this.ListKmipServersOperationCompleted, userState);
        }
        
        private void OnListKmipServersOperationCompleted(object arg) {
            // When ListKmipServersCompleted is null, the listed clusters and any fault are dropped.
            if ((this.ListKmipServersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // ListKmipServersCompletedEventArgs receives the whole Results array, from which
                // the cluster list is read.
                this.ListKmipServersCompleted(this, new ListKmipServersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RetrieveKmipServersStatus_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("clusters")] KmipClusterInfo[] clusters) {
            // Each KmipClusterInfo in clusters becomes a repeated clusters element. The reply is
            // one ManagedObjectReference taken from results[0], not the server status data.
            object[] results = this.Invoke("RetrieveKmipServersStatus_Task", new object[] {
                        _this,
                        clusters});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveKmipServersStatus_Task(ManagedObjectReference _this, KmipClusterInfo[] clusters, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking, and the reference is read back through
            // EndRetrieveKmipServersStatus_Task.
            return this.BeginInvoke("RetrieveKmipServersStatus_Task", new object[] {
                        _this,
                        clusters}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRetrieveKmipServersStatus_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // EndInvoke rethrows any fault before the cast, so a failed call never reaches this
            // conversion.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveKmipServersStatus_TaskAsync(ManagedObjectReference _this, KmipClusterInfo[] clusters) {
            this.RetrieveKmipServersStatus_TaskAsync(_this, clusters, null);
        }
        
        /// <remarks/>
        public void RetrieveKmipServersStatus_TaskAsync(ManagedObjectReference _this, KmipClusterInfo[] clusters, object userState) {
            if ((this.RetrieveKmipServersStatus_TaskOperationCompleted == null)) {
                this.RetrieveKmipServersStatus_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveKmipServersStatus_TaskOperationCompleted);
            }
            // clusters follows _this in the array, and userState is returned in the completion
            // args to tell overlapping calls apart.
            this.InvokeAsync("RetrieveKmipServersStatus_Task", new object[] {
                        _this,
                        clusters}, this.RetrieveKmipServersStatus_TaskOperationCompleted, userState);
        }
        
        private void OnRetrieveKmipServersStatus_TaskOperationCompleted(object arg) {
            if ((this.RetrieveKmipServersStatus_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // RetrieveKmipServersStatus_TaskCompletedEventArgs gets Results so handlers can
                // read the returned ManagedObjectReference. When the handler field is null, the
                // reference and any fault from this call are dropped.
                this.RetrieveKmipServersStatus_TaskCompleted(this, new RetrieveKmipServersStatus_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
