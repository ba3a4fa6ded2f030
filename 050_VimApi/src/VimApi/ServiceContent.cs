namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public class ServiceContent : DynamicData {
        
        private ManagedObjectReference rootFolderField;
        
        private ManagedObjectReference propertyCollectorField;
        
        private ManagedObjectReference viewManagerField;
        
        private AboutInfo aboutField;
        
        private ManagedObjectReference settingField;
        
        private ManagedObjectReference userDirectoryField;
        
        private ManagedObjectReference sessionManagerField;
        
        private ManagedObjectReference authorizationManagerField;
        
        private ManagedObjectReference serviceManagerField;
        
        private ManagedObjectReference perfManagerField;
        
        private ManagedObjectReference scheduledTaskManagerField;
        
        private ManagedObjectReference alarmManagerField;
        
        private ManagedObjectReference eventManagerField;
        
        private ManagedObjectReference taskManagerField;
        
        private ManagedObjectReference extensionManagerField;
        
        private ManagedObjectReference customizationSpecManagerField;
        
        private ManagedObjectReference guestCustomizationManagerField;
        
        private ManagedObjectReference customFieldsManagerField;
        
        private ManagedObjectReference accountManagerField;
        
        private ManagedObjectReference diagnosticManagerField;
        
        private ManagedObjectReference licenseManagerField;
        
        private ManagedObjectReference searchIndexField;
        
        private ManagedObjectReference fileManagerField;
        
        private ManagedObjectReference datastoreNamespaceManagerField;
        
        private ManagedObjectReference virtualDiskManagerField;
        
        private ManagedObjectReference virtualizationManagerField;
        
        private ManagedObjectReference snmpSystemField;
        
        private ManagedObjectReference vmProvisioningCheckerField;
        
        private ManagedObjectReference vmCompatibilityCheckerField;
        
        private ManagedObjectReference ovfManagerField;
        
        private ManagedObjectReference ipPoolManagerField;
        
        private ManagedObjectReference dvSwitchManagerField;
        
        private ManagedObjectReference hostProfileManagerField;
        
        private ManagedObjectReference clusterProfileManagerField;
        
        private ManagedObjectReference complianceManagerField;
        
        private ManagedObjectReference localizationManagerField;
        
        private ManagedObjectReference storageResourceManagerField;
        
        private ManagedObjectReference guestOperationsManagerField;
        
        private ManagedObjectReference overheadMemoryManagerField;
        
        private ManagedObjectReference certificateManagerField;
        
        private ManagedObjectReference ioFilterManagerField;
        
        private ManagedObjectReference vStorageObjectManagerField;
        
        private ManagedObjectReference hostSpecManagerField;
        
        private ManagedObjectReference cryptoManagerField;
        
        private ManagedObjectReference healthUpdateManagerField;
        
        private ManagedObjectReference failoverClusterConfiguratorField;
        
        private ManagedObjectReference failoverClusterManagerField;
        
        private ManagedObjectReference tenantManagerField;
        
        private ManagedObjectReference siteInfoManagerField;

        private ManagedObjectReference storageQueryManagerField;

        public ManagedObjectReference rootFolder {
            get {
                return this.rootFolderField;
            }
            set {
                this.rootFolderField = value;
            }
        }
        
        public ManagedObjectReference propertyCollector {
            get {
                return this.propertyCollectorField;
            }
            set {
                this.propertyCollectorField = value;
            }
        }
        
        public ManagedObjectReference viewManager {
            get {
                return this.viewManagerField;
            }
            set {
                this.viewManagerField = value;
            }
        }
        
        public AboutInfo about {
            get {
                return this.aboutField;
            }
            set {
                this.aboutField = value;
            }
        }
        
        public ManagedObjectReference setting {
            get {
                return this.settingField;
            }
            set {
                this.settingField = value;
            }
        }
        
        public ManagedObjectReference userDirectory {
            get {
                return this.userDirectoryField;
            }
            set {
                this.userDirectoryField = value;
            }
        }
        
        public ManagedObjectReference sessionManager {
            get {
                return this.sessionManagerField;
            }
            set {
                this.sessionManagerField = value;
            }
        }
        
        public ManagedObjectReference authorizationManager {
            get {
                return this.authorizationManagerField;
            }
            set {
                this.authorizationManagerField = value;
            }
        }
        
        public ManagedObjectReference serviceManager {
            get {
                return this.serviceManagerField;
            }
            set {
                this.serviceManagerField = value;
            }
        }
        
        public ManagedObjectReference perfManager {
            get {
                return this.perfManagerField;
            }
            set {
                this.perfManagerField = value;
            }
        }
        
        public ManagedObjectReference scheduledTaskManager {
            get {
                return this.scheduledTaskManagerField;
            }
            set {
                this.scheduledTaskManagerField = value;
            }
        }
        
        public ManagedObjectReference alarmManager {
            get {
                return this.alarmManagerField;
            }
            set {
                this.alarmManagerField = value;
            }
        }
        
        public ManagedObjectReference eventManager {
            get {
                return this.eventManagerField;
            }
            set {
                this.eventManagerField = value;
            }
        }
        
        public ManagedObjectReference taskManager {
            get {
                return this.taskManagerField;
            }
            set {
                this.taskManagerField = value;
            }
        }
        
        public ManagedObjectReference extensionManager {
            get {
                return this.extensionManagerField;
            }
            set {
                this.extensionManagerField = value;
            }
        }
        
        public ManagedObjectReference customizationSpecManager {
            get {
                return this.customizationSpecManagerField;
            }
            set {
                this.customizationSpecManagerField = value;
            }
        }
        
        public ManagedObjectReference guestCustomizationManager {
            get {
                return this.guestCustomizationManagerField;
            }
            set {
                this.guestCustomizationManagerField = value;
            }
        }
        
        public ManagedObjectReference customFieldsManager {
            get {
                return this.customFieldsManagerField;
            }
            set {
                this.customFieldsManagerField = value;
            }
        }
        
        public ManagedObjectReference accountManager {
            get {
                return this.accountManagerField;
            }
            set {
                this.accountManagerField = value;
            }
        }
        
        public ManagedObjectReference diagnosticManager {
            get {
                return this.diagnosticManagerField;
            }
            set {
                this.diagnosticManagerField = value;
            }
        }
        
        public ManagedObjectReference licenseManager {
            get {
                return this.licenseManagerField;
            }
            set {
                this.licenseManagerField = value;
            }
        }
        
        public ManagedObjectReference searchIndex {
            get {
                return this.searchIndexField;
            }
            set {
                this.searchIndexField = value;
            }
        }
        
        public ManagedObjectReference fileManager {
            get {
                return this.fileManagerField;
            }
            set {
                this.fileManagerField = value;
            }
        }
        
        public ManagedObjectReference datastoreNamespaceManager {
            get {
                return this.datastoreNamespaceManagerField;
            }
            set {
                this.datastoreNamespaceManagerField = value;
            }
        }
        
        public ManagedObjectReference virtualDiskManager {
            get {
                return this.virtualDiskManagerField;
            }
            set {
                this.virtualDiskManagerField = value;
            }
        }
        
        public ManagedObjectReference virtualizationManager {
            get {
                return this.virtualizationManagerField;
            }
            set {
                this.virtualizationManagerField = value;
            }
        }
        
        public ManagedObjectReference snmpSystem {
            get {
                return this.snmpSystemField;
            }
            set {
                this.snmpSystemField = value;
            }
        }
        
        public ManagedObjectReference vmProvisioningChecker {
            get {
                return this.vmProvisioningCheckerField;
            }
            set {
                this.vmProvisioningCheckerField = value;
            }
        }
        
        public ManagedObjectReference vmCompatibilityChecker {
            get {
                return this.vmCompatibilityCheckerField;
            }
            set {
                this.vmCompatibilityCheckerField = value;
            }
        }
        
        public ManagedObjectReference ovfManager {
            get {
                return this.ovfManagerField;
            }
            set {
                this.ovfManagerField = value;
            }
        }
        
        public ManagedObjectReference ipPoolManager {
            get {
                return this.ipPoolManagerField;
            }
            set {
                this.ipPoolManagerField = value;
            }
        }
        
        public ManagedObjectReference dvSwitchManager {
            get {
                return this.dvSwitchManagerField;
            }
            set {
                this.dvSwitchManagerField = value;
            }
        }
        
        public ManagedObjectReference hostProfileManager {
            get {
                return this.hostProfileManagerField;
            }
            set {
                this.hostProfileManagerField = value;
            }
        }
        
        public ManagedObjectReference clusterProfileManager {
            get {
                return this.clusterProfileManagerField;
            }
            set {
                this.clusterProfileManagerField = value;
            }
        }
        
        public ManagedObjectReference complianceManager {
            get {
                return this.complianceManagerField;
            }
            set {
                this.complianceManagerField = value;
            }
        }
        
        public ManagedObjectReference localizationManager {
            get {
                return this.localizationManagerField;
            }
            set {
                this.localizationManagerField = value;
            }
        }
        
        public ManagedObjectReference storageResourceManager {
            get {
                return this.storageResourceManagerField;
            }
            set {
                this.storageResourceManagerField = value;
            }
        }
        
        public ManagedObjectReference guestOperationsManager {
            get {
                return this.guestOperationsManagerField;
            }
            set {
                this.guestOperationsManagerField = value;
            }
        }
        
        public ManagedObjectReference overheadMemoryManager {
            get {
                return this.overheadMemoryManagerField;
            }
            set {
                this.overheadMemoryManagerField = value;
            }
        }
        
        public ManagedObjectReference certificateManager {
            get {
                return this.certificateManagerField;
            }
            set {
                this.certificateManagerField = value;
            }
        }
        
        public ManagedObjectReference ioFilterManager {
            get {
                return this.ioFilterManagerField;
            }
            set {
                this.ioFilterManagerField = value;
            }
        }
        
        public ManagedObjectReference vStorageObjectManager {
            get {
                return this.vStorageObjectManagerField;
            }
            set {
                this.vStorageObjectManagerField = value;
            }
        }
        
        public ManagedObjectReference hostSpecManager {
            get {
                return this.hostSpecManagerField;
            }
            set {
                this.hostSpecManagerField = value;
            }
        }
        
        public ManagedObjectReference cryptoManager {
            get {
                return this.cryptoManagerField;
            }
            set {
                this.cryptoManagerField = value;
            }
        }
        
        public ManagedObjectReference healthUpdateManager {
            get {
                return this.healthUpdateManagerField;
            }
            set {
                this.healthUpdateManagerField = value;
            }
        }
        
        public ManagedObjectReference failoverClusterConfigurator {
            get {
                return this.failoverClusterConfiguratorField;
            }
            set {
                this.failoverClusterConfiguratorField = value;
            }
        }
        
        public ManagedObjectReference failoverClusterManager {
            get {
                return this.failoverClusterManagerField;
            }
            set {
                this.failoverClusterManagerField = value;
            }
        }
        
        public ManagedObjectReference tenantManager {
            get {
                return this.tenantManagerField;
            }
            set {
                this.tenantManagerField = value;
            }
        }
        
        public ManagedObjectReference siteInfoManager {
            get {
                return this.siteInfoManagerField;
            }
            set {
                this.siteInfoManagerField = value;
            }
        }

        public ManagedObjectReference storageQueryManager {
            get {
                return this.storageQueryManagerField;
            }
            set {
                this.storageQueryManagerField = value;
            }
        }
    }
}
