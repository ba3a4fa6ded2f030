namespace VimApi {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public event QueryMemoryOverheadCompletedEventHandler QueryMemoryOverheadCompleted;
        
        /// <remarks/>
        public event QueryMemoryOverheadExCompletedEventHandler QueryMemoryOverheadExCompleted;
        
        /// <remarks/>
        public event ReconfigureHostForDAS_TaskCompletedEventHandler ReconfigureHostForDAS_TaskCompleted;
        
        /// <remarks/>
        public event UpdateFlagsCompletedEventHandler UpdateFlagsCompleted;
        
        /// <remarks/>
        public event EnterLockdownModeCompletedEventHandler EnterLockdownModeCompleted;
        
        /// <remarks/>
        public event ExitLockdownModeCompletedEventHandler ExitLockdownModeCompleted;
        
        /// <remarks/>
        public event AcquireCimServicesTicketCompletedEventHandler AcquireCimServicesTicketCompleted;
        
        /// <remarks/>
        public event UpdateIpmiCompletedEventHandler UpdateIpmiCompleted;
        
        /// <remarks/>
        public event RetrieveHardwareUptimeCompletedEventHandler RetrieveHardwareUptimeCompleted;
        
        /// <remarks/>
        public event PrepareCryptoCompletedEventHandler PrepareCryptoCompleted;
        
        /// <remarks/>
        public event EnableCryptoCompletedEventHandler EnableCryptoCompleted;
        
        /// <remarks/>
        public event ConfigureCryptoKeyCompletedEventHandler ConfigureCryptoKeyCompleted;
        
        /// <remarks/>
        public event QueryProductLockerLocationCompletedEventHandler QueryProductLockerLocationCompleted;
        
        /// <remarks/>
        public event UpdateProductLockerLocation_TaskCompletedEventHandler UpdateProductLockerLocation_TaskCompleted;
        
        /// <remarks/>
        public event RetrieveFreeEpcMemoryCompletedEventHandler RetrieveFreeEpcMemoryCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseGetManifestCompletedEventHandler HttpNfcLeaseGetManifestCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseSetManifestChecksumTypeCompletedEventHandler HttpNfcLeaseSetManifestChecksumTypeCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseCompleteCompletedEventHandler HttpNfcLeaseCompleteCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseAbortCompletedEventHandler HttpNfcLeaseAbortCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseProgressCompletedEventHandler HttpNfcLeaseProgressCompleted;
        
        /// <remarks/>
        public event HttpNfcLeasePullFromUrls_TaskCompletedEventHandler HttpNfcLeasePullFromUrls_TaskCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseProbeUrlsCompletedEventHandler HttpNfcLeaseProbeUrlsCompleted;
        
        /// <remarks/>
        public event InstallIoFilter_TaskCompletedEventHandler InstallIoFilter_TaskCompleted;
        
        /// <remarks/>
        public event UninstallIoFilter_TaskCompletedEventHandler UninstallIoFilter_TaskCompleted;
        
        /// <remarks/>
        public event UpgradeIoFilter_TaskCompletedEventHandler UpgradeIoFilter_TaskCompleted;
    }
}
