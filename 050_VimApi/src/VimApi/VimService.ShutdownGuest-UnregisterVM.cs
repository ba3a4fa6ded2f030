/*
 * Calls remote SOAP operations for virtual machines: guest shutdown, reboot and standby, answering
 * a question, customization, migration, relocation, cloning, export, template conversion and
 * unregistering. Operations appear in up to four forms: a blocking call, a Begin/End pair, an
 * event-based Async call, and a private relay that raises the completion event. Every form packs
 * its arguments, in declared order, into an object array and hands it to the
 * SoapHttpClientProtocol base under the operation's name. Results come back as an object array,
 * and operations that return a reference take element 0. Each event-based operation keeps one
 * lazily created callback delegate and one completion event, and each Begin call must later be
 * paired with its End.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public System.IAsyncResult BeginShutdownGuest(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Returns at once with an IAsyncResult while the request runs. The caller must later
            // pass that same object to EndShutdownGuest, which blocks until the reply arrives and
            // rethrows any error. The callback, if given, runs when the request finishes.
            return this.BeginInvoke("ShutdownGuest", new object[] {
            _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndShutdownGuest(System.IAsyncResult asyncResult) {
            // Nothing is returned, because the reply carries no value. EndInvoke is still needed,
            // since it is the point where the outcome is observed and any exception from the call
            // is raised.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ShutdownGuestAsync(ManagedObjectReference _this) {
            // Passes a null user state. The completion event can then only be told apart from
            // other ShutdownGuest calls by timing, not by state.
            this.ShutdownGuestAsync(_this, null);
        }
        
        /// <remarks/>
        public void ShutdownGuestAsync(ManagedObjectReference _this, object userState) {
            // The delegate is built on the first event-based call and then reused. Every later
            // call routes its completion through the same OnShutdownGuestOperationCompleted relay.
            if ((this.ShutdownGuestOperationCompleted == null)) {
                // Wraps the private relay so the base class can post it back to the
                // synchronization context that was current when InvokeAsync was called.
                this.ShutdownGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShutdownGuestOperationCompleted);
            }
            // The userState is handed back unchanged in the completion arguments. It is also the
            // key HttpWebClientProtocol.CancelAsync accepts to cancel this call.
            this.InvokeAsync("ShutdownGuest", new object[] {
                        _this}, this.ShutdownGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once for each finished ShutdownGuest event-based call and turns the base class's
        /// generic result into the public ShutdownGuestCompleted event.
        /// </summary>
        private void OnShutdownGuestOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, including any error, so a caller that
            // needs to see failures must subscribe before calling ShutdownGuestAsync.
            if ((this.ShutdownGuestCompleted != null)) {
                // The base class always passes an InvokeCompletedEventArgs here, so the cast
                // recovers Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The plain AsyncCompletedEventArgs is used because the operation returns no
                // value, and the Results array is not forwarded.
                this.ShutdownGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RebootGuest(ManagedObjectReference _this) {
            // The string names the operation and must match the attributed method's name, because
            // the base class looks up that method's SOAP metadata by this name. The single
            // argument becomes the request's _this element, and any error reply surfaces as an
            // exception from this call.
            this.Invoke("RebootGuest", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRebootGuest(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Same request as RebootGuest but non-blocking. The returned IAsyncResult must be
            // given to EndRebootGuest.
            return this.BeginInvoke("RebootGuest", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRebootGuest(System.IAsyncResult asyncResult) {
            // Blocks until the reply is in when the call has not finished yet, and raises any
            // exception the request produced.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RebootGuestAsync(ManagedObjectReference _this) {
            // Convenience overload that starts the call with no user state attached.
            this.RebootGuestAsync(_this, null);
        }
        
        /// <remarks/>
        public void RebootGuestAsync(ManagedObjectReference _this, object userState) {
            // The first RebootGuestAsync call creates the callback, and later calls reuse it, so
            // the field always points at OnRebootGuestOperationCompleted once set.
            if ((this.RebootGuestOperationCompleted == null)) {
                this.RebootGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRebootGuestOperationCompleted);
            }
            // The argument array has the same shape as in RebootGuest, and the callback plus
            // userState flow back through the base class's event-based machinery.
            this.InvokeAsync("RebootGuest", new object[] {
                        _this}, this.RebootGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the finished call into a RebootGuestCompleted event, raised on the context
        /// captured at the start.
        /// </summary>
        private void OnRebootGuestOperationCompleted(object arg) {
            // Skips everything when no handler is attached, so errors from an unobserved call are
            // lost.
            if ((this.RebootGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState are passed on, since the reply body for this
                // void operation is empty.
                this.RebootGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StandbyGuest(ManagedObjectReference _this) {
            // Blocking standby request, with the same single-argument shape as RebootGuest. The
            // object array's order must match the parameter list because the serializer maps
            // entries by position.
            this.Invoke("StandbyGuest", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginStandbyGuest(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts StandbyGuest without waiting. Pairing with EndStandbyGuest is required to
            // learn whether it succeeded.
            return this.BeginInvoke("StandbyGuest", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndStandbyGuest(System.IAsyncResult asyncResult) {
            // Waits for and completes the StandbyGuest call started by BeginStandbyGuest, and
            // throws if the call failed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void StandbyGuestAsync(ManagedObjectReference _this) {
            // Delegates to the two-argument overload with a null user state.
            this.StandbyGuestAsync(_this, null);
        }
        
        /// <remarks/>
        public void StandbyGuestAsync(ManagedObjectReference _this, object userState) {
            // The callback is created lazily, once for this operation, and shared by every later
            // StandbyGuestAsync call.
            if ((this.StandbyGuestOperationCompleted == null)) {
                this.StandbyGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStandbyGuestOperationCompleted);
            }
            // Queues the request. The outcome arrives later through StandbyGuestCompleted, not as
            // a return value or exception here.
            this.InvokeAsync("StandbyGuest", new object[] {
                        _this}, this.StandbyGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relay for StandbyGuest completions that adapts the base class's arguments to the event's
        /// signature.
        /// </summary>
        private void OnStandbyGuestOperationCompleted(object arg) {
            // With no subscriber the result of the call is discarded.
            if ((this.StandbyGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the error, the cancel flag and the caller's user state to subscribers.
                this.StandbyGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AnswerVM(ManagedObjectReference _this, string questionId, string answerChoice) {
            // Sends three entries in this order: the target reference, then questionId, then
            // answerChoice. Swapping the two strings would send each value under the other
            // element's name.
            this.Invoke("AnswerVM", new object[] {
                        _this,
                        questionId,
                        answerChoice});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAnswerVM(ManagedObjectReference _this, string questionId, string answerChoice, System.AsyncCallback callback, object asyncState) {
            // Non-blocking AnswerVM. The callback and asyncState are appended after the three
            // request arguments and are not part of the message.
            return this.BeginInvoke("AnswerVM", new object[] {
                        _this,
                        questionId,
                        answerChoice}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAnswerVM(System.IAsyncResult asyncResult) {
            // Completes an AnswerVM started with BeginAnswerVM, and throws if the remote call
            // failed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AnswerVMAsync(ManagedObjectReference _this, string questionId, string answerChoice) {
            // Fills in a null user state for callers that do not need to match completions to
            // calls.
            this.AnswerVMAsync(_this, questionId, answerChoice, null);
        }
        
        /// <remarks/>
        public void AnswerVMAsync(ManagedObjectReference _this, string questionId, string answerChoice, object userState) {
            // The delegate is built once on the first AnswerVMAsync call and reused afterwards.
            if ((this.AnswerVMOperationCompleted == null)) {
                this.AnswerVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAnswerVMOperationCompleted);
            }
            // The request arguments match the blocking form exactly. Only the completion path
            // differs.
            this.InvokeAsync("AnswerVM", new object[] {
                        _this,
                        questionId,
                        answerChoice}, this.AnswerVMOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns AnswerVM completions into the AnswerVMCompleted event.
        /// </summary>
        private void OnAnswerVMOperationCompleted(object arg) {
            // An absent handler means the call's outcome, success or failure, is never seen.
            if ((this.AnswerVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result is carried, because AnswerVM returns nothing.
                this.AnswerVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CustomizeVM_Task(ManagedObjectReference _this, CustomizationSpec spec) {
            // The response is read as an array of return values. For this wrapped operation the
            // single value is the returnval element.
            object[] results = this.Invoke("CustomizeVM_Task", new object[] {
                        _this,
                        spec});
            // Element 0 is cast to a reference. The reference names work started on the server,
            // not a finished customization.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCustomizeVM_Task(ManagedObjectReference _this, CustomizationSpec spec, System.AsyncCallback callback, object asyncState) {
            // Starts CustomizeVM_Task without blocking. The spec is sent as the second element,
            // exactly as in the blocking form.
            return this.BeginInvoke("CustomizeVM_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCustomizeVM_Task(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the reply arrives and throws on failure, so the cast below
            // only runs on success.
            object[] results = this.EndInvoke(asyncResult);
            // The same single-element unpacking as CustomizeVM_Task, giving the returned
            // reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CustomizeVM_TaskAsync(ManagedObjectReference _this, CustomizationSpec spec) {
            // Uses a null user state.
            this.CustomizeVM_TaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CustomizeVM_TaskAsync(ManagedObjectReference _this, CustomizationSpec spec, object userState) {
            // One callback per operation, created on first use and reused by every later
            // CustomizeVM_TaskAsync call.
            if ((this.CustomizeVM_TaskOperationCompleted == null)) {
                this.CustomizeVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCustomizeVM_TaskOperationCompleted);
            }
            // Queues the request. The returned reference arrives later inside the completion
            // event's arguments.
            this.InvokeAsync("CustomizeVM_Task", new object[] {
                        _this,
                        spec}, this.CustomizeVM_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays CustomizeVM_Task completions to subscribers along with the raw results array.
        /// </summary>
        private void OnCustomizeVM_TaskOperationCompleted(object arg) {
            // When nobody subscribes, the returned reference and any error are both discarded.
            if ((this.CustomizeVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, this passes invokeArgs.Results into a dedicated args
                // type so handlers can reach the returned value.
                this.CustomizeVM_TaskCompleted(this, new CustomizeVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckCustomizationSpec(ManagedObjectReference _this, CustomizationSpec spec) {
            // Blocking check of a customization spec against the target. Nothing is returned, so
            // any rejection can only appear as an exception from Invoke.
            this.Invoke("CheckCustomizationSpec", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckCustomizationSpec(ManagedObjectReference _this, CustomizationSpec spec, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of CheckCustomizationSpec. Pair it with EndCheckCustomizationSpec.
            return this.BeginInvoke("CheckCustomizationSpec", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCheckCustomizationSpec(System.IAsyncResult asyncResult) {
            // A normal return here means the remote check raised no error. Otherwise EndInvoke
            // throws.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CheckCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpec spec) {
            // Forwards to the overload that takes a user state, passing null.
            this.CheckCustomizationSpecAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CheckCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpec spec, object userState) {
            // Creates the shared completion callback on the first event-based call only.
            if ((this.CheckCustomizationSpecOperationCompleted == null)) {
                this.CheckCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCustomizationSpecOperationCompleted);
            }
            // The same two-element argument array as the blocking form, with completion reported
            // through the event.
            this.InvokeAsync("CheckCustomizationSpec", new object[] {
                        _this,
                        spec}, this.CheckCustomizationSpecOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CheckCustomizationSpecCompleted for each finished event-based call.
        /// </summary>
        private void OnCheckCustomizationSpecOperationCompleted(object arg) {
            // No subscriber means an error from the check goes unreported.
            if ((this.CheckCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers should test Error, since a failed check shows up only there.
                this.CheckCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MigrateVM_Task(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified) {
            // Six positional entries follow the parameter order. stateSpecified is marked
            // XmlIgnore, and by XmlSerializer's Specified convention it decides whether the state
            // element is written at all. For example, stateSpecified false sends pool, host and
            // priority but no state element, whatever state holds.
            object[] results = this.Invoke("MigrateVM_Task", new object[] {
                        _this,
                        pool,
                        host,
                        priority,
                        state,
                        stateSpecified});
            // Returns element 0 of the reply as the reference to the started migration.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMigrateVM_Task(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified, System.AsyncCallback callback, object asyncState) {
            // Same six arguments as MigrateVM_Task. The caller must set stateSpecified to true for
            // the state value to reach the server.
            return this.BeginInvoke("MigrateVM_Task", new object[] {
                        _this,
                        pool,
                        host,
                        priority,
                        state,
                        stateSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMigrateVM_Task(System.IAsyncResult asyncResult) {
            // Blocks until the migration request's reply is in, and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the single returned reference, as in the blocking form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MigrateVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified) {
            // Forwards all six request arguments plus a null user state.
            this.MigrateVM_TaskAsync(_this, pool, host, priority, state, stateSpecified, null);
        }
        
        /// <remarks/>
        public void MigrateVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified, object userState) {
            // The callback is created once and reused by every later MigrateVM_TaskAsync call.
            if ((this.MigrateVM_TaskOperationCompleted == null)) {
                this.MigrateVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMigrateVM_TaskOperationCompleted);
            }
            // Sends the same six-element array, with stateSpecified controlling the state element,
            // and returns at once.
            this.InvokeAsync("MigrateVM_Task", new object[] {
                        _this,
                        pool,
                        host,
                        priority,
                        state,
                        stateSpecified}, this.MigrateVM_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises MigrateVM_TaskCompleted with the raw results so handlers can read the reference.
        /// </summary>
        private void OnMigrateVM_TaskOperationCompleted(object arg) {
            // Skips the whole relay when no handler is attached.
            if ((this.MigrateVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed through so the typed args can expose the returned reference.
                this.MigrateVM_TaskCompleted(this, new MigrateVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RelocateVM_Task(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, [System.Xml.Serialization.XmlIgnoreAttribute()] bool prioritySpecified) {
            // priority is written only when prioritySpecified is true, because the XmlIgnore flag
            // follows XmlSerializer's Specified convention. With prioritySpecified false the
            // request carries only _this and spec.
            object[] results = this.Invoke("RelocateVM_Task", new object[] {
                        _this,
                        spec,
                        priority,
                        prioritySpecified});
            // The single returnval element, cast to the reference returned for the relocation.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRelocateVM_Task(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified, System.AsyncCallback callback, object asyncState) {
            // Non-blocking relocate, with the same four arguments and the same prioritySpecified
            // rule as the blocking form.
            return this.BeginInvoke("RelocateVM_Task", new object[] {
                        _this,
                        spec,
                        priority,
                        prioritySpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRelocateVM_Task(System.IAsyncResult asyncResult) {
            // Waits for completion, and throws if the relocate request failed.
            object[] results = this.EndInvoke(asyncResult);
            // Takes element 0 as the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RelocateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified) {
            // Supplies null as the user state.
            this.RelocateVM_TaskAsync(_this, spec, priority, prioritySpecified, null);
        }
        
        /// <remarks/>
        public void RelocateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified, object userState) {
            // Lazily creates the shared callback for relocate completions.
            if ((this.RelocateVM_TaskOperationCompleted == null)) {
                this.RelocateVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRelocateVM_TaskOperationCompleted);
            }
            // Queues the relocate request. The reference comes back through
            // RelocateVM_TaskCompleted.
            this.InvokeAsync("RelocateVM_Task", new object[] {
                        _this,
                        spec,
                        priority,
                        prioritySpecified}, this.RelocateVM_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays relocate completions, carrying the results array.
        /// </summary>
        private void OnRelocateVM_TaskOperationCompleted(object arg) {
            // With no handler the returned reference is dropped.
            if ((this.RelocateVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the results to the typed args so the returned reference stays reachable.
                this.RelocateVM_TaskCompleted(this, new RelocateVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CloneVM_Task(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) {
            // Four entries: the source in _this, then folder, the name for the clone, and spec.
            // Positional order must match the parameter list for the serializer to label each
            // element correctly.
            object[] results = this.Invoke("CloneVM_Task", new object[] {
                        _this,
                        folder,
                        name,
                        spec});
            // The reference returned for the clone operation, not the new machine itself.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCloneVM_Task(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, System.AsyncCallback callback, object asyncState) {
            // Starts the clone without blocking. folder, name and spec go in the same order as in
            // CloneVM_Task.
            return this.BeginInvoke("CloneVM_Task", new object[] {
                        _this,
                        folder,
                        name,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCloneVM_Task(System.IAsyncResult asyncResult) {
            // Blocks until the reply arrives, and throws if the clone request failed.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the returned reference from the one-element result array.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CloneVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) {
            // Forwards to the overload with a null user state.
            this.CloneVM_TaskAsync(_this, folder, name, spec, null);
        }
        
        /// <remarks/>
        public void CloneVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, object userState) {
            // Builds the clone completion callback once and reuses it afterwards.
            if ((this.CloneVM_TaskOperationCompleted == null)) {
                this.CloneVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneVM_TaskOperationCompleted);
            }
            // The four request arguments are queued, and the callback and user state route the
            // result back.
            this.InvokeAsync("CloneVM_Task", new object[] {
                        _this,
                        folder,
                        name,
                        spec}, this.CloneVM_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns clone completions into CloneVM_TaskCompleted, with results attached.
        /// </summary>
        private void OnCloneVM_TaskOperationCompleted(object arg) {
            // An unsubscribed event means the result and any error are never observed.
            if ((this.CloneVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results so the typed args can return the reference to handlers.
                this.CloneVM_TaskCompleted(this, new CloneVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InstantClone_Task(ManagedObjectReference _this, VirtualMachineInstantCloneSpec spec) {
            // Two entries: the source machine and the instant-clone spec.
            object[] results = this.Invoke("InstantClone_Task", new object[] {
                        _this,
                        spec});
            // Element 0 of the reply is the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInstantClone_Task(ManagedObjectReference _this, VirtualMachineInstantCloneSpec spec, System.AsyncCallback callback, object asyncState) {
            // Asynchronous instant clone. Pair it with EndInstantClone_Task.
            return this.BeginInvoke("InstantClone_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndInstantClone_Task(System.IAsyncResult asyncResult) {
            // Blocks for completion, and throws on a failed request.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the returned reference the same way as the blocking form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void InstantClone_TaskAsync(ManagedObjectReference _this, VirtualMachineInstantCloneSpec spec) {
            // Null user state overload.
            this.InstantClone_TaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void InstantClone_TaskAsync(ManagedObjectReference _this, VirtualMachineInstantCloneSpec spec, object userState) {
            // Creates the shared instant-clone callback on first use.
            if ((this.InstantClone_TaskOperationCompleted == null)) {
                this.InstantClone_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstantClone_TaskOperationCompleted);
            }
            // Queues the instant-clone request, and the result arrives via
            // InstantClone_TaskCompleted.
            this.InvokeAsync("InstantClone_Task", new object[] {
                        _this,
                        spec}, this.InstantClone_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays instant-clone completions, including the results array.
        /// </summary>
        private void OnInstantClone_TaskOperationCompleted(object arg) {
            // Nothing is raised when there is no handler.
            if ((this.InstantClone_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so handlers can read the returned reference.
                this.InstantClone_TaskCompleted(this, new InstantClone_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExportVm(ManagedObjectReference _this) {
            // The only argument is the machine reference, and the reply is read as a single
            // returnval element.
            object[] results = this.Invoke("ExportVm", new object[] {
                        _this});
            // Returns the reference from the reply. The export itself is driven through that
            // object, not through this call.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExportVm(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking export request. Pair it with EndExportVm.
            return this.BeginInvoke("ExportVm", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndExportVm(System.IAsyncResult asyncResult) {
            // Waits for the export reply, and throws if the request failed.
            object[] results = this.EndInvoke(asyncResult);
            // Casts element 0 to the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ExportVmAsync(ManagedObjectReference _this) {
            // Delegates with a null user state.
            this.ExportVmAsync(_this, null);
        }
        
        /// <remarks/>
        public void ExportVmAsync(ManagedObjectReference _this, object userState) {
            // The export completion callback is created once and reused.
            if ((this.ExportVmOperationCompleted == null)) {
                this.ExportVmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportVmOperationCompleted);
            }
            // Queues the export request, with the result delivered through ExportVmCompleted.
            this.InvokeAsync("ExportVm", new object[] {
                        _this}, this.ExportVmOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays export completions with their results.
        /// </summary>
        private void OnExportVmOperationCompleted(object arg) {
            // Without a handler the returned reference is lost.
            if ((this.ExportVmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed on so the typed args can expose the reference.
                this.ExportVmCompleted(this, new ExportVmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MarkAsTemplate(ManagedObjectReference _this) {
            // Blocking call that returns nothing, so success is simply the absence of an
            // exception.
            this.Invoke("MarkAsTemplate", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkAsTemplate(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Asynchronous MarkAsTemplate. The IAsyncResult must go to EndMarkAsTemplate.
            return this.BeginInvoke("MarkAsTemplate", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMarkAsTemplate(System.IAsyncResult asyncResult) {
            // Completes the call, throwing if the server refused it.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MarkAsTemplateAsync(ManagedObjectReference _this) {
            // Null user state overload.
            this.MarkAsTemplateAsync(_this, null);
        }
        
        /// <remarks/>
        public void MarkAsTemplateAsync(ManagedObjectReference _this, object userState) {
            // Lazily builds the shared MarkAsTemplate callback.
            if ((this.MarkAsTemplateOperationCompleted == null)) {
                this.MarkAsTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsTemplateOperationCompleted);
            }
            // Same single-argument request, reported through MarkAsTemplateCompleted.
            this.InvokeAsync("MarkAsTemplate", new object[] {
                        _this}, this.MarkAsTemplateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays MarkAsTemplate completions to the public event.
        /// </summary>
        private void OnMarkAsTemplateOperationCompleted(object arg) {
            // With no subscriber a failure goes unnoticed.
            if ((this.MarkAsTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so no results are forwarded.
                this.MarkAsTemplateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MarkAsVirtualMachine(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host) {
            // Three entries in order: the target, then pool, then host. Both references are sent
            // positionally and must not be swapped.
            this.Invoke("MarkAsVirtualMachine", new object[] {
                        _this,
                        pool,
                        host});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkAsVirtualMachine(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form with the same three arguments. The callback and state are not
            // sent.
            return this.BeginInvoke("MarkAsVirtualMachine", new object[] {
                        _this,
                        pool,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMarkAsVirtualMachine(System.IAsyncResult asyncResult) {
            // Blocks until done, and throws if the conversion request failed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MarkAsVirtualMachineAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host) {
            // Fills in a null user state.
            this.MarkAsVirtualMachineAsync(_this, pool, host, null);
        }
        
        /// <remarks/>
        public void MarkAsVirtualMachineAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, object userState) {
            // Creates the shared callback once, on the first event-based call.
            if ((this.MarkAsVirtualMachineOperationCompleted == null)) {
                this.MarkAsVirtualMachineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsVirtualMachineOperationCompleted);
            }
            // Queues the three-argument request, with the outcome through
            // MarkAsVirtualMachineCompleted.
            this.InvokeAsync("MarkAsVirtualMachine", new object[] {
                        _this,
                        pool,
                        host}, this.MarkAsVirtualMachineOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays MarkAsVirtualMachine completions.
        /// </summary>
        private void OnMarkAsVirtualMachineOperationCompleted(object arg) {
            // No handler means the outcome is discarded.
            if ((this.MarkAsVirtualMachineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the error, cancel flag and user state are passed, because nothing is
                // returned.
                this.MarkAsVirtualMachineCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnregisterVM(ManagedObjectReference _this) {
            // Blocking call with one argument and no return value, so errors arrive only as
            // exceptions.
            this.Invoke("UnregisterVM", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnregisterVM(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Asynchronous unregister. Pair it with EndUnregisterVM.
            return this.BeginInvoke("UnregisterVM", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnregisterVM(System.IAsyncResult asyncResult) {
            // Waits for and completes the unregister call, and throws on failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnregisterVMAsync(ManagedObjectReference _this) {
            // Delegates with a null user state.
            this.UnregisterVMAsync(_this, null);
        }
        
        /// <remarks/>
        public void UnregisterVMAsync(ManagedObjectReference _this, object userState) {
            // The unregister callback is built on first use and reused by every later call.
            if ((this.UnregisterVMOperationCompleted == null)) {
                this.UnregisterVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterVMOperationCompleted);
            }
            // Queues the request, and its outcome is reported later through UnregisterVMCompleted.
            this.InvokeAsync("UnregisterVM", new object[] {
                        _this}, this.UnregisterVMOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays unregister completions to the public event.
        /// </summary>
        private void OnUnregisterVMOperationCompleted(object arg) {
            // When nothing is subscribed, the outcome and any error are dropped.
            if ((this.UnregisterVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The AsyncCompletedEventArgs carries no results, since UnregisterVM returns none.
                this.UnregisterVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
