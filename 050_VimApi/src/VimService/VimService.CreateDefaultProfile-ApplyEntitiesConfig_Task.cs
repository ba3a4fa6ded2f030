/*
 * Exposes twelve SOAP operations in the urn:vim25 namespace as client methods on the partial
 * VimService proxy, and each operation can be called in three ways that send the same message. The
 * synchronous method calls Invoke and casts the first response value. The Begin/End pair follows
 * the IAsyncResult pattern, in which End must receive the object its own Begin returned. The
 * ...Async pair starts the call through InvokeAsync and reports the result through a per-operation
 * completed event, via a cached SendOrPostCallback and a private On...Completed method that wraps
 * the result in an operation-specific event args type. Warning 1591, for public members without
 * XML documentation, is turned off for the whole file and restored after it.
 */
#pragma warning disable 1591

namespace VimService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Maps CreateDefaultProfile to a document/literal SOAP call. The first string is the
        /// SOAPAction value. Wrapped means the four parameters are serialized as child elements of
        /// one CreateDefaultProfile element in urn:vim25, and the response is unwrapped the same
        /// way. The return attribute below reads the result from an element named returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ApplyProfile CreateDefaultProfile(ManagedObjectReference _this, string profileType, string profileTypeName, ManagedObjectReference profile) {
            // Invoke blocks until the response arrives, and a SOAP fault surfaces here as a
            // SoapException. The array holds the arguments in the order of the method signature,
            // because the serializer matches them to parameters by position; reordering the array
            // without the signature would put values into the wrong elements.
            object[] results = this.Invoke("CreateDefaultProfile", new object[] {
                        _this,
                        profileType,
                        profileTypeName,
                        profile});
            // With one return value and no out or ref parameters, the response array has a single
            // entry, so index 0 holds the deserialized returnval content as an ApplyProfile.
            return ((ApplyProfile)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The returned IAsyncResult is the handle
        /// EndCreateDefaultProfile needs. The callback, if given, runs when the response is ready,
        /// and asyncState is available to it as IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginCreateDefaultProfile(ManagedObjectReference _this, string profileType, string profileTypeName, ManagedObjectReference profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateDefaultProfile", new object[] {
                        _this,
                        profileType,
                        profileTypeName,
                        profile}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a call begun by BeginCreateDefaultProfile and blocks if the call is still
        /// running. Errors from the request, such as a SOAP fault, are thrown here rather than from
        /// Begin, and the cast matches the synchronous method.
        /// </summary>
        public ApplyProfile EndCreateDefaultProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ApplyProfile)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, so completions of several concurrent calls made through this
        /// overload cannot be told apart by UserState in the event.
        /// </summary>
        public void CreateDefaultProfileAsync(ManagedObjectReference _this, string profileType, string profileTypeName, ManagedObjectReference profile) {
            this.CreateDefaultProfileAsync(_this, profileType, profileTypeName, profile, null);
        }
        
        /// <summary>
        /// Event-based form: it returns at once, and the outcome arrives later through
        /// CreateDefaultProfileCompleted, which carries userState back unchanged so a handler can
        /// match each result to its call.
        /// </summary>
        public void CreateDefaultProfileAsync(ManagedObjectReference _this, string profileType, string profileTypeName, ManagedObjectReference profile, object userState) {
            // The completion delegate is built only on the first call and kept in this field, so
            // every later call on the same proxy reuses it instead of allocating a new one.
            if ((this.CreateDefaultProfileOperationCompleted == null)) {
                this.CreateDefaultProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDefaultProfileOperationCompleted);
            }
            // InvokeAsync captures the synchronization context current at this call and posts the
            // callback through it. In a UI application this means the completed event is raised on
            // the thread that started the call.
            this.InvokeAsync("CreateDefaultProfile", new object[] {
                        _this,
                        profileType,
                        profileTypeName,
                        profile}, this.CreateDefaultProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class's completion object into the typed CreateDefaultProfileCompleted
        /// event. When no handler is subscribed, the result and any error are discarded without
        /// notice.
        /// </summary>
        private void OnCreateDefaultProfileOperationCompleted(object arg) {
            if ((this.CreateDefaultProfileCompleted != null)) {
                // InvokeAsync hands this callback an InvokeCompletedEventArgs. Its Results, Error,
                // Cancelled and UserState are copied into the typed args, so a handler can check
                // Error before using the ApplyProfile result.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateDefaultProfileCompleted(this, new CreateDefaultProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wrapped document/literal mapping with three elements under UpdateAnswerFile_Task:
        /// the target object, one host reference and an AnswerFileCreateSpec, in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateAnswerFile_Task(ManagedObjectReference _this, ManagedObjectReference host, AnswerFileCreateSpec configSpec) {
            // XmlSerializer reads configSpec while the request is built inside this call, so
            // changes made to the object after Invoke returns do not alter what was sent.
            object[] results = this.Invoke("UpdateAnswerFile_Task", new object[] {
                        _this,
                        host,
                        configSpec});
            // The returnval here is a ManagedObjectReference rather than the answer file data, so
            // the caller receives a reference to a server object and not the updated content.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// BeginInvoke looks up the serialization mapping by the operation name, which means this
        /// call uses the attributes of UpdateAnswerFile_Task, and the argument order has to match
        /// that method.
        /// </summary>
        public System.IAsyncResult BeginUpdateAnswerFile_Task(ManagedObjectReference _this, ManagedObjectReference host, AnswerFileCreateSpec configSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAnswerFile_Task", new object[] {
                        _this,
                        host,
                        configSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the same ManagedObjectReference as the synchronous form, taken from index 0 of
        /// the completed call's results. Any failure during the call is thrown from here.
        /// </summary>
        public ManagedObjectReference EndUpdateAnswerFile_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the overload below with a null userState.
        /// </summary>
        public void UpdateAnswerFile_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, AnswerFileCreateSpec configSpec) {
            this.UpdateAnswerFile_TaskAsync(_this, host, configSpec, null);
        }
        
        public void UpdateAnswerFile_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, AnswerFileCreateSpec configSpec, object userState) {
            // The callback field is shared by every asynchronous UpdateAnswerFile_Task call on
            // this instance and is created only when it is still null.
            if ((this.UpdateAnswerFile_TaskOperationCompleted == null)) {
                this.UpdateAnswerFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAnswerFile_TaskOperationCompleted);
            }
            // The request goes out on a background operation. The three arguments are serialized
            // in signature order, as in the synchronous call.
            this.InvokeAsync("UpdateAnswerFile_Task", new object[] {
                        _this,
                        host,
                        configSpec}, this.UpdateAnswerFile_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateAnswerFile_TaskCompleted only if a handler is attached; otherwise the
        /// finished call leaves no trace.
        /// </summary>
        private void OnUpdateAnswerFile_TaskOperationCompleted(object arg) {
            if ((this.UpdateAnswerFile_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args expose the returned ManagedObjectReference together with the
                // error, cancellation flag and caller state taken from the base class's args.
                this.UpdateAnswerFile_TaskCompleted(this, new UpdateAnswerFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Two elements under RetrieveAnswerFile: the target object and a single host reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public AnswerFile RetrieveAnswerFile(ManagedObjectReference _this, ManagedObjectReference host) {
            // A synchronous request whose response is data rather than a reference, unlike the
            // _Task operations in this class.
            object[] results = this.Invoke("RetrieveAnswerFile", new object[] {
                        _this,
                        host});
            // The AnswerFile is deserialized from returnval when the response arrives, so it is a
            // snapshot taken at the time of the call.
            return ((AnswerFile)(results[0]));
        }
        
        /// <summary>
        /// Begin form with the same two arguments. The IAsyncResult it returns must be passed to
        /// EndRetrieveAnswerFile to get the AnswerFile.
        /// </summary>
        public System.IAsyncResult BeginRetrieveAnswerFile(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveAnswerFile", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching Begin call completes and then casts the single result, as the
        /// synchronous method does.
        /// </summary>
        public AnswerFile EndRetrieveAnswerFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AnswerFile)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RetrieveAnswerFileAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.RetrieveAnswerFileAsync(_this, host, null);
        }
        
        public void RetrieveAnswerFileAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The callback is created lazily and then reused, as in the other asynchronous methods
            // in this class.
            if ((this.RetrieveAnswerFileOperationCompleted == null)) {
                this.RetrieveAnswerFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveAnswerFileOperationCompleted);
            }
            // The host reference and the target object are queued for sending, and the method
            // returns before any response arrives.
            this.InvokeAsync("RetrieveAnswerFile", new object[] {
                        _this,
                        host}, this.RetrieveAnswerFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion in RetrieveAnswerFileCompletedEventArgs and raises the event only
        /// when a handler is present.
        /// </summary>
        private void OnRetrieveAnswerFileOperationCompleted(object arg) {
            if ((this.RetrieveAnswerFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveAnswerFileCompleted(this, new RetrieveAnswerFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Differs from RetrieveAnswerFile only by a HostApplyProfile, sent as a third element
        /// after host under RetrieveAnswerFileForProfile.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public AnswerFile RetrieveAnswerFileForProfile(ManagedObjectReference _this, ManagedObjectReference host, HostApplyProfile applyProfile) {
            // The argument order _this, host, applyProfile must match the signature, because
            // elements are written by position.
            object[] results = this.Invoke("RetrieveAnswerFileForProfile", new object[] {
                        _this,
                        host,
                        applyProfile});
            // The result type is the same AnswerFile as RetrieveAnswerFile, read from returnval at
            // index 0.
            return ((AnswerFile)(results[0]));
        }
        
        /// <summary>
        /// Uses the mapping of the synchronous method above, found by the operation name.
        /// </summary>
        public System.IAsyncResult BeginRetrieveAnswerFileForProfile(ManagedObjectReference _this, ManagedObjectReference host, HostApplyProfile applyProfile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveAnswerFileForProfile", new object[] {
                        _this,
                        host,
                        applyProfile}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the Begin call and rethrows any error that occurred during it.
        /// </summary>
        public AnswerFile EndRetrieveAnswerFileForProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AnswerFile)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void RetrieveAnswerFileForProfileAsync(ManagedObjectReference _this, ManagedObjectReference host, HostApplyProfile applyProfile) {
            this.RetrieveAnswerFileForProfileAsync(_this, host, applyProfile, null);
        }
        
        public void RetrieveAnswerFileForProfileAsync(ManagedObjectReference _this, ManagedObjectReference host, HostApplyProfile applyProfile, object userState) {
            // Sets up the shared completion delegate on first use.
            if ((this.RetrieveAnswerFileForProfileOperationCompleted == null)) {
                this.RetrieveAnswerFileForProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveAnswerFileForProfileOperationCompleted);
            }
            // Starts the three-argument request in the event-based pattern.
            this.InvokeAsync("RetrieveAnswerFileForProfile", new object[] {
                        _this,
                        host,
                        applyProfile}, this.RetrieveAnswerFileForProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome to RetrieveAnswerFileForProfileCompleted when a handler is
        /// subscribed.
        /// </summary>
        private void OnRetrieveAnswerFileForProfileOperationCompleted(object arg) {
            if ((this.RetrieveAnswerFileForProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveAnswerFileForProfileCompleted(this, new RetrieveAnswerFileForProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Two elements under ExportAnswerFile_Task: the target object and a host reference. The
        /// result is again a ManagedObjectReference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExportAnswerFile_Task(ManagedObjectReference _this, ManagedObjectReference host) {
            // Only a server reference comes back, so the caller does not receive any exported
            // content from this call.
            object[] results = this.Invoke("ExportAnswerFile_Task", new object[] {
                        _this,
                        host});
            // Cast to ManagedObjectReference, which is the same result shape as the other _Task
            // operations in this class.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form. The callback receives asyncState through the IAsyncResult it is given.
        /// </summary>
        public System.IAsyncResult BeginExportAnswerFile_Task(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExportAnswerFile_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call and returns the reference, or throws if the request failed.
        /// </summary>
        public ManagedObjectReference EndExportAnswerFile_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void ExportAnswerFile_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.ExportAnswerFile_TaskAsync(_this, host, null);
        }
        
        public void ExportAnswerFile_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The ExportAnswerFile_Task callback field is created once per proxy instance.
            if ((this.ExportAnswerFile_TaskOperationCompleted == null)) {
                this.ExportAnswerFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportAnswerFile_TaskOperationCompleted);
            }
            // Queues the request, and the result is later raised through
            // ExportAnswerFile_TaskCompleted.
            this.InvokeAsync("ExportAnswerFile_Task", new object[] {
                        _this,
                        host}, this.ExportAnswerFile_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the result when nothing subscribes to ExportAnswerFile_TaskCompleted.
        /// </summary>
        private void OnExportAnswerFile_TaskOperationCompleted(object arg) {
            if ((this.ExportAnswerFile_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExportAnswerFile_TaskCompleted(this, new ExportAnswerFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The XmlElement attribute on the host array writes each reference as a repeated host
        /// element directly under the wrapper, with no enclosing array element. A null array and an
        /// empty array both produce no host elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckAnswerFileStatus_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // The array is passed as one argument and the serializer expands it into the repeated
            // elements.
            object[] results = this.Invoke("CheckAnswerFileStatus_Task", new object[] {
                        _this,
                        host});
            // Returns one ManagedObjectReference for the whole array of hosts, not one per host.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// The Begin and ...Async forms have no attribute on host. The wire shape still comes from
        /// the attributed synchronous method, which BeginInvoke and InvokeAsync find by operation
        /// name.
        /// </summary>
        public System.IAsyncResult BeginCheckAnswerFileStatus_Task(ManagedObjectReference _this, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckAnswerFileStatus_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call and returns the single reference, as the synchronous form does.
        /// </summary>
        public ManagedObjectReference EndCheckAnswerFileStatus_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void CheckAnswerFileStatus_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host) {
            this.CheckAnswerFileStatus_TaskAsync(_this, host, null);
        }
        
        public void CheckAnswerFileStatus_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host, object userState) {
            // Caches the completion callback on the first asynchronous call.
            if ((this.CheckAnswerFileStatus_TaskOperationCompleted == null)) {
                this.CheckAnswerFileStatus_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckAnswerFileStatus_TaskOperationCompleted);
            }
            // Sends the host array in the same repeated-element shape as the synchronous form.
            this.InvokeAsync("CheckAnswerFileStatus_Task", new object[] {
                        _this,
                        host}, this.CheckAnswerFileStatus_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CheckAnswerFileStatus_TaskCompleted if a handler exists.
        /// </summary>
        private void OnCheckAnswerFileStatus_TaskOperationCompleted(object arg) {
            if ((this.CheckAnswerFileStatus_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckAnswerFileStatus_TaskCompleted(this, new CheckAnswerFileStatus_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same repeated host elements as CheckAnswerFileStatus_Task but returns status
        /// data directly rather than a server reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public AnswerFileStatusResult[] QueryAnswerFileStatus(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // Sends the host array as repeated host elements, as the attribute above specifies.
            object[] results = this.Invoke("QueryAnswerFileStatus", new object[] {
                        _this,
                        host});
            // Each returnval element in the response becomes one AnswerFileStatusResult in this
            // array, in response order.
            return ((AnswerFileStatusResult[])(results[0]));
        }
        
        /// <summary>
        /// Begin form for the status query.
        /// </summary>
        public System.IAsyncResult BeginQueryAnswerFileStatus(ManagedObjectReference _this, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryAnswerFileStatus", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call and casts the result to the status array.
        /// </summary>
        public AnswerFileStatusResult[] EndQueryAnswerFileStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AnswerFileStatusResult[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void QueryAnswerFileStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] host) {
            this.QueryAnswerFileStatusAsync(_this, host, null);
        }
        
        public void QueryAnswerFileStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] host, object userState) {
            // The callback is created once and reused.
            if ((this.QueryAnswerFileStatusOperationCompleted == null)) {
                this.QueryAnswerFileStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAnswerFileStatusOperationCompleted);
            }
            // Starts the status query without blocking.
            this.InvokeAsync("QueryAnswerFileStatus", new object[] {
                        _this,
                        host}, this.QueryAnswerFileStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the array result in QueryAnswerFileStatusCompletedEventArgs for subscribers.
        /// </summary>
        private void OnQueryAnswerFileStatusOperationCompleted(object arg) {
            if ((this.QueryAnswerFileStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryAnswerFileStatusCompleted(this, new QueryAnswerFileStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Each HostProfileManagerHostToConfigSpecMap is written as a repeated hostToConfigSpecMap
        /// element, so the whole batch goes in one request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateHostCustomizations_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hostToConfigSpecMap")] HostProfileManagerHostToConfigSpecMap[] hostToConfigSpecMap) {
            // The array is passed unchanged, and its element order is kept on the wire.
            object[] results = this.Invoke("UpdateHostCustomizations_Task", new object[] {
                        _this,
                        hostToConfigSpecMap});
            // Returns a single server reference for the entire batch.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form. The mapping comes from the attributed method above.
        /// </summary>
        public System.IAsyncResult BeginUpdateHostCustomizations_Task(ManagedObjectReference _this, HostProfileManagerHostToConfigSpecMap[] hostToConfigSpecMap, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateHostCustomizations_Task", new object[] {
                        _this,
                        hostToConfigSpecMap}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call and returns the reference.
        /// </summary>
        public ManagedObjectReference EndUpdateHostCustomizations_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void UpdateHostCustomizations_TaskAsync(ManagedObjectReference _this, HostProfileManagerHostToConfigSpecMap[] hostToConfigSpecMap) {
            this.UpdateHostCustomizations_TaskAsync(_this, hostToConfigSpecMap, null);
        }
        
        public void UpdateHostCustomizations_TaskAsync(ManagedObjectReference _this, HostProfileManagerHostToConfigSpecMap[] hostToConfigSpecMap, object userState) {
            // Caches the completion delegate.
            if ((this.UpdateHostCustomizations_TaskOperationCompleted == null)) {
                this.UpdateHostCustomizations_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHostCustomizations_TaskOperationCompleted);
            }
            // Queues the batch update.
            this.InvokeAsync("UpdateHostCustomizations_Task", new object[] {
                        _this,
                        hostToConfigSpecMap}, this.UpdateHostCustomizations_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateHostCustomizations_TaskCompleted when subscribed.
        /// </summary>
        private void OnUpdateHostCustomizations_TaskOperationCompleted(object arg) {
            if ((this.UpdateHostCustomizations_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateHostCustomizations_TaskCompleted(this, new UpdateHostCustomizations_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The repeated element is named hosts here, not host as in the answer-file operations.
        /// Renaming it in the attribute would change the element name sent to the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public StructuredCustomizations[] RetrieveHostCustomizations(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hosts")] ManagedObjectReference[] hosts) {
            // Sends the hosts array as repeated hosts elements.
            object[] results = this.Invoke("RetrieveHostCustomizations", new object[] {
                        _this,
                        hosts});
            // Returns the array of StructuredCustomizations deserialized from the returnval
            // elements.
            return ((StructuredCustomizations[])(results[0]));
        }
        
        /// <summary>
        /// Begin form.
        /// </summary>
        public System.IAsyncResult BeginRetrieveHostCustomizations(ManagedObjectReference _this, ManagedObjectReference[] hosts, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveHostCustomizations", new object[] {
                        _this,
                        hosts}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call and casts the array result.
        /// </summary>
        public StructuredCustomizations[] EndRetrieveHostCustomizations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StructuredCustomizations[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void RetrieveHostCustomizationsAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts) {
            this.RetrieveHostCustomizationsAsync(_this, hosts, null);
        }
        
        public void RetrieveHostCustomizationsAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, object userState) {
            // Creates the callback only once.
            if ((this.RetrieveHostCustomizationsOperationCompleted == null)) {
                this.RetrieveHostCustomizationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveHostCustomizationsOperationCompleted);
            }
            // Starts the retrieval without blocking.
            this.InvokeAsync("RetrieveHostCustomizations", new object[] {
                        _this,
                        hosts}, this.RetrieveHostCustomizationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the customizations array through RetrieveHostCustomizationsCompleted.
        /// </summary>
        private void OnRetrieveHostCustomizationsOperationCompleted(object arg) {
            if ((this.RetrieveHostCustomizationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveHostCustomizationsCompleted(this, new RetrieveHostCustomizationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The repeated hosts elements come first, followed by the single applyProfile element,
        /// which matches the parameter order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public StructuredCustomizations[] RetrieveHostCustomizationsForProfile(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hosts")] ManagedObjectReference[] hosts, HostApplyProfile applyProfile) {
            // The argument order must stay _this, hosts, applyProfile, because elements are
            // written by position.
            object[] results = this.Invoke("RetrieveHostCustomizationsForProfile", new object[] {
                        _this,
                        hosts,
                        applyProfile});
            // Same result type as RetrieveHostCustomizations.
            return ((StructuredCustomizations[])(results[0]));
        }
        
        /// <summary>
        /// Begin form with the profile argument.
        /// </summary>
        public System.IAsyncResult BeginRetrieveHostCustomizationsForProfile(ManagedObjectReference _this, ManagedObjectReference[] hosts, HostApplyProfile applyProfile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveHostCustomizationsForProfile", new object[] {
                        _this,
                        hosts,
                        applyProfile}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call and returns the customizations array.
        /// </summary>
        public StructuredCustomizations[] EndRetrieveHostCustomizationsForProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StructuredCustomizations[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void RetrieveHostCustomizationsForProfileAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, HostApplyProfile applyProfile) {
            this.RetrieveHostCustomizationsForProfileAsync(_this, hosts, applyProfile, null);
        }
        
        public void RetrieveHostCustomizationsForProfileAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, HostApplyProfile applyProfile, object userState) {
            // Caches the callback on the first call.
            if ((this.RetrieveHostCustomizationsForProfileOperationCompleted == null)) {
                this.RetrieveHostCustomizationsForProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveHostCustomizationsForProfileOperationCompleted);
            }
            // Starts the three-argument request.
            this.InvokeAsync("RetrieveHostCustomizationsForProfile", new object[] {
                        _this,
                        hosts,
                        applyProfile}, this.RetrieveHostCustomizationsForProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RetrieveHostCustomizationsForProfileCompleted when a handler is present.
        /// </summary>
        private void OnRetrieveHostCustomizationsForProfileOperationCompleted(object arg) {
            if ((this.RetrieveHostCustomizationsForProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveHostCustomizationsForProfileCompleted(this, new RetrieveHostCustomizationsForProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// hostsInfo has the StructuredCustomizations[] type that RetrieveHostCustomizations and
        /// RetrieveHostCustomizationsForProfile return, so an array from either can be passed here
        /// directly. Each item is sent as a repeated hostsInfo element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference GenerateHostConfigTaskSpec_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hostsInfo")] StructuredCustomizations[] hostsInfo) {
            // The array is sent as given, with no filtering or copying in this method.
            object[] results = this.Invoke("GenerateHostConfigTaskSpec_Task", new object[] {
                        _this,
                        hostsInfo});
            // Returns a server reference rather than a generated spec.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form.
        /// </summary>
        public System.IAsyncResult BeginGenerateHostConfigTaskSpec_Task(ManagedObjectReference _this, StructuredCustomizations[] hostsInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GenerateHostConfigTaskSpec_Task", new object[] {
                        _this,
                        hostsInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call and returns the reference.
        /// </summary>
        public ManagedObjectReference EndGenerateHostConfigTaskSpec_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GenerateHostConfigTaskSpec_TaskAsync(ManagedObjectReference _this, StructuredCustomizations[] hostsInfo) {
            this.GenerateHostConfigTaskSpec_TaskAsync(_this, hostsInfo, null);
        }
        
        public void GenerateHostConfigTaskSpec_TaskAsync(ManagedObjectReference _this, StructuredCustomizations[] hostsInfo, object userState) {
            // Creates the completion delegate once.
            if ((this.GenerateHostConfigTaskSpec_TaskOperationCompleted == null)) {
                this.GenerateHostConfigTaskSpec_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateHostConfigTaskSpec_TaskOperationCompleted);
            }
            // Queues the request.
            this.InvokeAsync("GenerateHostConfigTaskSpec_Task", new object[] {
                        _this,
                        hostsInfo}, this.GenerateHostConfigTaskSpec_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GenerateHostConfigTaskSpec_TaskCompleted when subscribed.
        /// </summary>
        private void OnGenerateHostConfigTaskSpec_TaskOperationCompleted(object arg) {
            if ((this.GenerateHostConfigTaskSpec_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GenerateHostConfigTaskSpec_TaskCompleted(this, new GenerateHostConfigTaskSpec_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Each ApplyHostProfileConfigurationSpec is written as a repeated applyConfigSpecs element
        /// under ApplyEntitiesConfig_Task.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ApplyEntitiesConfig_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("applyConfigSpecs")] ApplyHostProfileConfigurationSpec[] applyConfigSpecs) {
            // Sends all specs in one request.
            object[] results = this.Invoke("ApplyEntitiesConfig_Task", new object[] {
                        _this,
                        applyConfigSpecs});
            // Returns one ManagedObjectReference for the whole set of specs.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form for the same request.
        /// </summary>
        public System.IAsyncResult BeginApplyEntitiesConfig_Task(ManagedObjectReference _this, ApplyHostProfileConfigurationSpec[] applyConfigSpecs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplyEntitiesConfig_Task", new object[] {
                        _this,
                        applyConfigSpecs}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call and rethrows any error that occurred during it.
        /// </summary>
        public ManagedObjectReference EndApplyEntitiesConfig_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void ApplyEntitiesConfig_TaskAsync(ManagedObjectReference _this, ApplyHostProfileConfigurationSpec[] applyConfigSpecs) {
            this.ApplyEntitiesConfig_TaskAsync(_this, applyConfigSpecs, null);
        }
        
        public void ApplyEntitiesConfig_TaskAsync(ManagedObjectReference _this, ApplyHostProfileConfigurationSpec[] applyConfigSpecs, object userState) {
            // The callback is created once per proxy instance.
            if ((this.ApplyEntitiesConfig_TaskOperationCompleted == null)) {
                this.ApplyEntitiesConfig_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyEntitiesConfig_TaskOperationCompleted);
            }
            // Starts the request without blocking.
            this.InvokeAsync("ApplyEntitiesConfig_Task", new object[] {
                        _this,
                        applyConfigSpecs}, this.ApplyEntitiesConfig_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ApplyEntitiesConfig_TaskCompleted only when a handler is subscribed.
        /// </summary>
        private void OnApplyEntitiesConfig_TaskOperationCompleted(object arg) {
            if ((this.ApplyEntitiesConfig_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyEntitiesConfig_TaskCompleted(this, new ApplyEntitiesConfig_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
