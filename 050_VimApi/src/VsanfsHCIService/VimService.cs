/*
 * Client-side SOAP calls for vim25 host storage operations: iSCSI adapter settings (digest,
 * advanced options, IP, name, alias, send and static targets), multipath path enable and disable,
 * and LUN policies. Each operation reaches the server through the base protocol's Invoke,
 * BeginInvoke or InvokeAsync, with the managed object reference first and the other arguments
 * packed into an object array in declared order. The forms are a blocking call, a Begin/End pair
 * that must be completed with the same IAsyncResult, and event-based Async overloads. The Async
 * overloads lazily cache a SendOrPostCallback per operation and report through a private handler
 * that raises the operation's Completed event. No operation here returns a value, so failures
 * surface only as exceptions or as Error on the completion args.
 */
namespace VsanfsHCIService {
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.Xml;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion callback that InvokeAsync runs for the authentication-properties operation;
        /// it takes the library's InvokeCompletedEventArgs boxed as object and republishes only the
        /// error, cancellation flag and user state, since there is no result to expose.
        /// </summary>
        private void OnUpdateInternetScsiAuthenticationPropertiesOperationCompleted(object arg) {
            // With no subscriber the outcome, including any SOAP fault carried in Error, is
            // dropped here without being raised or rethrown.
            if ((this.UpdateInternetScsiAuthenticationPropertiesCompleted != null)) {
                // The cast holds because InvokeAsync hands its SendOrPostCallback an
                // InvokeCompletedEventArgs; any other object passed in directly would throw
                // InvalidCastException.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInternetScsiAuthenticationPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The first argument is sent as the SOAPAction header; Wrapped puts the parameters inside
        /// one request element named after the operation in the urn:vim25 namespace, and Literal
        /// writes them by their XML schema shape rather than SOAP encoding.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiDigestProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties) {
            // Blocks the calling thread until the response arrives, and a server fault is thrown
            // from here as a SoapException. The string must match this method's name, because the
            // protocol looks the method up to read its SOAP attribute, and the array order must
            // match the parameter order because values are bound by position.
            this.Invoke("UpdateInternetScsiDigestProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        digestProperties});
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns the handle the caller later passes
        /// to EndUpdateInternetScsiDigestProperties; callback runs once the response is in, and
        /// asyncState rides along on the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginUpdateInternetScsiDigestProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInternetScsiDigestProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        digestProperties}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if the request has not finished, then rethrows any fault from the call; it must
        /// receive the IAsyncResult returned by the matching Begin method on this same proxy
        /// instance.
        /// </summary>
        public void EndUpdateInternetScsiDigestProperties(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Convenience overload that passes a null user state, so completions of overlapping calls
        /// made this way cannot be told apart in the handler.
        /// </summary>
        public void UpdateInternetScsiDigestPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties) {
            this.UpdateInternetScsiDigestPropertiesAsync(_this, iScsiHbaDevice, targetSet, digestProperties, null);
        }
        
        /// <summary>
        /// Event-based form that returns at once and later raises
        /// UpdateInternetScsiDigestPropertiesCompleted through the synchronization context captured
        /// when the call starts, so a UI caller gets the event back on its own thread.
        /// </summary>
        public void UpdateInternetScsiDigestPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties, object userState) {
            // The delegate is built once and kept in the field, so later calls reuse it instead of
            // allocating a new callback each time.
            if ((this.UpdateInternetScsiDigestPropertiesOperationCompleted == null)) {
                this.UpdateInternetScsiDigestPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiDigestPropertiesOperationCompleted);
            }
            this.InvokeAsync("UpdateInternetScsiDigestProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        digestProperties}, this.UpdateInternetScsiDigestPropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished request; the translated args keep the fault in Error instead of
        /// throwing, so handlers must check e.Error and e.Cancelled before assuming the update took
        /// effect.
        /// </summary>
        private void OnUpdateInternetScsiDigestPropertiesOperationCompleted(object arg) {
            if ((this.UpdateInternetScsiDigestPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInternetScsiDigestPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same SOAP binding as the other operations here; only the operation name in the action
        /// and wrapper element differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiAdvancedOptions(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, [System.Xml.Serialization.XmlElementAttribute("options")] HostInternetScsiHbaParamValue[] options) {
            // XmlElement("options") on the parameter makes each array item a separate options
            // element directly inside the request, with no wrapping array element; for example,
            // three entries produce three sibling options elements, and a null array produces
            // none.
            this.Invoke("UpdateInternetScsiAdvancedOptions", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        options});
        }
        
        /// <summary>
        /// The Begin form carries no XmlElement attribute on options, yet the wire shape stays the
        /// same, because the name given to BeginInvoke selects the synchronous method's metadata
        /// for serialization.
        /// </summary>
        public System.IAsyncResult BeginUpdateInternetScsiAdvancedOptions(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaParamValue[] options, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInternetScsiAdvancedOptions", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        options}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing on success because the operation has no output; its remaining job is to
        /// surface the fault, so skipping it hides failures.
        /// </summary>
        public void EndUpdateInternetScsiAdvancedOptions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState, so the completion handler sees e.UserState as null.
        /// </summary>
        public void UpdateInternetScsiAdvancedOptionsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaParamValue[] options) {
            this.UpdateInternetScsiAdvancedOptionsAsync(_this, iScsiHbaDevice, targetSet, options, null);
        }
        
        /// <summary>
        /// Starts the advanced-options update in the background; the arguments are packed in the
        /// same order as the synchronous form so the serializer binds them to the same elements.
        /// </summary>
        public void UpdateInternetScsiAdvancedOptionsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaParamValue[] options, object userState) {
            // The field is filled without a lock; threads racing here could each build a delegate,
            // but every such delegate points at the same handler.
            if ((this.UpdateInternetScsiAdvancedOptionsOperationCompleted == null)) {
                this.UpdateInternetScsiAdvancedOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiAdvancedOptionsOperationCompleted);
            }
            this.InvokeAsync("UpdateInternetScsiAdvancedOptions", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        options}, this.UpdateInternetScsiAdvancedOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Subscribers to UpdateInternetScsiAdvancedOptionsCompleted receive
        /// AsyncCompletedEventArgs whose UserState is the object given to the userState overload.
        /// </summary>
        private void OnUpdateInternetScsiAdvancedOptionsOperationCompleted(object arg) {
            if ((this.UpdateInternetScsiAdvancedOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInternetScsiAdvancedOptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The IP-property update takes no target set, so it has three SOAP parameters instead of
        /// four, and each object array for it must stay three entries long.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiIPProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties) {
            // The order is reference, device string, then ipProperties, matching the signature
            // position by position.
            this.Invoke("UpdateInternetScsiIPProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        ipProperties});
        }
        
        /// <summary>
        /// The returned IAsyncResult also exposes AsyncWaitHandle, so a caller that passes no
        /// callback can wait on it and then call EndUpdateInternetScsiIPProperties.
        /// </summary>
        public System.IAsyncResult BeginUpdateInternetScsiIPProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInternetScsiIPProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        ipProperties}, callback, asyncState);
        }
        
        public void EndUpdateInternetScsiIPProperties(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateInternetScsiIPPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties) {
            this.UpdateInternetScsiIPPropertiesAsync(_this, iScsiHbaDevice, ipProperties, null);
        }
        
        /// <summary>
        /// Apart from its argument list, this follows the same steps as the digest and options
        /// forms: cache the callback if needed, then hand the packed arguments to InvokeAsync.
        /// </summary>
        public void UpdateInternetScsiIPPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties, object userState) {
            if ((this.UpdateInternetScsiIPPropertiesOperationCompleted == null)) {
                this.UpdateInternetScsiIPPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiIPPropertiesOperationCompleted);
            }
            this.InvokeAsync("UpdateInternetScsiIPProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        ipProperties}, this.UpdateInternetScsiIPPropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// A cancellation requested through CancelAsync with the same user state reaches this
        /// handler as Cancelled set to true.
        /// </summary>
        private void OnUpdateInternetScsiIPPropertiesOperationCompleted(object arg) {
            if ((this.UpdateInternetScsiIPPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInternetScsiIPPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The name and alias updates each send only the adapter device string and one new string
        /// value after the object reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiName(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName) {
            // The device string and the new name become two string elements in the wrapped
            // request, in this order.
            this.Invoke("UpdateInternetScsiName", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiName});
        }
        
        public System.IAsyncResult BeginUpdateInternetScsiName(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInternetScsiName", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiName}, callback, asyncState);
        }
        
        /// <summary>
        /// Needed even though nothing is returned: it is the only point where a fault from the
        /// Begin call is rethrown.
        /// </summary>
        public void EndUpdateInternetScsiName(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateInternetScsiNameAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName) {
            this.UpdateInternetScsiNameAsync(_this, iScsiHbaDevice, iScsiName, null);
        }
        
        /// <summary>
        /// The userState given here comes back unchanged in the Completed event's args and can be
        /// used to match each event to its call.
        /// </summary>
        public void UpdateInternetScsiNameAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName, object userState) {
            if ((this.UpdateInternetScsiNameOperationCompleted == null)) {
                this.UpdateInternetScsiNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiNameOperationCompleted);
            }
            this.InvokeAsync("UpdateInternetScsiName", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiName}, this.UpdateInternetScsiNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler does not pass on InvokeCompletedEventArgs.Results, since the operation
        /// produces no output.
        /// </summary>
        private void OnUpdateInternetScsiNameOperationCompleted(object arg) {
            if ((this.UpdateInternetScsiNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInternetScsiNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Alias counterpart of UpdateInternetScsiName, with the same binding and the same argument
        /// shape.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiAlias(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias) {
            this.Invoke("UpdateInternetScsiAlias", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiAlias});
        }
        
        /// <summary>
        /// Passing null for callback is allowed; the caller must then poll IsCompleted or wait on
        /// the handle before calling the End method.
        /// </summary>
        public System.IAsyncResult BeginUpdateInternetScsiAlias(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInternetScsiAlias", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiAlias}, callback, asyncState);
        }
        
        public void EndUpdateInternetScsiAlias(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateInternetScsiAliasAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias) {
            this.UpdateInternetScsiAliasAsync(_this, iScsiHbaDevice, iScsiAlias, null);
        }
        
        /// <summary>
        /// Several alias updates can be in flight at once; only the userState object tells their
        /// completion events apart.
        /// </summary>
        public void UpdateInternetScsiAliasAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias, object userState) {
            if ((this.UpdateInternetScsiAliasOperationCompleted == null)) {
                this.UpdateInternetScsiAliasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiAliasOperationCompleted);
            }
            this.InvokeAsync("UpdateInternetScsiAlias", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiAlias}, this.UpdateInternetScsiAliasOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised on the context captured at the start of the call, so handlers that touch UI state
        /// need no extra marshalling.
        /// </summary>
        private void OnUpdateInternetScsiAliasOperationCompleted(object arg) {
            if ((this.UpdateInternetScsiAliasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInternetScsiAliasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Send targets go over the wire as repeated targets elements, one per array entry, with no
        /// enclosing array element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaSendTarget[] targets) {
            this.Invoke("AddInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets});
        }
        
        /// <summary>
        /// The targets array is placed into the argument list as is, so changes made to it before
        /// the request is written may be reflected in what is sent.
        /// </summary>
        public System.IAsyncResult BeginAddInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, callback, asyncState);
        }
        
        public void EndAddInternetScsiSendTargets(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets) {
            this.AddInternetScsiSendTargetsAsync(_this, iScsiHbaDevice, targets, null);
        }
        
        /// <summary>
        /// Adding send targets follows the shared event pattern; its completion event carries only
        /// error, cancellation and user state.
        /// </summary>
        public void AddInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, object userState) {
            if ((this.AddInternetScsiSendTargetsOperationCompleted == null)) {
                this.AddInternetScsiSendTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddInternetScsiSendTargetsOperationCompleted);
            }
            this.InvokeAsync("AddInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, this.AddInternetScsiSendTargetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// A missing subscriber means a failed add goes unnoticed when it is started through the
        /// Async form.
        /// </summary>
        private void OnAddInternetScsiSendTargetsOperationCompleted(object arg) {
            if ((this.AddInternetScsiSendTargetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddInternetScsiSendTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// force is paired with forceSpecified, which XmlIgnore keeps out of the message itself;
        /// the serializer uses it only to decide whether a force element is written, so force set
        /// to true with forceSpecified false sends no force element at all.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaSendTarget[] targets, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // Both flags go into the array even though only force can appear in the XML; the array
            // must hold one entry per parameter, the ignored one included, or Invoke's positional
            // binding no longer matches the signature.
            this.Invoke("RemoveInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets,
                        force,
                        forceSpecified});
        }
        
        /// <summary>
        /// The Begin form takes the same five values, so callers must set forceSpecified here too
        /// for force to reach the server.
        /// </summary>
        public System.IAsyncResult BeginRemoveInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from the removal, such as one the server raised for the requested
        /// targets.
        /// </summary>
        public void EndRemoveInternetScsiSendTargets(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, bool force, bool forceSpecified) {
            this.RemoveInternetScsiSendTargetsAsync(_this, iScsiHbaDevice, targets, force, forceSpecified, null);
        }
        
        /// <summary>
        /// Argument order here must mirror the synchronous removal so force and forceSpecified keep
        /// their pairing during serialization.
        /// </summary>
        public void RemoveInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, bool force, bool forceSpecified, object userState) {
            if ((this.RemoveInternetScsiSendTargetsOperationCompleted == null)) {
                this.RemoveInternetScsiSendTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveInternetScsiSendTargetsOperationCompleted);
            }
            this.InvokeAsync("RemoveInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets,
                        force,
                        forceSpecified}, this.RemoveInternetScsiSendTargetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion of the removal is reported the same way as the add, with no indication of
        /// which targets were affected.
        /// </summary>
        private void OnRemoveInternetScsiSendTargetsOperationCompleted(object arg) {
            if ((this.RemoveInternetScsiSendTargetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveInternetScsiSendTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Static targets use a different element type from send targets but the same repeated
        /// targets element name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaStaticTarget[] targets) {
            this.Invoke("AddInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets});
        }
        
        /// <summary>
        /// Same non-blocking start as the other Begin methods; the name string is what picks the
        /// static-target message shape.
        /// </summary>
        public System.IAsyncResult BeginAddInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, callback, asyncState);
        }
        
        public void EndAddInternetScsiStaticTargets(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets) {
            this.AddInternetScsiStaticTargetsAsync(_this, iScsiHbaDevice, targets, null);
        }
        
        /// <summary>
        /// Shares the pattern of the send-target add but keeps its own cached callback field and
        /// Completed event.
        /// </summary>
        public void AddInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, object userState) {
            if ((this.AddInternetScsiStaticTargetsOperationCompleted == null)) {
                this.AddInternetScsiStaticTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddInternetScsiStaticTargetsOperationCompleted);
            }
            this.InvokeAsync("AddInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, this.AddInternetScsiStaticTargetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Fires AddInternetScsiStaticTargetsCompleted only when a handler is attached; otherwise
        /// the result is discarded.
        /// </summary>
        private void OnAddInternetScsiStaticTargetsOperationCompleted(object arg) {
            if ((this.AddInternetScsiStaticTargetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddInternetScsiStaticTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike send-target removal, static-target removal takes no force option, so its arrays
        /// stay three entries long.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaStaticTarget[] targets) {
            this.Invoke("RemoveInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets});
        }
        
        /// <summary>
        /// The Begin call passes the same three values as the blocking call; both resolve to the
        /// same SOAP message.
        /// </summary>
        public System.IAsyncResult BeginRemoveInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, callback, asyncState);
        }
        
        public void EndRemoveInternetScsiStaticTargets(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets) {
            this.RemoveInternetScsiStaticTargetsAsync(_this, iScsiHbaDevice, targets, null);
        }
        
        /// <summary>
        /// Each call allocates a new argument array, and only the callback delegate is shared
        /// between calls.
        /// </summary>
        public void RemoveInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, object userState) {
            if ((this.RemoveInternetScsiStaticTargetsOperationCompleted == null)) {
                this.RemoveInternetScsiStaticTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveInternetScsiStaticTargetsOperationCompleted);
            }
            this.InvokeAsync("RemoveInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, this.RemoveInternetScsiStaticTargetsOperationCompleted, userState);
        }
        
        private void OnRemoveInternetScsiStaticTargetsOperationCompleted(object arg) {
            if ((this.RemoveInternetScsiStaticTargetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveInternetScsiStaticTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Path operations name a single path by a string and take no adapter device or target set.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableMultipathPath(ManagedObjectReference _this, string pathName) {
            // Only two parameters are sent: the object reference and pathName.
            this.Invoke("EnableMultipathPath", new object[] {
                        _this,
                        pathName});
        }
        
        public System.IAsyncResult BeginEnableMultipathPath(ManagedObjectReference _this, string pathName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnableMultipathPath", new object[] {
                        _this,
                        pathName}, callback, asyncState);
        }
        
        public void EndEnableMultipathPath(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void EnableMultipathPathAsync(ManagedObjectReference _this, string pathName) {
            this.EnableMultipathPathAsync(_this, pathName, null);
        }
        
        /// <summary>
        /// Enabling a path asynchronously reports back through EnableMultipathPathCompleted on the
        /// captured context.
        /// </summary>
        public void EnableMultipathPathAsync(ManagedObjectReference _this, string pathName, object userState) {
            if ((this.EnableMultipathPathOperationCompleted == null)) {
                this.EnableMultipathPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableMultipathPathOperationCompleted);
            }
            this.InvokeAsync("EnableMultipathPath", new object[] {
                        _this,
                        pathName}, this.EnableMultipathPathOperationCompleted, userState);
        }
        
        private void OnEnableMultipathPathOperationCompleted(object arg) {
            if ((this.EnableMultipathPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnableMultipathPathCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirror of EnableMultipathPath; the two differ only in the operation name sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableMultipathPath(ManagedObjectReference _this, string pathName) {
            this.Invoke("DisableMultipathPath", new object[] {
                        _this,
                        pathName});
        }
        
        public System.IAsyncResult BeginDisableMultipathPath(ManagedObjectReference _this, string pathName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisableMultipathPath", new object[] {
                        _this,
                        pathName}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the disable request and rethrows a fault if the server rejected it.
        /// </summary>
        public void EndDisableMultipathPath(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DisableMultipathPathAsync(ManagedObjectReference _this, string pathName) {
            this.DisableMultipathPathAsync(_this, pathName, null);
        }
        
        /// <summary>
        /// Uses its own cached callback, separate from the enable operation's, so the two event
        /// streams never mix.
        /// </summary>
        public void DisableMultipathPathAsync(ManagedObjectReference _this, string pathName, object userState) {
            if ((this.DisableMultipathPathOperationCompleted == null)) {
                this.DisableMultipathPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableMultipathPathOperationCompleted);
            }
            this.InvokeAsync("DisableMultipathPath", new object[] {
                        _this,
                        pathName}, this.DisableMultipathPathOperationCompleted, userState);
        }
        
        private void OnDisableMultipathPathOperationCompleted(object arg) {
            if ((this.DisableMultipathPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisableMultipathPathCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a LUN identifier string and a policy object, which are sent in that order inside
        /// the wrapped request element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetMultipathLunPolicy(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy) {
            this.Invoke("SetMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy});
        }
        
        public System.IAsyncResult BeginSetMultipathLunPolicy(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the policy change; with no return data, success is simply the absence of an
        /// exception.
        /// </summary>
        public void EndSetMultipathLunPolicy(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetMultipathLunPolicyAsync(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy) {
            this.SetMultipathLunPolicyAsync(_this, lunId, policy, null);
        }
        
        /// <summary>
        /// Starts the policy change in the background and reports through
        /// SetMultipathLunPolicyCompleted.
        /// </summary>
        public void SetMultipathLunPolicyAsync(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy, object userState) {
            if ((this.SetMultipathLunPolicyOperationCompleted == null)) {
                this.SetMultipathLunPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetMultipathLunPolicyOperationCompleted);
            }
            this.InvokeAsync("SetMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy}, this.SetMultipathLunPolicyOperationCompleted, userState);
        }
        
        /// <summary>
        /// As elsewhere, the handler forwards only error, cancellation and user state to
        /// subscribers.
        /// </summary>
        private void OnSetMultipathLunPolicyOperationCompleted(object arg) {
            if ((this.SetMultipathLunPolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetMultipathLunPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A separate operation with its own policy type, HostMultipathInfoHppLogicalUnitPolicy;
        /// the compiler keeps the other policy type from being passed here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateHppMultipathLunPolicy(ManagedObjectReference _this, string lunId, HostMultipathInfoHppLogicalUnitPolicy policy) {
            this.Invoke("UpdateHppMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy});
        }
        
        /// <summary>
        /// Begins the policy update under the operation name UpdateHppMultipathLunPolicy, which
        /// must match the synchronous method for its message shape to be found.
        /// </summary>
        public System.IAsyncResult BeginUpdateHppMultipathLunPolicy(ManagedObjectReference _this, string lunId, HostMultipathInfoHppLogicalUnitPolicy policy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateHppMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be called with the handle from BeginUpdateHppMultipathLunPolicy on this instance to
        /// finish the call and surface any fault.
        /// </summary>
        public void EndUpdateHppMultipathLunPolicy(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards to the userState overload with null, so the completion handler cannot tell
        /// concurrent calls made this way apart.
        /// </summary>
        public void UpdateHppMultipathLunPolicyAsync(ManagedObjectReference _this, string lunId, HostMultipathInfoHppLogicalUnitPolicy policy) {
            this.UpdateHppMultipathLunPolicyAsync(_this, lunId, policy, null);
        }
    }   
}
