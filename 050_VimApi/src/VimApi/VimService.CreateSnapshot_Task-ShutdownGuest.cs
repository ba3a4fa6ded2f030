namespace VimApi {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel.Design;
    using System.CodeDom.Compiler;
    
    public partial class VimService : SoapHttpClientProtocol {
        
        public void CreateSnapshot_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce, object userState) {
            if ((this.CreateSnapshot_TaskOperationCompleted == null)) {
                this.CreateSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSnapshot_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateSnapshot_Task", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesce}, this.CreateSnapshot_TaskOperationCompleted, userState);
        }
        
        private void OnCreateSnapshot_TaskOperationCompleted(object arg) {
            if ((this.CreateSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateSnapshot_TaskCompleted(this, new CreateSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference CreateSnapshotEx_Task(ManagedObjectReference _this, string name, string description, bool memory, VirtualMachineGuestQuiesceSpec quiesceSpec) {
            object[] results = this.Invoke("CreateSnapshotEx_Task", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesceSpec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateSnapshotEx_Task(ManagedObjectReference _this, string name, string description, bool memory, VirtualMachineGuestQuiesceSpec quiesceSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateSnapshotEx_Task", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesceSpec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateSnapshotEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreateSnapshotEx_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, VirtualMachineGuestQuiesceSpec quiesceSpec) {
            this.CreateSnapshotEx_TaskAsync(_this, name, description, memory, quiesceSpec, null);
        }
        
        public void CreateSnapshotEx_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, VirtualMachineGuestQuiesceSpec quiesceSpec, object userState) {
            if ((this.CreateSnapshotEx_TaskOperationCompleted == null)) {
                this.CreateSnapshotEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSnapshotEx_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateSnapshotEx_Task", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesceSpec}, this.CreateSnapshotEx_TaskOperationCompleted, userState);
        }
        
        private void OnCreateSnapshotEx_TaskOperationCompleted(object arg) {
            if ((this.CreateSnapshotEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateSnapshotEx_TaskCompleted(this, new CreateSnapshotEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference RevertToCurrentSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, [XmlIgnore()] bool suppressPowerOnSpecified) {
            object[] results = this.Invoke("RevertToCurrentSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginRevertToCurrentSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RevertToCurrentSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, callback, asyncState);
        }
        
        public ManagedObjectReference EndRevertToCurrentSnapshot_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void RevertToCurrentSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified) {
            this.RevertToCurrentSnapshot_TaskAsync(_this, host, suppressPowerOn, suppressPowerOnSpecified, null);
        }
        
        public void RevertToCurrentSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, object userState) {
            if ((this.RevertToCurrentSnapshot_TaskOperationCompleted == null)) {
                this.RevertToCurrentSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevertToCurrentSnapshot_TaskOperationCompleted);
            }
            this.InvokeAsync("RevertToCurrentSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, this.RevertToCurrentSnapshot_TaskOperationCompleted, userState);
        }
        
        private void OnRevertToCurrentSnapshot_TaskOperationCompleted(object arg) {
            if ((this.RevertToCurrentSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RevertToCurrentSnapshot_TaskCompleted(this, new RevertToCurrentSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference RemoveAllSnapshots_Task(ManagedObjectReference _this, bool consolidate, [XmlIgnore()] bool consolidateSpecified) {
            object[] results = this.Invoke("RemoveAllSnapshots_Task", new object[] {
                        _this,
                        consolidate,
                        consolidateSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginRemoveAllSnapshots_Task(ManagedObjectReference _this, bool consolidate, bool consolidateSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveAllSnapshots_Task", new object[] {
                        _this,
                        consolidate,
                        consolidateSpecified}, callback, asyncState);
        }
        
        public ManagedObjectReference EndRemoveAllSnapshots_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void RemoveAllSnapshots_TaskAsync(ManagedObjectReference _this, bool consolidate, bool consolidateSpecified) {
            this.RemoveAllSnapshots_TaskAsync(_this, consolidate, consolidateSpecified, null);
        }
        
        public void RemoveAllSnapshots_TaskAsync(ManagedObjectReference _this, bool consolidate, bool consolidateSpecified, object userState) {
            if ((this.RemoveAllSnapshots_TaskOperationCompleted == null)) {
                this.RemoveAllSnapshots_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAllSnapshots_TaskOperationCompleted);
            }
            this.InvokeAsync("RemoveAllSnapshots_Task", new object[] {
                        _this,
                        consolidate,
                        consolidateSpecified}, this.RemoveAllSnapshots_TaskOperationCompleted, userState);
        }
        
        private void OnRemoveAllSnapshots_TaskOperationCompleted(object arg) {
            if ((this.RemoveAllSnapshots_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveAllSnapshots_TaskCompleted(this, new RemoveAllSnapshots_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference ConsolidateVMDisks_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("ConsolidateVMDisks_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginConsolidateVMDisks_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConsolidateVMDisks_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndConsolidateVMDisks_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void ConsolidateVMDisks_TaskAsync(ManagedObjectReference _this) {
            this.ConsolidateVMDisks_TaskAsync(_this, null);
        }
        
        public void ConsolidateVMDisks_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.ConsolidateVMDisks_TaskOperationCompleted == null)) {
                this.ConsolidateVMDisks_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConsolidateVMDisks_TaskOperationCompleted);
            }
            this.InvokeAsync("ConsolidateVMDisks_Task", new object[] {
                        _this}, this.ConsolidateVMDisks_TaskOperationCompleted, userState);
        }
        
        private void OnConsolidateVMDisks_TaskOperationCompleted(object arg) {
            if ((this.ConsolidateVMDisks_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConsolidateVMDisks_TaskCompleted(this, new ConsolidateVMDisks_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference EstimateStorageForConsolidateSnapshots_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("EstimateStorageForConsolidateSnapshots_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginEstimateStorageForConsolidateSnapshots_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EstimateStorageForConsolidateSnapshots_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndEstimateStorageForConsolidateSnapshots_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void EstimateStorageForConsolidateSnapshots_TaskAsync(ManagedObjectReference _this) {
            this.EstimateStorageForConsolidateSnapshots_TaskAsync(_this, null);
        }
        
        public void EstimateStorageForConsolidateSnapshots_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.EstimateStorageForConsolidateSnapshots_TaskOperationCompleted == null)) {
                this.EstimateStorageForConsolidateSnapshots_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEstimateStorageForConsolidateSnapshots_TaskOperationCompleted);
            }
            this.InvokeAsync("EstimateStorageForConsolidateSnapshots_Task", new object[] {
                        _this}, this.EstimateStorageForConsolidateSnapshots_TaskOperationCompleted, userState);
        }
        
        private void OnEstimateStorageForConsolidateSnapshots_TaskOperationCompleted(object arg) {
            if ((this.EstimateStorageForConsolidateSnapshots_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EstimateStorageForConsolidateSnapshots_TaskCompleted(this, new EstimateStorageForConsolidateSnapshots_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference ReconfigVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec) {
            object[] results = this.Invoke("ReconfigVM_Task", new object[] {
                        _this,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginReconfigVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigVM_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndReconfigVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void ReconfigVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec) {
            this.ReconfigVM_TaskAsync(_this, spec, null);
        }
        
        public void ReconfigVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec, object userState) {
            if ((this.ReconfigVM_TaskOperationCompleted == null)) {
                this.ReconfigVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigVM_TaskOperationCompleted);
            }
            this.InvokeAsync("ReconfigVM_Task", new object[] {
                        _this,
                        spec}, this.ReconfigVM_TaskOperationCompleted, userState);
        }
        
        private void OnReconfigVM_TaskOperationCompleted(object arg) {
            if ((this.ReconfigVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigVM_TaskCompleted(this, new ReconfigVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference UpgradeVM_Task(ManagedObjectReference _this, string version) {
            object[] results = this.Invoke("UpgradeVM_Task", new object[] {
                        _this,
                        version});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginUpgradeVM_Task(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpgradeVM_Task", new object[] {
                        _this,
                        version}, callback, asyncState);
        }
        
        public ManagedObjectReference EndUpgradeVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void UpgradeVM_TaskAsync(ManagedObjectReference _this, string version) {
            this.UpgradeVM_TaskAsync(_this, version, null);
        }
        
        public void UpgradeVM_TaskAsync(ManagedObjectReference _this, string version, object userState) {
            if ((this.UpgradeVM_TaskOperationCompleted == null)) {
                this.UpgradeVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVM_TaskOperationCompleted);
            }
            this.InvokeAsync("UpgradeVM_Task", new object[] {
                        _this,
                        version}, this.UpgradeVM_TaskOperationCompleted, userState);
        }
        
        private void OnUpgradeVM_TaskOperationCompleted(object arg) {
            if ((this.UpgradeVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpgradeVM_TaskCompleted(this, new UpgradeVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public string ExtractOvfEnvironment(ManagedObjectReference _this) {
            object[] results = this.Invoke("ExtractOvfEnvironment", new object[] {
                        _this});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginExtractOvfEnvironment(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExtractOvfEnvironment", new object[] {
                        _this}, callback, asyncState);
        }
        
        public string EndExtractOvfEnvironment(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ExtractOvfEnvironmentAsync(ManagedObjectReference _this) {
            this.ExtractOvfEnvironmentAsync(_this, null);
        }
        
        public void ExtractOvfEnvironmentAsync(ManagedObjectReference _this, object userState) {
            if ((this.ExtractOvfEnvironmentOperationCompleted == null)) {
                this.ExtractOvfEnvironmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtractOvfEnvironmentOperationCompleted);
            }
            this.InvokeAsync("ExtractOvfEnvironment", new object[] {
                        _this}, this.ExtractOvfEnvironmentOperationCompleted, userState);
        }
        
        private void OnExtractOvfEnvironmentOperationCompleted(object arg) {
            if ((this.ExtractOvfEnvironmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExtractOvfEnvironmentCompleted(this, new ExtractOvfEnvironmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference PowerOnVM_Task(ManagedObjectReference _this, ManagedObjectReference host) {
            object[] results = this.Invoke("PowerOnVM_Task", new object[] {
                        _this,
                        host});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginPowerOnVM_Task(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerOnVM_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        public ManagedObjectReference EndPowerOnVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void PowerOnVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.PowerOnVM_TaskAsync(_this, host, null);
        }
        
        public void PowerOnVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            if ((this.PowerOnVM_TaskOperationCompleted == null)) {
                this.PowerOnVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOnVM_TaskOperationCompleted);
            }
            this.InvokeAsync("PowerOnVM_Task", new object[] {
                        _this,
                        host}, this.PowerOnVM_TaskOperationCompleted, userState);
        }
        
        private void OnPowerOnVM_TaskOperationCompleted(object arg) {
            if ((this.PowerOnVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerOnVM_TaskCompleted(this, new PowerOnVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference PowerOffVM_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("PowerOffVM_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginPowerOffVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerOffVM_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndPowerOffVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void PowerOffVM_TaskAsync(ManagedObjectReference _this) {
            this.PowerOffVM_TaskAsync(_this, null);
        }
        
        public void PowerOffVM_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.PowerOffVM_TaskOperationCompleted == null)) {
                this.PowerOffVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOffVM_TaskOperationCompleted);
            }
            this.InvokeAsync("PowerOffVM_Task", new object[] {
                        _this}, this.PowerOffVM_TaskOperationCompleted, userState);
        }
        
        private void OnPowerOffVM_TaskOperationCompleted(object arg) {
            if ((this.PowerOffVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerOffVM_TaskCompleted(this, new PowerOffVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference SuspendVM_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("SuspendVM_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginSuspendVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SuspendVM_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndSuspendVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void SuspendVM_TaskAsync(ManagedObjectReference _this) {
            this.SuspendVM_TaskAsync(_this, null);
        }
        
        public void SuspendVM_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.SuspendVM_TaskOperationCompleted == null)) {
                this.SuspendVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSuspendVM_TaskOperationCompleted);
            }
            this.InvokeAsync("SuspendVM_Task", new object[] {
                        _this}, this.SuspendVM_TaskOperationCompleted, userState);
        }
        
        private void OnSuspendVM_TaskOperationCompleted(object arg) {
            if ((this.SuspendVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SuspendVM_TaskCompleted(this, new SuspendVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: XmlElement("returnval")]
        public ManagedObjectReference ResetVM_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("ResetVM_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginResetVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetVM_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndResetVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void ResetVM_TaskAsync(ManagedObjectReference _this) {
            this.ResetVM_TaskAsync(_this, null);
        }
        
        public void ResetVM_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.ResetVM_TaskOperationCompleted == null)) {
                this.ResetVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetVM_TaskOperationCompleted);
            }
            this.InvokeAsync("ResetVM_Task", new object[] {
                        _this}, this.ResetVM_TaskOperationCompleted, userState);
        }
        
        private void OnResetVM_TaskOperationCompleted(object arg) {
            if ((this.ResetVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetVM_TaskCompleted(this, new ResetVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ShutdownGuest(ManagedObjectReference _this) {
            this.Invoke("ShutdownGuest", new object[] {
                        _this});
        }
    }
}
