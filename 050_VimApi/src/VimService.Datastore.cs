/*
 * Client-side SOAP calls for the urn:vim25 service that create, expand, resize and remove
 * datastores, toggle clustered VMDK support, set a datastore principal, resolve unresolved VMFS
 * volumes and read or change host date and time settings. Most operations come in three forms: a
 * blocking method carrying SoapDocumentMethod that calls Invoke, a Begin/End pair built on
 * BeginInvoke/EndInvoke, and ...Async overloads built on InvokeAsync. The Async form stores a
 * SendOrPostCallback in a per-operation field, created on first use. That callback reaches a
 * private On...OperationCompleted handler, which repackages InvokeCompletedEventArgs and raises
 * the public Completed event. The base class finds each operation's SOAP metadata by the string
 * name, so every string must equal the attributed blocking method's name, and every argument array
 * must follow that method's parameter order.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class VimService : SoapHttpClientProtocol
{
    /// <summary>
    /// InvokeAsync hands this handler an InvokeCompletedEventArgs once the
    /// EnableClusteredVmdkSupport exchange ends. A plain AsyncCompletedEventArgs has no result
    /// slot, so only Error, Cancelled and UserState are passed on and the Results array is dropped.
    /// </summary>
    private void OnEnableClusteredVmdkSupportOperationCompleted(object arg)
    {
        // With no subscriber the completion is discarded, and so is any Error it carries. A caller
        // has to attach to the event before the call finishes, and in practice before starting it,
        // or a failure goes unseen.
        if (EnableClusteredVmdkSupportCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            EnableClusteredVmdkSupportCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void DisableClusteredVmdkSupport(ManagedObjectReference _this, ManagedObjectReference datastore)
    {
        // Invoke serializes the array in order, sends the request and throws a SoapException if
        // the server answers with a fault. There is no return value, so success simply means no
        // exception was thrown.
        Invoke("DisableClusteredVmdkSupport", new object[] { _this, datastore });
    }

    /// <summary>
    /// Starts the same request and returns an IAsyncResult at once. The callback runs when the
    /// response arrives, and asyncState comes back through IAsyncResult.AsyncState.
    /// </summary>
    public IAsyncResult BeginDisableClusteredVmdkSupport(ManagedObjectReference _this, ManagedObjectReference datastore, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("DisableClusteredVmdkSupport", new object[] { _this, datastore }, callback, asyncState);
    }

    /// <summary>
    /// The asyncResult must come from BeginDisableClusteredVmdkSupport. EndInvoke blocks until the
    /// exchange is done, and a fault or transport error is thrown here, not in Begin.
    /// </summary>
    public void EndDisableClusteredVmdkSupport(IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <summary>
    /// Passes a null userState, so a completion handler cannot tell this call apart from others by
    /// UserState.
    /// </summary>
    public void DisableClusteredVmdkSupportAsync(ManagedObjectReference _this, ManagedObjectReference datastore)
    {
        DisableClusteredVmdkSupportAsync(_this, datastore, null);
    }

    public void DisableClusteredVmdkSupportAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState)
    {
        // Built once and kept in a field, so every later call reuses the same delegate pointing at
        // OnDisableClusteredVmdkSupportOperationCompleted.
        if (DisableClusteredVmdkSupportOperationCompleted == null)
        {
            DisableClusteredVmdkSupportOperationCompleted = new SendOrPostCallback(OnDisableClusteredVmdkSupportOperationCompleted);
        }
        // Returns at once. On completion the library posts the callback through the
        // synchronization context captured here, so a UI caller's handler runs on that caller's
        // thread. The same userState is what CancelAsync takes to cancel this call.
        InvokeAsync("DisableClusteredVmdkSupport", new object[] { _this, datastore }, DisableClusteredVmdkSupportOperationCompleted, userState);
    }

    private void OnDisableClusteredVmdkSupportOperationCompleted(object arg)
    {
        if (DisableClusteredVmdkSupportCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            DisableClusteredVmdkSupportCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// XmlElement("returnval") tells the serializer to read the response child named returnval into
    /// the first slot of the results array.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference ExpandVmfsDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExpandSpec spec)
    {
        // The array order _this, datastore, spec mirrors the signature. Reordering it would send
        // the wrapped child elements in the wrong sequence.
        object[] results = Invoke("ExpandVmfsDatastore", new object[] { _this, datastore, spec });
        // The only out value is returnval, so results holds one entry. A response with one
        // returnval element gives results.Length 1, and this cast hands back that reference.
        return (ManagedObjectReference)results[0];
    }

    public IAsyncResult BeginExpandVmfsDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExpandSpec spec, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("ExpandVmfsDatastore", new object[] { _this, datastore, spec }, callback, asyncState);
    }

    /// <summary>
    /// EndInvoke yields the same results array that Invoke would, so the reference is unpacked the
    /// same way at index 0.
    /// </summary>
    public ManagedObjectReference EndExpandVmfsDatastore(IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return (ManagedObjectReference)results[0];
    }

    public void ExpandVmfsDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExpandSpec spec)
    {
        ExpandVmfsDatastoreAsync(_this, datastore, spec, null);
    }

    /// <summary>
    /// Same lazy delegate setup as the other Async forms. The spec object travels inside the boxed
    /// argument array and is serialized only when the request is written.
    /// </summary>
    public void ExpandVmfsDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExpandSpec spec, object userState)
    {
        if (ExpandVmfsDatastoreOperationCompleted == null)
        {
            ExpandVmfsDatastoreOperationCompleted = new SendOrPostCallback(OnExpandVmfsDatastoreOperationCompleted);
        }
        InvokeAsync("ExpandVmfsDatastore", new object[] { _this, datastore, spec }, ExpandVmfsDatastoreOperationCompleted, userState);
    }

    private void OnExpandVmfsDatastoreOperationCompleted(object arg)
    {
        if (ExpandVmfsDatastoreCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            // Unlike the void operations, this handler passes the raw Results array into
            // ExpandVmfsDatastoreCompletedEventArgs together with Error and Cancelled, so
            // subscribers can reach the returned reference.
            ExpandVmfsDatastoreCompleted(this, new ExpandVmfsDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference CreateNasDatastore(ManagedObjectReference _this, HostNasVolumeSpec spec)
    {
        // The whole HostNasVolumeSpec graph is serialized by XmlSerializer as the spec child, so
        // every public field or property it exposes ends up in the request.
        object[] results = Invoke("CreateNasDatastore", new object[] { _this, spec });
        return (ManagedObjectReference)results[0];
    }

    public IAsyncResult BeginCreateNasDatastore(ManagedObjectReference _this, HostNasVolumeSpec spec, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("CreateNasDatastore", new object[] { _this, spec }, callback, asyncState);
    }

    /// <summary>
    /// Pairs only with BeginCreateNasDatastore. Calling it with another operation's IAsyncResult
    /// would unpack that operation's results.
    /// </summary>
    public ManagedObjectReference EndCreateNasDatastore(IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return (ManagedObjectReference)results[0];
    }

    public void CreateNasDatastoreAsync(ManagedObjectReference _this, HostNasVolumeSpec spec)
    {
        CreateNasDatastoreAsync(_this, spec, null);
    }

    public void CreateNasDatastoreAsync(ManagedObjectReference _this, HostNasVolumeSpec spec, object userState)
    {
        if (CreateNasDatastoreOperationCompleted == null)
        {
            // The first call creates the delegate and later calls reuse it. It always routes to
            // OnCreateNasDatastoreOperationCompleted.
            CreateNasDatastoreOperationCompleted = new SendOrPostCallback(OnCreateNasDatastoreOperationCompleted);
        }
        InvokeAsync("CreateNasDatastore", new object[] { _this, spec }, CreateNasDatastoreOperationCompleted, userState);
    }

    private void OnCreateNasDatastoreOperationCompleted(object arg)
    {
        if (CreateNasDatastoreCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            // Results goes to CreateNasDatastoreCompletedEventArgs unchanged, so the returned
            // reference stays at index 0 of that array.
            CreateNasDatastoreCompleted(this, new CreateNasDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference CreateLocalDatastore(ManagedObjectReference _this, string name, string path)
    {
        // name and path are both strings and are bound by position. Swapping them still compiles
        // but sends the path in the name element and the name in the path element.
        object[] results = Invoke("CreateLocalDatastore", new object[] { _this, name, path });
        return (ManagedObjectReference)results[0];
    }

    public IAsyncResult BeginCreateLocalDatastore(ManagedObjectReference _this, string name, string path, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("CreateLocalDatastore", new object[] { _this, name, path }, callback, asyncState);
    }

    /// <summary>
    /// A fault raised by CreateLocalDatastore surfaces here as an exception, not in
    /// BeginCreateLocalDatastore.
    /// </summary>
    public ManagedObjectReference EndCreateLocalDatastore(IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return (ManagedObjectReference)results[0];
    }

    public void CreateLocalDatastoreAsync(ManagedObjectReference _this, string name, string path)
    {
        CreateLocalDatastoreAsync(_this, name, path, null);
    }

    public void CreateLocalDatastoreAsync(ManagedObjectReference _this, string name, string path, object userState)
    {
        if (CreateLocalDatastoreOperationCompleted == null)
        {
            CreateLocalDatastoreOperationCompleted = new SendOrPostCallback(OnCreateLocalDatastoreOperationCompleted);
        }
        // The argument order name, path must match the blocking method's signature, as in the
        // synchronous call.
        InvokeAsync("CreateLocalDatastore", new object[] { _this, name, path }, CreateLocalDatastoreOperationCompleted, userState);
    }

    private void OnCreateLocalDatastoreOperationCompleted(object arg)
    {
        if (CreateLocalDatastoreCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            // Results carries the created reference at index 0 into
            // CreateLocalDatastoreCompletedEventArgs.
            CreateLocalDatastoreCompleted(this, new CreateLocalDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference CreateVvolDatastore(ManagedObjectReference _this, HostDatastoreSystemVvolDatastoreSpec spec)
    {
        // The spec is the only argument besides _this; the reference read from returnval is
        // returned as is.
        object[] results = Invoke("CreateVvolDatastore", new object[] { _this, spec });
        return (ManagedObjectReference)results[0];
    }

    public IAsyncResult BeginCreateVvolDatastore(ManagedObjectReference _this, HostDatastoreSystemVvolDatastoreSpec spec, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("CreateVvolDatastore", new object[] { _this, spec }, callback, asyncState);
    }

    public ManagedObjectReference EndCreateVvolDatastore(IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return (ManagedObjectReference)results[0];
    }

    public void CreateVvolDatastoreAsync(ManagedObjectReference _this, HostDatastoreSystemVvolDatastoreSpec spec)
    {
        CreateVvolDatastoreAsync(_this, spec, null);
    }

    /// <summary>
    /// The overload taking userState is the one that does the work. The two-argument form just
    /// forwards here with null.
    /// </summary>
    public void CreateVvolDatastoreAsync(ManagedObjectReference _this, HostDatastoreSystemVvolDatastoreSpec spec, object userState)
    {
        if (CreateVvolDatastoreOperationCompleted == null)
        {
            CreateVvolDatastoreOperationCompleted = new SendOrPostCallback(OnCreateVvolDatastoreOperationCompleted);
        }
        InvokeAsync("CreateVvolDatastore", new object[] { _this, spec }, CreateVvolDatastoreOperationCompleted, userState);
    }

    private void OnCreateVvolDatastoreOperationCompleted(object arg)
    {
        if (CreateVvolDatastoreCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            // Error, Cancelled, UserState and Results are all forwarded, so a handler can check
            // Error before touching the result.
            CreateVvolDatastoreCompleted(this, new CreateVvolDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void RemoveDatastore(ManagedObjectReference _this, ManagedObjectReference datastore)
    {
        // Nothing is read back, so a missing exception is the only sign that the removal request
        // was accepted.
        Invoke("RemoveDatastore", new object[] { _this, datastore });
    }

    public IAsyncResult BeginRemoveDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("RemoveDatastore", new object[] { _this, datastore }, callback, asyncState);
    }

    public void EndRemoveDatastore(IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    public void RemoveDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore)
    {
        RemoveDatastoreAsync(_this, datastore, null);
    }

    /// <summary>
    /// Both the datastore and _this references are boxed into a fresh array on every call, so
    /// changes to them after the call are not guaranteed to be excluded from the request.
    /// </summary>
    public void RemoveDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState)
    {
        if (RemoveDatastoreOperationCompleted == null)
        {
            RemoveDatastoreOperationCompleted = new SendOrPostCallback(OnRemoveDatastoreOperationCompleted);
        }
        InvokeAsync("RemoveDatastore", new object[] { _this, datastore }, RemoveDatastoreOperationCompleted, userState);
    }

    private void OnRemoveDatastoreOperationCompleted(object arg)
    {
        if (RemoveDatastoreCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            // A void operation, so the plain AsyncCompletedEventArgs carries no result.
            RemoveDatastoreCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// maxQdepth is a long. Boxed into the argument array, it is written by the serializer as an
    /// xsd:long value.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void SetMaxQueueDepth(ManagedObjectReference _this, ManagedObjectReference datastore, long maxQdepth)
    {
        // The value is sent unchanged, so any range check happens on the server and its rejection
        // arrives as a fault.
        Invoke("SetMaxQueueDepth", new object[] { _this, datastore, maxQdepth });
    }

    public IAsyncResult BeginSetMaxQueueDepth(ManagedObjectReference _this, ManagedObjectReference datastore, long maxQdepth, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("SetMaxQueueDepth", new object[] { _this, datastore, maxQdepth }, callback, asyncState);
    }

    public void EndSetMaxQueueDepth(IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    public void SetMaxQueueDepthAsync(ManagedObjectReference _this, ManagedObjectReference datastore, long maxQdepth)
    {
        SetMaxQueueDepthAsync(_this, datastore, maxQdepth, null);
    }

    public void SetMaxQueueDepthAsync(ManagedObjectReference _this, ManagedObjectReference datastore, long maxQdepth, object userState)
    {
        if (SetMaxQueueDepthOperationCompleted == null)
        {
            SetMaxQueueDepthOperationCompleted = new SendOrPostCallback(OnSetMaxQueueDepthOperationCompleted);
        }
        // Boxing happens here too: the long becomes an object in the array passed to InvokeAsync.
        InvokeAsync("SetMaxQueueDepth", new object[] { _this, datastore, maxQdepth }, SetMaxQueueDepthOperationCompleted, userState);
    }

    private void OnSetMaxQueueDepthOperationCompleted(object arg)
    {
        if (SetMaxQueueDepthCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            SetMaxQueueDepthCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public long QueryMaxQueueDepth(ManagedObjectReference _this, ManagedObjectReference datastore)
    {
        object[] results = Invoke("QueryMaxQueueDepth", new object[] { _this, datastore });
        // results[0] holds a boxed long, and unboxing needs the exact type. A returnval of 32
        // gives results {32L}, and this returns 32.
        return (long)results[0];
    }

    public IAsyncResult BeginQueryMaxQueueDepth(ManagedObjectReference _this, ManagedObjectReference datastore, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("QueryMaxQueueDepth", new object[] { _this, datastore }, callback, asyncState);
    }

    public long EndQueryMaxQueueDepth(IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        // Same unboxing as the blocking call. Casting to int here would throw
        // InvalidCastException, because unboxing needs the exact type.
        return (long)results[0];
    }

    public void QueryMaxQueueDepthAsync(ManagedObjectReference _this, ManagedObjectReference datastore)
    {
        QueryMaxQueueDepthAsync(_this, datastore, null);
    }

    public void QueryMaxQueueDepthAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState)
    {
        if (QueryMaxQueueDepthOperationCompleted == null)
        {
            QueryMaxQueueDepthOperationCompleted = new SendOrPostCallback(OnQueryMaxQueueDepthOperationCompleted);
        }
        InvokeAsync("QueryMaxQueueDepth", new object[] { _this, datastore }, QueryMaxQueueDepthOperationCompleted, userState);
    }

    private void OnQueryMaxQueueDepthOperationCompleted(object arg)
    {
        if (QueryMaxQueueDepthCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            // The boxed long stays inside Results when it reaches
            // QueryMaxQueueDepthCompletedEventArgs.
            QueryMaxQueueDepthCompleted(this, new QueryMaxQueueDepthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference RemoveDatastoreEx_Task(ManagedObjectReference _this, [XmlElement("datastore")] ManagedObjectReference[] datastore)
    {
        object[] results = Invoke("RemoveDatastoreEx_Task", new object[] { _this, datastore });
        // Returns one reference for the whole batch, not one per datastore passed in.
        return (ManagedObjectReference)results[0];
    }

    public IAsyncResult BeginRemoveDatastoreEx_Task(ManagedObjectReference _this, ManagedObjectReference[] datastore, AsyncCallback callback, object asyncState)
    {
        // The array is passed as a single element of the argument array; the XmlElement mapping
        // comes from the blocking method's parameter, not from this signature.
        return BeginInvoke("RemoveDatastoreEx_Task", new object[] { _this, datastore }, callback, asyncState);
    }

    public ManagedObjectReference EndRemoveDatastoreEx_Task(IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return (ManagedObjectReference)results[0];
    }

    public void RemoveDatastoreEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] datastore)
    {
        RemoveDatastoreEx_TaskAsync(_this, datastore, null);
    }

    public void RemoveDatastoreEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] datastore, object userState)
    {
        if (RemoveDatastoreEx_TaskOperationCompleted == null)
        {
            RemoveDatastoreEx_TaskOperationCompleted = new SendOrPostCallback(OnRemoveDatastoreEx_TaskOperationCompleted);
        }
        // The callback field is specific to this operation, so its completions never reach the
        // handler of RemoveDatastore.
        InvokeAsync("RemoveDatastoreEx_Task", new object[] { _this, datastore }, RemoveDatastoreEx_TaskOperationCompleted, userState);
    }

    private void OnRemoveDatastoreEx_TaskOperationCompleted(object arg)
    {
        if (RemoveDatastoreEx_TaskCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            // Results holds the single returned reference, which
            // RemoveDatastoreEx_TaskCompletedEventArgs receives unchanged.
            RemoveDatastoreEx_TaskCompleted(this, new RemoveDatastoreEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void ConfigureDatastorePrincipal(ManagedObjectReference _this, string userName, string password)
    {
        // userName and password are bound by position and written as two string child elements in
        // that order.
        Invoke("ConfigureDatastorePrincipal", new object[] { _this, userName, password });
    }

    public IAsyncResult BeginConfigureDatastorePrincipal(ManagedObjectReference _this, string userName, string password, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("ConfigureDatastorePrincipal", new object[] { _this, userName, password }, callback, asyncState);
    }

    public void EndConfigureDatastorePrincipal(IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    public void ConfigureDatastorePrincipalAsync(ManagedObjectReference _this, string userName, string password)
    {
        ConfigureDatastorePrincipalAsync(_this, userName, password, null);
    }

    public void ConfigureDatastorePrincipalAsync(ManagedObjectReference _this, string userName, string password, object userState)
    {
        if (ConfigureDatastorePrincipalOperationCompleted == null)
        {
            ConfigureDatastorePrincipalOperationCompleted = new SendOrPostCallback(OnConfigureDatastorePrincipalOperationCompleted);
        }
        // Same positional order as the blocking call. Swapping the two strings still compiles but
        // sends the wrong element values.
        InvokeAsync("ConfigureDatastorePrincipal", new object[] { _this, userName, password }, ConfigureDatastorePrincipalOperationCompleted, userState);
    }

    private void OnConfigureDatastorePrincipalOperationCompleted(object arg)
    {
        if (ConfigureDatastorePrincipalCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            // Completion only reports success, failure or cancellation, since the operation has no
            // return value.
            ConfigureDatastorePrincipalCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public HostUnresolvedVmfsVolume[] QueryUnresolvedVmfsVolumes(ManagedObjectReference _this)
    {
        // The only argument is _this, so the wrapped request has a single child element.
        object[] results = Invoke("QueryUnresolvedVmfsVolumes", new object[] { _this });
        // With XmlElement on the return, repeated returnval elements are gathered into an array.
        // Three returnval elements yield a HostUnresolvedVmfsVolume[] of length 3.
        return (HostUnresolvedVmfsVolume[])results[0];
    }

    public IAsyncResult BeginQueryUnresolvedVmfsVolumes(ManagedObjectReference _this, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("QueryUnresolvedVmfsVolumes", new object[] { _this }, callback, asyncState);
    }

    public HostUnresolvedVmfsVolume[] EndQueryUnresolvedVmfsVolumes(IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        // Unpacked exactly like the blocking call, as an array cast from index 0.
        return (HostUnresolvedVmfsVolume[])results[0];
    }

    public void QueryUnresolvedVmfsVolumesAsync(ManagedObjectReference _this)
    {
        QueryUnresolvedVmfsVolumesAsync(_this, null);
    }

    public void QueryUnresolvedVmfsVolumesAsync(ManagedObjectReference _this, object userState)
    {
        if (QueryUnresolvedVmfsVolumesOperationCompleted == null)
        {
            QueryUnresolvedVmfsVolumesOperationCompleted = new SendOrPostCallback(OnQueryUnresolvedVmfsVolumesOperationCompleted);
        }
        // The one-element argument array still has to match the blocking method's single
        // parameter.
        InvokeAsync("QueryUnresolvedVmfsVolumes", new object[] { _this }, QueryUnresolvedVmfsVolumesOperationCompleted, userState);
    }

    private void OnQueryUnresolvedVmfsVolumesOperationCompleted(object arg)
    {
        if (QueryUnresolvedVmfsVolumesCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            // The array of volumes travels inside Results to
            // QueryUnresolvedVmfsVolumesCompletedEventArgs.
            QueryUnresolvedVmfsVolumesCompleted(this, new QueryUnresolvedVmfsVolumesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference ResignatureUnresolvedVmfsVolume_Task(ManagedObjectReference _this, HostUnresolvedVmfsResignatureSpec resolutionSpec)
    {
        // resolutionSpec is serialized as a child element named resolutionSpec, after the
        // parameter, and the reply's returnval reference is returned.
        object[] results = Invoke("ResignatureUnresolvedVmfsVolume_Task", new object[] { _this, resolutionSpec });
        return (ManagedObjectReference)results[0];
    }

    public IAsyncResult BeginResignatureUnresolvedVmfsVolume_Task(ManagedObjectReference _this, HostUnresolvedVmfsResignatureSpec resolutionSpec, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("ResignatureUnresolvedVmfsVolume_Task", new object[] { _this, resolutionSpec }, callback, asyncState);
    }

    /// <summary>
    /// Any fault from the resignature request is raised here.
    /// </summary>
    public ManagedObjectReference EndResignatureUnresolvedVmfsVolume_Task(IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return (ManagedObjectReference)results[0];
    }

    public void ResignatureUnresolvedVmfsVolume_TaskAsync(ManagedObjectReference _this, HostUnresolvedVmfsResignatureSpec resolutionSpec)
    {
        ResignatureUnresolvedVmfsVolume_TaskAsync(_this, resolutionSpec, null);
    }

    public void ResignatureUnresolvedVmfsVolume_TaskAsync(ManagedObjectReference _this, HostUnresolvedVmfsResignatureSpec resolutionSpec, object userState)
    {
        if (ResignatureUnresolvedVmfsVolume_TaskOperationCompleted == null)
        {
            ResignatureUnresolvedVmfsVolume_TaskOperationCompleted = new SendOrPostCallback(OnResignatureUnresolvedVmfsVolume_TaskOperationCompleted);
        }
        // The userState given here comes back as UserState on the completion event, which lets
        // overlapping calls be matched to their results.
        InvokeAsync("ResignatureUnresolvedVmfsVolume_Task", new object[] { _this, resolutionSpec }, ResignatureUnresolvedVmfsVolume_TaskOperationCompleted, userState);
    }

    private void OnResignatureUnresolvedVmfsVolume_TaskOperationCompleted(object arg)
    {
        if (ResignatureUnresolvedVmfsVolume_TaskCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            // Results, Error, Cancelled and UserState all go into
            // ResignatureUnresolvedVmfsVolume_TaskCompletedEventArgs.
            ResignatureUnresolvedVmfsVolume_TaskCompleted(this, new ResignatureUnresolvedVmfsVolume_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void UpdateDateTimeConfig(ManagedObjectReference _this, HostDateTimeConfig config)
    {
        // The whole HostDateTimeConfig is sent as the config element. Success is signalled only by
        // the absence of an exception.
        Invoke("UpdateDateTimeConfig", new object[] { _this, config });
    }

    public IAsyncResult BeginUpdateDateTimeConfig(ManagedObjectReference _this, HostDateTimeConfig config, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("UpdateDateTimeConfig", new object[] { _this, config }, callback, asyncState);
    }

    /// <summary>
    /// Blocks until the reply arrives; nothing is returned.
    /// </summary>
    public void EndUpdateDateTimeConfig(IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    public void UpdateDateTimeConfigAsync(ManagedObjectReference _this, HostDateTimeConfig config)
    {
        UpdateDateTimeConfigAsync(_this, config, null);
    }

    public void UpdateDateTimeConfigAsync(ManagedObjectReference _this, HostDateTimeConfig config, object userState)
    {
        if (UpdateDateTimeConfigOperationCompleted == null)
        {
            UpdateDateTimeConfigOperationCompleted = new SendOrPostCallback(OnUpdateDateTimeConfigOperationCompleted);
        }
        // Same shape as the other void operations: a cached callback, and arguments in signature
        // order.
        InvokeAsync("UpdateDateTimeConfig", new object[] { _this, config }, UpdateDateTimeConfigOperationCompleted, userState);
    }

    private void OnUpdateDateTimeConfigOperationCompleted(object arg)
    {
        if (UpdateDateTimeConfigCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            // Only Error, Cancelled and UserState are forwarded, since there is no result to pass
            // on.
            UpdateDateTimeConfigCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public HostDateTimeSystemTimeZone[] QueryAvailableTimeZones(ManagedObjectReference _this)
    {
        // Each returnval element becomes one HostDateTimeSystemTimeZone, so two zones in the reply
        // give an array of length 2.
        object[] results = Invoke("QueryAvailableTimeZones", new object[] { _this });
        return (HostDateTimeSystemTimeZone[])results[0];
    }

    public IAsyncResult BeginQueryAvailableTimeZones(ManagedObjectReference _this, AsyncCallback callback, object asyncState)
    {
        // Only _this goes in the argument array, matching the blocking method's single parameter.
        return BeginInvoke("QueryAvailableTimeZones", new object[] { _this }, callback, asyncState);
    }

    public HostDateTimeSystemTimeZone[] EndQueryAvailableTimeZones(IAsyncResult asyncResult)
    {
        // EndInvoke returns the deserialized array at index 0, the same as Invoke does in the
        // blocking form.
        object[] results = EndInvoke(asyncResult);
        return (HostDateTimeSystemTimeZone[])results[0];
    }
}
