/*
 * Client-side proxy calls for one run of remote SOAP operations that act on a virtual machine,
 * each sending a caller-supplied object reference, the machine reference, guest authentication and
 * operation-specific arguments. Most operations come in up to four forms: a blocking call through
 * Invoke, a Begin/End pair built on BeginInvoke and EndInvoke, and an event-based Async call built
 * on InvokeAsync. The event-based form lazily stores one SendOrPostCallback per operation in an
 * instance field and reuses it. When the call finishes, a private handler turns the protocol's
 * InvokeCompletedEventArgs into the operation's event arguments and raises its Completed event.
 * Every form passes its arguments as an object array whose order must match the parameter order of
 * the method that describes the SOAP message.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Threading;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the request without blocking and returns the IAsyncResult that must later be
        /// handed to EndCreateTemporaryDirectoryInGuest; callback and asyncState go straight to
        /// BeginInvoke, so the callback runs when the response arrives.
        /// </summary>
        public System.IAsyncResult BeginCreateTemporaryDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath, System.AsyncCallback callback, object asyncState) {
            // The operation name selects the message description the protocol uses, and the array
            // order (_this, vm, auth, prefix, suffix, directoryPath) must match that description's
            // parameter order, or values land in the wrong elements.
            return this.BeginInvoke("CreateTemporaryDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        prefix,
                        suffix,
                        directoryPath}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits, if needed, for the request begun by BeginCreateTemporaryDirectoryInGuest and
        /// returns its string result; a SOAP fault from the server comes back as a SoapException
        /// thrown here rather than from Begin.
        /// </summary>
        public string EndCreateTemporaryDirectoryInGuest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The response has one output value, the returnval element, so the result is the first
            // array entry cast back to string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState; a null state is not tracked by the
        /// protocol, so several such calls may be outstanding at once but none can be singled out
        /// by CancelAsync.
        /// </summary>
        public void CreateTemporaryDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath) {
            this.CreateTemporaryDirectoryInGuestAsync(_this, vm, auth, prefix, suffix, directoryPath, null);
        }
        
        /// <summary>
        /// Event-based form: returns at once and reports completion through
        /// CreateTemporaryDirectoryInGuestCompleted. A non-null userState identifies the call for
        /// CancelAsync, and reusing the same non-null state while an earlier call with it is still
        /// pending makes the protocol throw.
        /// </summary>
        public void CreateTemporaryDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath, object userState) {
            // The delegate is created only on first use and then kept in the field, so later calls
            // reuse one callback instance instead of allocating a new one each time.
            if ((this.CreateTemporaryDirectoryInGuestOperationCompleted == null)) {
                this.CreateTemporaryDirectoryInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateTemporaryDirectoryInGuestOperationCompleted);
            }
            // InvokeAsync captures the current synchronization context, so the completion
            // callback, and with it the Completed event, is raised on that context, such as the UI
            // thread that started the call.
            this.InvokeAsync("CreateTemporaryDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        prefix,
                        suffix,
                        directoryPath}, this.CreateTemporaryDirectoryInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for every CreateTemporaryDirectoryInGuestAsync call; arg is the
        /// protocol's InvokeCompletedEventArgs carrying results, any error, the cancel flag and the
        /// caller's userState.
        /// </summary>
        private void OnCreateTemporaryDirectoryInGuestOperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is simply dropped; nothing is
            // thrown to the caller.
            if ((this.CreateTemporaryDirectoryInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded unchanged, so a handler
                // must check Error and Cancelled before reading the result, which is absent when
                // either is set.
                this.CreateTemporaryDirectoryInGuestCompleted(this, new CreateTemporaryDirectoryInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attribute's first argument is the SOAP action header value; literal use with wrapped
        /// parameters means the request is one element in the urn:vim25 namespace, named after the
        /// operation, with each parameter as a child element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public GuestListFileInfo ListFilesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, int index, [System.Xml.Serialization.XmlIgnoreAttribute()] bool indexSpecified, int maxResults, [System.Xml.Serialization.XmlIgnoreAttribute()] bool maxResultsSpecified, string matchPattern) {
            // Blocking call: sends the request and waits for the reply. Because indexSpecified and
            // maxResultsSpecified carry XmlIgnore, they are not sent as elements but follow the
            // serializer's Specified convention: for example index 0 with indexSpecified false
            // sends no index element, while maxResults 50 with maxResultsSpecified true sends a
            // maxResults of 50.
            object[] results = this.Invoke("ListFilesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        filePath,
                        index,
                        indexSpecified,
                        maxResults,
                        maxResultsSpecified,
                        matchPattern});
            // The single output, the returnval element, is deserialized into a GuestListFileInfo
            // and returned as the first array entry.
            return ((GuestListFileInfo)(results[0]));
        }
        
        /// <summary>
        /// The Specified flags must be passed here too, in the same positions as in the blocking
        /// call; a false flag leaves its paired integer out of the request whatever its value.
        /// </summary>
        public System.IAsyncResult BeginListFilesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, int index, bool indexSpecified, int maxResults, bool maxResultsSpecified, string matchPattern, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListFilesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        filePath,
                        index,
                        indexSpecified,
                        maxResults,
                        maxResultsSpecified,
                        matchPattern}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginListFilesInGuest call; calling it with an IAsyncResult from another
        /// operation's Begin method makes the result cast here fail.
        /// </summary>
        public GuestListFileInfo EndListFilesInGuest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GuestListFileInfo)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState to the full overload, so the call is untracked for cancellation.
        /// </summary>
        public void ListFilesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, int index, bool indexSpecified, int maxResults, bool maxResultsSpecified, string matchPattern) {
            this.ListFilesInGuestAsync(_this, vm, auth, filePath, index, indexSpecified, maxResults, maxResultsSpecified, matchPattern, null);
        }
        
        /// <summary>
        /// Same argument rules as ListFilesInGuest, including the Specified pairing, but the result
        /// arrives through ListFilesInGuestCompleted instead of a return value.
        /// </summary>
        public void ListFilesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, int index, bool indexSpecified, int maxResults, bool maxResultsSpecified, string matchPattern, object userState) {
            // Created once and then reused by every later event-based listing call on this
            // instance.
            if ((this.ListFilesInGuestOperationCompleted == null)) {
                this.ListFilesInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListFilesInGuestOperationCompleted);
            }
            // Completion is posted to the synchronization context that was current when this
            // method ran.
            this.InvokeAsync("ListFilesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        filePath,
                        index,
                        indexSpecified,
                        maxResults,
                        maxResultsSpecified,
                        matchPattern}, this.ListFilesInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised on the captured context; ListFilesInGuestCompletedEventArgs wraps the results
        /// array so a handler reads the listing from it after checking Error and Cancelled.
        /// </summary>
        private void OnListFilesInGuestOperationCompleted(object arg) {
            if ((this.ListFilesInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListFilesInGuestCompleted(this, new ListFilesInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// No return attribute here because the operation has no output; the reply only confirms
        /// success or carries a fault.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeFileAttributesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes) {
            // The returned array is discarded since the operation yields no value; a server fault
            // still surfaces as a SoapException.
            this.Invoke("ChangeFileAttributesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        guestFilePath,
                        fileAttributes});
        }
        
        /// <summary>
        /// guestFilePath and fileAttributes occupy positions four and five, matching the blocking
        /// method's parameters.
        /// </summary>
        public System.IAsyncResult BeginChangeFileAttributesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeFileAttributesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        guestFilePath,
                        fileAttributes}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing, but must still be called to finish the request and to surface any fault
        /// raised by the server.
        /// </summary>
        public void EndChangeFileAttributesInGuest(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState, so the call cannot be cancelled individually.
        /// </summary>
        public void ChangeFileAttributesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes) {
            this.ChangeFileAttributesInGuestAsync(_this, vm, auth, guestFilePath, fileAttributes, null);
        }
        
        /// <summary>
        /// Reports only success, failure or cancellation through
        /// ChangeFileAttributesInGuestCompleted, since there is no result value.
        /// </summary>
        public void ChangeFileAttributesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, object userState) {
            // The callback is created on first use and kept for every later call.
            if ((this.ChangeFileAttributesInGuestOperationCompleted == null)) {
                this.ChangeFileAttributesInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeFileAttributesInGuestOperationCompleted);
            }
            // Runs the request in the background and posts completion back to the captured
            // synchronization context.
            this.InvokeAsync("ChangeFileAttributesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        guestFilePath,
                        fileAttributes}, this.ChangeFileAttributesInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the protocol's completion data into the event arguments for this void operation.
        /// </summary>
        private void OnChangeFileAttributesInGuestOperationCompleted(object arg) {
            if ((this.ChangeFileAttributesInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The plain AsyncCompletedEventArgs is used because the operation returns nothing,
                // so Results is left out and only Error, Cancelled and UserState are passed on.
                this.ChangeFileAttributesInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The returnval element of the reply is mapped to the method's return value by the return
        /// attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public FileTransferInformation InitiateFileTransferFromGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath) {
            // Four request parameters are sent in order: _this, vm, auth and guestFilePath.
            object[] results = this.Invoke("InitiateFileTransferFromGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        guestFilePath});
            // The reply's returnval is deserialized as FileTransferInformation and taken from the
            // first array entry.
            return ((FileTransferInformation)(results[0]));
        }
        
        /// <summary>
        /// Begins the request; the matching EndInitiateFileTransferFromGuest returns the
        /// FileTransferInformation.
        /// </summary>
        public System.IAsyncResult BeginInitiateFileTransferFromGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InitiateFileTransferFromGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        guestFilePath}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call begun by BeginInitiateFileTransferFromGuest completes, then
        /// returns its single result or throws its fault.
        /// </summary>
        public FileTransferInformation EndInitiateFileTransferFromGuest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FileTransferInformation)(results[0]));
        }
        
        /// <summary>
        /// Overload without userState; forwards null.
        /// </summary>
        public void InitiateFileTransferFromGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath) {
            this.InitiateFileTransferFromGuestAsync(_this, vm, auth, guestFilePath, null);
        }
        
        /// <summary>
        /// Result comes back through InitiateFileTransferFromGuestCompleted rather than a return
        /// value.
        /// </summary>
        public void InitiateFileTransferFromGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, object userState) {
            if ((this.InitiateFileTransferFromGuestOperationCompleted == null)) {
                this.InitiateFileTransferFromGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitiateFileTransferFromGuestOperationCompleted);
            }
            this.InvokeAsync("InitiateFileTransferFromGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        guestFilePath}, this.InitiateFileTransferFromGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds InitiateFileTransferFromGuestCompletedEventArgs from the raw results so the
        /// handler gets the typed transfer information, when Error and Cancelled are not set.
        /// </summary>
        private void OnInitiateFileTransferFromGuestOperationCompleted(object arg) {
            if ((this.InitiateFileTransferFromGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InitiateFileTransferFromGuestCompleted(this, new InitiateFileTransferFromGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The reply's returnval is a string, mapped to the return value by the return attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string InitiateFileTransferToGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, long fileSize, bool overwrite) {
            // Seven parameters are sent; fileSize goes out as a long and overwrite as a boolean
            // element, each in the same position as in the method signature.
            object[] results = this.Invoke("InitiateFileTransferToGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        guestFilePath,
                        fileAttributes,
                        fileSize,
                        overwrite});
            // Returns the first output entry cast to string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same seven request arguments as the blocking call, followed by the callback and state
        /// used by BeginInvoke.
        /// </summary>
        public System.IAsyncResult BeginInitiateFileTransferToGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, long fileSize, bool overwrite, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InitiateFileTransferToGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        guestFilePath,
                        fileAttributes,
                        fileSize,
                        overwrite}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginInitiateFileTransferToGuest call and returns its string result.
        /// </summary>
        public string EndInitiateFileTransferToGuest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void InitiateFileTransferToGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, long fileSize, bool overwrite) {
            this.InitiateFileTransferToGuestAsync(_this, vm, auth, guestFilePath, fileAttributes, fileSize, overwrite, null);
        }
        
        /// <summary>
        /// Event-based form; the string result is delivered through
        /// InitiateFileTransferToGuestCompleted.
        /// </summary>
        public void InitiateFileTransferToGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, long fileSize, bool overwrite, object userState) {
            // Callback delegate is built once per instance and reused.
            if ((this.InitiateFileTransferToGuestOperationCompleted == null)) {
                this.InitiateFileTransferToGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitiateFileTransferToGuestOperationCompleted);
            }
            // Argument order here must stay identical to the blocking method so the message
            // serializes correctly.
            this.InvokeAsync("InitiateFileTransferToGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        guestFilePath,
                        fileAttributes,
                        fileSize,
                        overwrite}, this.InitiateFileTransferToGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps results, error, cancel flag and user state in
        /// InitiateFileTransferToGuestCompletedEventArgs before raising the event.
        /// </summary>
        private void OnInitiateFileTransferToGuestOperationCompleted(object arg) {
            if ((this.InitiateFileTransferToGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InitiateFileTransferToGuestCompleted(this, new InitiateFileTransferToGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The reply's returnval is mapped to a long return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long StartProgramInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestProgramSpec spec) {
            // spec is sent as a single complex element after the three shared arguments.
            object[] results = this.Invoke("StartProgramInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        spec});
            // The result is boxed in the object array, so the cast unboxes it back to long.
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Starts the request; EndStartProgramInGuest returns the long result.
        /// </summary>
        public System.IAsyncResult BeginStartProgramInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestProgramSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartProgramInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call begun by BeginStartProgramInGuest and unboxes the first result to
        /// long.
        /// </summary>
        public long EndStartProgramInGuest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void StartProgramInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestProgramSpec spec) {
            this.StartProgramInGuestAsync(_this, vm, auth, spec, null);
        }
        
        /// <summary>
        /// The long result arrives through StartProgramInGuestCompleted.
        /// </summary>
        public void StartProgramInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestProgramSpec spec, object userState) {
            // One callback delegate per instance, created lazily.
            if ((this.StartProgramInGuestOperationCompleted == null)) {
                this.StartProgramInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartProgramInGuestOperationCompleted);
            }
            this.InvokeAsync("StartProgramInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        spec}, this.StartProgramInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises StartProgramInGuestCompleted with typed event arguments built from the raw
        /// results.
        /// </summary>
        private void OnStartProgramInGuestOperationCompleted(object arg) {
            if ((this.StartProgramInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartProgramInGuestCompleted(this, new StartProgramInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The XmlElement attribute on pids sends the array as repeated sibling pids elements with
        /// no wrapping container; for example pids {12, 34} sends two pids elements, and an empty
        /// or null array sends none.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public GuestProcessInfo[] ListProcessesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, [System.Xml.Serialization.XmlElementAttribute("pids")] long[] pids) {
            // The pids array is passed whole; its elements are expanded into separate elements by
            // the serializer.
            object[] results = this.Invoke("ListProcessesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        pids});
            // The reply's repeated returnval elements are collected into a GuestProcessInfo array.
            return ((GuestProcessInfo[])(results[0]));
        }
        
        /// <summary>
        /// pids here carries no XmlElement attribute of its own, because the message layout is
        /// taken from the blocking method's description.
        /// </summary>
        public System.IAsyncResult BeginListProcessesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long[] pids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListProcessesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        pids}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginListProcessesInGuest call and returns the process array.
        /// </summary>
        public GuestProcessInfo[] EndListProcessesInGuest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GuestProcessInfo[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ListProcessesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long[] pids) {
            this.ListProcessesInGuestAsync(_this, vm, auth, pids, null);
        }
        
        /// <summary>
        /// Array result delivered through ListProcessesInGuestCompleted.
        /// </summary>
        public void ListProcessesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long[] pids, object userState) {
            // Created on first use and reused afterwards.
            if ((this.ListProcessesInGuestOperationCompleted == null)) {
                this.ListProcessesInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListProcessesInGuestOperationCompleted);
            }
            this.InvokeAsync("ListProcessesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        pids}, this.ListProcessesInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw results in ListProcessesInGuestCompletedEventArgs for the handler.
        /// </summary>
        private void OnListProcessesInGuestOperationCompleted(object arg) {
            if ((this.ListProcessesInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListProcessesInGuestCompleted(this, new ListProcessesInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// No output value; the reply only signals success or a fault.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TerminateProcessInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long pid) {
            // pid is sent as a single long element after the shared arguments.
            this.Invoke("TerminateProcessInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        pid});
        }
        
        /// <summary>
        /// Starts the request; the result is only success or failure, read by
        /// EndTerminateProcessInGuest.
        /// </summary>
        public System.IAsyncResult BeginTerminateProcessInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long pid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TerminateProcessInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        pid}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be called to finish the request; a server fault is thrown here.
        /// </summary>
        public void EndTerminateProcessInGuest(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void TerminateProcessInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long pid) {
            this.TerminateProcessInGuestAsync(_this, vm, auth, pid, null);
        }
        
        /// <summary>
        /// Completion reported through TerminateProcessInGuestCompleted.
        /// </summary>
        public void TerminateProcessInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long pid, object userState) {
            // Callback delegate created lazily and kept.
            if ((this.TerminateProcessInGuestOperationCompleted == null)) {
                this.TerminateProcessInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTerminateProcessInGuestOperationCompleted);
            }
            this.InvokeAsync("TerminateProcessInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        pid}, this.TerminateProcessInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for the void operation.
        /// </summary>
        private void OnTerminateProcessInGuestOperationCompleted(object arg) {
            if ((this.TerminateProcessInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, because there is no result to carry.
                this.TerminateProcessInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The names array is sent as repeated names elements, and the reply's returnval elements
        /// come back as a string array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] ReadEnvironmentVariableInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, [System.Xml.Serialization.XmlElementAttribute("names")] string[] names) {
            // Passes the whole names array as the fourth request argument.
            object[] results = this.Invoke("ReadEnvironmentVariableInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        names});
            // Casts the first output entry to the string array built from the repeated returnval
            // elements.
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Begins the request with the same argument order as the blocking method.
        /// </summary>
        public System.IAsyncResult BeginReadEnvironmentVariableInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string[] names, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadEnvironmentVariableInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        names}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the BeginReadEnvironmentVariableInGuest call and returns the string array.
        /// </summary>
        public string[] EndReadEnvironmentVariableInGuest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ReadEnvironmentVariableInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string[] names) {
            this.ReadEnvironmentVariableInGuestAsync(_this, vm, auth, names, null);
        }
        
        /// <summary>
        /// String-array result delivered through ReadEnvironmentVariableInGuestCompleted.
        /// </summary>
        public void ReadEnvironmentVariableInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string[] names, object userState) {
            // One reusable callback delegate per instance.
            if ((this.ReadEnvironmentVariableInGuestOperationCompleted == null)) {
                this.ReadEnvironmentVariableInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadEnvironmentVariableInGuestOperationCompleted);
            }
            this.InvokeAsync("ReadEnvironmentVariableInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        names}, this.ReadEnvironmentVariableInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds ReadEnvironmentVariableInGuestCompletedEventArgs from the raw results before
        /// raising the event.
        /// </summary>
        private void OnReadEnvironmentVariableInGuestOperationCompleted(object arg) {
            if ((this.ReadEnvironmentVariableInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadEnvironmentVariableInGuestCompleted(this, new ReadEnvironmentVariableInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// No return value; success is the absence of a fault.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateRegistryKeyInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool isVolatile, string classType) {
            // isVolatile is always sent, since it has no paired Specified flag, while classType
            // goes in the last position.
            this.Invoke("CreateRegistryKeyInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        isVolatile,
                        classType});
        }
        
        /// <summary>
        /// Starts the request; EndCreateRegistryKeyInGuest completes it.
        /// </summary>
        public System.IAsyncResult BeginCreateRegistryKeyInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool isVolatile, string classType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateRegistryKeyInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        isVolatile,
                        classType}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the request and throws any fault it produced.
        /// </summary>
        public void EndCreateRegistryKeyInGuest(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CreateRegistryKeyInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool isVolatile, string classType) {
            this.CreateRegistryKeyInGuestAsync(_this, vm, auth, keyName, isVolatile, classType, null);
        }
        
        /// <summary>
        /// Completion reported through CreateRegistryKeyInGuestCompleted.
        /// </summary>
        public void CreateRegistryKeyInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool isVolatile, string classType, object userState) {
            // Created on first use and reused.
            if ((this.CreateRegistryKeyInGuestOperationCompleted == null)) {
                this.CreateRegistryKeyInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateRegistryKeyInGuestOperationCompleted);
            }
            this.InvokeAsync("CreateRegistryKeyInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        isVolatile,
                        classType}, this.CreateRegistryKeyInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for the void registry operation.
        /// </summary>
        private void OnCreateRegistryKeyInGuestOperationCompleted(object arg) {
            if ((this.CreateRegistryKeyInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, since the operation returns nothing.
                this.CreateRegistryKeyInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The reply's repeated returnval elements are collected into a GuestRegKeyRecordSpec
        /// array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public GuestRegKeyRecordSpec[] ListRegistryKeysInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, string matchPattern) {
            // recursive is always sent as a boolean element, followed by matchPattern.
            object[] results = this.Invoke("ListRegistryKeysInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        recursive,
                        matchPattern});
            // Casts the first output entry to the record array.
            return ((GuestRegKeyRecordSpec[])(results[0]));
        }
        
        /// <summary>
        /// Begins the request with the same six arguments as the blocking call.
        /// </summary>
        public System.IAsyncResult BeginListRegistryKeysInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, string matchPattern, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListRegistryKeysInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        recursive,
                        matchPattern}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the BeginListRegistryKeysInGuest call and returns the record array.
        /// </summary>
        public GuestRegKeyRecordSpec[] EndListRegistryKeysInGuest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GuestRegKeyRecordSpec[])(results[0]));
        }
        
        /// <summary>
        /// Forwards to the overload that takes userState, passing null, so the call is untracked
        /// for cancellation.
        /// </summary>
        public void ListRegistryKeysInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, string matchPattern) {
            this.ListRegistryKeysInGuestAsync(_this, vm, auth, keyName, recursive, matchPattern, null);
        }
    }
}
