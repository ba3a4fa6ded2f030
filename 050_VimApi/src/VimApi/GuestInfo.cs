using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;

namespace VimApi {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GuestInfo : DynamicData {
        
        private VirtualMachineToolsStatus toolsStatusField;
        
        private bool toolsStatusFieldSpecified;
        
        private string toolsVersionStatusField;
        
        private string toolsVersionStatus2Field;
        
        private string toolsRunningStatusField;
        
        private string toolsVersionField;
        
        private string toolsInstallTypeField;
        
        private string guestIdField;
        
        private string guestFamilyField;
        
        private string guestFullNameField;
        
        private string guestDetailedDataField;
        
        private string hostNameField;
        
        private string ipAddressField;
        
        private GuestNicInfo[] netField;
        
        private GuestStackInfo[] ipStackField;
        
        private GuestDiskInfo[] diskField;
        
        private GuestScreenInfo screenField;
        
        private string guestStateField;
        
        private string appHeartbeatStatusField;
        
        private bool guestKernelCrashedField;
        
        private bool guestKernelCrashedFieldSpecified;
        
        private string appStateField;
        
        private bool guestOperationsReadyField;
        
        private bool guestOperationsReadyFieldSpecified;
        
        private bool interactiveGuestOperationsReadyField;
        
        private bool interactiveGuestOperationsReadyFieldSpecified;
        
        private bool guestStateChangeSupportedField;
        
        private bool guestStateChangeSupportedFieldSpecified;
        
        private GuestInfoNamespaceGenerationInfo[] generationInfoField;
        
        private string hwVersionField;
        
        private GuestInfoCustomizationInfo customizationInfoField;
        
        public VirtualMachineToolsStatus toolsStatus {
            get {
                return this.toolsStatusField;
            }
            set {
                this.toolsStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toolsStatusSpecified {
            get {
                return this.toolsStatusFieldSpecified;
            }
            set {
                this.toolsStatusFieldSpecified = value;
            }
        }
        
        public string toolsVersionStatus {
            get {
                return this.toolsVersionStatusField;
            }
            set {
                this.toolsVersionStatusField = value;
            }
        }
        
        public string toolsVersionStatus2 {
            get {
                return this.toolsVersionStatus2Field;
            }
            set {
                this.toolsVersionStatus2Field = value;
            }
        }
        
        public string toolsRunningStatus {
            get {
                return this.toolsRunningStatusField;
            }
            set {
                this.toolsRunningStatusField = value;
            }
        }
        
        public string toolsVersion {
            get {
                return this.toolsVersionField;
            }
            set {
                this.toolsVersionField = value;
            }
        }
        
        public string toolsInstallType {
            get {
                return this.toolsInstallTypeField;
            }
            set {
                this.toolsInstallTypeField = value;
            }
        }
        
        public string guestId {
            get {
                return this.guestIdField;
            }
            set {
                this.guestIdField = value;
            }
        }
        
        public string guestFamily {
            get {
                return this.guestFamilyField;
            }
            set {
                this.guestFamilyField = value;
            }
        }
        
        public string guestFullName {
            get {
                return this.guestFullNameField;
            }
            set {
                this.guestFullNameField = value;
            }
        }
        
        public string guestDetailedData {
            get {
                return this.guestDetailedDataField;
            }
            set {
                this.guestDetailedDataField = value;
            }
        }
        
        public string hostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        public string ipAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("net")]
        public GuestNicInfo[] net {
            get {
                return this.netField;
            }
            set {
                this.netField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ipStack")]
        public GuestStackInfo[] ipStack {
            get {
                return this.ipStackField;
            }
            set {
                this.ipStackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk")]
        public GuestDiskInfo[] disk {
            get {
                return this.diskField;
            }
            set {
                this.diskField = value;
            }
        }
        
        public GuestScreenInfo screen {
            get {
                return this.screenField;
            }
            set {
                this.screenField = value;
            }
        }
        
        public string guestState {
            get {
                return this.guestStateField;
            }
            set {
                this.guestStateField = value;
            }
        }
        
        public string appHeartbeatStatus {
            get {
                return this.appHeartbeatStatusField;
            }
            set {
                this.appHeartbeatStatusField = value;
            }
        }
        
        public bool guestKernelCrashed {
            get {
                return this.guestKernelCrashedField;
            }
            set {
                this.guestKernelCrashedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool guestKernelCrashedSpecified {
            get {
                return this.guestKernelCrashedFieldSpecified;
            }
            set {
                this.guestKernelCrashedFieldSpecified = value;
            }
        }
        
        public string appState {
            get {
                return this.appStateField;
            }
            set {
                this.appStateField = value;
            }
        }
        
        public bool guestOperationsReady {
            get {
                return this.guestOperationsReadyField;
            }
            set {
                this.guestOperationsReadyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool guestOperationsReadySpecified {
            get {
                return this.guestOperationsReadyFieldSpecified;
            }
            set {
                this.guestOperationsReadyFieldSpecified = value;
            }
        }
        
        public bool interactiveGuestOperationsReady {
            get {
                return this.interactiveGuestOperationsReadyField;
            }
            set {
                this.interactiveGuestOperationsReadyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interactiveGuestOperationsReadySpecified {
            get {
                return this.interactiveGuestOperationsReadyFieldSpecified;
            }
            set {
                this.interactiveGuestOperationsReadyFieldSpecified = value;
            }
        }
        
        public bool guestStateChangeSupported {
            get {
                return this.guestStateChangeSupportedField;
            }
            set {
                this.guestStateChangeSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool guestStateChangeSupportedSpecified {
            get {
                return this.guestStateChangeSupportedFieldSpecified;
            }
            set {
                this.guestStateChangeSupportedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("generationInfo")]
        public GuestInfoNamespaceGenerationInfo[] generationInfo {
            get {
                return this.generationInfoField;
            }
            set {
                this.generationInfoField = value;
            }
        }
        
        public string hwVersion {
            get {
                return this.hwVersionField;
            }
            set {
                this.hwVersionField = value;
            }
        }
        
        public GuestInfoCustomizationInfo customizationInfo {
            get {
                return this.customizationInfoField;
            }
            set {
                this.customizationInfoField = value;
            }
        }
    }
}
