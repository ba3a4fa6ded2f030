namespace VimApi {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event ChangeNFSUserPasswordCompletedEventHandler ChangeNFSUserPasswordCompleted;
        
        /// <remarks/>
        public event QueryNFSUserCompletedEventHandler QueryNFSUserCompleted;
        
        /// <remarks/>
        public event ClearNFSUserCompletedEventHandler ClearNFSUserCompleted;
        
        /// <remarks/>
        public event TurnDiskLocatorLedOn_TaskCompletedEventHandler TurnDiskLocatorLedOn_TaskCompleted;
        
        /// <remarks/>
        public event TurnDiskLocatorLedOff_TaskCompletedEventHandler TurnDiskLocatorLedOff_TaskCompleted;
        
        /// <remarks/>
        public event MarkAsSsd_TaskCompletedEventHandler MarkAsSsd_TaskCompleted;
        
        /// <remarks/>
        public event MarkAsNonSsd_TaskCompletedEventHandler MarkAsNonSsd_TaskCompleted;
        
        /// <remarks/>
        public event MarkAsLocal_TaskCompletedEventHandler MarkAsLocal_TaskCompleted;
        
        /// <remarks/>
        public event MarkAsNonLocal_TaskCompletedEventHandler MarkAsNonLocal_TaskCompleted;
        
        /// <remarks/>
        public event UpdateVmfsUnmapPriorityCompletedEventHandler UpdateVmfsUnmapPriorityCompleted;
        
        /// <remarks/>
        public event UpdateVmfsUnmapBandwidthCompletedEventHandler UpdateVmfsUnmapBandwidthCompleted;
        
        /// <remarks/>
        public event QueryVmfsConfigOptionCompletedEventHandler QueryVmfsConfigOptionCompleted;
        
        /// <remarks/>
        public event MarkPerenniallyReservedCompletedEventHandler MarkPerenniallyReservedCompleted;
        
        /// <remarks/>
        public event MarkPerenniallyReservedEx_TaskCompletedEventHandler MarkPerenniallyReservedEx_TaskCompleted;
        
        /// <remarks/>
        public event CreateNvmeOverRdmaAdapterCompletedEventHandler CreateNvmeOverRdmaAdapterCompleted;
        
        /// <remarks/>
        public event RemoveNvmeOverRdmaAdapterCompletedEventHandler RemoveNvmeOverRdmaAdapterCompleted;
        
        /// <remarks/>
        public event CreateSoftwareAdapterCompletedEventHandler CreateSoftwareAdapterCompleted;
        
        /// <remarks/>
        public event RemoveSoftwareAdapterCompletedEventHandler RemoveSoftwareAdapterCompleted;
        
        /// <remarks/>
        public event DiscoverNvmeControllersCompletedEventHandler DiscoverNvmeControllersCompleted;
        
        /// <remarks/>
        public event ConnectNvmeControllerCompletedEventHandler ConnectNvmeControllerCompleted;
        
        /// <remarks/>
        public event DisconnectNvmeControllerCompletedEventHandler DisconnectNvmeControllerCompleted;
        
        /// <remarks/>
        public event ConnectNvmeControllerEx_TaskCompletedEventHandler ConnectNvmeControllerEx_TaskCompleted;
        
        /// <remarks/>
        public event DisconnectNvmeControllerEx_TaskCompletedEventHandler DisconnectNvmeControllerEx_TaskCompleted;
        
        /// <remarks/>
        public event ConfigureVFlashResourceEx_TaskCompletedEventHandler ConfigureVFlashResourceEx_TaskCompleted;
        
        /// <remarks/>
        public event HostConfigureVFlashResourceCompletedEventHandler HostConfigureVFlashResourceCompleted;
    }
}
