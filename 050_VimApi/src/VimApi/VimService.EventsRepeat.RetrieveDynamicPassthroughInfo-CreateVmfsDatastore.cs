namespace VimApi {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event RetrieveDynamicPassthroughInfoCompletedEventHandler RetrieveDynamicPassthroughInfoCompleted;

        /// <remarks/>
        public event RetrieveVendorDeviceGroupInfoCompletedEventHandler RetrieveVendorDeviceGroupInfoCompleted;

        /// <remarks/>
        public event UpdateAssignableHardwareConfigCompletedEventHandler UpdateAssignableHardwareConfigCompleted;
        
        /// <remarks/>
        public event ReconfigureAutostartCompletedEventHandler ReconfigureAutostartCompleted;
        
        /// <remarks/>
        public event AutoStartPowerOnCompletedEventHandler AutoStartPowerOnCompleted;
        
        /// <remarks/>
        public event AutoStartPowerOffCompletedEventHandler AutoStartPowerOffCompleted;
        
        /// <remarks/>
        public event QueryBootDevicesCompletedEventHandler QueryBootDevicesCompleted;
        
        /// <remarks/>
        public event UpdateBootDeviceCompletedEventHandler UpdateBootDeviceCompleted;
        
        /// <remarks/>
        public event ConfigureHostCache_TaskCompletedEventHandler ConfigureHostCache_TaskCompleted;
        
        /// <remarks/>
        public event RetrieveCertificateInfoListCompletedEventHandler RetrieveCertificateInfoListCompleted;
        
        /// <remarks/>
        public event GenerateCertificateSigningRequestCompletedEventHandler GenerateCertificateSigningRequestCompleted;
        
        /// <remarks/>
        public event GenerateCertificateSigningRequestByDnCompletedEventHandler GenerateCertificateSigningRequestByDnCompleted;
        
        /// <remarks/>
        public event InstallServerCertificateCompletedEventHandler InstallServerCertificateCompleted;
        
        /// <remarks/>
        public event ReplaceCACertificatesAndCRLsCompletedEventHandler ReplaceCACertificatesAndCRLsCompleted;
        
        /// <remarks/>
        public event ListCACertificatesCompletedEventHandler ListCACertificatesCompleted;
        
        /// <remarks/>
        public event ListCACertificateRevocationListsCompletedEventHandler ListCACertificateRevocationListsCompleted;
        
        /// <remarks/>
        public event EnableHyperThreadingCompletedEventHandler EnableHyperThreadingCompleted;
        
        /// <remarks/>
        public event DisableHyperThreadingCompletedEventHandler DisableHyperThreadingCompleted;
        
        /// <remarks/>
        public event SearchDatastore_TaskCompletedEventHandler SearchDatastore_TaskCompleted;
        
        /// <remarks/>
        public event SearchDatastoreSubFolders_TaskCompletedEventHandler SearchDatastoreSubFolders_TaskCompleted;
        
        /// <remarks/>
        public event DeleteFileCompletedEventHandler DeleteFileCompleted;
        
        /// <remarks/>
        public event UpdateLocalSwapDatastoreCompletedEventHandler UpdateLocalSwapDatastoreCompleted;
        
        /// <remarks/>
        public event QueryAvailableDisksForVmfsCompletedEventHandler QueryAvailableDisksForVmfsCompleted;
        
        /// <remarks/>
        public event QueryVmfsDatastoreCreateOptionsCompletedEventHandler QueryVmfsDatastoreCreateOptionsCompleted;
        
        /// <remarks/>
        public event CreateVmfsDatastoreCompletedEventHandler CreateVmfsDatastoreCompleted;
    }
}
