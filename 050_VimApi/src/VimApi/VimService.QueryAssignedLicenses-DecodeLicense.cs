/*
 * Sends SOAP requests for thirteen vim25 license operations through the VimService proxy, offering
 * each operation in three calling styles. The synchronous method packs its arguments, in declared
 * order, into an object array for Invoke and casts element 0 of the reply to its return type. The
 * Begin/End pair does the same through BeginInvoke and EndInvoke. The Async overloads go through
 * InvokeAsync, whose completion returns via a SendOrPostCallback field made on first use and then
 * raises the matching Completed event. Every style passes the operation name as a string, so the
 * SOAP attributes on the synchronous method shape the message for all three.
 */
namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The first argument is the SOAPAction value sent with each request for this operation.
        /// Wrapped style puts the parameters inside one element named after the operation in the
        /// urn:vim25 namespace, and Literal sends them as plain schema-typed XML without SOAP
        /// encoding. The response wrapper is read from the same namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseAssignmentManagerLicenseAssignment[] QueryAssignedLicenses(ManagedObjectReference _this, string entityId) {
            // Invoke finds this method's SOAP metadata by the name string and serializes the array
            // entries against the method's parameters in order. It then sends the request and
            // blocks until the response is parsed, and a SOAP fault comes back as an exception
            // thrown from here. Renaming the method without changing the string would break the
            // lookup.
            object[] results = this.Invoke("QueryAssignedLicenses", new object[] {
                        _this,
                        entityId});
            // Element 0 holds the whole result because the operation has no out or ref parameters.
            // A null element 0 passes through the array cast as null, so callers cannot rely on
            // getting a non-null array.
            return ((LicenseAssignmentManagerLicenseAssignment[])(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns at once. The IAsyncResult must
        /// later go to EndQueryAssignedLicenses on this same proxy. When callback is not null it
        /// runs once the response arrives, and asyncState rides along on the IAsyncResult for the
        /// caller's use.
        /// </summary>
        public System.IAsyncResult BeginQueryAssignedLicenses(ManagedObjectReference _this, string entityId, System.AsyncCallback callback, object asyncState) {
            // Passing the operation name means the request is built from the attributes on
            // QueryAssignedLicenses, so both styles send identical messages.
            return this.BeginInvoke("QueryAssignedLicenses", new object[] {
                        _this,
                        entityId}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call started by BeginQueryAssignedLicenses if it has not finished yet. A
        /// fault or transport failure raised during that call is thrown here, not from the Begin
        /// method.
        /// </summary>
        public LicenseAssignmentManagerLicenseAssignment[] EndQueryAssignedLicenses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseAssignmentManagerLicenseAssignment[])(results[0]));
        }
        
        /// <summary>
        /// Shorthand for the overload below with a null userState. The result is delivered only
        /// through the QueryAssignedLicensesCompleted event, never as a return value.
        /// </summary>
        public void QueryAssignedLicensesAsync(ManagedObjectReference _this, string entityId) {
            this.QueryAssignedLicensesAsync(_this, entityId, null);
        }
        
        /// <summary>
        /// Event-based style that returns at once and later raises QueryAssignedLicensesCompleted.
        /// userState comes back unchanged on the event args, which lets one handler tell several
        /// outstanding calls apart.
        /// </summary>
        public void QueryAssignedLicensesAsync(ManagedObjectReference _this, string entityId, object userState) {
            // The completion delegate is created on the first asynchronous call and kept in the
            // field. Later calls reuse that one instance, which is bound to
            // OnQueryAssignedLicensesOperationCompleted.
            if ((this.QueryAssignedLicensesOperationCompleted == null)) {
                this.QueryAssignedLicensesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAssignedLicensesOperationCompleted);
            }
            // InvokeAsync captures the synchronization context current at this point and posts the
            // completion through the callback above. A caller on a UI thread therefore gets the
            // event on that thread.
            this.InvokeAsync("QueryAssignedLicenses", new object[] {
                        _this,
                        entityId}, this.QueryAssignedLicensesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the posted completion for every QueryAssignedLicensesAsync call and turns the
        /// library's generic completion args into the operation-specific event args.
        /// </summary>
        private void OnQueryAssignedLicensesOperationCompleted(object arg) {
            // When QueryAssignedLicensesCompleted is null the completion is dropped, including any Error, so nothing reports
            // the outcome of the call.
            if ((this.QueryAssignedLicensesCompleted != null)) {
                // InvokeAsync hands this callback an InvokeCompletedEventArgs, which is what makes
                // the cast from object valid.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied as they are. The sender is
                // this proxy, so a handler shared by several proxies can tell which one finished.
                this.QueryAssignedLicensesCompleted(this, new QueryAssignedLicensesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same SOAPAction and wrapped literal layout as the other operations here; only the
        /// operation element name differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseFeatureInfo[] QuerySupportedFeatures(ManagedObjectReference _this, ManagedObjectReference host) {
            object[] results = this.Invoke("QuerySupportedFeatures", new object[] {
                        _this,
                        host});
            // Element 0 is the returnval content, cast to an array of LicenseFeatureInfo; as
            // above, a null value stays null.
            return ((LicenseFeatureInfo[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of QuerySupportedFeatures. Pair it with EndQuerySupportedFeatures on
        /// the same proxy, which is where any failure surfaces.
        /// </summary>
        public System.IAsyncResult BeginQuerySupportedFeatures(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QuerySupportedFeatures", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching Begin call completes, then returns element 0 as a
        /// LicenseFeatureInfo array.
        /// </summary>
        public LicenseFeatureInfo[] EndQuerySupportedFeatures(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseFeatureInfo[])(results[0]));
        }
        
        public void QuerySupportedFeaturesAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QuerySupportedFeaturesAsync(_this, host, null);
        }
        
        public void QuerySupportedFeaturesAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // Lazily created once per proxy; every QuerySupportedFeaturesAsync call after the
            // first reuses this delegate.
            if ((this.QuerySupportedFeaturesOperationCompleted == null)) {
                this.QuerySupportedFeaturesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuerySupportedFeaturesOperationCompleted);
            }
            this.InvokeAsync("QuerySupportedFeatures", new object[] {
                        _this,
                        host}, this.QuerySupportedFeaturesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Translates the posted completion into QuerySupportedFeaturesCompleted and carries the
        /// caller's userState back.
        /// </summary>
        private void OnQuerySupportedFeaturesOperationCompleted(object arg) {
            // When QuerySupportedFeaturesCompleted is null the outcome, including any Error, is discarded.
            if ((this.QuerySupportedFeaturesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QuerySupportedFeaturesCompleted(this, new QuerySupportedFeaturesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseAvailabilityInfo[] QueryLicenseSourceAvailability(ManagedObjectReference _this, ManagedObjectReference host) {
            object[] results = this.Invoke("QueryLicenseSourceAvailability", new object[] {
                        _this,
                        host});
            // Casts element 0 to the LicenseAvailabilityInfo array; a null element yields a null
            // result rather than an empty array.
            return ((LicenseAvailabilityInfo[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryLicenseSourceAvailability(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryLicenseSourceAvailability", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginQueryLicenseSourceAvailability. EndInvoke is
        /// where a fault from that call is thrown.
        /// </summary>
        public LicenseAvailabilityInfo[] EndQueryLicenseSourceAvailability(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseAvailabilityInfo[])(results[0]));
        }
        
        public void QueryLicenseSourceAvailabilityAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QueryLicenseSourceAvailabilityAsync(_this, host, null);
        }
        
        public void QueryLicenseSourceAvailabilityAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // Shared completion delegate, created the first time any
            // QueryLicenseSourceAvailabilityAsync call runs.
            if ((this.QueryLicenseSourceAvailabilityOperationCompleted == null)) {
                this.QueryLicenseSourceAvailabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryLicenseSourceAvailabilityOperationCompleted);
            }
            this.InvokeAsync("QueryLicenseSourceAvailability", new object[] {
                        _this,
                        host}, this.QueryLicenseSourceAvailabilityOperationCompleted, userState);
        }
        
        private void OnQueryLicenseSourceAvailabilityOperationCompleted(object arg) {
            // When QueryLicenseSourceAvailabilityCompleted is null the outcome, including any Error, is discarded.
            if ((this.QueryLicenseSourceAvailabilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds QueryLicenseSourceAvailabilityCompletedEventArgs from the generic
                // completion and raises it with this proxy as sender.
                this.QueryLicenseSourceAvailabilityCompleted(this, new QueryLicenseSourceAvailabilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseUsageInfo QueryLicenseUsage(ManagedObjectReference _this, ManagedObjectReference host) {
            object[] results = this.Invoke("QueryLicenseUsage", new object[] {
                        _this,
                        host});
            // This is a class cast, so a null element 0 comes back as a null LicenseUsageInfo
            // without an exception.
            return ((LicenseUsageInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryLicenseUsage(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryLicenseUsage", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the BeginQueryLicenseUsage call and returns its single LicenseUsageInfo,
        /// throwing any failure from that call.
        /// </summary>
        public LicenseUsageInfo EndQueryLicenseUsage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseUsageInfo)(results[0]));
        }
        
        public void QueryLicenseUsageAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QueryLicenseUsageAsync(_this, host, null);
        }
        
        public void QueryLicenseUsageAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // Delegate created once and reused, like the other operations' completion fields.
            if ((this.QueryLicenseUsageOperationCompleted == null)) {
                this.QueryLicenseUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryLicenseUsageOperationCompleted);
            }
            this.InvokeAsync("QueryLicenseUsage", new object[] {
                        _this,
                        host}, this.QueryLicenseUsageOperationCompleted, userState);
        }
        
        private void OnQueryLicenseUsageOperationCompleted(object arg) {
            // When QueryLicenseUsageCompleted is null the outcome, including any Error, is discarded.
            if ((this.QueryLicenseUsageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises QueryLicenseUsageCompleted with all four parts of the completion,
                // including the results array.
                this.QueryLicenseUsageCompleted(this, new QueryLicenseUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This operation has no return attribute because it yields no value. The response is still
        /// awaited and parsed, so a server fault is thrown from Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetLicenseEdition(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            // The object array Invoke returns is discarded because there is no result, but calling
            // Invoke still blocks until the server replies.
            this.Invoke("SetLicenseEdition", new object[] {
                        _this,
                        host,
                        featureKey});
        }
        
        public System.IAsyncResult BeginSetLicenseEdition(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetLicenseEdition", new object[] {
                        _this,
                        host,
                        featureKey}, callback, asyncState);
        }
        
        /// <summary>
        /// A void operation still needs EndInvoke, which waits for completion and rethrows any
        /// failure of the call started by BeginSetLicenseEdition.
        /// </summary>
        public void EndSetLicenseEdition(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetLicenseEditionAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            this.SetLicenseEditionAsync(_this, host, featureKey, null);
        }
        
        public void SetLicenseEditionAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
            // Created once and reused for every later SetLicenseEditionAsync call on this proxy.
            if ((this.SetLicenseEditionOperationCompleted == null)) {
                this.SetLicenseEditionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLicenseEditionOperationCompleted);
            }
            this.InvokeAsync("SetLicenseEdition", new object[] {
                        _this,
                        host,
                        featureKey}, this.SetLicenseEditionOperationCompleted, userState);
        }
        
        private void OnSetLicenseEditionOperationCompleted(object arg) {
            // When SetLicenseEditionCompleted is null a failed SetLicenseEdition call goes unseen by the caller.
            if ((this.SetLicenseEditionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is used because a void operation has no Results to
                // pass on; only Error, Cancelled and UserState are carried.
                this.SetLicenseEditionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool CheckLicenseFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            object[] results = this.Invoke("CheckLicenseFeature", new object[] {
                        _this,
                        host,
                        featureKey});
            // This is an unboxing cast. A null element 0 would throw NullReferenceException here
            // rather than yield false, and any non-bool value would throw InvalidCastException.
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckLicenseFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckLicenseFeature", new object[] {
                        _this,
                        host,
                        featureKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Same unboxing as the synchronous call, done after EndInvoke has waited for the Begin
        /// call and checked its outcome.
        /// </summary>
        public bool EndCheckLicenseFeature(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void CheckLicenseFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            this.CheckLicenseFeatureAsync(_this, host, featureKey, null);
        }
        
        public void CheckLicenseFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
            // One delegate per proxy for all CheckLicenseFeatureAsync calls, made on first use.
            if ((this.CheckLicenseFeatureOperationCompleted == null)) {
                this.CheckLicenseFeatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckLicenseFeatureOperationCompleted);
            }
            this.InvokeAsync("CheckLicenseFeature", new object[] {
                        _this,
                        host,
                        featureKey}, this.CheckLicenseFeatureOperationCompleted, userState);
        }
        
        private void OnCheckLicenseFeatureOperationCompleted(object arg) {
            // When CheckLicenseFeatureCompleted is null the outcome, including any Error, is discarded.
            if ((this.CheckLicenseFeatureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the completion in CheckLicenseFeatureCompletedEventArgs, keeping the
                // results array that holds the boolean.
                this.CheckLicenseFeatureCompleted(this, new CheckLicenseFeatureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool EnableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            object[] results = this.Invoke("EnableFeature", new object[] {
                        _this,
                        host,
                        featureKey});
            // Unboxes element 0 to bool, with the same null and type rules as CheckLicenseFeature.
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginEnableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnableFeature", new object[] {
                        _this,
                        host,
                        featureKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits on the BeginEnableFeature result and unboxes element 0; failures of the call are
        /// thrown here.
        /// </summary>
        public bool EndEnableFeature(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void EnableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            this.EnableFeatureAsync(_this, host, featureKey, null);
        }
        
        public void EnableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
            // Lazily created completion delegate, shared by all EnableFeatureAsync calls on this
            // proxy.
            if ((this.EnableFeatureOperationCompleted == null)) {
                this.EnableFeatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableFeatureOperationCompleted);
            }
            this.InvokeAsync("EnableFeature", new object[] {
                        _this,
                        host,
                        featureKey}, this.EnableFeatureOperationCompleted, userState);
        }
        
        private void OnEnableFeatureOperationCompleted(object arg) {
            // When EnableFeatureCompleted is null the outcome, including any Error, is discarded.
            if ((this.EnableFeatureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnableFeatureCompleted(this, new EnableFeatureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool DisableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            object[] results = this.Invoke("DisableFeature", new object[] {
                        _this,
                        host,
                        featureKey});
            // Unboxes the boolean reply; a null element 0 throws rather than mapping to false.
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginDisableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisableFeature", new object[] {
                        _this,
                        host,
                        featureKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginDisableFeature call; the IAsyncResult must come from that call on this
        /// proxy.
        /// </summary>
        public bool EndDisableFeature(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void DisableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            this.DisableFeatureAsync(_this, host, featureKey, null);
        }
        
        public void DisableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
            if ((this.DisableFeatureOperationCompleted == null)) {
                this.DisableFeatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableFeatureOperationCompleted);
            }
            this.InvokeAsync("DisableFeature", new object[] {
                        _this,
                        host,
                        featureKey}, this.DisableFeatureOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DisableFeatureCompleted with the boolean result inside the copied results array.
        /// </summary>
        private void OnDisableFeatureOperationCompleted(object arg) {
            // When DisableFeatureCompleted is null the outcome, including any Error, is discarded.
            if ((this.DisableFeatureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisableFeatureCompleted(this, new DisableFeatureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigureLicenseSource(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource) {
            this.Invoke("ConfigureLicenseSource", new object[] {
                        _this,
                        host,
                        licenseSource});
        }
        
        public System.IAsyncResult BeginConfigureLicenseSource(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigureLicenseSource", new object[] {
                        _this,
                        host,
                        licenseSource}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for BeginConfigureLicenseSource to finish and rethrows any failure; there is no
        /// value to return.
        /// </summary>
        public void EndConfigureLicenseSource(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ConfigureLicenseSourceAsync(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource) {
            this.ConfigureLicenseSourceAsync(_this, host, licenseSource, null);
        }
        
        public void ConfigureLicenseSourceAsync(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource, object userState) {
            // Created on the first ConfigureLicenseSourceAsync call and reused afterwards.
            if ((this.ConfigureLicenseSourceOperationCompleted == null)) {
                this.ConfigureLicenseSourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureLicenseSourceOperationCompleted);
            }
            this.InvokeAsync("ConfigureLicenseSource", new object[] {
                        _this,
                        host,
                        licenseSource}, this.ConfigureLicenseSourceOperationCompleted, userState);
        }
        
        private void OnConfigureLicenseSourceOperationCompleted(object arg) {
            // When ConfigureLicenseSourceCompleted is null a failed ConfigureLicenseSource call goes unseen by the caller.
            if ((this.ConfigureLicenseSourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // This is a void operation, so the plain AsyncCompletedEventArgs carries only
                // Error, Cancelled and UserState.
                this.ConfigureLicenseSourceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseManagerLicenseInfo UpdateLicense(ManagedObjectReference _this, string licenseKey, [System.Xml.Serialization.XmlElementAttribute("labels")] KeyValue[] labels) {
            // Arguments go out as _this, then licenseKey, then the labels elements, matching the
            // parameter order.
            object[] results = this.Invoke("UpdateLicense", new object[] {
                        _this,
                        licenseKey,
                        labels});
            // The reply is one LicenseManagerLicenseInfo object cast from element 0; null passes
            // through unchanged.
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        /// <summary>
        /// labels has no XmlElement attribute on this overload. The message is still built from
        /// UpdateLicense's metadata through the name string, so the labels are serialized the same
        /// flat way.
        /// </summary>
        public System.IAsyncResult BeginUpdateLicense(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLicense", new object[] {
                        _this,
                        licenseKey,
                        labels}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for BeginUpdateLicense and returns element 0 as LicenseManagerLicenseInfo,
        /// throwing any failure of the call.
        /// </summary>
        public LicenseManagerLicenseInfo EndUpdateLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        public void UpdateLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels) {
            this.UpdateLicenseAsync(_this, licenseKey, labels, null);
        }
        
        public void UpdateLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, object userState) {
            // Completion delegate made once on first use and reused for later UpdateLicenseAsync
            // calls.
            if ((this.UpdateLicenseOperationCompleted == null)) {
                this.UpdateLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLicenseOperationCompleted);
            }
            this.InvokeAsync("UpdateLicense", new object[] {
                        _this,
                        licenseKey,
                        labels}, this.UpdateLicenseOperationCompleted, userState);
        }
        
        private void OnUpdateLicenseOperationCompleted(object arg) {
            // When UpdateLicenseCompleted is null the outcome, including any Error, is discarded.
            if ((this.UpdateLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises UpdateLicenseCompleted with the results array that holds the
                // LicenseManagerLicenseInfo reply.
                this.UpdateLicenseCompleted(this, new UpdateLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseManagerLicenseInfo AddLicense(ManagedObjectReference _this, string licenseKey, [System.Xml.Serialization.XmlElementAttribute("labels")] KeyValue[] labels) {
            object[] results = this.Invoke("AddLicense", new object[] {
                        _this,
                        licenseKey,
                        labels});
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        /// <summary>
        /// labels has no XmlElement attribute on this overload. AddLicense's metadata, found by
        /// name, still shapes the message, so the elements come out flattened as in the synchronous
        /// call.
        /// </summary>
        public System.IAsyncResult BeginAddLicense(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddLicense", new object[] {
                        _this,
                        licenseKey,
                        labels}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the BeginAddLicense call, rethrowing any failure, and casts element 0 to
        /// LicenseManagerLicenseInfo.
        /// </summary>
        public LicenseManagerLicenseInfo EndAddLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        public void AddLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels) {
            this.AddLicenseAsync(_this, licenseKey, labels, null);
        }
        
        public void AddLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, object userState) {
            // Created once per proxy for AddLicenseAsync completions.
            if ((this.AddLicenseOperationCompleted == null)) {
                this.AddLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddLicenseOperationCompleted);
            }
            this.InvokeAsync("AddLicense", new object[] {
                        _this,
                        licenseKey,
                        labels}, this.AddLicenseOperationCompleted, userState);
        }
        
        private void OnAddLicenseOperationCompleted(object arg) {
            // When AddLicenseCompleted is null the outcome, including any Error, is discarded.
            if ((this.AddLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddLicenseCompleted(this, new AddLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveLicense(ManagedObjectReference _this, string licenseKey) {
            this.Invoke("RemoveLicense", new object[] {
                        _this,
                        licenseKey});
        }
        
        public System.IAsyncResult BeginRemoveLicense(ManagedObjectReference _this, string licenseKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveLicense", new object[] {
                        _this,
                        licenseKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Needed even with no result, because EndInvoke waits for BeginRemoveLicense to finish and
        /// rethrows its failure.
        /// </summary>
        public void EndRemoveLicense(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveLicenseAsync(ManagedObjectReference _this, string licenseKey) {
            this.RemoveLicenseAsync(_this, licenseKey, null);
        }
        
        public void RemoveLicenseAsync(ManagedObjectReference _this, string licenseKey, object userState) {
            // Made on the first RemoveLicenseAsync call, then reused.
            if ((this.RemoveLicenseOperationCompleted == null)) {
                this.RemoveLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveLicenseOperationCompleted);
            }
            this.InvokeAsync("RemoveLicense", new object[] {
                        _this,
                        licenseKey}, this.RemoveLicenseOperationCompleted, userState);
        }
        
        private void OnRemoveLicenseOperationCompleted(object arg) {
            // When RemoveLicenseCompleted is null a failed RemoveLicense call goes unseen by the caller.
            if ((this.RemoveLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // This void operation has no Results to carry, so the base AsyncCompletedEventArgs
                // is used.
                this.RemoveLicenseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseManagerLicenseInfo DecodeLicense(ManagedObjectReference _this, string licenseKey) {
            object[] results = this.Invoke("DecodeLicense", new object[] {
                        _this,
                        licenseKey});
            // Element 0 is cast to LicenseManagerLicenseInfo; a null value passes through without
            // an exception.
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginDecodeLicense(ManagedObjectReference _this, string licenseKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DecodeLicense", new object[] {
                        _this,
                        licenseKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the result of the BeginDecodeLicense call, or throws the failure that call met.
        /// </summary>
        public LicenseManagerLicenseInfo EndDecodeLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        public void DecodeLicenseAsync(ManagedObjectReference _this, string licenseKey) {
            this.DecodeLicenseAsync(_this, licenseKey, null);
        }
        
        public void DecodeLicenseAsync(ManagedObjectReference _this, string licenseKey, object userState) {
            // Lazily created completion delegate, reused for every DecodeLicenseAsync call on this
            // proxy.
            if ((this.DecodeLicenseOperationCompleted == null)) {
                this.DecodeLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDecodeLicenseOperationCompleted);
            }
            this.InvokeAsync("DecodeLicense", new object[] {
                        _this,
                        licenseKey}, this.DecodeLicenseOperationCompleted, userState);
        }
        
        private void OnDecodeLicenseOperationCompleted(object arg) {
            // When DecodeLicenseCompleted is null the outcome, including any Error, is discarded.
            if ((this.DecodeLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion into DecodeLicenseCompletedEventArgs and raises the event
                // with this proxy as sender and the caller's userState.
                this.DecodeLicenseCompleted(this, new DecodeLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
