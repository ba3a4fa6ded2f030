namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNetCapabilities : DynamicData {
        
        private bool canSetPhysicalNicLinkSpeedField;
        
        private bool supportsNicTeamingField;
        
        private string[] nicTeamingPolicyField;
        
        private bool supportsVlanField;
        
        private bool usesServiceConsoleNicField;
        
        private bool supportsNetworkHintsField;
        
        private int maxPortGroupsPerVswitchField;
        
        private bool maxPortGroupsPerVswitchFieldSpecified;
        
        private bool vswitchConfigSupportedField;
        
        private bool vnicConfigSupportedField;
        
        private bool ipRouteConfigSupportedField;
        
        private bool dnsConfigSupportedField;
        
        private bool dhcpOnVnicSupportedField;
        
        private bool ipV6SupportedField;
        
        private bool ipV6SupportedFieldSpecified;
        
        private bool backupNfcNiocSupportedField;
        
        private bool backupNfcNiocSupportedFieldSpecified;
        
        /// <remarks/>
        public bool canSetPhysicalNicLinkSpeed {
            get {
                return this.canSetPhysicalNicLinkSpeedField;
            }
            set {
                this.canSetPhysicalNicLinkSpeedField = value;
            }
        }
        
        /// <remarks/>
        public bool supportsNicTeaming {
            get {
                return this.supportsNicTeamingField;
            }
            set {
                this.supportsNicTeamingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nicTeamingPolicy")]
        public string[] nicTeamingPolicy {
            get {
                return this.nicTeamingPolicyField;
            }
            set {
                this.nicTeamingPolicyField = value;
            }
        }
        
        /// <remarks/>
        public bool supportsVlan {
            get {
                return this.supportsVlanField;
            }
            set {
                this.supportsVlanField = value;
            }
        }
        
        /// <remarks/>
        public bool usesServiceConsoleNic {
            get {
                return this.usesServiceConsoleNicField;
            }
            set {
                this.usesServiceConsoleNicField = value;
            }
        }
        
        /// <remarks/>
        public bool supportsNetworkHints {
            get {
                return this.supportsNetworkHintsField;
            }
            set {
                this.supportsNetworkHintsField = value;
            }
        }
        
        /// <remarks/>
        public int maxPortGroupsPerVswitch {
            get {
                return this.maxPortGroupsPerVswitchField;
            }
            set {
                this.maxPortGroupsPerVswitchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxPortGroupsPerVswitchSpecified {
            get {
                return this.maxPortGroupsPerVswitchFieldSpecified;
            }
            set {
                this.maxPortGroupsPerVswitchFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vswitchConfigSupported {
            get {
                return this.vswitchConfigSupportedField;
            }
            set {
                this.vswitchConfigSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool vnicConfigSupported {
            get {
                return this.vnicConfigSupportedField;
            }
            set {
                this.vnicConfigSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool ipRouteConfigSupported {
            get {
                return this.ipRouteConfigSupportedField;
            }
            set {
                this.ipRouteConfigSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool dnsConfigSupported {
            get {
                return this.dnsConfigSupportedField;
            }
            set {
                this.dnsConfigSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool dhcpOnVnicSupported {
            get {
                return this.dhcpOnVnicSupportedField;
            }
            set {
                this.dhcpOnVnicSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool ipV6Supported {
            get {
                return this.ipV6SupportedField;
            }
            set {
                this.ipV6SupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipV6SupportedSpecified {
            get {
                return this.ipV6SupportedFieldSpecified;
            }
            set {
                this.ipV6SupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool backupNfcNiocSupported {
            get {
                return this.backupNfcNiocSupportedField;
            }
            set {
                this.backupNfcNiocSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backupNfcNiocSupportedSpecified {
            get {
                return this.backupNfcNiocSupportedFieldSpecified;
            }
            set {
                this.backupNfcNiocSupportedFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVirtualNicManagerInfo : DynamicData {
        
        private VirtualNicManagerNetConfig[] netConfigField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("netConfig")]
        public VirtualNicManagerNetConfig[] netConfig {
            get {
                return this.netConfigField;
            }
            set {
                this.netConfigField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualNicManagerNetConfig : DynamicData {
        
        private string nicTypeField;
        
        private bool multiSelectAllowedField;
        
        private HostVirtualNic[] candidateVnicField;
        
        private string[] selectedVnicField;
        
        /// <remarks/>
        public string nicType {
            get {
                return this.nicTypeField;
            }
            set {
                this.nicTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool multiSelectAllowed {
            get {
                return this.multiSelectAllowedField;
            }
            set {
                this.multiSelectAllowedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("candidateVnic")]
        public HostVirtualNic[] candidateVnic {
            get {
                return this.candidateVnicField;
            }
            set {
                this.candidateVnicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("selectedVnic")]
        public string[] selectedVnic {
            get {
                return this.selectedVnicField;
            }
            set {
                this.selectedVnicField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVirtualNic : DynamicData {
        
        private string deviceField;
        
        private string keyField;
        
        private string portgroupField;
        
        private HostVirtualNicSpec specField;
        
        private string portField;
        
        /// <remarks/>
        public string device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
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
        public string portgroup {
            get {
                return this.portgroupField;
            }
            set {
                this.portgroupField = value;
            }
        }
        
        /// <remarks/>
        public HostVirtualNicSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
        
        /// <remarks/>
        public string port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVMotionNetConfig : DynamicData {
        
        private HostVirtualNic[] candidateVnicField;
        
        private string selectedVnicField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("candidateVnic")]
        public HostVirtualNic[] candidateVnic {
            get {
                return this.candidateVnicField;
            }
            set {
                this.candidateVnicField = value;
            }
        }
        
        /// <remarks/>
        public string selectedVnic {
            get {
                return this.selectedVnicField;
            }
            set {
                this.selectedVnicField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVMotionInfo : DynamicData {
        
        private HostVMotionNetConfig netConfigField;
        
        private HostIpConfig ipConfigField;
        
        /// <remarks/>
        public HostVMotionNetConfig netConfig {
            get {
                return this.netConfigField;
            }
            set {
                this.netConfigField = value;
            }
        }
        
        /// <remarks/>
        public HostIpConfig ipConfig {
            get {
                return this.ipConfigField;
            }
            set {
                this.ipConfigField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNetworkInfo : DynamicData {
        
        private HostVirtualSwitch[] vswitchField;
        
        private HostProxySwitch[] proxySwitchField;
        
        private HostPortGroup[] portgroupField;
        
        private PhysicalNic[] pnicField;
        
        private HostRdmaDevice[] rdmaDeviceField;
        
        private HostVirtualNic[] vnicField;
        
        private HostVirtualNic[] consoleVnicField;
        
        private HostDnsConfig dnsConfigField;
        
        private HostIpRouteConfig ipRouteConfigField;
        
        private HostIpRouteConfig consoleIpRouteConfigField;
        
        private HostIpRouteTableInfo routeTableInfoField;
        
        private HostDhcpService[] dhcpField;
        
        private HostNatService[] natField;
        
        private bool ipV6EnabledField;
        
        private bool ipV6EnabledFieldSpecified;
        
        private bool atBootIpV6EnabledField;
        
        private bool atBootIpV6EnabledFieldSpecified;
        
        private HostNetStackInstance[] netStackInstanceField;
        
        private HostOpaqueSwitch[] opaqueSwitchField;
        
        private HostOpaqueNetworkInfo[] opaqueNetworkField;
        
        private string nsxTransportNodeIdField;
        
        private bool nvdsToVdsMigrationRequiredField;
        
        private bool nvdsToVdsMigrationRequiredFieldSpecified;
        
        private string migrationStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vswitch")]
        public HostVirtualSwitch[] vswitch {
            get {
                return this.vswitchField;
            }
            set {
                this.vswitchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("proxySwitch")]
        public HostProxySwitch[] proxySwitch {
            get {
                return this.proxySwitchField;
            }
            set {
                this.proxySwitchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("portgroup")]
        public HostPortGroup[] portgroup {
            get {
                return this.portgroupField;
            }
            set {
                this.portgroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pnic")]
        public PhysicalNic[] pnic {
            get {
                return this.pnicField;
            }
            set {
                this.pnicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("rdmaDevice")]
        public HostRdmaDevice[] rdmaDevice {
            get {
                return this.rdmaDeviceField;
            }
            set {
                this.rdmaDeviceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vnic")]
        public HostVirtualNic[] vnic {
            get {
                return this.vnicField;
            }
            set {
                this.vnicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("consoleVnic")]
        public HostVirtualNic[] consoleVnic {
            get {
                return this.consoleVnicField;
            }
            set {
                this.consoleVnicField = value;
            }
        }
        
        /// <remarks/>
        public HostDnsConfig dnsConfig {
            get {
                return this.dnsConfigField;
            }
            set {
                this.dnsConfigField = value;
            }
        }
        
        /// <remarks/>
        public HostIpRouteConfig ipRouteConfig {
            get {
                return this.ipRouteConfigField;
            }
            set {
                this.ipRouteConfigField = value;
            }
        }
        
        /// <remarks/>
        public HostIpRouteConfig consoleIpRouteConfig {
            get {
                return this.consoleIpRouteConfigField;
            }
            set {
                this.consoleIpRouteConfigField = value;
            }
        }
        
        /// <remarks/>
        public HostIpRouteTableInfo routeTableInfo {
            get {
                return this.routeTableInfoField;
            }
            set {
                this.routeTableInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dhcp")]
        public HostDhcpService[] dhcp {
            get {
                return this.dhcpField;
            }
            set {
                this.dhcpField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nat")]
        public HostNatService[] nat {
            get {
                return this.natField;
            }
            set {
                this.natField = value;
            }
        }
        
        /// <remarks/>
        public bool ipV6Enabled {
            get {
                return this.ipV6EnabledField;
            }
            set {
                this.ipV6EnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipV6EnabledSpecified {
            get {
                return this.ipV6EnabledFieldSpecified;
            }
            set {
                this.ipV6EnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool atBootIpV6Enabled {
            get {
                return this.atBootIpV6EnabledField;
            }
            set {
                this.atBootIpV6EnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atBootIpV6EnabledSpecified {
            get {
                return this.atBootIpV6EnabledFieldSpecified;
            }
            set {
                this.atBootIpV6EnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("netStackInstance")]
        public HostNetStackInstance[] netStackInstance {
            get {
                return this.netStackInstanceField;
            }
            set {
                this.netStackInstanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("opaqueSwitch")]
        public HostOpaqueSwitch[] opaqueSwitch {
            get {
                return this.opaqueSwitchField;
            }
            set {
                this.opaqueSwitchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("opaqueNetwork")]
        public HostOpaqueNetworkInfo[] opaqueNetwork {
            get {
                return this.opaqueNetworkField;
            }
            set {
                this.opaqueNetworkField = value;
            }
        }
        
        /// <remarks/>
        public string nsxTransportNodeId {
            get {
                return this.nsxTransportNodeIdField;
            }
            set {
                this.nsxTransportNodeIdField = value;
            }
        }
        
        /// <remarks/>
        public bool nvdsToVdsMigrationRequired {
            get {
                return this.nvdsToVdsMigrationRequiredField;
            }
            set {
                this.nvdsToVdsMigrationRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nvdsToVdsMigrationRequiredSpecified {
            get {
                return this.nvdsToVdsMigrationRequiredFieldSpecified;
            }
            set {
                this.nvdsToVdsMigrationRequiredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string migrationStatus {
            get {
                return this.migrationStatusField;
            }
            set {
                this.migrationStatusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVirtualSwitch : DynamicData {
        
        private string nameField;
        
        private string keyField;
        
        private int numPortsField;
        
        private int numPortsAvailableField;
        
        private int mtuField;
        
        private bool mtuFieldSpecified;
        
        private string[] portgroupField;
        
        private string[] pnicField;
        
        private HostVirtualSwitchSpec specField;
        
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
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public int numPorts {
            get {
                return this.numPortsField;
            }
            set {
                this.numPortsField = value;
            }
        }
        
        /// <remarks/>
        public int numPortsAvailable {
            get {
                return this.numPortsAvailableField;
            }
            set {
                this.numPortsAvailableField = value;
            }
        }
        
        /// <remarks/>
        public int mtu {
            get {
                return this.mtuField;
            }
            set {
                this.mtuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mtuSpecified {
            get {
                return this.mtuFieldSpecified;
            }
            set {
                this.mtuFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("portgroup")]
        public string[] portgroup {
            get {
                return this.portgroupField;
            }
            set {
                this.portgroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pnic")]
        public string[] pnic {
            get {
                return this.pnicField;
            }
            set {
                this.pnicField = value;
            }
        }
        
        /// <remarks/>
        public HostVirtualSwitchSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostProxySwitch : DynamicData {
        
        private string dvsUuidField;
        
        private string dvsNameField;
        
        private string keyField;
        
        private int numPortsField;
        
        private int configNumPortsField;
        
        private bool configNumPortsFieldSpecified;
        
        private int numPortsAvailableField;
        
        private KeyValue[] uplinkPortField;
        
        private int mtuField;
        
        private bool mtuFieldSpecified;
        
        private string[] pnicField;
        
        private HostProxySwitchSpec specField;
        
        private HostProxySwitchHostLagConfig[] hostLagField;
        
        private bool networkReservationSupportedField;
        
        private bool networkReservationSupportedFieldSpecified;
        
        private bool nsxtEnabledField;
        
        private bool nsxtEnabledFieldSpecified;
        
        private bool ensEnabledField;
        
        private bool ensEnabledFieldSpecified;
        
        private bool ensInterruptEnabledField;
        
        private bool ensInterruptEnabledFieldSpecified;
        
        private DistributedVirtualSwitchHostMemberTransportZoneInfo[] transportZonesField;
        
        private string[] nsxUsedUplinkPortField;
        
        private string nsxtStatusField;
        
        private string nsxtStatusDetailField;
        
        private HostProxySwitchEnsInfo ensInfoField;
        
        private bool networkOffloadingEnabledField;
        
        private bool networkOffloadingEnabledFieldSpecified;
        
        /// <remarks/>
        public string dvsUuid {
            get {
                return this.dvsUuidField;
            }
            set {
                this.dvsUuidField = value;
            }
        }
        
        /// <remarks/>
        public string dvsName {
            get {
                return this.dvsNameField;
            }
            set {
                this.dvsNameField = value;
            }
        }
        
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
        public int numPorts {
            get {
                return this.numPortsField;
            }
            set {
                this.numPortsField = value;
            }
        }
        
        /// <remarks/>
        public int configNumPorts {
            get {
                return this.configNumPortsField;
            }
            set {
                this.configNumPortsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool configNumPortsSpecified {
            get {
                return this.configNumPortsFieldSpecified;
            }
            set {
                this.configNumPortsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numPortsAvailable {
            get {
                return this.numPortsAvailableField;
            }
            set {
                this.numPortsAvailableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("uplinkPort")]
        public KeyValue[] uplinkPort {
            get {
                return this.uplinkPortField;
            }
            set {
                this.uplinkPortField = value;
            }
        }
        
        /// <remarks/>
        public int mtu {
            get {
                return this.mtuField;
            }
            set {
                this.mtuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mtuSpecified {
            get {
                return this.mtuFieldSpecified;
            }
            set {
                this.mtuFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pnic")]
        public string[] pnic {
            get {
                return this.pnicField;
            }
            set {
                this.pnicField = value;
            }
        }
        
        /// <remarks/>
        public HostProxySwitchSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hostLag")]
        public HostProxySwitchHostLagConfig[] hostLag {
            get {
                return this.hostLagField;
            }
            set {
                this.hostLagField = value;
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
        public bool nsxtEnabled {
            get {
                return this.nsxtEnabledField;
            }
            set {
                this.nsxtEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nsxtEnabledSpecified {
            get {
                return this.nsxtEnabledFieldSpecified;
            }
            set {
                this.nsxtEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ensEnabled {
            get {
                return this.ensEnabledField;
            }
            set {
                this.ensEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ensEnabledSpecified {
            get {
                return this.ensEnabledFieldSpecified;
            }
            set {
                this.ensEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ensInterruptEnabled {
            get {
                return this.ensInterruptEnabledField;
            }
            set {
                this.ensInterruptEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ensInterruptEnabledSpecified {
            get {
                return this.ensInterruptEnabledFieldSpecified;
            }
            set {
                this.ensInterruptEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("transportZones")]
        public DistributedVirtualSwitchHostMemberTransportZoneInfo[] transportZones {
            get {
                return this.transportZonesField;
            }
            set {
                this.transportZonesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nsxUsedUplinkPort")]
        public string[] nsxUsedUplinkPort {
            get {
                return this.nsxUsedUplinkPortField;
            }
            set {
                this.nsxUsedUplinkPortField = value;
            }
        }
        
        /// <remarks/>
        public string nsxtStatus {
            get {
                return this.nsxtStatusField;
            }
            set {
                this.nsxtStatusField = value;
            }
        }
        
        /// <remarks/>
        public string nsxtStatusDetail {
            get {
                return this.nsxtStatusDetailField;
            }
            set {
                this.nsxtStatusDetailField = value;
            }
        }
        
        /// <remarks/>
        public HostProxySwitchEnsInfo ensInfo {
            get {
                return this.ensInfoField;
            }
            set {
                this.ensInfoField = value;
            }
        }
        
        /// <remarks/>
        public bool networkOffloadingEnabled {
            get {
                return this.networkOffloadingEnabledField;
            }
            set {
                this.networkOffloadingEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkOffloadingEnabledSpecified {
            get {
                return this.networkOffloadingEnabledFieldSpecified;
            }
            set {
                this.networkOffloadingEnabledFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostProxySwitchHostLagConfig : DynamicData {
        
        private string lagKeyField;
        
        private string lagNameField;
        
        private KeyValue[] uplinkPortField;
        
        /// <remarks/>
        public string lagKey {
            get {
                return this.lagKeyField;
            }
            set {
                this.lagKeyField = value;
            }
        }
        
        /// <remarks/>
        public string lagName {
            get {
                return this.lagNameField;
            }
            set {
                this.lagNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("uplinkPort")]
        public KeyValue[] uplinkPort {
            get {
                return this.uplinkPortField;
            }
            set {
                this.uplinkPortField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchHostMemberTransportZoneInfo : DynamicData {
        
        private string uuidField;
        
        private string typeField;
        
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
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostProxySwitchEnsInfo : DynamicData {
        
        private long opsVersionField;
        
        private long numPSOpsField;
        
        private long numLcoreOpsField;
        
        private long errorStatusField;
        
        private long lcoreStatusField;
        
        /// <remarks/>
        public long opsVersion {
            get {
                return this.opsVersionField;
            }
            set {
                this.opsVersionField = value;
            }
        }
        
        /// <remarks/>
        public long numPSOps {
            get {
                return this.numPSOpsField;
            }
            set {
                this.numPSOpsField = value;
            }
        }
        
        /// <remarks/>
        public long numLcoreOps {
            get {
                return this.numLcoreOpsField;
            }
            set {
                this.numLcoreOpsField = value;
            }
        }
        
        /// <remarks/>
        public long errorStatus {
            get {
                return this.errorStatusField;
            }
            set {
                this.errorStatusField = value;
            }
        }
        
        /// <remarks/>
        public long lcoreStatus {
            get {
                return this.lcoreStatusField;
            }
            set {
                this.lcoreStatusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPortGroup : DynamicData {
        
        private string keyField;
        
        private HostPortGroupPort[] portField;
        
        private string vswitchField;
        
        private HostNetworkPolicy computedPolicyField;
        
        private HostPortGroupSpec specField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("port")]
        public HostPortGroupPort[] port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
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
        
        /// <remarks/>
        public HostNetworkPolicy computedPolicy {
            get {
                return this.computedPolicyField;
            }
            set {
                this.computedPolicyField = value;
            }
        }
        
        /// <remarks/>
        public HostPortGroupSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPortGroupPort : DynamicData {
        
        private string keyField;
        
        private string[] macField;
        
        private string typeField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("mac")]
        public string[] mac {
            get {
                return this.macField;
            }
            set {
                this.macField = value;
            }
        }
        
        /// <remarks/>
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
