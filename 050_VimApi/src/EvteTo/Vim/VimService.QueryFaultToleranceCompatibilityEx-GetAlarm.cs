namespace EvteTo.Vim {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback QueryFaultToleranceCompatibilityExOperationCompleted;
        
        private System.Threading.SendOrPostCallback TerminateVMOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendNMIOperationCompleted;
        
        private System.Threading.SendOrPostCallback AttachDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DetachDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyEvcModeVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CryptoUnlock_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback PerformVsanUpgradePreflightCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVsanUpgradeStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback PerformVsanUpgrade_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveAlarmOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureAlarmOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateAlarmOperationCompleted;
        
        public void QueryFaultToleranceCompatibilityExAsync(ManagedObjectReference _this, bool forLegacyFt, bool forLegacyFtSpecified, object userState) {
            if ((this.QueryFaultToleranceCompatibilityExOperationCompleted == null)) {
                this.QueryFaultToleranceCompatibilityExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryFaultToleranceCompatibilityExOperationCompleted);
            }
            this.InvokeAsync("QueryFaultToleranceCompatibilityEx", new object[] {
                        _this,
                        forLegacyFt,
                        forLegacyFtSpecified}, this.QueryFaultToleranceCompatibilityExOperationCompleted, userState);
        }
        
        private void OnQueryFaultToleranceCompatibilityExOperationCompleted(object arg) {
            if ((this.QueryFaultToleranceCompatibilityExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryFaultToleranceCompatibilityExCompleted(this, new QueryFaultToleranceCompatibilityExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TerminateVM(ManagedObjectReference _this) {
            this.Invoke("TerminateVM", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginTerminateVM(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TerminateVM", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndTerminateVM(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void TerminateVMAsync(ManagedObjectReference _this) {
            this.TerminateVMAsync(_this, null);
        }
        
        public void TerminateVMAsync(ManagedObjectReference _this, object userState) {
            if ((this.TerminateVMOperationCompleted == null)) {
                this.TerminateVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTerminateVMOperationCompleted);
            }
            this.InvokeAsync("TerminateVM", new object[] {
                        _this}, this.TerminateVMOperationCompleted, userState);
        }
        
        private void OnTerminateVMOperationCompleted(object arg) {
            if ((this.TerminateVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TerminateVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendNMI(ManagedObjectReference _this) {
            this.Invoke("SendNMI", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginSendNMI(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendNMI", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndSendNMI(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SendNMIAsync(ManagedObjectReference _this) {
            this.SendNMIAsync(_this, null);
        }
        
        public void SendNMIAsync(ManagedObjectReference _this, object userState) {
            if ((this.SendNMIOperationCompleted == null)) {
                this.SendNMIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendNMIOperationCompleted);
            }
            this.InvokeAsync("SendNMI", new object[] {
                        _this}, this.SendNMIOperationCompleted, userState);
        }
        
        private void OnSendNMIOperationCompleted(object arg) {
            if ((this.SendNMICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendNMICompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AttachDisk_Task(ManagedObjectReference _this, ID diskId, ManagedObjectReference datastore, int controllerKey, [System.Xml.Serialization.XmlIgnoreAttribute()] bool controllerKeySpecified, int unitNumber, [System.Xml.Serialization.XmlIgnoreAttribute()] bool unitNumberSpecified) {
            object[] results = this.Invoke("AttachDisk_Task", new object[] {
                        _this,
                        diskId,
                        datastore,
                        controllerKey,
                        controllerKeySpecified,
                        unitNumber,
                        unitNumberSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginAttachDisk_Task(ManagedObjectReference _this, ID diskId, ManagedObjectReference datastore, int controllerKey, bool controllerKeySpecified, int unitNumber, bool unitNumberSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AttachDisk_Task", new object[] {
                        _this,
                        diskId,
                        datastore,
                        controllerKey,
                        controllerKeySpecified,
                        unitNumber,
                        unitNumberSpecified}, callback, asyncState);
        }
        
        public ManagedObjectReference EndAttachDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void AttachDisk_TaskAsync(ManagedObjectReference _this, ID diskId, ManagedObjectReference datastore, int controllerKey, bool controllerKeySpecified, int unitNumber, bool unitNumberSpecified) {
            this.AttachDisk_TaskAsync(_this, diskId, datastore, controllerKey, controllerKeySpecified, unitNumber, unitNumberSpecified, null);
        }
        
        public void AttachDisk_TaskAsync(ManagedObjectReference _this, ID diskId, ManagedObjectReference datastore, int controllerKey, bool controllerKeySpecified, int unitNumber, bool unitNumberSpecified, object userState) {
            if ((this.AttachDisk_TaskOperationCompleted == null)) {
                this.AttachDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("AttachDisk_Task", new object[] {
                        _this,
                        diskId,
                        datastore,
                        controllerKey,
                        controllerKeySpecified,
                        unitNumber,
                        unitNumberSpecified}, this.AttachDisk_TaskOperationCompleted, userState);
        }
        
        private void OnAttachDisk_TaskOperationCompleted(object arg) {
            if ((this.AttachDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AttachDisk_TaskCompleted(this, new AttachDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DetachDisk_Task(ManagedObjectReference _this, ID diskId) {
            object[] results = this.Invoke("DetachDisk_Task", new object[] {
                        _this,
                        diskId});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginDetachDisk_Task(ManagedObjectReference _this, ID diskId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DetachDisk_Task", new object[] {
                        _this,
                        diskId}, callback, asyncState);
        }
        
        public ManagedObjectReference EndDetachDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void DetachDisk_TaskAsync(ManagedObjectReference _this, ID diskId) {
            this.DetachDisk_TaskAsync(_this, diskId, null);
        }
        
        public void DetachDisk_TaskAsync(ManagedObjectReference _this, ID diskId, object userState) {
            if ((this.DetachDisk_TaskOperationCompleted == null)) {
                this.DetachDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetachDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("DetachDisk_Task", new object[] {
                        _this,
                        diskId}, this.DetachDisk_TaskOperationCompleted, userState);
        }
        
        private void OnDetachDisk_TaskOperationCompleted(object arg) {
            if ((this.DetachDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DetachDisk_TaskCompleted(this, new DetachDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ApplyEvcModeVM_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("mask")] HostFeatureMask[] mask, bool completeMasks, [System.Xml.Serialization.XmlIgnoreAttribute()] bool completeMasksSpecified) {
            object[] results = this.Invoke("ApplyEvcModeVM_Task", new object[] {
                        _this,
                        mask,
                        completeMasks,
                        completeMasksSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginApplyEvcModeVM_Task(ManagedObjectReference _this, HostFeatureMask[] mask, bool completeMasks, bool completeMasksSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplyEvcModeVM_Task", new object[] {
                        _this,
                        mask,
                        completeMasks,
                        completeMasksSpecified}, callback, asyncState);
        }
        
        public ManagedObjectReference EndApplyEvcModeVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void ApplyEvcModeVM_TaskAsync(ManagedObjectReference _this, HostFeatureMask[] mask, bool completeMasks, bool completeMasksSpecified) {
            this.ApplyEvcModeVM_TaskAsync(_this, mask, completeMasks, completeMasksSpecified, null);
        }
        
        public void ApplyEvcModeVM_TaskAsync(ManagedObjectReference _this, HostFeatureMask[] mask, bool completeMasks, bool completeMasksSpecified, object userState) {
            if ((this.ApplyEvcModeVM_TaskOperationCompleted == null)) {
                this.ApplyEvcModeVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyEvcModeVM_TaskOperationCompleted);
            }
            this.InvokeAsync("ApplyEvcModeVM_Task", new object[] {
                        _this,
                        mask,
                        completeMasks,
                        completeMasksSpecified}, this.ApplyEvcModeVM_TaskOperationCompleted, userState);
        }
        
        private void OnApplyEvcModeVM_TaskOperationCompleted(object arg) {
            if ((this.ApplyEvcModeVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyEvcModeVM_TaskCompleted(this, new ApplyEvcModeVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CryptoUnlock_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("CryptoUnlock_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCryptoUnlock_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CryptoUnlock_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCryptoUnlock_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CryptoUnlock_TaskAsync(ManagedObjectReference _this) {
            this.CryptoUnlock_TaskAsync(_this, null);
        }
        
        public void CryptoUnlock_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.CryptoUnlock_TaskOperationCompleted == null)) {
                this.CryptoUnlock_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCryptoUnlock_TaskOperationCompleted);
            }
            this.InvokeAsync("CryptoUnlock_Task", new object[] {
                        _this}, this.CryptoUnlock_TaskOperationCompleted, userState);
        }
        
        private void OnCryptoUnlock_TaskOperationCompleted(object arg) {
            if ((this.CryptoUnlock_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CryptoUnlock_TaskCompleted(this, new CryptoUnlock_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VsanUpgradeSystemPreflightCheckResult PerformVsanUpgradePreflightCheck(ManagedObjectReference _this, ManagedObjectReference cluster, bool downgradeFormat, [System.Xml.Serialization.XmlIgnoreAttribute()] bool downgradeFormatSpecified) {
            object[] results = this.Invoke("PerformVsanUpgradePreflightCheck", new object[] {
                        _this,
                        cluster,
                        downgradeFormat,
                        downgradeFormatSpecified});
            return ((VsanUpgradeSystemPreflightCheckResult)(results[0]));
        }
        
        public System.IAsyncResult BeginPerformVsanUpgradePreflightCheck(ManagedObjectReference _this, ManagedObjectReference cluster, bool downgradeFormat, bool downgradeFormatSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PerformVsanUpgradePreflightCheck", new object[] {
                        _this,
                        cluster,
                        downgradeFormat,
                        downgradeFormatSpecified}, callback, asyncState);
        }
        
        public VsanUpgradeSystemPreflightCheckResult EndPerformVsanUpgradePreflightCheck(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VsanUpgradeSystemPreflightCheckResult)(results[0]));
        }
        
        public void PerformVsanUpgradePreflightCheckAsync(ManagedObjectReference _this, ManagedObjectReference cluster, bool downgradeFormat, bool downgradeFormatSpecified) {
            this.PerformVsanUpgradePreflightCheckAsync(_this, cluster, downgradeFormat, downgradeFormatSpecified, null);
        }
        
        public void PerformVsanUpgradePreflightCheckAsync(ManagedObjectReference _this, ManagedObjectReference cluster, bool downgradeFormat, bool downgradeFormatSpecified, object userState) {
            if ((this.PerformVsanUpgradePreflightCheckOperationCompleted == null)) {
                this.PerformVsanUpgradePreflightCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPerformVsanUpgradePreflightCheckOperationCompleted);
            }
            this.InvokeAsync("PerformVsanUpgradePreflightCheck", new object[] {
                        _this,
                        cluster,
                        downgradeFormat,
                        downgradeFormatSpecified}, this.PerformVsanUpgradePreflightCheckOperationCompleted, userState);
        }
        
        private void OnPerformVsanUpgradePreflightCheckOperationCompleted(object arg) {
            if ((this.PerformVsanUpgradePreflightCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PerformVsanUpgradePreflightCheckCompleted(this, new PerformVsanUpgradePreflightCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VsanUpgradeSystemUpgradeStatus QueryVsanUpgradeStatus(ManagedObjectReference _this, ManagedObjectReference cluster) {
            object[] results = this.Invoke("QueryVsanUpgradeStatus", new object[] {
                        _this,
                        cluster});
            return ((VsanUpgradeSystemUpgradeStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryVsanUpgradeStatus(ManagedObjectReference _this, ManagedObjectReference cluster, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVsanUpgradeStatus", new object[] {
                        _this,
                        cluster}, callback, asyncState);
        }
        
        public VsanUpgradeSystemUpgradeStatus EndQueryVsanUpgradeStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VsanUpgradeSystemUpgradeStatus)(results[0]));
        }
        
        public void QueryVsanUpgradeStatusAsync(ManagedObjectReference _this, ManagedObjectReference cluster) {
            this.QueryVsanUpgradeStatusAsync(_this, cluster, null);
        }
        
        public void QueryVsanUpgradeStatusAsync(ManagedObjectReference _this, ManagedObjectReference cluster, object userState) {
            if ((this.QueryVsanUpgradeStatusOperationCompleted == null)) {
                this.QueryVsanUpgradeStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVsanUpgradeStatusOperationCompleted);
            }
            this.InvokeAsync("QueryVsanUpgradeStatus", new object[] {
                        _this,
                        cluster}, this.QueryVsanUpgradeStatusOperationCompleted, userState);
        }
        
        private void OnQueryVsanUpgradeStatusOperationCompleted(object arg) {
            if ((this.QueryVsanUpgradeStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryVsanUpgradeStatusCompleted(this, new QueryVsanUpgradeStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PerformVsanUpgrade_Task(ManagedObjectReference _this, ManagedObjectReference cluster, bool performObjectUpgrade, [System.Xml.Serialization.XmlIgnoreAttribute()] bool performObjectUpgradeSpecified, bool downgradeFormat, [System.Xml.Serialization.XmlIgnoreAttribute()] bool downgradeFormatSpecified, bool allowReducedRedundancy, [System.Xml.Serialization.XmlIgnoreAttribute()] bool allowReducedRedundancySpecified, [System.Xml.Serialization.XmlElementAttribute("excludeHosts")] ManagedObjectReference[] excludeHosts) {
            object[] results = this.Invoke("PerformVsanUpgrade_Task", new object[] {
                        _this,
                        cluster,
                        performObjectUpgrade,
                        performObjectUpgradeSpecified,
                        downgradeFormat,
                        downgradeFormatSpecified,
                        allowReducedRedundancy,
                        allowReducedRedundancySpecified,
                        excludeHosts});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginPerformVsanUpgrade_Task(ManagedObjectReference _this, ManagedObjectReference cluster, bool performObjectUpgrade, bool performObjectUpgradeSpecified, bool downgradeFormat, bool downgradeFormatSpecified, bool allowReducedRedundancy, bool allowReducedRedundancySpecified, ManagedObjectReference[] excludeHosts, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PerformVsanUpgrade_Task", new object[] {
                        _this,
                        cluster,
                        performObjectUpgrade,
                        performObjectUpgradeSpecified,
                        downgradeFormat,
                        downgradeFormatSpecified,
                        allowReducedRedundancy,
                        allowReducedRedundancySpecified,
                        excludeHosts}, callback, asyncState);
        }
        
        public ManagedObjectReference EndPerformVsanUpgrade_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void PerformVsanUpgrade_TaskAsync(ManagedObjectReference _this, ManagedObjectReference cluster, bool performObjectUpgrade, bool performObjectUpgradeSpecified, bool downgradeFormat, bool downgradeFormatSpecified, bool allowReducedRedundancy, bool allowReducedRedundancySpecified, ManagedObjectReference[] excludeHosts) {
            this.PerformVsanUpgrade_TaskAsync(_this, cluster, performObjectUpgrade, performObjectUpgradeSpecified, downgradeFormat, downgradeFormatSpecified, allowReducedRedundancy, allowReducedRedundancySpecified, excludeHosts, null);
        }
        
        public void PerformVsanUpgrade_TaskAsync(ManagedObjectReference _this, ManagedObjectReference cluster, bool performObjectUpgrade, bool performObjectUpgradeSpecified, bool downgradeFormat, bool downgradeFormatSpecified, bool allowReducedRedundancy, bool allowReducedRedundancySpecified, ManagedObjectReference[] excludeHosts, object userState) {
            if ((this.PerformVsanUpgrade_TaskOperationCompleted == null)) {
                this.PerformVsanUpgrade_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPerformVsanUpgrade_TaskOperationCompleted);
            }
            this.InvokeAsync("PerformVsanUpgrade_Task", new object[] {
                        _this,
                        cluster,
                        performObjectUpgrade,
                        performObjectUpgradeSpecified,
                        downgradeFormat,
                        downgradeFormatSpecified,
                        allowReducedRedundancy,
                        allowReducedRedundancySpecified,
                        excludeHosts}, this.PerformVsanUpgrade_TaskOperationCompleted, userState);
        }
        
        private void OnPerformVsanUpgrade_TaskOperationCompleted(object arg) {
            if ((this.PerformVsanUpgrade_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PerformVsanUpgrade_TaskCompleted(this, new PerformVsanUpgrade_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveAlarm(ManagedObjectReference _this) {
            this.Invoke("RemoveAlarm", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginRemoveAlarm(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveAlarm", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndRemoveAlarm(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveAlarmAsync(ManagedObjectReference _this) {
            this.RemoveAlarmAsync(_this, null);
        }
        
        public void RemoveAlarmAsync(ManagedObjectReference _this, object userState) {
            if ((this.RemoveAlarmOperationCompleted == null)) {
                this.RemoveAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAlarmOperationCompleted);
            }
            this.InvokeAsync("RemoveAlarm", new object[] {
                        _this}, this.RemoveAlarmOperationCompleted, userState);
        }
        
        private void OnRemoveAlarmOperationCompleted(object arg) {
            if ((this.RemoveAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureAlarm(ManagedObjectReference _this, AlarmSpec spec) {
            this.Invoke("ReconfigureAlarm", new object[] {
                        _this,
                        spec});
        }
        
        public System.IAsyncResult BeginReconfigureAlarm(ManagedObjectReference _this, AlarmSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureAlarm", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public void EndReconfigureAlarm(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ReconfigureAlarmAsync(ManagedObjectReference _this, AlarmSpec spec) {
            this.ReconfigureAlarmAsync(_this, spec, null);
        }
        
        public void ReconfigureAlarmAsync(ManagedObjectReference _this, AlarmSpec spec, object userState) {
            if ((this.ReconfigureAlarmOperationCompleted == null)) {
                this.ReconfigureAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureAlarmOperationCompleted);
            }
            this.InvokeAsync("ReconfigureAlarm", new object[] {
                        _this,
                        spec}, this.ReconfigureAlarmOperationCompleted, userState);
        }
        
        private void OnReconfigureAlarmOperationCompleted(object arg) {
            if ((this.ReconfigureAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateAlarm(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec) {
            object[] results = this.Invoke("CreateAlarm", new object[] {
                        _this,
                        entity,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateAlarm(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateAlarm", new object[] {
                        _this,
                        entity,
                        spec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateAlarm(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreateAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec) {
            this.CreateAlarmAsync(_this, entity, spec, null);
        }
        
        public void CreateAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec, object userState) {
            if ((this.CreateAlarmOperationCompleted == null)) {
                this.CreateAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateAlarmOperationCompleted);
            }
            this.InvokeAsync("CreateAlarm", new object[] {
                        _this,
                        entity,
                        spec}, this.CreateAlarmOperationCompleted, userState);
        }
        
        private void OnCreateAlarmOperationCompleted(object arg) {
            if ((this.CreateAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateAlarmCompleted(this, new CreateAlarmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] GetAlarm(ManagedObjectReference _this, ManagedObjectReference entity) {
            object[] results = this.Invoke("GetAlarm", new object[] {
                        _this,
                        entity});
            return ((ManagedObjectReference[])(results[0]));
        }
    }
}
