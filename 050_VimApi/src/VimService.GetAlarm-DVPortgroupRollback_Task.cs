/*
 * Client-side SOAP proxy calls for a set of remote operations, each sent through the
 * SoapHttpClientProtocol base class under the urn:vim25 namespace. Operations come in up to three
 * calling styles that produce the same message: a blocking call through Invoke, a Begin/End pair
 * over BeginInvoke and EndInvoke, and an event-based ...Async call over InvokeAsync. The Async
 * style creates one SendOrPostCallback per operation on first use and keeps it in a field. That
 * callback routes completion to a private On...Completed method, which raises the matching public
 * event. Arguments go out as an object array whose order must match the parameters of the
 * operation's attributed method, with _this always first, and any return value comes back in the
 * first slot of the result array.
 */
using System;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <remarks/>
    public System.IAsyncResult BeginGetAlarm(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
        // Starts the GetAlarm request without blocking. The base class looks up the attributed
        // client method by this name string to get its SOAP settings, so the string must match
        // exactly. Keep the returned IAsyncResult for EndGetAlarm; callback, if given, runs when
        // the response arrives.
        return this.BeginInvoke("GetAlarm", new object[] {
                    _this,
                    entity}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference[] EndGetAlarm(System.IAsyncResult asyncResult) {
        // EndInvoke waits if the call begun by BeginGetAlarm is still running, and rethrows any
        // fault or transport error from it, so failures surface here rather than at Begin.
        object[] results = this.EndInvoke(asyncResult);
        // The first result slot holds the deserialized array; a reference cast passes null through
        // unchanged, so callers should allow for a null result.
        return ((ManagedObjectReference[])(results[0]));
    }
    
    /// <remarks/>
    public void GetAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
        // Convenience overload that passes null as userState, so GetAlarmCompleted subscribers see
        // null in UserState.
        this.GetAlarmAsync(_this, entity, null);
    }
    
    /// <remarks/>
    public void GetAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
        // The completion delegate is built once and cached in this field, so later calls reuse it
        // instead of allocating a new one; it always targets OnGetAlarmOperationCompleted.
        if ((this.GetAlarmOperationCompleted == null)) {
            this.GetAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAlarmOperationCompleted);
        }
        // InvokeAsync returns at once. When the response or an error arrives, the base class posts
        // the cached callback through the synchronization context captured at this call, so the
        // handler runs there, for example on a UI thread.
        this.InvokeAsync("GetAlarm", new object[] {
                    _this,
                    entity}, this.GetAlarmOperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the base class's untyped completion object into GetAlarmCompletedEventArgs, forwarding
    /// results, error, cancellation flag and user state unchanged.
    /// </summary>
    private void OnGetAlarmOperationCompleted(object arg) {
        // With no subscriber to GetAlarmCompleted the outcome, including any error, goes nowhere.
        if ((this.GetAlarmCompleted != null)) {
            // arg is typed object because SendOrPostCallback takes object; for callbacks
            // registered through InvokeAsync it holds an InvokeCompletedEventArgs.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetAlarmCompleted(this, new GetAlarmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public bool AreAlarmActionsEnabled(ManagedObjectReference _this, ManagedObjectReference entity) {
        // Blocks until the server answers. The attribute above wraps both arguments in one literal
        // request element, and the return attribute reads the answer from the returnval element.
        object[] results = this.Invoke("AreAlarmActionsEnabled", new object[] {
                    _this,
                    entity});
        // Unboxing to bool throws if the first slot is null, so an absent value becomes an
        // exception rather than false.
        return ((bool)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAreAlarmActionsEnabled(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
        // Same request as the blocking form, run in the background; pair it with
        // EndAreAlarmActionsEnabled through the returned IAsyncResult.
        return this.BeginInvoke("AreAlarmActionsEnabled", new object[] {
                    _this,
                    entity}, callback, asyncState);
    }
    
    /// <remarks/>
    public bool EndAreAlarmActionsEnabled(System.IAsyncResult asyncResult) {
        // Waits for completion if needed and rethrows any failure raised during the request.
        object[] results = this.EndInvoke(asyncResult);
        // Same unboxing as the blocking form, so a null first slot throws here too.
        return ((bool)(results[0]));
    }
    
    /// <remarks/>
    public void AreAlarmActionsEnabledAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
        // Leaves userState null for callers that do not need to tell concurrent calls apart.
        this.AreAlarmActionsEnabledAsync(_this, entity, null);
    }
    
    /// <remarks/>
    public void AreAlarmActionsEnabledAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
        // Delegate created lazily and shared by every AreAlarmActionsEnabledAsync call on this
        // instance.
        if ((this.AreAlarmActionsEnabledOperationCompleted == null)) {
            this.AreAlarmActionsEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAreAlarmActionsEnabledOperationCompleted);
        }
        // Returns immediately; the bool arrives only through the AreAlarmActionsEnabledCompleted
        // event.
        this.InvokeAsync("AreAlarmActionsEnabled", new object[] {
                    _this,
                    entity}, this.AreAlarmActionsEnabledOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when the asynchronous call ends, on the context captured when it started.
    /// </summary>
    private void OnAreAlarmActionsEnabledOperationCompleted(object arg) {
        if ((this.AreAlarmActionsEnabledCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed args carry Results so subscribers can read the bool from the first slot;
            // when the call failed, Error holds the exception instead.
            this.AreAlarmActionsEnabledCompleted(this, new AreAlarmActionsEnabledCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void EnableAlarmActions(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled) {
        // The operation returns nothing, so the result array from Invoke is ignored; failures
        // still arrive as exceptions. enabled is boxed as the third element, e.g. (svc, host,
        // false) sends {svc, host, false}.
        this.Invoke("EnableAlarmActions", new object[] {
                    _this,
                    entity,
                    enabled});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginEnableAlarmActions(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled, System.AsyncCallback callback, object asyncState) {
        // The three arguments keep the same order as the blocking call, since the serializer
        // matches them to the method's parameters by position.
        return this.BeginInvoke("EnableAlarmActions", new object[] {
                    _this,
                    entity,
                    enabled}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndEnableAlarmActions(System.IAsyncResult asyncResult) {
        // Called only to wait for completion and to rethrow a failure; there is no value to
        // return.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void EnableAlarmActionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled) {
        // Passes null as userState.
        this.EnableAlarmActionsAsync(_this, entity, enabled, null);
    }
    
    /// <remarks/>
    public void EnableAlarmActionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled, object userState) {
        // Same lazy, cached delegate creation as the other operations, here bound to
        // OnEnableAlarmActionsOperationCompleted.
        if ((this.EnableAlarmActionsOperationCompleted == null)) {
            this.EnableAlarmActionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableAlarmActionsOperationCompleted);
        }
        // Starts the request; completion is reported only through EnableAlarmActionsCompleted.
        this.InvokeAsync("EnableAlarmActions", new object[] {
                    _this,
                    entity,
                    enabled}, this.EnableAlarmActionsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for the void operation.
    /// </summary>
    private void OnEnableAlarmActionsOperationCompleted(object arg) {
        if ((this.EnableAlarmActionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain AsyncCompletedEventArgs is enough because there is no return value; Results
            // from the base class are not forwarded.
            this.EnableAlarmActionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public AlarmState[] GetAlarmState(ManagedObjectReference _this, ManagedObjectReference entity) {
        // Same two-reference argument shape as AreAlarmActionsEnabled, but the response is read as
        // an array of AlarmState.
        object[] results = this.Invoke("GetAlarmState", new object[] {
                    _this,
                    entity});
        // A null first slot yields a null array rather than an exception, because reference casts
        // pass null through.
        return ((AlarmState[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginGetAlarmState(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
        // Background form of GetAlarmState; finish it with EndGetAlarmState.
        return this.BeginInvoke("GetAlarmState", new object[] {
                    _this,
                    entity}, callback, asyncState);
    }
    
    /// <remarks/>
    public AlarmState[] EndGetAlarmState(System.IAsyncResult asyncResult) {
        // Waits if needed and rethrows any error from the request.
        object[] results = this.EndInvoke(asyncResult);
        // Same cast as the blocking form, with the same null pass-through.
        return ((AlarmState[])(results[0]));
    }
    
    /// <remarks/>
    public void GetAlarmStateAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
        // Overload with a null userState.
        this.GetAlarmStateAsync(_this, entity, null);
    }
    
    /// <remarks/>
    public void GetAlarmStateAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
        // Delegate cached on first use so repeated calls share it.
        if ((this.GetAlarmStateOperationCompleted == null)) {
            this.GetAlarmStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAlarmStateOperationCompleted);
        }
        // The array result is delivered later through GetAlarmStateCompleted.
        this.InvokeAsync("GetAlarmState", new object[] {
                    _this,
                    entity}, this.GetAlarmStateOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs after GetAlarmStateAsync completes.
    /// </summary>
    private void OnGetAlarmStateOperationCompleted(object arg) {
        if ((this.GetAlarmStateCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps Results in GetAlarmStateCompletedEventArgs so subscribers get the array from
            // the first slot.
            this.GetAlarmStateCompleted(this, new GetAlarmStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AcknowledgeAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
        // Three references go in fixed order: _this, then alarm, then entity. alarm and entity
        // share one type, so swapping them still compiles; check the order by hand when editing.
        this.Invoke("AcknowledgeAlarm", new object[] {
                    _this,
                    alarm,
                    entity});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAcknowledgeAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
        // Same argument order as the blocking call, for example (svc, a, e) sends {svc, a, e}.
        return this.BeginInvoke("AcknowledgeAlarm", new object[] {
                    _this,
                    alarm,
                    entity}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndAcknowledgeAlarm(System.IAsyncResult asyncResult) {
        // No result to read; this call completes the operation and surfaces any failure as an
        // exception.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void AcknowledgeAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
        // Passes null as userState.
        this.AcknowledgeAlarmAsync(_this, alarm, entity, null);
    }
    
    /// <remarks/>
    public void AcknowledgeAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, object userState) {
        // Delegate built once, then reused by every AcknowledgeAlarmAsync call.
        if ((this.AcknowledgeAlarmOperationCompleted == null)) {
            this.AcknowledgeAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcknowledgeAlarmOperationCompleted);
        }
        // Returns at once; AcknowledgeAlarmCompleted reports success or failure later.
        this.InvokeAsync("AcknowledgeAlarm", new object[] {
                    _this,
                    alarm,
                    entity}, this.AcknowledgeAlarmOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for the void AcknowledgeAlarm operation.
    /// </summary>
    private void OnAcknowledgeAlarmOperationCompleted(object arg) {
        if ((this.AcknowledgeAlarmCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only error, cancellation and user state are passed on, since the operation returns
            // nothing.
            this.AcknowledgeAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ClearTriggeredAlarms(ManagedObjectReference _this, AlarmFilterSpec filter) {
        // The filter is serialized from AlarmFilterSpec into the request element. A null filter
        // goes into the array as is, with no check in this method.
        this.Invoke("ClearTriggeredAlarms", new object[] {
                    _this,
                    filter});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginClearTriggeredAlarms(ManagedObjectReference _this, AlarmFilterSpec filter, System.AsyncCallback callback, object asyncState) {
        // Background form; the filter object should not be changed until the request has been
        // sent, since serialization may happen after Begin returns.
        return this.BeginInvoke("ClearTriggeredAlarms", new object[] {
                    _this,
                    filter}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndClearTriggeredAlarms(System.IAsyncResult asyncResult) {
        // Completes the call and rethrows any failure; nothing is returned.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ClearTriggeredAlarmsAsync(ManagedObjectReference _this, AlarmFilterSpec filter) {
        // Overload with a null userState.
        this.ClearTriggeredAlarmsAsync(_this, filter, null);
    }
    
    /// <remarks/>
    public void ClearTriggeredAlarmsAsync(ManagedObjectReference _this, AlarmFilterSpec filter, object userState) {
        // Lazily created delegate shared by all ClearTriggeredAlarmsAsync calls.
        if ((this.ClearTriggeredAlarmsOperationCompleted == null)) {
            this.ClearTriggeredAlarmsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearTriggeredAlarmsOperationCompleted);
        }
        // Outcome arrives through ClearTriggeredAlarmsCompleted.
        this.InvokeAsync("ClearTriggeredAlarms", new object[] {
                    _this,
                    filter}, this.ClearTriggeredAlarmsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when the asynchronous clear finishes.
    /// </summary>
    private void OnClearTriggeredAlarmsOperationCompleted(object arg) {
        if ((this.ClearTriggeredAlarmsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Void operation, so the plain AsyncCompletedEventArgs carries only error,
            // cancellation and user state.
            this.ClearTriggeredAlarmsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DisableAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
        // Same three-reference shape and order as AcknowledgeAlarm: _this, alarm, entity. Only the
        // operation name differs, so the string must be kept in step with the method name.
        this.Invoke("DisableAlarm", new object[] {
                    _this,
                    alarm,
                    entity});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDisableAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
        // Starts the same request in the background; finish with EndDisableAlarm.
        return this.BeginInvoke("DisableAlarm", new object[] {
                    _this,
                    alarm,
                    entity}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndDisableAlarm(System.IAsyncResult asyncResult) {
        // Waits for completion and rethrows errors; there is no return value.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void DisableAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
        // Passes null as userState.
        this.DisableAlarmAsync(_this, alarm, entity, null);
    }
    
    /// <remarks/>
    public void DisableAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, object userState) {
        // Delegate created on the first call and cached for the rest.
        if ((this.DisableAlarmOperationCompleted == null)) {
            this.DisableAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableAlarmOperationCompleted);
        }
        // Returns immediately; DisableAlarmCompleted signals the end.
        this.InvokeAsync("DisableAlarm", new object[] {
                    _this,
                    alarm,
                    entity}, this.DisableAlarmOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for DisableAlarmAsync.
    /// </summary>
    private void OnDisableAlarmOperationCompleted(object arg) {
        if ((this.DisableAlarmCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain AsyncCompletedEventArgs, since the operation returns nothing.
            this.DisableAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void EnableAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
        // Same argument shape as DisableAlarm, sending _this, alarm and entity in that order under
        // the EnableAlarm name.
        this.Invoke("EnableAlarm", new object[] {
                    _this,
                    alarm,
                    entity});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginEnableAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
        // Background form; the returned IAsyncResult goes to EndEnableAlarm.
        return this.BeginInvoke("EnableAlarm", new object[] {
                    _this,
                    alarm,
                    entity}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndEnableAlarm(System.IAsyncResult asyncResult) {
        // Completes the call and rethrows any failure.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void EnableAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
        // Overload with a null userState.
        this.EnableAlarmAsync(_this, alarm, entity, null);
    }
    
    /// <remarks/>
    public void EnableAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, object userState) {
        // Cached delegate, created once per instance.
        if ((this.EnableAlarmOperationCompleted == null)) {
            this.EnableAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableAlarmOperationCompleted);
        }
        // Result reported later through EnableAlarmCompleted.
        this.InvokeAsync("EnableAlarm", new object[] {
                    _this,
                    alarm,
                    entity}, this.EnableAlarmOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when EnableAlarmAsync completes.
    /// </summary>
    private void OnEnableAlarmOperationCompleted(object arg) {
        if ((this.EnableAlarmCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only error, cancellation and user state are forwarded for this void operation.
            this.EnableAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ConfigureEvcMode_Task(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey) {
        // Two strings follow _this and go through as given, with no null or format check here.
        object[] results = this.Invoke("ConfigureEvcMode_Task", new object[] {
                    _this,
                    evcModeKey,
                    evcGraphicsModeKey});
        // The response holds a single reference, taken from the first result slot; the method
        // returns as soon as that response has been read.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginConfigureEvcMode_Task(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey, System.AsyncCallback callback, object asyncState) {
        // Same three arguments in the same order as the blocking call.
        return this.BeginInvoke("ConfigureEvcMode_Task", new object[] {
                    _this,
                    evcModeKey,
                    evcGraphicsModeKey}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndConfigureEvcMode_Task(System.IAsyncResult asyncResult) {
        // Waits if needed and rethrows any error from the request.
        object[] results = this.EndInvoke(asyncResult);
        // Reference cast, so a missing value comes back as null.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void ConfigureEvcMode_TaskAsync(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey) {
        // Overload with a null userState.
        this.ConfigureEvcMode_TaskAsync(_this, evcModeKey, evcGraphicsModeKey, null);
    }
    
    /// <remarks/>
    public void ConfigureEvcMode_TaskAsync(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey, object userState) {
        // Delegate created on first use and reused afterwards.
        if ((this.ConfigureEvcMode_TaskOperationCompleted == null)) {
            this.ConfigureEvcMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureEvcMode_TaskOperationCompleted);
        }
        // The returned reference arrives later through ConfigureEvcMode_TaskCompleted.
        this.InvokeAsync("ConfigureEvcMode_Task", new object[] {
                    _this,
                    evcModeKey,
                    evcGraphicsModeKey}, this.ConfigureEvcMode_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when ConfigureEvcMode_TaskAsync finishes.
    /// </summary>
    private void OnConfigureEvcMode_TaskOperationCompleted(object arg) {
        if ((this.ConfigureEvcMode_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed args keep Results so subscribers can read the reference from the first
            // slot.
            this.ConfigureEvcMode_TaskCompleted(this, new ConfigureEvcMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference DisableEvcMode_Task(ManagedObjectReference _this) {
        // Only _this is sent, so the argument array has a single element.
        object[] results = this.Invoke("DisableEvcMode_Task", new object[] {
                    _this});
        // Reads the single returned reference from the first slot.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDisableEvcMode_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Background form with the same one-element argument array.
        return this.BeginInvoke("DisableEvcMode_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndDisableEvcMode_Task(System.IAsyncResult asyncResult) {
        // Waits if needed and rethrows any failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void DisableEvcMode_TaskAsync(ManagedObjectReference _this) {
        // Overload with a null userState.
        this.DisableEvcMode_TaskAsync(_this, null);
    }
    
    /// <remarks/>
    public void DisableEvcMode_TaskAsync(ManagedObjectReference _this, object userState) {
        // Delegate cached on the first asynchronous call.
        if ((this.DisableEvcMode_TaskOperationCompleted == null)) {
            this.DisableEvcMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableEvcMode_TaskOperationCompleted);
        }
        // Returns at once; DisableEvcMode_TaskCompleted delivers the result.
        this.InvokeAsync("DisableEvcMode_Task", new object[] {
                    _this}, this.DisableEvcMode_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for DisableEvcMode_TaskAsync.
    /// </summary>
    private void OnDisableEvcMode_TaskOperationCompleted(object arg) {
        if ((this.DisableEvcMode_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps Results so the returned reference stays available to subscribers.
            this.DisableEvcMode_TaskCompleted(this, new DisableEvcMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CheckConfigureEvcMode_Task(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey) {
        // Same argument shape as ConfigureEvcMode_Task under a different operation name; copying
        // one body into the other would compile and silently call the other operation.
        object[] results = this.Invoke("CheckConfigureEvcMode_Task", new object[] {
                    _this,
                    evcModeKey,
                    evcGraphicsModeKey});
        // Single reference read from the first result slot.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCheckConfigureEvcMode_Task(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey, System.AsyncCallback callback, object asyncState) {
        // Background form; the strings are sent as passed.
        return this.BeginInvoke("CheckConfigureEvcMode_Task", new object[] {
                    _this,
                    evcModeKey,
                    evcGraphicsModeKey}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCheckConfigureEvcMode_Task(System.IAsyncResult asyncResult) {
        // Waits if needed and rethrows any error.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CheckConfigureEvcMode_TaskAsync(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey) {
        // Overload with a null userState.
        this.CheckConfigureEvcMode_TaskAsync(_this, evcModeKey, evcGraphicsModeKey, null);
    }
    
    /// <remarks/>
    public void CheckConfigureEvcMode_TaskAsync(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey, object userState) {
        // Lazily created delegate shared by later calls.
        if ((this.CheckConfigureEvcMode_TaskOperationCompleted == null)) {
            this.CheckConfigureEvcMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckConfigureEvcMode_TaskOperationCompleted);
        }
        // Result reported through CheckConfigureEvcMode_TaskCompleted.
        this.InvokeAsync("CheckConfigureEvcMode_Task", new object[] {
                    _this,
                    evcModeKey,
                    evcGraphicsModeKey}, this.CheckConfigureEvcMode_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when CheckConfigureEvcMode_TaskAsync completes.
    /// </summary>
    private void OnCheckConfigureEvcMode_TaskOperationCompleted(object arg) {
        if ((this.CheckConfigureEvcMode_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards Results, error, cancellation and user state in typed form.
            this.CheckConfigureEvcMode_TaskCompleted(this, new CheckConfigureEvcMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CheckAddHostEvc_Task(ManagedObjectReference _this, HostConnectSpec cnxSpec) {
        // HostConnectSpec is serialized as a nested element of the request; its members are not
        // checked here.
        object[] results = this.Invoke("CheckAddHostEvc_Task", new object[] {
                    _this,
                    cnxSpec});
        // Single returned reference from the first slot, null if absent.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCheckAddHostEvc_Task(ManagedObjectReference _this, HostConnectSpec cnxSpec, System.AsyncCallback callback, object asyncState) {
        // Background form with the same two arguments.
        return this.BeginInvoke("CheckAddHostEvc_Task", new object[] {
                    _this,
                    cnxSpec}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCheckAddHostEvc_Task(System.IAsyncResult asyncResult) {
        // Waits for completion and rethrows any failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CheckAddHostEvc_TaskAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec) {
        // Overload with a null userState.
        this.CheckAddHostEvc_TaskAsync(_this, cnxSpec, null);
    }
    
    /// <remarks/>
    public void CheckAddHostEvc_TaskAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec, object userState) {
        // Delegate built once per instance.
        if ((this.CheckAddHostEvc_TaskOperationCompleted == null)) {
            this.CheckAddHostEvc_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckAddHostEvc_TaskOperationCompleted);
        }
        // Returns at once; CheckAddHostEvc_TaskCompleted reports the outcome.
        this.InvokeAsync("CheckAddHostEvc_Task", new object[] {
                    _this,
                    cnxSpec}, this.CheckAddHostEvc_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for CheckAddHostEvc_TaskAsync.
    /// </summary>
    private void OnCheckAddHostEvc_TaskOperationCompleted(object arg) {
        if ((this.CheckAddHostEvc_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Typed args keep Results so the reference can be read by subscribers.
            this.CheckAddHostEvc_TaskCompleted(this, new CheckAddHostEvc_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ReconfigureDVPortgroup_Task(ManagedObjectReference _this, DVPortgroupConfigSpec spec) {
        // The DVPortgroupConfigSpec is serialized from its public members into the request, after
        // _this.
        object[] results = this.Invoke("ReconfigureDVPortgroup_Task", new object[] {
                    _this,
                    spec});
        // Returns the single reference from the first result slot.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginReconfigureDVPortgroup_Task(ManagedObjectReference _this, DVPortgroupConfigSpec spec, System.AsyncCallback callback, object asyncState) {
        // Background form; the spec should not be changed until the request has been sent.
        return this.BeginInvoke("ReconfigureDVPortgroup_Task", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndReconfigureDVPortgroup_Task(System.IAsyncResult asyncResult) {
        // Waits if needed and rethrows any error.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void ReconfigureDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec spec) {
        // Overload with a null userState.
        this.ReconfigureDVPortgroup_TaskAsync(_this, spec, null);
    }
    
    /// <remarks/>
    public void ReconfigureDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec spec, object userState) {
        // Cached completion delegate, created on the first call.
        if ((this.ReconfigureDVPortgroup_TaskOperationCompleted == null)) {
            this.ReconfigureDVPortgroup_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureDVPortgroup_TaskOperationCompleted);
        }
        // Outcome arrives through ReconfigureDVPortgroup_TaskCompleted.
        this.InvokeAsync("ReconfigureDVPortgroup_Task", new object[] {
                    _this,
                    spec}, this.ReconfigureDVPortgroup_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when ReconfigureDVPortgroup_TaskAsync finishes.
    /// </summary>
    private void OnReconfigureDVPortgroup_TaskOperationCompleted(object arg) {
        if ((this.ReconfigureDVPortgroup_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps Results so subscribers can read the returned reference.
            this.ReconfigureDVPortgroup_TaskCompleted(this, new ReconfigureDVPortgroup_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference DVPortgroupRollback_Task(ManagedObjectReference _this, EntityBackupConfig entityBackup) {
        // Sends _this and the EntityBackupConfig in that order; the backup object is serialized as
        // given.
        object[] results = this.Invoke("DVPortgroupRollback_Task", new object[] {
                    _this,
                    entityBackup});
        // Single returned reference, read from the first slot.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDVPortgroupRollback_Task(ManagedObjectReference _this, EntityBackupConfig entityBackup, System.AsyncCallback callback, object asyncState) {
        // Background form with the same two arguments.
        return this.BeginInvoke("DVPortgroupRollback_Task", new object[] {
                    _this,
                    entityBackup}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndDVPortgroupRollback_Task(System.IAsyncResult asyncResult) {
        // Waits for completion and rethrows any failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void DVPortgroupRollback_TaskAsync(ManagedObjectReference _this, EntityBackupConfig entityBackup) {
        // Overload with a null userState.
        this.DVPortgroupRollback_TaskAsync(_this, entityBackup, null);
    }
    
    /// <remarks/>
    public void DVPortgroupRollback_TaskAsync(ManagedObjectReference _this, EntityBackupConfig entityBackup, object userState) {
        // Delegate created once and reused by later DVPortgroupRollback_TaskAsync calls.
        if ((this.DVPortgroupRollback_TaskOperationCompleted == null)) {
            this.DVPortgroupRollback_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVPortgroupRollback_TaskOperationCompleted);
        }
        // Returns immediately; DVPortgroupRollback_TaskCompleted carries the result.
        this.InvokeAsync("DVPortgroupRollback_Task", new object[] {
                    _this,
                    entityBackup}, this.DVPortgroupRollback_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for DVPortgroupRollback_TaskAsync; with no subscriber, the outcome is
    /// discarded.
    /// </summary>
    private void OnDVPortgroupRollback_TaskOperationCompleted(object arg) {
        if ((this.DVPortgroupRollback_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards Results, error, cancellation flag and user state in the typed args.
            this.DVPortgroupRollback_TaskCompleted(this, new DVPortgroupRollback_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}
