/*
 * Exposes a group of SOAP operations in the urn:vim25 namespace on the VimService client, using
 * the base SoapHttpClientProtocol. Most operations come in three calling styles: a blocking call
 * through Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-based Async
 * method through InvokeAsync. Every style packs _this and the operation's other arguments into an
 * object array in declaration order. The base class serializes that array as literal, wrapped XML
 * under the operation name. For the event style, each operation keeps one SendOrPostCallback
 * field, created on first use, which routes completion to a private handler that raises the public
 * Completed event only when a handler is attached.
 */
using System;

namespace VimApi {
    #pragma warning disable 1591
    
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void RetrieveAnswerFileAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference host, object userState) {
            // The callback delegate is built on the first asynchronous call and kept in the field.
            // Later calls on the same client reuse that one delegate instead of allocating a new
            // one each time, and it always points at OnRetrieveAnswerFileOperationCompleted below.
            if ((this.RetrieveAnswerFileOperationCompleted == null)) {
                this.RetrieveAnswerFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveAnswerFileOperationCompleted);
            }
            // InvokeAsync looks up the method with the name given by the string on this class to
            // find its SOAP metadata, so the string must match a method name exactly. The array
            // values are matched to that method's parameters by position. userState comes back
            // unchanged as the completed event's UserState, and it is the key that CancelAsync
            // takes to cancel this call.
            this.InvokeAsync("RetrieveAnswerFile", new object[] {
                        _this,
                        host}, this.RetrieveAnswerFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// The base class calls this when the request finishes, on the synchronization context
        /// captured when InvokeAsync started. A handler attached from a UI thread therefore runs
        /// back on that thread.
        /// </summary>
        private void OnRetrieveAnswerFileOperationCompleted(object arg) {
            if ((this.RetrieveAnswerFileCompleted != null)) {
                // The base class passes InvokeCompletedEventArgs here, so the cast holds. Its
                // Results array, Error, Cancelled flag and UserState are handed to the typed event
                // args as they are.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A server fault or transport error does not throw on this path; it travels in
                // Error instead. Handlers have to check Error and Cancelled before they rely on
                // any result.
                this.RetrieveAnswerFileCompleted(this, new RetrieveAnswerFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.AnswerFile RetrieveAnswerFileForProfile(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference host, VimApi.HostApplyProfile applyProfile) {
            // Invoke blocks the calling thread until the reply arrives. The SoapDocumentMethod
            // attribute above makes the request one element named after the method, with one child
            // per parameter named after the C# parameter, so renaming _this, host or applyProfile
            // changes the XML that is sent. A SOAP fault comes back as a thrown SoapException, not
            // as a result.
            object[] results = this.Invoke("RetrieveAnswerFileForProfile", new object[] {
                        _this,
                        host,
                        applyProfile});
            // results[0] holds the returnval element deserialized as AnswerFile. If the reply
            // carries no returnval element, the slot is null and the cast yields null, so callers
            // should allow for a null answer file.
            return ((VimApi.AnswerFile)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveAnswerFileForProfile(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference host, VimApi.HostApplyProfile applyProfile, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that must
            // later go to EndRetrieveAnswerFileForProfile. If a callback is given, it runs once
            // the reply is in, and asyncState is exposed as the result's AsyncState.
            return this.BeginInvoke("RetrieveAnswerFileForProfile", new object[] {
                        _this,
                        host,
                        applyProfile}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.AnswerFile EndRetrieveAnswerFileForProfile(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call has not finished yet and rethrows any fault or transport
            // error from the request. Errors from a Begin call therefore surface here, not in
            // BeginRetrieveAnswerFileForProfile.
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.AnswerFile)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveAnswerFileForProfileAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference host, VimApi.HostApplyProfile applyProfile) {
            // Passing null as userState leaves the call without a key for CancelAsync, and the
            // completed event reports a null UserState.
            this.RetrieveAnswerFileForProfileAsync(_this, host, applyProfile, null);
        }
        
        /// <remarks/>
        public void RetrieveAnswerFileForProfileAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference host, VimApi.HostApplyProfile applyProfile, object userState) {
            // This field is separate from the RetrieveAnswerFile callback field. Each operation
            // has its own field and handler, so finishing one operation never raises another
            // operation's event.
            if ((this.RetrieveAnswerFileForProfileOperationCompleted == null)) {
                this.RetrieveAnswerFileForProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveAnswerFileForProfileOperationCompleted);
            }
            // Returns right away. The AnswerFile, or any error, is only delivered later through
            // RetrieveAnswerFileForProfileCompleted.
            this.InvokeAsync("RetrieveAnswerFileForProfile", new object[] {
                        _this,
                        host,
                        applyProfile}, this.RetrieveAnswerFileForProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// If no handler is attached when the call ends, the AnswerFile and any error are discarded
        /// without a trace.
        /// </summary>
        private void OnRetrieveAnswerFileForProfileOperationCompleted(object arg) {
            if ((this.RetrieveAnswerFileForProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap the same Results array whose first slot the blocking form
                // casts to AnswerFile.
                this.RetrieveAnswerFileForProfileCompleted(this, new RetrieveAnswerFileForProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference ExportAnswerFile_Task(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference host) {
            // The reply is a ManagedObjectReference, not an AnswerFile. Unlike
            // RetrieveAnswerFileForProfile, the answer file itself is not in this reply; only the
            // reference comes back.
            object[] results = this.Invoke("ExportAnswerFile_Task", new object[] {
                        _this,
                        host});
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExportAnswerFile_Task(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // BeginExportAnswerFile_Task and the two ExportAnswerFile_TaskAsync overloads send the
            // same request. They differ only in how the reference is handed back: through
            // EndExportAnswerFile_Task or through the ExportAnswerFile_TaskCompleted event.
            return this.BeginInvoke("ExportAnswerFile_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndExportAnswerFile_Task(System.IAsyncResult asyncResult) {
            // Takes the IAsyncResult from BeginExportAnswerFile_Task. It reads the reference from
            // the first result slot, as the blocking form does.
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ExportAnswerFile_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference host) {
            // Delegates to the overload below with a null userState, so both overloads share one
            // callback field and one completion path.
            this.ExportAnswerFile_TaskAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void ExportAnswerFile_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference host, object userState) {
            // The check keeps the delegate from being replaced once set, so a delegate created by
            // an earlier call stays in place.
            if ((this.ExportAnswerFile_TaskOperationCompleted == null)) {
                this.ExportAnswerFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportAnswerFile_TaskOperationCompleted);
            }
            this.InvokeAsync("ExportAnswerFile_Task", new object[] {
                        _this,
                        host}, this.ExportAnswerFile_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished ExportAnswerFile_TaskAsync call, including cancelled and failed
        /// ones, since those also complete through InvokeAsync.
        /// </summary>
        private void OnExportAnswerFile_TaskOperationCompleted(object arg) {
            if ((this.ExportAnswerFile_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExportAnswerFile_TaskCompleted(this, new ExportAnswerFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference CheckAnswerFileStatus_Task(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] VimApi.ManagedObjectReference[] host) {
            // The XmlElement attribute on host makes the array serialize as repeated host elements
            // with no wrapping element, so an array of two references sends two host elements. A
            // null array and an empty array both send none, so the server cannot tell them apart.
            object[] results = this.Invoke("CheckAnswerFileStatus_Task", new object[] {
                        _this,
                        host});
            // The reply is a single reference even when several hosts were sent in.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckAnswerFileStatus_Task(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            // The Begin, End and Async forms carry no XmlElement attribute on host. The
            // serialization shape comes from the attributes on the blocking
            // CheckAnswerFileStatus_Task, which the base class finds through the method name
            // string.
            return this.BeginInvoke("CheckAnswerFileStatus_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndCheckAnswerFileStatus_Task(System.IAsyncResult asyncResult) {
            // Faults from the request are rethrown here, and the single reference from the first
            // result slot is returned.
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CheckAnswerFileStatus_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] host) {
            // Uses the same host array rules as the blocking form, because InvokeAsync reads the
            // same method metadata.
            this.CheckAnswerFileStatus_TaskAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void CheckAnswerFileStatus_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] host, object userState) {
            // The delegate is created on the first event-style call and then kept for the life of
            // the client.
            if ((this.CheckAnswerFileStatus_TaskOperationCompleted == null)) {
                this.CheckAnswerFileStatus_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckAnswerFileStatus_TaskOperationCompleted);
            }
            this.InvokeAsync("CheckAnswerFileStatus_Task", new object[] {
                        _this,
                        host}, this.CheckAnswerFileStatus_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// With a handler attached, the handler receives the reference, error, cancel flag and
        /// userState of the finished call.
        /// </summary>
        private void OnCheckAnswerFileStatus_TaskOperationCompleted(object arg) {
            if ((this.CheckAnswerFileStatus_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckAnswerFileStatus_TaskCompleted(this, new CheckAnswerFileStatus_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.AnswerFileStatusResult[] QueryAnswerFileStatus(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] VimApi.ManagedObjectReference[] host) {
            // Takes the same host array as CheckAnswerFileStatus_Task but returns the statuses
            // directly in the reply, as an AnswerFileStatusResult array, instead of a single
            // reference.
            object[] results = this.Invoke("QueryAnswerFileStatus", new object[] {
                        _this,
                        host});
            // The return attribute names the repeated returnval element. Each returnval in the
            // reply becomes one array item, in the order the reply lists them, and the cast is
            // applied to the whole array.
            return ((VimApi.AnswerFileStatusResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryAnswerFileStatus(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            // The host array is serialized by the same repeated-element rule as in the blocking
            // form, because the metadata is looked up by the QueryAnswerFileStatus name.
            return this.BeginInvoke("QueryAnswerFileStatus", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.AnswerFileStatusResult[] EndQueryAnswerFileStatus(System.IAsyncResult asyncResult) {
            // Returns the array from the first result slot once the call has finished, or rethrows
            // the call's error.
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.AnswerFileStatusResult[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryAnswerFileStatusAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] host) {
            // Passes a null userState to the overload below.
            this.QueryAnswerFileStatusAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void QueryAnswerFileStatusAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] host, object userState) {
            // The field is shared by every QueryAnswerFileStatusAsync call on this client; the
            // userState tells concurrent calls apart in the completed event.
            if ((this.QueryAnswerFileStatusOperationCompleted == null)) {
                this.QueryAnswerFileStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAnswerFileStatusOperationCompleted);
            }
            this.InvokeAsync("QueryAnswerFileStatus", new object[] {
                        _this,
                        host}, this.QueryAnswerFileStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// The status array reaches subscribers only through the typed event args built here.
        /// </summary>
        private void OnQueryAnswerFileStatusOperationCompleted(object arg) {
            if ((this.QueryAnswerFileStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryAnswerFileStatusCompleted(this, new QueryAnswerFileStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.StructuredCustomizations[] RetrieveHostCustomizations(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hosts")] VimApi.ManagedObjectReference[] hosts) {
            // The repeated element here is hosts, not host as in the status calls. The name comes
            // from the attribute, so the request XML differs from those calls in this element
            // name.
            object[] results = this.Invoke("RetrieveHostCustomizations", new object[] {
                        _this,
                        hosts});
            // Each returnval element becomes one StructuredCustomizations item in the returned
            // array.
            return ((VimApi.StructuredCustomizations[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveHostCustomizations(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] hosts, System.AsyncCallback callback, object asyncState) {
            // Sends the same hosts array as the blocking form; the callback and asyncState are
            // passed to BeginInvoke and play no part in the request.
            return this.BeginInvoke("RetrieveHostCustomizations", new object[] {
                        _this,
                        hosts}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.StructuredCustomizations[] EndRetrieveHostCustomizations(System.IAsyncResult asyncResult) {
            // Reads the array from the first result slot, as the blocking form does.
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.StructuredCustomizations[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveHostCustomizationsAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] hosts) {
            // Passes a null userState to the overload below.
            this.RetrieveHostCustomizationsAsync(_this, hosts, null);
        }
        
        /// <remarks/>
        public void RetrieveHostCustomizationsAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] hosts, object userState) {
            // The delegate is created on first use and kept for later calls.
            if ((this.RetrieveHostCustomizationsOperationCompleted == null)) {
                this.RetrieveHostCustomizationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveHostCustomizationsOperationCompleted);
            }
            this.InvokeAsync("RetrieveHostCustomizations", new object[] {
                        _this,
                        hosts}, this.RetrieveHostCustomizationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler runs on the context captured when RetrieveHostCustomizationsAsync was
        /// called.
        /// </summary>
        private void OnRetrieveHostCustomizationsOperationCompleted(object arg) {
            if ((this.RetrieveHostCustomizationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveHostCustomizationsCompleted(this, new RetrieveHostCustomizationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.StructuredCustomizations[] RetrieveHostCustomizationsForProfile(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hosts")] VimApi.ManagedObjectReference[] hosts, VimApi.HostApplyProfile applyProfile) {
            // applyProfile is sent after the hosts elements, following the order of this array. A
            // null applyProfile is written as no element at all, so the request then looks the
            // same as one for RetrieveHostCustomizations, apart from the operation name.
            object[] results = this.Invoke("RetrieveHostCustomizationsForProfile", new object[] {
                        _this,
                        hosts,
                        applyProfile});
            // The returned type matches RetrieveHostCustomizations, so callers can handle both
            // replies with the same code.
            return ((VimApi.StructuredCustomizations[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveHostCustomizationsForProfile(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] hosts, VimApi.HostApplyProfile applyProfile, System.AsyncCallback callback, object asyncState) {
            // Sends three arguments in the same order as the blocking form; callback and
            // asyncState only control how completion is reported.
            return this.BeginInvoke("RetrieveHostCustomizationsForProfile", new object[] {
                        _this,
                        hosts,
                        applyProfile}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.StructuredCustomizations[] EndRetrieveHostCustomizationsForProfile(System.IAsyncResult asyncResult) {
            // Rethrows any error from the call, then returns the array from the first result slot.
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.StructuredCustomizations[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveHostCustomizationsForProfileAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] hosts, VimApi.HostApplyProfile applyProfile) {
            // Passes a null userState to the overload below.
            this.RetrieveHostCustomizationsForProfileAsync(_this, hosts, applyProfile, null);
        }
        
        /// <remarks/>
        public void RetrieveHostCustomizationsForProfileAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference[] hosts, VimApi.HostApplyProfile applyProfile, object userState) {
            // The delegate is created on first use and kept for later calls.
            if ((this.RetrieveHostCustomizationsForProfileOperationCompleted == null)) {
                this.RetrieveHostCustomizationsForProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveHostCustomizationsForProfileOperationCompleted);
            }
            this.InvokeAsync("RetrieveHostCustomizationsForProfile", new object[] {
                        _this,
                        hosts,
                        applyProfile}, this.RetrieveHostCustomizationsForProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// If no handler is attached, the customizations array from the reply is discarded.
        /// </summary>
        private void OnRetrieveHostCustomizationsForProfileOperationCompleted(object arg) {
            if ((this.RetrieveHostCustomizationsForProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveHostCustomizationsForProfileCompleted(this, new RetrieveHostCustomizationsForProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference GenerateHostConfigTaskSpec_Task(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hostsInfo")] VimApi.StructuredCustomizations[] hostsInfo) {
            // hostsInfo takes StructuredCustomizations, the same type that
            // RetrieveHostCustomizations and RetrieveHostCustomizationsForProfile return, so their
            // result arrays can be passed here as they are. Each item is sent as a repeated
            // hostsInfo element.
            object[] results = this.Invoke("GenerateHostConfigTaskSpec_Task", new object[] {
                        _this,
                        hostsInfo});
            // Returns only a reference, not a generated spec.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGenerateHostConfigTaskSpec_Task(VimApi.ManagedObjectReference _this, VimApi.StructuredCustomizations[] hostsInfo, System.AsyncCallback callback, object asyncState) {
            // The Begin form relies on the hostsInfo attribute of the blocking method, which the
            // base class finds through the method name string.
            return this.BeginInvoke("GenerateHostConfigTaskSpec_Task", new object[] {
                        _this,
                        hostsInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndGenerateHostConfigTaskSpec_Task(System.IAsyncResult asyncResult) {
            // Returns the reference from the first result slot, or rethrows the call's error.
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void GenerateHostConfigTaskSpec_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.StructuredCustomizations[] hostsInfo) {
            // Passes a null userState to the overload below.
            this.GenerateHostConfigTaskSpec_TaskAsync(_this, hostsInfo, null);
        }
        
        /// <remarks/>
        public void GenerateHostConfigTaskSpec_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.StructuredCustomizations[] hostsInfo, object userState) {
            // The delegate is created on first use and kept for later calls.
            if ((this.GenerateHostConfigTaskSpec_TaskOperationCompleted == null)) {
                this.GenerateHostConfigTaskSpec_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateHostConfigTaskSpec_TaskOperationCompleted);
            }
            this.InvokeAsync("GenerateHostConfigTaskSpec_Task", new object[] {
                        _this,
                        hostsInfo}, this.GenerateHostConfigTaskSpec_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler receives the reference only if a subscriber is attached when the call
        /// finishes.
        /// </summary>
        private void OnGenerateHostConfigTaskSpec_TaskOperationCompleted(object arg) {
            if ((this.GenerateHostConfigTaskSpec_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GenerateHostConfigTaskSpec_TaskCompleted(this, new GenerateHostConfigTaskSpec_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference ApplyEntitiesConfig_Task(VimApi.ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("applyConfigSpecs")] VimApi.ApplyHostProfileConfigurationSpec[] applyConfigSpecs) {
            // Each ApplyHostProfileConfigurationSpec is sent as a repeated applyConfigSpecs
            // element. A null array and an empty array both produce no such elements.
            object[] results = this.Invoke("ApplyEntitiesConfig_Task", new object[] {
                        _this,
                        applyConfigSpecs});
            // As with the other _Task calls here, the reply is a single reference.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginApplyEntitiesConfig_Task(VimApi.ManagedObjectReference _this, VimApi.ApplyHostProfileConfigurationSpec[] applyConfigSpecs, System.AsyncCallback callback, object asyncState) {
            // Uses the element naming of the blocking method through the shared operation name.
            return this.BeginInvoke("ApplyEntitiesConfig_Task", new object[] {
                        _this,
                        applyConfigSpecs}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndApplyEntitiesConfig_Task(System.IAsyncResult asyncResult) {
            // Returns the reference from the first result slot, or rethrows the call's error.
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ApplyEntitiesConfig_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.ApplyHostProfileConfigurationSpec[] applyConfigSpecs) {
            // Passes a null userState to the overload below.
            this.ApplyEntitiesConfig_TaskAsync(_this, applyConfigSpecs, null);
        }
        
        /// <remarks/>
        public void ApplyEntitiesConfig_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.ApplyHostProfileConfigurationSpec[] applyConfigSpecs, object userState) {
            // The delegate is created on first use and kept for later calls.
            if ((this.ApplyEntitiesConfig_TaskOperationCompleted == null)) {
                this.ApplyEntitiesConfig_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyEntitiesConfig_TaskOperationCompleted);
            }
            this.InvokeAsync("ApplyEntitiesConfig_Task", new object[] {
                        _this,
                        applyConfigSpecs}, this.ApplyEntitiesConfig_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion is routed only to ApplyEntitiesConfig_TaskCompleted.
        /// </summary>
        private void OnApplyEntitiesConfig_TaskOperationCompleted(object arg) {
            if ((this.ApplyEntitiesConfig_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyEntitiesConfig_TaskCompleted(this, new ApplyEntitiesConfig_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference ValidateHostProfileComposition_Task(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference source, [System.Xml.Serialization.XmlElementAttribute("targets")] VimApi.ManagedObjectReference[] targets, VimApi.HostApplyProfile toBeMerged, VimApi.HostApplyProfile toReplaceWith, VimApi.HostApplyProfile toBeDeleted, VimApi.HostApplyProfile enableStatusToBeCopied, bool errorOnly, [System.Xml.Serialization.XmlIgnoreAttribute()] bool errorOnlySpecified) {
            // errorOnlySpecified is marked XmlIgnore, so it is never sent as an element of its
            // own. Under the XmlSerializer Specified convention it decides whether errorOnly is
            // written: errorOnly true with errorOnlySpecified false sends no errorOnly element. It
            // still has to take the last slot of this array so that the positions match the
            // parameters.
            object[] results = this.Invoke("ValidateHostProfileComposition_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toReplaceWith,
                        toBeDeleted,
                        enableStatusToBeCopied,
                        errorOnly,
                        errorOnlySpecified});
            // The reply is a reference, not a validation outcome.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateHostProfileComposition_Task(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference source, VimApi.ManagedObjectReference[] targets, VimApi.HostApplyProfile toBeMerged, VimApi.HostApplyProfile toReplaceWith, VimApi.HostApplyProfile toBeDeleted, VimApi.HostApplyProfile enableStatusToBeCopied, bool errorOnly, bool errorOnlySpecified, System.AsyncCallback callback, object asyncState) {
            // The Begin form passes errorOnlySpecified in the same slot as the blocking method, so
            // the XmlIgnore and Specified rules from the blocking signature still apply.
            return this.BeginInvoke("ValidateHostProfileComposition_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toReplaceWith,
                        toBeDeleted,
                        enableStatusToBeCopied,
                        errorOnly,
                        errorOnlySpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndValidateHostProfileComposition_Task(System.IAsyncResult asyncResult) {
            // Returns the reference from the first result slot, or rethrows the call's error.
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateHostProfileComposition_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference source, VimApi.ManagedObjectReference[] targets, VimApi.HostApplyProfile toBeMerged, VimApi.HostApplyProfile toReplaceWith, VimApi.HostApplyProfile toBeDeleted, VimApi.HostApplyProfile enableStatusToBeCopied, bool errorOnly, bool errorOnlySpecified) {
            // Passes every argument through unchanged and adds a null userState.
            this.ValidateHostProfileComposition_TaskAsync(_this, source, targets, toBeMerged, toReplaceWith, toBeDeleted, enableStatusToBeCopied, errorOnly, errorOnlySpecified, null);
        }
        
        /// <remarks/>
        public void ValidateHostProfileComposition_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference source, VimApi.ManagedObjectReference[] targets, VimApi.HostApplyProfile toBeMerged, VimApi.HostApplyProfile toReplaceWith, VimApi.HostApplyProfile toBeDeleted, VimApi.HostApplyProfile enableStatusToBeCopied, bool errorOnly, bool errorOnlySpecified, object userState) {
            // The delegate is created on first use and kept for later calls.
            if ((this.ValidateHostProfileComposition_TaskOperationCompleted == null)) {
                this.ValidateHostProfileComposition_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateHostProfileComposition_TaskOperationCompleted);
            }
            // The nine values keep the blocking method's order, including errorOnlySpecified,
            // because InvokeAsync maps them by position.
            this.InvokeAsync("ValidateHostProfileComposition_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toReplaceWith,
                        toBeDeleted,
                        enableStatusToBeCopied,
                        errorOnly,
                        errorOnlySpecified}, this.ValidateHostProfileComposition_TaskOperationCompleted, userState);
        }
        
        private void OnValidateHostProfileComposition_TaskOperationCompleted(object arg) {
            // When ValidateHostProfileComposition_TaskCompleted is null the completed reference is dropped, as for the other operations.
            if ((this.ValidateHostProfileComposition_TaskCompleted != null)) {
                // The cast holds because InvokeAsync always completes with
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateHostProfileComposition_TaskCompleted(this, new ValidateHostProfileComposition_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference CompositeHostProfile_Task(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference source, [System.Xml.Serialization.XmlElementAttribute("targets")] VimApi.ManagedObjectReference[] targets, VimApi.HostApplyProfile toBeMerged, VimApi.HostApplyProfile toBeReplacedWith, VimApi.HostApplyProfile toBeDeleted, VimApi.HostApplyProfile enableStatusToBeCopied) {
            // Takes the same inputs as ValidateHostProfileComposition_Task without errorOnly, but
            // the fourth argument is named toBeReplacedWith here and toReplaceWith there. Each
            // name is sent as its element name, so the two requests differ in that element. Null
            // profiles are written as no element.
            object[] results = this.Invoke("CompositeHostProfile_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toBeReplacedWith,
                        toBeDeleted,
                        enableStatusToBeCopied});
            // Returns the reference from the first result slot.
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCompositeHostProfile_Task(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference source, VimApi.ManagedObjectReference[] targets, VimApi.HostApplyProfile toBeMerged, VimApi.HostApplyProfile toBeReplacedWith, VimApi.HostApplyProfile toBeDeleted, VimApi.HostApplyProfile enableStatusToBeCopied, System.AsyncCallback callback, object asyncState) {
            // The seven values keep the blocking method's order, since BeginInvoke maps them by
            // position.
            return this.BeginInvoke("CompositeHostProfile_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toBeReplacedWith,
                        toBeDeleted,
                        enableStatusToBeCopied}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndCompositeHostProfile_Task(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the call, then returns the reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CompositeHostProfile_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference source, VimApi.ManagedObjectReference[] targets, VimApi.HostApplyProfile toBeMerged, VimApi.HostApplyProfile toBeReplacedWith, VimApi.HostApplyProfile toBeDeleted, VimApi.HostApplyProfile enableStatusToBeCopied) {
            // Passes every argument through unchanged and adds a null userState.
            this.CompositeHostProfile_TaskAsync(_this, source, targets, toBeMerged, toBeReplacedWith, toBeDeleted, enableStatusToBeCopied, null);
        }
        
        /// <remarks/>
        public void CompositeHostProfile_TaskAsync(VimApi.ManagedObjectReference _this, VimApi.ManagedObjectReference source, VimApi.ManagedObjectReference[] targets, VimApi.HostApplyProfile toBeMerged, VimApi.HostApplyProfile toBeReplacedWith, VimApi.HostApplyProfile toBeDeleted, VimApi.HostApplyProfile enableStatusToBeCopied, object userState) {
            // The delegate is created on first use and kept for later calls.
            if ((this.CompositeHostProfile_TaskOperationCompleted == null)) {
                this.CompositeHostProfile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompositeHostProfile_TaskOperationCompleted);
            }
            this.InvokeAsync("CompositeHostProfile_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toBeReplacedWith,
                        toBeDeleted,
                        enableStatusToBeCopied}, this.CompositeHostProfile_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// If CompositeHostProfile_TaskCompleted has no subscriber, the finished call's reference
        /// and any error are dropped.
        /// </summary>
        private void OnCompositeHostProfile_TaskOperationCompleted(object arg) {
            if ((this.CompositeHostProfile_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CompositeHostProfile_TaskCompleted(this, new CompositeHostProfile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    #pragma warning restore 1591
}
