namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void HostImageConfigGetProfileAsync(ManagedObjectReference _this, object userState) {
            if ((this.HostImageConfigGetProfileOperationCompleted == null)) {
                this.HostImageConfigGetProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostImageConfigGetProfileOperationCompleted);
            }
            this.InvokeAsync("HostImageConfigGetProfile", new object[] {
                        _this}, this.HostImageConfigGetProfileOperationCompleted, userState);
        }
        
        private void OnHostImageConfigGetProfileOperationCompleted(object arg) {
            if ((this.HostImageConfigGetProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostImageConfigGetProfileCompleted(this, new HostImageConfigGetProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateHostImageAcceptanceLevel(ManagedObjectReference _this, string newAcceptanceLevel) {
            this.Invoke("UpdateHostImageAcceptanceLevel", new object[] {
                        _this,
                        newAcceptanceLevel});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateHostImageAcceptanceLevel(ManagedObjectReference _this, string newAcceptanceLevel, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateHostImageAcceptanceLevel", new object[] {
                        _this,
                        newAcceptanceLevel}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateHostImageAcceptanceLevel(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateHostImageAcceptanceLevelAsync(ManagedObjectReference _this, string newAcceptanceLevel) {
            this.UpdateHostImageAcceptanceLevelAsync(_this, newAcceptanceLevel, null);
        }
        
        /// <remarks/>
        public void UpdateHostImageAcceptanceLevelAsync(ManagedObjectReference _this, string newAcceptanceLevel, object userState) {
            if ((this.UpdateHostImageAcceptanceLevelOperationCompleted == null)) {
                this.UpdateHostImageAcceptanceLevelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHostImageAcceptanceLevelOperationCompleted);
            }
            this.InvokeAsync("UpdateHostImageAcceptanceLevel", new object[] {
                        _this,
                        newAcceptanceLevel}, this.UpdateHostImageAcceptanceLevelOperationCompleted, userState);
        }
        
        private void OnUpdateHostImageAcceptanceLevelOperationCompleted(object arg) {
            if ((this.UpdateHostImageAcceptanceLevelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateHostImageAcceptanceLevelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public SoftwarePackage[] fetchSoftwarePackages(ManagedObjectReference _this) {
            object[] results = this.Invoke("fetchSoftwarePackages", new object[] {
                        _this});
            return ((SoftwarePackage[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginfetchSoftwarePackages(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetchSoftwarePackages", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public SoftwarePackage[] EndfetchSoftwarePackages(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SoftwarePackage[])(results[0]));
        }
        
        /// <remarks/>
        public void fetchSoftwarePackagesAsync(ManagedObjectReference _this) {
            this.fetchSoftwarePackagesAsync(_this, null);
        }
        
        /// <remarks/>
        public void fetchSoftwarePackagesAsync(ManagedObjectReference _this, object userState) {
            if ((this.fetchSoftwarePackagesOperationCompleted == null)) {
                this.fetchSoftwarePackagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfetchSoftwarePackagesOperationCompleted);
            }
            this.InvokeAsync("fetchSoftwarePackages", new object[] {
                        _this}, this.fetchSoftwarePackagesOperationCompleted, userState);
        }
        
        private void OnfetchSoftwarePackagesOperationCompleted(object arg) {
            if ((this.fetchSoftwarePackagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fetchSoftwarePackagesCompleted(this, new fetchSoftwarePackagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public System.DateTime installDate(ManagedObjectReference _this) {
            object[] results = this.Invoke("installDate", new object[] {
                        _this});
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegininstallDate(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("installDate", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.DateTime EndinstallDate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public void installDateAsync(ManagedObjectReference _this) {
            this.installDateAsync(_this, null);
        }
        
        /// <remarks/>
        public void installDateAsync(ManagedObjectReference _this, object userState) {
            if ((this.installDateOperationCompleted == null)) {
                this.installDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OninstallDateOperationCompleted);
            }
            this.InvokeAsync("installDate", new object[] {
                        _this}, this.installDateOperationCompleted, userState);
        }
        
        private void OninstallDateOperationCompleted(object arg) {
            if ((this.installDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.installDateCompleted(this, new installDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IscsiStatus QueryVnicStatus(ManagedObjectReference _this, string vnicDevice) {
            object[] results = this.Invoke("QueryVnicStatus", new object[] {
                        _this,
                        vnicDevice});
            return ((IscsiStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVnicStatus(ManagedObjectReference _this, string vnicDevice, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVnicStatus", new object[] {
                        _this,
                        vnicDevice}, callback, asyncState);
        }
        
        /// <remarks/>
        public IscsiStatus EndQueryVnicStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IscsiStatus)(results[0]));
        }
        
        /// <remarks/>
        public void QueryVnicStatusAsync(ManagedObjectReference _this, string vnicDevice) {
            this.QueryVnicStatusAsync(_this, vnicDevice, null);
        }
        
        /// <remarks/>
        public void QueryVnicStatusAsync(ManagedObjectReference _this, string vnicDevice, object userState) {
            if ((this.QueryVnicStatusOperationCompleted == null)) {
                this.QueryVnicStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVnicStatusOperationCompleted);
            }
            this.InvokeAsync("QueryVnicStatus", new object[] {
                        _this,
                        vnicDevice}, this.QueryVnicStatusOperationCompleted, userState);
        }
        
        private void OnQueryVnicStatusOperationCompleted(object arg) {
            if ((this.QueryVnicStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryVnicStatusCompleted(this, new QueryVnicStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IscsiStatus QueryPnicStatus(ManagedObjectReference _this, string pnicDevice) {
            object[] results = this.Invoke("QueryPnicStatus", new object[] {
                        _this,
                        pnicDevice});
            return ((IscsiStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPnicStatus(ManagedObjectReference _this, string pnicDevice, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryPnicStatus", new object[] {
                        _this,
                        pnicDevice}, callback, asyncState);
        }
        
        /// <remarks/>
        public IscsiStatus EndQueryPnicStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IscsiStatus)(results[0]));
        }
        
        /// <remarks/>
        public void QueryPnicStatusAsync(ManagedObjectReference _this, string pnicDevice) {
            this.QueryPnicStatusAsync(_this, pnicDevice, null);
        }
        
        /// <remarks/>
        public void QueryPnicStatusAsync(ManagedObjectReference _this, string pnicDevice, object userState) {
            if ((this.QueryPnicStatusOperationCompleted == null)) {
                this.QueryPnicStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPnicStatusOperationCompleted);
            }
            this.InvokeAsync("QueryPnicStatus", new object[] {
                        _this,
                        pnicDevice}, this.QueryPnicStatusOperationCompleted, userState);
        }
        
        private void OnQueryPnicStatusOperationCompleted(object arg) {
            if ((this.QueryPnicStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryPnicStatusCompleted(this, new QueryPnicStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IscsiPortInfo[] QueryBoundVnics(ManagedObjectReference _this, string iScsiHbaName) {
            object[] results = this.Invoke("QueryBoundVnics", new object[] {
                        _this,
                        iScsiHbaName});
            return ((IscsiPortInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryBoundVnics(ManagedObjectReference _this, string iScsiHbaName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryBoundVnics", new object[] {
                        _this,
                        iScsiHbaName}, callback, asyncState);
        }
        
        /// <remarks/>
        public IscsiPortInfo[] EndQueryBoundVnics(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IscsiPortInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryBoundVnicsAsync(ManagedObjectReference _this, string iScsiHbaName) {
            this.QueryBoundVnicsAsync(_this, iScsiHbaName, null);
        }
        
        /// <remarks/>
        public void QueryBoundVnicsAsync(ManagedObjectReference _this, string iScsiHbaName, object userState) {
            if ((this.QueryBoundVnicsOperationCompleted == null)) {
                this.QueryBoundVnicsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryBoundVnicsOperationCompleted);
            }
            this.InvokeAsync("QueryBoundVnics", new object[] {
                        _this,
                        iScsiHbaName}, this.QueryBoundVnicsOperationCompleted, userState);
        }
        
        private void OnQueryBoundVnicsOperationCompleted(object arg) {
            if ((this.QueryBoundVnicsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryBoundVnicsCompleted(this, new QueryBoundVnicsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IscsiPortInfo[] QueryCandidateNics(ManagedObjectReference _this, string iScsiHbaName) {
            object[] results = this.Invoke("QueryCandidateNics", new object[] {
                        _this,
                        iScsiHbaName});
            return ((IscsiPortInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryCandidateNics(ManagedObjectReference _this, string iScsiHbaName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryCandidateNics", new object[] {
                        _this,
                        iScsiHbaName}, callback, asyncState);
        }
        
        /// <remarks/>
        public IscsiPortInfo[] EndQueryCandidateNics(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IscsiPortInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryCandidateNicsAsync(ManagedObjectReference _this, string iScsiHbaName) {
            this.QueryCandidateNicsAsync(_this, iScsiHbaName, null);
        }
        
        /// <remarks/>
        public void QueryCandidateNicsAsync(ManagedObjectReference _this, string iScsiHbaName, object userState) {
            if ((this.QueryCandidateNicsOperationCompleted == null)) {
                this.QueryCandidateNicsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCandidateNicsOperationCompleted);
            }
            this.InvokeAsync("QueryCandidateNics", new object[] {
                        _this,
                        iScsiHbaName}, this.QueryCandidateNicsOperationCompleted, userState);
        }
        
        private void OnQueryCandidateNicsOperationCompleted(object arg) {
            if ((this.QueryCandidateNicsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryCandidateNicsCompleted(this, new QueryCandidateNicsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void BindVnic(ManagedObjectReference _this, string iScsiHbaName, string vnicDevice) {
            this.Invoke("BindVnic", new object[] {
                        _this,
                        iScsiHbaName,
                        vnicDevice});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBindVnic(ManagedObjectReference _this, string iScsiHbaName, string vnicDevice, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BindVnic", new object[] {
                        _this,
                        iScsiHbaName,
                        vnicDevice}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndBindVnic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void BindVnicAsync(ManagedObjectReference _this, string iScsiHbaName, string vnicDevice) {
            this.BindVnicAsync(_this, iScsiHbaName, vnicDevice, null);
        }
        
        /// <remarks/>
        public void BindVnicAsync(ManagedObjectReference _this, string iScsiHbaName, string vnicDevice, object userState) {
            if ((this.BindVnicOperationCompleted == null)) {
                this.BindVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBindVnicOperationCompleted);
            }
            this.InvokeAsync("BindVnic", new object[] {
                        _this,
                        iScsiHbaName,
                        vnicDevice}, this.BindVnicOperationCompleted, userState);
        }
        
        private void OnBindVnicOperationCompleted(object arg) {
            if ((this.BindVnicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BindVnicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnbindVnic(ManagedObjectReference _this, string iScsiHbaName, string vnicDevice, bool force) {
            this.Invoke("UnbindVnic", new object[] {
                        _this,
                        iScsiHbaName,
                        vnicDevice,
                        force});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnbindVnic(ManagedObjectReference _this, string iScsiHbaName, string vnicDevice, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnbindVnic", new object[] {
                        _this,
                        iScsiHbaName,
                        vnicDevice,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnbindVnic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnbindVnicAsync(ManagedObjectReference _this, string iScsiHbaName, string vnicDevice, bool force) {
            this.UnbindVnicAsync(_this, iScsiHbaName, vnicDevice, force, null);
        }
        
        /// <remarks/>
        public void UnbindVnicAsync(ManagedObjectReference _this, string iScsiHbaName, string vnicDevice, bool force, object userState) {
            if ((this.UnbindVnicOperationCompleted == null)) {
                this.UnbindVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnbindVnicOperationCompleted);
            }
            this.InvokeAsync("UnbindVnic", new object[] {
                        _this,
                        iScsiHbaName,
                        vnicDevice,
                        force}, this.UnbindVnicOperationCompleted, userState);
        }
        
        private void OnUnbindVnicOperationCompleted(object arg) {
            if ((this.UnbindVnicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnbindVnicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IscsiMigrationDependency QueryMigrationDependencies(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("pnicDevice")] string[] pnicDevice) {
            object[] results = this.Invoke("QueryMigrationDependencies", new object[] {
                        _this,
                        pnicDevice});
            return ((IscsiMigrationDependency)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryMigrationDependencies(ManagedObjectReference _this, string[] pnicDevice, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryMigrationDependencies", new object[] {
                        _this,
                        pnicDevice}, callback, asyncState);
        }
        
        /// <remarks/>
        public IscsiMigrationDependency EndQueryMigrationDependencies(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IscsiMigrationDependency)(results[0]));
        }
        
        /// <remarks/>
        public void QueryMigrationDependenciesAsync(ManagedObjectReference _this, string[] pnicDevice) {
            this.QueryMigrationDependenciesAsync(_this, pnicDevice, null);
        }
        
        /// <remarks/>
        public void QueryMigrationDependenciesAsync(ManagedObjectReference _this, string[] pnicDevice, object userState) {
            if ((this.QueryMigrationDependenciesOperationCompleted == null)) {
                this.QueryMigrationDependenciesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryMigrationDependenciesOperationCompleted);
            }
            this.InvokeAsync("QueryMigrationDependencies", new object[] {
                        _this,
                        pnicDevice}, this.QueryMigrationDependenciesOperationCompleted, userState);
        }
        
        private void OnQueryMigrationDependenciesOperationCompleted(object arg) {
            if ((this.QueryMigrationDependenciesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryMigrationDependenciesCompleted(this, new QueryMigrationDependenciesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public KernelModuleInfo[] QueryModules(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryModules", new object[] {
                        _this});
            return ((KernelModuleInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryModules(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryModules", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public KernelModuleInfo[] EndQueryModules(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KernelModuleInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryModulesAsync(ManagedObjectReference _this) {
            this.QueryModulesAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryModulesAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryModulesOperationCompleted == null)) {
                this.QueryModulesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryModulesOperationCompleted);
            }
            this.InvokeAsync("QueryModules", new object[] {
                        _this}, this.QueryModulesOperationCompleted, userState);
        }
        
        private void OnQueryModulesOperationCompleted(object arg) {
            if ((this.QueryModulesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryModulesCompleted(this, new QueryModulesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateModuleOptionString(ManagedObjectReference _this, string name, string options) {
            this.Invoke("UpdateModuleOptionString", new object[] {
                        _this,
                        name,
                        options});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateModuleOptionString(ManagedObjectReference _this, string name, string options, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateModuleOptionString", new object[] {
                        _this,
                        name,
                        options}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateModuleOptionString(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateModuleOptionStringAsync(ManagedObjectReference _this, string name, string options) {
            this.UpdateModuleOptionStringAsync(_this, name, options, null);
        }
        
        /// <remarks/>
        public void UpdateModuleOptionStringAsync(ManagedObjectReference _this, string name, string options, object userState) {
            if ((this.UpdateModuleOptionStringOperationCompleted == null)) {
                this.UpdateModuleOptionStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateModuleOptionStringOperationCompleted);
            }
            this.InvokeAsync("UpdateModuleOptionString", new object[] {
                        _this,
                        name,
                        options}, this.UpdateModuleOptionStringOperationCompleted, userState);
        }
        
        private void OnUpdateModuleOptionStringOperationCompleted(object arg) {
            if ((this.UpdateModuleOptionStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateModuleOptionStringCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryConfiguredModuleOptionString(ManagedObjectReference _this, string name) {
            object[] results = this.Invoke("QueryConfiguredModuleOptionString", new object[] {
                        _this,
                        name});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConfiguredModuleOptionString(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryConfiguredModuleOptionString", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryConfiguredModuleOptionString(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueryConfiguredModuleOptionStringAsync(ManagedObjectReference _this, string name) {
            this.QueryConfiguredModuleOptionStringAsync(_this, name, null);
        }
        
        /// <remarks/>
        public void QueryConfiguredModuleOptionStringAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.QueryConfiguredModuleOptionStringOperationCompleted == null)) {
                this.QueryConfiguredModuleOptionStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfiguredModuleOptionStringOperationCompleted);
            }
            this.InvokeAsync("QueryConfiguredModuleOptionString", new object[] {
                        _this,
                        name}, this.QueryConfiguredModuleOptionStringOperationCompleted, userState);
        }
        
        private void OnQueryConfiguredModuleOptionStringOperationCompleted(object arg) {
            if ((this.QueryConfiguredModuleOptionStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryConfiguredModuleOptionStringCompleted(this, new QueryConfiguredModuleOptionStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
