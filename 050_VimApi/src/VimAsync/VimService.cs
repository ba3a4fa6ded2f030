/*
 * Exposes SOAP operations of the urn:vim25 endpoint as client methods on one proxy class, with
 * each operation offered in up to four call styles. The blocking method passes the operation name
 * and an argument array to Invoke and casts the first result. The Begin/End pair splits that same
 * call across an IAsyncResult. The Async overloads call InvokeAsync and report the outcome through
 * a per-operation completion event. Every style passes the same operation-name string, so each
 * relies on the attributes of the blocking method of that name to shape the request and read the
 * reply. The only state the methods share is one SendOrPostCallback field per operation, built on
 * the first event-based call and reused after that.
 */
namespace VimAsync
{
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        /// <summary>
        /// Starts prepareVcha_Task without blocking. userState comes back unchanged in the
        /// completion event args, and it is also the key that HttpWebClientProtocol.CancelAsync
        /// takes to pick out this call.
        /// </summary>
        public void prepareVcha_TaskAsync(ManagedObjectReference _this, VchaClusterNetworkSpec networkSpec, object userState)
        {
            // The delegate is built only on the first event-based call for this operation and then
            // cached in the field, so later calls reuse one SendOrPostCallback instead of
            // allocating a new one each time.
            if ((this.prepareVcha_TaskOperationCompleted == null))
            {
                this.prepareVcha_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprepareVcha_TaskOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply, a fault or a cancellation arrives, the
            // cached callback is posted through the SynchronizationContext captured at this point,
            // so a call started on a UI thread completes on that thread.
            this.InvokeAsync("prepareVcha_Task", new object[] {
                        _this,
                        networkSpec}, this.prepareVcha_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Runs on the captured context once a prepareVcha_Task call ends, and turns the library's
        /// generic completion data into the operation-specific event args.
        /// </summary>
        private void OnprepareVcha_TaskOperationCompleted(object arg)
        {
            // If no handler is attached, the outcome is discarded, including any error, so a
            // caller that uses the Async overload without subscribing never learns whether the
            // call failed.
            if ((this.prepareVcha_TaskCompleted != null))
            {
                // InvokeAsync hands its completion callback an InvokeCompletedEventArgs, so this
                // cast matches what the library delivers.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through exactly as received.
                // A handler should check Error and Cancelled before reading any result, because a
                // failed or cancelled call has no reply to read.
                this.prepareVcha_TaskCompleted(this, new prepareVcha_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The attribute's first argument is sent as the SOAPAction header, and request and
        /// response elements are placed in the urn:vim25 namespace. With Literal use and Wrapped
        /// style, the arguments become child elements of a single element named after the
        /// operation, and the reply value is taken from its returnval child.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference deployVcha_Task(ManagedObjectReference _this, VchaClusterDeploymentSpec deploymentSpec)
        {
            // Invoke finds this method's metadata by the name string, serializes the two arguments
            // by position against its parameters, sends the request and blocks until the reply
            // arrives. A SOAP fault is thrown from here as a SoapException, and nothing is
            // returned.
            object[] results = this.Invoke("deployVcha_Task", new object[] {
                        _this,
                        deploymentSpec});
            // Element 0 of the results array holds the deserialized returnval value. The cast
            // expects it to be a ManagedObjectReference, which here refers to the server-side task
            // started by the call.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// This is the Begin half of the IAsyncResult pattern: it returns without waiting and runs
        /// callback, if one is given, once the call ends. asyncState comes back as
        /// IAsyncResult.AsyncState. Only the operation name is passed, so the request layout comes
        /// from the attributes on deployVcha_Task.
        /// </summary>
        public System.IAsyncResult BegindeployVcha_Task(ManagedObjectReference _this, VchaClusterDeploymentSpec deploymentSpec, System.AsyncCallback callback, object asyncState)
        {
            // The argument array must follow the same order as the blocking method's parameters,
            // because the library maps values to parameters by position only.
            return this.BeginInvoke("deployVcha_Task", new object[] {
                        _this,
                        deploymentSpec}, callback, asyncState);
        }

        /// <summary>
        /// Expects the IAsyncResult returned by BegindeployVcha_Task. EndInvoke waits if the call
        /// is still running and rethrows any fault or transport error, so errors surface at the End
        /// call rather than at Begin.
        /// </summary>
        public ManagedObjectReference EnddeployVcha_Task(System.IAsyncResult asyncResult)
        {
            // The array has the same layout as the one Invoke returns, so element 0 is again the
            // returnval value.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Shorthand that starts the call with a null userState, so handlers receive no caller
        /// token to tell concurrent deployVcha_Task calls apart.
        /// </summary>
        public void deployVcha_TaskAsync(ManagedObjectReference _this, VchaClusterDeploymentSpec deploymentSpec)
        {
            this.deployVcha_TaskAsync(_this, deploymentSpec, null);
        }

        /// <summary>
        /// Event-based form of deployVcha_Task: the returned task reference reaches subscribers of
        /// deployVcha_TaskCompleted, not the caller, since this method returns void.
        /// </summary>
        public void deployVcha_TaskAsync(ManagedObjectReference _this, VchaClusterDeploymentSpec deploymentSpec, object userState)
        {
            // The null check makes the delegate a one-time creation per proxy instance, and every
            // deployVcha_Task event-based call on this instance shares it.
            if ((this.deployVcha_TaskOperationCompleted == null))
            {
                this.deployVcha_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeployVcha_TaskOperationCompleted);
            }
            // _this is sent first and deploymentSpec second, matching the blocking method's
            // signature. The positional array is the only link between these values and their XML
            // element names.
            this.InvokeAsync("deployVcha_Task", new object[] {
                        _this,
                        deploymentSpec}, this.deployVcha_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for every deployVcha_Task event-based call on this instance, since
        /// they all post through the same cached delegate.
        /// </summary>
        private void OndeployVcha_TaskOperationCompleted(object arg)
        {
            if ((this.deployVcha_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args wrap the same Results array. For a successful call, element
                // 0 holds the returned ManagedObjectReference.
                this.deployVcha_TaskCompleted(this, new deployVcha_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Uses the same SOAPAction, namespaces and wrapped literal layout as the other operations
        /// here. The configSpec argument is written as a configSpec element inside the
        /// configureVcha_Task wrapper, because the parameter name becomes the element name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference configureVcha_Task(ManagedObjectReference _this, VchaClusterConfigSpec configSpec)
        {
            // Blocks until the server replies. Renaming this C# method without changing the string
            // passed to Invoke would break the metadata lookup for every call style of this
            // operation.
            object[] results = this.Invoke("configureVcha_Task", new object[] {
                        _this,
                        configSpec});
            // The server's returnval is cast to a ManagedObjectReference here.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Begin form of configureVcha_Task. callback and asyncState are handed to the library
        /// untouched and play no part in the SOAP request.
        /// </summary>
        public System.IAsyncResult BeginconfigureVcha_Task(ManagedObjectReference _this, VchaClusterConfigSpec configSpec, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("configureVcha_Task", new object[] {
                        _this,
                        configSpec}, callback, asyncState);
        }

        /// <summary>
        /// Pairs only with an IAsyncResult from BeginconfigureVcha_Task. Any server fault is
        /// rethrown here instead of being returned.
        /// </summary>
        public ManagedObjectReference EndconfigureVcha_Task(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Delegates to the userState overload with null, so both overloads share one code path and
        /// one cached delegate.
        /// </summary>
        public void configureVcha_TaskAsync(ManagedObjectReference _this, VchaClusterConfigSpec configSpec)
        {
            this.configureVcha_TaskAsync(_this, configSpec, null);
        }

        /// <summary>
        /// Results arrive through configureVcha_TaskCompleted on the context that was current when
        /// this method ran.
        /// </summary>
        public void configureVcha_TaskAsync(ManagedObjectReference _this, VchaClusterConfigSpec configSpec, object userState)
        {
            // Cached once, then reused by every later configureVcha_Task event-based call on this
            // proxy.
            if ((this.configureVcha_TaskOperationCompleted == null))
            {
                this.configureVcha_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconfigureVcha_TaskOperationCompleted);
            }
            // The two-element array is serialized by position, in the same order as the parameters
            // of configureVcha_Task.
            this.InvokeAsync("configureVcha_Task", new object[] {
                        _this,
                        configSpec}, this.configureVcha_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Invoked by the library once a configureVcha_Task event-based call finishes, whether it
        /// succeeded, failed or was cancelled.
        /// </summary>
        private void OnconfigureVcha_TaskOperationCompleted(object arg)
        {
            // Skips all work when nobody has subscribed, so an unobserved failure is silently
            // dropped.
            if ((this.configureVcha_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the typed wrapper changes here; the error, the cancellation flag and the
                // caller token pass through unchanged.
                this.configureVcha_TaskCompleted(this, new configureVcha_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// This operation takes three arguments. They are written as _this, passiveDeploymentSpec
        /// and sourceVcSpec elements, in that order, inside the createPassiveNode_Task wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference createPassiveNode_Task(ManagedObjectReference _this, PassiveNodeDeploymentSpec passiveDeploymentSpec, SourceNodeSpec sourceVcSpec)
        {
            // The array holds three entries in signature order. Putting sourceVcSpec before
            // passiveDeploymentSpec would serialize each value against the wrong parameter's type
            // and element name.
            object[] results = this.Invoke("createPassiveNode_Task", new object[] {
                        _this,
                        passiveDeploymentSpec,
                        sourceVcSpec});
            // The returned reference is taken from element 0 of the results array, as for the
            // other task-style operations.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// The three operation arguments come first, then the two pattern arguments, mirroring the
        /// blocking method's parameter list.
        /// </summary>
        public System.IAsyncResult BegincreatePassiveNode_Task(ManagedObjectReference _this, PassiveNodeDeploymentSpec passiveDeploymentSpec, SourceNodeSpec sourceVcSpec, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("createPassiveNode_Task", new object[] {
                        _this,
                        passiveDeploymentSpec,
                        sourceVcSpec}, callback, asyncState);
        }

        /// <summary>
        /// EndInvoke blocks until the reply arrives if the call has not yet finished, then unpacks
        /// the result just as the blocking method does.
        /// </summary>
        public ManagedObjectReference EndcreatePassiveNode_Task(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Supplies a null userState and forwards all three arguments unchanged.
        /// </summary>
        public void createPassiveNode_TaskAsync(ManagedObjectReference _this, PassiveNodeDeploymentSpec passiveDeploymentSpec, SourceNodeSpec sourceVcSpec)
        {
            this.createPassiveNode_TaskAsync(_this, passiveDeploymentSpec, sourceVcSpec, null);
        }

        /// <summary>
        /// Event-based form with three arguments; its result reaches
        /// createPassiveNode_TaskCompleted.
        /// </summary>
        public void createPassiveNode_TaskAsync(ManagedObjectReference _this, PassiveNodeDeploymentSpec passiveDeploymentSpec, SourceNodeSpec sourceVcSpec, object userState)
        {
            // Creates the completion delegate lazily, once per proxy instance.
            if ((this.createPassiveNode_TaskOperationCompleted == null))
            {
                this.createPassiveNode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreatePassiveNode_TaskOperationCompleted);
            }
            // The same three-argument order as the blocking call keeps the positional mapping
            // intact.
            this.InvokeAsync("createPassiveNode_Task", new object[] {
                        _this,
                        passiveDeploymentSpec,
                        sourceVcSpec}, this.createPassiveNode_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for createPassiveNode_Task event-based calls.
        /// </summary>
        private void OncreatePassiveNode_TaskOperationCompleted(object arg)
        {
            if ((this.createPassiveNode_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The generic completion data is turned into the operation-specific event args
                // before handlers see it.
                this.createPassiveNode_TaskCompleted(this, new createPassiveNode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same shape as createPassiveNode_Task, but the second argument is declared as
        /// NodeDeploymentSpec and is written under the element name witnessDeploymentSpec.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference createWitnessNode_Task(ManagedObjectReference _this, NodeDeploymentSpec witnessDeploymentSpec, SourceNodeSpec sourceVcSpec)
        {
            // Sends witnessDeploymentSpec and sourceVcSpec after _this, in the order the signature
            // fixes.
            object[] results = this.Invoke("createWitnessNode_Task", new object[] {
                        _this,
                        witnessDeploymentSpec,
                        sourceVcSpec});
            // Element 0 of the reply is cast to a ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Begin form of createWitnessNode_Task with the same three operation arguments.
        /// </summary>
        public System.IAsyncResult BegincreateWitnessNode_Task(ManagedObjectReference _this, NodeDeploymentSpec witnessDeploymentSpec, SourceNodeSpec sourceVcSpec, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("createWitnessNode_Task", new object[] {
                        _this,
                        witnessDeploymentSpec,
                        sourceVcSpec}, callback, asyncState);
        }

        /// <summary>
        /// Any fault from createWitnessNode_Task is rethrown here when the call is ended.
        /// </summary>
        public ManagedObjectReference EndcreateWitnessNode_Task(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Null-userState shorthand for the overload below.
        /// </summary>
        public void createWitnessNode_TaskAsync(ManagedObjectReference _this, NodeDeploymentSpec witnessDeploymentSpec, SourceNodeSpec sourceVcSpec)
        {
            this.createWitnessNode_TaskAsync(_this, witnessDeploymentSpec, sourceVcSpec, null);
        }

        /// <summary>
        /// Event-based form; subscribers of createWitnessNode_TaskCompleted receive the outcome.
        /// </summary>
        public void createWitnessNode_TaskAsync(ManagedObjectReference _this, NodeDeploymentSpec witnessDeploymentSpec, SourceNodeSpec sourceVcSpec, object userState)
        {
            // The delegate is allocated once and then reused for every later call of this
            // operation.
            if ((this.createWitnessNode_TaskOperationCompleted == null))
            {
                this.createWitnessNode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateWitnessNode_TaskOperationCompleted);
            }
            // The argument order must stay in step with createWitnessNode_Task's parameter list.
            this.InvokeAsync("createWitnessNode_Task", new object[] {
                        _this,
                        witnessDeploymentSpec,
                        sourceVcSpec}, this.createWitnessNode_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for createWitnessNode_Task event-based calls.
        /// </summary>
        private void OncreateWitnessNode_TaskOperationCompleted(object arg)
        {
            // With no subscriber attached, the result and any error are discarded.
            if ((this.createWitnessNode_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createWitnessNode_TaskCompleted(this, new createWitnessNode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Unlike the task-style operations, this one returns the configuration object itself
        /// rather than a task reference, and it takes only the target reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VchaClusterConfigInfo getVchaConfig(ManagedObjectReference _this)
        {
            // The argument array has a single entry because the operation's only parameter is
            // _this.
            object[] results = this.Invoke("getVchaConfig", new object[] {
                        _this});
            // The reply is cast to VchaClusterConfigInfo, so a reply of any other type makes this
            // cast throw InvalidCastException.
            return ((VchaClusterConfigInfo)(results[0]));
        }

        /// <summary>
        /// Begin form of getVchaConfig.
        /// </summary>
        public System.IAsyncResult BegingetVchaConfig(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("getVchaConfig", new object[] {
                        _this}, callback, asyncState);
        }

        /// <summary>
        /// Returns the same VchaClusterConfigInfo that the blocking call would return, after
        /// waiting for the reply if needed.
        /// </summary>
        public VchaClusterConfigInfo EndgetVchaConfig(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((VchaClusterConfigInfo)(results[0]));
        }

        public void getVchaConfigAsync(ManagedObjectReference _this)
        {
            this.getVchaConfigAsync(_this, null);
        }

        /// <summary>
        /// The configuration object reaches handlers through getVchaConfigCompleted.
        /// </summary>
        public void getVchaConfigAsync(ManagedObjectReference _this, object userState)
        {
            // Lazy, one-time creation of this operation's completion delegate.
            if ((this.getVchaConfigOperationCompleted == null))
            {
                this.getVchaConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVchaConfigOperationCompleted);
            }
            this.InvokeAsync("getVchaConfig", new object[] {
                        _this}, this.getVchaConfigOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for getVchaConfig event-based calls.
        /// </summary>
        private void OngetVchaConfigOperationCompleted(object arg)
        {
            if ((this.getVchaConfigCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getVchaConfigCompleted(this, new getVchaConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes only the target reference and returns a task reference, following the same wrapped
        /// literal layout.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference destroyVcha_Task(ManagedObjectReference _this)
        {
            // Blocks until the reply arrives and throws SoapException if the server answers with a
            // fault.
            object[] results = this.Invoke("destroyVcha_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }

        public System.IAsyncResult BegindestroyVcha_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("destroyVcha_Task", new object[] {
                        _this}, callback, asyncState);
        }

        /// <summary>
        /// Completes a BegindestroyVcha_Task call and rethrows its errors.
        /// </summary>
        public ManagedObjectReference EnddestroyVcha_Task(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void destroyVcha_TaskAsync(ManagedObjectReference _this)
        {
            this.destroyVcha_TaskAsync(_this, null);
        }

        /// <summary>
        /// Event-based form; the result is reported through destroyVcha_TaskCompleted.
        /// </summary>
        public void destroyVcha_TaskAsync(ManagedObjectReference _this, object userState)
        {
            if ((this.destroyVcha_TaskOperationCompleted == null))
            {
                this.destroyVcha_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OndestroyVcha_TaskOperationCompleted);
            }
            this.InvokeAsync("destroyVcha_Task", new object[] {
                        _this}, this.destroyVcha_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for destroyVcha_Task event-based calls.
        /// </summary>
        private void OndestroyVcha_TaskOperationCompleted(object arg)
        {
            if ((this.destroyVcha_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.destroyVcha_TaskCompleted(this, new destroyVcha_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// mode is a plain string written as a mode element. Nothing here checks its value, so
        /// whatever text is given is sent, and the server decides whether it is acceptable.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference setClusterMode_Task(ManagedObjectReference _this, string mode)
        {
            // The string is placed in the argument array unchanged, second after _this.
            object[] results = this.Invoke("setClusterMode_Task", new object[] {
                        _this,
                        mode});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Begin form of setClusterMode_Task; mode comes before the two pattern arguments.
        /// </summary>
        public System.IAsyncResult BeginsetClusterMode_Task(ManagedObjectReference _this, string mode, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("setClusterMode_Task", new object[] {
                        _this,
                        mode}, callback, asyncState);
        }

        /// <summary>
        /// Completes the call and returns the task reference, or rethrows the call's error.
        /// </summary>
        public ManagedObjectReference EndsetClusterMode_Task(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void setClusterMode_TaskAsync(ManagedObjectReference _this, string mode)
        {
            this.setClusterMode_TaskAsync(_this, mode, null);
        }

        /// <summary>
        /// Event-based form; the result reaches setClusterMode_TaskCompleted.
        /// </summary>
        public void setClusterMode_TaskAsync(ManagedObjectReference _this, string mode, object userState)
        {
            if ((this.setClusterMode_TaskOperationCompleted == null))
            {
                this.setClusterMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetClusterMode_TaskOperationCompleted);
            }
            this.InvokeAsync("setClusterMode_Task", new object[] {
                        _this,
                        mode}, this.setClusterMode_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for setClusterMode_Task event-based calls.
        /// </summary>
        private void OnsetClusterMode_TaskOperationCompleted(object arg)
        {
            if ((this.setClusterMode_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setClusterMode_TaskCompleted(this, new setClusterMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Returns the mode as a bare string read from returnval, with no conversion to a typed
        /// value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string getClusterMode(ManagedObjectReference _this)
        {
            object[] results = this.Invoke("getClusterMode", new object[] {
                        _this});
            // The cast to string passes the reply text through as received.
            return ((string)(results[0]));
        }

        public System.IAsyncResult BegingetClusterMode(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("getClusterMode", new object[] {
                        _this}, callback, asyncState);
        }

        /// <summary>
        /// Completes a BegingetClusterMode call and returns the same string that the blocking form
        /// yields.
        /// </summary>
        public string EndgetClusterMode(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void getClusterModeAsync(ManagedObjectReference _this)
        {
            this.getClusterModeAsync(_this, null);
        }

        /// <summary>
        /// The mode string reaches handlers through getClusterModeCompleted.
        /// </summary>
        public void getClusterModeAsync(ManagedObjectReference _this, object userState)
        {
            if ((this.getClusterModeOperationCompleted == null))
            {
                this.getClusterModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetClusterModeOperationCompleted);
            }
            this.InvokeAsync("getClusterMode", new object[] {
                        _this}, this.getClusterModeOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for getClusterMode event-based calls.
        /// </summary>
        private void OngetClusterModeOperationCompleted(object arg)
        {
            if ((this.getClusterModeCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getClusterModeCompleted(this, new getClusterModeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// This operation name starts with a capital letter, and the name string passed to the
        /// library must match the method name exactly, including that capital G.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VchaClusterHealth GetVchaClusterHealth(ManagedObjectReference _this)
        {
            object[] results = this.Invoke("GetVchaClusterHealth", new object[] {
                        _this});
            // The reply is cast to VchaClusterHealth.
            return ((VchaClusterHealth)(results[0]));
        }

        public System.IAsyncResult BeginGetVchaClusterHealth(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetVchaClusterHealth", new object[] {
                        _this}, callback, asyncState);
        }

        /// <summary>
        /// Completes the health query and rethrows any fault it produced.
        /// </summary>
        public VchaClusterHealth EndGetVchaClusterHealth(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((VchaClusterHealth)(results[0]));
        }

        public void GetVchaClusterHealthAsync(ManagedObjectReference _this)
        {
            this.GetVchaClusterHealthAsync(_this, null);
        }

        /// <summary>
        /// The health object reaches handlers through GetVchaClusterHealthCompleted.
        /// </summary>
        public void GetVchaClusterHealthAsync(ManagedObjectReference _this, object userState)
        {
            if ((this.GetVchaClusterHealthOperationCompleted == null))
            {
                this.GetVchaClusterHealthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVchaClusterHealthOperationCompleted);
            }
            this.InvokeAsync("GetVchaClusterHealth", new object[] {
                        _this}, this.GetVchaClusterHealthOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for GetVchaClusterHealth event-based calls.
        /// </summary>
        private void OnGetVchaClusterHealthOperationCompleted(object arg)
        {
            if ((this.GetVchaClusterHealthCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVchaClusterHealthCompleted(this, new GetVchaClusterHealthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// planned is a bool and is written as an xsd boolean element, either true or false. The
        /// caller chooses the flag, and it is sent as is.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference initiateFailover_Task(ManagedObjectReference _this, bool planned)
        {
            // The bool is boxed into the object array next to _this. For example, passing false
            // sends a planned element with the text false.
            object[] results = this.Invoke("initiateFailover_Task", new object[] {
                        _this,
                        planned});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Begin form of initiateFailover_Task; the flag travels with the request just as in the
        /// blocking call.
        /// </summary>
        public System.IAsyncResult BegininitiateFailover_Task(ManagedObjectReference _this, bool planned, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("initiateFailover_Task", new object[] {
                        _this,
                        planned}, callback, asyncState);
        }

        /// <summary>
        /// Returns the task reference, or rethrows the call's error.
        /// </summary>
        public ManagedObjectReference EndinitiateFailover_Task(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void initiateFailover_TaskAsync(ManagedObjectReference _this, bool planned)
        {
            this.initiateFailover_TaskAsync(_this, planned, null);
        }

        /// <summary>
        /// Event-based form; the result reaches initiateFailover_TaskCompleted.
        /// </summary>
        public void initiateFailover_TaskAsync(ManagedObjectReference _this, bool planned, object userState)
        {
            if ((this.initiateFailover_TaskOperationCompleted == null))
            {
                this.initiateFailover_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OninitiateFailover_TaskOperationCompleted);
            }
            this.InvokeAsync("initiateFailover_Task", new object[] {
                        _this,
                        planned}, this.initiateFailover_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for initiateFailover_Task event-based calls.
        /// </summary>
        private void OninitiateFailover_TaskOperationCompleted(object arg)
        {
            if ((this.initiateFailover_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.initiateFailover_TaskCompleted(this, new initiateFailover_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The XmlElement("entity") attribute makes each array item its own entity element with no
        /// wrapping element. For example, three references become three sibling entity elements,
        /// and a null or empty array sends none. The reply is likewise a list of references read
        /// from returnval elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] OpenInventoryViewFolder(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity)
        {
            // The array is passed as a single argument and the serializer expands it into its
            // items.
            object[] results = this.Invoke("OpenInventoryViewFolder", new object[] {
                        _this,
                        entity});
            // The result is an array of references, so element 0 of the results array is itself
            // the whole returned array.
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <summary>
        /// Begin form of OpenInventoryViewFolder; entity is serialized the same way as in the
        /// blocking call.
        /// </summary>
        public System.IAsyncResult BeginOpenInventoryViewFolder(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("OpenInventoryViewFolder", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }

        /// <summary>
        /// Returns the reference array after the call ends, or rethrows its error.
        /// </summary>
        public ManagedObjectReference[] EndOpenInventoryViewFolder(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }

        public void OpenInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity)
        {
            this.OpenInventoryViewFolderAsync(_this, entity, null);
        }

        /// <summary>
        /// Event-based form; the array reaches OpenInventoryViewFolderCompleted.
        /// </summary>
        public void OpenInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState)
        {
            if ((this.OpenInventoryViewFolderOperationCompleted == null))
            {
                this.OpenInventoryViewFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenInventoryViewFolderOperationCompleted);
            }
            this.InvokeAsync("OpenInventoryViewFolder", new object[] {
                        _this,
                        entity}, this.OpenInventoryViewFolderOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for OpenInventoryViewFolder event-based calls.
        /// </summary>
        private void OnOpenInventoryViewFolderOperationCompleted(object arg)
        {
            if ((this.OpenInventoryViewFolderCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenInventoryViewFolderCompleted(this, new OpenInventoryViewFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Mirrors OpenInventoryViewFolder: each item of entity is sent as a separate entity
        /// element, and a reference array is returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] CloseInventoryViewFolder(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity)
        {
            // Sends _this followed by the expanded entity list.
            object[] results = this.Invoke("CloseInventoryViewFolder", new object[] {
                        _this,
                        entity});
            return ((ManagedObjectReference[])(results[0]));
        }

        public System.IAsyncResult BeginCloseInventoryViewFolder(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("CloseInventoryViewFolder", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }

        /// <summary>
        /// Completes the call and returns the reference array from element 0.
        /// </summary>
        public ManagedObjectReference[] EndCloseInventoryViewFolder(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }

        public void CloseInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity)
        {
            this.CloseInventoryViewFolderAsync(_this, entity, null);
        }

        /// <summary>
        /// Event-based form; the array reaches CloseInventoryViewFolderCompleted.
        /// </summary>
        public void CloseInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState)
        {
            if ((this.CloseInventoryViewFolderOperationCompleted == null))
            {
                this.CloseInventoryViewFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloseInventoryViewFolderOperationCompleted);
            }
            this.InvokeAsync("CloseInventoryViewFolder", new object[] {
                        _this,
                        entity}, this.CloseInventoryViewFolderOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for CloseInventoryViewFolder event-based calls.
        /// </summary>
        private void OnCloseInventoryViewFolderOperationCompleted(object arg)
        {
            if ((this.CloseInventoryViewFolderCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CloseInventoryViewFolderCompleted(this, new CloseInventoryViewFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// add and remove are each written as repeated elements of their own name, all add items
        /// before all remove items. For example, two items in add and one in remove give two add
        /// elements followed by one remove element, and either array may be null, which sends no
        /// elements of that name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] ModifyListView(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("add")] ManagedObjectReference[] add, [System.Xml.Serialization.XmlElementAttribute("remove")] ManagedObjectReference[] remove)
        {
            // The three-entry array keeps add and remove in signature order, so swapping them
            // would swap which list the server treats as added and which as removed.
            object[] results = this.Invoke("ModifyListView", new object[] {
                        _this,
                        add,
                        remove});
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <summary>
        /// Begin form of ModifyListView with the same two lists.
        /// </summary>
        public System.IAsyncResult BeginModifyListView(ManagedObjectReference _this, ManagedObjectReference[] add, ManagedObjectReference[] remove, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ModifyListView", new object[] {
                        _this,
                        add,
                        remove}, callback, asyncState);
        }

        /// <summary>
        /// Returns the reference array from the reply, or rethrows the call's error.
        /// </summary>
        public ManagedObjectReference[] EndModifyListView(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }

        public void ModifyListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] add, ManagedObjectReference[] remove)
        {
            this.ModifyListViewAsync(_this, add, remove, null);
        }

        /// <summary>
        /// Event-based form; the reply reaches ModifyListViewCompleted.
        /// </summary>
        public void ModifyListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] add, ManagedObjectReference[] remove, object userState)
        {
            if ((this.ModifyListViewOperationCompleted == null))
            {
                this.ModifyListViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyListViewOperationCompleted);
            }
            this.InvokeAsync("ModifyListView", new object[] {
                        _this,
                        add,
                        remove}, this.ModifyListViewOperationCompleted, userState);
        }

        /// <summary>
        /// Completion target for ModifyListView event-based calls.
        /// </summary>
        private void OnModifyListViewOperationCompleted(object arg)
        {
            if ((this.ModifyListViewCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyListViewCompleted(this, new ModifyListViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// obj is sent as repeated obj elements, one per array item, and the reply is a reference
        /// array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] ResetListView(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("obj")] ManagedObjectReference[] obj)
        {
            // Sends _this followed by the obj list, then blocks until the reply.
            object[] results = this.Invoke("ResetListView", new object[] {
                        _this,
                        obj});
            // Element 0 of the results array holds the returned reference array.
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <summary>
        /// Begin form of ResetListView; the call is finished by EndResetListView.
        /// </summary>
        public System.IAsyncResult BeginResetListView(ManagedObjectReference _this, ManagedObjectReference[] obj, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ResetListView", new object[] {
                        _this,
                        obj}, callback, asyncState);
        }

        /// <summary>
        /// Takes only the IAsyncResult from BeginResetListView and returns that call's reference
        /// array.
        /// </summary>
        public ManagedObjectReference[] EndResetListView(System.IAsyncResult asyncResult)
        {
            // EndInvoke rethrows any fault the call produced, so the line below runs only after a
            // successful reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
    }
}
