namespace VimApi {
	using System.Diagnostics;
	using System.Xml.Serialization;
	using System;
	using System.Web.Services.Protocols;
	using System.Xml.Schema;
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachinePrecisionClockInfo : VirtualMachineTargetInfo {
		
		private string systemClockProtocolField;
		
		/// <remarks/>
		public string systemClockProtocol {
			get {
				return this.systemClockProtocolField;
			}
			set {
				this.systemClockProtocolField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachinePciSharedGpuPassthroughInfo : VirtualMachineTargetInfo {
		
		private string vgpuField;
		
		/// <remarks/>
		public string vgpu {
			get {
				return this.vgpuField;
			}
			set {
				this.vgpuField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachinePciPassthroughInfo : VirtualMachineTargetInfo {
		
		private HostPciDevice pciDeviceField;
		
		private string systemIdField;
		
		/// <remarks/>
		public HostPciDevice pciDevice {
			get {
				return this.pciDeviceField;
			}
			set {
				this.pciDeviceField = value;
			}
		}
		
		/// <remarks/>
		public string systemId {
			get {
				return this.systemIdField;
			}
			set {
				this.systemIdField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class HostPciDevice : DynamicData {
		
		private string idField;
		
		private short classIdField;
		
		private sbyte busField;
		
		private sbyte slotField;
		
		private sbyte functionField;
		
		private short vendorIdField;
		
		private short subVendorIdField;
		
		private string vendorNameField;
		
		private short deviceIdField;
		
		private short subDeviceIdField;
		
		private string parentBridgeField;
		
		private string deviceNameField;
		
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
		public short classId {
			get {
				return this.classIdField;
			}
			set {
				this.classIdField = value;
			}
		}
		
		/// <remarks/>
		public sbyte bus {
			get {
				return this.busField;
			}
			set {
				this.busField = value;
			}
		}
		
		/// <remarks/>
		public sbyte slot {
			get {
				return this.slotField;
			}
			set {
				this.slotField = value;
			}
		}
		
		/// <remarks/>
		public sbyte function {
			get {
				return this.functionField;
			}
			set {
				this.functionField = value;
			}
		}
		
		/// <remarks/>
		public short vendorId {
			get {
				return this.vendorIdField;
			}
			set {
				this.vendorIdField = value;
			}
		}
		
		/// <remarks/>
		public short subVendorId {
			get {
				return this.subVendorIdField;
			}
			set {
				this.subVendorIdField = value;
			}
		}
		
		/// <remarks/>
		public string vendorName {
			get {
				return this.vendorNameField;
			}
			set {
				this.vendorNameField = value;
			}
		}
		
		/// <remarks/>
		public short deviceId {
			get {
				return this.deviceIdField;
			}
			set {
				this.deviceIdField = value;
			}
		}
		
		/// <remarks/>
		public short subDeviceId {
			get {
				return this.subDeviceIdField;
			}
			set {
				this.subDeviceIdField = value;
			}
		}
		
		/// <remarks/>
		public string parentBridge {
			get {
				return this.parentBridgeField;
			}
			set {
				this.parentBridgeField = value;
			}
		}
		
		/// <remarks/>
		public string deviceName {
			get {
				return this.deviceNameField;
			}
			set {
				this.deviceNameField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineSriovInfo : VirtualMachinePciPassthroughInfo {
		
		private bool virtualFunctionField;
		
		private string pnicField;
		
		private VirtualMachineSriovDevicePoolInfo devicePoolField;
		
		/// <remarks/>
		public bool virtualFunction {
			get {
				return this.virtualFunctionField;
			}
			set {
				this.virtualFunctionField = value;
			}
		}
		
		/// <remarks/>
		public string pnic {
			get {
				return this.pnicField;
			}
			set {
				this.pnicField = value;
			}
		}
		
		/// <remarks/>
		public VirtualMachineSriovDevicePoolInfo devicePool {
			get {
				return this.devicePoolField;
			}
			set {
				this.devicePoolField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineSriovDevicePoolInfo : DynamicData {
		
		private string keyField;
		
		/// <remarks/>
		public string key {
			get {
				return this.keyField;
			}
			set {
				this.keyField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineSriovNetworkDevicePoolInfo : VirtualMachineSriovDevicePoolInfo {
		
		private string switchKeyField;
		
		private string switchUuidField;
		
		/// <remarks/>
		public string switchKey {
			get {
				return this.switchKeyField;
			}
			set {
				this.switchKeyField = value;
			}
		}
		
		/// <remarks/>
		public string switchUuid {
			get {
				return this.switchUuidField;
			}
			set {
				this.switchUuidField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineParallelInfo : VirtualMachineTargetInfo {
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class NetworkSummary : DynamicData {
		
		private ManagedObjectReference networkField;
		
		private string nameField;
		
		private bool accessibleField;
		
		private string ipPoolNameField;
		
		private int ipPoolIdField;
		
		private bool ipPoolIdFieldSpecified;
		
		/// <remarks/>
		public ManagedObjectReference network {
			get {
				return this.networkField;
			}
			set {
				this.networkField = value;
			}
		}
		
		/// <remarks/>
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		/// <remarks/>
		public bool accessible {
			get {
				return this.accessibleField;
			}
			set {
				this.accessibleField = value;
			}
		}
		
		/// <remarks/>
		public string ipPoolName {
			get {
				return this.ipPoolNameField;
			}
			set {
				this.ipPoolNameField = value;
			}
		}
		
		/// <remarks/>
		public int ipPoolId {
			get {
				return this.ipPoolIdField;
			}
			set {
				this.ipPoolIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ipPoolIdSpecified {
			get {
				return this.ipPoolIdFieldSpecified;
			}
			set {
				this.ipPoolIdFieldSpecified = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineNetworkInfo : VirtualMachineTargetInfo {
		
		private NetworkSummary networkField;
		
		private string vswitchField;
		
		/// <remarks/>
		public NetworkSummary network {
			get {
				return this.networkField;
			}
			set {
				this.networkField = value;
			}
		}
		
		/// <remarks/>
		public string vswitch {
			get {
				return this.vswitchField;
			}
			set {
				this.vswitchField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineFloppyInfo : VirtualMachineTargetInfo {
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineDynamicPassthroughInfo : VirtualMachineTargetInfo {
		
		private string vendorNameField;
		
		private string deviceNameField;
		
		private string customLabelField;
		
		private int vendorIdField;
		
		private int deviceIdField;
		
		/// <remarks/>
		public string vendorName {
			get {
				return this.vendorNameField;
			}
			set {
				this.vendorNameField = value;
			}
		}
		
		/// <remarks/>
		public string deviceName {
			get {
				return this.deviceNameField;
			}
			set {
				this.deviceNameField = value;
			}
		}
		
		/// <remarks/>
		public string customLabel {
			get {
				return this.customLabelField;
			}
			set {
				this.customLabelField = value;
			}
		}
		
		/// <remarks/>
		public int vendorId {
			get {
				return this.vendorIdField;
			}
			set {
				this.vendorIdField = value;
			}
		}
		
		/// <remarks/>
		public int deviceId {
			get {
				return this.deviceIdField;
			}
			set {
				this.deviceIdField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineDiskDeviceInfo : VirtualMachineTargetInfo {
		
		private long capacityField;
		
		private bool capacityFieldSpecified;
		
		private ManagedObjectReference[] vmField;
		
		/// <remarks/>
		public long capacity {
			get {
				return this.capacityField;
			}
			set {
				this.capacityField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool capacitySpecified {
			get {
				return this.capacityFieldSpecified;
			}
			set {
				this.capacityFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("vm")]
		public ManagedObjectReference[] vm {
			get {
				return this.vmField;
			}
			set {
				this.vmField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineScsiDiskDeviceInfo : VirtualMachineDiskDeviceInfo {
		
		private HostScsiDisk diskField;
		
		private string transportHintField;
		
		private int lunNumberField;
		
		private bool lunNumberFieldSpecified;
		
		/// <remarks/>
		public HostScsiDisk disk {
			get {
				return this.diskField;
			}
			set {
				this.diskField = value;
			}
		}
		
		/// <remarks/>
		public string transportHint {
			get {
				return this.transportHintField;
			}
			set {
				this.transportHintField = value;
			}
		}
		
		/// <remarks/>
		public int lunNumber {
			get {
				return this.lunNumberField;
			}
			set {
				this.lunNumberField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool lunNumberSpecified {
			get {
				return this.lunNumberFieldSpecified;
			}
			set {
				this.lunNumberFieldSpecified = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class HostDevice : DynamicData {
		
		private string deviceNameField;
		
		private string deviceTypeField;
		
		/// <remarks/>
		public string deviceName {
			get {
				return this.deviceNameField;
			}
			set {
				this.deviceNameField = value;
			}
		}
		
		/// <remarks/>
		public string deviceType {
			get {
				return this.deviceTypeField;
			}
			set {
				this.deviceTypeField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class ScsiLun : HostDevice {
		
		private string keyField;
		
		private string uuidField;
		
		private ScsiLunDescriptor[] descriptorField;
		
		private string canonicalNameField;
		
		private string displayNameField;
		
		private string lunTypeField;
		
		private string vendorField;
		
		private string modelField;
		
		private string revisionField;
		
		private int scsiLevelField;
		
		private bool scsiLevelFieldSpecified;
		
		private string serialNumberField;
		
		private ScsiLunDurableName durableNameField;
		
		private ScsiLunDurableName[] alternateNameField;
		
		private sbyte[] standardInquiryField;
		
		private int queueDepthField;
		
		private bool queueDepthFieldSpecified;
		
		private string[] operationalStateField;
		
		private ScsiLunCapabilities capabilitiesField;
		
		private string vStorageSupportField;
		
		private bool protocolEndpointField;
		
		private bool protocolEndpointFieldSpecified;
		
		private bool perenniallyReservedField;
		
		private bool perenniallyReservedFieldSpecified;
		
		private bool clusteredVmdkSupportedField;
		
		private bool clusteredVmdkSupportedFieldSpecified;
		
		private string applicationProtocolField;
		
		private bool dispersedNsField;
		
		private bool dispersedNsFieldSpecified;
		
		/// <remarks/>
		public string key {
			get {
				return this.keyField;
			}
			set {
				this.keyField = value;
			}
		}
		
		/// <remarks/>
		public string uuid {
			get {
				return this.uuidField;
			}
			set {
				this.uuidField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("descriptor")]
		public ScsiLunDescriptor[] descriptor {
			get {
				return this.descriptorField;
			}
			set {
				this.descriptorField = value;
			}
		}
		
		/// <remarks/>
		public string canonicalName {
			get {
				return this.canonicalNameField;
			}
			set {
				this.canonicalNameField = value;
			}
		}
		
		/// <remarks/>
		public string displayName {
			get {
				return this.displayNameField;
			}
			set {
				this.displayNameField = value;
			}
		}
		
		/// <remarks/>
		public string lunType {
			get {
				return this.lunTypeField;
			}
			set {
				this.lunTypeField = value;
			}
		}
		
		/// <remarks/>
		public string vendor {
			get {
				return this.vendorField;
			}
			set {
				this.vendorField = value;
			}
		}
		
		/// <remarks/>
		public string model {
			get {
				return this.modelField;
			}
			set {
				this.modelField = value;
			}
		}
		
		/// <remarks/>
		public string revision {
			get {
				return this.revisionField;
			}
			set {
				this.revisionField = value;
			}
		}
		
		/// <remarks/>
		public int scsiLevel {
			get {
				return this.scsiLevelField;
			}
			set {
				this.scsiLevelField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool scsiLevelSpecified {
			get {
				return this.scsiLevelFieldSpecified;
			}
			set {
				this.scsiLevelFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		public string serialNumber {
			get {
				return this.serialNumberField;
			}
			set {
				this.serialNumberField = value;
			}
		}
		
		/// <remarks/>
		public ScsiLunDurableName durableName {
			get {
				return this.durableNameField;
			}
			set {
				this.durableNameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("alternateName")]
		public ScsiLunDurableName[] alternateName {
			get {
				return this.alternateNameField;
			}
			set {
				this.alternateNameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("standardInquiry")]
		public sbyte[] standardInquiry {
			get {
				return this.standardInquiryField;
			}
			set {
				this.standardInquiryField = value;
			}
		}
		
		/// <remarks/>
		public int queueDepth {
			get {
				return this.queueDepthField;
			}
			set {
				this.queueDepthField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool queueDepthSpecified {
			get {
				return this.queueDepthFieldSpecified;
			}
			set {
				this.queueDepthFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("operationalState")]
		public string[] operationalState {
			get {
				return this.operationalStateField;
			}
			set {
				this.operationalStateField = value;
			}
		}
		
		/// <remarks/>
		public ScsiLunCapabilities capabilities {
			get {
				return this.capabilitiesField;
			}
			set {
				this.capabilitiesField = value;
			}
		}
		
		/// <remarks/>
		public string vStorageSupport {
			get {
				return this.vStorageSupportField;
			}
			set {
				this.vStorageSupportField = value;
			}
		}
		
		/// <remarks/>
		public bool protocolEndpoint {
			get {
				return this.protocolEndpointField;
			}
			set {
				this.protocolEndpointField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool protocolEndpointSpecified {
			get {
				return this.protocolEndpointFieldSpecified;
			}
			set {
				this.protocolEndpointFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		public bool perenniallyReserved {
			get {
				return this.perenniallyReservedField;
			}
			set {
				this.perenniallyReservedField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool perenniallyReservedSpecified {
			get {
				return this.perenniallyReservedFieldSpecified;
			}
			set {
				this.perenniallyReservedFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		public bool clusteredVmdkSupported {
			get {
				return this.clusteredVmdkSupportedField;
			}
			set {
				this.clusteredVmdkSupportedField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool clusteredVmdkSupportedSpecified {
			get {
				return this.clusteredVmdkSupportedFieldSpecified;
			}
			set {
				this.clusteredVmdkSupportedFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		public string applicationProtocol {
			get {
				return this.applicationProtocolField;
			}
			set {
				this.applicationProtocolField = value;
			}
		}
		
		/// <remarks/>
		public bool dispersedNs {
			get {
				return this.dispersedNsField;
			}
			set {
				this.dispersedNsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool dispersedNsSpecified {
			get {
				return this.dispersedNsFieldSpecified;
			}
			set {
				this.dispersedNsFieldSpecified = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class HostScsiDisk : ScsiLun {
		
		private HostDiskDimensionsLba capacityField;
		
		private string devicePathField;
		
		private bool ssdField;
		
		private bool ssdFieldSpecified;
		
		private bool localDiskField;
		
		private bool localDiskFieldSpecified;
		
		private string[] physicalLocationField;
		
		private bool emulatedDIXDIFEnabledField;
		
		private bool emulatedDIXDIFEnabledFieldSpecified;
		
		private VsanHostVsanDiskInfo vsanDiskInfoField;
		
		private string scsiDiskTypeField;
		
		/// <remarks/>
		public HostDiskDimensionsLba capacity {
			get {
				return this.capacityField;
			}
			set {
				this.capacityField = value;
			}
		}
		
		/// <remarks/>
		public string devicePath {
			get {
				return this.devicePathField;
			}
			set {
				this.devicePathField = value;
			}
		}
		
		/// <remarks/>
		public bool ssd {
			get {
				return this.ssdField;
			}
			set {
				this.ssdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ssdSpecified {
			get {
				return this.ssdFieldSpecified;
			}
			set {
				this.ssdFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		public bool localDisk {
			get {
				return this.localDiskField;
			}
			set {
				this.localDiskField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool localDiskSpecified {
			get {
				return this.localDiskFieldSpecified;
			}
			set {
				this.localDiskFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("physicalLocation")]
		public string[] physicalLocation {
			get {
				return this.physicalLocationField;
			}
			set {
				this.physicalLocationField = value;
			}
		}
		
		/// <remarks/>
		public bool emulatedDIXDIFEnabled {
			get {
				return this.emulatedDIXDIFEnabledField;
			}
			set {
				this.emulatedDIXDIFEnabledField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool emulatedDIXDIFEnabledSpecified {
			get {
				return this.emulatedDIXDIFEnabledFieldSpecified;
			}
			set {
				this.emulatedDIXDIFEnabledFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		public VsanHostVsanDiskInfo vsanDiskInfo {
			get {
				return this.vsanDiskInfoField;
			}
			set {
				this.vsanDiskInfoField = value;
			}
		}
		
		/// <remarks/>
		public string scsiDiskType {
			get {
				return this.scsiDiskTypeField;
			}
			set {
				this.scsiDiskTypeField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class HostDiskDimensionsLba : DynamicData {
		
		private int blockSizeField;
		
		private long blockField;
		
		/// <remarks/>
		public int blockSize {
			get {
				return this.blockSizeField;
			}
			set {
				this.blockSizeField = value;
			}
		}
		
		/// <remarks/>
		public long block {
			get {
				return this.blockField;
			}
			set {
				this.blockField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VsanHostVsanDiskInfo : DynamicData {
		
		private string vsanUuidField;
		
		private int formatVersionField;
		
		/// <remarks/>
		public string vsanUuid {
			get {
				return this.vsanUuidField;
			}
			set {
				this.vsanUuidField = value;
			}
		}
		
		/// <remarks/>
		public int formatVersion {
			get {
				return this.formatVersionField;
			}
			set {
				this.formatVersionField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class ScsiLunDescriptor : DynamicData {
		
		private string qualityField;
		
		private string idField;
		
		/// <remarks/>
		public string quality {
			get {
				return this.qualityField;
			}
			set {
				this.qualityField = value;
			}
		}
		
		/// <remarks/>
		public string id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class ScsiLunDurableName : DynamicData {
		
		private string namespaceField;
		
		private sbyte namespaceIdField;
		
		private sbyte[] dataField;
		
		/// <remarks/>
		public string @namespace {
			get {
				return this.namespaceField;
			}
			set {
				this.namespaceField = value;
			}
		}
		
		/// <remarks/>
		public sbyte namespaceId {
			get {
				return this.namespaceIdField;
			}
			set {
				this.namespaceIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("data")]
		public sbyte[] data {
			get {
				return this.dataField;
			}
			set {
				this.dataField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class ScsiLunCapabilities : DynamicData {
		
		private bool updateDisplayNameSupportedField;
		
		/// <remarks/>
		public bool updateDisplayNameSupported {
			get {
				return this.updateDisplayNameSupportedField;
			}
			set {
				this.updateDisplayNameSupportedField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineIdeDiskDeviceInfo : VirtualMachineDiskDeviceInfo {
		
		private VirtualMachineIdeDiskDevicePartitionInfo[] partitionTableField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("partitionTable")]
		public VirtualMachineIdeDiskDevicePartitionInfo[] partitionTable {
			get {
				return this.partitionTableField;
			}
			set {
				this.partitionTableField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineIdeDiskDevicePartitionInfo : DynamicData {
		
		private int idField;
		
		private int capacityField;
		
		/// <remarks/>
		public int id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		/// <remarks/>
		public int capacity {
			get {
				return this.capacityField;
			}
			set {
				this.capacityField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class VirtualMachineCdromInfo : VirtualMachineTargetInfo {
		
		private string descriptionField;
		
		/// <remarks/>
		public string description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
	public partial class DistributedVirtualPortgroupInfo : DynamicData {
		
		private string switchNameField;
		
		private string switchUuidField;
		
		private string portgroupNameField;
		
		private string portgroupKeyField;
		
		private string portgroupTypeField;
		
		private bool uplinkPortgroupField;
		
		private ManagedObjectReference portgroupField;
		
		private bool networkReservationSupportedField;
		
		private bool networkReservationSupportedFieldSpecified;
		
		private string backingTypeField;
		
		private string logicalSwitchUuidField;
		
		private string segmentIdField;
		
		/// <remarks/>
		public string switchName {
			get {
				return this.switchNameField;
			}
			set {
				this.switchNameField = value;
			}
		}
		
		/// <remarks/>
		public string switchUuid {
			get {
				return this.switchUuidField;
			}
			set {
				this.switchUuidField = value;
			}
		}
		
		/// <remarks/>
		public string portgroupName {
			get {
				return this.portgroupNameField;
			}
			set {
				this.portgroupNameField = value;
			}
		}
		
		/// <remarks/>
		public string portgroupKey {
			get {
				return this.portgroupKeyField;
			}
			set {
				this.portgroupKeyField = value;
			}
		}
		
		/// <remarks/>
		public string portgroupType {
			get {
				return this.portgroupTypeField;
			}
			set {
				this.portgroupTypeField = value;
			}
		}
		
		/// <remarks/>
		public bool uplinkPortgroup {
			get {
				return this.uplinkPortgroupField;
			}
			set {
				this.uplinkPortgroupField = value;
			}
		}
		
		/// <remarks/>
		public ManagedObjectReference portgroup {
			get {
				return this.portgroupField;
			}
			set {
				this.portgroupField = value;
			}
		}
		
		/// <remarks/>
		public bool networkReservationSupported {
			get {
				return this.networkReservationSupportedField;
			}
			set {
				this.networkReservationSupportedField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool networkReservationSupportedSpecified {
			get {
				return this.networkReservationSupportedFieldSpecified;
			}
			set {
				this.networkReservationSupportedFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		public string backingType {
			get {
				return this.backingTypeField;
			}
			set {
				this.backingTypeField = value;
			}
		}
		
		/// <remarks/>
		public string logicalSwitchUuid {
			get {
				return this.logicalSwitchUuidField;
			}
			set {
				this.logicalSwitchUuidField = value;
			}
		}
		
		/// <remarks/>
		public string segmentId {
			get {
				return this.segmentIdField;
			}
			set {
				this.segmentIdField = value;
			}
		}
	}
}
