/*
 * Client-side proxy for a set of SOAP operations in the urn:vim25 namespace: directory size and
 * info queries, diagnostic log browsing and bundle generation, audit records, syslog marks,
 * distributed port lookups, VLAN id queries, and switch reconfigure, product-spec and merge calls.
 * Most operations here come in up to three call styles that all send the same request: a blocking
 * method built on Invoke, a Begin/End pair built on BeginInvoke/EndInvoke, and an event-based
 * Async pair built on InvokeAsync. The Async style lazily creates a cached SendOrPostCallback per
 * operation, and the matching On…OperationCompleted handler turns InvokeCompletedEventArgs into
 * the operation's Completed event. Every style names the operation by a string, and the object
 * array must list arguments in the operation's parameter order.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Convenience overload that passes a null userState, so a Completed handler sees UserState
        /// as null and cannot tell overlapping IncreaseDirectorySize calls apart by that value.
        /// </summary>
        public void IncreaseDirectorySizeAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string stableName, long size) {
            this.IncreaseDirectorySizeAsync(_this, datacenter, stableName, size, null);
        }
        
        /// <summary>
        /// Starts the call and returns at once without waiting for the server. The outcome,
        /// including any fault, arrives only through the IncreaseDirectorySizeCompleted event
        /// raised from OnIncreaseDirectorySizeOperationCompleted. The size argument is a long, so
        /// it travels as a 64-bit integer element.
        /// </summary>
        public void IncreaseDirectorySizeAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string stableName, long size, object userState) {
            // The callback delegate is built on first use and kept in the field, so later calls on
            // this proxy reuse the same instance instead of allocating a new one each time.
            if ((this.IncreaseDirectorySizeOperationCompleted == null)) {
                this.IncreaseDirectorySizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIncreaseDirectorySizeOperationCompleted);
            }
            // The array order (_this, datacenter, stableName, size) must match the operation's
            // parameter list, because the serializer maps elements by position. Swapping two
            // entries of the same type, such as the two references, would not fail locally but
            // would send the wrong values.
            this.InvokeAsync("IncreaseDirectorySize", new object[] {
                        _this,
                        datacenter,
                        stableName,
                        size}, this.IncreaseDirectorySizeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called through the SendOrPostCallback once the asynchronous call ends. This operation
        /// has no return value, so it raises the plain AsyncCompletedEventArgs, which carries only
        /// Error, Cancelled and UserState.
        /// </summary>
        private void OnIncreaseDirectorySizeOperationCompleted(object arg) {
            // With no subscriber the completion is dropped, and so is any Error it carries. A
            // caller that needs to see failures must subscribe before calling
            // IncreaseDirectorySizeAsync.
            if ((this.IncreaseDirectorySizeCompleted != null)) {
                // arg is always the InvokeCompletedEventArgs that InvokeAsync hands to its
                // callback, so this cast matches what the base class delivers.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IncreaseDirectorySizeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attribute sets the SOAPAction value and the document/literal wrapped style: the
        /// request body is one element named after the operation in urn:vim25, with each parameter
        /// as a child element. The return attribute makes the response's returnval element the
        /// source of the result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DatastoreNamespaceManagerDirectoryInfo QueryDirectoryInfo(ManagedObjectReference _this, ManagedObjectReference datacenter, string stableName) {
            // Invoke serializes the arguments, posts the request and blocks until the response
            // arrives. A SOAP fault in the reply is thrown here as an exception instead of being
            // returned.
            object[] results = this.Invoke("QueryDirectoryInfo", new object[] {
                        _this,
                        datacenter,
                        stableName});
            // results[0] holds the deserialized returnval element. The cast assumes the response
            // carries that type in that position.
            return ((DatastoreNamespaceManagerDirectoryInfo)(results[0]));
        }
        
        /// <summary>
        /// Begins the same QueryDirectoryInfo request without blocking. The returned IAsyncResult
        /// must be passed to EndQueryDirectoryInfo to get the result or see a fault.
        /// </summary>
        public System.IAsyncResult BeginQueryDirectoryInfo(ManagedObjectReference _this, ManagedObjectReference datacenter, string stableName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDirectoryInfo", new object[] {
                        _this,
                        datacenter,
                        stableName}, callback, asyncState);
        }
        
        public DatastoreNamespaceManagerDirectoryInfo EndQueryDirectoryInfo(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any failure, so an
            // exception surfaces here rather than in BeginQueryDirectoryInfo.
            object[] results = this.EndInvoke(asyncResult);
            return ((DatastoreNamespaceManagerDirectoryInfo)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState; see the four-argument overload for how completion is reported.
        /// </summary>
        public void QueryDirectoryInfoAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string stableName) {
            this.QueryDirectoryInfoAsync(_this, datacenter, stableName, null);
        }
        
        /// <summary>
        /// Same lazy-callback pattern as the other Async methods. The result is delivered as
        /// QueryDirectoryInfoCompletedEventArgs built from the raw Results array in
        /// OnQueryDirectoryInfoOperationCompleted.
        /// </summary>
        public void QueryDirectoryInfoAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string stableName, object userState) {
            if ((this.QueryDirectoryInfoOperationCompleted == null)) {
                this.QueryDirectoryInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDirectoryInfoOperationCompleted);
            }
            this.InvokeAsync("QueryDirectoryInfo", new object[] {
                        _this,
                        datacenter,
                        stableName}, this.QueryDirectoryInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unlike the void operations, this handler passes invokeArgs.Results into a typed
        /// event-args object, which exposes the deserialized directory info to the subscriber.
        /// </summary>
        private void OnQueryDirectoryInfoOperationCompleted(object arg) {
            // If nothing is subscribed, the result and any error are discarded.
            if ((this.QueryDirectoryInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDirectoryInfoCompleted(this, new QueryDirectoryInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns an array of log descriptors for the given host reference. The array is read from
        /// the returnval elements of the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DiagnosticManagerLogDescriptor[] QueryDescriptions(ManagedObjectReference _this, ManagedObjectReference host) {
            // Blocking call; the two arguments are sent as the _this and host child elements in
            // that order.
            object[] results = this.Invoke("QueryDescriptions", new object[] {
                        _this,
                        host});
            // The cast expects results[0] to be a DiagnosticManagerLogDescriptor array.
            return ((DiagnosticManagerLogDescriptor[])(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of QueryDescriptions. Pair it with EndQueryDescriptions on the
        /// returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginQueryDescriptions(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDescriptions", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call ends and rethrows any fault before the cast.
        /// </summary>
        public DiagnosticManagerLogDescriptor[] EndQueryDescriptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DiagnosticManagerLogDescriptor[])(results[0]));
        }
        
        public void QueryDescriptionsAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QueryDescriptionsAsync(_this, host, null);
        }
        
        /// <summary>
        /// Event-based variant. userState comes back unchanged in the Completed event args, so
        /// callers can match results to requests.
        /// </summary>
        public void QueryDescriptionsAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            if ((this.QueryDescriptionsOperationCompleted == null)) {
                this.QueryDescriptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDescriptionsOperationCompleted);
            }
            this.InvokeAsync("QueryDescriptions", new object[] {
                        _this,
                        host}, this.QueryDescriptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps Results in QueryDescriptionsCompletedEventArgs so the subscriber gets the
        /// descriptor array.
        /// </summary>
        private void OnQueryDescriptionsOperationCompleted(object arg) {
            if ((this.QueryDescriptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDescriptionsCompleted(this, new QueryDescriptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The start and lines parameters follow the XmlSerializer "Specified" convention. Each
        /// bool marked XmlIgnore is not sent itself; it decides whether the matching value element
        /// is written. For example, start=100, startSpecified=true, lines=50, linesSpecified=false
        /// sends start=100 and omits lines entirely, leaving the server to use its own default.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DiagnosticManagerLogHeader BrowseDiagnosticLog(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, [System.Xml.Serialization.XmlIgnoreAttribute()] bool startSpecified, int lines, [System.Xml.Serialization.XmlIgnoreAttribute()] bool linesSpecified) {
            // The Specified flags must stay right after their values in this array. The serializer
            // pairs them by position with the attributed parameters.
            object[] results = this.Invoke("BrowseDiagnosticLog", new object[] {
                        _this,
                        host,
                        key,
                        start,
                        startSpecified,
                        lines,
                        linesSpecified});
            // The header returned describes the part of the log that the server chose to send back
            // for this request.
            return ((DiagnosticManagerLogHeader)(results[0]));
        }
        
        /// <summary>
        /// These parameters have no XmlIgnore attributes, but the request is serialized from the
        /// mapping registered under the name "BrowseDiagnosticLog". The Specified flags therefore
        /// behave exactly as in the blocking method.
        /// </summary>
        public System.IAsyncResult BeginBrowseDiagnosticLog(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, bool startSpecified, int lines, bool linesSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BrowseDiagnosticLog", new object[] {
                        _this,
                        host,
                        key,
                        start,
                        startSpecified,
                        lines,
                        linesSpecified}, callback, asyncState);
        }
        
        public DiagnosticManagerLogHeader EndBrowseDiagnosticLog(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the request before the result is cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((DiagnosticManagerLogHeader)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState; the Specified semantics are the same as in the blocking call.
        /// </summary>
        public void BrowseDiagnosticLogAsync(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, bool startSpecified, int lines, bool linesSpecified) {
            this.BrowseDiagnosticLogAsync(_this, host, key, start, startSpecified, lines, linesSpecified, null);
        }
        
        /// <summary>
        /// Same argument order as the blocking method, including both Specified flags. Completion
        /// is reported through BrowseDiagnosticLogCompleted.
        /// </summary>
        public void BrowseDiagnosticLogAsync(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, bool startSpecified, int lines, bool linesSpecified, object userState) {
            if ((this.BrowseDiagnosticLogOperationCompleted == null)) {
                this.BrowseDiagnosticLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBrowseDiagnosticLogOperationCompleted);
            }
            this.InvokeAsync("BrowseDiagnosticLog", new object[] {
                        _this,
                        host,
                        key,
                        start,
                        startSpecified,
                        lines,
                        linesSpecified}, this.BrowseDiagnosticLogOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the raw Results into BrowseDiagnosticLogCompletedEventArgs, so the subscriber
        /// gets the log header.
        /// </summary>
        private void OnBrowseDiagnosticLogOperationCompleted(object arg) {
            if ((this.BrowseDiagnosticLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BrowseDiagnosticLogCompleted(this, new BrowseDiagnosticLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference GenerateLogBundles_Task(ManagedObjectReference _this, bool includeDefault, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // Blocking call. The result is a single ManagedObjectReference from the response, not
            // log bundle content itself.
            object[] results = this.Invoke("GenerateLogBundles_Task", new object[] {
                        _this,
                        includeDefault,
                        host});
            // The caller gets back only this reference. Whatever it names has to be followed
            // through other calls on this proxy.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin variant; the host array is serialized the same way as in the blocking method
        /// because the mapping is chosen by operation name.
        /// </summary>
        public System.IAsyncResult BeginGenerateLogBundles_Task(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GenerateLogBundles_Task", new object[] {
                        _this,
                        includeDefault,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows faults raised by the server and returns the same reference as the blocking
        /// call.
        /// </summary>
        public ManagedObjectReference EndGenerateLogBundles_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void GenerateLogBundles_TaskAsync(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host) {
            this.GenerateLogBundles_TaskAsync(_this, includeDefault, host, null);
        }
        
        /// <summary>
        /// Event-based variant. The reference arrives in GenerateLogBundles_TaskCompletedEventArgs
        /// after the call ends.
        /// </summary>
        public void GenerateLogBundles_TaskAsync(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host, object userState) {
            if ((this.GenerateLogBundles_TaskOperationCompleted == null)) {
                this.GenerateLogBundles_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateLogBundles_TaskOperationCompleted);
            }
            this.InvokeAsync("GenerateLogBundles_Task", new object[] {
                        _this,
                        includeDefault,
                        host}, this.GenerateLogBundles_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GenerateLogBundles_TaskCompleted with the result array, or drops it if nobody
        /// subscribed.
        /// </summary>
        private void OnGenerateLogBundles_TaskOperationCompleted(object arg) {
            if ((this.GenerateLogBundles_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GenerateLogBundles_TaskCompleted(this, new GenerateLogBundles_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DiagnosticManagerAuditRecordResult FetchAuditRecords(ManagedObjectReference _this, string token) {
            // Blocking call with two arguments in parameter order (_this, token).
            object[] results = this.Invoke("FetchAuditRecords", new object[] {
                        _this,
                        token});
            return ((DiagnosticManagerAuditRecordResult)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; EndFetchAuditRecords must receive the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginFetchAuditRecords(ManagedObjectReference _this, string token, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FetchAuditRecords", new object[] {
                        _this,
                        token}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion, rethrows any failure and casts the returnval element.
        /// </summary>
        public DiagnosticManagerAuditRecordResult EndFetchAuditRecords(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DiagnosticManagerAuditRecordResult)(results[0]));
        }
        
        public void FetchAuditRecordsAsync(ManagedObjectReference _this, string token) {
            this.FetchAuditRecordsAsync(_this, token, null);
        }
        
        /// <summary>
        /// Event-based variant. FetchAuditRecordsCompleted receives the result together with the
        /// userState given here.
        /// </summary>
        public void FetchAuditRecordsAsync(ManagedObjectReference _this, string token, object userState) {
            if ((this.FetchAuditRecordsOperationCompleted == null)) {
                this.FetchAuditRecordsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchAuditRecordsOperationCompleted);
            }
            this.InvokeAsync("FetchAuditRecords", new object[] {
                        _this,
                        token}, this.FetchAuditRecordsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds typed event args from Results so the subscriber can read the audit record result.
        /// </summary>
        private void OnFetchAuditRecordsOperationCompleted(object arg) {
            if ((this.FetchAuditRecordsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FetchAuditRecordsCompleted(this, new FetchAuditRecordsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// There is no return attribute because the operation has no result; success is shown only
        /// by the absence of an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EmitSyslogMark(ManagedObjectReference _this, string message) {
            // The object array returned by Invoke is ignored because the operation defines no
            // return value. A SOAP fault still throws from this call.
            this.Invoke("EmitSyslogMark", new object[] {
                        _this,
                        message});
        }
        
        /// <summary>
        /// Begin variant of the void operation; completion still has to be collected with
        /// EndEmitSyslogMark.
        /// </summary>
        public System.IAsyncResult BeginEmitSyslogMark(ManagedObjectReference _this, string message, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EmitSyslogMark", new object[] {
                        _this,
                        message}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing but must still be called. EndInvoke is where a failed request raises its
        /// exception, and skipping it hides errors.
        /// </summary>
        public void EndEmitSyslogMark(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void EmitSyslogMarkAsync(ManagedObjectReference _this, string message) {
            this.EmitSyslogMarkAsync(_this, message, null);
        }
        
        /// <summary>
        /// Event-based variant. Since there is no result, completion reports only error,
        /// cancellation and userState.
        /// </summary>
        public void EmitSyslogMarkAsync(ManagedObjectReference _this, string message, object userState) {
            if ((this.EmitSyslogMarkOperationCompleted == null)) {
                this.EmitSyslogMarkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEmitSyslogMarkOperationCompleted);
            }
            this.InvokeAsync("EmitSyslogMark", new object[] {
                        _this,
                        message}, this.EmitSyslogMarkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Uses the plain AsyncCompletedEventArgs because there are no results to pass on, the same
        /// as the IncreaseDirectorySize handler.
        /// </summary>
        private void OnEmitSyslogMarkOperationCompleted(object arg) {
            if ((this.EmitSyslogMarkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EmitSyslogMarkCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] FetchDVPortKeys(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
            // Blocking call; the key array is read from the returnval elements.
            object[] results = this.Invoke("FetchDVPortKeys", new object[] {
                        _this,
                        criteria});
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of FetchDVPortKeys; finish it with EndFetchDVPortKeys.
        /// </summary>
        public System.IAsyncResult BeginFetchDVPortKeys(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FetchDVPortKeys", new object[] {
                        _this,
                        criteria}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault and casts the result to a string array.
        /// </summary>
        public string[] EndFetchDVPortKeys(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void FetchDVPortKeysAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
            this.FetchDVPortKeysAsync(_this, criteria, null);
        }
        
        /// <summary>
        /// Event-based variant. The key array arrives in FetchDVPortKeysCompletedEventArgs.
        /// </summary>
        public void FetchDVPortKeysAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, object userState) {
            if ((this.FetchDVPortKeysOperationCompleted == null)) {
                this.FetchDVPortKeysOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchDVPortKeysOperationCompleted);
            }
            this.InvokeAsync("FetchDVPortKeys", new object[] {
                        _this,
                        criteria}, this.FetchDVPortKeysOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the Results array to typed event args for the subscriber.
        /// </summary>
        private void OnFetchDVPortKeysOperationCompleted(object arg) {
            if ((this.FetchDVPortKeysCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FetchDVPortKeysCompleted(this, new FetchDVPortKeysCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualPort[] FetchDVPorts(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
            // Blocking call; the arguments follow parameter order (_this, criteria).
            object[] results = this.Invoke("FetchDVPorts", new object[] {
                        _this,
                        criteria});
            return ((DistributedVirtualPort[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; the IAsyncResult must be passed to EndFetchDVPorts.
        /// </summary>
        public System.IAsyncResult BeginFetchDVPorts(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FetchDVPorts", new object[] {
                        _this,
                        criteria}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion, rethrows failures and casts to the port array.
        /// </summary>
        public DistributedVirtualPort[] EndFetchDVPorts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DistributedVirtualPort[])(results[0]));
        }
        
        public void FetchDVPortsAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
            this.FetchDVPortsAsync(_this, criteria, null);
        }
        
        /// <summary>
        /// Event-based variant; ports arrive in FetchDVPortsCompletedEventArgs.
        /// </summary>
        public void FetchDVPortsAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, object userState) {
            if ((this.FetchDVPortsOperationCompleted == null)) {
                this.FetchDVPortsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchDVPortsOperationCompleted);
            }
            this.InvokeAsync("FetchDVPorts", new object[] {
                        _this,
                        criteria}, this.FetchDVPortsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises FetchDVPortsCompleted with the results, or discards them if there is no
        /// subscriber.
        /// </summary>
        private void OnFetchDVPortsOperationCompleted(object arg) {
            if ((this.FetchDVPortsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FetchDVPortsCompleted(this, new FetchDVPortsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public int[] QueryUsedVlanIdInDvs(ManagedObjectReference _this) {
            // The array holds one element because the operation takes only _this.
            object[] results = this.Invoke("QueryUsedVlanIdInDvs", new object[] {
                        _this});
            return ((int[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start with only the target reference as input.
        /// </summary>
        public System.IAsyncResult BeginQueryUsedVlanIdInDvs(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryUsedVlanIdInDvs", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault and casts results[0] to an int array.
        /// </summary>
        public int[] EndQueryUsedVlanIdInDvs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        public void QueryUsedVlanIdInDvsAsync(ManagedObjectReference _this) {
            this.QueryUsedVlanIdInDvsAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based variant; the integers arrive through QueryUsedVlanIdInDvsCompletedEventArgs.
        /// </summary>
        public void QueryUsedVlanIdInDvsAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryUsedVlanIdInDvsOperationCompleted == null)) {
                this.QueryUsedVlanIdInDvsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryUsedVlanIdInDvsOperationCompleted);
            }
            this.InvokeAsync("QueryUsedVlanIdInDvs", new object[] {
                        _this}, this.QueryUsedVlanIdInDvsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results on in typed event args so the subscriber can read the id array.
        /// </summary>
        private void OnQueryUsedVlanIdInDvsOperationCompleted(object arg) {
            if ((this.QueryUsedVlanIdInDvsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryUsedVlanIdInDvsCompleted(this, new QueryUsedVlanIdInDvsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureDvs_Task(ManagedObjectReference _this, DVSConfigSpec spec) {
            // Blocking until the server replies, which can be before any work the returned
            // reference stands for is finished.
            object[] results = this.Invoke("ReconfigureDvs_Task", new object[] {
                        _this,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; pair it with EndReconfigureDvs_Task.
        /// </summary>
        public System.IAsyncResult BeginReconfigureDvs_Task(ManagedObjectReference _this, DVSConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureDvs_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows faults and returns the same reference the blocking call would.
        /// </summary>
        public ManagedObjectReference EndReconfigureDvs_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void ReconfigureDvs_TaskAsync(ManagedObjectReference _this, DVSConfigSpec spec) {
            this.ReconfigureDvs_TaskAsync(_this, spec, null);
        }
        
        /// <summary>
        /// Event-based variant; the reference arrives through
        /// ReconfigureDvs_TaskCompletedEventArgs.
        /// </summary>
        public void ReconfigureDvs_TaskAsync(ManagedObjectReference _this, DVSConfigSpec spec, object userState) {
            if ((this.ReconfigureDvs_TaskOperationCompleted == null)) {
                this.ReconfigureDvs_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureDvs_TaskOperationCompleted);
            }
            this.InvokeAsync("ReconfigureDvs_Task", new object[] {
                        _this,
                        spec}, this.ReconfigureDvs_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ReconfigureDvs_TaskCompleted with the results, or drops them with no subscriber.
        /// </summary>
        private void OnReconfigureDvs_TaskOperationCompleted(object arg) {
            if ((this.ReconfigureDvs_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureDvs_TaskCompleted(this, new ReconfigureDvs_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PerformDvsProductSpecOperation_Task(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec) {
            // The argument order (_this, operation, productSpec) must match the parameter order.
            object[] results = this.Invoke("PerformDvsProductSpecOperation_Task", new object[] {
                        _this,
                        operation,
                        productSpec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; finish it with EndPerformDvsProductSpecOperation_Task.
        /// </summary>
        public System.IAsyncResult BeginPerformDvsProductSpecOperation_Task(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PerformDvsProductSpecOperation_Task", new object[] {
                        _this,
                        operation,
                        productSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows faults and returns the reference from the response.
        /// </summary>
        public ManagedObjectReference EndPerformDvsProductSpecOperation_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void PerformDvsProductSpecOperation_TaskAsync(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec) {
            this.PerformDvsProductSpecOperation_TaskAsync(_this, operation, productSpec, null);
        }
        
        /// <summary>
        /// Event-based variant; the reference arrives through
        /// PerformDvsProductSpecOperation_TaskCompletedEventArgs.
        /// </summary>
        public void PerformDvsProductSpecOperation_TaskAsync(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec, object userState) {
            if ((this.PerformDvsProductSpecOperation_TaskOperationCompleted == null)) {
                this.PerformDvsProductSpecOperation_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPerformDvsProductSpecOperation_TaskOperationCompleted);
            }
            this.InvokeAsync("PerformDvsProductSpecOperation_Task", new object[] {
                        _this,
                        operation,
                        productSpec}, this.PerformDvsProductSpecOperation_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results on in typed event args, or discards them if there is no subscriber.
        /// </summary>
        private void OnPerformDvsProductSpecOperation_TaskOperationCompleted(object arg) {
            if ((this.PerformDvsProductSpecOperation_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PerformDvsProductSpecOperation_TaskCompleted(this, new PerformDvsProductSpecOperation_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MergeDvs_Task(ManagedObjectReference _this, ManagedObjectReference dvs) {
            // Blocking call; swapping the two references in this array would still serialize
            // without error but would name the opposite objects.
            object[] results = this.Invoke("MergeDvs_Task", new object[] {
                        _this,
                        dvs});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; finish it with EndMergeDvs_Task on the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginMergeDvs_Task(ManagedObjectReference _this, ManagedObjectReference dvs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MergeDvs_Task", new object[] {
                        _this,
                        dvs}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault and casts results[0] to a ManagedObjectReference.
        /// </summary>
        public ManagedObjectReference EndMergeDvs_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, so the Completed event's UserState will be null.
        /// </summary>
        public void MergeDvs_TaskAsync(ManagedObjectReference _this, ManagedObjectReference dvs) {
            this.MergeDvs_TaskAsync(_this, dvs, null);
        }
        
        /// <summary>
        /// Event-based variant. The callback is created on first use and routes completion through
        /// OnMergeDvs_TaskOperationCompleted, following the same pattern as the other Async
        /// methods.
        /// </summary>
        public void MergeDvs_TaskAsync(ManagedObjectReference _this, ManagedObjectReference dvs, object userState) {
            if ((this.MergeDvs_TaskOperationCompleted == null)) {
                this.MergeDvs_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMergeDvs_TaskOperationCompleted);
            }
            this.InvokeAsync("MergeDvs_Task", new object[] {
                        _this,
                        dvs}, this.MergeDvs_TaskOperationCompleted, userState);
        }
    }
}
