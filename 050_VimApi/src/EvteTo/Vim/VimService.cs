namespace EvteTo.Vim {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ResetCollectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyCollectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryTpmAttestationReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryHostConnectionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSystemResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSystemSwapConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconnectHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisconnectHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnterMaintenanceMode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExitMaintenanceMode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RebootHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShutdownHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback PowerDownHostToStandBy_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback PowerUpHostFromStandBy_TaskOperationCompleted;

        /// <remarks/>
        public void ResetCollectorAsync(ManagedObjectReference _this) {
            this.ResetCollectorAsync(_this, null);
        }

        /// <remarks/>
        public void ResetCollectorAsync(ManagedObjectReference _this, object userState) {
            if ((this.ResetCollectorOperationCompleted == null)) {
                this.ResetCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetCollectorOperationCompleted);
            }
            this.InvokeAsync("ResetCollector", new object[] {
                        _this}, this.ResetCollectorOperationCompleted, userState);
        }
        
        private void OnResetCollectorOperationCompleted(object arg) {
            if ((this.ResetCollectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetCollectorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyCollector(ManagedObjectReference _this) {
            this.Invoke("DestroyCollector", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyCollector", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyCollector(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void DestroyCollectorAsync(ManagedObjectReference _this) {
            this.DestroyCollectorAsync(_this, null);
        }

        /// <remarks/>
        public void DestroyCollectorAsync(ManagedObjectReference _this, object userState) {
            if ((this.DestroyCollectorOperationCompleted == null)) {
                this.DestroyCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyCollectorOperationCompleted);
            }
            this.InvokeAsync("DestroyCollector", new object[] {
                        _this}, this.DestroyCollectorOperationCompleted, userState);
        }
        
        private void OnDestroyCollectorOperationCompleted(object arg) {
            if ((this.DestroyCollectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyCollectorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostTpmAttestationReport QueryTpmAttestationReport(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryTpmAttestationReport", new object[] {
                        _this});
            return ((HostTpmAttestationReport)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryTpmAttestationReport(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryTpmAttestationReport", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostTpmAttestationReport EndQueryTpmAttestationReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostTpmAttestationReport)(results[0]));
        }

        /// <remarks/>
        public void QueryTpmAttestationReportAsync(ManagedObjectReference _this) {
            this.QueryTpmAttestationReportAsync(_this, null);
        }

        /// <remarks/>
        public void QueryTpmAttestationReportAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryTpmAttestationReportOperationCompleted == null)) {
                this.QueryTpmAttestationReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryTpmAttestationReportOperationCompleted);
            }
            this.InvokeAsync("QueryTpmAttestationReport", new object[] {
                        _this}, this.QueryTpmAttestationReportOperationCompleted, userState);
        }
        
        private void OnQueryTpmAttestationReportOperationCompleted(object arg) {
            if ((this.QueryTpmAttestationReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryTpmAttestationReportCompleted(this, new QueryTpmAttestationReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostConnectInfo QueryHostConnectionInfo(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryHostConnectionInfo", new object[] {
                        _this});
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryHostConnectionInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryHostConnectionInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostConnectInfo EndQueryHostConnectionInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostConnectInfo)(results[0]));
        }

        /// <remarks/>
        public void QueryHostConnectionInfoAsync(ManagedObjectReference _this) {
            this.QueryHostConnectionInfoAsync(_this, null);
        }

        /// <remarks/>
        public void QueryHostConnectionInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryHostConnectionInfoOperationCompleted == null)) {
                this.QueryHostConnectionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHostConnectionInfoOperationCompleted);
            }
            this.InvokeAsync("QueryHostConnectionInfo", new object[] {
                        _this}, this.QueryHostConnectionInfoOperationCompleted, userState);
        }
        
        private void OnQueryHostConnectionInfoOperationCompleted(object arg) {
            if ((this.QueryHostConnectionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryHostConnectionInfoCompleted(this, new QueryHostConnectionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateSystemResources(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo) {
            this.Invoke("UpdateSystemResources", new object[] {
                        _this,
                        resourceInfo});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateSystemResources(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSystemResources", new object[] {
                        _this,
                        resourceInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateSystemResources(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void UpdateSystemResourcesAsync(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo) {
            this.UpdateSystemResourcesAsync(_this, resourceInfo, null);
        }

        /// <remarks/>
        public void UpdateSystemResourcesAsync(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo, object userState) {
            if ((this.UpdateSystemResourcesOperationCompleted == null)) {
                this.UpdateSystemResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSystemResourcesOperationCompleted);
            }
            this.InvokeAsync("UpdateSystemResources", new object[] {
                        _this,
                        resourceInfo}, this.UpdateSystemResourcesOperationCompleted, userState);
        }
        
        private void OnUpdateSystemResourcesOperationCompleted(object arg) {
            if ((this.UpdateSystemResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSystemResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateSystemSwapConfiguration(ManagedObjectReference _this, HostSystemSwapConfiguration sysSwapConfig) {
            this.Invoke("UpdateSystemSwapConfiguration", new object[] {
                        _this,
                        sysSwapConfig});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateSystemSwapConfiguration(ManagedObjectReference _this, HostSystemSwapConfiguration sysSwapConfig, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSystemSwapConfiguration", new object[] {
                        _this,
                        sysSwapConfig}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateSystemSwapConfiguration(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void UpdateSystemSwapConfigurationAsync(ManagedObjectReference _this, HostSystemSwapConfiguration sysSwapConfig) {
            this.UpdateSystemSwapConfigurationAsync(_this, sysSwapConfig, null);
        }

        /// <remarks/>
        public void UpdateSystemSwapConfigurationAsync(ManagedObjectReference _this, HostSystemSwapConfiguration sysSwapConfig, object userState) {
            if ((this.UpdateSystemSwapConfigurationOperationCompleted == null)) {
                this.UpdateSystemSwapConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSystemSwapConfigurationOperationCompleted);
            }
            this.InvokeAsync("UpdateSystemSwapConfiguration", new object[] {
                        _this,
                        sysSwapConfig}, this.UpdateSystemSwapConfigurationOperationCompleted, userState);
        }
        
        private void OnUpdateSystemSwapConfigurationOperationCompleted(object arg) {
            if ((this.UpdateSystemSwapConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSystemSwapConfigurationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconnectHost_Task(ManagedObjectReference _this, HostConnectSpec cnxSpec, HostSystemReconnectSpec reconnectSpec) {
            object[] results = this.Invoke("ReconnectHost_Task", new object[] {
                        _this,
                        cnxSpec,
                        reconnectSpec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconnectHost_Task(ManagedObjectReference _this, HostConnectSpec cnxSpec, HostSystemReconnectSpec reconnectSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconnectHost_Task", new object[] {
                        _this,
                        cnxSpec,
                        reconnectSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndReconnectHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void ReconnectHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec, HostSystemReconnectSpec reconnectSpec) {
            this.ReconnectHost_TaskAsync(_this, cnxSpec, reconnectSpec, null);
        }

        /// <remarks/>
        public void ReconnectHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec, HostSystemReconnectSpec reconnectSpec, object userState) {
            if ((this.ReconnectHost_TaskOperationCompleted == null)) {
                this.ReconnectHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconnectHost_TaskOperationCompleted);
            }
            this.InvokeAsync("ReconnectHost_Task", new object[] {
                        _this,
                        cnxSpec,
                        reconnectSpec}, this.ReconnectHost_TaskOperationCompleted, userState);
        }
        
        private void OnReconnectHost_TaskOperationCompleted(object arg) {
            if ((this.ReconnectHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconnectHost_TaskCompleted(this, new ReconnectHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DisconnectHost_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("DisconnectHost_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDisconnectHost_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisconnectHost_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDisconnectHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void DisconnectHost_TaskAsync(ManagedObjectReference _this) {
            this.DisconnectHost_TaskAsync(_this, null);
        }

        /// <remarks/>
        public void DisconnectHost_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.DisconnectHost_TaskOperationCompleted == null)) {
                this.DisconnectHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisconnectHost_TaskOperationCompleted);
            }
            this.InvokeAsync("DisconnectHost_Task", new object[] {
                        _this}, this.DisconnectHost_TaskOperationCompleted, userState);
        }
        
        private void OnDisconnectHost_TaskOperationCompleted(object arg) {
            if ((this.DisconnectHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisconnectHost_TaskCompleted(this, new DisconnectHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference EnterMaintenanceMode_Task(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, [System.Xml.Serialization.XmlIgnoreAttribute()] bool evacuatePoweredOffVmsSpecified, HostMaintenanceSpec maintenanceSpec) {
            object[] results = this.Invoke("EnterMaintenanceMode_Task", new object[] {
                        _this,
                        timeout,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified,
                        maintenanceSpec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnterMaintenanceMode_Task(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, HostMaintenanceSpec maintenanceSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnterMaintenanceMode_Task", new object[] {
                        _this,
                        timeout,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified,
                        maintenanceSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndEnterMaintenanceMode_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void EnterMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, HostMaintenanceSpec maintenanceSpec) {
            this.EnterMaintenanceMode_TaskAsync(_this, timeout, evacuatePoweredOffVms, evacuatePoweredOffVmsSpecified, maintenanceSpec, null);
        }

        /// <remarks/>
        public void EnterMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, HostMaintenanceSpec maintenanceSpec, object userState) {
            if ((this.EnterMaintenanceMode_TaskOperationCompleted == null)) {
                this.EnterMaintenanceMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnterMaintenanceMode_TaskOperationCompleted);
            }
            this.InvokeAsync("EnterMaintenanceMode_Task", new object[] {
                        _this,
                        timeout,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified,
                        maintenanceSpec}, this.EnterMaintenanceMode_TaskOperationCompleted, userState);
        }
        
        private void OnEnterMaintenanceMode_TaskOperationCompleted(object arg) {
            if ((this.EnterMaintenanceMode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnterMaintenanceMode_TaskCompleted(this, new EnterMaintenanceMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExitMaintenanceMode_Task(ManagedObjectReference _this, int timeout) {
            object[] results = this.Invoke("ExitMaintenanceMode_Task", new object[] {
                        _this,
                        timeout});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExitMaintenanceMode_Task(ManagedObjectReference _this, int timeout, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExitMaintenanceMode_Task", new object[] {
                        _this,
                        timeout}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndExitMaintenanceMode_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void ExitMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout) {
            this.ExitMaintenanceMode_TaskAsync(_this, timeout, null);
        }

        /// <remarks/>
        public void ExitMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout, object userState) {
            if ((this.ExitMaintenanceMode_TaskOperationCompleted == null)) {
                this.ExitMaintenanceMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExitMaintenanceMode_TaskOperationCompleted);
            }
            this.InvokeAsync("ExitMaintenanceMode_Task", new object[] {
                        _this,
                        timeout}, this.ExitMaintenanceMode_TaskOperationCompleted, userState);
        }
        
        private void OnExitMaintenanceMode_TaskOperationCompleted(object arg) {
            if ((this.ExitMaintenanceMode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExitMaintenanceMode_TaskCompleted(this, new ExitMaintenanceMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RebootHost_Task(ManagedObjectReference _this, bool force) {
            object[] results = this.Invoke("RebootHost_Task", new object[] {
                        _this,
                        force});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRebootHost_Task(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RebootHost_Task", new object[] {
                        _this,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRebootHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void RebootHost_TaskAsync(ManagedObjectReference _this, bool force) {
            this.RebootHost_TaskAsync(_this, force, null);
        }

        /// <remarks/>
        public void RebootHost_TaskAsync(ManagedObjectReference _this, bool force, object userState) {
            if ((this.RebootHost_TaskOperationCompleted == null)) {
                this.RebootHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRebootHost_TaskOperationCompleted);
            }
            this.InvokeAsync("RebootHost_Task", new object[] {
                        _this,
                        force}, this.RebootHost_TaskOperationCompleted, userState);
        }
        
        private void OnRebootHost_TaskOperationCompleted(object arg) {
            if ((this.RebootHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RebootHost_TaskCompleted(this, new RebootHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ShutdownHost_Task(ManagedObjectReference _this, bool force) {
            object[] results = this.Invoke("ShutdownHost_Task", new object[] {
                        _this,
                        force});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginShutdownHost_Task(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ShutdownHost_Task", new object[] {
                        _this,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndShutdownHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void ShutdownHost_TaskAsync(ManagedObjectReference _this, bool force) {
            this.ShutdownHost_TaskAsync(_this, force, null);
        }

        /// <remarks/>
        public void ShutdownHost_TaskAsync(ManagedObjectReference _this, bool force, object userState) {
            if ((this.ShutdownHost_TaskOperationCompleted == null)) {
                this.ShutdownHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShutdownHost_TaskOperationCompleted);
            }
            this.InvokeAsync("ShutdownHost_Task", new object[] {
                        _this,
                        force}, this.ShutdownHost_TaskOperationCompleted, userState);
        }
        
        private void OnShutdownHost_TaskOperationCompleted(object arg) {
            if ((this.ShutdownHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ShutdownHost_TaskCompleted(this, new ShutdownHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerDownHostToStandBy_Task(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, [System.Xml.Serialization.XmlIgnoreAttribute()] bool evacuatePoweredOffVmsSpecified) {
            object[] results = this.Invoke("PowerDownHostToStandBy_Task", new object[] {
                        _this,
                        timeoutSec,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerDownHostToStandBy_Task(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerDownHostToStandBy_Task", new object[] {
                        _this,
                        timeoutSec,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndPowerDownHostToStandBy_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void PowerDownHostToStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified) {
            this.PowerDownHostToStandBy_TaskAsync(_this, timeoutSec, evacuatePoweredOffVms, evacuatePoweredOffVmsSpecified, null);
        }

        /// <remarks/>
        public void PowerDownHostToStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, object userState) {
            if ((this.PowerDownHostToStandBy_TaskOperationCompleted == null)) {
                this.PowerDownHostToStandBy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerDownHostToStandBy_TaskOperationCompleted);
            }
            this.InvokeAsync("PowerDownHostToStandBy_Task", new object[] {
                        _this,
                        timeoutSec,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified}, this.PowerDownHostToStandBy_TaskOperationCompleted, userState);
        }
        
        private void OnPowerDownHostToStandBy_TaskOperationCompleted(object arg) {
            if ((this.PowerDownHostToStandBy_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerDownHostToStandBy_TaskCompleted(this, new PowerDownHostToStandBy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerUpHostFromStandBy_Task(ManagedObjectReference _this, int timeoutSec) {
            object[] results = this.Invoke("PowerUpHostFromStandBy_Task", new object[] {
                        _this,
                        timeoutSec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerUpHostFromStandBy_Task(ManagedObjectReference _this, int timeoutSec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerUpHostFromStandBy_Task", new object[] {
                        _this,
                        timeoutSec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndPowerUpHostFromStandBy_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void PowerUpHostFromStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec) {
            this.PowerUpHostFromStandBy_TaskAsync(_this, timeoutSec, null);
        }

        /// <remarks/>
        public void PowerUpHostFromStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec, object userState) {
            if ((this.PowerUpHostFromStandBy_TaskOperationCompleted == null)) {
                this.PowerUpHostFromStandBy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerUpHostFromStandBy_TaskOperationCompleted);
            }
            this.InvokeAsync("PowerUpHostFromStandBy_Task", new object[] {
                        _this,
                        timeoutSec}, this.PowerUpHostFromStandBy_TaskOperationCompleted, userState);
        }
    }
}
