/*
 * Client-side SOAP calls for a set of remote vim25 operations, each sent through the base
 * SoapHttpClientProtocol as a document/literal, wrapped message in the urn:vim25 namespace. Apart
 * from the PlaceVm completion handler at the top, every operation here has three calling styles
 * that share one wire format: a blocking method over Invoke, a Begin/End pair over BeginInvoke and
 * EndInvoke, and an event-style ...Async method over InvokeAsync. The event style keeps one
 * SendOrPostCallback per operation in a field, created on first use, and that callback turns the
 * raw InvokeCompletedEventArgs into the operation's own event args and raises its ...Completed
 * event. Operations with a return value read it from slot 0 of the results array; the others
 * report only error, cancel state and user state.
 */
namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Completion target for PlaceVm's event-style call; arg is the InvokeCompletedEventArgs
        /// the base class builds when the call ends, and its Results, Error, Cancelled and
        /// UserState are passed unchanged into PlaceVmCompletedEventArgs.
        /// </summary>
        private void OnPlaceVmOperationCompleted(object arg) {
            // When this.PlaceVmCompleted is null, the completion is dropped entirely, including
            // invokeArgs.Error, so nothing reports whether the call failed.
            if ((this.PlaceVmCompleted != null)) {
                // The cast is exact: InvokeAsync hands its completion callback an
                // InvokeCompletedEventArgs, so this callback only works when driven by InvokeAsync
                // and not when called with some other object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PlaceVmCompleted(this, new PlaceVmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The first string is the SOAPAction value; RequestNamespace and ResponseNamespace put the
        /// wrapper element in urn:vim25, and Wrapped style makes the request body one element named
        /// after the method whose children are the parameters in declaration order, _this included
        /// as an element named _this.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ClusterRuleInfo[] FindRulesForVm(ManagedObjectReference _this, ManagedObjectReference vm) {
            // Invoke blocks until the response arrives. The array must list the arguments in the
            // same order as the method's parameters, because serialization pairs them with the
            // parameter metadata by position. A SOAP fault from the server is thrown from here as
            // a SoapException.
            object[] results = this.Invoke("FindRulesForVm", new object[] {
                        _this,
                        vm});
            // results holds the deserialized response values; slot 0 is the returnval element
            // named by the return attribute, cast to ClusterRuleInfo[].
            return ((ClusterRuleInfo[])(results[0]));
        }

        /// <summary>
        /// Starts the same request in the background and returns at once; callback, if not null,
        /// runs when the response is in, and asyncState comes back as the AsyncState of the
        /// returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginFindRulesForVm(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindRulesForVm", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }

        /// <summary>
        /// Must get the IAsyncResult from BeginFindRulesForVm. It blocks until that call finishes
        /// and rethrows any fault or transport error it hit, so a caller that never calls it never
        /// sees those failures.
        /// </summary>
        public ClusterRuleInfo[] EndFindRulesForVm(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClusterRuleInfo[])(results[0]));
        }

        /// <summary>
        /// Passes a null userState, so completions from several such calls cannot be told apart in
        /// the handler.
        /// </summary>
        public void FindRulesForVmAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            this.FindRulesForVmAsync(_this, vm, null);
        }

        /// <summary>
        /// The result arrives through the FindRulesForVmCompleted event rather than a return value;
        /// userState is handed back on the event args, and a distinct value per outstanding call
        /// lets CancelAsync target one call and lets the handler tell completions apart.
        /// </summary>
        public void FindRulesForVmAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            // The callback is built once and kept in the field, so later calls reuse the same
            // delegate; it has to exist before InvokeAsync, which takes it as the completion
            // target.
            if ((this.FindRulesForVmOperationCompleted == null)) {
                this.FindRulesForVmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindRulesForVmOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context here, so the completion is
            // posted back to it, for example onto the UI thread when started from a Windows Forms
            // or WPF handler.
            this.InvokeAsync("FindRulesForVm", new object[] {
                        _this,
                        vm}, this.FindRulesForVmOperationCompleted, userState);
        }

        /// <summary>
        /// Raises FindRulesForVmCompleted with typed args built from the full Results array, so the
        /// handler reads the ClusterRuleInfo array there, and a failure arrives in Error instead of
        /// being thrown.
        /// </summary>
        private void OnFindRulesForVmOperationCompleted(object arg) {
            if ((this.FindRulesForVmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindRulesForVmCompleted(this, new FindRulesForVmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference StampAllRulesWithUuid_Task(ManagedObjectReference _this) {
            // Only the target reference is sent. The reply is a single object reference in
            // returnval; this method neither waits on nor inspects whatever that reference points
            // to.
            object[] results = this.Invoke("StampAllRulesWithUuid_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Same request as the blocking call; callback may be null, in which case the caller waits
        /// on the returned IAsyncResult before calling EndStampAllRulesWithUuid_Task.
        /// </summary>
        public System.IAsyncResult BeginStampAllRulesWithUuid_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StampAllRulesWithUuid_Task", new object[] {
                        _this}, callback, asyncState);
        }

        /// <summary>
        /// Returns the same reference the blocking call would; a fault raised in the background
        /// call is rethrown here.
        /// </summary>
        public ManagedObjectReference EndStampAllRulesWithUuid_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void StampAllRulesWithUuid_TaskAsync(ManagedObjectReference _this) {
            this.StampAllRulesWithUuid_TaskAsync(_this, null);
        }

        /// <summary>
        /// Every call on this instance shares the one StampAllRulesWithUuid_TaskOperationCompleted
        /// callback, so userState is what separates concurrent results.
        /// </summary>
        public void StampAllRulesWithUuid_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.StampAllRulesWithUuid_TaskOperationCompleted == null)) {
                this.StampAllRulesWithUuid_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStampAllRulesWithUuid_TaskOperationCompleted);
            }
            this.InvokeAsync("StampAllRulesWithUuid_Task", new object[] {
                        _this}, this.StampAllRulesWithUuid_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// The typed args get the whole Results array, whose slot 0 holds the returned reference,
        /// just as the blocking call reads it.
        /// </summary>
        private void OnStampAllRulesWithUuid_TaskOperationCompleted(object arg) {
            if ((this.StampAllRulesWithUuid_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StampAllRulesWithUuid_TaskCompleted(this, new StampAllRulesWithUuid_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ClusterResourceUsageSummary GetResourceUsage(ManagedObjectReference _this) {
            // Takes only the target reference; the reply's returnval is deserialized into one
            // ClusterResourceUsageSummary.
            object[] results = this.Invoke("GetResourceUsage", new object[] {
                        _this});
            return ((ClusterResourceUsageSummary)(results[0]));
        }
        
        /// <summary>
        /// callback may be null; the caller can then poll IsCompleted or block on AsyncWaitHandle
        /// of the returned IAsyncResult before calling EndGetResourceUsage.
        /// </summary>
        public System.IAsyncResult BeginGetResourceUsage(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResourceUsage", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ClusterResourceUsageSummary EndGetResourceUsage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClusterResourceUsageSummary)(results[0]));
        }
        
        public void GetResourceUsageAsync(ManagedObjectReference _this) {
            this.GetResourceUsageAsync(_this, null);
        }
        
        /// <summary>
        /// Several GetResourceUsageAsync calls may be outstanding at once; all finish through the
        /// same cached callback and the same event.
        /// </summary>
        public void GetResourceUsageAsync(ManagedObjectReference _this, object userState) {
            if ((this.GetResourceUsageOperationCompleted == null)) {
                this.GetResourceUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResourceUsageOperationCompleted);
            }
            this.InvokeAsync("GetResourceUsage", new object[] {
                        _this}, this.GetResourceUsageOperationCompleted, userState);
        }
        
        /// <summary>
        /// The summary reaches the handler inside GetResourceUsageCompletedEventArgs, built from
        /// the same Results array the blocking path indexes.
        /// </summary>
        private void OnGetResourceUsageOperationCompleted(object arg) {
            if ((this.GetResourceUsageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResourceUsageCompleted(this, new GetResourceUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetCryptoMode(ManagedObjectReference _this, string cryptoMode) {
            // No return attribute on this method: the results array from Invoke is dropped and
            // success is signalled only by no exception being thrown. cryptoMode is sent as plain
            // text with no client-side check, so an unknown value is left for the server to
            // refuse.
            this.Invoke("SetCryptoMode", new object[] {
                        _this,
                        cryptoMode});
        }
        
        public System.IAsyncResult BeginSetCryptoMode(ManagedObjectReference _this, string cryptoMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetCryptoMode", new object[] {
                        _this,
                        cryptoMode}, callback, asyncState);
        }
        
        /// <summary>
        /// With nothing to return, this call still matters: it is where a failed SetCryptoMode is
        /// rethrown.
        /// </summary>
        public void EndSetCryptoMode(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetCryptoModeAsync(ManagedObjectReference _this, string cryptoMode) {
            this.SetCryptoModeAsync(_this, cryptoMode, null);
        }
        
        /// <summary>
        /// Like the other event-style starts, this stores the callback on first use and then hands
        /// both arguments to InvokeAsync in parameter order.
        /// </summary>
        public void SetCryptoModeAsync(ManagedObjectReference _this, string cryptoMode, object userState) {
            if ((this.SetCryptoModeOperationCompleted == null)) {
                this.SetCryptoModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetCryptoModeOperationCompleted);
            }
            this.InvokeAsync("SetCryptoMode", new object[] {
                        _this,
                        cryptoMode}, this.SetCryptoModeOperationCompleted, userState);
        }
        
        private void OnSetCryptoModeOperationCompleted(object arg) {
            if ((this.SetCryptoModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With no return value the event uses the plain AsyncCompletedEventArgs, so
                // invokeArgs.Results is not passed on.
                this.SetCryptoModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] GetSystemVMsRestrictedDatastores(ManagedObjectReference _this) {
            // The returnval elements are gathered into a ManagedObjectReference array; each entry
            // is a reference only.
            object[] results = this.Invoke("GetSystemVMsRestrictedDatastores", new object[] {
                        _this});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSystemVMsRestrictedDatastores(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSystemVMsRestrictedDatastores", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// The array cast matches the blocking call, so both paths give the handler or caller the
        /// same type.
        /// </summary>
        public ManagedObjectReference[] EndGetSystemVMsRestrictedDatastores(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void GetSystemVMsRestrictedDatastoresAsync(ManagedObjectReference _this) {
            this.GetSystemVMsRestrictedDatastoresAsync(_this, null);
        }
        
        public void GetSystemVMsRestrictedDatastoresAsync(ManagedObjectReference _this, object userState) {
            if ((this.GetSystemVMsRestrictedDatastoresOperationCompleted == null)) {
                this.GetSystemVMsRestrictedDatastoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSystemVMsRestrictedDatastoresOperationCompleted);
            }
            this.InvokeAsync("GetSystemVMsRestrictedDatastores", new object[] {
                        _this}, this.GetSystemVMsRestrictedDatastoresOperationCompleted, userState);
        }
        
        private void OnGetSystemVMsRestrictedDatastoresOperationCompleted(object arg) {
            if ((this.GetSystemVMsRestrictedDatastoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The reference array is carried in
                // GetSystemVMsRestrictedDatastoresCompletedEventArgs through the Results array.
                this.GetSystemVMsRestrictedDatastoresCompleted(this, new GetSystemVMsRestrictedDatastoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureComputeResource_Task(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify) {
            // spec and modify follow _this inside the wrapper element in this order; modify is a
            // bool value type, so false is written into the request just like true.
            object[] results = this.Invoke("ReconfigureComputeResource_Task", new object[] {
                        _this,
                        spec,
                        modify});
            // The reply is a single reference in returnval, not the applied configuration.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// The argument list and order must stay identical to the blocking call's array so both
        /// produce the same request.
        /// </summary>
        public System.IAsyncResult BeginReconfigureComputeResource_Task(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureComputeResource_Task", new object[] {
                        _this,
                        spec,
                        modify}, callback, asyncState);
        }
        
        public ManagedObjectReference EndReconfigureComputeResource_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void ReconfigureComputeResource_TaskAsync(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify) {
            this.ReconfigureComputeResource_TaskAsync(_this, spec, modify, null);
        }
        
        /// <summary>
        /// Both spec and modify travel in the object array; the four-argument overload just adds a
        /// null userState.
        /// </summary>
        public void ReconfigureComputeResource_TaskAsync(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify, object userState) {
            if ((this.ReconfigureComputeResource_TaskOperationCompleted == null)) {
                this.ReconfigureComputeResource_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureComputeResource_TaskOperationCompleted);
            }
            this.InvokeAsync("ReconfigureComputeResource_Task", new object[] {
                        _this,
                        spec,
                        modify}, this.ReconfigureComputeResource_TaskOperationCompleted, userState);
        }
        
        private void OnReconfigureComputeResource_TaskOperationCompleted(object arg) {
            if ((this.ReconfigureComputeResource_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A failed reconfigure request reaches the handler as Error on these args instead
                // of an exception.
                this.ReconfigureComputeResource_TaskCompleted(this, new ReconfigureComputeResource_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CustomFieldDef AddCustomFieldDef(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy) {
            // Five values go out in parameter order. name and moType are both strings, and
            // fieldDefPolicy and fieldPolicy are both PrivilegePolicyDef, so swapping either pair
            // still compiles and serializes but sends each value under the other's element name.
            object[] results = this.Invoke("AddCustomFieldDef", new object[] {
                        _this,
                        name,
                        moType,
                        fieldDefPolicy,
                        fieldPolicy});
            // Returns the CustomFieldDef deserialized from returnval.
            return ((CustomFieldDef)(results[0]));
        }
        
        /// <summary>
        /// Same five values in the same order as the blocking call, followed by the APM callback
        /// and state.
        /// </summary>
        public System.IAsyncResult BeginAddCustomFieldDef(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddCustomFieldDef", new object[] {
                        _this,
                        name,
                        moType,
                        fieldDefPolicy,
                        fieldPolicy}, callback, asyncState);
        }
        
        public CustomFieldDef EndAddCustomFieldDef(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomFieldDef)(results[0]));
        }
        
        public void AddCustomFieldDefAsync(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy) {
            this.AddCustomFieldDefAsync(_this, name, moType, fieldDefPolicy, fieldPolicy, null);
        }
        
        /// <summary>
        /// Starts the add in the background; the new definition later arrives through
        /// AddCustomFieldDefCompleted.
        /// </summary>
        public void AddCustomFieldDefAsync(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy, object userState) {
            if ((this.AddCustomFieldDefOperationCompleted == null)) {
                this.AddCustomFieldDefOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCustomFieldDefOperationCompleted);
            }
            this.InvokeAsync("AddCustomFieldDef", new object[] {
                        _this,
                        name,
                        moType,
                        fieldDefPolicy,
                        fieldPolicy}, this.AddCustomFieldDefOperationCompleted, userState);
        }
        
        private void OnAddCustomFieldDefOperationCompleted(object arg) {
            if ((this.AddCustomFieldDefCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The CustomFieldDef reaches the handler through
                // AddCustomFieldDefCompletedEventArgs, built from the full Results array.
                this.AddCustomFieldDefCompleted(this, new AddCustomFieldDefCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveCustomFieldDef(ManagedObjectReference _this, int key) {
            // key is an int sent unchanged with no client-side check; any refusal by the server
            // comes back as an exception from Invoke.
            this.Invoke("RemoveCustomFieldDef", new object[] {
                        _this,
                        key});
        }
        
        public System.IAsyncResult BeginRemoveCustomFieldDef(ManagedObjectReference _this, int key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveCustomFieldDef", new object[] {
                        _this,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure of the background remove; there is no value to return.
        /// </summary>
        public void EndRemoveCustomFieldDef(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveCustomFieldDefAsync(ManagedObjectReference _this, int key) {
            this.RemoveCustomFieldDefAsync(_this, key, null);
        }
        
        public void RemoveCustomFieldDefAsync(ManagedObjectReference _this, int key, object userState) {
            if ((this.RemoveCustomFieldDefOperationCompleted == null)) {
                this.RemoveCustomFieldDefOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveCustomFieldDefOperationCompleted);
            }
            this.InvokeAsync("RemoveCustomFieldDef", new object[] {
                        _this,
                        key}, this.RemoveCustomFieldDefOperationCompleted, userState);
        }
        
        private void OnRemoveCustomFieldDefOperationCompleted(object arg) {
            if ((this.RemoveCustomFieldDefCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Like the other operations with no return value, the remove reports only the
                // error and cancel state. A null this.RemoveCustomFieldDefCompleted drops both.
                this.RemoveCustomFieldDefCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameCustomFieldDef(ManagedObjectReference _this, int key, string name) {
            // key selects the field and name carries the new text; both go out as given, after
            // _this.
            this.Invoke("RenameCustomFieldDef", new object[] {
                        _this,
                        key,
                        name});
        }
        
        public System.IAsyncResult BeginRenameCustomFieldDef(ManagedObjectReference _this, int key, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameCustomFieldDef", new object[] {
                        _this,
                        key,
                        name}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the background rename is done and rethrows its failure, if any.
        /// </summary>
        public void EndRenameCustomFieldDef(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RenameCustomFieldDefAsync(ManagedObjectReference _this, int key, string name) {
            this.RenameCustomFieldDefAsync(_this, key, name, null);
        }
        
        public void RenameCustomFieldDefAsync(ManagedObjectReference _this, int key, string name, object userState) {
            if ((this.RenameCustomFieldDefOperationCompleted == null)) {
                this.RenameCustomFieldDefOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameCustomFieldDefOperationCompleted);
            }
            this.InvokeAsync("RenameCustomFieldDef", new object[] {
                        _this,
                        key,
                        name}, this.RenameCustomFieldDefOperationCompleted, userState);
        }
        
        private void OnRenameCustomFieldDefOperationCompleted(object arg) {
            if ((this.RenameCustomFieldDefCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reports only Error, Cancelled and UserState, the same shape used for the other
                // operations without a return value.
                this.RenameCustomFieldDefCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetField(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value) {
            // _this and entity are both ManagedObjectReference, so a swap compiles; their place in
            // this array decides which element name each is sent under, followed by the int key
            // and the string value.
            this.Invoke("SetField", new object[] {
                        _this,
                        entity,
                        key,
                        value});
        }
        
        public System.IAsyncResult BeginSetField(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetField", new object[] {
                        _this,
                        entity,
                        key,
                        value}, callback, asyncState);
        }
        
        public void EndSetField(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetFieldAsync(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value) {
            this.SetFieldAsync(_this, entity, key, value, null);
        }
        
        /// <summary>
        /// All four call arguments plus userState go to InvokeAsync; completion is reported through
        /// SetFieldCompleted.
        /// </summary>
        public void SetFieldAsync(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value, object userState) {
            if ((this.SetFieldOperationCompleted == null)) {
                this.SetFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetFieldOperationCompleted);
            }
            this.InvokeAsync("SetField", new object[] {
                        _this,
                        entity,
                        key,
                        value}, this.SetFieldOperationCompleted, userState);
        }
        
        private void OnSetFieldOperationCompleted(object arg) {
            if ((this.SetFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result to carry, so the plain AsyncCompletedEventArgs is enough.
                this.SetFieldCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool DoesCustomizationSpecExist(ManagedObjectReference _this, string name) {
            // Each call is a round trip to the server with name sent as given; nothing is cached
            // on the client.
            object[] results = this.Invoke("DoesCustomizationSpecExist", new object[] {
                        _this,
                        name});
            // returnval is unboxed to bool, so the reply must deserialize to a bool for this cast
            // to succeed.
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginDoesCustomizationSpecExist(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DoesCustomizationSpecExist", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <summary>
        /// Gives the same bool as the blocking call, unboxed from slot 0 of the results.
        /// </summary>
        public bool EndDoesCustomizationSpecExist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void DoesCustomizationSpecExistAsync(ManagedObjectReference _this, string name) {
            this.DoesCustomizationSpecExistAsync(_this, name, null);
        }
        
        public void DoesCustomizationSpecExistAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.DoesCustomizationSpecExistOperationCompleted == null)) {
                this.DoesCustomizationSpecExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoesCustomizationSpecExistOperationCompleted);
            }
            this.InvokeAsync("DoesCustomizationSpecExist", new object[] {
                        _this,
                        name}, this.DoesCustomizationSpecExistOperationCompleted, userState);
        }
        
        private void OnDoesCustomizationSpecExistOperationCompleted(object arg) {
            if ((this.DoesCustomizationSpecExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The answer is carried inside DoesCustomizationSpecExistCompletedEventArgs, built
                // from the Results array.
                this.DoesCustomizationSpecExistCompleted(this, new DoesCustomizationSpecExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CustomizationSpecItem GetCustomizationSpec(ManagedObjectReference _this, string name) {
            // Looks the item up by name only; the reply's returnval becomes one
            // CustomizationSpecItem.
            object[] results = this.Invoke("GetCustomizationSpec", new object[] {
                        _this,
                        name});
            return ((CustomizationSpecItem)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCustomizationSpec(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCustomizationSpec", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the same CustomizationSpecItem the blocking call would, or rethrows the
        /// background call's failure.
        /// </summary>
        public CustomizationSpecItem EndGetCustomizationSpec(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomizationSpecItem)(results[0]));
        }
        
        public void GetCustomizationSpecAsync(ManagedObjectReference _this, string name) {
            this.GetCustomizationSpecAsync(_this, name, null);
        }
        
        public void GetCustomizationSpecAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.GetCustomizationSpecOperationCompleted == null)) {
                this.GetCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("GetCustomizationSpec", new object[] {
                        _this,
                        name}, this.GetCustomizationSpecOperationCompleted, userState);
        }
        
        private void OnGetCustomizationSpecOperationCompleted(object arg) {
            if ((this.GetCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustomizationSpecCompleted(this, new GetCustomizationSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item) {
            // item is serialized whole into the request after _this; with nothing returned,
            // success is shown only by Invoke not throwing.
            this.Invoke("CreateCustomizationSpec", new object[] {
                        _this,
                        item});
        }
        
        public System.IAsyncResult BeginCreateCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateCustomizationSpec", new object[] {
                        _this,
                        item}, callback, asyncState);
        }
        
        /// <summary>
        /// The only place a failed background create is rethrown for the Begin/End style.
        /// </summary>
        public void EndCreateCustomizationSpec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CreateCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item) {
            this.CreateCustomizationSpecAsync(_this, item, null);
        }
        
        /// <summary>
        /// Stores the callback on first use and hands _this and item to InvokeAsync in parameter
        /// order; completion comes through CreateCustomizationSpecCompleted.
        /// </summary>
        public void CreateCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item, object userState) {
            if ((this.CreateCustomizationSpecOperationCompleted == null)) {
                this.CreateCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("CreateCustomizationSpec", new object[] {
                        _this,
                        item}, this.CreateCustomizationSpecOperationCompleted, userState);
        }
        
        private void OnCreateCustomizationSpecOperationCompleted(object arg) {
            if ((this.CreateCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No return value, so the plain AsyncCompletedEventArgs carries only error, cancel
                // state and user state.
                this.CreateCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
