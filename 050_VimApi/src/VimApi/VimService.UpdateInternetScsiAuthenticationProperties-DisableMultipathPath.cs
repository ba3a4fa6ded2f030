/*
 * Client-side SOAP stubs for remote operations that change the iSCSI settings of the adapter named
 * by iScsiHbaDevice, add or remove its send and static targets, and enable or disable a multipath
 * path. Most operations come in three shapes that all pass the same operation name string: a
 * blocking method that calls Invoke, a Begin/End pair built on IAsyncResult, and an Async method
 * that reports through a Completed event. The Async shape and its completion handler share a
 * per-operation SendOrPostCallback field, which is created on first use and then reused. Every
 * operation returns void, so a caller learns of failure only from a thrown exception or an Error
 * value.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService {

        /// <summary>
        /// Starts the call without blocking and returns an IAsyncResult. That same handle must
        /// later go to EndUpdateInternetScsiAuthenticationProperties to finish the call and see any
        /// fault. callback runs when the reply is in, and asyncState comes back unchanged as the
        /// handle's AsyncState.
        /// </summary>
        public System.IAsyncResult BeginUpdateInternetScsiAuthenticationProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaAuthenticationProperties authenticationProperties, HostInternetScsiHbaTargetSet targetSet, System.AsyncCallback callback, object asyncState) {
            // Array slots are matched to message parts by position, so this order must stay as
            // declared for the operation. Swapping authenticationProperties and targetSet here
            // would send each value under the other's element.
            return this.BeginInvoke("UpdateInternetScsiAuthenticationProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        authenticationProperties,
                        targetSet}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateInternetScsiAuthenticationProperties(System.IAsyncResult asyncResult) {
            // Waits for the call if it has not finished yet. Because the operation is void there
            // is nothing to return, so the only visible effect is an exception when the server
            // returned a fault or the transport failed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiAuthenticationPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaAuthenticationProperties authenticationProperties, HostInternetScsiHbaTargetSet targetSet) {
            // Passes a null userState, so a Completed handler cannot tell this call apart from
            // others started the same way.
            this.UpdateInternetScsiAuthenticationPropertiesAsync(_this, iScsiHbaDevice, authenticationProperties, targetSet, null);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiAuthenticationPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaAuthenticationProperties authenticationProperties, HostInternetScsiHbaTargetSet targetSet, object userState) {
            // The delegate is built on the first Async call only and kept in the field, so later
            // calls reuse one instance instead of allocating a new one.
            if ((this.UpdateInternetScsiAuthenticationPropertiesOperationCompleted == null)) {
                this.UpdateInternetScsiAuthenticationPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiAuthenticationPropertiesOperationCompleted);
            }
            // Returns at once. The outcome arrives later at
            // OnUpdateInternetScsiAuthenticationPropertiesOperationCompleted together with the
            // userState given here.
            this.InvokeAsync("UpdateInternetScsiAuthenticationProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        authenticationProperties,
                        targetSet}, this.UpdateInternetScsiAuthenticationPropertiesOperationCompleted, userState);
        }
        
        private void OnUpdateInternetScsiAuthenticationPropertiesOperationCompleted(object arg) {
            // When UpdateInternetScsiAuthenticationPropertiesCompleted is null, nothing is raised and the outcome is dropped, including any Error
            // from the server.
            if ((this.UpdateInternetScsiAuthenticationPropertiesCompleted != null)) {
                // The cast holds because arg is the completion data that InvokeAsync hands to the
                // callback registered above.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState are copied; the operation is void, so there
                // is no result value to pass on. A handler must check Error before assuming the
                // change took effect.
                this.UpdateInternetScsiAuthenticationPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiDigestProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties) {
            // Blocking call that sends the request and waits for the reply. A server fault is
            // thrown from here, and nothing is returned on success. Here targetSet comes before
            // digestProperties, while the authentication update puts its target set last.
            this.Invoke("UpdateInternetScsiDigestProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        digestProperties});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateInternetScsiDigestProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties, System.AsyncCallback callback, object asyncState) {
            // Sends the same four values in the same order as the blocking method, followed by the
            // callback and asyncState that the IAsyncResult pattern carries with the request.
            return this.BeginInvoke("UpdateInternetScsiDigestProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        digestProperties}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateInternetScsiDigestProperties(System.IAsyncResult asyncResult) {
            // Finishes the call begun by BeginUpdateInternetScsiDigestProperties, waiting if
            // needed. A fault from the server surfaces here as an exception, not at Begin.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiDigestPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties) {
            // Forwards with a null userState. Use the five-argument overload when several digest
            // updates may be pending and their completions must be told apart.
            this.UpdateInternetScsiDigestPropertiesAsync(_this, iScsiHbaDevice, targetSet, digestProperties, null);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiDigestPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties, object userState) {
            // Sets up the shared callback field lazily. It points at
            // OnUpdateInternetScsiDigestPropertiesOperationCompleted, which is where this call's
            // outcome is routed.
            if ((this.UpdateInternetScsiDigestPropertiesOperationCompleted == null)) {
                this.UpdateInternetScsiDigestPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiDigestPropertiesOperationCompleted);
            }
            // The field is passed, not a new delegate, so every pending digest update completes
            // through the same callback and differs only by the userState it carries.
            this.InvokeAsync("UpdateInternetScsiDigestProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        digestProperties}, this.UpdateInternetScsiDigestPropertiesOperationCompleted, userState);
        }
        
        private void OnUpdateInternetScsiDigestPropertiesOperationCompleted(object arg) {
            // When UpdateInternetScsiDigestPropertiesCompleted is null, the outcome is dropped unseen.
            if ((this.UpdateInternetScsiDigestPropertiesCompleted != null)) {
                // arg arrives typed as object through SendOrPostCallback and is cast back to the
                // completion type that holds Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event is raised with this proxy as sender, so one handler attached to
                // several proxies can tell which one finished.
                this.UpdateInternetScsiDigestPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiAdvancedOptions(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, [System.Xml.Serialization.XmlElementAttribute("options")] HostInternetScsiHbaParamValue[] options) {
            // With the wrapped parameter style, these four values become child elements of one
            // request element named after the operation. Because options has
            // XmlElementAttribute("options"), each array item is written as its own options
            // element with no container, so two param values give two sibling options elements.
            this.Invoke("UpdateInternetScsiAdvancedOptions", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        options});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateInternetScsiAdvancedOptions(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaParamValue[] options, System.AsyncCallback callback, object asyncState) {
            // This signature has no serialization attributes of its own. It relies on the
            // operation name to use the settings declared on UpdateInternetScsiAdvancedOptions, so
            // that string must match the method name exactly.
            return this.BeginInvoke("UpdateInternetScsiAdvancedOptions", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        options}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateInternetScsiAdvancedOptions(System.IAsyncResult asyncResult) {
            // Finishes the advanced-options update. Call it for each Begin so that a server fault
            // is not left unobserved.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiAdvancedOptionsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaParamValue[] options) {
            // All Async starts for this operation go through the overload below, so the callback
            // set-up lives in one place.
            this.UpdateInternetScsiAdvancedOptionsAsync(_this, iScsiHbaDevice, targetSet, options, null);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiAdvancedOptionsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaParamValue[] options, object userState) {
            // The null check means the handler delegate is built only once for each proxy
            // instance.
            if ((this.UpdateInternetScsiAdvancedOptionsOperationCompleted == null)) {
                this.UpdateInternetScsiAdvancedOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiAdvancedOptionsOperationCompleted);
            }
            // Sends the same name and argument order as the blocking call, plus the shared
            // callback and the caller's userState, which returns as UserState in the Completed
            // event.
            this.InvokeAsync("UpdateInternetScsiAdvancedOptions", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        options}, this.UpdateInternetScsiAdvancedOptionsOperationCompleted, userState);
        }
        
        private void OnUpdateInternetScsiAdvancedOptionsOperationCompleted(object arg) {
            // When UpdateInternetScsiAdvancedOptionsCompleted is null, an Error from the server is dropped here.
            if ((this.UpdateInternetScsiAdvancedOptionsCompleted != null)) {
                // Recovers the completion data produced for this advanced-options call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Cancelled is copied through so a handler can tell a cancelled request from a
                // finished one before it reads Error.
                this.UpdateInternetScsiAdvancedOptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiIPProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties) {
            // Only three values are sent: the managed object, the adapter device name and the IP
            // settings. No target set is sent for this operation.
            this.Invoke("UpdateInternetScsiIPProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        ipProperties});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateInternetScsiIPProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties, System.AsyncCallback callback, object asyncState) {
            // callback is invoked once the reply is in and would normally call
            // EndUpdateInternetScsiIPProperties with the IAsyncResult it receives.
            return this.BeginInvoke("UpdateInternetScsiIPProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        ipProperties}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateInternetScsiIPProperties(System.IAsyncResult asyncResult) {
            // A server-side fault from the IP update is reported here, not by
            // BeginUpdateInternetScsiIPProperties.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiIPPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties) {
            // Starts the call with no userState, so UserState in the Completed event will be null.
            this.UpdateInternetScsiIPPropertiesAsync(_this, iScsiHbaDevice, ipProperties, null);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiIPPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties, object userState) {
            // The first call creates the callback; later calls find it set and go straight to
            // InvokeAsync.
            if ((this.UpdateInternetScsiIPPropertiesOperationCompleted == null)) {
                this.UpdateInternetScsiIPPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiIPPropertiesOperationCompleted);
            }
            // The reply is not awaited here. The caller regains control at once and hears back
            // only through UpdateInternetScsiIPPropertiesCompleted.
            this.InvokeAsync("UpdateInternetScsiIPProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        ipProperties}, this.UpdateInternetScsiIPPropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the IP update finishes. Without a handler on
        /// UpdateInternetScsiIPPropertiesCompleted the outcome, including any Error, goes nowhere,
        /// so callers of the Async method need one attached to see failures.
        /// </summary>
        private void OnUpdateInternetScsiIPPropertiesOperationCompleted(object arg) {
            if ((this.UpdateInternetScsiIPPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event pattern reports failure as data rather than throwing, so a handler
                // that never reads Error will not notice a failed update.
                this.UpdateInternetScsiIPPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiName(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName) {
            // iScsiName is sent as a plain string with no client-side check of its form. An
            // unacceptable name shows up only as a fault returned by the server.
            this.Invoke("UpdateInternetScsiName", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateInternetScsiName(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult returned here is the only key for finishing the name update later.
            return this.BeginInvoke("UpdateInternetScsiName", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateInternetScsiName(System.IAsyncResult asyncResult) {
            // Completes the name update and throws if the server returned a fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiNameAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName) {
            // Forwards to the overload that takes userState, passing null.
            this.UpdateInternetScsiNameAsync(_this, iScsiHbaDevice, iScsiName, null);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiNameAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName, object userState) {
            // Creates the name-update callback once and stores it for all later Async calls on
            // this proxy.
            if ((this.UpdateInternetScsiNameOperationCompleted == null)) {
                this.UpdateInternetScsiNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiNameOperationCompleted);
            }
            // The operation name string here must match the one used by the blocking and Begin
            // forms, since that name is all that picks the remote operation.
            this.InvokeAsync("UpdateInternetScsiName", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiName}, this.UpdateInternetScsiNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// SendOrPostCallback lets the completion be posted to a synchronization context, so
        /// handlers should not assume they run on the thread that started the call.
        /// </summary>
        private void OnUpdateInternetScsiNameOperationCompleted(object arg) {
            if ((this.UpdateInternetScsiNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // As with the other void operations, the event carries no result, only the error,
                // the cancel flag and the caller's state.
                this.UpdateInternetScsiNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiAlias(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias) {
            // Same shape as UpdateInternetScsiName, with iScsiAlias in place of iScsiName. The
            // remote side tells the two apart only by the operation name string, so code copied
            // from one must change both the string and the parameter.
            this.Invoke("UpdateInternetScsiAlias", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiAlias});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateInternetScsiAlias(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias, System.AsyncCallback callback, object asyncState) {
            // Begin form of the alias update; asyncState is opaque to this class and is only
            // handed back.
            return this.BeginInvoke("UpdateInternetScsiAlias", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiAlias}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateInternetScsiAlias(System.IAsyncResult asyncResult) {
            // Completes the alias update, rethrowing any fault from the call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiAliasAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias) {
            // Convenience overload with a null userState.
            this.UpdateInternetScsiAliasAsync(_this, iScsiHbaDevice, iScsiAlias, null);
        }
        
        /// <remarks/>
        public void UpdateInternetScsiAliasAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias, object userState) {
            // Lazy, one-time creation of the alias-update callback.
            if ((this.UpdateInternetScsiAliasOperationCompleted == null)) {
                this.UpdateInternetScsiAliasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiAliasOperationCompleted);
            }
            // Starts the alias update in the background; the result arrives at
            // OnUpdateInternetScsiAliasOperationCompleted.
            this.InvokeAsync("UpdateInternetScsiAlias", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiAlias}, this.UpdateInternetScsiAliasOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the completion to UpdateInternetScsiAliasCompleted subscribers, if any are
        /// attached when the callback runs.
        /// </summary>
        private void OnUpdateInternetScsiAliasOperationCompleted(object arg) {
            if ((this.UpdateInternetScsiAliasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UserState is the object passed to UpdateInternetScsiAliasAsync, or null when the
                // short overload was used.
                this.UpdateInternetScsiAliasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaSendTarget[] targets) {
            // targets is written as repeated targets elements with no wrapping list element, so an
            // array of three send targets gives three sibling targets elements inside the request.
            this.Invoke("AddInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, System.AsyncCallback callback, object asyncState) {
            // Begin form of adding send targets; it sends the same three values in the same order
            // as the blocking call.
            return this.BeginInvoke("AddInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddInternetScsiSendTargets(System.IAsyncResult asyncResult) {
            // Finishes adding send targets and throws if the server rejected the request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets) {
            // Forwards with a null userState to the overload that starts the call.
            this.AddInternetScsiSendTargetsAsync(_this, iScsiHbaDevice, targets, null);
        }
        
        /// <remarks/>
        public void AddInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, object userState) {
            // The callback field for this operation is filled on first use and shared by later
            // calls.
            if ((this.AddInternetScsiSendTargetsOperationCompleted == null)) {
                this.AddInternetScsiSendTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddInternetScsiSendTargetsOperationCompleted);
            }
            // Returns before the targets are added; completion is reported through
            // AddInternetScsiSendTargetsCompleted.
            this.InvokeAsync("AddInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, this.AddInternetScsiSendTargetsOperationCompleted, userState);
        }
        
        private void OnAddInternetScsiSendTargetsOperationCompleted(object arg) {
            // When AddInternetScsiSendTargetsCompleted is null, the outcome of adding send targets is dropped.
            if ((this.AddInternetScsiSendTargetsCompleted != null)) {
                // Turns the posted argument back into the completion data for the add-send-targets
                // call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddInternetScsiSendTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaSendTarget[] targets, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // Five values are passed, but forceSpecified is marked XmlIgnore and is not written
            // itself. Under the XmlSerializer Specified convention it decides whether force is
            // written at all: with force true and forceSpecified false, the request carries no
            // force element.
            this.Invoke("RemoveInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets,
                        force,
                        forceSpecified});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            // Passes force and forceSpecified just as the blocking call does, so the same rule
            // holds: set forceSpecified to true whenever force should actually be sent.
            return this.BeginInvoke("RemoveInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveInternetScsiSendTargets(System.IAsyncResult asyncResult) {
            // Completes the removal of send targets and surfaces any fault from the call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, bool force, bool forceSpecified) {
            // Forwards both flags unchanged and adds a null userState.
            this.RemoveInternetScsiSendTargetsAsync(_this, iScsiHbaDevice, targets, force, forceSpecified, null);
        }
        
        /// <remarks/>
        public void RemoveInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, bool force, bool forceSpecified, object userState) {
            // Creates the removal callback on first use so later removals reuse it.
            if ((this.RemoveInternetScsiSendTargetsOperationCompleted == null)) {
                this.RemoveInternetScsiSendTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveInternetScsiSendTargetsOperationCompleted);
            }
            // The force pair travels to InvokeAsync in the same positions as in the blocking call,
            // followed by the shared callback and userState.
            this.InvokeAsync("RemoveInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets,
                        force,
                        forceSpecified}, this.RemoveInternetScsiSendTargetsOperationCompleted, userState);
        }
        
        private void OnRemoveInternetScsiSendTargetsOperationCompleted(object arg) {
            // When RemoveInternetScsiSendTargetsCompleted is null, the outcome of removing send targets is dropped.
            if ((this.RemoveInternetScsiSendTargetsCompleted != null)) {
                // Recovers the completion data for the removal so its error, cancel flag and state
                // can be passed on.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveInternetScsiSendTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaStaticTarget[] targets) {
            // Static targets are sent as repeated targets elements, just like send targets, but
            // use the static-target element type.
            this.Invoke("AddInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, System.AsyncCallback callback, object asyncState) {
            // Begin form of adding static targets, with the callback and state appended after the
            // three operation values.
            return this.BeginInvoke("AddInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddInternetScsiStaticTargets(System.IAsyncResult asyncResult) {
            // Finishes adding static targets and throws on a server fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets) {
            // Passes a null userState to the full overload.
            this.AddInternetScsiStaticTargetsAsync(_this, iScsiHbaDevice, targets, null);
        }
        
        /// <remarks/>
        public void AddInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, object userState) {
            // Builds the add-static-targets callback once and keeps it in its field.
            if ((this.AddInternetScsiStaticTargetsOperationCompleted == null)) {
                this.AddInternetScsiStaticTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddInternetScsiStaticTargetsOperationCompleted);
            }
            // Starts the add in the background; its outcome arrives at
            // OnAddInternetScsiStaticTargetsOperationCompleted.
            this.InvokeAsync("AddInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, this.AddInternetScsiStaticTargetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddInternetScsiStaticTargetsCompleted only when a handler is attached; otherwise
        /// the outcome of this call goes unreported.
        /// </summary>
        private void OnAddInternetScsiStaticTargetsOperationCompleted(object arg) {
            if ((this.AddInternetScsiStaticTargetsCompleted != null)) {
                // arg is the completion data produced for this call by InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddInternetScsiStaticTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaStaticTarget[] targets) {
            // Unlike removing send targets, this removal takes no force flag; only the managed
            // object, the device name and the target array are sent.
            this.Invoke("RemoveInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, System.AsyncCallback callback, object asyncState) {
            // Begin form of removing static targets; the returned handle finishes the call in
            // EndRemoveInternetScsiStaticTargets.
            return this.BeginInvoke("RemoveInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveInternetScsiStaticTargets(System.IAsyncResult asyncResult) {
            // Waits if needed and throws on a server fault; there is no result to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets) {
            // Starts the removal with a null userState.
            this.RemoveInternetScsiStaticTargetsAsync(_this, iScsiHbaDevice, targets, null);
        }
        
        /// <remarks/>
        public void RemoveInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, object userState) {
            // First use creates the removal callback; later calls skip this.
            if ((this.RemoveInternetScsiStaticTargetsOperationCompleted == null)) {
                this.RemoveInternetScsiStaticTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveInternetScsiStaticTargetsOperationCompleted);
            }
            // Starts the removal without waiting; RemoveInternetScsiStaticTargetsCompleted reports
            // the result later.
            this.InvokeAsync("RemoveInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, this.RemoveInternetScsiStaticTargetsOperationCompleted, userState);
        }
        
        private void OnRemoveInternetScsiStaticTargetsOperationCompleted(object arg) {
            // When RemoveInternetScsiStaticTargetsCompleted is null, the outcome of removing static targets is dropped.
            if ((this.RemoveInternetScsiStaticTargetsCompleted != null)) {
                // Casts the posted argument back to the completion data for the static-target
                // removal.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveInternetScsiStaticTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableMultipathPath(ManagedObjectReference _this, string pathName) {
            // Only the managed object and the path name are sent; pathName is passed on as given,
            // with no check in this method.
            this.Invoke("EnableMultipathPath", new object[] {
                        _this,
                        pathName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnableMultipathPath(ManagedObjectReference _this, string pathName, System.AsyncCallback callback, object asyncState) {
            // Begin form of enabling a path; callback and asyncState follow the two operation
            // values.
            return this.BeginInvoke("EnableMultipathPath", new object[] {
                        _this,
                        pathName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEnableMultipathPath(System.IAsyncResult asyncResult) {
            // Completes the enable request and throws if the server returned a fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EnableMultipathPathAsync(ManagedObjectReference _this, string pathName) {
            // Forwards with a null userState, so Completed handlers see UserState as null.
            this.EnableMultipathPathAsync(_this, pathName, null);
        }
        
        /// <remarks/>
        public void EnableMultipathPathAsync(ManagedObjectReference _this, string pathName, object userState) {
            // The enable callback is built once and reused by later calls on this proxy.
            if ((this.EnableMultipathPathOperationCompleted == null)) {
                this.EnableMultipathPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableMultipathPathOperationCompleted);
            }
            // Returns at once; the enable outcome is delivered later through
            // EnableMultipathPathCompleted.
            this.InvokeAsync("EnableMultipathPath", new object[] {
                        _this,
                        pathName}, this.EnableMultipathPathOperationCompleted, userState);
        }
        
        private void OnEnableMultipathPathOperationCompleted(object arg) {
            // When EnableMultipathPathCompleted is null, the outcome of enabling the path is dropped.
            if ((this.EnableMultipathPathCompleted != null)) {
                // Recovers the completion data for the enable request.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnableMultipathPathCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableMultipathPath(ManagedObjectReference _this, string pathName) {
            // Mirror of EnableMultipathPath: same two values, and only the operation name string
            // differs, so that string alone decides whether the path is enabled or disabled.
            this.Invoke("DisableMultipathPath", new object[] {
                        _this,
                        pathName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDisableMultipathPath(ManagedObjectReference _this, string pathName, System.AsyncCallback callback, object asyncState) {
            // Begin form of disabling a path; the returned handle must be passed to
            // EndDisableMultipathPath.
            return this.BeginInvoke("DisableMultipathPath", new object[] {
                        _this,
                        pathName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDisableMultipathPath(System.IAsyncResult asyncResult) {
            // Finishes the disable request and surfaces any fault from the call as an exception.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DisableMultipathPathAsync(ManagedObjectReference _this, string pathName) {
            // Forwards to the overload that accepts userState, passing null.
            this.DisableMultipathPathAsync(_this, pathName, null);
        }
    }
}
