/*
 * Exposes remote SOAP operations in the urn:vim25 namespace as client methods. They cover
 * datastore file moves, copies and deletes, directory creation and ownership changes, and creation
 * of folders, virtual machines, clusters, standalone hosts and datacenters. Each operation comes
 * in three calling styles: a blocking method, a Begin/End pair built on IAsyncResult, and an
 * event-based Async method whose completion callback raises a matching Completed event. The Begin
 * and Async forms pass only the operation name and an argument array, so the SOAP attributes on
 * the blocking method of the same name decide how every form is serialized. The instance shares
 * one lazily created SendOrPostCallback field per operation across all Async calls.
 */
namespace VmCloner.VimApi
{
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    public partial class VimService {
        
        /// <summary>
        /// Sends the request as document/literal wrapped: the arguments become child elements of a
        /// urn:vim25 element named after the operation, and the reply's returnval element is read
        /// back. The forceSpecified parameter is hidden from XML by XmlIgnore and, following the
        /// XmlSerializer Specified convention, decides whether the force element is written at all.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MoveDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // The array must list the arguments in exactly the parameter order of this method,
            // because Invoke maps them by position. For example, with force true but
            // forceSpecified false, the request carries no force element, and the server applies
            // its own default.
            object[] results = this.Invoke("MoveDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified});
            // The single returned value is the deserialized returnval element. A missing element
            // yields null through this cast rather than an exception.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Serializes exactly like the blocking method because it names the same operation. The
        /// returned IAsyncResult must later be handed to EndMoveDatastoreFile_Task to collect the
        /// reference or the error.
        /// </summary>
        public System.IAsyncResult BeginMoveDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        public ManagedObjectReference EndMoveDatastoreFile_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the call if it has not finished and rethrows any fault or
            // transport error here, not in the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null user state, so this call cannot be told apart
        /// from other concurrent calls by its state object.
        /// </summary>
        public void MoveDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified) {
            this.MoveDatastoreFile_TaskAsync(_this, sourceName, sourceDatacenter, destinationName, destinationDatacenter, force, forceSpecified, null);
        }
        
        /// <summary>
        /// The completion delegate is created on the first Async call and reused on later calls.
        /// Passing a distinct userState for each call lets one MoveDatastoreFile_TaskCompleted
        /// handler match results to concurrent calls.
        /// </summary>
        public void MoveDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, object userState) {
            if ((this.MoveDatastoreFile_TaskOperationCompleted == null)) {
                this.MoveDatastoreFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveDatastoreFile_TaskOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply or error arrives, it invokes the stored
            // callback, which runs OnMoveDatastoreFile_TaskOperationCompleted with an
            // InvokeCompletedEventArgs.
            this.InvokeAsync("MoveDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, this.MoveDatastoreFile_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the untyped completion argument into the operation-specific event args and raises
        /// the event.
        /// </summary>
        private void OnMoveDatastoreFile_TaskOperationCompleted(object arg) {
            // With no subscriber, the completed result, any error and the cancellation flag are
            // all dropped without notice.
            if ((this.MoveDatastoreFile_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Errors reach the handler through the Error property instead of being thrown, so
                // a handler must check Error and Cancelled before using Results.
                this.MoveDatastoreFile_TaskCompleted(this, new MoveDatastoreFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wire shape as the move operation, with an optional force element controlled by
        /// forceSpecified. The difference lies only in the operation name, which picks the server
        /// action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CopyDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // Positional argument order matches the parameter list. For example, with force false
            // and forceSpecified true, an explicit force element with value false is sent, which
            // differs from omitting it.
            object[] results = this.Invoke("CopyDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified});
            // Returns null if the reply has no returnval. The cast fails if the reply deserializes
            // to some other type.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Uses the attributes of CopyDatastoreFile_Task by name. Each Begin call needs exactly one
        /// matching EndCopyDatastoreFile_Task call.
        /// </summary>
        public System.IAsyncResult BeginCopyDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CopyDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCopyDatastoreFile_Task(System.IAsyncResult asyncResult) {
            // Blocks until the call completes and surfaces server faults as exceptions at this
            // point.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Delegates with a null user state.
        /// </summary>
        public void CopyDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified) {
            this.CopyDatastoreFile_TaskAsync(_this, sourceName, sourceDatacenter, destinationName, destinationDatacenter, force, forceSpecified, null);
        }
        
        public void CopyDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, object userState) {
            // Lazily builds the shared completion delegate, so repeated calls allocate it only
            // once per instance.
            if ((this.CopyDatastoreFile_TaskOperationCompleted == null)) {
                this.CopyDatastoreFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyDatastoreFile_TaskOperationCompleted);
            }
            // Queues the copy request. Completion is reported only through
            // CopyDatastoreFile_TaskCompleted.
            this.InvokeAsync("CopyDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, this.CopyDatastoreFile_TaskOperationCompleted, userState);
        }
        
        private void OnCopyDatastoreFile_TaskOperationCompleted(object arg) {
            // Raises nothing when no handler is attached, so an Async caller without a subscriber
            // never learns the outcome.
            if ((this.CopyDatastoreFile_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results, Error, Cancelled and UserState through unchanged into the typed
                // event args.
                this.CopyDatastoreFile_TaskCompleted(this, new CopyDatastoreFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no optional members: the name and datacenter reference are written on every call,
        /// with no Specified companion deciding their presence.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DeleteDatastoreFile_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // Three arguments in parameter order: the target object, the name and the datacenter
            // reference.
            object[] results = this.Invoke("DeleteDatastoreFile_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            // The returnval element converted to a reference, or null when absent.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the delete call. Pair the result with EndDeleteDatastoreFile_Task.
        /// </summary>
        public System.IAsyncResult BeginDeleteDatastoreFile_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteDatastoreFile_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        public ManagedObjectReference EndDeleteDatastoreFile_Task(System.IAsyncResult asyncResult) {
            // Any fault raised by the delete is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void DeleteDatastoreFile_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.DeleteDatastoreFile_TaskAsync(_this, name, datacenter, null);
        }
        
        public void DeleteDatastoreFile_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            // Creates the delete completion delegate only once per instance.
            if ((this.DeleteDatastoreFile_TaskOperationCompleted == null)) {
                this.DeleteDatastoreFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDatastoreFile_TaskOperationCompleted);
            }
            // Starts the delete without blocking. The outcome arrives through
            // OnDeleteDatastoreFile_TaskOperationCompleted.
            this.InvokeAsync("DeleteDatastoreFile_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.DeleteDatastoreFile_TaskOperationCompleted, userState);
        }
        
        private void OnDeleteDatastoreFile_TaskOperationCompleted(object arg) {
            // Skips notification entirely when DeleteDatastoreFile_TaskCompleted has no
            // subscribers.
            if ((this.DeleteDatastoreFile_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the untyped results and status in the delete-specific event args.
                this.DeleteDatastoreFile_TaskCompleted(this, new DeleteDatastoreFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// One-way in effect for the caller: no return attribute is declared and nothing is
        /// returned, so success is signalled only by the absence of an exception. The
        /// createParentDirectoriesSpecified flag decides whether createParentDirectories is
        /// written.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MakeDirectory(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool createParentDirectories, [System.Xml.Serialization.XmlIgnoreAttribute()] bool createParentDirectoriesSpecified) {
            // The result array from Invoke is discarded because the operation has no return value.
            // For example, createParentDirectories true with createParentDirectoriesSpecified true
            // sends the element with value true, while a false Specified flag omits it whatever
            // its value.
            this.Invoke("MakeDirectory", new object[] {
                        _this,
                        name,
                        datacenter,
                        createParentDirectories,
                        createParentDirectoriesSpecified});
        }
        
        /// <summary>
        /// Begin form of MakeDirectory. EndMakeDirectory must still be called to observe failures.
        /// </summary>
        public System.IAsyncResult BeginMakeDirectory(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool createParentDirectories, bool createParentDirectoriesSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MakeDirectory", new object[] {
                        _this,
                        name,
                        datacenter,
                        createParentDirectories,
                        createParentDirectoriesSpecified}, callback, asyncState);
        }
        
        public void EndMakeDirectory(System.IAsyncResult asyncResult) {
            // The only purpose of this call is to wait for completion and rethrow any error, since
            // there is no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void MakeDirectoryAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool createParentDirectories, bool createParentDirectoriesSpecified) {
            this.MakeDirectoryAsync(_this, name, datacenter, createParentDirectories, createParentDirectoriesSpecified, null);
        }
        
        public void MakeDirectoryAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool createParentDirectories, bool createParentDirectoriesSpecified, object userState) {
            // Lazily creates the MakeDirectory completion delegate.
            if ((this.MakeDirectoryOperationCompleted == null)) {
                this.MakeDirectoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMakeDirectoryOperationCompleted);
            }
            // Starts the call. Completion flows to OnMakeDirectoryOperationCompleted.
            this.InvokeAsync("MakeDirectory", new object[] {
                        _this,
                        name,
                        datacenter,
                        createParentDirectories,
                        createParentDirectoriesSpecified}, this.MakeDirectoryOperationCompleted, userState);
        }
        
        private void OnMakeDirectoryOperationCompleted(object arg) {
            // No subscriber means any error from the directory creation goes unseen.
            if ((this.MakeDirectoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses the plain AsyncCompletedEventArgs because there is no result to carry, only
                // Error, Cancelled and UserState.
                this.MakeDirectoryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation with four arguments. All four, including the owner string, are passed
        /// with no Specified flags.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeOwner(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string owner) {
            // The Invoke result is ignored. Success is the absence of an exception.
            this.Invoke("ChangeOwner", new object[] {
                        _this,
                        name,
                        datacenter,
                        owner});
        }
        
        /// <summary>
        /// Begin form. Pair it with EndChangeOwner to learn whether the call failed.
        /// </summary>
        public System.IAsyncResult BeginChangeOwner(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string owner, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeOwner", new object[] {
                        _this,
                        name,
                        datacenter,
                        owner}, callback, asyncState);
        }
        
        public void EndChangeOwner(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any server fault, with nothing to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void ChangeOwnerAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string owner) {
            this.ChangeOwnerAsync(_this, name, datacenter, owner, null);
        }
        
        public void ChangeOwnerAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string owner, object userState) {
            // The completion delegate is created once and reused for later ChangeOwner Async
            // calls.
            if ((this.ChangeOwnerOperationCompleted == null)) {
                this.ChangeOwnerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeOwnerOperationCompleted);
            }
            // Non-blocking start. The result is reported through ChangeOwnerCompleted.
            this.InvokeAsync("ChangeOwner", new object[] {
                        _this,
                        name,
                        datacenter,
                        owner}, this.ChangeOwnerOperationCompleted, userState);
        }
        
        private void OnChangeOwnerOperationCompleted(object arg) {
            // Drops the notification when nobody subscribes.
            if ((this.ChangeOwnerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reports only status and error, since the operation returns nothing.
                this.ChangeOwnerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the parent reference and a folder name, and returns the reference read from
        /// returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateFolder(ManagedObjectReference _this, string name) {
            // The two arguments are packed in declared order.
            object[] results = this.Invoke("CreateFolder", new object[] {
                        _this,
                        name});
            // Null when the reply lacks returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form of CreateFolder, finished by EndCreateFolder.
        /// </summary>
        public System.IAsyncResult BeginCreateFolder(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateFolder", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateFolder(System.IAsyncResult asyncResult) {
            // Rethrows failures such as a server fault for this folder creation.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void CreateFolderAsync(ManagedObjectReference _this, string name) {
            this.CreateFolderAsync(_this, name, null);
        }
        
        public void CreateFolderAsync(ManagedObjectReference _this, string name, object userState) {
            // Lazily creates the CreateFolder completion delegate.
            if ((this.CreateFolderOperationCompleted == null)) {
                this.CreateFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFolderOperationCompleted);
            }
            // Starts the folder creation. The reference arrives later in CreateFolderCompleted.
            this.InvokeAsync("CreateFolder", new object[] {
                        _this,
                        name}, this.CreateFolderOperationCompleted, userState);
        }
        
        private void OnCreateFolderOperationCompleted(object arg) {
            // Nothing is raised without a subscriber.
            if ((this.CreateFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The returned reference travels inside Results and is read through the typed
                // event args.
                this.CreateFolderCompleted(this, new CreateFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The XmlElement("list") attribute serializes the array as repeated list elements with no
        /// wrapping element. For example, three references produce three sibling list elements,
        /// while an empty array produces none. The Begin and Async overloads lack the attribute but
        /// still get this shape, because serialization follows this method.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MoveIntoFolder_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("list")] ManagedObjectReference[] list) {
            // The whole array is passed as a single argument after the target reference.
            object[] results = this.Invoke("MoveIntoFolder_Task", new object[] {
                        _this,
                        list});
            // Returns the reference from returnval, or null if it is absent.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form. The array is serialized using the attributes of MoveIntoFolder_Task, not
        /// this signature.
        /// </summary>
        public System.IAsyncResult BeginMoveIntoFolder_Task(ManagedObjectReference _this, ManagedObjectReference[] list, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveIntoFolder_Task", new object[] {
                        _this,
                        list}, callback, asyncState);
        }
        
        public ManagedObjectReference EndMoveIntoFolder_Task(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the move request.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void MoveIntoFolder_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] list) {
            this.MoveIntoFolder_TaskAsync(_this, list, null);
        }
        
        public void MoveIntoFolder_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] list, object userState) {
            // The completion delegate is built on the first Async call only.
            if ((this.MoveIntoFolder_TaskOperationCompleted == null)) {
                this.MoveIntoFolder_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveIntoFolder_TaskOperationCompleted);
            }
            // Starts the move. The outcome is delivered through MoveIntoFolder_TaskCompleted.
            this.InvokeAsync("MoveIntoFolder_Task", new object[] {
                        _this,
                        list}, this.MoveIntoFolder_TaskOperationCompleted, userState);
        }
        
        private void OnMoveIntoFolder_TaskOperationCompleted(object arg) {
            // Discards the completion when the event has no handlers.
            if ((this.MoveIntoFolder_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the result array and status into the move-specific event args.
                this.MoveIntoFolder_TaskCompleted(this, new MoveIntoFolder_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a VirtualMachineConfigSpec along with pool and host references, and returns the
        /// reference found in returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host) {
            // Argument order is the target, config, pool, then host, matching the declared
            // parameters.
            object[] results = this.Invoke("CreateVM_Task", new object[] {
                        _this,
                        config,
                        pool,
                        host});
            // A missing returnval yields null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form of CreateVM_Task. Finish it with EndCreateVM_Task.
        /// </summary>
        public System.IAsyncResult BeginCreateVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateVM_Task", new object[] {
                        _this,
                        config,
                        pool,
                        host}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateVM_Task(System.IAsyncResult asyncResult) {
            // Blocks if needed and throws any fault raised by the creation request.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void CreateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host) {
            this.CreateVM_TaskAsync(_this, config, pool, host, null);
        }
        
        public void CreateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host, object userState) {
            // The CreateVM completion delegate is created once per instance.
            if ((this.CreateVM_TaskOperationCompleted == null)) {
                this.CreateVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVM_TaskOperationCompleted);
            }
            // Queues the VM creation. The result is raised through CreateVM_TaskCompleted.
            this.InvokeAsync("CreateVM_Task", new object[] {
                        _this,
                        config,
                        pool,
                        host}, this.CreateVM_TaskOperationCompleted, userState);
        }
        
        private void OnCreateVM_TaskOperationCompleted(object arg) {
            // No handler, no notification, including for failures.
            if ((this.CreateVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps results and status in the VM-specific event args.
                this.CreateVM_TaskCompleted(this, new CreateVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The asTemplate bool has no Specified companion, so it is always written, and false is
        /// sent explicitly rather than omitted.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RegisterVM_Task(ManagedObjectReference _this, string path, string name, bool asTemplate, ManagedObjectReference pool, ManagedObjectReference host) {
            // Six arguments are passed in declared order: the target, path, name, asTemplate, pool
            // and host.
            object[] results = this.Invoke("RegisterVM_Task", new object[] {
                        _this,
                        path,
                        name,
                        asTemplate,
                        pool,
                        host});
            // The returnval reference, or null if the reply omits it.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form of RegisterVM_Task, paired with EndRegisterVM_Task.
        /// </summary>
        public System.IAsyncResult BeginRegisterVM_Task(ManagedObjectReference _this, string path, string name, bool asTemplate, ManagedObjectReference pool, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterVM_Task", new object[] {
                        _this,
                        path,
                        name,
                        asTemplate,
                        pool,
                        host}, callback, asyncState);
        }
        
        public ManagedObjectReference EndRegisterVM_Task(System.IAsyncResult asyncResult) {
            // Throws here if the registration request failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void RegisterVM_TaskAsync(ManagedObjectReference _this, string path, string name, bool asTemplate, ManagedObjectReference pool, ManagedObjectReference host) {
            this.RegisterVM_TaskAsync(_this, path, name, asTemplate, pool, host, null);
        }
        
        public void RegisterVM_TaskAsync(ManagedObjectReference _this, string path, string name, bool asTemplate, ManagedObjectReference pool, ManagedObjectReference host, object userState) {
            // Creates the RegisterVM completion delegate on first use.
            if ((this.RegisterVM_TaskOperationCompleted == null)) {
                this.RegisterVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterVM_TaskOperationCompleted);
            }
            // Starts registration without blocking. The outcome arrives via
            // RegisterVM_TaskCompleted.
            this.InvokeAsync("RegisterVM_Task", new object[] {
                        _this,
                        path,
                        name,
                        asTemplate,
                        pool,
                        host}, this.RegisterVM_TaskOperationCompleted, userState);
        }
        
        private void OnRegisterVM_TaskOperationCompleted(object arg) {
            // Drops the outcome when nothing is subscribed.
            if ((this.RegisterVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and status into the registration event args.
                this.RegisterVM_TaskCompleted(this, new RegisterVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a ClusterConfigSpec. CreateClusterEx is a separate operation with a
        /// ClusterConfigSpecEx, so the two spec types are not interchangeable between the calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateCluster(ManagedObjectReference _this, string name, ClusterConfigSpec spec) {
            // Target, name and spec are passed in declared order.
            object[] results = this.Invoke("CreateCluster", new object[] {
                        _this,
                        name,
                        spec});
            // Returns null when returnval is missing.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form of CreateCluster, finished by EndCreateCluster.
        /// </summary>
        public System.IAsyncResult BeginCreateCluster(ManagedObjectReference _this, string name, ClusterConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateCluster", new object[] {
                        _this,
                        name,
                        spec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateCluster(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the cluster creation.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void CreateClusterAsync(ManagedObjectReference _this, string name, ClusterConfigSpec spec) {
            this.CreateClusterAsync(_this, name, spec, null);
        }
        
        public void CreateClusterAsync(ManagedObjectReference _this, string name, ClusterConfigSpec spec, object userState) {
            // Builds the CreateCluster completion delegate once.
            if ((this.CreateClusterOperationCompleted == null)) {
                this.CreateClusterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateClusterOperationCompleted);
            }
            // Non-blocking start. The result is reported in CreateClusterCompleted.
            this.InvokeAsync("CreateCluster", new object[] {
                        _this,
                        name,
                        spec}, this.CreateClusterOperationCompleted, userState);
        }
        
        private void OnCreateClusterOperationCompleted(object arg) {
            // Nothing is reported without a subscriber.
            if ((this.CreateClusterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The returned reference rides in Results within the typed args.
                this.CreateClusterCompleted(this, new CreateClusterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same argument layout as CreateCluster, but it names the CreateClusterEx operation and
        /// carries the extended spec type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateClusterEx(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec) {
            // Argument order is the target, name, then the extended spec.
            object[] results = this.Invoke("CreateClusterEx", new object[] {
                        _this,
                        name,
                        spec});
            // Null when the reply has no returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form of CreateClusterEx, finished by EndCreateClusterEx.
        /// </summary>
        public System.IAsyncResult BeginCreateClusterEx(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateClusterEx", new object[] {
                        _this,
                        name,
                        spec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateClusterEx(System.IAsyncResult asyncResult) {
            // Throws any fault from the extended cluster creation.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void CreateClusterExAsync(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec) {
            this.CreateClusterExAsync(_this, name, spec, null);
        }
        
        public void CreateClusterExAsync(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec, object userState) {
            // The CreateClusterEx completion delegate is created on first use and kept.
            if ((this.CreateClusterExOperationCompleted == null)) {
                this.CreateClusterExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateClusterExOperationCompleted);
            }
            // Queues the request. Completion surfaces through CreateClusterExCompleted.
            this.InvokeAsync("CreateClusterEx", new object[] {
                        _this,
                        name,
                        spec}, this.CreateClusterExOperationCompleted, userState);
        }
        
        private void OnCreateClusterExOperationCompleted(object arg) {
            // Skipped when the event has no subscribers.
            if ((this.CreateClusterExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps results and status in the CreateClusterEx event args.
                this.CreateClusterExCompleted(this, new CreateClusterExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a connection spec, a compute resource spec, an addConnected flag and a license
        /// string. Since addConnected has no Specified flag, it is always written, even when false.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AddStandaloneHost_Task(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license) {
            // Five arguments are passed in declared order after the target reference.
            object[] results = this.Invoke("AddStandaloneHost_Task", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license});
            // The returnval reference, or null if absent.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form of AddStandaloneHost_Task, paired with EndAddStandaloneHost_Task.
        /// </summary>
        public System.IAsyncResult BeginAddStandaloneHost_Task(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddStandaloneHost_Task", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license}, callback, asyncState);
        }
        
        public ManagedObjectReference EndAddStandaloneHost_Task(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the add-host request.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void AddStandaloneHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license) {
            this.AddStandaloneHost_TaskAsync(_this, spec, compResSpec, addConnected, license, null);
        }
        
        public void AddStandaloneHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license, object userState) {
            // The AddStandaloneHost completion delegate is created once per instance.
            if ((this.AddStandaloneHost_TaskOperationCompleted == null)) {
                this.AddStandaloneHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddStandaloneHost_TaskOperationCompleted);
            }
            // Starts the add-host call. The outcome arrives in AddStandaloneHost_TaskCompleted.
            this.InvokeAsync("AddStandaloneHost_Task", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license}, this.AddStandaloneHost_TaskOperationCompleted, userState);
        }
        
        private void OnAddStandaloneHost_TaskOperationCompleted(object arg) {
            // No subscriber means the result and any error are discarded.
            if ((this.AddStandaloneHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the untyped results and status into the typed event args.
                this.AddStandaloneHost_TaskCompleted(this, new AddStandaloneHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Creates a datacenter under the target object, given only a name, and returns the
        /// reference from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateDatacenter(ManagedObjectReference _this, string name) {
            // The two arguments are passed in declared order.
            object[] results = this.Invoke("CreateDatacenter", new object[] {
                        _this,
                        name});
            // Null if the reply lacks returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form of CreateDatacenter, finished by EndCreateDatacenter.
        /// </summary>
        public System.IAsyncResult BeginCreateDatacenter(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateDatacenter", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateDatacenter(System.IAsyncResult asyncResult) {
            // Blocks until completion and throws any server fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void CreateDatacenterAsync(ManagedObjectReference _this, string name) {
            this.CreateDatacenterAsync(_this, name, null);
        }
        
        public void CreateDatacenterAsync(ManagedObjectReference _this, string name, object userState) {
            // Lazily creates the completion delegate bound to
            // OnCreateDatacenterOperationCompleted, then reuses it.
            if ((this.CreateDatacenterOperationCompleted == null)) {
                this.CreateDatacenterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDatacenterOperationCompleted);
            }
            // Starts the datacenter creation without blocking. The callback runs when the reply or
            // an error arrives.
            this.InvokeAsync("CreateDatacenter", new object[] {
                        _this,
                        name}, this.CreateDatacenterOperationCompleted, userState);
        }
    }
}
