/*
 * Pins the vSphere SOAP action version for calls made through this web service client.
 * DoVersionedInvoke caps a requested API version at MaxApiVersion through GetApprovedVersion and
 * stores it in the version field. It also sets allowChangeVersion and then runs a caller-supplied
 * delegate under a lock on _locker. Each request the delegate sends passes through the
 * GetWebResponse override, where ChangeRequestActionVersionIfNeeded may replace the SOAPAction
 * header with the pinned version. Afterwards the previous version is restored and
 * allowChangeVersion is cleared, even when the delegate throws.
 */
namespace VimApi {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Forwards to the five-argument overload with null for its last three arguments, so
        /// callers only need to give the target object and the field name.
        /// </summary>
        public CustomFieldDef AddCustomFieldDef(ManagedObjectReference _this, string name) {
            return this.AddCustomFieldDef(_this, name, null, null, null);
        }
        
        /// <summary>
        /// Stores the capped version string in the same field that DoVersionedInvoke saves before
        /// its call and restores afterwards.
        /// </summary>
        public void SetVersion(System.Version apiVersion) {
            this.version = GetApprovedVersion(apiVersion);
        }
        
        private string GetApprovedVersion(System.Version apiVersion) {
            return (MaxApiVersion >= apiVersion) ? apiVersion.ToString() : MaxApiVersion.ToString();
        }
        
        /// <summary>
        /// The header rewrite happens before the base call, because the base call is what hands the
        /// request over and reads the reply; changing the header after it would have no effect on
        /// the sent request.
        /// </summary>
        protected override System.Net.WebResponse GetWebResponse(System.Net.WebRequest request) {
            ChangeRequestActionVersionIfNeeded(request);
            System.Net.WebResponse response = base.GetWebResponse(request);
           return response;
        }
        
