namespace VimApi {
  using System.Web.Services;
  using System.ComponentModel;
  using System.Web.Services.Protocols;
  using System;
  using System.Xml.Serialization;
  
  
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginPerformVsanUpgrade_Task(ManagedObjectReference _this, ManagedObjectReference cluster, bool performObjectUpgrade, bool performObjectUpgradeSpecified, bool downgradeFormat, bool downgradeFormatSpecified, bool allowReducedRedundancy, bool allowReducedRedundancySpecified, ManagedObjectReference[] excludeHosts, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking and returns the IAsyncResult that must later go to
            // EndPerformVsanUpgrade_Task to get the reply or its error. Array entries are matched
            // to the operation's parameters by position, so their order must not change. Each bool
            // travels with a ...Specified partner. Under the XmlSerializer convention a false
            // Specified flag leaves its value out of the request, so performObjectUpgrade=true
            // with performObjectUpgradeSpecified=false sends no performObjectUpgrade element at
            // all.
            return this.BeginInvoke("PerformVsanUpgrade_Task", new object[] {
                        _this,
                        cluster,
                        performObjectUpgrade,
                        performObjectUpgradeSpecified,
                        downgradeFormat,
                        downgradeFormatSpecified,
                        allowReducedRedundancy,
                        allowReducedRedundancySpecified,
                        excludeHosts}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndPerformVsanUpgrade_Task(System.IAsyncResult asyncResult) {
            // Blocks until the call started by BeginPerformVsanUpgrade_Task finishes, and rethrows
            // here any SOAP fault or transport error from it. The IAsyncResult must be the exact
            // one that the Begin method returned.
            object[] results = this.EndInvoke(asyncResult);
            // The first result slot holds the deserialized reply. A reference cast passes null
            // through unchanged, so an absent reply arrives as null rather than throwing.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void PerformVsanUpgrade_TaskAsync(ManagedObjectReference _this, ManagedObjectReference cluster, bool performObjectUpgrade, bool performObjectUpgradeSpecified, bool downgradeFormat, bool downgradeFormatSpecified, bool allowReducedRedundancy, bool allowReducedRedundancySpecified, ManagedObjectReference[] excludeHosts) {
            // Forwards with a null userState, so the call carries no object that would tell it
            // apart from other pending calls in the Completed event or in CancelAsync.
            this.PerformVsanUpgrade_TaskAsync(_this, cluster, performObjectUpgrade, performObjectUpgradeSpecified, downgradeFormat, downgradeFormatSpecified, allowReducedRedundancy, allowReducedRedundancySpecified, excludeHosts, null);
        }

        /// <remarks/>
        public void PerformVsanUpgrade_TaskAsync(ManagedObjectReference _this, ManagedObjectReference cluster, bool performObjectUpgrade, bool performObjectUpgradeSpecified, bool downgradeFormat, bool downgradeFormatSpecified, bool allowReducedRedundancy, bool allowReducedRedundancySpecified, ManagedObjectReference[] excludeHosts, object userState) {
            // The callback delegate is built once, on the first event-based call, and reused by
            // every later PerformVsanUpgrade_TaskAsync call on this proxy instance.
            if ((this.PerformVsanUpgrade_TaskOperationCompleted == null)) {
                this.PerformVsanUpgrade_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPerformVsanUpgrade_TaskOperationCompleted);
            }
            // Returns at once. The base class later posts the stored callback on the
            // synchronization context that was current at this call, so a UI caller receives its
            // Completed event on the UI thread. userState is handed back in the event and is the
            // key CancelAsync uses to cancel this particular call.
            this.InvokeAsync("PerformVsanUpgrade_Task", new object[] {
                        _this,
                        cluster,
                        performObjectUpgrade,
                        performObjectUpgradeSpecified,
                        downgradeFormat,
                        downgradeFormatSpecified,
                        allowReducedRedundancy,
                        allowReducedRedundancySpecified,
                        excludeHosts}, this.PerformVsanUpgrade_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the posted context once the call ends, whether it succeeded, failed or was
        /// cancelled.
        /// </summary>
        private void OnPerformVsanUpgrade_TaskOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped silently, including any error, so an
            // event-based caller that never subscribes cannot learn that the upgrade request
            // failed.
            if ((this.PerformVsanUpgrade_TaskCompleted != null)) {
                // The argument is the InvokeCompletedEventArgs that InvokeAsync produced, which
                // carries the reply array next to the error, cancel flag and user state.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded raw even when Error is set or Cancelled is true. A reply is
                // only meaningful when neither holds.
                this.PerformVsanUpgrade_TaskCompleted(this, new PerformVsanUpgrade_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveAlarm(ManagedObjectReference _this) {
            // Blocking call with no return value. Invoke still returns a result array, which is
            // ignored, and any SOAP fault or transport failure is thrown to the caller. The method
            // attribute sets the SOAPAction and wraps the single argument in a RemoveAlarm element
            // in the urn:vim25 namespace, literal encoding.
            this.Invoke("RemoveAlarm", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveAlarm(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The caller must pass the returned IAsyncResult to EndRemoveAlarm to observe a
            // failure, because the Begin call reports nothing about how the request ends.
            return this.BeginInvoke("RemoveAlarm", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveAlarm(System.IAsyncResult asyncResult) {
            // Used only for its side effects: it waits for completion and rethrows any error from
            // the call. There is no result to read.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveAlarmAsync(ManagedObjectReference _this) {
            // Same as the two-argument overload, with no user state attached.
            this.RemoveAlarmAsync(_this, null);
        }

        /// <remarks/>
        public void RemoveAlarmAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates the shared RemoveAlarm completion delegate. Once created, it is
            // reused for every later call on this instance.
            if ((this.RemoveAlarmOperationCompleted == null)) {
                this.RemoveAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAlarmOperationCompleted);
            }
            // From the caller's view this is fire-and-forget. Completion, error or cancellation is
            // reported only through RemoveAlarmCompleted.
            this.InvokeAsync("RemoveAlarm", new object[] {
                        _this}, this.RemoveAlarmOperationCompleted, userState);
        }

        /// <summary>
        /// Handler for the posted completion of RemoveAlarmAsync, invoked with the base class's
        /// InvokeCompletedEventArgs.
        /// </summary>
        private void OnRemoveAlarmOperationCompleted(object arg) {
            if ((this.RemoveAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is enough because the operation returns nothing.
                // The Results array from the base class is discarded here.
                this.RemoveAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureAlarm(ManagedObjectReference _this, AlarmSpec spec) {
            // Sends the target reference and the new AlarmSpec as the wrapped request. spec is
            // serialized as given, and nothing here checks its contents before it leaves.
            this.Invoke("ReconfigureAlarm", new object[] {
                        _this,
                        spec});
        }

        /// <remarks/>
        public System.IAsyncResult BeginReconfigureAlarm(ManagedObjectReference _this, AlarmSpec spec, System.AsyncCallback callback, object asyncState) {
            // Same two arguments in the same order as the blocking form. Finish with
            // EndReconfigureAlarm on the returned handle.
            return this.BeginInvoke("ReconfigureAlarm", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }

        /// <remarks/>
        public void EndReconfigureAlarm(System.IAsyncResult asyncResult) {
            // Waits for the reconfigure call and rethrows its error if it failed. Otherwise it
            // returns with nothing to report.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconfigureAlarmAsync(ManagedObjectReference _this, AlarmSpec spec) {
            // Convenience overload that passes a null userState.
            this.ReconfigureAlarmAsync(_this, spec, null);
        }

        /// <remarks/>
        public void ReconfigureAlarmAsync(ManagedObjectReference _this, AlarmSpec spec, object userState) {
            // First use builds the ReconfigureAlarm completion delegate, and every later call
            // reuses it.
            if ((this.ReconfigureAlarmOperationCompleted == null)) {
                this.ReconfigureAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureAlarmOperationCompleted);
            }
            // Queues the request and returns. The outcome arrives through
            // ReconfigureAlarmCompleted along with the supplied userState.
            this.InvokeAsync("ReconfigureAlarm", new object[] {
                        _this,
                        spec}, this.ReconfigureAlarmOperationCompleted, userState);
        }

        /// <summary>
        /// Receives the posted completion and raises ReconfigureAlarmCompleted only if a handler is
        /// attached.
        /// </summary>
        private void OnReconfigureAlarmOperationCompleted(object arg) {
            if ((this.ReconfigureAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No reply is forwarded, only error, cancel flag and user state, because the
                // operation is void.
                this.ReconfigureAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateAlarm(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec) {
            // Arguments travel in the order _this, entity, spec. The reply element named returnval
            // by the return attribute is deserialized into the first slot of the result array.
            object[] results = this.Invoke("CreateAlarm", new object[] {
                        _this,
                        entity,
                        spec});
            // The cast yields the new alarm's reference. A null slot passes through as null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateAlarm(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of CreateAlarm. The handle it returns is the only way to fetch
            // the created reference, via EndCreateAlarm.
            return this.BeginInvoke("CreateAlarm", new object[] {
                        _this,
                        entity,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateAlarm(System.IAsyncResult asyncResult) {
            // Blocks until completion and rethrows any fault from the call before any result is
            // read.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form, reading the reference out of the first result slot.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec) {
            // Forwards with no user state.
            this.CreateAlarmAsync(_this, entity, spec, null);
        }

        /// <remarks/>
        public void CreateAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec, object userState) {
            // Builds the CreateAlarm completion delegate once per proxy instance.
            if ((this.CreateAlarmOperationCompleted == null)) {
                this.CreateAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateAlarmOperationCompleted);
            }
            // Queues the request. The created reference reaches the caller through
            // CreateAlarmCompleted rather than a return value.
            this.InvokeAsync("CreateAlarm", new object[] {
                        _this,
                        entity,
                        spec}, this.CreateAlarmOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when the CreateAlarm call posts back, and does nothing if no handler is attached.
        /// </summary>
        private void OnCreateAlarmOperationCompleted(object arg) {
            if ((this.CreateAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, the typed CreateAlarmCompletedEventArgs keeps
                // Results, so the created reference stays reachable from the event.
                this.CreateAlarmCompleted(this, new CreateAlarmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] GetAlarm(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Asks the server for alarm references tied to the given entity, sending _this then
            // entity.
            object[] results = this.Invoke("GetAlarm", new object[] {
                        _this,
                        entity});
            // The array cast accepts null, so callers should not assume a non-null array.
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetAlarm(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Start of the Begin/End pair. The array reply is only available from EndGetAlarm.
            return this.BeginInvoke("GetAlarm", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference[] EndGetAlarm(System.IAsyncResult asyncResult) {
            // Rethrows any call failure, then returns the first result slot.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form, so null stays possible here too.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Overload without user state.
            this.GetAlarmAsync(_this, entity, null);
        }

        /// <remarks/>
        public void GetAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            // One completion delegate per instance, created on the first GetAlarmAsync call.
            if ((this.GetAlarmOperationCompleted == null)) {
                this.GetAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAlarmOperationCompleted);
            }
            // Returns immediately. The reference array is delivered later through
            // GetAlarmCompleted.
            this.InvokeAsync("GetAlarm", new object[] {
                        _this,
                        entity}, this.GetAlarmOperationCompleted, userState);
        }

        /// <summary>
        /// Posted completion handler for GetAlarmAsync, skipped entirely when nothing is
        /// subscribed.
        /// </summary>
        private void OnGetAlarmOperationCompleted(object arg) {
            if ((this.GetAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the raw Results array, so the alarm list rides along with
                // error and cancel information.
                this.GetAlarmCompleted(this, new GetAlarmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool AreAlarmActionsEnabled(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Sends _this and entity and expects a single boolean in returnval.
            object[] results = this.Invoke("AreAlarmActionsEnabled", new object[] {
                        _this,
                        entity});
            // Unboxing requires a boxed bool in the first slot. If that slot were null, this line
            // would throw NullReferenceException instead of yielding false.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginAreAlarmActionsEnabled(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. Pair it with EndAreAlarmActionsEnabled to read the flag.
            return this.BeginInvoke("AreAlarmActionsEnabled", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }

        /// <remarks/>
        public bool EndAreAlarmActionsEnabled(System.IAsyncResult asyncResult) {
            // Waits and rethrows any fault from the call before unboxing.
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing rule as the blocking form: a null slot throws rather than reading as
            // false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AreAlarmActionsEnabledAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Passes a null userState to the full overload.
            this.AreAlarmActionsEnabledAsync(_this, entity, null);
        }

        /// <remarks/>
        public void AreAlarmActionsEnabledAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            // Lazily creates the completion delegate for this operation, once per instance.
            if ((this.AreAlarmActionsEnabledOperationCompleted == null)) {
                this.AreAlarmActionsEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAreAlarmActionsEnabledOperationCompleted);
            }
            // Queues the query. The flag comes back through AreAlarmActionsEnabledCompleted.
            this.InvokeAsync("AreAlarmActionsEnabled", new object[] {
                        _this,
                        entity}, this.AreAlarmActionsEnabledOperationCompleted, userState);
        }

        /// <summary>
        /// Completion handler for the query, run on the posted context.
        /// </summary>
        private void OnAreAlarmActionsEnabledOperationCompleted(object arg) {
            if ((this.AreAlarmActionsEnabledCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the typed args can expose the boolean, together with any
                // error.
                this.AreAlarmActionsEnabledCompleted(this, new AreAlarmActionsEnabledCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableAlarmActions(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled) {
            // enabled has no Specified partner, so its value is always serialized, and false is
            // sent explicitly rather than omitted. Argument order is _this, entity, enabled.
            this.Invoke("EnableAlarmActions", new object[] {
                        _this,
                        entity,
                        enabled});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnableAlarmActions(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. Call EndEnableAlarmActions to learn
            // whether it failed.
            return this.BeginInvoke("EnableAlarmActions", new object[] {
                        _this,
                        entity,
                        enabled}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEnableAlarmActions(System.IAsyncResult asyncResult) {
            // Its only job is to wait and to surface any exception from the call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EnableAlarmActionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled) {
            // Forwards with no user state.
            this.EnableAlarmActionsAsync(_this, entity, enabled, null);
        }

        /// <remarks/>
        public void EnableAlarmActionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled, object userState) {
            // Creates the shared completion delegate for EnableAlarmActions on first use.
            if ((this.EnableAlarmActionsOperationCompleted == null)) {
                this.EnableAlarmActionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableAlarmActionsOperationCompleted);
            }
            // Returns at once. Success or failure is reported only by EnableAlarmActionsCompleted.
            this.InvokeAsync("EnableAlarmActions", new object[] {
                        _this,
                        entity,
                        enabled}, this.EnableAlarmActionsOperationCompleted, userState);
        }

        /// <summary>
        /// Handles the posted completion and raises the event only when subscribed.
        /// </summary>
        private void OnEnableAlarmActionsOperationCompleted(object arg) {
            if ((this.EnableAlarmActionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so only error, cancel flag and user state are passed on.
                this.EnableAlarmActionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public AlarmState[] GetAlarmState(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Requests the alarm states of the given entity. The returnval elements are
            // deserialized as an AlarmState array.
            object[] results = this.Invoke("GetAlarmState", new object[] {
                        _this,
                        entity});
            // The array cast lets null through, so an empty reply should be handled as possibly
            // null.
            return ((AlarmState[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAlarmState(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Non-blocking counterpart. The states are read with EndGetAlarmState.
            return this.BeginInvoke("GetAlarmState", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public AlarmState[] EndGetAlarmState(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the call, then reads the first result slot.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form, so null remains possible.
            return ((AlarmState[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAlarmStateAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Overload that supplies no user state.
            this.GetAlarmStateAsync(_this, entity, null);
        }

        /// <remarks/>
        public void GetAlarmStateAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            // Builds the GetAlarmState completion delegate once and reuses it.
            if ((this.GetAlarmStateOperationCompleted == null)) {
                this.GetAlarmStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAlarmStateOperationCompleted);
            }
            // Queues the query. The states arrive via GetAlarmStateCompleted.
            this.InvokeAsync("GetAlarmState", new object[] {
                        _this,
                        entity}, this.GetAlarmStateOperationCompleted, userState);
        }

        /// <summary>
        /// Completion handler for GetAlarmStateAsync, doing nothing without subscribers.
        /// </summary>
        private void OnGetAlarmStateOperationCompleted(object arg) {
            if ((this.GetAlarmStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array goes into the typed args so the AlarmState array stays
                // reachable.
                this.GetAlarmStateCompleted(this, new GetAlarmStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AcknowledgeAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
            // alarm and entity share a type, so swapping them still compiles and serializes but
            // names the wrong objects. Order is _this, alarm, entity.
            this.Invoke("AcknowledgeAlarm", new object[] {
                        _this,
                        alarm,
                        entity});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAcknowledgeAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the blocking form. Complete with EndAcknowledgeAlarm.
            return this.BeginInvoke("AcknowledgeAlarm", new object[] {
                        _this,
                        alarm,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAcknowledgeAlarm(System.IAsyncResult asyncResult) {
            // Waits for the acknowledgement and rethrows any failure. Nothing is returned.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AcknowledgeAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
            // Passes null as user state.
            this.AcknowledgeAlarmAsync(_this, alarm, entity, null);
        }

        /// <remarks/>
        public void AcknowledgeAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, object userState) {
            // Creates the acknowledgement completion delegate on first use only.
            if ((this.AcknowledgeAlarmOperationCompleted == null)) {
                this.AcknowledgeAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcknowledgeAlarmOperationCompleted);
            }
            // Queues the request. Its outcome is reported through AcknowledgeAlarmCompleted.
            this.InvokeAsync("AcknowledgeAlarm", new object[] {
                        _this,
                        alarm,
                        entity}, this.AcknowledgeAlarmOperationCompleted, userState);
        }

        /// <summary>
        /// Raises AcknowledgeAlarmCompleted for the posted completion if anyone listens.
        /// </summary>
        private void OnAcknowledgeAlarmOperationCompleted(object arg) {
            if ((this.AcknowledgeAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result is carried, since the operation is void.
                this.AcknowledgeAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearTriggeredAlarms(ManagedObjectReference _this, AlarmFilterSpec filter) {
            // Sends the AlarmFilterSpec as given. Which triggered alarms get cleared is decided by
            // the server from that filter.
            this.Invoke("ClearTriggeredAlarms", new object[] {
                        _this,
                        filter});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginClearTriggeredAlarms(ManagedObjectReference _this, AlarmFilterSpec filter, System.AsyncCallback callback, object asyncState) {
            // Begin form. The caller must finish it with EndClearTriggeredAlarms to see errors.
            return this.BeginInvoke("ClearTriggeredAlarms", new object[] {
                        _this,
                        filter}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndClearTriggeredAlarms(System.IAsyncResult asyncResult) {
            // Waits for the clear request and rethrows any failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ClearTriggeredAlarmsAsync(ManagedObjectReference _this, AlarmFilterSpec filter) {
            // Convenience overload with a null userState.
            this.ClearTriggeredAlarmsAsync(_this, filter, null);
        }

        /// <remarks/>
        public void ClearTriggeredAlarmsAsync(ManagedObjectReference _this, AlarmFilterSpec filter, object userState) {
            // The completion delegate is created once per instance and shared by later calls.
            if ((this.ClearTriggeredAlarmsOperationCompleted == null)) {
                this.ClearTriggeredAlarmsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearTriggeredAlarmsOperationCompleted);
            }
            // Returns immediately. Completion is signalled through ClearTriggeredAlarmsCompleted.
            this.InvokeAsync("ClearTriggeredAlarms", new object[] {
                        _this,
                        filter}, this.ClearTriggeredAlarmsOperationCompleted, userState);
        }

        /// <summary>
        /// Posted completion handler, skipped when no handler is attached.
        /// </summary>
        private void OnClearTriggeredAlarmsOperationCompleted(object arg) {
            if ((this.ClearTriggeredAlarmsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards error, cancel flag and user state only. There is no reply to pass.
                this.ClearTriggeredAlarmsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
            // Takes the same three references in the same order as EnableAlarm, so the two calls
            // differ only by operation name. Swapping alarm and entity would go unnoticed by the
            // compiler.
            this.Invoke("DisableAlarm", new object[] {
                        _this,
                        alarm,
                        entity});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDisableAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. Finish with EndDisableAlarm.
            return this.BeginInvoke("DisableAlarm", new object[] {
                        _this,
                        alarm,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDisableAlarm(System.IAsyncResult asyncResult) {
            // Waits and surfaces any fault from the disable request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DisableAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
            // Forwards without user state.
            this.DisableAlarmAsync(_this, alarm, entity, null);
        }

        /// <remarks/>
        public void DisableAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, object userState) {
            // Creates the DisableAlarm completion delegate on the first event-based call.
            if ((this.DisableAlarmOperationCompleted == null)) {
                this.DisableAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableAlarmOperationCompleted);
            }
            // Queues the request. The outcome arrives only via DisableAlarmCompleted.
            this.InvokeAsync("DisableAlarm", new object[] {
                        _this,
                        alarm,
                        entity}, this.DisableAlarmOperationCompleted, userState);
        }

        /// <summary>
        /// Handles the posted completion for DisableAlarmAsync.
        /// </summary>
        private void OnDisableAlarmOperationCompleted(object arg) {
            if ((this.DisableAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void result, so only status information reaches subscribers.
                this.DisableAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
            // Mirror of DisableAlarm with the same _this, alarm, entity order. Any fault is thrown
            // from Invoke.
            this.Invoke("EnableAlarm", new object[] {
                        _this,
                        alarm,
                        entity});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnableAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Begin form. Its handle goes to EndEnableAlarm.
            return this.BeginInvoke("EnableAlarm", new object[] {
                        _this,
                        alarm,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEnableAlarm(System.IAsyncResult asyncResult) {
            // Waits for the enable request and rethrows any error from it.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EnableAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
            // Passes a null userState to the full overload.
            this.EnableAlarmAsync(_this, alarm, entity, null);
        }

        /// <remarks/>
        public void EnableAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, object userState) {
            // Creates the EnableAlarm completion delegate once per instance.
            if ((this.EnableAlarmOperationCompleted == null)) {
                this.EnableAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableAlarmOperationCompleted);
            }
            // Returns at once. The result is reported through EnableAlarmCompleted.
            this.InvokeAsync("EnableAlarm", new object[] {
                        _this,
                        alarm,
                        entity}, this.EnableAlarmOperationCompleted, userState);
        }

        /// <summary>
        /// Completion handler that raises EnableAlarmCompleted when subscribed.
        /// </summary>
        private void OnEnableAlarmOperationCompleted(object arg) {
            if ((this.EnableAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No Results are forwarded because the operation returns nothing.
                this.EnableAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ConfigureEvcMode_Task(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey) {
            // Sends two string keys, evcModeKey then evcGraphicsModeKey. Both are passed through
            // without any check here.
            object[] results = this.Invoke("ConfigureEvcMode_Task", new object[] {
                        _this,
                        evcModeKey,
                        evcGraphicsModeKey});
            // The first result slot is cast to ManagedObjectReference, and null passes through
            // unchanged.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConfigureEvcMode_Task(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same three arguments. The reference is obtained from
            // EndConfigureEvcMode_Task.
            return this.BeginInvoke("ConfigureEvcMode_Task", new object[] {
                        _this,
                        evcModeKey,
                        evcGraphicsModeKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndConfigureEvcMode_Task(System.IAsyncResult asyncResult) {
            // Blocks until the call finishes and rethrows any fault before reading the result.
            object[] results = this.EndInvoke(asyncResult);
            // Same reference cast as the blocking form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ConfigureEvcMode_TaskAsync(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey) {
            // Forwards with no user state.
            this.ConfigureEvcMode_TaskAsync(_this, evcModeKey, evcGraphicsModeKey, null);
        }

        /// <remarks/>
        public void ConfigureEvcMode_TaskAsync(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey, object userState) {
            // First event-based call creates the completion delegate, and later calls reuse it.
            if ((this.ConfigureEvcMode_TaskOperationCompleted == null)) {
                this.ConfigureEvcMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureEvcMode_TaskOperationCompleted);
            }
            // Queues the request. The returned reference reaches the caller via
            // ConfigureEvcMode_TaskCompleted.
            this.InvokeAsync("ConfigureEvcMode_Task", new object[] {
                        _this,
                        evcModeKey,
                        evcGraphicsModeKey}, this.ConfigureEvcMode_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Posted completion handler for ConfigureEvcMode_TaskAsync, inert without subscribers.
        /// </summary>
        private void OnConfigureEvcMode_TaskOperationCompleted(object arg) {
            if ((this.ConfigureEvcMode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded into the typed args, so the reply travels with error,
                // cancel flag and user state.
                this.ConfigureEvcMode_TaskCompleted(this, new ConfigureEvcMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
