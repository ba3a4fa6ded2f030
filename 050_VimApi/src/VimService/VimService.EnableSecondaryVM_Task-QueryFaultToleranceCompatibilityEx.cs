/*
 * Exposes a set of vim25 SOAP operations on the client proxy, each in up to four shapes that all
 * pass through the base protocol class: a blocking call through Invoke, a Begin/End pair through
 * BeginInvoke and EndInvoke, and event-based Async overloads through InvokeAsync. Every shape
 * passes the same operation name string and a positional argument array, so the serialization
 * rules on the attributed blocking method govern all of them. The event-based path keeps one
 * lazily created SendOrPostCallback field per operation, and a private handler turns the
 * framework's completion arguments into that operation's own completed event. A Begin call is
 * paired with its End call on the returned IAsyncResult.
 */
namespace VimService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The SOAPAction header is sent as urn:vim25/8.0.0.1. The wrapped, literal style places
        /// the arguments as child elements of one request element named after the operation in the
        /// urn:vim25 namespace. The returnval mapping below tells the serializer which response
        /// element holds the return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference EnableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host) {
            // Invoke maps this array by position onto the method's parameters, so the order _this,
            // vm, host must match the signature. A SOAP fault from the server comes back from this
            // call as an exception, not as a result.
            object[] results = this.Invoke("EnableSecondaryVM_Task", new object[] {
                        _this,
                        vm,
                        host});
            // Element 0 of the returned array is the return value, read back here with a reference
            // cast. Any further elements would be out parameters, and this operation has none.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The returned IAsyncResult must later be handed
        /// to EndEnableSecondaryVM_Task, and callback, if one is given, runs when the reply
        /// arrives.
        /// </summary>
        public System.IAsyncResult BeginEnableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnableSecondaryVM_Task", new object[] {
                        _this,
                        vm,
                        host}, callback, asyncState);
        }
        
        public ManagedObjectReference EndEnableSecondaryVM_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any failure. Errors from a
            // call started by the Begin form therefore surface here, not in the callback.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the result the same way as the blocking form: element 0 holds the returned
            // reference.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Passes a null userState. When several calls overlap, their completions then cannot be
        /// told apart by state.
        /// </summary>
        public void EnableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host) {
            this.EnableSecondaryVM_TaskAsync(_this, vm, host, null);
        }
        
        /// <summary>
        /// Event-based form. It returns at once, and the result arrives through
        /// EnableSecondaryVM_TaskCompleted on the synchronization context that was current when
        /// this method was called, such as a UI thread.
        /// </summary>
        public void EnableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, object userState) {
            // The callback delegate is built on the first async call and kept in the field. Later
            // calls reuse that one instance instead of allocating a new delegate each time.
            if ((this.EnableSecondaryVM_TaskOperationCompleted == null)) {
                this.EnableSecondaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableSecondaryVM_TaskOperationCompleted);
            }
            // userState travels with the call unchanged and comes back as UserState on the
            // completed event's arguments.
            this.InvokeAsync("EnableSecondaryVM_Task", new object[] {
                        _this,
                        vm,
                        host}, this.EnableSecondaryVM_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once for each finished async call, receiving InvokeCompletedEventArgs from the
        /// framework. It forwards the results, error, cancellation flag and user state into the
        /// operation's own event-argument type.
        /// </summary>
        private void OnEnableSecondaryVM_TaskOperationCompleted(object arg) {
            // With no subscriber the completion is dropped, including any Error. A caller that
            // never attaches to the event never learns that a call failed.
            if ((this.EnableSecondaryVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnableSecondaryVM_TaskCompleted(this, new EnableSecondaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same binding as the other operations but has no returnval mapping, because
        /// nothing is returned. The displays attribute on the array parameter writes each item as
        /// its own displays element with no wrapping element, so two topologies become two sibling
        /// displays elements. An empty array writes none.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetDisplayTopology(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("displays")] VirtualMachineDisplayTopology[] displays) {
            // The result array is ignored because there is no return value. The call still blocks
            // until the reply or a fault arrives.
            this.Invoke("SetDisplayTopology", new object[] {
                        _this,
                        displays});
        }
        /// <summary>
        /// This form carries no displays attribute of its own. Because it passes the same operation
        /// name, the mapping declared on SetDisplayTopology applies here too.
        /// </summary>
        public System.IAsyncResult BeginSetDisplayTopology(ManagedObjectReference _this, VirtualMachineDisplayTopology[] displays, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetDisplayTopology", new object[] {
                        _this,
                        displays}, callback, asyncState);
        }
        
        public void EndSetDisplayTopology(System.IAsyncResult asyncResult) {
            // EndInvoke is still required even though nothing is returned. It completes the call
            // and is where a server fault is rethrown.
            this.EndInvoke(asyncResult);
        }
        
        public void SetDisplayTopologyAsync(ManagedObjectReference _this, VirtualMachineDisplayTopology[] displays) {
            // Supplies null for userState and otherwise forwards the displays array unchanged.
            this.SetDisplayTopologyAsync(_this, displays, null);
        }
        
        public void SetDisplayTopologyAsync(ManagedObjectReference _this, VirtualMachineDisplayTopology[] displays, object userState) {
            // Creates the completion delegate once, lazily, as the other operations do.
            if ((this.SetDisplayTopologyOperationCompleted == null)) {
                this.SetDisplayTopologyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDisplayTopologyOperationCompleted);
            }
            // The completion is routed to OnSetDisplayTopologyOperationCompleted through the
            // stored delegate.
            this.InvokeAsync("SetDisplayTopology", new object[] {
                        _this,
                        displays}, this.SetDisplayTopologyOperationCompleted, userState);
        }
        
        private void OnSetDisplayTopologyOperationCompleted(object arg) {
            if ((this.SetDisplayTopologyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With no value to return, the plain AsyncCompletedEventArgs is enough, so the
                // framework's Results array is not passed on to subscribers.
                this.SetDisplayTopologyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// name and description are both strings. A null string is left out of the request instead
        /// of being sent as an empty element, while an empty string is still written.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference StartRecording_Task(ManagedObjectReference _this, string name, string description) {
            // The two strings follow _this in declared order. Swapping name and description here
            // would send each value under the other's element, and no error would be raised.
            object[] results = this.Invoke("StartRecording_Task", new object[] {
                        _this,
                        name,
                        description});
            // Element 0 holds the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Repeats the argument order of StartRecording_Task. callback and asyncState are not sent
        /// to the server; asyncState comes back only through the IAsyncResult's AsyncState.
        /// </summary>
        public System.IAsyncResult BeginStartRecording_Task(ManagedObjectReference _this, string name, string description, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartRecording_Task", new object[] {
                        _this,
                        name,
                        description}, callback, asyncState);
        }
        
        public ManagedObjectReference EndStartRecording_Task(System.IAsyncResult asyncResult) {
            // Blocks until the call started by BeginStartRecording_Task finishes, and rethrows its
            // failure if it failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards both strings and supplies null for userState.
        /// </summary>
        public void StartRecording_TaskAsync(ManagedObjectReference _this, string name, string description) {
            this.StartRecording_TaskAsync(_this, name, description, null);
        }
        
        public void StartRecording_TaskAsync(ManagedObjectReference _this, string name, string description, object userState) {
            // Lazily creates and keeps the delegate that routes completion to
            // OnStartRecording_TaskOperationCompleted.
            if ((this.StartRecording_TaskOperationCompleted == null)) {
                this.StartRecording_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartRecording_TaskOperationCompleted);
            }
            this.InvokeAsync("StartRecording_Task", new object[] {
                        _this,
                        name,
                        description}, this.StartRecording_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the framework arguments in StartRecording_TaskCompletedEventArgs, passing the raw
        /// Results array together with the error, the cancellation flag and the user state.
        /// </summary>
        private void OnStartRecording_TaskOperationCompleted(object arg) {
            if ((this.StartRecording_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartRecording_TaskCompleted(this, new StartRecording_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only _this, so the request element holds a single child element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference StopRecording_Task(ManagedObjectReference _this) {
            // A one-element array is still passed, because Invoke maps the arguments by position.
            object[] results = this.Invoke("StopRecording_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginStopRecording_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // As with every Begin form, the IAsyncResult returned here is the only handle for
            // collecting the result.
            return this.BeginInvoke("StopRecording_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndStopRecording_Task(System.IAsyncResult asyncResult) {
            // Waits for the call and rethrows any failure before the reference is read from
            // element 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void StopRecording_TaskAsync(ManagedObjectReference _this) {
            // Supplies null for userState.
            this.StopRecording_TaskAsync(_this, null);
        }
        
        public void StopRecording_TaskAsync(ManagedObjectReference _this, object userState) {
            // The stored delegate is shared by all StopRecording_TaskAsync calls on this proxy
            // instance.
            if ((this.StopRecording_TaskOperationCompleted == null)) {
                this.StopRecording_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopRecording_TaskOperationCompleted);
            }
            this.InvokeAsync("StopRecording_Task", new object[] {
                        _this}, this.StopRecording_TaskOperationCompleted, userState);
        }
        
        private void OnStopRecording_TaskOperationCompleted(object arg) {
            // Raises StopRecording_TaskCompleted only when a handler is attached; otherwise the
            // outcome is discarded.
            if ((this.StopRecording_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StopRecording_TaskCompleted(this, new StopRecording_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// replaySnapshot is a second reference sent after _this. A null reference is omitted from
        /// the request instead of being sent as an empty element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference StartReplaying_Task(ManagedObjectReference _this, ManagedObjectReference replaySnapshot) {
            // The array order _this, replaySnapshot must match the parameter order of this method.
            object[] results = this.Invoke("StartReplaying_Task", new object[] {
                        _this,
                        replaySnapshot});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginStartReplaying_Task(ManagedObjectReference _this, ManagedObjectReference replaySnapshot, System.AsyncCallback callback, object asyncState) {
            // The same two references are sent; callback and asyncState stay on the client side.
            return this.BeginInvoke("StartReplaying_Task", new object[] {
                        _this,
                        replaySnapshot}, callback, asyncState);
        }
        
        public ManagedObjectReference EndStartReplaying_Task(System.IAsyncResult asyncResult) {
            // Completes the call started by BeginStartReplaying_Task and rethrows its failure, if
            // any.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void StartReplaying_TaskAsync(ManagedObjectReference _this, ManagedObjectReference replaySnapshot) {
            // Forwards both references and supplies null for userState.
            this.StartReplaying_TaskAsync(_this, replaySnapshot, null);
        }
        
        public void StartReplaying_TaskAsync(ManagedObjectReference _this, ManagedObjectReference replaySnapshot, object userState) {
            // Builds the completion delegate only on the first async call.
            if ((this.StartReplaying_TaskOperationCompleted == null)) {
                this.StartReplaying_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartReplaying_TaskOperationCompleted);
            }
            this.InvokeAsync("StartReplaying_Task", new object[] {
                        _this,
                        replaySnapshot}, this.StartReplaying_TaskOperationCompleted, userState);
        }
        
        private void OnStartReplaying_TaskOperationCompleted(object arg) {
            // Forwards the outcome to StartReplaying_TaskCompleted subscribers, or drops it when
            // there are none.
            if ((this.StartReplaying_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartReplaying_TaskCompleted(this, new StartReplaying_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only _this and returns a reference read from the returnval element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference StopReplaying_Task(ManagedObjectReference _this) {
            // The single-element array still follows the positional mapping used by Invoke.
            object[] results = this.Invoke("StopReplaying_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginStopReplaying_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking; the result must be collected with
            // EndStopReplaying_Task.
            return this.BeginInvoke("StopReplaying_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndStopReplaying_Task(System.IAsyncResult asyncResult) {
            // Waits if needed, rethrows any failure, and returns element 0 as the reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void StopReplaying_TaskAsync(ManagedObjectReference _this) {
            // Supplies null for userState.
            this.StopReplaying_TaskAsync(_this, null);
        }
        
        public void StopReplaying_TaskAsync(ManagedObjectReference _this, object userState) {
            // Builds the delegate once and keeps it in the field for later calls.
            if ((this.StopReplaying_TaskOperationCompleted == null)) {
                this.StopReplaying_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopReplaying_TaskOperationCompleted);
            }
            this.InvokeAsync("StopReplaying_Task", new object[] {
                        _this}, this.StopReplaying_TaskOperationCompleted, userState);
        }
        
        private void OnStopReplaying_TaskOperationCompleted(object arg) {
            // With no subscriber, the completion, including any error, is not reported.
            if ((this.StopReplaying_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StopReplaying_TaskCompleted(this, new StopReplaying_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// unlink is a plain bool with no Specified companion, so it is always written, false
        /// included. The disks attribute turns the array into repeated disks elements, just as the
        /// displays attribute does for its array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PromoteDisks_Task(ManagedObjectReference _this, bool unlink, [System.Xml.Serialization.XmlElementAttribute("disks")] VirtualDisk[] disks) {
            // unlink is boxed into the argument array, and the order _this, unlink, disks must
            // match the signature.
            object[] results = this.Invoke("PromoteDisks_Task", new object[] {
                        _this,
                        unlink,
                        disks});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginPromoteDisks_Task(ManagedObjectReference _this, bool unlink, VirtualDisk[] disks, System.AsyncCallback callback, object asyncState) {
            // Same three arguments in the same order as the blocking form.
            return this.BeginInvoke("PromoteDisks_Task", new object[] {
                        _this,
                        unlink,
                        disks}, callback, asyncState);
        }
        
        public ManagedObjectReference EndPromoteDisks_Task(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the call before reading the returned reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void PromoteDisks_TaskAsync(ManagedObjectReference _this, bool unlink, VirtualDisk[] disks) {
            // Forwards unlink and disks unchanged and supplies null for userState.
            this.PromoteDisks_TaskAsync(_this, unlink, disks, null);
        }
        
        public void PromoteDisks_TaskAsync(ManagedObjectReference _this, bool unlink, VirtualDisk[] disks, object userState) {
            // Builds the delegate for OnPromoteDisks_TaskOperationCompleted on the first async
            // call.
            if ((this.PromoteDisks_TaskOperationCompleted == null)) {
                this.PromoteDisks_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPromoteDisks_TaskOperationCompleted);
            }
            this.InvokeAsync("PromoteDisks_Task", new object[] {
                        _this,
                        unlink,
                        disks}, this.PromoteDisks_TaskOperationCompleted, userState);
        }
        
        private void OnPromoteDisks_TaskOperationCompleted(object arg) {
            // Passes results, error, cancellation flag and user state on to
            // PromoteDisks_TaskCompleted subscribers.
            if ((this.PromoteDisks_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PromoteDisks_TaskCompleted(this, new PromoteDisks_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The only argument is _this, and the reply is a reference read from the returnval
        /// element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateScreenshot_Task(ManagedObjectReference _this) {
            // Blocks until the server replies or a fault is thrown.
            object[] results = this.Invoke("CreateScreenshot_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateScreenshot_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult is later passed to EndCreateScreenshot_Task.
            return this.BeginInvoke("CreateScreenshot_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateScreenshot_Task(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void CreateScreenshot_TaskAsync(ManagedObjectReference _this) {
            // Supplies null for userState.
            this.CreateScreenshot_TaskAsync(_this, null);
        }
        
        public void CreateScreenshot_TaskAsync(ManagedObjectReference _this, object userState) {
            // Creates the completion delegate once and reuses it.
            if ((this.CreateScreenshot_TaskOperationCompleted == null)) {
                this.CreateScreenshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScreenshot_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateScreenshot_Task", new object[] {
                        _this}, this.CreateScreenshot_TaskOperationCompleted, userState);
        }
        
        private void OnCreateScreenshot_TaskOperationCompleted(object arg) {
            // Raises CreateScreenshot_TaskCompleted only when a handler is attached.
            if ((this.CreateScreenshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateScreenshot_TaskCompleted(this, new CreateScreenshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The only operation here that returns a value type: the returnval element is read as an
        /// int.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public int PutUsbScanCodes(ManagedObjectReference _this, UsbScanCodeSpec spec) {
            // spec follows _this. A null spec is omitted from the request instead of being sent as
            // an empty element.
            object[] results = this.Invoke("PutUsbScanCodes", new object[] {
                        _this,
                        spec});
            // This is an unboxing cast, so results[0] must hold a boxed int; a value of any other
            // type would throw InvalidCastException.
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginPutUsbScanCodes(ManagedObjectReference _this, UsbScanCodeSpec spec, System.AsyncCallback callback, object asyncState) {
            // Sends the same two arguments without blocking.
            return this.BeginInvoke("PutUsbScanCodes", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public int EndPutUsbScanCodes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Uses the same unboxing cast as the blocking form, after EndInvoke has rethrown any
            // failure.
            return ((int)(results[0]));
        }

        public void PutUsbScanCodesAsync(ManagedObjectReference _this, UsbScanCodeSpec spec) {
            // Supplies null for userState.
            this.PutUsbScanCodesAsync(_this, spec, null);
        }
        
        public void PutUsbScanCodesAsync(ManagedObjectReference _this, UsbScanCodeSpec spec, object userState) {
            // Builds the delegate for OnPutUsbScanCodesOperationCompleted only once.
            if ((this.PutUsbScanCodesOperationCompleted == null)) {
                this.PutUsbScanCodesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPutUsbScanCodesOperationCompleted);
            }
            this.InvokeAsync("PutUsbScanCodes", new object[] {
                        _this,
                        spec}, this.PutUsbScanCodesOperationCompleted, userState);
        }
        
        private void OnPutUsbScanCodesOperationCompleted(object arg) {
            if ((this.PutUsbScanCodesCompleted != null)) {
                // PutUsbScanCodesCompletedEventArgs receives the raw Results array; the int stays
                // boxed inside it.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PutUsbScanCodesCompleted(this, new PutUsbScanCodesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes five arguments in a fixed order: _this, snapshot, deviceKey, startOffset and
        /// changeId. startOffset is a long, so offsets above the int limit of 2147483647 can be
        /// sent, such as 4294967296 for a position at 4 GiB; deviceKey remains an int.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DiskChangeInfo QueryChangedDiskAreas(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId) {
            // deviceKey and startOffset are boxed into the array. Their position, not their type,
            // decides which element they are written under.
            object[] results = this.Invoke("QueryChangedDiskAreas", new object[] {
                        _this,
                        snapshot,
                        deviceKey,
                        startOffset,
                        changeId});
            // The returnval element is read back as a DiskChangeInfo reference.
            return ((DiskChangeInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryChangedDiskAreas(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId, System.AsyncCallback callback, object asyncState) {
            // The Begin form must list the five values in the same order as the blocking form.
            return this.BeginInvoke("QueryChangedDiskAreas", new object[] {
                        _this,
                        snapshot,
                        deviceKey,
                        startOffset,
                        changeId}, callback, asyncState);
        }
        
        public DiskChangeInfo EndQueryChangedDiskAreas(System.IAsyncResult asyncResult) {
            // Rethrows any failure before the result is cast to DiskChangeInfo.
            object[] results = this.EndInvoke(asyncResult);
            return ((DiskChangeInfo)(results[0]));
        }

        public void QueryChangedDiskAreasAsync(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId) {
            // Forwards all five values unchanged and supplies null for userState.
            this.QueryChangedDiskAreasAsync(_this, snapshot, deviceKey, startOffset, changeId, null);
        }
        
        public void QueryChangedDiskAreasAsync(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId, object userState) {
            // Builds the completion delegate on the first call only.
            if ((this.QueryChangedDiskAreasOperationCompleted == null)) {
                this.QueryChangedDiskAreasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryChangedDiskAreasOperationCompleted);
            }
            this.InvokeAsync("QueryChangedDiskAreas", new object[] {
                        _this,
                        snapshot,
                        deviceKey,
                        startOffset,
                        changeId}, this.QueryChangedDiskAreasOperationCompleted, userState);
        }
        
        private void OnQueryChangedDiskAreasOperationCompleted(object arg) {
            // Forwards the outcome to QueryChangedDiskAreasCompleted subscribers, or drops it when
            // there are none.
            if ((this.QueryChangedDiskAreasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryChangedDiskAreasCompleted(this, new QueryChangedDiskAreasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a string array, taken from element 0 of the result array with a reference cast.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] QueryUnownedFiles(ManagedObjectReference _this) {
            // Only _this is sent.
            object[] results = this.Invoke("QueryUnownedFiles", new object[] {
                        _this});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryUnownedFiles(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult is the handle for EndQueryUnownedFiles.
            return this.BeginInvoke("QueryUnownedFiles", new object[] {
                        _this}, callback, asyncState);
        }
        
        public string[] EndQueryUnownedFiles(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any failure before the array cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }

        public void QueryUnownedFilesAsync(ManagedObjectReference _this) {
            // Supplies null for userState.
            this.QueryUnownedFilesAsync(_this, null);
        }
        
        public void QueryUnownedFilesAsync(ManagedObjectReference _this, object userState) {
            // Creates the delegate once and keeps it in the field.
            if ((this.QueryUnownedFilesOperationCompleted == null)) {
                this.QueryUnownedFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryUnownedFilesOperationCompleted);
            }
            this.InvokeAsync("QueryUnownedFiles", new object[] {
                        _this}, this.QueryUnownedFilesOperationCompleted, userState);
        }
        
        private void OnQueryUnownedFilesOperationCompleted(object arg) {
            // QueryUnownedFilesCompleted is raised only when a handler is attached.
            if ((this.QueryUnownedFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryUnownedFilesCompleted(this, new QueryUnownedFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This operation name begins with a lower-case letter and is passed the same way in every
        /// form. Invoke looks up the attributed method by this exact string, so every form's name
        /// string must keep that exact case.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference reloadVirtualMachineFromPath_Task(ManagedObjectReference _this, string configurationPath) {
            // configurationPath is sent after _this; a null path is omitted from the request.
            object[] results = this.Invoke("reloadVirtualMachineFromPath_Task", new object[] {
                        _this,
                        configurationPath});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginreloadVirtualMachineFromPath_Task(ManagedObjectReference _this, string configurationPath, System.AsyncCallback callback, object asyncState) {
            // Passes the same lower-case operation name as the blocking form.
            return this.BeginInvoke("reloadVirtualMachineFromPath_Task", new object[] {
                        _this,
                        configurationPath}, callback, asyncState);
        }
        
        public ManagedObjectReference EndreloadVirtualMachineFromPath_Task(System.IAsyncResult asyncResult) {
            // Rethrows any failure, then reads the returned reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void reloadVirtualMachineFromPath_TaskAsync(ManagedObjectReference _this, string configurationPath) {
            // Supplies null for userState.
            this.reloadVirtualMachineFromPath_TaskAsync(_this, configurationPath, null);
        }
        
        public void reloadVirtualMachineFromPath_TaskAsync(ManagedObjectReference _this, string configurationPath, object userState) {
            // Builds the delegate for OnreloadVirtualMachineFromPath_TaskOperationCompleted once.
            if ((this.reloadVirtualMachineFromPath_TaskOperationCompleted == null)) {
                this.reloadVirtualMachineFromPath_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreloadVirtualMachineFromPath_TaskOperationCompleted);
            }
            this.InvokeAsync("reloadVirtualMachineFromPath_Task", new object[] {
                        _this,
                        configurationPath}, this.reloadVirtualMachineFromPath_TaskOperationCompleted, userState);
        }
        
        private void OnreloadVirtualMachineFromPath_TaskOperationCompleted(object arg) {
            // Raises reloadVirtualMachineFromPath_TaskCompleted only when a handler is attached.
            if ((this.reloadVirtualMachineFromPath_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.reloadVirtualMachineFromPath_TaskCompleted(this, new reloadVirtualMachineFromPath_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The result is an array of fault objects returned as ordinary data, not thrown. A caller
        /// must inspect the array itself, while a real SOAP fault from the call still arrives as an
        /// exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LocalizedMethodFault[] QueryFaultToleranceCompatibility(ManagedObjectReference _this) {
            // Only _this is sent.
            object[] results = this.Invoke("QueryFaultToleranceCompatibility", new object[] {
                        _this});
            return ((LocalizedMethodFault[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryFaultToleranceCompatibility(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult is later passed to EndQueryFaultToleranceCompatibility.
            return this.BeginInvoke("QueryFaultToleranceCompatibility", new object[] {
                        _this}, callback, asyncState);
        }
        
        public LocalizedMethodFault[] EndQueryFaultToleranceCompatibility(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows transport or SOAP failures; faults that are returned as data stay
            // in the array.
            object[] results = this.EndInvoke(asyncResult);
            return ((LocalizedMethodFault[])(results[0]));
        }

        public void QueryFaultToleranceCompatibilityAsync(ManagedObjectReference _this) {
            // Supplies null for userState.
            this.QueryFaultToleranceCompatibilityAsync(_this, null);
        }
        
        public void QueryFaultToleranceCompatibilityAsync(ManagedObjectReference _this, object userState) {
            // Creates the completion delegate on the first async call only.
            if ((this.QueryFaultToleranceCompatibilityOperationCompleted == null)) {
                this.QueryFaultToleranceCompatibilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryFaultToleranceCompatibilityOperationCompleted);
            }
            this.InvokeAsync("QueryFaultToleranceCompatibility", new object[] {
                        _this}, this.QueryFaultToleranceCompatibilityOperationCompleted, userState);
        }
        
        private void OnQueryFaultToleranceCompatibilityOperationCompleted(object arg) {
            // Without a subscriber, the returned fault array is discarded along with any error.
            if ((this.QueryFaultToleranceCompatibilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryFaultToleranceCompatibilityCompleted(this, new QueryFaultToleranceCompatibilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// forLegacyFtSpecified is never written, because XmlIgnore excludes it. By the
        /// XmlSerializer convention for a flag named with the Specified suffix, it decides whether
        /// forLegacyFt is written at all. With forLegacyFtSpecified false, no forLegacyFt element
        /// is sent even when forLegacyFt is true; with it true, forLegacyFt is sent as given.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LocalizedMethodFault[] QueryFaultToleranceCompatibilityEx(ManagedObjectReference _this, bool forLegacyFt, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forLegacyFtSpecified) {
            // All three values go into the array, the ignored flag included, because Invoke maps
            // by position against every parameter of the signature.
            object[] results = this.Invoke("QueryFaultToleranceCompatibilityEx", new object[] {
                        _this,
                        forLegacyFt,
                        forLegacyFtSpecified});
            return ((LocalizedMethodFault[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryFaultToleranceCompatibilityEx(ManagedObjectReference _this, bool forLegacyFt, bool forLegacyFtSpecified, System.AsyncCallback callback, object asyncState) {
            // The same pair applies here: passing true for forLegacyFt with false for
            // forLegacyFtSpecified still sends no forLegacyFt element.
            return this.BeginInvoke("QueryFaultToleranceCompatibilityEx", new object[] {
                        _this,
                        forLegacyFt,
                        forLegacyFtSpecified}, callback, asyncState);
        }
        
        public LocalizedMethodFault[] EndQueryFaultToleranceCompatibilityEx(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any failure before the fault array is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((LocalizedMethodFault[])(results[0]));
        }

        public void QueryFaultToleranceCompatibilityExAsync(ManagedObjectReference _this, bool forLegacyFt, bool forLegacyFtSpecified) {
            // Forwards both flags unchanged to the overload that also takes a userState, supplying
            // null for it.
            this.QueryFaultToleranceCompatibilityExAsync(_this, forLegacyFt, forLegacyFtSpecified, null);
        }
    }
}
