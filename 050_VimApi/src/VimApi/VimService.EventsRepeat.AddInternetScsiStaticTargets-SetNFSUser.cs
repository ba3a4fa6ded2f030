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
        public event AddInternetScsiStaticTargetsCompletedEventHandler AddInternetScsiStaticTargetsCompleted;
        
        /// <remarks/>
        public event RemoveInternetScsiStaticTargetsCompletedEventHandler RemoveInternetScsiStaticTargetsCompleted;
        
        /// <remarks/>
        public event EnableMultipathPathCompletedEventHandler EnableMultipathPathCompleted;
        
        /// <remarks/>
        public event DisableMultipathPathCompletedEventHandler DisableMultipathPathCompleted;
        
        /// <remarks/>
        public event SetMultipathLunPolicyCompletedEventHandler SetMultipathLunPolicyCompleted;
        
        /// <remarks/>
        public event UpdateHppMultipathLunPolicyCompletedEventHandler UpdateHppMultipathLunPolicyCompleted;
        
        /// <remarks/>
        public event QueryPathSelectionPolicyOptionsCompletedEventHandler QueryPathSelectionPolicyOptionsCompleted;
        
        /// <remarks/>
        public event QueryStorageArrayTypePolicyOptionsCompletedEventHandler QueryStorageArrayTypePolicyOptionsCompleted;
        
        /// <remarks/>
        public event UpdateScsiLunDisplayNameCompletedEventHandler UpdateScsiLunDisplayNameCompleted;
        
        /// <remarks/>
        public event DetachScsiLunCompletedEventHandler DetachScsiLunCompleted;
        
        /// <remarks/>
        public event DetachScsiLunEx_TaskCompletedEventHandler DetachScsiLunEx_TaskCompleted;
        
        /// <remarks/>
        public event DeleteScsiLunStateCompletedEventHandler DeleteScsiLunStateCompleted;
        
        /// <remarks/>
        public event AttachScsiLunCompletedEventHandler AttachScsiLunCompleted;
        
        /// <remarks/>
        public event AttachScsiLunEx_TaskCompletedEventHandler AttachScsiLunEx_TaskCompleted;
        
        /// <remarks/>
        public event RefreshStorageSystemCompletedEventHandler RefreshStorageSystemCompleted;
        
        /// <remarks/>
        public event DiscoverFcoeHbasCompletedEventHandler DiscoverFcoeHbasCompleted;
        
        /// <remarks/>
        public event MarkForRemovalCompletedEventHandler MarkForRemovalCompleted;
        
        /// <remarks/>
        public event FormatVffsCompletedEventHandler FormatVffsCompleted;
        
        /// <remarks/>
        public event ExtendVffsCompletedEventHandler ExtendVffsCompleted;
        
        /// <remarks/>
        public event DestroyVffsCompletedEventHandler DestroyVffsCompleted;
        
        /// <remarks/>
        public event MountVffsVolumeCompletedEventHandler MountVffsVolumeCompleted;
        
        /// <remarks/>
        public event UnmountVffsVolumeCompletedEventHandler UnmountVffsVolumeCompleted;
        
        /// <remarks/>
        public event DeleteVffsVolumeStateCompletedEventHandler DeleteVffsVolumeStateCompleted;
        
        /// <remarks/>
        public event RescanVffsCompletedEventHandler RescanVffsCompleted;
        
        /// <remarks/>
        public event QueryAvailableSsdsCompletedEventHandler QueryAvailableSsdsCompleted;
        
        /// <remarks/>
        public event SetNFSUserCompletedEventHandler SetNFSUserCompleted;
    }
}
