/*
 * Sends a run of virtual-disk and snapshot operations as SOAP calls, each offered four ways: a
 * blocking call, a Begin/End pair, and an event-based Async call. Every variant packs its
 * arguments into an object array in the order of the blocking method's parameters and passes it,
 * with the operation name, to the SoapHttpClientProtocol base class. The base class uses the
 * SoapDocumentMethod attribute on the blocking method to build a wrapped, literal request in the
 * urn:vim25 namespace. Blocking and End methods return element 0 of the result array. Async
 * methods keep one lazily created SendOrPostCallback per operation; its On...OperationCompleted
 * handler raises the operation's Completed event only when it has subscribers.
 */
namespace VimApi
{
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {

        /// <summary>
        /// Completion handler for the event-based QueryVirtualDiskFragmentation call. The base
        /// class reaches it through the stored SendOrPostCallback and posts it to the
        /// synchronization context that was current when the Async call started, so UI subscribers
        /// run on their own thread.
        /// </summary>
        private void OnQueryVirtualDiskFragmentationOperationCompleted(object arg)
        {
            // With no subscriber, the outcome of the call, including any Error, is dropped here
            // and nothing is rethrown.
            if ((this.QueryVirtualDiskFragmentationCompleted != null))
            {
                // The base class posts an InvokeCompletedEventArgs to this callback, so the cast
                // holds; any other argument type would throw InvalidCastException.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results carries the deserialized return values. Error, Cancelled and UserState
                // are forwarded unchanged, so a handler can tell which call finished and whether
                // it failed.
                this.QueryVirtualDiskFragmentationCompleted(this, new QueryVirtualDiskFragmentationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The first attribute argument is the SOAPAction value sent with the request. Wrapped
        /// style nests the parameters in an element named after the method in urn:vim25, with C#
        /// parameter names as the child element names, and Literal use serializes them by schema.
        /// Begin and Async variants reuse this description because they pass the same operation
        /// name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DefragmentVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            // Blocks until the response arrives, and a SOAP fault from the server is thrown from
            // Invoke as a SoapException. The base class maps array slots to message parts by
            // position, so this order must match the parameter list above: _this, name,
            // datacenter.
            object[] results = this.Invoke("DefragmentVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            // The single returnval element is deserialized into slot 0, and the cast follows the
            // declared return type.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Starts the same request without blocking and returns at once. The callback runs when the
        /// response arrives, and asyncState comes back as IAsyncResult.AsyncState. The returned
        /// IAsyncResult must go to EndDefragmentVirtualDisk_Task to collect the result.
        /// </summary>
        public System.IAsyncResult BeginDefragmentVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("DefragmentVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }

        public ManagedObjectReference EndDefragmentVirtualDisk_Task(System.IAsyncResult asyncResult)
        {
            // EndInvoke blocks if the call is still running and rethrows any error the request
            // hit, so a fault from a Begin call shows up here rather than in Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void DefragmentVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            // Delegates with a null userState, so the Completed event cannot tell overlapping
            // calls from this overload apart.
            this.DefragmentVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }

        public void DefragmentVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState)
        {
            // The callback delegate is created on first use and kept in its field, so later calls
            // reuse one instance instead of allocating a new one.
            if ((this.DefragmentVirtualDisk_TaskOperationCompleted == null))
            {
                this.DefragmentVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDefragmentVirtualDisk_TaskOperationCompleted);
            }
            // Returns immediately. The result, error or cancellation arrives only through
            // OnDefragmentVirtualDisk_TaskOperationCompleted and the
            // DefragmentVirtualDisk_TaskCompleted event.
            this.InvokeAsync("DefragmentVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.DefragmentVirtualDisk_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Runs on the captured context once a DefragmentVirtualDisk_TaskAsync call ends, and turns
        /// the base class's arguments into the typed event arguments for that operation.
        /// </summary>
        private void OnDefragmentVirtualDisk_TaskOperationCompleted(object arg)
        {
            if ((this.DefragmentVirtualDisk_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments wrap the same Results array, so subscribers read the
                // returned reference from them instead of calling EndInvoke.
                this.DefragmentVirtualDisk_TaskCompleted(this, new DefragmentVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// copySpecified is marked XmlIgnore, so it never becomes an element of its own. Under the
        /// XmlSerializer ...Specified convention it decides whether copy is written at all: with
        /// copySpecified false the request omits copy, and the value of copy is not sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ShrinkVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, [System.Xml.Serialization.XmlIgnoreAttribute()] bool copySpecified)
        {
            // copySpecified still takes a slot right after copy so that positions stay aligned
            // with the five parameters of the signature, even though it produces no element.
            object[] results = this.Invoke("ShrinkVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified});
            // Slot 0 holds the deserialized returnval, cast as in the other task-returning calls.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// This signature does not carry the XmlIgnore marking, but the request layout still comes
        /// from ShrinkVirtualDisk_Task, because the base class looks the operation up by name. The
        /// same five-slot order is therefore required.
        /// </summary>
        public System.IAsyncResult BeginShrinkVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ShrinkVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified}, callback, asyncState);
        }

        public ManagedObjectReference EndShrinkVirtualDisk_Task(System.IAsyncResult asyncResult)
        {
            // Any fault or transport error from the Begin call is rethrown here before the cast
            // runs.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void ShrinkVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified)
        {
            // Forwards both copy and copySpecified unchanged, with a null userState.
            this.ShrinkVirtualDisk_TaskAsync(_this, name, datacenter, copy, copySpecified, null);
        }

        public void ShrinkVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified, object userState)
        {
            // Lazily creates the shared Shrink callback on first use, as the other operations do
            // with their own fields.
            if ((this.ShrinkVirtualDisk_TaskOperationCompleted == null))
            {
                this.ShrinkVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShrinkVirtualDisk_TaskOperationCompleted);
            }
            // Each operation has its own callback field and handler, so a Shrink completion can
            // only ever raise ShrinkVirtualDisk_TaskCompleted.
            this.InvokeAsync("ShrinkVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified}, this.ShrinkVirtualDisk_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Raised through the stored callback after a ShrinkVirtualDisk_TaskAsync call finishes,
        /// successfully or not.
        /// </summary>
        private void OnShrinkVirtualDisk_TaskOperationCompleted(object arg)
        {
            if ((this.ShrinkVirtualDisk_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is set instead of a usable result when the request failed, so handlers
                // must check it before reading the result.
                this.ShrinkVirtualDisk_TaskCompleted(this, new ShrinkVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same three-argument shape and task reference return as DefragmentVirtualDisk_Task,
        /// differing only in the operation name and SOAPAction.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InflateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            // Positions: _this, name, datacenter. A fault throws from Invoke before the cast runs.
            object[] results = this.Invoke("InflateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            return ((ManagedObjectReference)(results[0]));
        }

        public System.IAsyncResult BeginInflateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState)
        {
            // Non-blocking start. The request body is the same one the blocking
            // InflateVirtualDisk_Task would send.
            return this.BeginInvoke("InflateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }

        public ManagedObjectReference EndInflateVirtualDisk_Task(System.IAsyncResult asyncResult)
        {
            // Collects the response for an IAsyncResult returned by BeginInflateVirtualDisk_Task,
            // and rethrows its error if it failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void InflateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            // Convenience overload that passes a null userState.
            this.InflateVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }

        public void InflateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState)
        {
            // The callback field is filled once and then reused by every later
            // InflateVirtualDisk_TaskAsync call.
            if ((this.InflateVirtualDisk_TaskOperationCompleted == null))
            {
                this.InflateVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInflateVirtualDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("InflateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.InflateVirtualDisk_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Relays the finished Inflate call to InflateVirtualDisk_TaskCompleted, if subscribed.
        /// </summary>
        private void OnInflateVirtualDisk_TaskOperationCompleted(object arg)
        {
            if ((this.InflateVirtualDisk_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InflateVirtualDisk_TaskCompleted(this, new InflateVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// EagerZeroVirtualDisk_Task follows the same three-argument request shape and returns the
        /// reference taken from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference EagerZeroVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            // The array order matches the signature; changing it would send values under the wrong
            // element names.
            object[] results = this.Invoke("EagerZeroVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            return ((ManagedObjectReference)(results[0]));
        }

        public System.IAsyncResult BeginEagerZeroVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState)
        {
            // Pair with EndEagerZeroVirtualDisk_Task to collect the reference or the exception.
            return this.BeginInvoke("EagerZeroVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }

        public ManagedObjectReference EndEagerZeroVirtualDisk_Task(System.IAsyncResult asyncResult)
        {
            // Blocks until the Begin call has finished if it has not yet done so.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void EagerZeroVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            this.EagerZeroVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }

        public void EagerZeroVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState)
        {
            // One callback instance per client object, created on the first
            // EagerZeroVirtualDisk_TaskAsync call.
            if ((this.EagerZeroVirtualDisk_TaskOperationCompleted == null))
            {
                this.EagerZeroVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEagerZeroVirtualDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("EagerZeroVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.EagerZeroVirtualDisk_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Raises EagerZeroVirtualDisk_TaskCompleted with the outcome of the event-based call.
        /// </summary>
        private void OnEagerZeroVirtualDisk_TaskOperationCompleted(object arg)
        {
            if ((this.EagerZeroVirtualDisk_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EagerZeroVirtualDisk_TaskCompleted(this, new EagerZeroVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// ZeroFillVirtualDisk_Task shares the three-argument request and the returnval mapping
        /// with the other disk task calls here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ZeroFillVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            // Synchronous send. SOAP faults throw here rather than returning a null result.
            object[] results = this.Invoke("ZeroFillVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            return ((ManagedObjectReference)(results[0]));
        }

        public System.IAsyncResult BeginZeroFillVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState)
        {
            // Asynchronous start for the same ZeroFill request body.
            return this.BeginInvoke("ZeroFillVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }

        public ManagedObjectReference EndZeroFillVirtualDisk_Task(System.IAsyncResult asyncResult)
        {
            // The result array from EndInvoke has the same layout as the array from Invoke, so
            // slot 0 is again the returned reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void ZeroFillVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            this.ZeroFillVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }

        public void ZeroFillVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState)
        {
            // Lazily creates the ZeroFill callback and reuses it on later calls.
            if ((this.ZeroFillVirtualDisk_TaskOperationCompleted == null))
            {
                this.ZeroFillVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZeroFillVirtualDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("ZeroFillVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.ZeroFillVirtualDisk_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Forwards the finished ZeroFill call to ZeroFillVirtualDisk_TaskCompleted.
        /// </summary>
        private void OnZeroFillVirtualDisk_TaskOperationCompleted(object arg)
        {
            if ((this.ZeroFillVirtualDisk_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZeroFillVirtualDisk_TaskCompleted(this, new ZeroFillVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// There is no return attribute because the operation returns nothing. uuid is sent as a
        /// plain string element and its format is not checked on the client.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid)
        {
            // The result array from Invoke is ignored. Success is the absence of an exception, and
            // a fault still throws.
            this.Invoke("SetVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter,
                        uuid});
        }

        public System.IAsyncResult BeginSetVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid, System.AsyncCallback callback, object asyncState)
        {
            // Four slots: _this, name, datacenter, uuid, in signature order.
            return this.BeginInvoke("SetVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter,
                        uuid}, callback, asyncState);
        }

        public void EndSetVirtualDiskUuid(System.IAsyncResult asyncResult)
        {
            // EndInvoke is still required even with no value to return: it completes the call and
            // rethrows any error.
            this.EndInvoke(asyncResult);
        }

        public void SetVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid)
        {
            this.SetVirtualDiskUuidAsync(_this, name, datacenter, uuid, null);
        }

        public void SetVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid, object userState)
        {
            if ((this.SetVirtualDiskUuidOperationCompleted == null))
            {
                // Same lazy, single-instance callback setup as the value-returning operations.
                this.SetVirtualDiskUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetVirtualDiskUuidOperationCompleted);
            }
            this.InvokeAsync("SetVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter,
                        uuid}, this.SetVirtualDiskUuidOperationCompleted, userState);
        }

        /// <summary>
        /// Handler for a void operation, so there are no results to forward.
        /// </summary>
        private void OnSetVirtualDiskUuidOperationCompleted(object arg)
        {
            if ((this.SetVirtualDiskUuidCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The plain AsyncCompletedEventArgs is used because there is no return value.
                // Results from the base class is dropped, and only Error, Cancelled and UserState
                // reach subscribers.
                this.SetVirtualDiskUuidCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The returnval element maps to a string rather than a managed object reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            object[] results = this.Invoke("QueryVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter});
            // If the deserialized value is null, the cast yields null rather than throwing, so
            // callers should expect a possible null.
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginQueryVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("QueryVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }

        /// <summary>
        /// Same slot 0 string cast as the blocking form, applied after EndInvoke rethrows any
        /// error.
        /// </summary>
        public string EndQueryVirtualDiskUuid(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void QueryVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            this.QueryVirtualDiskUuidAsync(_this, name, datacenter, null);
        }

        public void QueryVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState)
        {
            if ((this.QueryVirtualDiskUuidOperationCompleted == null))
            {
                // Callback for QueryVirtualDiskUuid, created once and kept.
                this.QueryVirtualDiskUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVirtualDiskUuidOperationCompleted);
            }
            this.InvokeAsync("QueryVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter}, this.QueryVirtualDiskUuidOperationCompleted, userState);
        }

        private void OnQueryVirtualDiskUuidOperationCompleted(object arg)
        {
            if ((this.QueryVirtualDiskUuidCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event arguments expose the string returned in Results.
                this.QueryVirtualDiskUuidCompleted(this, new QueryVirtualDiskUuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The returnval element is deserialized as HostDiskDimensionsChs, so its shape comes from
        /// that type's serialization attributes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskDimensionsChs QueryVirtualDiskGeometry(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            object[] results = this.Invoke("QueryVirtualDiskGeometry", new object[] {
                        _this,
                        name,
                        datacenter});
            // Slot 0 is cast to HostDiskDimensionsChs, which matches the declared return type.
            return ((HostDiskDimensionsChs)(results[0]));
        }

        public System.IAsyncResult BeginQueryVirtualDiskGeometry(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState)
        {
            // Asynchronous start for the geometry query, using the same three slots.
            return this.BeginInvoke("QueryVirtualDiskGeometry", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }

        public HostDiskDimensionsChs EndQueryVirtualDiskGeometry(System.IAsyncResult asyncResult)
        {
            // Rethrows any error from the Begin call before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDiskDimensionsChs)(results[0]));
        }

        public void QueryVirtualDiskGeometryAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            this.QueryVirtualDiskGeometryAsync(_this, name, datacenter, null);
        }

        public void QueryVirtualDiskGeometryAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState)
        {
            if ((this.QueryVirtualDiskGeometryOperationCompleted == null))
            {
                // One geometry callback per client, reused after the first call.
                this.QueryVirtualDiskGeometryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVirtualDiskGeometryOperationCompleted);
            }
            this.InvokeAsync("QueryVirtualDiskGeometry", new object[] {
                        _this,
                        name,
                        datacenter}, this.QueryVirtualDiskGeometryOperationCompleted, userState);
        }

        private void OnQueryVirtualDiskGeometryOperationCompleted(object arg)
        {
            if ((this.QueryVirtualDiskGeometryCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed geometry arguments wrap Results so subscribers can read the returned
                // dimensions.
                this.QueryVirtualDiskGeometryCompleted(this, new QueryVirtualDiskGeometryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The second parameter is named vdisk here rather than name. Since wrapped literal calls
        /// use parameter names as element names, renaming a C# parameter would change the request
        /// XML.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ImportUnmanagedSnapshot(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, string vvolId)
        {
            // Void call with four slots: _this, vdisk, datacenter, vvolId. Only an exception
            // signals failure.
            this.Invoke("ImportUnmanagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter,
                        vvolId});
        }

        public System.IAsyncResult BeginImportUnmanagedSnapshot(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, string vvolId, System.AsyncCallback callback, object asyncState)
        {
            // The slot order must match ImportUnmanagedSnapshot, whose attribute defines the
            // message.
            return this.BeginInvoke("ImportUnmanagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter,
                        vvolId}, callback, asyncState);
        }

        public void EndImportUnmanagedSnapshot(System.IAsyncResult asyncResult)
        {
            // Completes the call and rethrows any fault; there is no value to return.
            this.EndInvoke(asyncResult);
        }

        public void ImportUnmanagedSnapshotAsync(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, string vvolId)
        {
            this.ImportUnmanagedSnapshotAsync(_this, vdisk, datacenter, vvolId, null);
        }

        public void ImportUnmanagedSnapshotAsync(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, string vvolId, object userState)
        {
            if ((this.ImportUnmanagedSnapshotOperationCompleted == null))
            {
                // Lazy single callback for ImportUnmanagedSnapshot.
                this.ImportUnmanagedSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportUnmanagedSnapshotOperationCompleted);
            }
            this.InvokeAsync("ImportUnmanagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter,
                        vvolId}, this.ImportUnmanagedSnapshotOperationCompleted, userState);
        }

        private void OnImportUnmanagedSnapshotOperationCompleted(object arg)
        {
            if ((this.ImportUnmanagedSnapshotCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so only Error, Cancelled and UserState are passed on.
                this.ImportUnmanagedSnapshotCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Also uses vdisk as the element name. Three slots, no return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReleaseManagedSnapshot(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter)
        {
            // Failure surfaces only as an exception from Invoke, since nothing is returned.
            this.Invoke("ReleaseManagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter});
        }

        public System.IAsyncResult BeginReleaseManagedSnapshot(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ReleaseManagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter}, callback, asyncState);
        }

        public void EndReleaseManagedSnapshot(System.IAsyncResult asyncResult)
        {
            // Must be called to observe any error raised by BeginReleaseManagedSnapshot.
            this.EndInvoke(asyncResult);
        }

        public void ReleaseManagedSnapshotAsync(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter)
        {
            this.ReleaseManagedSnapshotAsync(_this, vdisk, datacenter, null);
        }

        public void ReleaseManagedSnapshotAsync(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, object userState)
        {
            if ((this.ReleaseManagedSnapshotOperationCompleted == null))
            {
                // Lazy single callback for ReleaseManagedSnapshot.
                this.ReleaseManagedSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseManagedSnapshotOperationCompleted);
            }
            this.InvokeAsync("ReleaseManagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter}, this.ReleaseManagedSnapshotOperationCompleted, userState);
        }

        private void OnReleaseManagedSnapshotOperationCompleted(object arg)
        {
            if ((this.ReleaseManagedSnapshotCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain completion arguments, because there is no result.
                this.ReleaseManagedSnapshotCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Only the target reference is sent, so the request wrapper holds a single _this element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshStorageInfo(ManagedObjectReference _this)
        {
            // A one-slot array, matching the single parameter.
            this.Invoke("RefreshStorageInfo", new object[] {
                        _this});
        }

        public System.IAsyncResult BeginRefreshStorageInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState)
        {
            // A one-slot array again, plus the callback and state used by the asynchronous
            // pattern.
            return this.BeginInvoke("RefreshStorageInfo", new object[] {
                        _this}, callback, asyncState);
        }

        public void EndRefreshStorageInfo(System.IAsyncResult asyncResult)
        {
            // Completes the call and rethrows any error; nothing is returned.
            this.EndInvoke(asyncResult);
        }

        public void RefreshStorageInfoAsync(ManagedObjectReference _this)
        {
            // Passes a null userState to the two-argument overload.
            this.RefreshStorageInfoAsync(_this, null);
        }

        public void RefreshStorageInfoAsync(ManagedObjectReference _this, object userState)
        {
            if ((this.RefreshStorageInfoOperationCompleted == null))
            {
                // Lazy single callback for RefreshStorageInfo.
                this.RefreshStorageInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshStorageInfoOperationCompleted);
            }
            this.InvokeAsync("RefreshStorageInfo", new object[] {
                        _this}, this.RefreshStorageInfoOperationCompleted, userState);
        }

        private void OnRefreshStorageInfoOperationCompleted(object arg)
        {
            if ((this.RefreshStorageInfoCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No Results are forwarded, as with the other void operations.
                this.RefreshStorageInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// memory and quiesce are plain bools with no ...Specified companions, so both are always
        /// written to the request, including when they are false.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateSnapshot_Task(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce)
        {
            // Five slots in signature order: _this, name, description, memory, quiesce. Swapping
            // the two bools would still serialize but would send each value under the other's
            // element name.
            object[] results = this.Invoke("CreateSnapshot_Task", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesce});
            return ((ManagedObjectReference)(results[0]));
        }

        public System.IAsyncResult BeginCreateSnapshot_Task(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce, System.AsyncCallback callback, object asyncState)
        {
            // Same five-slot request, sent without blocking, with callback and asyncState appended
            // for the asynchronous pattern.
            return this.BeginInvoke("CreateSnapshot_Task", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesce}, callback, asyncState);
        }

        public ManagedObjectReference EndCreateSnapshot_Task(System.IAsyncResult asyncResult)
        {
            // Rethrows any error from the Begin call, then returns slot 0 as the reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void CreateSnapshot_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce)
        {
            // Passes a null userState to the six-argument overload, which starts the event-based
            // call.
            this.CreateSnapshot_TaskAsync(_this, name, description, memory, quiesce, null);
        }
    }
}
