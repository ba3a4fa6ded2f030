/*
 * Sends a set of remote SOAP operations through the base SoapHttpClientProtocol, most of them
 * offered in three calling styles: a blocking Invoke, a Begin/End pair built on IAsyncResult, and
 * event-based Async methods that report through a completion event. Each call packs its arguments
 * into an object array in the exact parameter order of the attributed blocking method, because the
 * base class looks that method up by the operation name string and serializes the array by
 * position against its signature. The event-based path keeps one lazily created SendOrPostCallback
 * field per operation; the base class posts it on completion to a private handler that wraps the
 * outcome into event args and raises the public event. A Begin call must be finished by the
 * matching End call, which returns slot 0 of the results or rethrows the failure.
 */
using System.CodeDom.Compiler;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class VimService : SoapHttpClientProtocol
{
    /// <remarks/>
    public IAsyncResult BeginListGuestMappedAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, AsyncCallback callback, object asyncState)
    {
        // Starts the request without blocking. The string must match a method of this class that
        // carries the SOAP attributes, since the base class finds the message layout by that name,
        // and the array order must match that method's parameters. callback runs when the reply
        // arrives, and asyncState comes back on the returned IAsyncResult.
        return BeginInvoke("ListGuestMappedAliases", new object[] { _this, vm, auth }, callback, asyncState);
    }

    /// <remarks/>
    public GuestMappedAliases[] EndListGuestMappedAliases(IAsyncResult asyncResult)
    {
        // EndInvoke waits if the call is still running and rethrows any SOAP fault or transport
        // error from it, so failures show up here and not in the Begin call. It needs the
        // IAsyncResult from the matching Begin call.
        object[] results = EndInvoke(asyncResult);
        // The wrapped response carries one return value, deserialized into slot 0. A null there
        // passes through the cast as null, so callers should check before iterating.
        return ((GuestMappedAliases[])(results[0]));
    }

    /// <remarks/>
    public void ListGuestMappedAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth)
    {
        // Forwards a null userState, so completion events from overlapping calls made through this
        // overload carry no state to tell them apart.
        ListGuestMappedAliasesAsync(_this, vm, auth, null);
    }

    /// <remarks/>
    public void ListGuestMappedAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState)
    {
        // The delegate is built on the first event-based call and kept in the field, so later
        // calls reuse one callback instead of allocating a new one each time.
        if ((ListGuestMappedAliasesOperationCompleted == null))
        {
            // Binds the private completion handler below. Only that handler turns the base class's
            // result into the public event.
            ListGuestMappedAliasesOperationCompleted = new System.Threading.SendOrPostCallback(OnListGuestMappedAliasesOperationCompleted);
        }
        // Returns at once. When the reply or an error is in, the base class posts the stored
        // callback through the synchronization context captured during this call, passing an
        // InvokeCompletedEventArgs with Results, Error, Cancelled and the given userState.
        InvokeAsync("ListGuestMappedAliases", new object[] { _this, vm, auth }, ListGuestMappedAliasesOperationCompleted, userState);
    }

    /// <summary>
    /// Runs on the context captured by InvokeAsync, so a handler subscribed from a UI thread is
    /// raised back on that thread.
    /// </summary>
    private void OnListGuestMappedAliasesOperationCompleted(object arg)
    {
        // With no subscriber, the outcome is dropped without notice, including any Error.
        // Subscribe before calling the Async method to observe failures.
        if ((ListGuestMappedAliasesCompleted != null))
        {
            // The cast holds because the base class hands its callbacks an
            // InvokeCompletedEventArgs as the argument.
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // The whole Results array is handed to the typed args so a handler can read the
            // returned aliases. Error, Cancelled and UserState are copied through unchanged.
            ListGuestMappedAliasesCompleted(this, new ListGuestMappedAliasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void ValidateCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth)
    {
        // Blocks until the server replies. The operation returns nothing, so the result array is
        // ignored, and a server fault surfaces as a SoapException thrown from Invoke.
        Invoke("ValidateCredentialsInGuest", new object[] { _this, vm, auth });
    }

    /// <remarks/>
    public IAsyncResult BeginValidateCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, AsyncCallback callback, object asyncState)
    {
        // Takes the same three arguments in the same order as the blocking call; only the
        // completion mechanism differs.
        return BeginInvoke("ValidateCredentialsInGuest", new object[] { _this, vm, auth }, callback, asyncState);
    }

    /// <remarks/>
    public void EndValidateCredentialsInGuest(IAsyncResult asyncResult)
    {
        // Nothing is returned, but this call is still needed: it finishes the operation and
        // rethrows any fault, so skipping it hides a failed validation request.
        EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void ValidateCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth)
    {
        // Same as the overload below with a null userState.
        ValidateCredentialsInGuestAsync(_this, vm, auth, null);
    }

    /// <remarks/>
    public void ValidateCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState)
    {
        // Reuses the delegate already stored for this operation after the first call.
        if ((ValidateCredentialsInGuestOperationCompleted == null))
        {
            ValidateCredentialsInGuestOperationCompleted = new System.Threading.SendOrPostCallback(OnValidateCredentialsInGuestOperationCompleted);
        }
        // Any error is not thrown here; it arrives later as the Error property of the completion
        // event.
        InvokeAsync("ValidateCredentialsInGuest", new object[] { _this, vm, auth }, ValidateCredentialsInGuestOperationCompleted, userState);
    }

    /// <summary>
    /// Unwraps the base class's completion object for this void operation.
    /// </summary>
    private void OnValidateCredentialsInGuestOperationCompleted(object arg)
    {
        if ((ValidateCredentialsInGuestCompleted != null))
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // With no return value, the plain AsyncCompletedEventArgs is enough and Results is not
            // passed on. A handler knows the call succeeded only when Error is null and Cancelled
            // is false.
            ValidateCredentialsInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public GuestAuthentication AcquireCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication requestedAuth, long sessionID, [XmlIgnore()] bool sessionIDSpecified)
    {
        // sessionIDSpecified is marked XmlIgnore, so it is not sent itself; it tells the
        // serializer whether to write the sessionID element. For example, sessionIDSpecified false
        // with sessionID 42 sends no session element at all.
        object[] results = Invoke("AcquireCredentialsInGuest", new object[] { _this, vm, requestedAuth, sessionID, sessionIDSpecified });
        // The returned GuestAuthentication is read from the returnval element declared on this
        // method.
        return ((GuestAuthentication)(results[0]));
    }

    /// <remarks/>
    public IAsyncResult BeginAcquireCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication requestedAuth, long sessionID, bool sessionIDSpecified, AsyncCallback callback, object asyncState)
    {
        // The flag must sit in the same slot as in the blocking call, right after sessionID, or
        // the positional array no longer lines up with the serialized parameters.
        return BeginInvoke("AcquireCredentialsInGuest", new object[] { _this, vm, requestedAuth, sessionID, sessionIDSpecified }, callback, asyncState);
    }

    /// <remarks/>
    public GuestAuthentication EndAcquireCredentialsInGuest(IAsyncResult asyncResult)
    {
        // Rethrows any fault from the acquire request; the IAsyncResult must come from
        // BeginAcquireCredentialsInGuest.
        object[] results = EndInvoke(asyncResult);
        // Slot 0 holds the deserialized credentials, or null if none came back.
        return ((GuestAuthentication)(results[0]));
    }

    /// <remarks/>
    public void AcquireCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication requestedAuth, long sessionID, bool sessionIDSpecified)
    {
        // Forwards a null userState; sessionIDSpecified still decides whether sessionID is sent.
        AcquireCredentialsInGuestAsync(_this, vm, requestedAuth, sessionID, sessionIDSpecified, null);
    }

    /// <remarks/>
    public void AcquireCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication requestedAuth, long sessionID, bool sessionIDSpecified, object userState)
    {
        // Creates this operation's completion delegate once and reuses it afterwards.
        if ((AcquireCredentialsInGuestOperationCompleted == null))
        {
            AcquireCredentialsInGuestOperationCompleted = new System.Threading.SendOrPostCallback(OnAcquireCredentialsInGuestOperationCompleted);
        }
        // Sends the same five-value array as the blocking call, so the optional session element
        // follows the same Specified rule.
        InvokeAsync("AcquireCredentialsInGuest", new object[] { _this, vm, requestedAuth, sessionID, sessionIDSpecified }, AcquireCredentialsInGuestOperationCompleted, userState);
    }

    private void OnAcquireCredentialsInGuestOperationCompleted(object arg)
    {
        // No subscriber means the returned credentials and any error are discarded.
        if ((AcquireCredentialsInGuestCompleted != null))
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // The typed args receive Results so a handler can read the acquired credentials from
            // them.
            AcquireCredentialsInGuestCompleted(this, new AcquireCredentialsInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void ReleaseCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth)
    {
        // Blocks for the reply; a fault is thrown as an exception and no value is returned.
        Invoke("ReleaseCredentialsInGuest", new object[] { _this, vm, auth });
    }

    /// <remarks/>
    public IAsyncResult BeginReleaseCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, AsyncCallback callback, object asyncState)
    {
        // Same three arguments and order as the blocking release call.
        return BeginInvoke("ReleaseCredentialsInGuest", new object[] { _this, vm, auth }, callback, asyncState);
    }

    /// <remarks/>
    public void EndReleaseCredentialsInGuest(IAsyncResult asyncResult)
    {
        // Finishes the release and rethrows any fault from it.
        EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void ReleaseCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth)
    {
        // Forwards a null userState to the full overload.
        ReleaseCredentialsInGuestAsync(_this, vm, auth, null);
    }

    /// <remarks/>
    public void ReleaseCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState)
    {
        // The delegate field is filled on the first call and reused after that.
        if ((ReleaseCredentialsInGuestOperationCompleted == null))
        {
            ReleaseCredentialsInGuestOperationCompleted = new System.Threading.SendOrPostCallback(OnReleaseCredentialsInGuestOperationCompleted);
        }
        InvokeAsync("ReleaseCredentialsInGuest", new object[] { _this, vm, auth }, ReleaseCredentialsInGuestOperationCompleted, userState);
    }

    /// <summary>
    /// Raises the release event with no result, since the operation returns nothing.
    /// </summary>
    private void OnReleaseCredentialsInGuestOperationCompleted(object arg)
    {
        if ((ReleaseCredentialsInGuestCompleted != null))
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // Success shows only as a null Error and Cancelled false.
            ReleaseCredentialsInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void MakeDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool createParentDirectories)
    {
        // createParentDirectories is a plain bool with no Specified flag, so its element is always
        // sent, false included. A null directoryPath is left out of the request rather than sent
        // as an empty element.
        Invoke("MakeDirectoryInGuest", new object[] { _this, vm, auth, directoryPath, createParentDirectories });
    }

    /// <remarks/>
    public IAsyncResult BeginMakeDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool createParentDirectories, AsyncCallback callback, object asyncState)
    {
        // The bool stays in the fifth slot to match the blocking method's parameters.
        return BeginInvoke("MakeDirectoryInGuest", new object[] { _this, vm, auth, directoryPath, createParentDirectories }, callback, asyncState);
    }

    /// <remarks/>
    public void EndMakeDirectoryInGuest(IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void MakeDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool createParentDirectories)
    {
        // Forwards a null userState to the full overload.
        MakeDirectoryInGuestAsync(_this, vm, auth, directoryPath, createParentDirectories, null);
    }

    /// <remarks/>
    public void MakeDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool createParentDirectories, object userState)
    {
        // Reuses the stored delegate once the first call has created it.
        if ((MakeDirectoryInGuestOperationCompleted == null))
        {
            MakeDirectoryInGuestOperationCompleted = new System.Threading.SendOrPostCallback(OnMakeDirectoryInGuestOperationCompleted);
        }
        InvokeAsync("MakeDirectoryInGuest", new object[] { _this, vm, auth, directoryPath, createParentDirectories }, MakeDirectoryInGuestOperationCompleted, userState);
    }

    private void OnMakeDirectoryInGuestOperationCompleted(object arg)
    {
        if ((MakeDirectoryInGuestCompleted != null))
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // Only Error, Cancelled and UserState are passed on; this operation has no result to
            // carry.
            MakeDirectoryInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void DeleteFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath)
    {
        // Blocks until the delete request completes; a failure in the guest comes back as a thrown
        // SOAP fault.
        Invoke("DeleteFileInGuest", new object[] { _this, vm, auth, filePath });
    }

    /// <remarks/>
    public IAsyncResult BeginDeleteFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, AsyncCallback callback, object asyncState)
    {
        // Same four arguments and order as the blocking delete call.
        return BeginInvoke("DeleteFileInGuest", new object[] { _this, vm, auth, filePath }, callback, asyncState);
    }

    /// <remarks/>
    public void EndDeleteFileInGuest(IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void DeleteFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath)
    {
        // Forwards a null userState to the full overload.
        DeleteFileInGuestAsync(_this, vm, auth, filePath, null);
    }

    /// <remarks/>
    public void DeleteFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, object userState)
    {
        if ((DeleteFileInGuestOperationCompleted == null))
        {
            DeleteFileInGuestOperationCompleted = new System.Threading.SendOrPostCallback(OnDeleteFileInGuestOperationCompleted);
        }
        // Errors are not thrown here; they reach subscribers through the Error property of the
        // completion event.
        InvokeAsync("DeleteFileInGuest", new object[] { _this, vm, auth, filePath }, DeleteFileInGuestOperationCompleted, userState);
    }

    private void OnDeleteFileInGuestOperationCompleted(object arg)
    {
        if ((DeleteFileInGuestCompleted != null))
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // Raises the completion event without a result, since the delete operation returns
            // nothing.
            DeleteFileInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void DeleteDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool recursive)
    {
        // recursive is a plain bool with no Specified flag, so false is sent explicitly rather
        // than omitted.
        Invoke("DeleteDirectoryInGuest", new object[] { _this, vm, auth, directoryPath, recursive });
    }

    /// <remarks/>
    public IAsyncResult BeginDeleteDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool recursive, AsyncCallback callback, object asyncState)
    {
        // Keeps recursive in the fifth slot so the positional array still matches the blocking
        // signature.
        return BeginInvoke("DeleteDirectoryInGuest", new object[] { _this, vm, auth, directoryPath, recursive }, callback, asyncState);
    }

    /// <remarks/>
    public void EndDeleteDirectoryInGuest(IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void DeleteDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool recursive)
    {
        DeleteDirectoryInGuestAsync(_this, vm, auth, directoryPath, recursive, null);
    }

    /// <remarks/>
    public void DeleteDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool recursive, object userState)
    {
        // The callback field is shared by every event-based call of this operation and is set only
        // once.
        if ((DeleteDirectoryInGuestOperationCompleted == null))
        {
            DeleteDirectoryInGuestOperationCompleted = new System.Threading.SendOrPostCallback(OnDeleteDirectoryInGuestOperationCompleted);
        }
        InvokeAsync("DeleteDirectoryInGuest", new object[] { _this, vm, auth, directoryPath, recursive }, DeleteDirectoryInGuestOperationCompleted, userState);
    }

    private void OnDeleteDirectoryInGuestOperationCompleted(object arg)
    {
        if ((DeleteDirectoryInGuestCompleted != null))
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // No result value; a handler tests Error and Cancelled to learn the outcome.
            DeleteDirectoryInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void MoveDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcDirectoryPath, string dstDirectoryPath)
    {
        // The source path goes before the destination path; swapping the two strings compiles but
        // reverses the move.
        Invoke("MoveDirectoryInGuest", new object[] { _this, vm, auth, srcDirectoryPath, dstDirectoryPath });
    }

    /// <remarks/>
    public IAsyncResult BeginMoveDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcDirectoryPath, string dstDirectoryPath, AsyncCallback callback, object asyncState)
    {
        // Same source-then-destination order as the blocking call.
        return BeginInvoke("MoveDirectoryInGuest", new object[] { _this, vm, auth, srcDirectoryPath, dstDirectoryPath }, callback, asyncState);
    }

    /// <remarks/>
    public void EndMoveDirectoryInGuest(IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void MoveDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcDirectoryPath, string dstDirectoryPath)
    {
        // Forwards a null userState to the full overload.
        MoveDirectoryInGuestAsync(_this, vm, auth, srcDirectoryPath, dstDirectoryPath, null);
    }

    /// <remarks/>
    public void MoveDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcDirectoryPath, string dstDirectoryPath, object userState)
    {
        if ((MoveDirectoryInGuestOperationCompleted == null))
        {
            MoveDirectoryInGuestOperationCompleted = new System.Threading.SendOrPostCallback(OnMoveDirectoryInGuestOperationCompleted);
        }
        // Completion comes back later through the stored callback on the captured context.
        InvokeAsync("MoveDirectoryInGuest", new object[] { _this, vm, auth, srcDirectoryPath, dstDirectoryPath }, MoveDirectoryInGuestOperationCompleted, userState);
    }

    private void OnMoveDirectoryInGuestOperationCompleted(object arg)
    {
        if ((MoveDirectoryInGuestCompleted != null))
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            MoveDirectoryInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void MoveFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcFilePath, string dstFilePath, bool overwrite)
    {
        // overwrite has no Specified flag, so the serializer always writes it, false included. The
        // source path precedes the destination path in the array.
        Invoke("MoveFileInGuest", new object[] { _this, vm, auth, srcFilePath, dstFilePath, overwrite });
    }

    /// <remarks/>
    public IAsyncResult BeginMoveFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcFilePath, string dstFilePath, bool overwrite, AsyncCallback callback, object asyncState)
    {
        // Six values in the same order as the blocking call, with overwrite last.
        return BeginInvoke("MoveFileInGuest", new object[] { _this, vm, auth, srcFilePath, dstFilePath, overwrite }, callback, asyncState);
    }

    /// <remarks/>
    public void EndMoveFileInGuest(IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void MoveFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcFilePath, string dstFilePath, bool overwrite)
    {
        // Forwards a null userState; overwrite is passed through unchanged.
        MoveFileInGuestAsync(_this, vm, auth, srcFilePath, dstFilePath, overwrite, null);
    }

    /// <remarks/>
    public void MoveFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcFilePath, string dstFilePath, bool overwrite, object userState)
    {
        if ((MoveFileInGuestOperationCompleted == null))
        {
            MoveFileInGuestOperationCompleted = new System.Threading.SendOrPostCallback(OnMoveFileInGuestOperationCompleted);
        }
        // Uses the same argument array as the blocking call, so the serialized message is the
        // same.
        InvokeAsync("MoveFileInGuest", new object[] { _this, vm, auth, srcFilePath, dstFilePath, overwrite }, MoveFileInGuestOperationCompleted, userState);
    }

    private void OnMoveFileInGuestOperationCompleted(object arg)
    {
        if ((MoveFileInGuestCompleted != null))
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // The move returns nothing, so only status fields reach the handler.
            MoveFileInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public string CreateTemporaryFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath)
    {
        // prefix, suffix and directoryPath are plain strings; a null one is left out of the
        // request instead of being sent empty. The created path comes back in the returnval
        // element.
        object[] results = Invoke("CreateTemporaryFileInGuest", new object[] { _this, vm, auth, prefix, suffix, directoryPath });
        // Slot 0 holds the returned path string, or null if the reply held none.
        return ((string)(results[0]));
    }

    /// <remarks/>
    public IAsyncResult BeginCreateTemporaryFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath, AsyncCallback callback, object asyncState)
    {
        // Same six arguments in the same order as the blocking call.
        return BeginInvoke("CreateTemporaryFileInGuest", new object[] { _this, vm, auth, prefix, suffix, directoryPath }, callback, asyncState);
    }

    /// <remarks/>
    public string EndCreateTemporaryFileInGuest(IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        // EndInvoke rethrows any failure before the cast, so a returned value always comes from a
        // completed call.
        return ((string)(results[0]));
    }

    /// <remarks/>
    public void CreateTemporaryFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath)
    {
        // Forwards a null userState to the full overload.
        CreateTemporaryFileInGuestAsync(_this, vm, auth, prefix, suffix, directoryPath, null);
    }

    /// <remarks/>
    public void CreateTemporaryFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath, object userState)
    {
        if ((CreateTemporaryFileInGuestOperationCompleted == null))
        {
            CreateTemporaryFileInGuestOperationCompleted = new System.Threading.SendOrPostCallback(OnCreateTemporaryFileInGuestOperationCompleted);
        }
        // The created path reaches the handler through the completion args, not through this
        // method.
        InvokeAsync("CreateTemporaryFileInGuest", new object[] { _this, vm, auth, prefix, suffix, directoryPath }, CreateTemporaryFileInGuestOperationCompleted, userState);
    }

    private void OnCreateTemporaryFileInGuestOperationCompleted(object arg)
    {
        if ((CreateTemporaryFileInGuestCompleted != null))
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // The typed args receive Results so a handler can read the created path.
            CreateTemporaryFileInGuestCompleted(this, new CreateTemporaryFileInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public string CreateTemporaryDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath)
    {
        // Same layout as the temporary-file call, with its own operation name; the two string
        // results are read the same way.
        object[] results = Invoke("CreateTemporaryDirectoryInGuest", new object[] { _this, vm, auth, prefix, suffix, directoryPath });
        return ((string)(results[0]));
    }

    /// <remarks/>
    public IAsyncResult BeginCreateTemporaryDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath, AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("CreateTemporaryDirectoryInGuest", new object[] { _this, vm, auth, prefix, suffix, directoryPath }, callback, asyncState);
    }

    /// <remarks/>
    public string EndCreateTemporaryDirectoryInGuest(IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        // Returns the path string from slot 0 after EndInvoke has rethrown any failure.
        return ((string)(results[0]));
    }

    /// <remarks/>
    public void CreateTemporaryDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath)
    {
        CreateTemporaryDirectoryInGuestAsync(_this, vm, auth, prefix, suffix, directoryPath, null);
    }

    /// <remarks/>
    public void CreateTemporaryDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath, object userState)
    {
        if ((CreateTemporaryDirectoryInGuestOperationCompleted == null))
        {
            CreateTemporaryDirectoryInGuestOperationCompleted = new System.Threading.SendOrPostCallback(OnCreateTemporaryDirectoryInGuestOperationCompleted);
        }
        // The result is delivered later through the completion event.
        InvokeAsync("CreateTemporaryDirectoryInGuest", new object[] { _this, vm, auth, prefix, suffix, directoryPath }, CreateTemporaryDirectoryInGuestOperationCompleted, userState);
    }

    private void OnCreateTemporaryDirectoryInGuestOperationCompleted(object arg)
    {
        if ((CreateTemporaryDirectoryInGuestCompleted != null))
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // Results is passed on so a handler can read the created directory path.
            CreateTemporaryDirectoryInGuestCompleted(this, new CreateTemporaryDirectoryInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public GuestListFileInfo ListFilesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, int index, [XmlIgnore()] bool indexSpecified, int maxResults, [XmlIgnore()] bool maxResultsSpecified, string matchPattern)
    {
        // index and maxResults each pair with an XmlIgnore Specified flag that decides whether the
        // number is sent. For example, index 0 with indexSpecified true sends an explicit 0, while
        // maxResults 50 with maxResultsSpecified false sends no limit. A null matchPattern is left
        // out.
        object[] results = Invoke("ListFilesInGuest", new object[] { _this, vm, auth, filePath, index, indexSpecified, maxResults, maxResultsSpecified, matchPattern });
        // The whole listing comes back as one GuestListFileInfo taken from slot 0.
        return ((GuestListFileInfo)(results[0]));
    }

    /// <remarks/>
    public IAsyncResult BeginListFilesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, int index, bool indexSpecified, int maxResults, bool maxResultsSpecified, string matchPattern, AsyncCallback callback, object asyncState)
    {
        // Each Specified flag must follow its number in the array, exactly as in the blocking
        // method, or the values no longer line up with the parameters.
        return BeginInvoke("ListFilesInGuest", new object[] { _this, vm, auth, filePath, index, indexSpecified, maxResults, maxResultsSpecified, matchPattern }, callback, asyncState);
    }

    /// <remarks/>
    public GuestListFileInfo EndListFilesInGuest(IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        // Rethrows any fault, then casts slot 0 to the listing type.
        return ((GuestListFileInfo)(results[0]));
    }

    /// <remarks/>
    public void ListFilesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, int index, bool indexSpecified, int maxResults, bool maxResultsSpecified, string matchPattern)
    {
        // Forwards a null userState; all optional-value flags pass through unchanged.
        ListFilesInGuestAsync(_this, vm, auth, filePath, index, indexSpecified, maxResults, maxResultsSpecified, matchPattern, null);
    }

    /// <remarks/>
    public void ListFilesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, int index, bool indexSpecified, int maxResults, bool maxResultsSpecified, string matchPattern, object userState)
    {
        if ((ListFilesInGuestOperationCompleted == null))
        {
            ListFilesInGuestOperationCompleted = new System.Threading.SendOrPostCallback(OnListFilesInGuestOperationCompleted);
        }
        // Sends the same nine-value array as the blocking call, so the Specified rules behave the
        // same way here.
        InvokeAsync("ListFilesInGuest", new object[] { _this, vm, auth, filePath, index, indexSpecified, maxResults, maxResultsSpecified, matchPattern }, ListFilesInGuestOperationCompleted, userState);
    }

    private void OnListFilesInGuestOperationCompleted(object arg)
    {
        if ((ListFilesInGuestCompleted != null))
        {
            InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
            // The typed args receive Results so a handler can read the listing from them.
            ListFilesInGuestCompleted(this, new ListFilesInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [SoapDocumentMethod("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void ChangeFileAttributesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes)
    {
        // fileAttributes is serialized as a whole object after the path; the call returns nothing
        // and a fault is thrown as an exception.
        Invoke("ChangeFileAttributesInGuest", new object[] { _this, vm, auth, guestFilePath, fileAttributes });
    }

    /// <remarks/>
    public IAsyncResult BeginChangeFileAttributesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, AsyncCallback callback, object asyncState)
    {
        // Same five arguments and order as the blocking call.
        return BeginInvoke("ChangeFileAttributesInGuest", new object[] { _this, vm, auth, guestFilePath, fileAttributes }, callback, asyncState);
    }

    /// <remarks/>
    public void EndChangeFileAttributesInGuest(IAsyncResult asyncResult)
    {
        // Must be called with this operation's IAsyncResult to finish it; it rethrows any fault
        // from the attribute change.
        EndInvoke(asyncResult);
    }
}
