namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostConfigManager : VimApi.DynamicData {
        
        private VimApi.ManagedObjectReference cpuSchedulerField;
        
        private VimApi.ManagedObjectReference datastoreSystemField;
        
        private VimApi.ManagedObjectReference memoryManagerField;
        
        private VimApi.ManagedObjectReference storageSystemField;
        
        private VimApi.ManagedObjectReference networkSystemField;
        
        private VimApi.ManagedObjectReference vmotionSystemField;
        
        private VimApi.ManagedObjectReference virtualNicManagerField;
        
        private VimApi.ManagedObjectReference serviceSystemField;
        
        private VimApi.ManagedObjectReference firewallSystemField;
        
        private VimApi.ManagedObjectReference advancedOptionField;
        
        private VimApi.ManagedObjectReference diagnosticSystemField;
        
        private VimApi.ManagedObjectReference autoStartManagerField;
        
        private VimApi.ManagedObjectReference snmpSystemField;
        
        private VimApi.ManagedObjectReference dateTimeSystemField;
        
        private VimApi.ManagedObjectReference patchManagerField;
        
        private VimApi.ManagedObjectReference imageConfigManagerField;
        
        private VimApi.ManagedObjectReference bootDeviceSystemField;
        
        private VimApi.ManagedObjectReference firmwareSystemField;
        
        private VimApi.ManagedObjectReference healthStatusSystemField;
        
        private VimApi.ManagedObjectReference pciPassthruSystemField;
        
        private VimApi.ManagedObjectReference licenseManagerField;
        
        private VimApi.ManagedObjectReference kernelModuleSystemField;
        
        private VimApi.ManagedObjectReference authenticationManagerField;
        
        private VimApi.ManagedObjectReference powerSystemField;
        
        private VimApi.ManagedObjectReference cacheConfigurationManagerField;
        
        private VimApi.ManagedObjectReference esxAgentHostManagerField;
        
        private VimApi.ManagedObjectReference iscsiManagerField;
        
        private VimApi.ManagedObjectReference vFlashManagerField;
        
        private VimApi.ManagedObjectReference vsanSystemField;
        
        private VimApi.ManagedObjectReference messageBusProxyField;
        
        private VimApi.ManagedObjectReference userDirectoryField;
        
        private VimApi.ManagedObjectReference accountManagerField;
        
        private VimApi.ManagedObjectReference hostAccessManagerField;
        
        private VimApi.ManagedObjectReference graphicsManagerField;
        
        private VimApi.ManagedObjectReference vsanInternalSystemField;
        
        private VimApi.ManagedObjectReference certificateManagerField;
        
        private VimApi.ManagedObjectReference cryptoManagerField;
        
        private VimApi.ManagedObjectReference nvdimmSystemField;
        
        private VimApi.ManagedObjectReference assignableHardwareManagerField;
        
        /// <remarks/>
        public VimApi.ManagedObjectReference cpuScheduler {
            get { return this.cpuSchedulerField; }
            set { this.cpuSchedulerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference datastoreSystem {
            get { return this.datastoreSystemField; }
            set { this.datastoreSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference memoryManager {
            get { return this.memoryManagerField; }
            set { this.memoryManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference storageSystem {
            get { return this.storageSystemField; }
            set { this.storageSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference networkSystem {
            get { return this.networkSystemField; }
            set { this.networkSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference vmotionSystem {
            get { return this.vmotionSystemField; }
            set { this.vmotionSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference virtualNicManager {
            get { return this.virtualNicManagerField; }
            set { this.virtualNicManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference serviceSystem {
            get { return this.serviceSystemField; }
            set { this.serviceSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference firewallSystem {
            get { return this.firewallSystemField; }
            set { this.firewallSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference advancedOption {
            get { return this.advancedOptionField; }
            set { this.advancedOptionField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference diagnosticSystem {
            get { return this.diagnosticSystemField; }
            set { this.diagnosticSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference autoStartManager {
            get { return this.autoStartManagerField; }
            set { this.autoStartManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference snmpSystem {
            get { return this.snmpSystemField; }
            set { this.snmpSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference dateTimeSystem {
            get { return this.dateTimeSystemField; }
            set { this.dateTimeSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference patchManager {
            get { return this.patchManagerField; }
            set { this.patchManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference imageConfigManager {
            get { return this.imageConfigManagerField; }
            set { this.imageConfigManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference bootDeviceSystem {
            get { return this.bootDeviceSystemField; }
            set { this.bootDeviceSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference firmwareSystem {
            get { return this.firmwareSystemField; }
            set { this.firmwareSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference healthStatusSystem {
            get { return this.healthStatusSystemField; }
            set { this.healthStatusSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference pciPassthruSystem {
            get { return this.pciPassthruSystemField; }
            set { this.pciPassthruSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference licenseManager {
            get { return this.licenseManagerField; }
            set { this.licenseManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference kernelModuleSystem {
            get { return this.kernelModuleSystemField; }
            set { this.kernelModuleSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference authenticationManager {
            get { return this.authenticationManagerField; }
            set { this.authenticationManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference powerSystem {
            get { return this.powerSystemField; }
            set { this.powerSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference cacheConfigurationManager {
            get { return this.cacheConfigurationManagerField; }
            set { this.cacheConfigurationManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference esxAgentHostManager {
            get { return this.esxAgentHostManagerField; }
            set { this.esxAgentHostManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference iscsiManager {
            get { return this.iscsiManagerField; }
            set { this.iscsiManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference vFlashManager {
            get { return this.vFlashManagerField; }
            set { this.vFlashManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference vsanSystem {
            get { return this.vsanSystemField; }
            set { this.vsanSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference messageBusProxy {
            get { return this.messageBusProxyField; }
            set { this.messageBusProxyField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference userDirectory {
            get { return this.userDirectoryField; }
            set { this.userDirectoryField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference accountManager {
            get { return this.accountManagerField; }
            set { this.accountManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference hostAccessManager {
            get { return this.hostAccessManagerField; }
            set { this.hostAccessManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference graphicsManager {
            get { return this.graphicsManagerField; }
            set { this.graphicsManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference vsanInternalSystem {
            get { return this.vsanInternalSystemField; }
            set { this.vsanInternalSystemField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference certificateManager {
            get { return this.certificateManagerField; }
            set { this.certificateManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference cryptoManager {
            get { return this.cryptoManagerField; }
            set { this.cryptoManagerField = value; }
        }
        
        /// <remarks/>
        public VimApi.ManagedObjectReference nvdimmSystem {
            get { return this.nvdimmSystemField; }
            set { this.nvdimmSystemField = value; }
        }

        /// <remarks/>
        public VimApi.ManagedObjectReference assignableHardwareManager {
            get { return this.assignableHardwareManagerField; }
            set { this.assignableHardwareManagerField = value; }
        }
    }

}