        /// <summary>
        /// Rewrites the header only when a version is set, allowChangeVersion is true, a SOAPAction
        /// header already exists, it differs from the plain action text, and the protocol is not
        /// SOAP 1.2.
        /// </summary>
        private void ChangeRequestActionVersionIfNeeded(System.Net.WebRequest request) {
            if (string.IsNullOrEmpty(this.version) || !this.allowChangeVersion) {
                return;
            }
            // A request without this header is left untouched; the code never adds the header
            // where none was present.
            string soapAction = request.Headers["SOAPAction"];
            if (soapAction == null || soapAction == "urn:vim25/" + this.version) {
                return;
            }
            // Under SOAP 1.2 the action travels as a Content-Type parameter rather than in this
            // header, so rewriting the header would not change the action.
            if (this.SoapVersion == System.Web.Services.Protocols.SoapProtocolVersion.Soap12) {
                return;
            }
            // The capacity is the escaped text plus the two double quotes around it. For version
            // 6.7 the text before escaping is urn:vim25/6.7, and the header value becomes the
            // escaped text wrapped in double quotes.
            string action = UrlEncoder.EscapeString("urn:vim25/" + this.version, System.Text.Encoding.UTF8);
            System.Text.StringBuilder builder = new System.Text.StringBuilder(action.Length + 2);
            builder.Append('"');
            builder.Append(action);
            builder.Append('"');
            // Set replaces the existing value, so the request carries exactly one SOAPAction
            // value.
            request.Headers.Set("SOAPAction", builder.ToString());
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableMethods(
                    ManagedObjectReference _this, 
                    [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity, 
                    [System.Xml.Serialization.XmlElementAttribute("method")] DisabledMethodRequest[] method, 
                    string sourceId, 
                    bool sessionScope) {
            // The attribute fixes the action at urn:vim25/6.0. XmlElementAttribute on the arrays
            // writes each item as its own repeated entity or method element, with no wrapper
            // element. When this is called inside DoVersionedInvoke, the header is rewritten to
            // the pinned version.
            this.Invoke("DisableMethods", new object[] {
                        _this,
                        entity,
                        method,
                        sourceId,
                        sessionScope});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableMethods(
                    ManagedObjectReference _this, 
                    [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity, 
                    [System.Xml.Serialization.XmlElementAttribute("method")] string[] method, 
                    string sourceId) {
            // Works like DisableMethods, except that the methods are given as plain strings and
            // there is no session-scope flag.
            this.Invoke("EnableMethods", new object[] {
                        _this,
                        entity,
                        method,
                        sourceId});
        }
        
        /// <summary>
        /// This is the upper bound applied by GetApprovedVersion. Any requested version above it is
        /// sent as 7.0.2.
        /// </summary>
        public readonly System.Version MaxApiVersion = new System.Version("7.0.2");

        /// <summary>
        /// Every DoVersionedInvoke overload locks on this object. Because it is public, outside
        /// code that locks it also blocks versioned calls on this instance until it releases the
        /// lock.
        /// </summary>
        public object  _locker = new object();
        
        /// <summary>
        /// The default endpoint points at the local host, so callers set Url to reach a real
        /// server.
        /// </summary>
        public VimService() {
            this.Url = "https://localhost/sdk/vimService";
        }
        
        /// <summary>
        /// A null delegate is rejected before the lock is taken, so the version and flag stay
        /// unchanged. The delegate should send its requests through this same instance; only
        /// requests that pass through the GetWebResponse override pick up the pinned version.
        /// </summary>
        public void DoVersionedInvoke<Arg1, Arg2, Arg3, Arg4, Arg5, Arg6, Arg7>(System.Version apiVersion, System.Action<Arg1, Arg2, Arg3, Arg4, Arg5, Arg6, Arg7> method, Arg1 arg1, Arg2 arg2, Arg3 arg3, Arg4 arg4, Arg5 arg5, Arg6 arg6, Arg7 arg7) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            // The lock is held for the whole delegate call. Because version and allowChangeVersion
            // are shared instance state, a second thread would otherwise overwrite them in the
            // middle of a call. Monitor locks are re-entrant, so the same thread can enter again.
            lock (this._locker) {
                this.allowChangeVersion = true;
                // The old value is saved before it is overwritten, so the finally block can put
                // back whatever SetVersion or an outer call had stored.
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    // Any exception from the delegate propagates to the caller after the finally
                    // block has run.
                    method(arg1, arg2, arg3, arg4, arg5, arg6, arg7);
                } finally {
                    // Restoring here, rather than after the try, keeps a failed call from leaving
                    // the pinned version and the enabled flag behind for later requests.
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Same save, pin, call and restore sequence as the seven-argument form, for a six-argument
        /// action.
        /// </summary>
        public void DoVersionedInvoke<Arg1, Arg2, Arg3, Arg4, Arg5, Arg6>(System.Version apiVersion, System.Action<Arg1, Arg2, Arg3, Arg4, Arg5, Arg6> method, Arg1 arg1, Arg2 arg2, Arg3 arg3, Arg4 arg4, Arg5 arg5, Arg6 arg6) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    method(arg1, arg2, arg3, arg4, arg5, arg6);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Same sequence for a five-argument action.
        /// </summary>
        public void DoVersionedInvoke<Arg1, Arg2, Arg3, Arg4, Arg5>(System.Version apiVersion, System.Action<Arg1, Arg2, Arg3, Arg4, Arg5> method, Arg1 arg1, Arg2 arg2, Arg3 arg3, Arg4 arg4, Arg5 arg5) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    method(arg1, arg2, arg3, arg4, arg5);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Same sequence for a four-argument action.
        /// </summary>
        public void DoVersionedInvoke<Arg1, Arg2, Arg3, Arg4>(System.Version apiVersion, System.Action<Arg1, Arg2, Arg3, Arg4> method, Arg1 arg1, Arg2 arg2, Arg3 arg3, Arg4 arg4) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    method(arg1, arg2, arg3, arg4);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Same sequence for a three-argument action.
        /// </summary>
        public void DoVersionedInvoke<Arg1, Arg2, Arg3>(System.Version apiVersion, System.Action<Arg1, Arg2, Arg3> method, Arg1 arg1, Arg2 arg2, Arg3 arg3) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    method(arg1, arg2, arg3);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Same sequence for a two-argument action.
        /// </summary>
        public void DoVersionedInvoke<Arg1, Arg2>(System.Version apiVersion, System.Action<Arg1, Arg2> method, Arg1 arg1, Arg2 arg2) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    method(arg1, arg2);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Same sequence for a one-argument action.
        /// </summary>
        public void DoVersionedInvoke<Arg1>(System.Version apiVersion, System.Action<Arg1> method, Arg1 arg1) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    method(arg1);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Same sequence for an action with no arguments, such as a lambda that captures its
        /// inputs.
        /// </summary>
        public void DoVersionedInvoke(System.Version apiVersion, System.Action method) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    method();
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Result-returning form of the seven-argument overload. The value returned by the delegate
        /// is passed back unchanged.
        /// </summary>
        public TResult DoVersionedInvoke<TResult, Arg1, Arg2, Arg3, Arg4, Arg5, Arg6, Arg7>(System.Version apiVersion, System.Func<Arg1, Arg2, Arg3, Arg4, Arg5, Arg6, Arg7, TResult> method, Arg1 arg1, Arg2 arg2, Arg3 arg3, Arg4 arg4, Arg5 arg5, Arg6 arg6, Arg7 arg7) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    // The finally block runs after the delegate has produced its result and before
                    // the value reaches the caller, so the old version is back in place by the
                    // time the caller sees the result.
                    return method(arg1, arg2, arg3, arg4, arg5, arg6, arg7);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Result-returning form for six arguments, with the same lock, pin and restore steps.
        /// </summary>
        public TResult DoVersionedInvoke<TResult, Arg1, Arg2, Arg3, Arg4, Arg5, Arg6>(System.Version apiVersion, System.Func<Arg1, Arg2, Arg3, Arg4, Arg5, Arg6, TResult> method, Arg1 arg1, Arg2 arg2, Arg3 arg3, Arg4 arg4, Arg5 arg5, Arg6 arg6) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    return method(arg1, arg2, arg3, arg4, arg5, arg6);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Result-returning form for five arguments.
        /// </summary>
        public TResult DoVersionedInvoke<TResult, Arg1, Arg2, Arg3, Arg4, Arg5>(System.Version apiVersion, System.Func<Arg1, Arg2, Arg3, Arg4, Arg5, TResult> method, Arg1 arg1, Arg2 arg2, Arg3 arg3, Arg4 arg4, Arg5 arg5) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    return method(arg1, arg2, arg3, arg4, arg5);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Result-returning form for four arguments.
        /// </summary>
        public TResult DoVersionedInvoke<TResult, Arg1, Arg2, Arg3, Arg4>(System.Version apiVersion, System.Func<Arg1, Arg2, Arg3, Arg4, TResult> method, Arg1 arg1, Arg2 arg2, Arg3 arg3, Arg4 arg4) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    return method(arg1, arg2, arg3, arg4);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Result-returning form for three arguments.
        /// </summary>
        public TResult DoVersionedInvoke<TResult, Arg1, Arg2, Arg3>(System.Version apiVersion, System.Func<Arg1, Arg2, Arg3, TResult> method, Arg1 arg1, Arg2 arg2, Arg3 arg3) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    return method(arg1, arg2, arg3);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Result-returning form for two arguments.
        /// </summary>
        public TResult DoVersionedInvoke<TResult, Arg1, Arg2>(System.Version apiVersion, System.Func<Arg1, Arg2, TResult> method, Arg1 arg1, Arg2 arg2) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    return method(arg1, arg2);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Result-returning form for one argument.
        /// </summary>
        public TResult DoVersionedInvoke<TResult, Arg1>(System.Version apiVersion, System.Func<Arg1, TResult> method, Arg1 arg1) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    return method(arg1);
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
        
        /// <summary>
        /// Result-returning form for a delegate with no arguments. A null delegate still throws
        /// before any state changes.
        /// </summary>
        public TResult DoVersionedInvoke<TResult>(System.Version apiVersion, System.Func<TResult> method) {
            if (method == null)
            {
                throw new System.ArgumentNullException("Invoked method is null");
            }
            string oldVersion;
            lock (this._locker) {
                this.allowChangeVersion = true;
                oldVersion = this.version;
                this.version = GetApprovedVersion(apiVersion);
                try {
                    return method();
                } finally {
                    this.version = oldVersion;
                    this.allowChangeVersion = false;
                }
            }
        }
    }
}
