/*
 * Wraps a set of guest operation calls of the VimService SOAP client in blocking, Begin/End and
 * event-based methods. Each method packs its arguments into an object array in wire order and
 * passes it, with the operation name, to the SoapHttpClientProtocol base class. That class
 * serializes a wrapped, literal request in the urn:vim25 namespace and deserializes the reply.
 * Blocking and End methods return element zero of the result array cast to the declared type.
 * Async methods route completion through a SendOrPostCallback that is built once per operation and
 * cached in a field, which then raises the matching Completed event. The operations cover guest
 * file attributes and transfers, processes, environment variables and registry keys and values.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <remarks/>
    public void ChangeFileAttributesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes) {
        // Forwards with a null userState, so every call made through this overload looks the same
        // in the Completed handler; callers running several changes at once should pass their own
        // userState through the longer overload.
        this.ChangeFileAttributesInGuestAsync(_this, vm, auth, guestFilePath, fileAttributes, null);
    }
    
    /// <remarks/>
    public void ChangeFileAttributesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, object userState) {
        // The delegate is built on the first async call only and stored in the field, so later
        // calls of this operation reuse one callback instance instead of allocating a new one each
        // time.
        if ((this.ChangeFileAttributesInGuestOperationCompleted == null)) {
            this.ChangeFileAttributesInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeFileAttributesInGuestOperationCompleted);
        }
        // InvokeAsync returns at once, and the cached callback runs when the exchange ends. The
        // string must name the method of this class that carries the SOAP metadata, because the
        // base class looks that method up by name. The array is matched to that method's
        // parameters by position, so reordering either side silently swaps values on the wire.
        this.InvokeAsync("ChangeFileAttributesInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    guestFilePath,
                    fileAttributes}, this.ChangeFileAttributesInGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// The base class passes an InvokeCompletedEventArgs typed as object, which is why the cast
    /// below is needed before the parts can be read.
    /// </summary>
    private void OnChangeFileAttributesInGuestOperationCompleted(object arg) {
        // With no handler subscribed, the outcome is discarded, and so is any error; a failed
        // async call then goes unnoticed.
        if ((this.ChangeFileAttributesInGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // This operation returns nothing, so plain AsyncCompletedEventArgs carry only Error,
            // Cancelled and the caller's userState. A handler must test Error itself to tell
            // success from failure.
            this.ChangeFileAttributesInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public FileTransferInformation InitiateFileTransferFromGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath) {
        // Invoke blocks the calling thread until the reply arrives. It throws on a SOAP fault or
        // transport failure, so the cast below only runs for a successful reply.
        object[] results = this.Invoke("InitiateFileTransferFromGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    guestFilePath});
        // The results array holds the deserialized reply parts, and index zero is the content of
        // the returnval element named by the return attribute. A reference-type cast like this one
        // passes a null through unchanged.
        return ((FileTransferInformation)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginInitiateFileTransferFromGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, System.AsyncCallback callback, object asyncState) {
        // Sends the same request without blocking and returns the IAsyncResult that
        // EndInitiateFileTransferFromGuest needs. The callback, when given, runs once the exchange
        // ends, and asyncState comes back on the IAsyncResult.
        return this.BeginInvoke("InitiateFileTransferFromGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    guestFilePath}, callback, asyncState);
    }
    
    /// <remarks/>
    public FileTransferInformation EndInitiateFileTransferFromGuest(System.IAsyncResult asyncResult) {
        // EndInvoke waits if the call is still running and rethrows any failure from it. Each
        // Begin call therefore needs exactly one End call with its own IAsyncResult, or the error
        // is never observed.
        object[] results = this.EndInvoke(asyncResult);
        // Index zero is the returnval part, read the same way as in the blocking form above.
        return ((FileTransferInformation)(results[0]));
    }
    
    /// <remarks/>
    public void InitiateFileTransferFromGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath) {
        // Passes a null userState, leaving the handler no way to tell which call finished when
        // several are outstanding.
        this.InitiateFileTransferFromGuestAsync(_this, vm, auth, guestFilePath, null);
    }
    
    /// <remarks/>
    public void InitiateFileTransferFromGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, object userState) {
        // The callback for this operation is created lazily on the first call and stored for
        // reuse, as for the other operations.
        if ((this.InitiateFileTransferFromGuestOperationCompleted == null)) {
            this.InitiateFileTransferFromGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitiateFileTransferFromGuestOperationCompleted);
        }
        // Uses the same four arguments in the same order as the blocking form. The operation name
        // ties the request to the SOAP metadata of InitiateFileTransferFromGuest.
        this.InvokeAsync("InitiateFileTransferFromGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    guestFilePath}, this.InitiateFileTransferFromGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the base class's completion notice into the typed
    /// InitiateFileTransferFromGuestCompleted event.
    /// </summary>
    private void OnInitiateFileTransferFromGuestOperationCompleted(object arg) {
        if ((this.InitiateFileTransferFromGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed event args receive the raw Results array, so the deserialized returnval
            // reaches the handler at index zero along with the error, cancel flag and userState.
            this.InitiateFileTransferFromGuestCompleted(this, new InitiateFileTransferFromGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string InitiateFileTransferToGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, long fileSize, bool overwrite) {
        // Sends seven parts in declared order. fileSize and overwrite are value types boxed into
        // the array and written as XML primitives, and fileAttributes goes out as a nested
        // element.
        object[] results = this.Invoke("InitiateFileTransferToGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    guestFilePath,
                    fileAttributes,
                    fileSize,
                    overwrite});
        // The returnval text comes back as a string; its meaning is up to the server, and the
        // client only casts it.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginInitiateFileTransferToGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, long fileSize, bool overwrite, System.AsyncCallback callback, object asyncState) {
        // The argument list matches the blocking form; only callback and asyncState are added, and
        // they are not sent to the server.
        return this.BeginInvoke("InitiateFileTransferToGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    guestFilePath,
                    fileAttributes,
                    fileSize,
                    overwrite}, callback, asyncState);
    }
    
    /// <remarks/>
    public string EndInitiateFileTransferToGuest(System.IAsyncResult asyncResult) {
        // Blocks until the Begin call behind asyncResult finishes and rethrows its failure, if
        // any.
        object[] results = this.EndInvoke(asyncResult);
        // Returns the same string the blocking form would return for this request.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void InitiateFileTransferToGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, long fileSize, bool overwrite) {
        // Passes a null userState to the full overload; everything else is forwarded unchanged.
        this.InitiateFileTransferToGuestAsync(_this, vm, auth, guestFilePath, fileAttributes, fileSize, overwrite, null);
    }
    
    /// <remarks/>
    public void InitiateFileTransferToGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, long fileSize, bool overwrite, object userState) {
        // The callback is cached on first use, so all async calls of this operation share one
        // delegate.
        if ((this.InitiateFileTransferToGuestOperationCompleted == null)) {
            this.InitiateFileTransferToGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitiateFileTransferToGuestOperationCompleted);
        }
        // Boxes fileSize and overwrite the same way as the blocking call. The request is queued
        // without blocking, and the reply is delivered through the cached callback.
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
    /// Completion hook for InitiateFileTransferToGuestAsync; nothing happens unless a handler is
    /// attached.
    /// </summary>
    private void OnInitiateFileTransferToGuestOperationCompleted(object arg) {
        if ((this.InitiateFileTransferToGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed whole, so the returned string stays at index zero of the array
            // held by the typed event args.
            this.InitiateFileTransferToGuestCompleted(this, new InitiateFileTransferToGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public long StartProgramInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestProgramSpec spec) {
        // spec is serialized as one nested element after auth. Invoke blocks and throws on a fault
        // before any result is read.
        object[] results = this.Invoke("StartProgramInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    spec});
        // This cast unboxes a long, so unlike the string and array casts elsewhere in this class
        // it throws if element zero is null instead of passing null on.
        return ((long)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginStartProgramInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestProgramSpec spec, System.AsyncCallback callback, object asyncState) {
        // Starts StartProgramInGuest without blocking; the IAsyncResult returned here is the one
        // EndStartProgramInGuest expects.
        return this.BeginInvoke("StartProgramInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public long EndStartProgramInGuest(System.IAsyncResult asyncResult) {
        // Waits for the call to finish and surfaces any fault raised during the exchange as an
        // exception here.
        object[] results = this.EndInvoke(asyncResult);
        // Unboxes the returned long, with the same null rule as the blocking form.
        return ((long)(results[0]));
    }
    
    /// <remarks/>
    public void StartProgramInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestProgramSpec spec) {
        // Forwards with a null userState.
        this.StartProgramInGuestAsync(_this, vm, auth, spec, null);
    }
    
    /// <remarks/>
    public void StartProgramInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestProgramSpec spec, object userState) {
        // Lazily creates and caches the completion callback used by every async
        // StartProgramInGuest call.
        if ((this.StartProgramInGuestOperationCompleted == null)) {
            this.StartProgramInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartProgramInGuestOperationCompleted);
        }
        // Uses the same argument order as StartProgramInGuest, since the parameters are matched by
        // position.
        this.InvokeAsync("StartProgramInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    spec}, this.StartProgramInGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion hook; it raises StartProgramInGuestCompleted only when a handler exists.
    /// </summary>
    private void OnStartProgramInGuestOperationCompleted(object arg) {
        if ((this.StartProgramInGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed event args get Results, so the returned long is available at index zero
            // together with the error state.
            this.StartProgramInGuestCompleted(this, new StartProgramInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public GuestProcessInfo[] ListProcessesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, [System.Xml.Serialization.XmlElementAttribute("pids")] long[] pids) {
        // Because of the XmlElement attribute on pids, each array item is written as its own
        // repeated pids element with no wrapping container. A null array and an empty array both
        // produce no pids elements, so the server receives the same request for either.
        object[] results = this.Invoke("ListProcessesInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    pids});
        // Index zero holds the deserialized process records, and the array cast passes a null
        // through as null.
        return ((GuestProcessInfo[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginListProcessesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long[] pids, System.AsyncCallback callback, object asyncState) {
        // Begin has no attributes of its own. The name string makes the base class use the
        // blocking method's metadata, so pids is still written as repeated elements.
        return this.BeginInvoke("ListProcessesInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    pids}, callback, asyncState);
    }
    
    /// <remarks/>
    public GuestProcessInfo[] EndListProcessesInGuest(System.IAsyncResult asyncResult) {
        // Rethrows any fault from the call started by BeginListProcessesInGuest.
        object[] results = this.EndInvoke(asyncResult);
        // Returns the process records exactly as the blocking form would for the same request.
        return ((GuestProcessInfo[])(results[0]));
    }
    
    /// <remarks/>
    public void ListProcessesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long[] pids) {
        // Passes a null userState to the full overload.
        this.ListProcessesInGuestAsync(_this, vm, auth, pids, null);
    }
    
    /// <remarks/>
    public void ListProcessesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long[] pids, object userState) {
        // Builds the completion delegate once and keeps it for later ListProcessesInGuest calls.
        if ((this.ListProcessesInGuestOperationCompleted == null)) {
            this.ListProcessesInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListProcessesInGuestOperationCompleted);
        }
        // pids is placed fourth, matching its position in ListProcessesInGuest, so the base class
        // maps it to the repeated pids elements.
        this.InvokeAsync("ListProcessesInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    pids}, this.ListProcessesInGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion hook for ListProcessesInGuestAsync; with no handler attached, the process list is
    /// dropped.
    /// </summary>
    private void OnListProcessesInGuestOperationCompleted(object arg) {
        if ((this.ListProcessesInGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The raw Results array is handed to the typed event args, so the process records sit
            // at index zero.
            this.ListProcessesInGuestCompleted(this, new ListProcessesInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void TerminateProcessInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long pid) {
        // This operation has no return value, so the result array of Invoke is ignored. Success
        // means only that Invoke returned without throwing.
        this.Invoke("TerminateProcessInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    pid});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginTerminateProcessInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long pid, System.AsyncCallback callback, object asyncState) {
        // pid is boxed as a long and sent after auth, in the same order as the blocking call.
        return this.BeginInvoke("TerminateProcessInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    pid}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndTerminateProcessInGuest(System.IAsyncResult asyncResult) {
        // Nothing is returned; this call only waits for the exchange and rethrows any failure.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void TerminateProcessInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long pid) {
        // Forwards with a null userState.
        this.TerminateProcessInGuestAsync(_this, vm, auth, pid, null);
    }
    
    /// <remarks/>
    public void TerminateProcessInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, long pid, object userState) {
        // Caches the completion delegate on the first async call.
        if ((this.TerminateProcessInGuestOperationCompleted == null)) {
            this.TerminateProcessInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTerminateProcessInGuestOperationCompleted);
        }
        // Queues the request and returns at once; completion is reported only through
        // TerminateProcessInGuestCompleted.
        this.InvokeAsync("TerminateProcessInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    pid}, this.TerminateProcessInGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion hook for TerminateProcessInGuestAsync.
    /// </summary>
    private void OnTerminateProcessInGuestOperationCompleted(object arg) {
        if ((this.TerminateProcessInGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // With no result to carry, plain AsyncCompletedEventArgs hold only the error, the
            // cancel flag and the userState.
            this.TerminateProcessInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string[] ReadEnvironmentVariableInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, [System.Xml.Serialization.XmlElementAttribute("names")] string[] names) {
        // names uses the same repeated-element rule as pids above, so null and empty arrays send
        // the same request.
        object[] results = this.Invoke("ReadEnvironmentVariableInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    names});
        // The reply's returnval elements come back as a string array at index zero. Any link
        // between their order and the order of names is up to the server.
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginReadEnvironmentVariableInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string[] names, System.AsyncCallback callback, object asyncState) {
        // Starts the read without blocking and keeps the repeated names serialization of the
        // blocking method.
        return this.BeginInvoke("ReadEnvironmentVariableInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    names}, callback, asyncState);
    }
    
    /// <remarks/>
    public string[] EndReadEnvironmentVariableInGuest(System.IAsyncResult asyncResult) {
        // Waits for the call to finish and rethrows any fault.
        object[] results = this.EndInvoke(asyncResult);
        // Returns the string array from index zero, cast as in the blocking form.
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void ReadEnvironmentVariableInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string[] names) {
        // Passes a null userState to the full overload.
        this.ReadEnvironmentVariableInGuestAsync(_this, vm, auth, names, null);
    }
    
    /// <remarks/>
    public void ReadEnvironmentVariableInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string[] names, object userState) {
        // Creates the completion delegate once and reuses it afterwards.
        if ((this.ReadEnvironmentVariableInGuestOperationCompleted == null)) {
            this.ReadEnvironmentVariableInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadEnvironmentVariableInGuestOperationCompleted);
        }
        // Uses the same argument order as ReadEnvironmentVariableInGuest; names is matched to its
        // parameter by position.
        this.InvokeAsync("ReadEnvironmentVariableInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    names}, this.ReadEnvironmentVariableInGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion hook; the values are delivered only when a handler is attached.
    /// </summary>
    private void OnReadEnvironmentVariableInGuestOperationCompleted(object arg) {
        if ((this.ReadEnvironmentVariableInGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed whole to the typed event args, with the string array at index
            // zero.
            this.ReadEnvironmentVariableInGuestCompleted(this, new ReadEnvironmentVariableInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CreateRegistryKeyInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool isVolatile, string classType) {
        // Sends six parts. isVolatile is boxed as a bool, and keyName and classType follow in
        // declared order. The operation returns nothing, so the result of Invoke is unused.
        this.Invoke("CreateRegistryKeyInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    isVolatile,
                    classType});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCreateRegistryKeyInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool isVolatile, string classType, System.AsyncCallback callback, object asyncState) {
        // Mirrors the blocking argument list, with callback and asyncState kept on the client side
        // only.
        return this.BeginInvoke("CreateRegistryKeyInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    isVolatile,
                    classType}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndCreateRegistryKeyInGuest(System.IAsyncResult asyncResult) {
        // Rethrows any fault from the create call; there is no value to return.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void CreateRegistryKeyInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool isVolatile, string classType) {
        // Forwards with a null userState.
        this.CreateRegistryKeyInGuestAsync(_this, vm, auth, keyName, isVolatile, classType, null);
    }
    
    /// <remarks/>
    public void CreateRegistryKeyInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool isVolatile, string classType, object userState) {
        // Builds and caches the completion delegate on first use.
        if ((this.CreateRegistryKeyInGuestOperationCompleted == null)) {
            this.CreateRegistryKeyInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateRegistryKeyInGuestOperationCompleted);
        }
        // Queues the create request; the client reports success or failure only through
        // CreateRegistryKeyInGuestCompleted.
        this.InvokeAsync("CreateRegistryKeyInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    isVolatile,
                    classType}, this.CreateRegistryKeyInGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion hook for CreateRegistryKeyInGuestAsync.
    /// </summary>
    private void OnCreateRegistryKeyInGuestOperationCompleted(object arg) {
        if ((this.CreateRegistryKeyInGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only the error, the cancel flag and userState are passed on, since the operation
            // returns nothing.
            this.CreateRegistryKeyInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public GuestRegKeyRecordSpec[] ListRegistryKeysInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, string matchPattern) {
        // keyName picks the starting key, and recursive and matchPattern go out as primitives
        // right after it. The order has to match ListRegistryKeysInGuest's parameter list.
        object[] results = this.Invoke("ListRegistryKeysInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    recursive,
                    matchPattern});
        // Index zero holds the key records from returnval; the array cast keeps a null as null.
        return ((GuestRegKeyRecordSpec[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginListRegistryKeysInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, string matchPattern, System.AsyncCallback callback, object asyncState) {
        // Starts the listing without blocking, with the same parameter order and metadata as the
        // blocking form.
        return this.BeginInvoke("ListRegistryKeysInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    recursive,
                    matchPattern}, callback, asyncState);
    }
    
    /// <remarks/>
    public GuestRegKeyRecordSpec[] EndListRegistryKeysInGuest(System.IAsyncResult asyncResult) {
        // Waits for completion and rethrows any fault from the listing call.
        object[] results = this.EndInvoke(asyncResult);
        // Returns the key record array from index zero.
        return ((GuestRegKeyRecordSpec[])(results[0]));
    }
    
    /// <remarks/>
    public void ListRegistryKeysInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, string matchPattern) {
        // Passes a null userState to the full overload.
        this.ListRegistryKeysInGuestAsync(_this, vm, auth, keyName, recursive, matchPattern, null);
    }
    
    /// <remarks/>
    public void ListRegistryKeysInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, string matchPattern, object userState) {
        // Caches the completion delegate the first time an async listing is started.
        if ((this.ListRegistryKeysInGuestOperationCompleted == null)) {
            this.ListRegistryKeysInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListRegistryKeysInGuestOperationCompleted);
        }
        // The parameter array is identical to the one in the blocking call, so both forms send the
        // same request.
        this.InvokeAsync("ListRegistryKeysInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    recursive,
                    matchPattern}, this.ListRegistryKeysInGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion hook for ListRegistryKeysInGuestAsync.
    /// </summary>
    private void OnListRegistryKeysInGuestOperationCompleted(object arg) {
        if ((this.ListRegistryKeysInGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed event args receive Results, so the key records sit at index zero next to
            // the error state.
            this.ListRegistryKeysInGuestCompleted(this, new ListRegistryKeysInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DeleteRegistryKeyInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive) {
        // Sends keyName and the recursive flag. There is no return value, so completing without an
        // exception is the only sign of success.
        this.Invoke("DeleteRegistryKeyInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    recursive});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDeleteRegistryKeyInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, System.AsyncCallback callback, object asyncState) {
        // Starts the delete without blocking; the returned IAsyncResult must be passed to
        // EndDeleteRegistryKeyInGuest.
        return this.BeginInvoke("DeleteRegistryKeyInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    recursive}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndDeleteRegistryKeyInGuest(System.IAsyncResult asyncResult) {
        // Waits for the delete to finish and rethrows any fault from it.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void DeleteRegistryKeyInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive) {
        // Forwards with a null userState.
        this.DeleteRegistryKeyInGuestAsync(_this, vm, auth, keyName, recursive, null);
    }
    
    /// <remarks/>
    public void DeleteRegistryKeyInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, object userState) {
        // Lazily creates the completion delegate and keeps it for later delete calls.
        if ((this.DeleteRegistryKeyInGuestOperationCompleted == null)) {
            this.DeleteRegistryKeyInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteRegistryKeyInGuestOperationCompleted);
        }
        // Queues the delete request, with keyName and recursive in the same order as the blocking
        // form.
        this.InvokeAsync("DeleteRegistryKeyInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    recursive}, this.DeleteRegistryKeyInGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion hook for DeleteRegistryKeyInGuestAsync.
    /// </summary>
    private void OnDeleteRegistryKeyInGuestOperationCompleted(object arg) {
        if ((this.DeleteRegistryKeyInGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // AsyncCompletedEventArgs carry no result, because the operation returns nothing.
            this.DeleteRegistryKeyInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetRegistryValueInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueSpec value) {
        // The whole GuestRegValueSpec is sent as one nested element after auth, and no result is
        // read back.
        this.Invoke("SetRegistryValueInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    value});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSetRegistryValueInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueSpec value, System.AsyncCallback callback, object asyncState) {
        // Starts the set without blocking, sending the same four parts as the blocking call.
        return this.BeginInvoke("SetRegistryValueInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    value}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndSetRegistryValueInGuest(System.IAsyncResult asyncResult) {
        // Rethrows any fault from the set call and returns nothing.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void SetRegistryValueInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueSpec value) {
        // Passes a null userState to the full overload.
        this.SetRegistryValueInGuestAsync(_this, vm, auth, value, null);
    }
    
    /// <remarks/>
    public void SetRegistryValueInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueSpec value, object userState) {
        // The completion delegate is created on first use and shared by later calls.
        if ((this.SetRegistryValueInGuestOperationCompleted == null)) {
            this.SetRegistryValueInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetRegistryValueInGuestOperationCompleted);
        }
        // Queues the request; completion is reported through SetRegistryValueInGuestCompleted
        // only.
        this.InvokeAsync("SetRegistryValueInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    value}, this.SetRegistryValueInGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion hook for SetRegistryValueInGuestAsync.
    /// </summary>
    private void OnSetRegistryValueInGuestOperationCompleted(object arg) {
        if ((this.SetRegistryValueInGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only the error, the cancel flag and userState reach the handler.
            this.SetRegistryValueInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public GuestRegValueSpec[] ListRegistryValuesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool expandStrings, string matchPattern) {
        // expandStrings and matchPattern are boxed and sent after keyName, in the order
        // ListRegistryValuesInGuest declares them.
        object[] results = this.Invoke("ListRegistryValuesInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    expandStrings,
                    matchPattern});
        // Index zero holds the value records, which use the same GuestRegValueSpec type that
        // SetRegistryValueInGuest sends.
        return ((GuestRegValueSpec[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginListRegistryValuesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool expandStrings, string matchPattern, System.AsyncCallback callback, object asyncState) {
        // Starts the listing without blocking and keeps the blocking method's parameter order.
        return this.BeginInvoke("ListRegistryValuesInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    expandStrings,
                    matchPattern}, callback, asyncState);
    }
    
    /// <remarks/>
    public GuestRegValueSpec[] EndListRegistryValuesInGuest(System.IAsyncResult asyncResult) {
        // Waits for the call and rethrows any fault from it.
        object[] results = this.EndInvoke(asyncResult);
        // Returns the value records from index zero.
        return ((GuestRegValueSpec[])(results[0]));
    }
    
    /// <remarks/>
    public void ListRegistryValuesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool expandStrings, string matchPattern) {
        // Forwards with a null userState.
        this.ListRegistryValuesInGuestAsync(_this, vm, auth, keyName, expandStrings, matchPattern, null);
    }
    
    /// <remarks/>
    public void ListRegistryValuesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool expandStrings, string matchPattern, object userState) {
        // Caches the completion delegate on the first async listing.
        if ((this.ListRegistryValuesInGuestOperationCompleted == null)) {
            this.ListRegistryValuesInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListRegistryValuesInGuestOperationCompleted);
        }
        // The parameter array matches the blocking call position for position.
        this.InvokeAsync("ListRegistryValuesInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    keyName,
                    expandStrings,
                    matchPattern}, this.ListRegistryValuesInGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion hook for ListRegistryValuesInGuestAsync.
    /// </summary>
    private void OnListRegistryValuesInGuestOperationCompleted(object arg) {
        if ((this.ListRegistryValuesInGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed whole, so the value records are at index zero of the typed event
            // args.
            this.ListRegistryValuesInGuestCompleted(this, new ListRegistryValuesInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DeleteRegistryValueInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueNameSpec valueName) {
        // Sends the value name spec after auth. The operation returns nothing, so an exception is
        // the only failure signal.
        this.Invoke("DeleteRegistryValueInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    valueName});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDeleteRegistryValueInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueNameSpec valueName, System.AsyncCallback callback, object asyncState) {
        // Starts the delete without blocking; pair it with EndDeleteRegistryValueInGuest to
        // observe the outcome.
        return this.BeginInvoke("DeleteRegistryValueInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    valueName}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndDeleteRegistryValueInGuest(System.IAsyncResult asyncResult) {
        // Waits for the delete started by BeginDeleteRegistryValueInGuest and rethrows any fault
        // it raised.
        this.EndInvoke(asyncResult);
    }
}
