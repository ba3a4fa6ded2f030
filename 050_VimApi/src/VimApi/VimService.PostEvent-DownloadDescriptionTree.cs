namespace VimApi {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private void OnQueryEventsOperationCompleted(object arg) {
            if ((this.QueryEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryEventsCompleted(this, new QueryEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PostEvent(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo) {
            this.Invoke("PostEvent", new object[] {
                        _this,
                        eventToPost,
                        taskInfo});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPostEvent(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PostEvent", new object[] {
                        _this,
                        eventToPost,
                        taskInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPostEvent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PostEventAsync(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo) {
            this.PostEventAsync(_this, eventToPost, taskInfo, null);
        }
        
        /// <remarks/>
        public void PostEventAsync(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo, object userState) {
            if ((this.PostEventOperationCompleted == null)) {
                this.PostEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostEventOperationCompleted);
            }
            this.InvokeAsync("PostEvent", new object[] {
                        _this,
                        eventToPost,
                        taskInfo}, this.PostEventOperationCompleted, userState);
        }
        
        private void OnPostEventOperationCompleted(object arg) {
            if ((this.PostEventCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PostEventCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference JoinDomain_Task(ManagedObjectReference _this, string domainName, string userName, string password) {
            object[] results = this.Invoke("JoinDomain_Task", new object[] {
                        _this,
                        domainName,
                        userName,
                        password});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginJoinDomain_Task(ManagedObjectReference _this, string domainName, string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("JoinDomain_Task", new object[] {
                        _this,
                        domainName,
                        userName,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndJoinDomain_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void JoinDomain_TaskAsync(ManagedObjectReference _this, string domainName, string userName, string password) {
            this.JoinDomain_TaskAsync(_this, domainName, userName, password, null);
        }
        
        /// <remarks/>
        public void JoinDomain_TaskAsync(ManagedObjectReference _this, string domainName, string userName, string password, object userState) {
            if ((this.JoinDomain_TaskOperationCompleted == null)) {
                this.JoinDomain_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnJoinDomain_TaskOperationCompleted);
            }
            this.InvokeAsync("JoinDomain_Task", new object[] {
                        _this,
                        domainName,
                        userName,
                        password}, this.JoinDomain_TaskOperationCompleted, userState);
        }
        
        private void OnJoinDomain_TaskOperationCompleted(object arg) {
            if ((this.JoinDomain_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.JoinDomain_TaskCompleted(this, new JoinDomain_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference JoinDomainWithCAM_Task(ManagedObjectReference _this, string domainName, string camServer) {
            object[] results = this.Invoke("JoinDomainWithCAM_Task", new object[] {
                        _this,
                        domainName,
                        camServer});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginJoinDomainWithCAM_Task(ManagedObjectReference _this, string domainName, string camServer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("JoinDomainWithCAM_Task", new object[] {
                        _this,
                        domainName,
                        camServer}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndJoinDomainWithCAM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void JoinDomainWithCAM_TaskAsync(ManagedObjectReference _this, string domainName, string camServer) {
            this.JoinDomainWithCAM_TaskAsync(_this, domainName, camServer, null);
        }
        
        /// <remarks/>
        public void JoinDomainWithCAM_TaskAsync(ManagedObjectReference _this, string domainName, string camServer, object userState) {
            if ((this.JoinDomainWithCAM_TaskOperationCompleted == null)) {
                this.JoinDomainWithCAM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnJoinDomainWithCAM_TaskOperationCompleted);
            }
            this.InvokeAsync("JoinDomainWithCAM_Task", new object[] {
                        _this,
                        domainName,
                        camServer}, this.JoinDomainWithCAM_TaskOperationCompleted, userState);
        }
        
        private void OnJoinDomainWithCAM_TaskOperationCompleted(object arg) {
            if ((this.JoinDomainWithCAM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.JoinDomainWithCAM_TaskCompleted(this, new JoinDomainWithCAM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ImportCertificateForCAM_Task(ManagedObjectReference _this, string certPath, string camServer) {
            object[] results = this.Invoke("ImportCertificateForCAM_Task", new object[] {
                        _this,
                        certPath,
                        camServer});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginImportCertificateForCAM_Task(ManagedObjectReference _this, string certPath, string camServer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ImportCertificateForCAM_Task", new object[] {
                        _this,
                        certPath,
                        camServer}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndImportCertificateForCAM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ImportCertificateForCAM_TaskAsync(ManagedObjectReference _this, string certPath, string camServer) {
            this.ImportCertificateForCAM_TaskAsync(_this, certPath, camServer, null);
        }
        
        /// <remarks/>
        public void ImportCertificateForCAM_TaskAsync(ManagedObjectReference _this, string certPath, string camServer, object userState) {
            if ((this.ImportCertificateForCAM_TaskOperationCompleted == null)) {
                this.ImportCertificateForCAM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportCertificateForCAM_TaskOperationCompleted);
            }
            this.InvokeAsync("ImportCertificateForCAM_Task", new object[] {
                        _this,
                        certPath,
                        camServer}, this.ImportCertificateForCAM_TaskOperationCompleted, userState);
        }
        
        private void OnImportCertificateForCAM_TaskOperationCompleted(object arg) {
            if ((this.ImportCertificateForCAM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ImportCertificateForCAM_TaskCompleted(this, new ImportCertificateForCAM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference LeaveCurrentDomain_Task(ManagedObjectReference _this, bool force) {
            object[] results = this.Invoke("LeaveCurrentDomain_Task", new object[] {
                        _this,
                        force});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLeaveCurrentDomain_Task(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LeaveCurrentDomain_Task", new object[] {
                        _this,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndLeaveCurrentDomain_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void LeaveCurrentDomain_TaskAsync(ManagedObjectReference _this, bool force) {
            this.LeaveCurrentDomain_TaskAsync(_this, force, null);
        }
        
        /// <remarks/>
        public void LeaveCurrentDomain_TaskAsync(ManagedObjectReference _this, bool force, object userState) {
            if ((this.LeaveCurrentDomain_TaskOperationCompleted == null)) {
                this.LeaveCurrentDomain_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLeaveCurrentDomain_TaskOperationCompleted);
            }
            this.InvokeAsync("LeaveCurrentDomain_Task", new object[] {
                        _this,
                        force}, this.LeaveCurrentDomain_TaskOperationCompleted, userState);
        }
        
        private void OnLeaveCurrentDomain_TaskOperationCompleted(object arg) {
            if ((this.LeaveCurrentDomain_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LeaveCurrentDomain_TaskCompleted(this, new LeaveCurrentDomain_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableSmartCardAuthentication(ManagedObjectReference _this) {
            this.Invoke("EnableSmartCardAuthentication", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnableSmartCardAuthentication(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnableSmartCardAuthentication", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEnableSmartCardAuthentication(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EnableSmartCardAuthenticationAsync(ManagedObjectReference _this) {
            this.EnableSmartCardAuthenticationAsync(_this, null);
        }
        
        /// <remarks/>
        public void EnableSmartCardAuthenticationAsync(ManagedObjectReference _this, object userState) {
            if ((this.EnableSmartCardAuthenticationOperationCompleted == null)) {
                this.EnableSmartCardAuthenticationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableSmartCardAuthenticationOperationCompleted);
            }
            this.InvokeAsync("EnableSmartCardAuthentication", new object[] {
                        _this}, this.EnableSmartCardAuthenticationOperationCompleted, userState);
        }
        
        private void OnEnableSmartCardAuthenticationOperationCompleted(object arg) {
            if ((this.EnableSmartCardAuthenticationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnableSmartCardAuthenticationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InstallSmartCardTrustAnchor(ManagedObjectReference _this, string cert) {
            this.Invoke("InstallSmartCardTrustAnchor", new object[] {
                        _this,
                        cert});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInstallSmartCardTrustAnchor(ManagedObjectReference _this, string cert, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InstallSmartCardTrustAnchor", new object[] {
                        _this,
                        cert}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndInstallSmartCardTrustAnchor(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void InstallSmartCardTrustAnchorAsync(ManagedObjectReference _this, string cert) {
            this.InstallSmartCardTrustAnchorAsync(_this, cert, null);
        }
        
        /// <remarks/>
        public void InstallSmartCardTrustAnchorAsync(ManagedObjectReference _this, string cert, object userState) {
            if ((this.InstallSmartCardTrustAnchorOperationCompleted == null)) {
                this.InstallSmartCardTrustAnchorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallSmartCardTrustAnchorOperationCompleted);
            }
            this.InvokeAsync("InstallSmartCardTrustAnchor", new object[] {
                        _this,
                        cert}, this.InstallSmartCardTrustAnchorOperationCompleted, userState);
        }
        
        private void OnInstallSmartCardTrustAnchorOperationCompleted(object arg) {
            if ((this.InstallSmartCardTrustAnchorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InstallSmartCardTrustAnchorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReplaceSmartCardTrustAnchors(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("certs")] string[] certs) {
            this.Invoke("ReplaceSmartCardTrustAnchors", new object[] {
                        _this,
                        certs});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReplaceSmartCardTrustAnchors(ManagedObjectReference _this, string[] certs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReplaceSmartCardTrustAnchors", new object[] {
                        _this,
                        certs}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReplaceSmartCardTrustAnchors(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReplaceSmartCardTrustAnchorsAsync(ManagedObjectReference _this, string[] certs) {
            this.ReplaceSmartCardTrustAnchorsAsync(_this, certs, null);
        }
        
        /// <remarks/>
        public void ReplaceSmartCardTrustAnchorsAsync(ManagedObjectReference _this, string[] certs, object userState) {
            if ((this.ReplaceSmartCardTrustAnchorsOperationCompleted == null)) {
                this.ReplaceSmartCardTrustAnchorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReplaceSmartCardTrustAnchorsOperationCompleted);
            }
            this.InvokeAsync("ReplaceSmartCardTrustAnchors", new object[] {
                        _this,
                        certs}, this.ReplaceSmartCardTrustAnchorsOperationCompleted, userState);
        }
        
        private void OnReplaceSmartCardTrustAnchorsOperationCompleted(object arg) {
            if ((this.ReplaceSmartCardTrustAnchorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReplaceSmartCardTrustAnchorsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveSmartCardTrustAnchor(ManagedObjectReference _this, string issuer, string serial) {
            this.Invoke("RemoveSmartCardTrustAnchor", new object[] {
                        _this,
                        issuer,
                        serial});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveSmartCardTrustAnchor(ManagedObjectReference _this, string issuer, string serial, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSmartCardTrustAnchor", new object[] {
                        _this,
                        issuer,
                        serial}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveSmartCardTrustAnchor(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveSmartCardTrustAnchorAsync(ManagedObjectReference _this, string issuer, string serial) {
            this.RemoveSmartCardTrustAnchorAsync(_this, issuer, serial, null);
        }
        
        /// <remarks/>
        public void RemoveSmartCardTrustAnchorAsync(ManagedObjectReference _this, string issuer, string serial, object userState) {
            if ((this.RemoveSmartCardTrustAnchorOperationCompleted == null)) {
                this.RemoveSmartCardTrustAnchorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSmartCardTrustAnchorOperationCompleted);
            }
            this.InvokeAsync("RemoveSmartCardTrustAnchor", new object[] {
                        _this,
                        issuer,
                        serial}, this.RemoveSmartCardTrustAnchorOperationCompleted, userState);
        }
        
        private void OnRemoveSmartCardTrustAnchorOperationCompleted(object arg) {
            if ((this.RemoveSmartCardTrustAnchorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveSmartCardTrustAnchorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveSmartCardTrustAnchorByFingerprint(ManagedObjectReference _this, string fingerprint, string digest) {
            this.Invoke("RemoveSmartCardTrustAnchorByFingerprint", new object[] {
                        _this,
                        fingerprint,
                        digest});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveSmartCardTrustAnchorByFingerprint(ManagedObjectReference _this, string fingerprint, string digest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSmartCardTrustAnchorByFingerprint", new object[] {
                        _this,
                        fingerprint,
                        digest}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveSmartCardTrustAnchorByFingerprint(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveSmartCardTrustAnchorByFingerprintAsync(ManagedObjectReference _this, string fingerprint, string digest) {
            this.RemoveSmartCardTrustAnchorByFingerprintAsync(_this, fingerprint, digest, null);
        }
        
        /// <remarks/>
        public void RemoveSmartCardTrustAnchorByFingerprintAsync(ManagedObjectReference _this, string fingerprint, string digest, object userState) {
            if ((this.RemoveSmartCardTrustAnchorByFingerprintOperationCompleted == null)) {
                this.RemoveSmartCardTrustAnchorByFingerprintOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSmartCardTrustAnchorByFingerprintOperationCompleted);
            }
            this.InvokeAsync("RemoveSmartCardTrustAnchorByFingerprint", new object[] {
                        _this,
                        fingerprint,
                        digest}, this.RemoveSmartCardTrustAnchorByFingerprintOperationCompleted, userState);
        }
        
        private void OnRemoveSmartCardTrustAnchorByFingerprintOperationCompleted(object arg) {
            if ((this.RemoveSmartCardTrustAnchorByFingerprintCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveSmartCardTrustAnchorByFingerprintCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] ListSmartCardTrustAnchors(ManagedObjectReference _this) {
            object[] results = this.Invoke("ListSmartCardTrustAnchors", new object[] {
                        _this});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListSmartCardTrustAnchors(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListSmartCardTrustAnchors", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndListSmartCardTrustAnchors(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void ListSmartCardTrustAnchorsAsync(ManagedObjectReference _this) {
            this.ListSmartCardTrustAnchorsAsync(_this, null);
        }
        
        /// <remarks/>
        public void ListSmartCardTrustAnchorsAsync(ManagedObjectReference _this, object userState) {
            if ((this.ListSmartCardTrustAnchorsOperationCompleted == null)) {
                this.ListSmartCardTrustAnchorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListSmartCardTrustAnchorsOperationCompleted);
            }
            this.InvokeAsync("ListSmartCardTrustAnchors", new object[] {
                        _this}, this.ListSmartCardTrustAnchorsOperationCompleted, userState);
        }
        
        private void OnListSmartCardTrustAnchorsOperationCompleted(object arg) {
            if ((this.ListSmartCardTrustAnchorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListSmartCardTrustAnchorsCompleted(this, new ListSmartCardTrustAnchorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableSmartCardAuthentication(ManagedObjectReference _this) {
            this.Invoke("DisableSmartCardAuthentication", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDisableSmartCardAuthentication(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisableSmartCardAuthentication", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDisableSmartCardAuthentication(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DisableSmartCardAuthenticationAsync(ManagedObjectReference _this) {
            this.DisableSmartCardAuthenticationAsync(_this, null);
        }
        
        /// <remarks/>
        public void DisableSmartCardAuthenticationAsync(ManagedObjectReference _this, object userState) {
            if ((this.DisableSmartCardAuthenticationOperationCompleted == null)) {
                this.DisableSmartCardAuthenticationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableSmartCardAuthenticationOperationCompleted);
            }
            this.InvokeAsync("DisableSmartCardAuthentication", new object[] {
                        _this}, this.DisableSmartCardAuthenticationOperationCompleted, userState);
        }
        
        private void OnDisableSmartCardAuthenticationOperationCompleted(object arg) {
            if ((this.DisableSmartCardAuthenticationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisableSmartCardAuthenticationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval", DataType="base64Binary")]
        public byte[] DownloadDescriptionTree(ManagedObjectReference _this) {
            object[] results = this.Invoke("DownloadDescriptionTree", new object[] {
                        _this});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDownloadDescriptionTree(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DownloadDescriptionTree", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndDownloadDescriptionTree(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void DownloadDescriptionTreeAsync(ManagedObjectReference _this) {
            this.DownloadDescriptionTreeAsync(_this, null);
        }
        
        /// <remarks/>
        public void DownloadDescriptionTreeAsync(ManagedObjectReference _this, object userState) {
            if ((this.DownloadDescriptionTreeOperationCompleted == null)) {
                this.DownloadDescriptionTreeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadDescriptionTreeOperationCompleted);
            }
            this.InvokeAsync("DownloadDescriptionTree", new object[] {
                        _this}, this.DownloadDescriptionTreeOperationCompleted, userState);
        }
        
        private void OnDownloadDescriptionTreeOperationCompleted(object arg) {
            if ((this.DownloadDescriptionTreeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadDescriptionTreeCompleted(this, new DownloadDescriptionTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
