using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System;
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;

namespace VimApi {
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public void QueryMemoryOverheadExAsync(VimApi.ManagedObjectReference _this, VimApi.VirtualMachineConfigInfo vmConfigInfo, object userState)
        {
            if ((this.QueryMemoryOverheadExOperationCompleted == null))
            {
                this.QueryMemoryOverheadExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryMemoryOverheadExOperationCompleted);
            }
            this.InvokeAsync("QueryMemoryOverheadEx", new object[] {
                        ((object)(_this)),
                        ((object)(vmConfigInfo))}, this.QueryMemoryOverheadExOperationCompleted, userState);
        }
        
        private void OnQueryMemoryOverheadExOperationCompleted(object arg)
        {
            if ((this.QueryMemoryOverheadExCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryMemoryOverheadExCompleted(this, new QueryMemoryOverheadExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference ReconfigureHostForDAS_Task(VimApi.ManagedObjectReference _this) {
            object[] results = this.Invoke("ReconfigureHostForDAS_Task", new object[] {
                        _this});
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureHostForDAS_Task(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureHostForDAS_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndReconfigureHostForDAS_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        public void ReconfigureHostForDAS_TaskAsync(VimApi.ManagedObjectReference _this) {
            this.ReconfigureHostForDAS_TaskAsync(_this, null);
        }
        
        public void ReconfigureHostForDAS_TaskAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.ReconfigureHostForDAS_TaskOperationCompleted == null)) {
                this.ReconfigureHostForDAS_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureHostForDAS_TaskOperationCompleted);
            }
            this.InvokeAsync("ReconfigureHostForDAS_Task", new object[] {
                        _this}, this.ReconfigureHostForDAS_TaskOperationCompleted, userState);
        }
        
        private void OnReconfigureHostForDAS_TaskOperationCompleted(object arg) {
            if ((this.ReconfigureHostForDAS_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureHostForDAS_TaskCompleted(this, new ReconfigureHostForDAS_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateFlags(VimApi.ManagedObjectReference _this, VimApi.HostFlagInfo flagInfo) {
            this.Invoke("UpdateFlags", new object[] {
                        _this,
                        flagInfo});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateFlags(VimApi.ManagedObjectReference _this, VimApi.HostFlagInfo flagInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateFlags", new object[] {
                        _this,
                        flagInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateFlags(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateFlagsAsync(VimApi.ManagedObjectReference _this, VimApi.HostFlagInfo flagInfo) {
            this.UpdateFlagsAsync(_this, flagInfo, null);
        }
        
        /// <remarks/>
        public void UpdateFlagsAsync(VimApi.ManagedObjectReference _this, VimApi.HostFlagInfo flagInfo, object userState) {
            if ((this.UpdateFlagsOperationCompleted == null)) {
                this.UpdateFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateFlagsOperationCompleted);
            }
            this.InvokeAsync("UpdateFlags", new object[] {
                        _this,
                        flagInfo}, this.UpdateFlagsOperationCompleted, userState);
        }
        
        private void OnUpdateFlagsOperationCompleted(object arg) {
            if ((this.UpdateFlagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateFlagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnterLockdownMode(VimApi.ManagedObjectReference _this) {
            this.Invoke("EnterLockdownMode", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnterLockdownMode(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnterLockdownMode", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEnterLockdownMode(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EnterLockdownModeAsync(VimApi.ManagedObjectReference _this) {
            this.EnterLockdownModeAsync(_this, null);
        }
        
        /// <remarks/>
        public void EnterLockdownModeAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.EnterLockdownModeOperationCompleted == null)) {
                this.EnterLockdownModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnterLockdownModeOperationCompleted);
            }
            this.InvokeAsync("EnterLockdownMode", new object[] {
                        _this}, this.EnterLockdownModeOperationCompleted, userState);
        }
        
        private void OnEnterLockdownModeOperationCompleted(object arg) {
            if ((this.EnterLockdownModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnterLockdownModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ExitLockdownMode(VimApi.ManagedObjectReference _this) {
            this.Invoke("ExitLockdownMode", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExitLockdownMode(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExitLockdownMode", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndExitLockdownMode(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ExitLockdownModeAsync(VimApi.ManagedObjectReference _this) {
            this.ExitLockdownModeAsync(_this, null);
        }
        
        /// <remarks/>
        public void ExitLockdownModeAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.ExitLockdownModeOperationCompleted == null)) {
                this.ExitLockdownModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExitLockdownModeOperationCompleted);
            }
            this.InvokeAsync("ExitLockdownMode", new object[] {
                        _this}, this.ExitLockdownModeOperationCompleted, userState);
        }
        
        private void OnExitLockdownModeOperationCompleted(object arg) {
            if ((this.ExitLockdownModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExitLockdownModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.HostServiceTicket AcquireCimServicesTicket(VimApi.ManagedObjectReference _this) {
            object[] results = this.Invoke("AcquireCimServicesTicket", new object[] {
                        _this});
            return ((VimApi.HostServiceTicket)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAcquireCimServicesTicket(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcquireCimServicesTicket", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.HostServiceTicket EndAcquireCimServicesTicket(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.HostServiceTicket)(results[0]));
        }
        
        /// <remarks/>
        public void AcquireCimServicesTicketAsync(VimApi.ManagedObjectReference _this) {
            this.AcquireCimServicesTicketAsync(_this, null);
        }
        
        /// <remarks/>
        public void AcquireCimServicesTicketAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.AcquireCimServicesTicketOperationCompleted == null)) {
                this.AcquireCimServicesTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireCimServicesTicketOperationCompleted);
            }
            this.InvokeAsync("AcquireCimServicesTicket", new object[] {
                        _this}, this.AcquireCimServicesTicketOperationCompleted, userState);
        }
        
        private void OnAcquireCimServicesTicketOperationCompleted(object arg) {
            if ((this.AcquireCimServicesTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcquireCimServicesTicketCompleted(this, new AcquireCimServicesTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateIpmi(VimApi.ManagedObjectReference _this, VimApi.HostIpmiInfo ipmiInfo) {
            this.Invoke("UpdateIpmi", new object[] {
                        _this,
                        ipmiInfo});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateIpmi(VimApi.ManagedObjectReference _this, VimApi.HostIpmiInfo ipmiInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateIpmi", new object[] {
                        _this,
                        ipmiInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateIpmi(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateIpmiAsync(VimApi.ManagedObjectReference _this, VimApi.HostIpmiInfo ipmiInfo) {
            this.UpdateIpmiAsync(_this, ipmiInfo, null);
        }
        
        /// <remarks/>
        public void UpdateIpmiAsync(VimApi.ManagedObjectReference _this, VimApi.HostIpmiInfo ipmiInfo, object userState) {
            if ((this.UpdateIpmiOperationCompleted == null)) {
                this.UpdateIpmiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateIpmiOperationCompleted);
            }
            this.InvokeAsync("UpdateIpmi", new object[] {
                        _this,
                        ipmiInfo}, this.UpdateIpmiOperationCompleted, userState);
        }
        
        private void OnUpdateIpmiOperationCompleted(object arg) {
            if ((this.UpdateIpmiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateIpmiCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long RetrieveHardwareUptime(VimApi.ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveHardwareUptime", new object[] {
                        _this});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveHardwareUptime(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveHardwareUptime", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndRetrieveHardwareUptime(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveHardwareUptimeAsync(VimApi.ManagedObjectReference _this) {
            this.RetrieveHardwareUptimeAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveHardwareUptimeAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.RetrieveHardwareUptimeOperationCompleted == null)) {
                this.RetrieveHardwareUptimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveHardwareUptimeOperationCompleted);
            }
            this.InvokeAsync("RetrieveHardwareUptime", new object[] {
                        _this}, this.RetrieveHardwareUptimeOperationCompleted, userState);
        }
        
        private void OnRetrieveHardwareUptimeOperationCompleted(object arg) {
            if ((this.RetrieveHardwareUptimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveHardwareUptimeCompleted(this, new RetrieveHardwareUptimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PrepareCrypto(VimApi.ManagedObjectReference _this) {
            this.Invoke("PrepareCrypto", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPrepareCrypto(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PrepareCrypto", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPrepareCrypto(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PrepareCryptoAsync(VimApi.ManagedObjectReference _this) {
            this.PrepareCryptoAsync(_this, null);
        }
        
        /// <remarks/>
        public void PrepareCryptoAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.PrepareCryptoOperationCompleted == null)) {
                this.PrepareCryptoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrepareCryptoOperationCompleted);
            }
            this.InvokeAsync("PrepareCrypto", new object[] {
                        _this}, this.PrepareCryptoOperationCompleted, userState);
        }
        
        private void OnPrepareCryptoOperationCompleted(object arg) {
            if ((this.PrepareCryptoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PrepareCryptoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableCrypto(VimApi.ManagedObjectReference _this, VimApi.CryptoKeyPlain keyPlain) {
            this.Invoke("EnableCrypto", new object[] {
                        _this,
                        keyPlain});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnableCrypto(VimApi.ManagedObjectReference _this, VimApi.CryptoKeyPlain keyPlain, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnableCrypto", new object[] {
                        _this,
                        keyPlain}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEnableCrypto(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EnableCryptoAsync(VimApi.ManagedObjectReference _this, VimApi.CryptoKeyPlain keyPlain) {
            this.EnableCryptoAsync(_this, keyPlain, null);
        }
        
        /// <remarks/>
        public void EnableCryptoAsync(VimApi.ManagedObjectReference _this, VimApi.CryptoKeyPlain keyPlain, object userState) {
            if ((this.EnableCryptoOperationCompleted == null)) {
                this.EnableCryptoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableCryptoOperationCompleted);
            }
            this.InvokeAsync("EnableCrypto", new object[] {
                        _this,
                        keyPlain}, this.EnableCryptoOperationCompleted, userState);
        }
        
        private void OnEnableCryptoOperationCompleted(object arg) {
            if ((this.EnableCryptoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnableCryptoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigureCryptoKey(VimApi.ManagedObjectReference _this, VimApi.CryptoKeyId keyId) {
            this.Invoke("ConfigureCryptoKey", new object[] {
                        _this,
                        keyId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConfigureCryptoKey(VimApi.ManagedObjectReference _this, VimApi.CryptoKeyId keyId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigureCryptoKey", new object[] {
                        _this,
                        keyId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndConfigureCryptoKey(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ConfigureCryptoKeyAsync(VimApi.ManagedObjectReference _this, VimApi.CryptoKeyId keyId) {
            this.ConfigureCryptoKeyAsync(_this, keyId, null);
        }
        
        /// <remarks/>
        public void ConfigureCryptoKeyAsync(VimApi.ManagedObjectReference _this, VimApi.CryptoKeyId keyId, object userState) {
            if ((this.ConfigureCryptoKeyOperationCompleted == null)) {
                this.ConfigureCryptoKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureCryptoKeyOperationCompleted);
            }
            this.InvokeAsync("ConfigureCryptoKey", new object[] {
                        _this,
                        keyId}, this.ConfigureCryptoKeyOperationCompleted, userState);
        }
        
        private void OnConfigureCryptoKeyOperationCompleted(object arg) {
            if ((this.ConfigureCryptoKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConfigureCryptoKeyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryProductLockerLocation(VimApi.ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryProductLockerLocation", new object[] {
                        _this});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryProductLockerLocation(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryProductLockerLocation", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryProductLockerLocation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueryProductLockerLocationAsync(VimApi.ManagedObjectReference _this) {
            this.QueryProductLockerLocationAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryProductLockerLocationAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.QueryProductLockerLocationOperationCompleted == null)) {
                this.QueryProductLockerLocationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryProductLockerLocationOperationCompleted);
            }
            this.InvokeAsync("QueryProductLockerLocation", new object[] {
                        _this}, this.QueryProductLockerLocationOperationCompleted, userState);
        }
        
        private void OnQueryProductLockerLocationOperationCompleted(object arg) {
            if ((this.QueryProductLockerLocationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryProductLockerLocationCompleted(this, new QueryProductLockerLocationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.ManagedObjectReference UpdateProductLockerLocation_Task(VimApi.ManagedObjectReference _this, string path) {
            object[] results = this.Invoke("UpdateProductLockerLocation_Task", new object[] {
                        _this,
                        path});
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateProductLockerLocation_Task(VimApi.ManagedObjectReference _this, string path, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateProductLockerLocation_Task", new object[] {
                        _this,
                        path}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference EndUpdateProductLockerLocation_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateProductLockerLocation_TaskAsync(VimApi.ManagedObjectReference _this, string path) {
            this.UpdateProductLockerLocation_TaskAsync(_this, path, null);
        }
        
        /// <remarks/>
        public void UpdateProductLockerLocation_TaskAsync(VimApi.ManagedObjectReference _this, string path, object userState) {
            if ((this.UpdateProductLockerLocation_TaskOperationCompleted == null)) {
                this.UpdateProductLockerLocation_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProductLockerLocation_TaskOperationCompleted);
            }
            this.InvokeAsync("UpdateProductLockerLocation_Task", new object[] {
                        _this,
                        path}, this.UpdateProductLockerLocation_TaskOperationCompleted, userState);
        }
        
        private void OnUpdateProductLockerLocation_TaskOperationCompleted(object arg) {
            if ((this.UpdateProductLockerLocation_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateProductLockerLocation_TaskCompleted(this, new UpdateProductLockerLocation_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long RetrieveFreeEpcMemory(VimApi.ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveFreeEpcMemory", new object[] {
                        _this});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveFreeEpcMemory(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveFreeEpcMemory", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndRetrieveFreeEpcMemory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveFreeEpcMemoryAsync(VimApi.ManagedObjectReference _this) {
            this.RetrieveFreeEpcMemoryAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveFreeEpcMemoryAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.RetrieveFreeEpcMemoryOperationCompleted == null)) {
                this.RetrieveFreeEpcMemoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveFreeEpcMemoryOperationCompleted);
            }
            this.InvokeAsync("RetrieveFreeEpcMemory", new object[] {
                        _this}, this.RetrieveFreeEpcMemoryOperationCompleted, userState);
        }
        
        private void OnRetrieveFreeEpcMemoryOperationCompleted(object arg) {
            if ((this.RetrieveFreeEpcMemoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveFreeEpcMemoryCompleted(this, new RetrieveFreeEpcMemoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.HttpNfcLeaseManifestEntry[] HttpNfcLeaseGetManifest(VimApi.ManagedObjectReference _this) {
            object[] results = this.Invoke("HttpNfcLeaseGetManifest", new object[] {
                        _this});
            return ((VimApi.HttpNfcLeaseManifestEntry[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHttpNfcLeaseGetManifest(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HttpNfcLeaseGetManifest", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VimApi.HttpNfcLeaseManifestEntry[] EndHttpNfcLeaseGetManifest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.HttpNfcLeaseManifestEntry[])(results[0]));
        }
        
        /// <remarks/>
        public void HttpNfcLeaseGetManifestAsync(VimApi.ManagedObjectReference _this) {
            this.HttpNfcLeaseGetManifestAsync(_this, null);
        }
        
        /// <remarks/>
        public void HttpNfcLeaseGetManifestAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.HttpNfcLeaseGetManifestOperationCompleted == null)) {
                this.HttpNfcLeaseGetManifestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseGetManifestOperationCompleted);
            }
            this.InvokeAsync("HttpNfcLeaseGetManifest", new object[] {
                        _this}, this.HttpNfcLeaseGetManifestOperationCompleted, userState);
        }
    }
}
