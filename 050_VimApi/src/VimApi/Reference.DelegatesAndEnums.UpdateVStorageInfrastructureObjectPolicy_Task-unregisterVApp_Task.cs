namespace VimApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpdateVStorageInfrastructureObjectPolicy_TaskCompletedEventHandler(object sender, UpdateVStorageInfrastructureObjectPolicy_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpdateVStorageObjectCrypto_TaskCompletedEventHandler(object sender, UpdateVStorageObjectCrypto_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpdateVStorageObjectPolicy_TaskCompletedEventHandler(object sender, UpdateVStorageObjectPolicy_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpdateVVolVirtualMachineFiles_TaskCompletedEventHandler(object sender, UpdateVVolVirtualMachineFiles_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpdateVirtualMachineFiles_TaskCompletedEventHandler(object sender, UpdateVirtualMachineFiles_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpdateVirtualNicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpdateVirtualSwitchCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpdateVmfsUnmapBandwidthCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpdateVmfsUnmapPriorityCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpdateVsan_TaskCompletedEventHandler(object sender, UpdateVsan_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpgradeIoFilter_TaskCompletedEventHandler(object sender, UpgradeIoFilter_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpgradeTools_TaskCompletedEventHandler(object sender, UpgradeTools_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpgradeVM_TaskCompletedEventHandler(object sender, UpgradeVM_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpgradeVmLayoutCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpgradeVmfsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UpgradeVsanObjectsCompletedEventHandler(object sender, UpgradeVsanObjectsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UploadClientCertCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void UploadKmipServerCertCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void VCenterUpdateVStorageObjectMetadataEx_TaskCompletedEventHandler(object sender, VCenterUpdateVStorageObjectMetadataEx_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void VStorageObjectCreateSnapshotEx_TaskCompletedEventHandler(object sender, VStorageObjectCreateSnapshotEx_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void VStorageObjectCreateSnapshot_TaskCompletedEventHandler(object sender, VStorageObjectCreateSnapshot_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void VStorageObjectDeleteSnapshotEx_TaskCompletedEventHandler(object sender, VStorageObjectDeleteSnapshotEx_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void VStorageObjectExtendDiskEx_TaskCompletedEventHandler(object sender, VStorageObjectExtendDiskEx_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ValidateCredentialsInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ValidateHCIConfigurationCompletedEventHandler(object sender, ValidateHCIConfigurationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ValidateHostCompletedEventHandler(object sender, ValidateHostCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ValidateHostProfileComposition_TaskCompletedEventHandler(object sender, ValidateHostProfileComposition_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ValidateMigrationCompletedEventHandler(object sender, ValidateMigrationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ValidateStoragePodConfigCompletedEventHandler(object sender, ValidateStoragePodConfigCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualAppVAppState {
        
        started,
        
        stopped,
        
        starting,
        
        stopping,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualDeviceConfigSpecFileOperation {
        
        create,
        
        destroy,
        
        replace,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualDeviceConfigSpecOperation {
        
        add,
        
        remove,
        
        edit,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualMachineConnectionState {
        
        connected,
        
        disconnected,
        
        orphaned,
        
        inaccessible,
        
        invalid,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualMachineFaultToleranceState {
        
        notConfigured,
        
        disabled,
        
        enabled,
        
        needSecondary,
        
        starting,
        
        running,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualMachineMovePriority {
        
        lowPriority,
        
        highPriority,
        
        defaultPriority,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualMachinePowerState {
        
        poweredOff,
        
        poweredOn,
        
        suspended,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualMachineRecordReplayState {
        
        recording,
        
        replaying,
        
        inactive,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualMachineRelocateTransformation {
        
        flat,
        
        sparse,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualMachineToolsStatus {
        
        toolsNotInstalled,
        
        toolsNotRunning,
        
        toolsOld,
        
        toolsOk,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualSCSISharing {
        
        noSharing,
        
        virtualSharing,
        
        physicalSharing,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void VstorageObjectVCenterQueryChangedDiskAreasCompletedEventHandler(object sender, VstorageObjectVCenterQueryChangedDiskAreasCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void WaitForUpdatesCompletedEventHandler(object sender, WaitForUpdatesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void WaitForUpdatesExCompletedEventHandler(object sender, WaitForUpdatesExCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum WeekOfMonth {
        
        first,
        
        second,
        
        third,
        
        fourth,
        
        last,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void XmlToCustomizationSpecItemCompletedEventHandler(object sender, XmlToCustomizationSpecItemCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ZeroFillVirtualDisk_TaskCompletedEventHandler(object sender, ZeroFillVirtualDisk_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void configureVcha_TaskCompletedEventHandler(object sender, configureVcha_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void createPassiveNode_TaskCompletedEventHandler(object sender, createPassiveNode_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void createWitnessNode_TaskCompletedEventHandler(object sender, createWitnessNode_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void deployVcha_TaskCompletedEventHandler(object sender, deployVcha_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void destroyVcha_TaskCompletedEventHandler(object sender, destroyVcha_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void fetchSoftwarePackagesCompletedEventHandler(object sender, fetchSoftwarePackagesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void getClusterModeCompletedEventHandler(object sender, getClusterModeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void getVchaConfigCompletedEventHandler(object sender, getVchaConfigCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void initiateFailover_TaskCompletedEventHandler(object sender, initiateFailover_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void installDateCompletedEventHandler(object sender, installDateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void prepareVcha_TaskCompletedEventHandler(object sender, prepareVcha_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void queryDatacenterConfigOptionDescriptorCompletedEventHandler(object sender, queryDatacenterConfigOptionDescriptorCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void reloadVirtualMachineFromPath_TaskCompletedEventHandler(object sender, reloadVirtualMachineFromPath_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void setClusterMode_TaskCompletedEventHandler(object sender, setClusterMode_TaskCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void setCustomValueCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void unregisterVApp_TaskCompletedEventHandler(object sender, unregisterVApp_TaskCompletedEventArgs e);
}
