namespace VimName {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback QueryDisksForVsanOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddDisks_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback InitializeDisks_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDiskMapping_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnmountDiskMapping_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVsan_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryHostStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback EvacuateVsanNode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RecommissionVsanNode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckCompliance_TaskOperationCompleted;

        private void OnQueryVsanObjectUuidsByFilterOperationCompleted(object arg) {
            if ((this.QueryVsanObjectUuidsByFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryVsanObjectUuidsByFilterCompleted(this, new QueryVsanObjectUuidsByFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VsanHostDiskResult[] QueryDisksForVsan(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("canonicalName")] string[] canonicalName) {
            object[] results = this.Invoke("QueryDisksForVsan", new object[] {
                        _this,
                        canonicalName});
            return ((VsanHostDiskResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryDisksForVsan(ManagedObjectReference _this, string[] canonicalName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDisksForVsan", new object[] {
                        _this,
                        canonicalName}, callback, asyncState);
        }
        
        /// <remarks/>
        public VsanHostDiskResult[] EndQueryDisksForVsan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VsanHostDiskResult[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryDisksForVsanAsync(ManagedObjectReference _this, string[] canonicalName) {
            this.QueryDisksForVsanAsync(_this, canonicalName, null);
        }
        
        /// <remarks/>
        public void QueryDisksForVsanAsync(ManagedObjectReference _this, string[] canonicalName, object userState) {
            if ((this.QueryDisksForVsanOperationCompleted == null)) {
                this.QueryDisksForVsanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDisksForVsanOperationCompleted);
            }
            this.InvokeAsync("QueryDisksForVsan", new object[] {
                        _this,
                        canonicalName}, this.QueryDisksForVsanOperationCompleted, userState);
        }
        
        private void OnQueryDisksForVsanOperationCompleted(object arg) {
            if ((this.QueryDisksForVsanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDisksForVsanCompleted(this, new QueryDisksForVsanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AddDisks_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("disk")] HostScsiDisk[] disk) {
            object[] results = this.Invoke("AddDisks_Task", new object[] {
                        _this,
                        disk});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddDisks_Task(ManagedObjectReference _this, HostScsiDisk[] disk, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddDisks_Task", new object[] {
                        _this,
                        disk}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndAddDisks_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void AddDisks_TaskAsync(ManagedObjectReference _this, HostScsiDisk[] disk) {
            this.AddDisks_TaskAsync(_this, disk, null);
        }
        
        /// <remarks/>
        public void AddDisks_TaskAsync(ManagedObjectReference _this, HostScsiDisk[] disk, object userState) {
            if ((this.AddDisks_TaskOperationCompleted == null)) {
                this.AddDisks_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDisks_TaskOperationCompleted);
            }
            this.InvokeAsync("AddDisks_Task", new object[] {
                        _this,
                        disk}, this.AddDisks_TaskOperationCompleted, userState);
        }
        
        private void OnAddDisks_TaskOperationCompleted(object arg) {
            if ((this.AddDisks_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddDisks_TaskCompleted(this, new AddDisks_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InitializeDisks_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("mapping")] VsanHostDiskMapping[] mapping) {
            object[] results = this.Invoke("InitializeDisks_Task", new object[] {
                        _this,
                        mapping});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInitializeDisks_Task(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InitializeDisks_Task", new object[] {
                        _this,
                        mapping}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndInitializeDisks_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void InitializeDisks_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping) {
            this.InitializeDisks_TaskAsync(_this, mapping, null);
        }
        
        /// <remarks/>
        public void InitializeDisks_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, object userState) {
            if ((this.InitializeDisks_TaskOperationCompleted == null)) {
                this.InitializeDisks_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitializeDisks_TaskOperationCompleted);
            }
            this.InvokeAsync("InitializeDisks_Task", new object[] {
                        _this,
                        mapping}, this.InitializeDisks_TaskOperationCompleted, userState);
        }
        
        private void OnInitializeDisks_TaskOperationCompleted(object arg) {
            if ((this.InitializeDisks_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InitializeDisks_TaskCompleted(this, new InitializeDisks_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RemoveDisk_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("disk")] HostScsiDisk[] disk, HostMaintenanceSpec maintenanceSpec, int timeout, [System.Xml.Serialization.XmlIgnoreAttribute()] bool timeoutSpecified) {
            object[] results = this.Invoke("RemoveDisk_Task", new object[] {
                        _this,
                        disk,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveDisk_Task(ManagedObjectReference _this, HostScsiDisk[] disk, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveDisk_Task", new object[] {
                        _this,
                        disk,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRemoveDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveDisk_TaskAsync(ManagedObjectReference _this, HostScsiDisk[] disk, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified) {
            this.RemoveDisk_TaskAsync(_this, disk, maintenanceSpec, timeout, timeoutSpecified, null);
        }
        
        /// <remarks/>
        public void RemoveDisk_TaskAsync(ManagedObjectReference _this, HostScsiDisk[] disk, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified, object userState) {
            if ((this.RemoveDisk_TaskOperationCompleted == null)) {
                this.RemoveDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("RemoveDisk_Task", new object[] {
                        _this,
                        disk,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified}, this.RemoveDisk_TaskOperationCompleted, userState);
        }
        
        private void OnRemoveDisk_TaskOperationCompleted(object arg) {
            if ((this.RemoveDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveDisk_TaskCompleted(this, new RemoveDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RemoveDiskMapping_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("mapping")] VsanHostDiskMapping[] mapping, HostMaintenanceSpec maintenanceSpec, int timeout, [System.Xml.Serialization.XmlIgnoreAttribute()] bool timeoutSpecified) {
            object[] results = this.Invoke("RemoveDiskMapping_Task", new object[] {
                        _this,
                        mapping,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveDiskMapping_Task(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveDiskMapping_Task", new object[] {
                        _this,
                        mapping,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRemoveDiskMapping_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveDiskMapping_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified) {
            this.RemoveDiskMapping_TaskAsync(_this, mapping, maintenanceSpec, timeout, timeoutSpecified, null);
        }
        
        /// <remarks/>
        public void RemoveDiskMapping_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, HostMaintenanceSpec maintenanceSpec, int timeout, bool timeoutSpecified, object userState) {
            if ((this.RemoveDiskMapping_TaskOperationCompleted == null)) {
                this.RemoveDiskMapping_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveDiskMapping_TaskOperationCompleted);
            }
            this.InvokeAsync("RemoveDiskMapping_Task", new object[] {
                        _this,
                        mapping,
                        maintenanceSpec,
                        timeout,
                        timeoutSpecified}, this.RemoveDiskMapping_TaskOperationCompleted, userState);
        }
        
        private void OnRemoveDiskMapping_TaskOperationCompleted(object arg) {
            if ((this.RemoveDiskMapping_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveDiskMapping_TaskCompleted(this, new RemoveDiskMapping_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UnmountDiskMapping_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("mapping")] VsanHostDiskMapping[] mapping) {
            object[] results = this.Invoke("UnmountDiskMapping_Task", new object[] {
                        _this,
                        mapping});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnmountDiskMapping_Task(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnmountDiskMapping_Task", new object[] {
                        _this,
                        mapping}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUnmountDiskMapping_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UnmountDiskMapping_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping) {
            this.UnmountDiskMapping_TaskAsync(_this, mapping, null);
        }
        
        /// <remarks/>
        public void UnmountDiskMapping_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, object userState) {
            if ((this.UnmountDiskMapping_TaskOperationCompleted == null)) {
                this.UnmountDiskMapping_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountDiskMapping_TaskOperationCompleted);
            }
            this.InvokeAsync("UnmountDiskMapping_Task", new object[] {
                        _this,
                        mapping}, this.UnmountDiskMapping_TaskOperationCompleted, userState);
        }
        
        private void OnUnmountDiskMapping_TaskOperationCompleted(object arg) {
            if ((this.UnmountDiskMapping_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnmountDiskMapping_TaskCompleted(this, new UnmountDiskMapping_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateVsan_Task(ManagedObjectReference _this, VsanHostConfigInfo config) {
            object[] results = this.Invoke("UpdateVsan_Task", new object[] {
                        _this,
                        config});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateVsan_Task(ManagedObjectReference _this, VsanHostConfigInfo config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVsan_Task", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUpdateVsan_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateVsan_TaskAsync(ManagedObjectReference _this, VsanHostConfigInfo config) {
            this.UpdateVsan_TaskAsync(_this, config, null);
        }
        
        /// <remarks/>
        public void UpdateVsan_TaskAsync(ManagedObjectReference _this, VsanHostConfigInfo config, object userState) {
            if ((this.UpdateVsan_TaskOperationCompleted == null)) {
                this.UpdateVsan_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVsan_TaskOperationCompleted);
            }
            this.InvokeAsync("UpdateVsan_Task", new object[] {
                        _this,
                        config}, this.UpdateVsan_TaskOperationCompleted, userState);
        }
        
        private void OnUpdateVsan_TaskOperationCompleted(object arg) {
            if ((this.UpdateVsan_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVsan_TaskCompleted(this, new UpdateVsan_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VsanHostClusterStatus QueryHostStatus(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryHostStatus", new object[] {
                        _this});
            return ((VsanHostClusterStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryHostStatus(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryHostStatus", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VsanHostClusterStatus EndQueryHostStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VsanHostClusterStatus)(results[0]));
        }
        
        /// <remarks/>
        public void QueryHostStatusAsync(ManagedObjectReference _this) {
            this.QueryHostStatusAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryHostStatusAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryHostStatusOperationCompleted == null)) {
                this.QueryHostStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHostStatusOperationCompleted);
            }
            this.InvokeAsync("QueryHostStatus", new object[] {
                        _this}, this.QueryHostStatusOperationCompleted, userState);
        }
        
        private void OnQueryHostStatusOperationCompleted(object arg) {
            if ((this.QueryHostStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryHostStatusCompleted(this, new QueryHostStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference EvacuateVsanNode_Task(ManagedObjectReference _this, HostMaintenanceSpec maintenanceSpec, int timeout) {
            object[] results = this.Invoke("EvacuateVsanNode_Task", new object[] {
                        _this,
                        maintenanceSpec,
                        timeout});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEvacuateVsanNode_Task(ManagedObjectReference _this, HostMaintenanceSpec maintenanceSpec, int timeout, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EvacuateVsanNode_Task", new object[] {
                        _this,
                        maintenanceSpec,
                        timeout}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndEvacuateVsanNode_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void EvacuateVsanNode_TaskAsync(ManagedObjectReference _this, HostMaintenanceSpec maintenanceSpec, int timeout) {
            this.EvacuateVsanNode_TaskAsync(_this, maintenanceSpec, timeout, null);
        }
        
        /// <remarks/>
        public void EvacuateVsanNode_TaskAsync(ManagedObjectReference _this, HostMaintenanceSpec maintenanceSpec, int timeout, object userState) {
            if ((this.EvacuateVsanNode_TaskOperationCompleted == null)) {
                this.EvacuateVsanNode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEvacuateVsanNode_TaskOperationCompleted);
            }
            this.InvokeAsync("EvacuateVsanNode_Task", new object[] {
                        _this,
                        maintenanceSpec,
                        timeout}, this.EvacuateVsanNode_TaskOperationCompleted, userState);
        }
        
        private void OnEvacuateVsanNode_TaskOperationCompleted(object arg) {
            if ((this.EvacuateVsanNode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EvacuateVsanNode_TaskCompleted(this, new EvacuateVsanNode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RecommissionVsanNode_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("RecommissionVsanNode_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRecommissionVsanNode_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RecommissionVsanNode_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRecommissionVsanNode_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RecommissionVsanNode_TaskAsync(ManagedObjectReference _this) {
            this.RecommissionVsanNode_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void RecommissionVsanNode_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.RecommissionVsanNode_TaskOperationCompleted == null)) {
                this.RecommissionVsanNode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecommissionVsanNode_TaskOperationCompleted);
            }
            this.InvokeAsync("RecommissionVsanNode_Task", new object[] {
                        _this}, this.RecommissionVsanNode_TaskOperationCompleted, userState);
        }
        
        private void OnRecommissionVsanNode_TaskOperationCompleted(object arg) {
            if ((this.RecommissionVsanNode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RecommissionVsanNode_TaskCompleted(this, new RecommissionVsanNode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public OptionValue[] QueryOptions(ManagedObjectReference _this, string name) {
            object[] results = this.Invoke("QueryOptions", new object[] {
                        _this,
                        name});
            return ((OptionValue[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryOptions(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryOptions", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public OptionValue[] EndQueryOptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OptionValue[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryOptionsAsync(ManagedObjectReference _this, string name) {
            this.QueryOptionsAsync(_this, name, null);
        }
        
        /// <remarks/>
        public void QueryOptionsAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.QueryOptionsOperationCompleted == null)) {
                this.QueryOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryOptionsOperationCompleted);
            }
            this.InvokeAsync("QueryOptions", new object[] {
                        _this,
                        name}, this.QueryOptionsOperationCompleted, userState);
        }
        
        private void OnQueryOptionsOperationCompleted(object arg) {
            if ((this.QueryOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryOptionsCompleted(this, new QueryOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateOptions(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("changedValue")] OptionValue[] changedValue) {
            this.Invoke("UpdateOptions", new object[] {
                        _this,
                        changedValue});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateOptions(ManagedObjectReference _this, OptionValue[] changedValue, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateOptions", new object[] {
                        _this,
                        changedValue}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateOptions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateOptionsAsync(ManagedObjectReference _this, OptionValue[] changedValue) {
            this.UpdateOptionsAsync(_this, changedValue, null);
        }
        
        /// <remarks/>
        public void UpdateOptionsAsync(ManagedObjectReference _this, OptionValue[] changedValue, object userState) {
            if ((this.UpdateOptionsOperationCompleted == null)) {
                this.UpdateOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOptionsOperationCompleted);
            }
            this.InvokeAsync("UpdateOptions", new object[] {
                        _this,
                        changedValue}, this.UpdateOptionsOperationCompleted, userState);
        }
        
        private void OnUpdateOptionsOperationCompleted(object arg) {
            if ((this.UpdateOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateOptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckCompliance_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profile")] ManagedObjectReference[] profile, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            object[] results = this.Invoke("CheckCompliance_Task", new object[] {
                        _this,
                        profile,
                        entity});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckCompliance_Task(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckCompliance_Task", new object[] {
                        _this,
                        profile,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCheckCompliance_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CheckCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity) {
            this.CheckCompliance_TaskAsync(_this, profile, entity, null);
        }
        
        /// <remarks/>
        public void CheckCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, object userState) {
            if ((this.CheckCompliance_TaskOperationCompleted == null)) {
                this.CheckCompliance_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCompliance_TaskOperationCompleted);
            }
            this.InvokeAsync("CheckCompliance_Task", new object[] {
                        _this,
                        profile,
                        entity}, this.CheckCompliance_TaskOperationCompleted, userState);
        }
        
        private void OnCheckCompliance_TaskOperationCompleted(object arg) {
            if ((this.CheckCompliance_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckCompliance_TaskCompleted(this, new CheckCompliance_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
