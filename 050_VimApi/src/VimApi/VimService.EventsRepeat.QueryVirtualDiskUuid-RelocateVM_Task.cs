namespace VimApi {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event QueryVirtualDiskUuidCompletedEventHandler QueryVirtualDiskUuidCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event QueryVirtualDiskGeometryCompletedEventHandler QueryVirtualDiskGeometryCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event ImportUnmanagedSnapshotCompletedEventHandler ImportUnmanagedSnapshotCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event ReleaseManagedSnapshotCompletedEventHandler ReleaseManagedSnapshotCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event RefreshStorageInfoCompletedEventHandler RefreshStorageInfoCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event CreateSnapshot_TaskCompletedEventHandler CreateSnapshot_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event CreateSnapshotEx_TaskCompletedEventHandler CreateSnapshotEx_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event RevertToCurrentSnapshot_TaskCompletedEventHandler RevertToCurrentSnapshot_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event RemoveAllSnapshots_TaskCompletedEventHandler RemoveAllSnapshots_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event ConsolidateVMDisks_TaskCompletedEventHandler ConsolidateVMDisks_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event EstimateStorageForConsolidateSnapshots_TaskCompletedEventHandler EstimateStorageForConsolidateSnapshots_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event ReconfigVM_TaskCompletedEventHandler ReconfigVM_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event UpgradeVM_TaskCompletedEventHandler UpgradeVM_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event ExtractOvfEnvironmentCompletedEventHandler ExtractOvfEnvironmentCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event PowerOnVM_TaskCompletedEventHandler PowerOnVM_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event PowerOffVM_TaskCompletedEventHandler PowerOffVM_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event SuspendVM_TaskCompletedEventHandler SuspendVM_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event ResetVM_TaskCompletedEventHandler ResetVM_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event ShutdownGuestCompletedEventHandler ShutdownGuestCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event RebootGuestCompletedEventHandler RebootGuestCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event StandbyGuestCompletedEventHandler StandbyGuestCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event AnswerVMCompletedEventHandler AnswerVMCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event CustomizeVM_TaskCompletedEventHandler CustomizeVM_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event CheckCustomizationSpecCompletedEventHandler CheckCustomizationSpecCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event MigrateVM_TaskCompletedEventHandler MigrateVM_TaskCompleted;

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public event RelocateVM_TaskCompletedEventHandler RelocateVM_TaskCompleted;
    }
}
