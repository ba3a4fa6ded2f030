namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using System.Web.Services.Protocols;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class GuestOsDescriptor : DynamicData {
        
        private string idField;
        
        private string familyField;
        
        private string fullNameField;
        
        private int supportedMaxCPUsField;
        
        private int numSupportedPhysicalSocketsField;
        
        private bool numSupportedPhysicalSocketsFieldSpecified;
        
        private int numSupportedCoresPerSocketField;
        
        private bool numSupportedCoresPerSocketFieldSpecified;
        
        private int supportedMinMemMBField;
        
        private int supportedMaxMemMBField;
        
        private int recommendedMemMBField;
        
        private int recommendedColorDepthField;
        
        private string[] supportedDiskControllerListField;
        
        private string recommendedSCSIControllerField;
        
        private string recommendedDiskControllerField;
        
        private int supportedNumDisksField;
        
        private int recommendedDiskSizeMBField;
        
        private string recommendedCdromControllerField;
        
        private string[] supportedEthernetCardField;
        
        private string recommendedEthernetCardField;
        
        private bool supportsSlaveDiskField;
        
        private bool supportsSlaveDiskFieldSpecified;
        
        private HostCpuIdInfo[] cpuFeatureMaskField;
        
        private bool smcRequiredField;
        
        private bool smcRequiredFieldSpecified;
        
        private bool supportsWakeOnLanField;
        
        private bool supportsVMIField;
        
        private bool supportsVMIFieldSpecified;
        
        private bool supportsMemoryHotAddField;
        
        private bool supportsMemoryHotAddFieldSpecified;
        
        private bool supportsCpuHotAddField;
        
        private bool supportsCpuHotAddFieldSpecified;
        
        private bool supportsCpuHotRemoveField;
        
        private bool supportsCpuHotRemoveFieldSpecified;
        
        private string[] supportedFirmwareField;
        
        private string recommendedFirmwareField;
        
        private string[] supportedUSBControllerListField;
        
        private string recommendedUSBControllerField;
        
        private bool supports3DField;
        
        private bool supports3DFieldSpecified;
        
        private bool recommended3DField;
        
        private bool recommended3DFieldSpecified;
        
        private bool smcRecommendedField;
        
        private bool smcRecommendedFieldSpecified;
        
        private bool ich7mRecommendedField;
        
        private bool ich7mRecommendedFieldSpecified;
        
        private bool usbRecommendedField;
        
        private bool usbRecommendedFieldSpecified;
        
        private string supportLevelField;
        
        private bool supportedForCreateField;
        
        private bool supportedForCreateFieldSpecified;
        
        private IntOption vRAMSizeInKBField;
        
        private int numSupportedFloppyDevicesField;
        
        private bool numSupportedFloppyDevicesFieldSpecified;
        
        private string[] wakeOnLanEthernetCardField;
        
        private bool supportsPvscsiControllerForBootField;
        
        private bool supportsPvscsiControllerForBootFieldSpecified;
        
        private bool diskUuidEnabledField;
        
        private bool diskUuidEnabledFieldSpecified;
        
        private bool supportsHotPlugPCIField;
        
        private bool supportsHotPlugPCIFieldSpecified;
        
        private bool supportsSecureBootField;
        
        private bool supportsSecureBootFieldSpecified;
        
        private bool defaultSecureBootField;
        
        private bool defaultSecureBootFieldSpecified;
        
        private bool persistentMemorySupportedField;
        
        private bool persistentMemorySupportedFieldSpecified;
        
        private System.Int64 supportedMinPersistentMemoryMBField;
        
        private bool supportedMinPersistentMemoryMBFieldSpecified;
        
        private System.Int64 supportedMaxPersistentMemoryMBField;
        
        private bool supportedMaxPersistentMemoryMBFieldSpecified;
        
        private System.Int64 recommendedPersistentMemoryMBField;
        
        private bool recommendedPersistentMemoryMBFieldSpecified;
        
        private bool persistentMemoryHotAddSupportedField;
        
        private bool persistentMemoryHotAddSupportedFieldSpecified;
        
        private bool persistentMemoryHotRemoveSupportedField;
        
        private bool persistentMemoryHotRemoveSupportedFieldSpecified;
        
        private bool persistentMemoryColdGrowthSupportedField;
        
        private bool persistentMemoryColdGrowthSupportedFieldSpecified;
        
        private System.Int64 persistentMemoryColdGrowthGranularityMBField;
        
        private bool persistentMemoryColdGrowthGranularityMBFieldSpecified;
        
        private bool persistentMemoryHotGrowthSupportedField;
        
        private bool persistentMemoryHotGrowthSupportedFieldSpecified;
        
        private System.Int64 persistentMemoryHotGrowthGranularityMBField;
        
        private bool persistentMemoryHotGrowthGranularityMBFieldSpecified;
        
        private int numRecommendedPhysicalSocketsField;
        
        private bool numRecommendedPhysicalSocketsFieldSpecified;
        
        private int numRecommendedCoresPerSocketField;
        
        private bool numRecommendedCoresPerSocketFieldSpecified;
        
        private BoolOption vvtdSupportedField;
        
        private BoolOption vbsSupportedField;
        
        private BoolOption vsgxSupportedField;
        
        private bool vsgxRemoteAttestationSupportedField;
        
        private bool vsgxRemoteAttestationSupportedFieldSpecified;
        
        private bool supportsTPM20Field;
        
        private bool supportsTPM20FieldSpecified;
        
        private bool recommendedTPM20Field;
        
        private bool recommendedTPM20FieldSpecified;
        
        private bool vwdtSupportedField;
        
        private bool vwdtSupportedFieldSpecified;
        
        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string family {
            get {
                return this.familyField;
            }
            set {
                this.familyField = value;
            }
        }
        
        /// <remarks/>
        public string fullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        /// <remarks/>
        public int supportedMaxCPUs {
            get {
                return this.supportedMaxCPUsField;
            }
            set {
                this.supportedMaxCPUsField = value;
            }
        }
        
        /// <remarks/>
        public int numSupportedPhysicalSockets {
            get {
                return this.numSupportedPhysicalSocketsField;
            }
            set {
                this.numSupportedPhysicalSocketsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numSupportedPhysicalSocketsSpecified {
            get {
                return this.numSupportedPhysicalSocketsFieldSpecified;
            }
            set {
                this.numSupportedPhysicalSocketsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numSupportedCoresPerSocket {
            get {
                return this.numSupportedCoresPerSocketField;
            }
            set {
                this.numSupportedCoresPerSocketField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numSupportedCoresPerSocketSpecified {
            get {
                return this.numSupportedCoresPerSocketFieldSpecified;
            }
            set {
                this.numSupportedCoresPerSocketFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int supportedMinMemMB {
            get {
                return this.supportedMinMemMBField;
            }
            set {
                this.supportedMinMemMBField = value;
            }
        }
        
        /// <remarks/>
        public int supportedMaxMemMB {
            get {
                return this.supportedMaxMemMBField;
            }
            set {
                this.supportedMaxMemMBField = value;
            }
        }
        
        /// <remarks/>
        public int recommendedMemMB {
            get {
                return this.recommendedMemMBField;
            }
            set {
                this.recommendedMemMBField = value;
            }
        }
        
        /// <remarks/>
        public int recommendedColorDepth {
            get {
                return this.recommendedColorDepthField;
            }
            set {
                this.recommendedColorDepthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportedDiskControllerList")]
        public string[] supportedDiskControllerList {
            get {
                return this.supportedDiskControllerListField;
            }
            set {
                this.supportedDiskControllerListField = value;
            }
        }
        
        /// <remarks/>
        public string recommendedSCSIController {
            get {
                return this.recommendedSCSIControllerField;
            }
            set {
                this.recommendedSCSIControllerField = value;
            }
        }
        
        /// <remarks/>
        public string recommendedDiskController {
            get {
                return this.recommendedDiskControllerField;
            }
            set {
                this.recommendedDiskControllerField = value;
            }
        }
        
        /// <remarks/>
        public int supportedNumDisks {
            get {
                return this.supportedNumDisksField;
            }
            set {
                this.supportedNumDisksField = value;
            }
        }
        
        /// <remarks/>
        public int recommendedDiskSizeMB {
            get {
                return this.recommendedDiskSizeMBField;
            }
            set {
                this.recommendedDiskSizeMBField = value;
            }
        }
        
        /// <remarks/>
        public string recommendedCdromController {
            get {
                return this.recommendedCdromControllerField;
            }
            set {
                this.recommendedCdromControllerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportedEthernetCard")]
        public string[] supportedEthernetCard {
            get {
                return this.supportedEthernetCardField;
            }
            set {
                this.supportedEthernetCardField = value;
            }
        }
        
        /// <remarks/>
        public string recommendedEthernetCard {
            get {
                return this.recommendedEthernetCardField;
            }
            set {
                this.recommendedEthernetCardField = value;
            }
        }
        
        /// <remarks/>
        public bool supportsSlaveDisk {
            get {
                return this.supportsSlaveDiskField;
            }
            set {
                this.supportsSlaveDiskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportsSlaveDiskSpecified {
            get {
                return this.supportsSlaveDiskFieldSpecified;
            }
            set {
                this.supportsSlaveDiskFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cpuFeatureMask")]
        public HostCpuIdInfo[] cpuFeatureMask {
            get {
                return this.cpuFeatureMaskField;
            }
            set {
                this.cpuFeatureMaskField = value;
            }
        }
        
        /// <remarks/>
        public bool smcRequired {
            get {
                return this.smcRequiredField;
            }
            set {
                this.smcRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smcRequiredSpecified {
            get {
                return this.smcRequiredFieldSpecified;
            }
            set {
                this.smcRequiredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool supportsWakeOnLan {
            get {
                return this.supportsWakeOnLanField;
            }
            set {
                this.supportsWakeOnLanField = value;
            }
        }
        
        /// <remarks/>
        public bool supportsVMI {
            get {
                return this.supportsVMIField;
            }
            set {
                this.supportsVMIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportsVMISpecified {
            get {
                return this.supportsVMIFieldSpecified;
            }
            set {
                this.supportsVMIFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool supportsMemoryHotAdd {
            get {
                return this.supportsMemoryHotAddField;
            }
            set {
                this.supportsMemoryHotAddField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportsMemoryHotAddSpecified {
            get {
                return this.supportsMemoryHotAddFieldSpecified;
            }
            set {
                this.supportsMemoryHotAddFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool supportsCpuHotAdd {
            get {
                return this.supportsCpuHotAddField;
            }
            set {
                this.supportsCpuHotAddField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportsCpuHotAddSpecified {
            get {
                return this.supportsCpuHotAddFieldSpecified;
            }
            set {
                this.supportsCpuHotAddFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool supportsCpuHotRemove {
            get {
                return this.supportsCpuHotRemoveField;
            }
            set {
                this.supportsCpuHotRemoveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportsCpuHotRemoveSpecified {
            get {
                return this.supportsCpuHotRemoveFieldSpecified;
            }
            set {
                this.supportsCpuHotRemoveFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportedFirmware")]
        public string[] supportedFirmware {
            get {
                return this.supportedFirmwareField;
            }
            set {
                this.supportedFirmwareField = value;
            }
        }
        
        /// <remarks/>
        public string recommendedFirmware {
            get {
                return this.recommendedFirmwareField;
            }
            set {
                this.recommendedFirmwareField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportedUSBControllerList")]
        public string[] supportedUSBControllerList {
            get {
                return this.supportedUSBControllerListField;
            }
            set {
                this.supportedUSBControllerListField = value;
            }
        }
        
        /// <remarks/>
        public string recommendedUSBController {
            get {
                return this.recommendedUSBControllerField;
            }
            set {
                this.recommendedUSBControllerField = value;
            }
        }
        
        /// <remarks/>
        public bool supports3D {
            get {
                return this.supports3DField;
            }
            set {
                this.supports3DField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supports3DSpecified {
            get {
                return this.supports3DFieldSpecified;
            }
            set {
                this.supports3DFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool recommended3D {
            get {
                return this.recommended3DField;
            }
            set {
                this.recommended3DField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recommended3DSpecified {
            get {
                return this.recommended3DFieldSpecified;
            }
            set {
                this.recommended3DFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool smcRecommended {
            get {
                return this.smcRecommendedField;
            }
            set {
                this.smcRecommendedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smcRecommendedSpecified {
            get {
                return this.smcRecommendedFieldSpecified;
            }
            set {
                this.smcRecommendedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ich7mRecommended {
            get {
                return this.ich7mRecommendedField;
            }
            set {
                this.ich7mRecommendedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ich7mRecommendedSpecified {
            get {
                return this.ich7mRecommendedFieldSpecified;
            }
            set {
                this.ich7mRecommendedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool usbRecommended {
            get {
                return this.usbRecommendedField;
            }
            set {
                this.usbRecommendedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usbRecommendedSpecified {
            get {
                return this.usbRecommendedFieldSpecified;
            }
            set {
                this.usbRecommendedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string supportLevel {
            get {
                return this.supportLevelField;
            }
            set {
                this.supportLevelField = value;
            }
        }
        
        /// <remarks/>
        public bool supportedForCreate {
            get {
                return this.supportedForCreateField;
            }
            set {
                this.supportedForCreateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportedForCreateSpecified {
            get {
                return this.supportedForCreateFieldSpecified;
            }
            set {
                this.supportedForCreateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public IntOption vRAMSizeInKB {
            get {
                return this.vRAMSizeInKBField;
            }
            set {
                this.vRAMSizeInKBField = value;
            }
        }
        
        /// <remarks/>
        public int numSupportedFloppyDevices {
            get {
                return this.numSupportedFloppyDevicesField;
            }
            set {
                this.numSupportedFloppyDevicesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numSupportedFloppyDevicesSpecified {
            get {
                return this.numSupportedFloppyDevicesFieldSpecified;
            }
            set {
                this.numSupportedFloppyDevicesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("wakeOnLanEthernetCard")]
        public string[] wakeOnLanEthernetCard {
            get {
                return this.wakeOnLanEthernetCardField;
            }
            set {
                this.wakeOnLanEthernetCardField = value;
            }
        }
        
        /// <remarks/>
        public bool supportsPvscsiControllerForBoot {
            get {
                return this.supportsPvscsiControllerForBootField;
            }
            set {
                this.supportsPvscsiControllerForBootField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportsPvscsiControllerForBootSpecified {
            get {
                return this.supportsPvscsiControllerForBootFieldSpecified;
            }
            set {
                this.supportsPvscsiControllerForBootFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool diskUuidEnabled {
            get {
                return this.diskUuidEnabledField;
            }
            set {
                this.diskUuidEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diskUuidEnabledSpecified {
            get {
                return this.diskUuidEnabledFieldSpecified;
            }
            set {
                this.diskUuidEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool supportsHotPlugPCI {
            get {
                return this.supportsHotPlugPCIField;
            }
            set {
                this.supportsHotPlugPCIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportsHotPlugPCISpecified {
            get {
                return this.supportsHotPlugPCIFieldSpecified;
            }
            set {
                this.supportsHotPlugPCIFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool supportsSecureBoot {
            get {
                return this.supportsSecureBootField;
            }
            set {
                this.supportsSecureBootField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportsSecureBootSpecified {
            get {
                return this.supportsSecureBootFieldSpecified;
            }
            set {
                this.supportsSecureBootFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool defaultSecureBoot {
            get {
                return this.defaultSecureBootField;
            }
            set {
                this.defaultSecureBootField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultSecureBootSpecified {
            get {
                return this.defaultSecureBootFieldSpecified;
            }
            set {
                this.defaultSecureBootFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool persistentMemorySupported {
            get {
                return this.persistentMemorySupportedField;
            }
            set {
                this.persistentMemorySupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool persistentMemorySupportedSpecified {
            get {
                return this.persistentMemorySupportedFieldSpecified;
            }
            set {
                this.persistentMemorySupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long supportedMinPersistentMemoryMB {
            get {
                return this.supportedMinPersistentMemoryMBField;
            }
            set {
                this.supportedMinPersistentMemoryMBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportedMinPersistentMemoryMBSpecified {
            get {
                return this.supportedMinPersistentMemoryMBFieldSpecified;
            }
            set {
                this.supportedMinPersistentMemoryMBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long supportedMaxPersistentMemoryMB {
            get {
                return this.supportedMaxPersistentMemoryMBField;
            }
            set {
                this.supportedMaxPersistentMemoryMBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportedMaxPersistentMemoryMBSpecified {
            get {
                return this.supportedMaxPersistentMemoryMBFieldSpecified;
            }
            set {
                this.supportedMaxPersistentMemoryMBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long recommendedPersistentMemoryMB {
            get {
                return this.recommendedPersistentMemoryMBField;
            }
            set {
                this.recommendedPersistentMemoryMBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recommendedPersistentMemoryMBSpecified {
            get {
                return this.recommendedPersistentMemoryMBFieldSpecified;
            }
            set {
                this.recommendedPersistentMemoryMBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool persistentMemoryHotAddSupported {
            get {
                return this.persistentMemoryHotAddSupportedField;
            }
            set {
                this.persistentMemoryHotAddSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool persistentMemoryHotAddSupportedSpecified {
            get {
                return this.persistentMemoryHotAddSupportedFieldSpecified;
            }
            set {
                this.persistentMemoryHotAddSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool persistentMemoryHotRemoveSupported {
            get {
                return this.persistentMemoryHotRemoveSupportedField;
            }
            set {
                this.persistentMemoryHotRemoveSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool persistentMemoryHotRemoveSupportedSpecified {
            get {
                return this.persistentMemoryHotRemoveSupportedFieldSpecified;
            }
            set {
                this.persistentMemoryHotRemoveSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool persistentMemoryColdGrowthSupported {
            get {
                return this.persistentMemoryColdGrowthSupportedField;
            }
            set {
                this.persistentMemoryColdGrowthSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool persistentMemoryColdGrowthSupportedSpecified {
            get {
                return this.persistentMemoryColdGrowthSupportedFieldSpecified;
            }
            set {
                this.persistentMemoryColdGrowthSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long persistentMemoryColdGrowthGranularityMB {
            get {
                return this.persistentMemoryColdGrowthGranularityMBField;
            }
            set {
                this.persistentMemoryColdGrowthGranularityMBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool persistentMemoryColdGrowthGranularityMBSpecified {
            get {
                return this.persistentMemoryColdGrowthGranularityMBFieldSpecified;
            }
            set {
                this.persistentMemoryColdGrowthGranularityMBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool persistentMemoryHotGrowthSupported {
            get {
                return this.persistentMemoryHotGrowthSupportedField;
            }
            set {
                this.persistentMemoryHotGrowthSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool persistentMemoryHotGrowthSupportedSpecified {
            get {
                return this.persistentMemoryHotGrowthSupportedFieldSpecified;
            }
            set {
                this.persistentMemoryHotGrowthSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long persistentMemoryHotGrowthGranularityMB {
            get {
                return this.persistentMemoryHotGrowthGranularityMBField;
            }
            set {
                this.persistentMemoryHotGrowthGranularityMBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool persistentMemoryHotGrowthGranularityMBSpecified {
            get {
                return this.persistentMemoryHotGrowthGranularityMBFieldSpecified;
            }
            set {
                this.persistentMemoryHotGrowthGranularityMBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numRecommendedPhysicalSockets {
            get {
                return this.numRecommendedPhysicalSocketsField;
            }
            set {
                this.numRecommendedPhysicalSocketsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numRecommendedPhysicalSocketsSpecified {
            get {
                return this.numRecommendedPhysicalSocketsFieldSpecified;
            }
            set {
                this.numRecommendedPhysicalSocketsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numRecommendedCoresPerSocket {
            get {
                return this.numRecommendedCoresPerSocketField;
            }
            set {
                this.numRecommendedCoresPerSocketField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numRecommendedCoresPerSocketSpecified {
            get {
                return this.numRecommendedCoresPerSocketFieldSpecified;
            }
            set {
                this.numRecommendedCoresPerSocketFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public BoolOption vvtdSupported {
            get {
                return this.vvtdSupportedField;
            }
            set {
                this.vvtdSupportedField = value;
            }
        }
        
        /// <remarks/>
        public BoolOption vbsSupported {
            get {
                return this.vbsSupportedField;
            }
            set {
                this.vbsSupportedField = value;
            }
        }
        
        /// <remarks/>
        public BoolOption vsgxSupported {
            get {
                return this.vsgxSupportedField;
            }
            set {
                this.vsgxSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool vsgxRemoteAttestationSupported {
            get {
                return this.vsgxRemoteAttestationSupportedField;
            }
            set {
                this.vsgxRemoteAttestationSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vsgxRemoteAttestationSupportedSpecified {
            get {
                return this.vsgxRemoteAttestationSupportedFieldSpecified;
            }
            set {
                this.vsgxRemoteAttestationSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool supportsTPM20 {
            get {
                return this.supportsTPM20Field;
            }
            set {
                this.supportsTPM20Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportsTPM20Specified {
            get {
                return this.supportsTPM20FieldSpecified;
            }
            set {
                this.supportsTPM20FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool recommendedTPM20 {
            get {
                return this.recommendedTPM20Field;
            }
            set {
                this.recommendedTPM20Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recommendedTPM20Specified {
            get {
                return this.recommendedTPM20FieldSpecified;
            }
            set {
                this.recommendedTPM20FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vwdtSupported {
            get {
                return this.vwdtSupportedField;
            }
            set {
                this.vwdtSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vwdtSupportedSpecified {
            get {
                return this.vwdtSupportedFieldSpecified;
            }
            set {
                this.vwdtSupportedFieldSpecified = value;
            }
        }
    }
}
