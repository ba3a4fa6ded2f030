/*
 * Sends SOAP requests for view, guest customization, snapshot and compatibility operations through
 * the inherited SoapHttpClientProtocol. Each operation is offered in several calling styles. The
 * blocking method packs its arguments into an object array and calls Invoke. The Begin/End pair
 * does the same through BeginInvoke and EndInvoke. The ...Async overloads call InvokeAsync and
 * report back through a private completion method that raises a ...Completed event. Each operation
 * keeps its completion delegate in its own field, created on the first async call and reused after
 * that. Operations that return a value read it from slot 0 of the response array and cast it to
 * ManagedObjectReference.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// This attribute sets the SOAPAction value and the urn:vim25 request and response
        /// namespaces. With Literal use and Wrapped style, the request body is one element named
        /// after the operation, with one child element per parameter. Invoke finds this attribute
        /// by the method name passed to it, so the "DestroyView" string below must match this
        /// method's name exactly.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyView(ManagedObjectReference _this) {
            // The operation has no return value, so the array Invoke returns is dropped. A SOAP
            // fault from the server comes back as a thrown SoapException, not as a return value,
            // so failures must be caught by the caller.
            this.Invoke("DestroyView", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns the IAsyncResult that must later be
        /// passed to EndDestroyView. callback runs when the reply arrives, and asyncState comes
        /// back on the result unchanged.
        /// </summary>
        public System.IAsyncResult BeginDestroyView(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyView", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndDestroyView(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the request begun by BeginDestroyView if it is still running,
            // and rethrows any transport error or fault here. Calling End is the only way to see a
            // failure in this style, even though nothing is returned.
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState, so the completion event receives null as its UserState.
        /// </summary>
        public void DestroyViewAsync(ManagedObjectReference _this) {
            this.DestroyViewAsync(_this, null);
        }
        
        public void DestroyViewAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is built on the first async call and kept in its field.
            // Later calls reuse that one delegate instead of allocating a new one each time.
            if ((this.DestroyViewOperationCompleted == null)) {
                this.DestroyViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyViewOperationCompleted);
            }
            // InvokeAsync returns at once. When the call finishes, the stored delegate is posted
            // through the synchronization context captured at this call, so on a UI thread the
            // completion handler runs back on that thread.
            this.InvokeAsync("DestroyView", new object[] {
                        _this}, this.DestroyViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the outcome posted by InvokeAsync and turns it into the public
        /// DestroyViewCompleted event.
        /// </summary>
        private void OnDestroyViewOperationCompleted(object arg) {
            // With no handler attached, the outcome is discarded, including any error, so a failed
            // async call goes unnoticed.
            if ((this.DestroyViewCompleted != null)) {
                // The posted argument is the InvokeCompletedEventArgs built by InvokeAsync, which
                // carries the results, error, cancel flag and userState together.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only error, cancellation and userState are passed on, as plain
                // AsyncCompletedEventArgs, because this operation returns no value.
                this.DestroyViewCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The return attribute maps the response element named returnval to this method's return
        /// value. That mapping is what fills slot 0 of the results array read below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateInventoryView(ManagedObjectReference _this) {
            // Invoke serializes _this as the single child of the request element and returns one
            // array slot per value in the response.
            object[] results = this.Invoke("CreateInventoryView", new object[] {
                        _this});
            // This operation has only the return value, so slot 0 holds it. A null in that slot
            // casts to a null reference without throwing.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Same request as CreateInventoryView, but non-blocking. Hand the returned IAsyncResult to
        /// EndCreateInventoryView to get the reference.
        /// </summary>
        public System.IAsyncResult BeginCreateInventoryView(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateInventoryView", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateInventoryView(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the reply arrives, then yields the same results array the
            // blocking call gets, or rethrows the call's error.
            object[] results = this.EndInvoke(asyncResult);
            // The reference is read from slot 0 exactly as in the blocking method, so both paths
            // return the same value for the same reply.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CreateInventoryViewAsync(ManagedObjectReference _this) {
            this.CreateInventoryViewAsync(_this, null);
        }
        
        public void CreateInventoryViewAsync(ManagedObjectReference _this, object userState) {
            // Same lazy, one-time creation of the completion delegate as the other async
            // operations.
            if ((this.CreateInventoryViewOperationCompleted == null)) {
                this.CreateInventoryViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateInventoryViewOperationCompleted);
            }
            this.InvokeAsync("CreateInventoryView", new object[] {
                        _this}, this.CreateInventoryViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// The Results array is handed on unchanged, not the cast reference. A handler reads the
        /// created reference from CreateInventoryViewCompletedEventArgs.
        /// </summary>
        private void OnCreateInventoryViewOperationCompleted(object arg) {
            if ((this.CreateInventoryViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are copied across so the handler can tell failure
                // from success before it touches the result.
                this.CreateInventoryViewCompleted(this, new CreateInventoryViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// type is written as repeated sibling elements each named "type", one per array entry,
        /// with no wrapping array element. For example, {"A", "B"} becomes two type elements in
        /// order. A null array adds no type elements. recursive is a plain bool and is always
        /// written.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateContainerView(ManagedObjectReference _this, ManagedObjectReference container, [System.Xml.Serialization.XmlElementAttribute("type")] string[] type, bool recursive) {
            // Positions in this array must follow the method's parameter order (_this, container,
            // type, recursive), because Invoke matches values to parameters by index. Swapping two
            // entries would misplace values in the request or fail serialization.
            object[] results = this.Invoke("CreateContainerView", new object[] {
                        _this,
                        container,
                        type,
                        recursive});
            // Slot 0 is the returnval element cast to ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// The argument order here must match the blocking method, since BeginInvoke resolves the
        /// parameters of CreateContainerView by the same name lookup.
        /// </summary>
        public System.IAsyncResult BeginCreateContainerView(ManagedObjectReference _this, ManagedObjectReference container, string[] type, bool recursive, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateContainerView", new object[] {
                        _this,
                        container,
                        type,
                        recursive}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass only the IAsyncResult from BeginCreateContainerView. EndInvoke rethrows any error
        /// from that call before slot 0 is read.
        /// </summary>
        public ManagedObjectReference EndCreateContainerView(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards all four request values with a null userState.
        /// </summary>
        public void CreateContainerViewAsync(ManagedObjectReference _this, ManagedObjectReference container, string[] type, bool recursive) {
            this.CreateContainerViewAsync(_this, container, type, recursive, null);
        }
        
        /// <summary>
        /// userState is returned on the completed event, which lets a handler match results to
        /// calls when several are in flight.
        /// </summary>
        public void CreateContainerViewAsync(ManagedObjectReference _this, ManagedObjectReference container, string[] type, bool recursive, object userState) {
            if ((this.CreateContainerViewOperationCompleted == null)) {
                this.CreateContainerViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateContainerViewOperationCompleted);
            }
            // The array here must keep the same four entries in the same order as the blocking
            // call.
            this.InvokeAsync("CreateContainerView", new object[] {
                        _this,
                        container,
                        type,
                        recursive}, this.CreateContainerViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Does nothing when no handler is attached to CreateContainerViewCompleted.
        /// </summary>
        private void OnCreateContainerViewOperationCompleted(object arg) {
            if ((this.CreateContainerViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array goes into CreateContainerViewCompletedEventArgs, so slot 0
                // still holds the returned reference there.
                this.CreateContainerViewCompleted(this, new CreateContainerViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Each entry of obj becomes a separate repeated element named "obj" under the request
        /// element. Three references produce three obj elements, in array order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateListView(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("obj")] ManagedObjectReference[] obj) {
            // Order is _this then obj, matching the parameter list, because Invoke binds values by
            // position.
            object[] results = this.Invoke("CreateListView", new object[] {
                        _this,
                        obj});
            // The new reference comes back in slot 0 of the results.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of CreateListView, with the same arguments in the same order.
        /// </summary>
        public System.IAsyncResult BeginCreateListView(ManagedObjectReference _this, ManagedObjectReference[] obj, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateListView", new object[] {
                        _this,
                        obj}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by BeginCreateListView completes, then reads slot 0.
        /// </summary>
        public ManagedObjectReference EndCreateListView(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CreateListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj) {
            this.CreateListViewAsync(_this, obj, null);
        }
        
        /// <summary>
        /// Reuses the stored completion delegate after the first call, then queues the request
        /// through InvokeAsync.
        /// </summary>
        public void CreateListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj, object userState) {
            if ((this.CreateListViewOperationCompleted == null)) {
                this.CreateListViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListViewOperationCompleted);
            }
            this.InvokeAsync("CreateListView", new object[] {
                        _this,
                        obj}, this.CreateListViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results, Error, Cancelled and UserState on to CreateListViewCompleted handlers,
        /// if any are attached.
        /// </summary>
        private void OnCreateListViewOperationCompleted(object arg) {
            if ((this.CreateListViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListViewCompleted(this, new CreateListViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike CreateListView, this takes one existing reference, view, instead of an array, so
        /// exactly one view element is written.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateListViewFromView(ManagedObjectReference _this, ManagedObjectReference view) {
            // The two values are sent in parameter order: _this then view.
            object[] results = this.Invoke("CreateListViewFromView", new object[] {
                        _this,
                        view});
            // Slot 0 is the reference returned in returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Returns the IAsyncResult needed by EndCreateListViewFromView. callback and asyncState
        /// are passed straight to BeginInvoke.
        /// </summary>
        public System.IAsyncResult BeginCreateListViewFromView(ManagedObjectReference _this, ManagedObjectReference view, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateListViewFromView", new object[] {
                        _this,
                        view}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure from the asynchronous call, then casts slot 0.
        /// </summary>
        public ManagedObjectReference EndCreateListViewFromView(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CreateListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view) {
            this.CreateListViewFromViewAsync(_this, view, null);
        }
        
        public void CreateListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view, object userState) {
            // The delegate field is checked and set without a lock, so two threads making their
            // first call together may each create a delegate. Either one works, because both point
            // at the same handler.
            if ((this.CreateListViewFromViewOperationCompleted == null)) {
                this.CreateListViewFromViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListViewFromViewOperationCompleted);
            }
            this.InvokeAsync("CreateListViewFromView", new object[] {
                        _this,
                        view}, this.CreateListViewFromViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// The event is raised with the raw results, which hold the reference in slot 0 when the
        /// call succeeded.
        /// </summary>
        private void OnCreateListViewFromViewOperationCompleted(object arg) {
            if ((this.CreateListViewFromViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListViewFromViewCompleted(this, new CreateListViewFromViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes five values. vm and _this are references, auth and spec are complex objects
        /// serialized by XmlSerializer, and configParams is written as repeated configParams
        /// elements, one per OptionValue. A null configParams adds no elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CustomizeGuest_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, CustomizationSpec spec, [System.Xml.Serialization.XmlElementAttribute("configParams")] OptionValue[] configParams) {
            // The array order must stay _this, vm, auth, spec, configParams to match the declared
            // parameters one for one.
            object[] results = this.Invoke("CustomizeGuest_Task", new object[] {
                        _this,
                        vm,
                        auth,
                        spec,
                        configParams});
            // The reference in returnval comes back through slot 0.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Takes the same five request values as the blocking method, plus the callback and state
        /// for BeginInvoke.
        /// </summary>
        public System.IAsyncResult BeginCustomizeGuest_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, CustomizationSpec spec, OptionValue[] configParams, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CustomizeGuest_Task", new object[] {
                        _this,
                        vm,
                        auth,
                        spec,
                        configParams}, callback, asyncState);
        }
        
        /// <summary>
        /// Pair this only with the IAsyncResult from BeginCustomizeGuest_Task. EndInvoke waits if
        /// needed, then slot 0 is read.
        /// </summary>
        public ManagedObjectReference EndCustomizeGuest_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CustomizeGuest_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, CustomizationSpec spec, OptionValue[] configParams) {
            this.CustomizeGuest_TaskAsync(_this, vm, auth, spec, configParams, null);
        }
        
        public void CustomizeGuest_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, CustomizationSpec spec, OptionValue[] configParams, object userState) {
            // Creates the completion delegate on first use. Every later call shares it.
            if ((this.CustomizeGuest_TaskOperationCompleted == null)) {
                this.CustomizeGuest_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCustomizeGuest_TaskOperationCompleted);
            }
            this.InvokeAsync("CustomizeGuest_Task", new object[] {
                        _this,
                        vm,
                        auth,
                        spec,
                        configParams}, this.CustomizeGuest_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the posted InvokeCompletedEventArgs into CustomizeGuest_TaskCompletedEventArgs for
        /// any attached handler.
        /// </summary>
        private void OnCustomizeGuest_TaskOperationCompleted(object arg) {
            if ((this.CustomizeGuest_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CustomizeGuest_TaskCompleted(this, new CustomizeGuest_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has the same request shape as AbortCustomization_Task: a target, a vm reference and an
        /// auth object, sent as three child elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference StartGuestNetwork_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            // Values are packed in parameter order so Invoke can bind them by index.
            object[] results = this.Invoke("StartGuestNetwork_Task", new object[] {
                        _this,
                        vm,
                        auth});
            // Slot 0 holds the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. The returned IAsyncResult goes to EndStartGuestNetwork_Task.
        /// </summary>
        public System.IAsyncResult BeginStartGuestNetwork_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartGuestNetwork_Task", new object[] {
                        _this,
                        vm,
                        auth}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke rethrows any fault from the call, so the cast below runs only after a
        /// successful reply.
        /// </summary>
        public ManagedObjectReference EndStartGuestNetwork_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void StartGuestNetwork_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            this.StartGuestNetwork_TaskAsync(_this, vm, auth, null);
        }
        
        public void StartGuestNetwork_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState) {
            // Lazy, one-time delegate setup, then the request is queued with the caller's
            // userState.
            if ((this.StartGuestNetwork_TaskOperationCompleted == null)) {
                this.StartGuestNetwork_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartGuestNetwork_TaskOperationCompleted);
            }
            this.InvokeAsync("StartGuestNetwork_Task", new object[] {
                        _this,
                        vm,
                        auth}, this.StartGuestNetwork_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the raw Results to StartGuestNetwork_TaskCompleted handlers. Nothing happens
        /// when none are attached.
        /// </summary>
        private void OnStartGuestNetwork_TaskOperationCompleted(object arg) {
            if ((this.StartGuestNetwork_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartGuestNetwork_TaskCompleted(this, new StartGuestNetwork_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same three values as StartGuestNetwork_Task, but the request element is named
        /// AbortCustomization_Task, taken from the string passed to Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AbortCustomization_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            // The request name passed here selects this method's attribute and parameter list, so
            // it must match the method name.
            object[] results = this.Invoke("AbortCustomization_Task", new object[] {
                        _this,
                        vm,
                        auth});
            // Slot 0 holds the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts the request without blocking. The result is collected with
        /// EndAbortCustomization_Task.
        /// </summary>
        public System.IAsyncResult BeginAbortCustomization_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AbortCustomization_Task", new object[] {
                        _this,
                        vm,
                        auth}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call finishes or rethrows its error, then reads slot 0.
        /// </summary>
        public ManagedObjectReference EndAbortCustomization_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AbortCustomization_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            this.AbortCustomization_TaskAsync(_this, vm, auth, null);
        }
        
        public void AbortCustomization_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState) {
            // Creates the stored completion delegate only when its field is still null.
            if ((this.AbortCustomization_TaskOperationCompleted == null)) {
                this.AbortCustomization_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAbortCustomization_TaskOperationCompleted);
            }
            this.InvokeAsync("AbortCustomization_Task", new object[] {
                        _this,
                        vm,
                        auth}, this.AbortCustomization_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AbortCustomization_TaskCompleted with the raw results when a handler is attached.
        /// </summary>
        private void OnAbortCustomization_TaskOperationCompleted(object arg) {
            if ((this.AbortCustomization_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AbortCustomization_TaskCompleted(this, new AbortCustomization_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// suppressPowerOnSpecified is marked XmlIgnore, so it never appears in the request itself.
        /// Under XmlSerializer's Specified convention, it decides whether suppressPowerOn is
        /// written at all. For example, suppressPowerOn=true with suppressPowerOnSpecified=false
        /// sends no suppressPowerOn element, so the true never reaches the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RevertToSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, [System.Xml.Serialization.XmlIgnoreAttribute()] bool suppressPowerOnSpecified) {
            // Both flags go into the array even though one is never serialized, because Invoke
            // needs a value for every declared parameter, in order.
            object[] results = this.Invoke("RevertToSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified});
            // Slot 0 holds the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Same four values, in the same order, for the non-blocking call.
        /// </summary>
        public System.IAsyncResult BeginRevertToSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RevertToSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error from the matching BeginRevertToSnapshot_Task call, then casts slot 0.
        /// </summary>
        public ManagedObjectReference EndRevertToSnapshot_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState. The caller still has to set suppressPowerOnSpecified for
        /// suppressPowerOn to be sent.
        /// </summary>
        public void RevertToSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified) {
            this.RevertToSnapshot_TaskAsync(_this, host, suppressPowerOn, suppressPowerOnSpecified, null);
        }
        
        /// <summary>
        /// Queues the request after making sure the completion delegate exists.
        /// </summary>
        public void RevertToSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, object userState) {
            if ((this.RevertToSnapshot_TaskOperationCompleted == null)) {
                this.RevertToSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevertToSnapshot_TaskOperationCompleted);
            }
            this.InvokeAsync("RevertToSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, this.RevertToSnapshot_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the raw results to RevertToSnapshot_TaskCompleted handlers, if any.
        /// </summary>
        private void OnRevertToSnapshot_TaskOperationCompleted(object arg) {
            if ((this.RevertToSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RevertToSnapshot_TaskCompleted(this, new RevertToSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// consolidateSpecified controls whether consolidate is sent, following the same Specified
        /// rule as in RevertToSnapshot_Task. removeChildren has no companion flag, so it is always
        /// written, including when it is false.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RemoveSnapshot_Task(ManagedObjectReference _this, bool removeChildren, bool consolidate, [System.Xml.Serialization.XmlIgnoreAttribute()] bool consolidateSpecified) {
            // The order _this, removeChildren, consolidate, consolidateSpecified matches the
            // parameter list. Swapping the two bool flags would change the request with no
            // compile-time error, since both are bool.
            object[] results = this.Invoke("RemoveSnapshot_Task", new object[] {
                        _this,
                        removeChildren,
                        consolidate,
                        consolidateSpecified});
            // Slot 0 holds the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form. The argument order must match the blocking method.
        /// </summary>
        public System.IAsyncResult BeginRemoveSnapshot_Task(ManagedObjectReference _this, bool removeChildren, bool consolidate, bool consolidateSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSnapshot_Task", new object[] {
                        _this,
                        removeChildren,
                        consolidate,
                        consolidateSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until completion or rethrows the error, then casts slot 0.
        /// </summary>
        public ManagedObjectReference EndRemoveSnapshot_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RemoveSnapshot_TaskAsync(ManagedObjectReference _this, bool removeChildren, bool consolidate, bool consolidateSpecified) {
            this.RemoveSnapshot_TaskAsync(_this, removeChildren, consolidate, consolidateSpecified, null);
        }
        
        /// <summary>
        /// Reuses the stored delegate and queues the request with the caller's userState.
        /// </summary>
        public void RemoveSnapshot_TaskAsync(ManagedObjectReference _this, bool removeChildren, bool consolidate, bool consolidateSpecified, object userState) {
            if ((this.RemoveSnapshot_TaskOperationCompleted == null)) {
                this.RemoveSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSnapshot_TaskOperationCompleted);
            }
            this.InvokeAsync("RemoveSnapshot_Task", new object[] {
                        _this,
                        removeChildren,
                        consolidate,
                        consolidateSpecified}, this.RemoveSnapshot_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveSnapshot_TaskCompleted with the raw results when a handler is attached.
        /// </summary>
        private void OnRemoveSnapshot_TaskOperationCompleted(object arg) {
            if ((this.RemoveSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveSnapshot_TaskCompleted(this, new RemoveSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns nothing. Both strings are sent as child elements, and under XmlSerializer's
        /// default handling a null string is omitted from the request rather than sent empty.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameSnapshot(ManagedObjectReference _this, string name, string description) {
            // The order is _this, name, description. Both strings share one type, so swapping them
            // would compile and silently exchange the values.
            this.Invoke("RenameSnapshot", new object[] {
                        _this,
                        name,
                        description});
        }
        
        /// <summary>
        /// Starts the rename without blocking. EndRenameSnapshot must still be called to find out
        /// whether it failed.
        /// </summary>
        public System.IAsyncResult BeginRenameSnapshot(ManagedObjectReference _this, string name, string description, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameSnapshot", new object[] {
                        _this,
                        name,
                        description}, callback, asyncState);
        }
        
        /// <summary>
        /// Nothing is returned, but EndInvoke rethrows any fault from the rename.
        /// </summary>
        public void EndRenameSnapshot(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RenameSnapshotAsync(ManagedObjectReference _this, string name, string description) {
            this.RenameSnapshotAsync(_this, name, description, null);
        }
        
        /// <summary>
        /// Creates the completion delegate on first use, then queues the request.
        /// </summary>
        public void RenameSnapshotAsync(ManagedObjectReference _this, string name, string description, object userState) {
            if ((this.RenameSnapshotOperationCompleted == null)) {
                this.RenameSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameSnapshotOperationCompleted);
            }
            this.InvokeAsync("RenameSnapshot", new object[] {
                        _this,
                        name,
                        description}, this.RenameSnapshotOperationCompleted, userState);
        }
        
        /// <summary>
        /// Has no result to forward, matching DestroyView's completion handling.
        /// </summary>
        private void OnRenameSnapshotOperationCompleted(object arg) {
            if ((this.RenameSnapshotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs carries only error, cancellation and userState.
                this.RenameSnapshotCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes only the target reference and returns the reference found in the response's
        /// returnval element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExportSnapshot(ManagedObjectReference _this) {
            // The single value is sent as the only child of the request element.
            object[] results = this.Invoke("ExportSnapshot", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginExportSnapshot(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExportSnapshot", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndExportSnapshot(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ExportSnapshotAsync(ManagedObjectReference _this) {
            this.ExportSnapshotAsync(_this, null);
        }
        
        /// <summary>
        /// Lazy delegate setup, then InvokeAsync posts completion through the captured
        /// synchronization context.
        /// </summary>
        public void ExportSnapshotAsync(ManagedObjectReference _this, object userState) {
            if ((this.ExportSnapshotOperationCompleted == null)) {
                this.ExportSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportSnapshotOperationCompleted);
            }
            this.InvokeAsync("ExportSnapshot", new object[] {
                        _this}, this.ExportSnapshotOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the raw results to ExportSnapshotCompleted handlers when any are attached.
        /// </summary>
        private void OnExportSnapshotOperationCompleted(object arg) {
            if ((this.ExportSnapshotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExportSnapshotCompleted(this, new ExportSnapshotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// vm, host and pool are each written as a single reference element. testType is written as
        /// repeated testType elements, one per string, in array order. A null testType adds none.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckCompatibility_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // Five values in parameter order, which Invoke binds to the parameters by position.
            object[] results = this.Invoke("CheckCompatibility_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType});
            // Slot 0 holds the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Same five values for the non-blocking call. The returned IAsyncResult belongs to
        /// EndCheckCompatibility_Task.
        /// </summary>
        public System.IAsyncResult BeginCheckCompatibility_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckCompatibility_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass only the IAsyncResult from BeginCheckCompatibility_Task. EndInvoke waits if needed
        /// and rethrows any error.
        /// </summary>
        public ManagedObjectReference EndCheckCompatibility_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The reference is read from slot 0 the same way as in the blocking method.
            return ((ManagedObjectReference)(results[0]));
        }
    }
}
