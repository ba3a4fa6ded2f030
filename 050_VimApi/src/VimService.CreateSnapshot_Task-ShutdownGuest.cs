/*
 * Sends a set of virtual-machine operations (snapshot creation, revert, removal and consolidation,
 * reconfiguration, upgrade, OVF environment extraction, power changes, reset and guest shutdown)
 * as SOAP requests in the urn:vim25 namespace, using the SoapHttpClientProtocol machinery the
 * class inherits. Most operations come in several forms that share one wire format: a blocking
 * call built on Invoke, a Begin/End pair built on BeginInvoke and EndInvoke, and an event-based
 * form built on InvokeAsync. In the event-based form, completion goes through a SendOrPostCallback
 * field that is created on first use, then to a private handler that raises the matching Completed
 * event. The forms pass the operation name as a string, and the base class uses that string to
 * find the attributed method whose signature and attributes decide how the arguments become XML.
 */
using System;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class VimService : SoapHttpClientProtocol {

    /// <summary>
    /// The first argument is the SOAP action header value. Literal use with Wrapped style means the
    /// request body is one element named after the operation, with one child per parameter in
    /// declared order, and the reply's returnval element is read back as the return value. The
    /// Begin and Async variants pass only the name, so these attributes also set their format.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference CreateSnapshot_Task(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce) {
        // Invoke matches the array to this method's parameters by position, so the order and count
        // must follow the signature exactly. It blocks until the reply arrives and throws a
        // SoapException when the server answers with a fault. For example, (vm, "pre-patch", "",
        // true, false) sends five child elements, from _this through quiesce.
        object[] results = Invoke("CreateSnapshot_Task", new object[] {
                    _this,
                    name,
                    description,
                    memory,
                    quiesce});
        // Element zero of the results holds the deserialized returnval. If a reply lacks that
        // element, the slot is null, and the cast passes the null through rather than throwing.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Starts the same request without blocking the caller. The callback runs once the reply
    /// arrives, and the returned IAsyncResult must then be handed to EndCreateSnapshot_Task to
    /// collect the reference or the error.
    /// </summary>
    public System.IAsyncResult BeginCreateSnapshot_Task(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("CreateSnapshot_Task", new object[] {
                    _this,
                    name,
                    description,
                    memory,
                    quiesce}, callback, asyncState);
    }
    
    public ManagedObjectReference EndCreateSnapshot_Task(System.IAsyncResult asyncResult) {
        // EndInvoke waits if the request is still running and rethrows any fault or transport
        // error from it. Errors therefore surface here, not in the Begin call.
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Supplies a null userState, so the Completed event reports a null UserState. With this
    /// overload, overlapping calls can't be told apart through the event arguments.
    /// </summary>
    public void CreateSnapshot_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce) {
        this.CreateSnapshot_TaskAsync(_this, name, description, memory, quiesce, null);
    }
    
    public void CreateSnapshot_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce, object userState) {
        // The delegate is built once per instance, on the first event-based call for this
        // operation, and reused by every later call. It always points at the private completion
        // handler below.
        if ((this.CreateSnapshot_TaskOperationCompleted == null)) {
            this.CreateSnapshot_TaskOperationCompleted = new SendOrPostCallback(this.OnCreateSnapshot_TaskOperationCompleted);
        }
        // InvokeAsync returns at once. On completion, the base class posts the callback through
        // the synchronization context captured at this call, so on a UI context the event is
        // raised on the calling thread. userState travels with the call and is also the token
        // CancelAsync accepts.
        this.InvokeAsync("CreateSnapshot_Task", new object[] {
                    _this,
                    name,
                    description,
                    memory,
                    quiesce}, this.CreateSnapshot_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Receives the InvokeCompletedEventArgs built by the base class. When nothing has subscribed
    /// to CreateSnapshot_TaskCompleted, the result and any error of the call are dropped without
    /// notice.
    /// </summary>
    private void OnCreateSnapshot_TaskOperationCompleted(object arg) {
        if ((this.CreateSnapshot_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // Repackages the raw results array, error, cancellation flag and user state into the
            // operation-specific argument type before raising the event with this client as
            // sender.
            this.CreateSnapshot_TaskCompleted(this, new CreateSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same request shape as CreateSnapshot_Task except for the last parameter: a
    /// VirtualMachineGuestQuiesceSpec object is serialized as a nested element where the other form
    /// sends a bool.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference CreateSnapshotEx_Task(ManagedObjectReference _this, string name, string description, bool memory, VirtualMachineGuestQuiesceSpec quiesceSpec) {
        // The spec object sits at the fifth position, matching the signature. Its inner elements
        // come from its type's own XmlSerializer mapping, not from anything in this method.
        object[] results = Invoke("CreateSnapshotEx_Task", new object[] {
                    _this,
                    name,
                    description,
                    memory,
                    quiesceSpec});
        // The cast follows the returnval mapping declared on this method. A returnval of another
        // type would fail here with an InvalidCastException.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Uses the operation name "CreateSnapshotEx_Task", so the request is formatted by the
    /// attributed synchronous method of that name, not by this method's own signature.
    /// </summary>
    public System.IAsyncResult BeginCreateSnapshotEx_Task(ManagedObjectReference _this, string name, string description, bool memory, VirtualMachineGuestQuiesceSpec quiesceSpec, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("CreateSnapshotEx_Task", new object[] {
                    _this,
                    name,
                    description,
                    memory,
                    quiesceSpec}, callback, asyncState);
    }
    
    /// <summary>
    /// Must receive the IAsyncResult returned by BeginCreateSnapshotEx_Task. EndInvoke resolves the
    /// pending call through that object, and a fault from the call is thrown from here.
    /// </summary>
    public ManagedObjectReference EndCreateSnapshotEx_Task(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void CreateSnapshotEx_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, VirtualMachineGuestQuiesceSpec quiesceSpec) {
        // Forwards with a null userState to the overload below.
        this.CreateSnapshotEx_TaskAsync(_this, name, description, memory, quiesceSpec, null);
    }
    
    public void CreateSnapshotEx_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, VirtualMachineGuestQuiesceSpec quiesceSpec, object userState) {
        // This operation has its own callback field, so completions of this operation never reach
        // the handlers of other operations.
        if ((this.CreateSnapshotEx_TaskOperationCompleted == null)) {
            this.CreateSnapshotEx_TaskOperationCompleted = new SendOrPostCallback(this.OnCreateSnapshotEx_TaskOperationCompleted);
        }
        // The argument array mirrors the synchronous method's parameter order. Reordering it
        // without changing that signature would put values into the wrong elements.
        this.InvokeAsync("CreateSnapshotEx_Task", new object[] {
                    _this,
                    name,
                    description,
                    memory,
                    quiesceSpec}, this.CreateSnapshotEx_TaskOperationCompleted, userState);
    }
    
    private void OnCreateSnapshotEx_TaskOperationCompleted(object arg) {
        // The null check makes subscription optional. Without a subscriber, the completion is
        // discarded.
        if ((this.CreateSnapshotEx_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.CreateSnapshotEx_TaskCompleted(this, new CreateSnapshotEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The flag suppressPowerOnSpecified carries XmlIgnore, so it never becomes an element itself.
    /// Following the XmlSerializer Specified convention, when the flag is false the suppressPowerOn
    /// element is left out entirely. For example, (vm, null, true, false) sends no suppressPowerOn
    /// element, while (vm, null, true, true) sends it as true. A null host is also omitted from the
    /// request.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference RevertToCurrentSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, [XmlIgnore()] bool suppressPowerOnSpecified) {
        // The Specified flag still occupies its own slot in the array, because the array is
        // matched to the signature by position even for parameters that are not written out.
        object[] results = Invoke("RevertToCurrentSnapshot_Task", new object[] {
                    _this,
                    host,
                    suppressPowerOn,
                    suppressPowerOnSpecified});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// These parameters carry no XmlIgnore. The wire format is still taken from the synchronous
    /// method found by the name "RevertToCurrentSnapshot_Task".
    /// </summary>
    public System.IAsyncResult BeginRevertToCurrentSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("RevertToCurrentSnapshot_Task", new object[] {
                    _this,
                    host,
                    suppressPowerOn,
                    suppressPowerOnSpecified}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke returns the same results array the blocking call gets, so element zero is again
    /// the returnval reference.
    /// </summary>
    public ManagedObjectReference EndRevertToCurrentSnapshot_Task(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void RevertToCurrentSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified) {
        // Passes null as userState. The Completed event arguments then carry no caller token.
        this.RevertToCurrentSnapshot_TaskAsync(_this, host, suppressPowerOn, suppressPowerOnSpecified, null);
    }
    
    public void RevertToCurrentSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, object userState) {
        // Created lazily, like the other callback fields, and kept for the life of the client
        // instance.
        if ((this.RevertToCurrentSnapshot_TaskOperationCompleted == null)) {
            this.RevertToCurrentSnapshot_TaskOperationCompleted = new SendOrPostCallback(this.OnRevertToCurrentSnapshot_TaskOperationCompleted);
        }
        this.InvokeAsync("RevertToCurrentSnapshot_Task", new object[] {
                    _this,
                    host,
                    suppressPowerOn,
                    suppressPowerOnSpecified}, this.RevertToCurrentSnapshot_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raised through the posted callback after the request finishes, whether it succeeded, faulted
    /// or was cancelled. Subscribers have to inspect Error and Cancelled before reading results.
    /// </summary>
    private void OnRevertToCurrentSnapshot_TaskOperationCompleted(object arg) {
        if ((this.RevertToCurrentSnapshot_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.RevertToCurrentSnapshot_TaskCompleted(this, new RevertToCurrentSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Uses the same Specified pattern as the revert call: when consolidateSpecified is false, the
    /// consolidate element is omitted, so (vm, false, false) and (vm, true, false) produce
    /// identical requests.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference RemoveAllSnapshots_Task(ManagedObjectReference _this, bool consolidate, [XmlIgnore()] bool consolidateSpecified) {
        // The three-slot array must keep consolidateSpecified last, matching the signature, even
        // though that slot only controls whether consolidate is emitted.
        object[] results = Invoke("RemoveAllSnapshots_Task", new object[] {
                    _this,
                    consolidate,
                    consolidateSpecified});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Starts the removal request asynchronously. Fault handling is deferred to
    /// EndRemoveAllSnapshots_Task.
    /// </summary>
    public System.IAsyncResult BeginRemoveAllSnapshots_Task(ManagedObjectReference _this, bool consolidate, bool consolidateSpecified, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("RemoveAllSnapshots_Task", new object[] {
                    _this,
                    consolidate,
                    consolidateSpecified}, callback, asyncState);
    }
    
    /// <summary>
    /// Skipping this call leaves any fault from the request unobserved.
    /// </summary>
    public ManagedObjectReference EndRemoveAllSnapshots_Task(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void RemoveAllSnapshots_TaskAsync(ManagedObjectReference _this, bool consolidate, bool consolidateSpecified) {
        this.RemoveAllSnapshots_TaskAsync(_this, consolidate, consolidateSpecified, null);
    }
    
    /// <summary>
    /// Two overloads exist so callers can omit userState. The one without it forwards here with
    /// null.
    /// </summary>
    public void RemoveAllSnapshots_TaskAsync(ManagedObjectReference _this, bool consolidate, bool consolidateSpecified, object userState) {
        if ((this.RemoveAllSnapshots_TaskOperationCompleted == null)) {
            this.RemoveAllSnapshots_TaskOperationCompleted = new SendOrPostCallback(this.OnRemoveAllSnapshots_TaskOperationCompleted);
        }
        this.InvokeAsync("RemoveAllSnapshots_Task", new object[] {
                    _this,
                    consolidate,
                    consolidateSpecified}, this.RemoveAllSnapshots_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the base-class completion data into RemoveAllSnapshots_TaskCompletedEventArgs only
    /// when a subscriber exists, so no argument object is built otherwise.
    /// </summary>
    private void OnRemoveAllSnapshots_TaskOperationCompleted(object arg) {
        if ((this.RemoveAllSnapshots_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.RemoveAllSnapshots_TaskCompleted(this, new RemoveAllSnapshots_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Takes only the target reference. The request body is a single wrapped element holding that
    /// reference.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference ConsolidateVMDisks_Task(ManagedObjectReference _this) {
        // A one-element array still has to be supplied, because Invoke always maps an array onto
        // the parameter list.
        object[] results = Invoke("ConsolidateVMDisks_Task", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Same asynchronous pattern as the other Begin methods, with only the target reference as
    /// payload.
    /// </summary>
    public System.IAsyncResult BeginConsolidateVMDisks_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("ConsolidateVMDisks_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    public ManagedObjectReference EndConsolidateVMDisks_Task(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void ConsolidateVMDisks_TaskAsync(ManagedObjectReference _this) {
        this.ConsolidateVMDisks_TaskAsync(_this, null);
    }
    
    public void ConsolidateVMDisks_TaskAsync(ManagedObjectReference _this, object userState) {
        // The field check runs on every call, but the delegate is assigned just once.
        if ((this.ConsolidateVMDisks_TaskOperationCompleted == null)) {
            this.ConsolidateVMDisks_TaskOperationCompleted = new SendOrPostCallback(this.OnConsolidateVMDisks_TaskOperationCompleted);
        }
        this.InvokeAsync("ConsolidateVMDisks_Task", new object[] {
                    _this}, this.ConsolidateVMDisks_TaskOperationCompleted, userState);
    }
    
    private void OnConsolidateVMDisks_TaskOperationCompleted(object arg) {
        if ((this.ConsolidateVMDisks_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.ConsolidateVMDisks_TaskCompleted(this, new ConsolidateVMDisks_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Another single-argument operation. Its request differs from ConsolidateVMDisks_Task only in
    /// the operation name and the action routing.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference EstimateStorageForConsolidateSnapshots_Task(ManagedObjectReference _this) {
        object[] results = Invoke("EstimateStorageForConsolidateSnapshots_Task", new object[] {
                    _this});
        // As elsewhere, the return value is whatever reference arrives in returnval, unchanged by
        // this client.
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginEstimateStorageForConsolidateSnapshots_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("EstimateStorageForConsolidateSnapshots_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    public ManagedObjectReference EndEstimateStorageForConsolidateSnapshots_Task(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void EstimateStorageForConsolidateSnapshots_TaskAsync(ManagedObjectReference _this) {
        this.EstimateStorageForConsolidateSnapshots_TaskAsync(_this, null);
    }
    
    /// <summary>
    /// Starts the request without blocking. Results come back only through
    /// EstimateStorageForConsolidateSnapshots_TaskCompleted.
    /// </summary>
    public void EstimateStorageForConsolidateSnapshots_TaskAsync(ManagedObjectReference _this, object userState) {
        if ((this.EstimateStorageForConsolidateSnapshots_TaskOperationCompleted == null)) {
            this.EstimateStorageForConsolidateSnapshots_TaskOperationCompleted = new SendOrPostCallback(this.OnEstimateStorageForConsolidateSnapshots_TaskOperationCompleted);
        }
        this.InvokeAsync("EstimateStorageForConsolidateSnapshots_Task", new object[] {
                    _this}, this.EstimateStorageForConsolidateSnapshots_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// This is the only path by which an error from the event-based call reaches caller code, and
    /// it needs a subscriber to do so.
    /// </summary>
    private void OnEstimateStorageForConsolidateSnapshots_TaskOperationCompleted(object arg) {
        if ((this.EstimateStorageForConsolidateSnapshots_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.EstimateStorageForConsolidateSnapshots_TaskCompleted(this, new EstimateStorageForConsolidateSnapshots_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The spec is serialized as a nested element using its type's mapping. Which of its fields
    /// appear in the request depends on that mapping, not on this method.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference ReconfigVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec) {
        // The target and spec go in signature order. Invoke throws on a fault before any result is
        // returned.
        object[] results = Invoke("ReconfigVM_Task", new object[] {
                    _this,
                    spec});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// The spec object is captured in the argument array at this point, and serialization happens
    /// as part of the request the Begin call starts.
    /// </summary>
    public System.IAsyncResult BeginReconfigVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("ReconfigVM_Task", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    public ManagedObjectReference EndReconfigVM_Task(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void ReconfigVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec) {
        this.ReconfigVM_TaskAsync(_this, spec, null);
    }
    
    /// <summary>
    /// Lazily binds OnReconfigVM_TaskOperationCompleted, then queues the request.
    /// </summary>
    public void ReconfigVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec, object userState) {
        if ((this.ReconfigVM_TaskOperationCompleted == null)) {
            this.ReconfigVM_TaskOperationCompleted = new SendOrPostCallback(this.OnReconfigVM_TaskOperationCompleted);
        }
        this.InvokeAsync("ReconfigVM_Task", new object[] {
                    _this,
                    spec}, this.ReconfigVM_TaskOperationCompleted, userState);
    }
    
    private void OnReconfigVM_TaskOperationCompleted(object arg) {
        if ((this.ReconfigVM_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.ReconfigVM_TaskCompleted(this, new ReconfigVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Sends the version string as its own element. A null version is left out of the request
    /// rather than sent as an empty element.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference UpgradeVM_Task(ManagedObjectReference _this, string version) {
        object[] results = Invoke("UpgradeVM_Task", new object[] {
                    _this,
                    version});
        // The reply's returnval is cast to a reference, like the other task-style calls.
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginUpgradeVM_Task(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("UpgradeVM_Task", new object[] {
                    _this,
                    version}, callback, asyncState);
    }
    
    public ManagedObjectReference EndUpgradeVM_Task(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void UpgradeVM_TaskAsync(ManagedObjectReference _this, string version) {
        this.UpgradeVM_TaskAsync(_this, version, null);
    }
    
    /// <summary>
    /// userState is the value later exposed as UserState on UpgradeVM_TaskCompletedEventArgs.
    /// </summary>
    public void UpgradeVM_TaskAsync(ManagedObjectReference _this, string version, object userState) {
        if ((this.UpgradeVM_TaskOperationCompleted == null)) {
            this.UpgradeVM_TaskOperationCompleted = new SendOrPostCallback(this.OnUpgradeVM_TaskOperationCompleted);
        }
        this.InvokeAsync("UpgradeVM_Task", new object[] {
                    _this,
                    version}, this.UpgradeVM_TaskOperationCompleted, userState);
    }
    
    private void OnUpgradeVM_TaskOperationCompleted(object arg) {
        if ((this.UpgradeVM_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.UpgradeVM_TaskCompleted(this, new UpgradeVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Unlike the neighbouring operations, this one returns a string; the returnval element is
    /// deserialized as text, not as a reference.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public string ExtractOvfEnvironment(ManagedObjectReference _this) {
        object[] results = Invoke("ExtractOvfEnvironment", new object[] {
                    _this});
        // A missing returnval yields null here rather than an empty string.
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginExtractOvfEnvironment(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("ExtractOvfEnvironment", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// Casts to string for the same reason as the blocking form, so both forms return the same
    /// value for the same reply.
    /// </summary>
    public string EndExtractOvfEnvironment(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void ExtractOvfEnvironmentAsync(ManagedObjectReference _this) {
        this.ExtractOvfEnvironmentAsync(_this, null);
    }
    
    public void ExtractOvfEnvironmentAsync(ManagedObjectReference _this, object userState) {
        if ((this.ExtractOvfEnvironmentOperationCompleted == null)) {
            this.ExtractOvfEnvironmentOperationCompleted = new SendOrPostCallback(this.OnExtractOvfEnvironmentOperationCompleted);
        }
        this.InvokeAsync("ExtractOvfEnvironment", new object[] {
                    _this}, this.ExtractOvfEnvironmentOperationCompleted, userState);
    }
    
    /// <summary>
    /// Subscribers receive the string inside the results that
    /// ExtractOvfEnvironmentCompletedEventArgs wraps.
    /// </summary>
    private void OnExtractOvfEnvironmentOperationCompleted(object arg) {
        if ((this.ExtractOvfEnvironmentCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.ExtractOvfEnvironmentCompleted(this, new ExtractOvfEnvironmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The host reference is optional on the wire: passing null omits the host element, and the
    /// request then carries only the target.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference PowerOnVM_Task(ManagedObjectReference _this, ManagedObjectReference host) {
        // Two slots, in signature order, with host second.
        object[] results = Invoke("PowerOnVM_Task", new object[] {
                    _this,
                    host});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginPowerOnVM_Task(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("PowerOnVM_Task", new object[] {
                    _this,
                    host}, callback, asyncState);
    }
    
    public ManagedObjectReference EndPowerOnVM_Task(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void PowerOnVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host) {
        this.PowerOnVM_TaskAsync(_this, host, null);
    }
    
    /// <summary>
    /// Same lazy callback setup, tied to OnPowerOnVM_TaskOperationCompleted.
    /// </summary>
    public void PowerOnVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
        if ((this.PowerOnVM_TaskOperationCompleted == null)) {
            this.PowerOnVM_TaskOperationCompleted = new SendOrPostCallback(this.OnPowerOnVM_TaskOperationCompleted);
        }
        this.InvokeAsync("PowerOnVM_Task", new object[] {
                    _this,
                    host}, this.PowerOnVM_TaskOperationCompleted, userState);
    }
    
    private void OnPowerOnVM_TaskOperationCompleted(object arg) {
        if ((this.PowerOnVM_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.PowerOnVM_TaskCompleted(this, new PowerOnVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The power-off, suspend and reset operations share one shape: a single target argument and a
    /// returned reference. Each routes through its own action and callback field.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference PowerOffVM_Task(ManagedObjectReference _this) {
        object[] results = Invoke("PowerOffVM_Task", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginPowerOffVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("PowerOffVM_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    public ManagedObjectReference EndPowerOffVM_Task(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void PowerOffVM_TaskAsync(ManagedObjectReference _this) {
        this.PowerOffVM_TaskAsync(_this, null);
    }
    
    public void PowerOffVM_TaskAsync(ManagedObjectReference _this, object userState) {
        if ((this.PowerOffVM_TaskOperationCompleted == null)) {
            this.PowerOffVM_TaskOperationCompleted = new SendOrPostCallback(this.OnPowerOffVM_TaskOperationCompleted);
        }
        // Queued like the other event-based calls; completion reaches PowerOffVM_TaskCompleted.
        this.InvokeAsync("PowerOffVM_Task", new object[] {
                    _this}, this.PowerOffVM_TaskOperationCompleted, userState);
    }
    
    private void OnPowerOffVM_TaskOperationCompleted(object arg) {
        if ((this.PowerOffVM_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.PowerOffVM_TaskCompleted(this, new PowerOffVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Differs from the power-off call only in the operation name sent.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference SuspendVM_Task(ManagedObjectReference _this) {
        object[] results = Invoke("SuspendVM_Task", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginSuspendVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("SuspendVM_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// Throws any fault from the suspend request instead of returning.
    /// </summary>
    public ManagedObjectReference EndSuspendVM_Task(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void SuspendVM_TaskAsync(ManagedObjectReference _this) {
        this.SuspendVM_TaskAsync(_this, null);
    }
    
    public void SuspendVM_TaskAsync(ManagedObjectReference _this, object userState) {
        if ((this.SuspendVM_TaskOperationCompleted == null)) {
            this.SuspendVM_TaskOperationCompleted = new SendOrPostCallback(this.OnSuspendVM_TaskOperationCompleted);
        }
        this.InvokeAsync("SuspendVM_Task", new object[] {
                    _this}, this.SuspendVM_TaskOperationCompleted, userState);
    }
    
    private void OnSuspendVM_TaskOperationCompleted(object arg) {
        if ((this.SuspendVM_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.SuspendVM_TaskCompleted(this, new SuspendVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Single-argument reset request whose returnval is cast to a reference.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference ResetVM_Task(ManagedObjectReference _this) {
        object[] results = Invoke("ResetVM_Task", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginResetVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("ResetVM_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    public ManagedObjectReference EndResetVM_Task(System.IAsyncResult asyncResult) {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void ResetVM_TaskAsync(ManagedObjectReference _this) {
        this.ResetVM_TaskAsync(_this, null);
    }
    
    public void ResetVM_TaskAsync(ManagedObjectReference _this, object userState) {
        if ((this.ResetVM_TaskOperationCompleted == null)) {
            this.ResetVM_TaskOperationCompleted = new SendOrPostCallback(this.OnResetVM_TaskOperationCompleted);
        }
        this.InvokeAsync("ResetVM_Task", new object[] {
                    _this}, this.ResetVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Dropped silently when ResetVM_TaskCompleted has no subscriber.
    /// </summary>
    private void OnResetVM_TaskOperationCompleted(object arg) {
        if ((this.ResetVM_TaskCompleted != null)) {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            this.ResetVM_TaskCompleted(this, new ResetVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// No return attribute appears because the method is void. Any content in the reply body is not
    /// turned into a value for the caller.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void ShutdownGuest(ManagedObjectReference _this) {
        // The results array from Invoke is discarded. A SOAP fault still throws, so a normal
        // return means the server answered without one.
        Invoke("ShutdownGuest", new object[] {
                    _this});
    }
    
    /// <summary>
    /// Starts the shutdown request without waiting for the reply.
    /// </summary>
    public System.IAsyncResult BeginShutdownGuest(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return BeginInvoke("ShutdownGuest", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// Produces no value but must still be called, because it is the only point where a fault from
    /// the Begin call is thrown.
    /// </summary>
    public void EndShutdownGuest(System.IAsyncResult asyncResult) {
        EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Forwards to the overload that takes a userState, passing null as that state.
    /// </summary>
    public void ShutdownGuestAsync(ManagedObjectReference _this) {
        this.ShutdownGuestAsync(_this, null);
    }
}
