/*
 * Sends SOAP requests in the urn:vim25 namespace through the inherited SoapHttpClientProtocol
 * machinery. The operations cover a datastore principal, unresolved VMFS volumes, host date and
 * time and the time service, and diagnostic partitions. Every operation but the last comes in
 * three forms: a blocking method whose attribute fixes the wire format, a Begin/End pair, and an
 * event-based Async pair with a private completion handler. The Begin and Async forms pass the
 * blocking method's name as a string, and the base class reads serialization metadata from the
 * method with that name, so renaming one without the other breaks the call. Each operation's
 * completion delegate field is created lazily and then reused by later calls on the same proxy
 * instance.
 */
namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigureDatastorePrincipal(ManagedObjectReference _this, string userName, string password) {
            // Invoke serializes this array against ConfigureDatastorePrincipal's parameters by
            // position into a wrapped request element in urn:vim25. It blocks until the reply
            // arrives and throws if the server returns a SOAP fault. The password is written into
            // the body as given, so how it is protected on the wire depends on the scheme of the
            // proxy's Url. The returned results array is dropped because the operation declares no
            // return value.
            this.Invoke("ConfigureDatastorePrincipal", new object[] {
                        _this,
                        userName,
                        password});
        }

        /// <remarks/>
        public System.IAsyncResult BeginConfigureDatastorePrincipal(ManagedObjectReference _this, string userName, string password, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns an IAsyncResult; callback, when
            // not null, runs once the reply arrives, and asyncState is carried on the result.
            // Match each Begin call with one EndConfigureDatastorePrincipal call so that a failure
            // is observed.
            return this.BeginInvoke("ConfigureDatastorePrincipal", new object[] {
                        _this,
                        userName,
                        password}, callback, asyncState);
        }

        /// <remarks/>
        public void EndConfigureDatastorePrincipal(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running and rethrows any exception it
            // raised, including a SOAP fault; there is no value to return.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void ConfigureDatastorePrincipalAsync(ManagedObjectReference _this, string userName, string password) {
            // Passes a null user state. The base class tracks outstanding event-based calls by
            // user state and treats null as one shared key. While one null-state call is still
            // running, a second one throws InvalidOperationException.
            this.ConfigureDatastorePrincipalAsync(_this, userName, password, null);
        }

        /// <remarks/>
        public void ConfigureDatastorePrincipalAsync(ManagedObjectReference _this, string userName, string password, object userState) {
            // The delegate is built once per proxy instance and reused for later calls, so each
            // call does not allocate a fresh one.
            if ((this.ConfigureDatastorePrincipalOperationCompleted == null)) {
                this.ConfigureDatastorePrincipalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureDatastorePrincipalOperationCompleted);
            }
            // InvokeAsync captures the calling thread's synchronization context and posts the
            // delegate back to it once the reply or an error arrives. On a UI thread the handler
            // therefore runs on that thread; without a context it runs on a pool thread.
            this.InvokeAsync("ConfigureDatastorePrincipal", new object[] {
                        _this,
                        userName,
                        password}, this.ConfigureDatastorePrincipalOperationCompleted, userState);
        }

        /// <summary>
        /// Receives the base class's InvokeCompletedEventArgs and turns it into the arguments of
        /// the public completion event.
        /// </summary>
        private void OnConfigureDatastorePrincipalOperationCompleted(object arg) {
            // With no subscriber, the outcome of the call, including any Error, goes nowhere, so
            // handlers must be attached before the Async method is called.
            if ((this.ConfigureDatastorePrincipalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is enough because the operation returns nothing;
                // invokeArgs.Results is not passed on.
                this.ConfigureDatastorePrincipalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostUnresolvedVmfsVolume[] QueryUnresolvedVmfsVolumes(ManagedObjectReference _this) {
            // The returnval attribute above binds the reply element named returnval to the return
            // value. Because that value comes first in the results array and the operation has no
            // out parameters, it lands at index 0.
            object[] results = this.Invoke("QueryUnresolvedVmfsVolumes", new object[] {
                        _this});
            // The cast does not replace a null element with an empty array, so a missing result
            // reaches the caller as null.
            return ((HostUnresolvedVmfsVolume[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryUnresolvedVmfsVolumes(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Passes the blocking method's name, so this request uses the same SOAP action and
            // returnval mapping as QueryUnresolvedVmfsVolumes.
            return this.BeginInvoke("QueryUnresolvedVmfsVolumes", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public HostUnresolvedVmfsVolume[] EndQueryUnresolvedVmfsVolumes(System.IAsyncResult asyncResult) {
            // EndInvoke returns the same layout as Invoke, so index 0 again holds the returnval
            // value, and any failure of the request is rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostUnresolvedVmfsVolume[])(results[0]));
        }

        /// <remarks/>
        public void QueryUnresolvedVmfsVolumesAsync(ManagedObjectReference _this) {
            // Shares the single null user state with every other null-state call, so only one of
            // them may be outstanding at a time.
            this.QueryUnresolvedVmfsVolumesAsync(_this, null);
        }

        /// <remarks/>
        public void QueryUnresolvedVmfsVolumesAsync(ManagedObjectReference _this, object userState) {
            // Lazy, one-time creation of the completion delegate, as in the other Async methods.
            if ((this.QueryUnresolvedVmfsVolumesOperationCompleted == null)) {
                this.QueryUnresolvedVmfsVolumesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryUnresolvedVmfsVolumesOperationCompleted);
            }
            this.InvokeAsync("QueryUnresolvedVmfsVolumes", new object[] {
                        _this}, this.QueryUnresolvedVmfsVolumesOperationCompleted, userState);
        }

        /// <summary>
        /// Posted to the captured context when the request finishes, whether it succeeded, failed
        /// or was cancelled.
        /// </summary>
        private void OnQueryUnresolvedVmfsVolumesOperationCompleted(object arg) {
            if ((this.QueryUnresolvedVmfsVolumesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is handed to
                // QueryUnresolvedVmfsVolumesCompletedEventArgs together with Error, Cancelled and
                // UserState, rather than only element 0.
                this.QueryUnresolvedVmfsVolumesCompleted(this, new QueryUnresolvedVmfsVolumesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ResignatureUnresolvedVmfsVolume_Task(ManagedObjectReference _this, HostUnresolvedVmfsResignatureSpec resolutionSpec) {
            // resolutionSpec is serialized as the second child element after _this. Their order in
            // the array must follow the method signature, because the serializer pairs values and
            // parameters by position.
            object[] results = this.Invoke("ResignatureUnresolvedVmfsVolume_Task", new object[] {
                        _this,
                        resolutionSpec});
            // The reference in the reply is returned as is. This method neither waits on nor
            // inspects whatever that reference points to.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginResignatureUnresolvedVmfsVolume_Task(ManagedObjectReference _this, HostUnresolvedVmfsResignatureSpec resolutionSpec, System.AsyncCallback callback, object asyncState) {
            // Same request as ResignatureUnresolvedVmfsVolume_Task without blocking;
            // EndResignatureUnresolvedVmfsVolume_Task yields the reference.
            return this.BeginInvoke("ResignatureUnresolvedVmfsVolume_Task", new object[] {
                        _this,
                        resolutionSpec}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndResignatureUnresolvedVmfsVolume_Task(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the request, otherwise unpacks index 0 just as the blocking
            // form does.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void ResignatureUnresolvedVmfsVolume_TaskAsync(ManagedObjectReference _this, HostUnresolvedVmfsResignatureSpec resolutionSpec) {
            // Delegates with a null user state, which limits concurrent null-state calls on this
            // proxy to one.
            this.ResignatureUnresolvedVmfsVolume_TaskAsync(_this, resolutionSpec, null);
        }

        /// <remarks/>
        public void ResignatureUnresolvedVmfsVolume_TaskAsync(ManagedObjectReference _this, HostUnresolvedVmfsResignatureSpec resolutionSpec, object userState) {
            // The delegate field is set on first use and reused for the lifetime of the proxy
            // instance.
            if ((this.ResignatureUnresolvedVmfsVolume_TaskOperationCompleted == null)) {
                this.ResignatureUnresolvedVmfsVolume_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResignatureUnresolvedVmfsVolume_TaskOperationCompleted);
            }
            // The outcome is reported only through ResignatureUnresolvedVmfsVolume_TaskCompleted,
            // via the delegate passed here.
            this.InvokeAsync("ResignatureUnresolvedVmfsVolume_Task", new object[] {
                        _this,
                        resolutionSpec}, this.ResignatureUnresolvedVmfsVolume_TaskOperationCompleted, userState);
        }

        private void OnResignatureUnresolvedVmfsVolume_TaskOperationCompleted(object arg) {
            // Subscribers must be attached before the call starts, or the returned reference and
            // any Error are not delivered anywhere.
            if ((this.ResignatureUnresolvedVmfsVolume_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event arguments get the full Results array, from which the reference at
                // index 0 can be read.
                this.ResignatureUnresolvedVmfsVolume_TaskCompleted(this, new ResignatureUnresolvedVmfsVolume_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDateTimeConfig(ManagedObjectReference _this, HostDateTimeConfig config) {
            // config is serialized by the XML serializer as the second child element; the results
            // array is dropped because nothing is returned.
            this.Invoke("UpdateDateTimeConfig", new object[] {
                        _this,
                        config});
        }

        /// <remarks/>
        public System.IAsyncResult BeginUpdateDateTimeConfig(ManagedObjectReference _this, HostDateTimeConfig config, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of UpdateDateTimeConfig; EndUpdateDateTimeConfig is where a
            // failure shows up.
            return this.BeginInvoke("UpdateDateTimeConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }

        /// <remarks/>
        public void EndUpdateDateTimeConfig(System.IAsyncResult asyncResult) {
            // Only waits for completion and surfaces errors; there is no result to unpack.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void UpdateDateTimeConfigAsync(ManagedObjectReference _this, HostDateTimeConfig config) {
            this.UpdateDateTimeConfigAsync(_this, config, null);
        }

        /// <remarks/>
        public void UpdateDateTimeConfigAsync(ManagedObjectReference _this, HostDateTimeConfig config, object userState) {
            // Builds the completion delegate on first use only.
            if ((this.UpdateDateTimeConfigOperationCompleted == null)) {
                this.UpdateDateTimeConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateTimeConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateDateTimeConfig", new object[] {
                        _this,
                        config}, this.UpdateDateTimeConfigOperationCompleted, userState);
        }

        private void OnUpdateDateTimeConfigOperationCompleted(object arg) {
            // Skips the conversion entirely when nobody listens to UpdateDateTimeConfigCompleted.
            if ((this.UpdateDateTimeConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result type is needed for a void operation, so the Results array is ignored.
                this.UpdateDateTimeConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDateTimeSystemTimeZone[] QueryAvailableTimeZones(ManagedObjectReference _this) {
            // Only the target reference is sent; the reply's returnval elements become the array.
            object[] results = this.Invoke("QueryAvailableTimeZones", new object[] {
                        _this});
            // A null element stays null through the cast, so callers should check for null before
            // iterating.
            return ((HostDateTimeSystemTimeZone[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryAvailableTimeZones(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryAvailableTimeZones", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public HostDateTimeSystemTimeZone[] EndQueryAvailableTimeZones(System.IAsyncResult asyncResult) {
            // Index 0 of EndInvoke's results holds the same returnval value as the blocking form
            // returns.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDateTimeSystemTimeZone[])(results[0]));
        }

        /// <remarks/>
        public void QueryAvailableTimeZonesAsync(ManagedObjectReference _this) {
            this.QueryAvailableTimeZonesAsync(_this, null);
        }

        /// <remarks/>
        public void QueryAvailableTimeZonesAsync(ManagedObjectReference _this, object userState) {
            // Reuses the delegate once it exists, so repeated calls do not rebuild it.
            if ((this.QueryAvailableTimeZonesOperationCompleted == null)) {
                this.QueryAvailableTimeZonesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailableTimeZonesOperationCompleted);
            }
            this.InvokeAsync("QueryAvailableTimeZones", new object[] {
                        _this}, this.QueryAvailableTimeZonesOperationCompleted, userState);
        }

        private void OnQueryAvailableTimeZonesOperationCompleted(object arg) {
            if ((this.QueryAvailableTimeZonesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the full Results array on to QueryAvailableTimeZonesCompletedEventArgs.
                this.QueryAvailableTimeZonesCompleted(this, new QueryAvailableTimeZonesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public System.DateTime QueryDateTime(ManagedObjectReference _this) {
            // Only _this goes in the request; the reply's returnval element is read back as a date
            // and time.
            object[] results = this.Invoke("QueryDateTime", new object[] {
                        _this});
            // Unlike the array-returning calls, the result is a value type, so results[0] is
            // unboxed rather than reference-cast.
            return ((System.DateTime)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryDateTime(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDateTime", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public System.DateTime EndQueryDateTime(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing as the blocking form, applied to the results that EndInvoke hands
            // back.
            return ((System.DateTime)(results[0]));
        }

        /// <remarks/>
        public void QueryDateTimeAsync(ManagedObjectReference _this) {
            this.QueryDateTimeAsync(_this, null);
        }

        /// <remarks/>
        public void QueryDateTimeAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryDateTimeOperationCompleted == null)) {
                // One delegate per proxy instance, created on the first QueryDateTimeAsync call.
                this.QueryDateTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDateTimeOperationCompleted);
            }
            this.InvokeAsync("QueryDateTime", new object[] {
                        _this}, this.QueryDateTimeOperationCompleted, userState);
        }

        private void OnQueryDateTimeOperationCompleted(object arg) {
            if ((this.QueryDateTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results carries the date and time value at index 0 for
                // QueryDateTimeCompletedEventArgs to expose.
                this.QueryDateTimeCompleted(this, new QueryDateTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDateTime(ManagedObjectReference _this, System.DateTime dateTime) {
            // dateTime is boxed into the parameter array, and how the XML serializer writes it
            // depends on the value's Kind.
            this.Invoke("UpdateDateTime", new object[] {
                        _this,
                        dateTime});
        }

        /// <remarks/>
        public System.IAsyncResult BeginUpdateDateTime(ManagedObjectReference _this, System.DateTime dateTime, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of UpdateDateTime; the boxed dateTime is serialized in the same
            // way as in the blocking call.
            return this.BeginInvoke("UpdateDateTime", new object[] {
                        _this,
                        dateTime}, callback, asyncState);
        }

        /// <remarks/>
        public void EndUpdateDateTime(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void UpdateDateTimeAsync(ManagedObjectReference _this, System.DateTime dateTime) {
            this.UpdateDateTimeAsync(_this, dateTime, null);
        }

        /// <remarks/>
        public void UpdateDateTimeAsync(ManagedObjectReference _this, System.DateTime dateTime, object userState) {
            // Creates the completion delegate only once per proxy.
            if ((this.UpdateDateTimeOperationCompleted == null)) {
                this.UpdateDateTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateTimeOperationCompleted);
            }
            this.InvokeAsync("UpdateDateTime", new object[] {
                        _this,
                        dateTime}, this.UpdateDateTimeOperationCompleted, userState);
        }

        private void OnUpdateDateTimeOperationCompleted(object arg) {
            if ((this.UpdateDateTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation, so only Error, Cancelled and UserState are forwarded to
                // UpdateDateTimeCompleted.
                this.UpdateDateTimeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshDateTimeSystem(ManagedObjectReference _this) {
            // The request element carries _this and nothing else, and any result is discarded.
            this.Invoke("RefreshDateTimeSystem", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRefreshDateTimeSystem(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshDateTimeSystem", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndRefreshDateTimeSystem(System.IAsyncResult asyncResult) {
            // Used only to wait for the request and rethrow any fault.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RefreshDateTimeSystemAsync(ManagedObjectReference _this) {
            this.RefreshDateTimeSystemAsync(_this, null);
        }

        /// <remarks/>
        public void RefreshDateTimeSystemAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshDateTimeSystemOperationCompleted == null)) {
                // First call creates the delegate; later calls reuse it.
                this.RefreshDateTimeSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshDateTimeSystemOperationCompleted);
            }
            this.InvokeAsync("RefreshDateTimeSystem", new object[] {
                        _this}, this.RefreshDateTimeSystemOperationCompleted, userState);
        }

        private void OnRefreshDateTimeSystemOperationCompleted(object arg) {
            if ((this.RefreshDateTimeSystemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards error and cancellation state; no result exists for this operation.
                this.RefreshDateTimeSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDateTimeSystemServiceTestResult TestTimeService(ManagedObjectReference _this) {
            // Sends only the target reference and returns a single object read from the returnval
            // element.
            object[] results = this.Invoke("TestTimeService", new object[] {
                        _this});
            // Reference cast of the single returnval object; a null element stays null.
            return ((HostDateTimeSystemServiceTestResult)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginTestTimeService(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TestTimeService", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public HostDateTimeSystemServiceTestResult EndTestTimeService(System.IAsyncResult asyncResult) {
            // Unpacks the same single object after EndInvoke rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDateTimeSystemServiceTestResult)(results[0]));
        }

        /// <remarks/>
        public void TestTimeServiceAsync(ManagedObjectReference _this) {
            this.TestTimeServiceAsync(_this, null);
        }

        /// <remarks/>
        public void TestTimeServiceAsync(ManagedObjectReference _this, object userState) {
            if ((this.TestTimeServiceOperationCompleted == null)) {
                // Lazily creates the delegate used by every later TestTimeServiceAsync call on
                // this instance.
                this.TestTimeServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestTimeServiceOperationCompleted);
            }
            this.InvokeAsync("TestTimeService", new object[] {
                        _this}, this.TestTimeServiceOperationCompleted, userState);
        }

        private void OnTestTimeServiceOperationCompleted(object arg) {
            if ((this.TestTimeServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results on so that TestTimeServiceCompletedEventArgs can expose the
                // object at index 0.
                this.TestTimeServiceCompleted(this, new TestTimeServiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiagnosticPartition[] QueryAvailablePartition(ManagedObjectReference _this) {
            // Sends only the target reference; the reply's returnval elements are read into an
            // array.
            object[] results = this.Invoke("QueryAvailablePartition", new object[] {
                        _this});
            // The array is returned as deserialized, with null kept as null.
            return ((HostDiagnosticPartition[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryAvailablePartition(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryAvailablePartition", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public HostDiagnosticPartition[] EndQueryAvailablePartition(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The same index 0 unpacking as the blocking form, after EndInvoke has rethrown any
            // failure.
            return ((HostDiagnosticPartition[])(results[0]));
        }

        /// <remarks/>
        public void QueryAvailablePartitionAsync(ManagedObjectReference _this) {
            this.QueryAvailablePartitionAsync(_this, null);
        }

        /// <remarks/>
        public void QueryAvailablePartitionAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryAvailablePartitionOperationCompleted == null)) {
                // One delegate per proxy instance, created on first use.
                this.QueryAvailablePartitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailablePartitionOperationCompleted);
            }
            this.InvokeAsync("QueryAvailablePartition", new object[] {
                        _this}, this.QueryAvailablePartitionOperationCompleted, userState);
        }

        private void OnQueryAvailablePartitionOperationCompleted(object arg) {
            if ((this.QueryAvailablePartitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Full Results array forwarded to QueryAvailablePartitionCompletedEventArgs.
                this.QueryAvailablePartitionCompleted(this, new QueryAvailablePartitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SelectActivePartition(ManagedObjectReference _this, HostScsiDiskPartition partition) {
            // partition is serialized as the second child element. Nothing is returned, so success
            // shows only as the absence of an exception.
            this.Invoke("SelectActivePartition", new object[] {
                        _this,
                        partition});
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectActivePartition(ManagedObjectReference _this, HostScsiDiskPartition partition, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectActivePartition", new object[] {
                        _this,
                        partition}, callback, asyncState);
        }

        /// <remarks/>
        public void EndSelectActivePartition(System.IAsyncResult asyncResult) {
            // Waits for the request and rethrows any failure; there is no value to return.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SelectActivePartitionAsync(ManagedObjectReference _this, HostScsiDiskPartition partition) {
            this.SelectActivePartitionAsync(_this, partition, null);
        }

        /// <remarks/>
        public void SelectActivePartitionAsync(ManagedObjectReference _this, HostScsiDiskPartition partition, object userState) {
            if ((this.SelectActivePartitionOperationCompleted == null)) {
                // The delegate is created on the first SelectActivePartitionAsync call only.
                this.SelectActivePartitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectActivePartitionOperationCompleted);
            }
            this.InvokeAsync("SelectActivePartition", new object[] {
                        _this,
                        partition}, this.SelectActivePartitionOperationCompleted, userState);
        }

        private void OnSelectActivePartitionOperationCompleted(object arg) {
            if ((this.SelectActivePartitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only completion state is forwarded, because the operation has no result.
                this.SelectActivePartitionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiagnosticPartitionCreateOption[] QueryPartitionCreateOptions(ManagedObjectReference _this, string storageType, string diagnosticType) {
            // storageType and diagnosticType are matched to parameters by position, so swapping
            // them in the array would send each value under the other's element name.
            object[] results = this.Invoke("QueryPartitionCreateOptions", new object[] {
                        _this,
                        storageType,
                        diagnosticType});
            // The array of options from returnval is returned as is; a null element is not turned
            // into an empty array.
            return ((HostDiagnosticPartitionCreateOption[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryPartitionCreateOptions(ManagedObjectReference _this, string storageType, string diagnosticType, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form with the same two strings in the same order as the blocking call.
            return this.BeginInvoke("QueryPartitionCreateOptions", new object[] {
                        _this,
                        storageType,
                        diagnosticType}, callback, asyncState);
        }

        /// <remarks/>
        public HostDiagnosticPartitionCreateOption[] EndQueryPartitionCreateOptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDiagnosticPartitionCreateOption[])(results[0]));
        }

        /// <remarks/>
        public void QueryPartitionCreateOptionsAsync(ManagedObjectReference _this, string storageType, string diagnosticType) {
            this.QueryPartitionCreateOptionsAsync(_this, storageType, diagnosticType, null);
        }

        /// <remarks/>
        public void QueryPartitionCreateOptionsAsync(ManagedObjectReference _this, string storageType, string diagnosticType, object userState) {
            if ((this.QueryPartitionCreateOptionsOperationCompleted == null)) {
                // Builds the completion delegate once and keeps it for later calls.
                this.QueryPartitionCreateOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPartitionCreateOptionsOperationCompleted);
            }
            this.InvokeAsync("QueryPartitionCreateOptions", new object[] {
                        _this,
                        storageType,
                        diagnosticType}, this.QueryPartitionCreateOptionsOperationCompleted, userState);
        }

        private void OnQueryPartitionCreateOptionsOperationCompleted(object arg) {
            if ((this.QueryPartitionCreateOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results travels whole to QueryPartitionCreateOptionsCompletedEventArgs.
                this.QueryPartitionCreateOptionsCompleted(this, new QueryPartitionCreateOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiagnosticPartitionCreateDescription QueryPartitionCreateDesc(ManagedObjectReference _this, string diskUuid, string diagnosticType) {
            // diskUuid and diagnosticType follow _this in signature order; the reply's returnval
            // element becomes a single description object.
            object[] results = this.Invoke("QueryPartitionCreateDesc", new object[] {
                        _this,
                        diskUuid,
                        diagnosticType});
            // Reference cast of the single result; null stays null.
            return ((HostDiagnosticPartitionCreateDescription)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryPartitionCreateDesc(ManagedObjectReference _this, string diskUuid, string diagnosticType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryPartitionCreateDesc", new object[] {
                        _this,
                        diskUuid,
                        diagnosticType}, callback, asyncState);
        }

        /// <remarks/>
        public HostDiagnosticPartitionCreateDescription EndQueryPartitionCreateDesc(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks index 0 after EndInvoke has rethrown any failure of the request.
            return ((HostDiagnosticPartitionCreateDescription)(results[0]));
        }

        /// <remarks/>
        public void QueryPartitionCreateDescAsync(ManagedObjectReference _this, string diskUuid, string diagnosticType) {
            this.QueryPartitionCreateDescAsync(_this, diskUuid, diagnosticType, null);
        }

        /// <remarks/>
        public void QueryPartitionCreateDescAsync(ManagedObjectReference _this, string diskUuid, string diagnosticType, object userState) {
            if ((this.QueryPartitionCreateDescOperationCompleted == null)) {
                // Lazily creates the delegate shared by all QueryPartitionCreateDescAsync calls on
                // this instance.
                this.QueryPartitionCreateDescOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPartitionCreateDescOperationCompleted);
            }
            this.InvokeAsync("QueryPartitionCreateDesc", new object[] {
                        _this,
                        diskUuid,
                        diagnosticType}, this.QueryPartitionCreateDescOperationCompleted, userState);
        }

        private void OnQueryPartitionCreateDescOperationCompleted(object arg) {
            if ((this.QueryPartitionCreateDescCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The full Results array goes to QueryPartitionCreateDescCompletedEventArgs.
                this.QueryPartitionCreateDescCompleted(this, new QueryPartitionCreateDescCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateDiagnosticPartition(ManagedObjectReference _this, HostDiagnosticPartitionCreateSpec spec) {
            // Sends spec after _this and blocks until the reply. A SOAP fault surfaces as an
            // exception, and the results array is dropped because the operation returns nothing.
            this.Invoke("CreateDiagnosticPartition", new object[] {
                        _this,
                        spec});
        }
    }
}
