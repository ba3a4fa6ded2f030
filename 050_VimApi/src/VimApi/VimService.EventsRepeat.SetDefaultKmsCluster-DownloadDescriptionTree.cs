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
        public event SetDefaultKmsClusterCompletedEventHandler SetDefaultKmsClusterCompleted;
        
        /// <remarks/>
        public event GetDefaultKmsClusterCompletedEventHandler GetDefaultKmsClusterCompleted;
        
        /// <remarks/>
        public event QueryCryptoKeyStatusCompletedEventHandler QueryCryptoKeyStatusCompleted;
        
        /// <remarks/>
        public event RegisterKmsClusterCompletedEventHandler RegisterKmsClusterCompleted;
        
        /// <remarks/>
        public event UnregisterKmsClusterCompletedEventHandler UnregisterKmsClusterCompleted;
        
        /// <remarks/>
        public event ListKmsClustersCompletedEventHandler ListKmsClustersCompleted;
        
        /// <remarks/>
        public event SetKeyCustomAttributesCompletedEventHandler SetKeyCustomAttributesCompleted;
        
        /// <remarks/>
        public event ReadNextEventsCompletedEventHandler ReadNextEventsCompleted;
        
        /// <remarks/>
        public event ReadPreviousEventsCompletedEventHandler ReadPreviousEventsCompleted;
        
        /// <remarks/>
        public event RetrieveArgumentDescriptionCompletedEventHandler RetrieveArgumentDescriptionCompleted;
        
        /// <remarks/>
        public event CreateCollectorForEventsCompletedEventHandler CreateCollectorForEventsCompleted;
        
        /// <remarks/>
        public event LogUserEventCompletedEventHandler LogUserEventCompleted;
        
        /// <remarks/>
        public event QueryEventsCompletedEventHandler QueryEventsCompleted;
        
        /// <remarks/>
        public event PostEventCompletedEventHandler PostEventCompleted;
        
        /// <remarks/>
        public event JoinDomain_TaskCompletedEventHandler JoinDomain_TaskCompleted;
        
        /// <remarks/>
        public event JoinDomainWithCAM_TaskCompletedEventHandler JoinDomainWithCAM_TaskCompleted;
        
        /// <remarks/>
        public event ImportCertificateForCAM_TaskCompletedEventHandler ImportCertificateForCAM_TaskCompleted;
        
        /// <remarks/>
        public event LeaveCurrentDomain_TaskCompletedEventHandler LeaveCurrentDomain_TaskCompleted;
        
        /// <remarks/>
        public event EnableSmartCardAuthenticationCompletedEventHandler EnableSmartCardAuthenticationCompleted;
        
        /// <remarks/>
        public event InstallSmartCardTrustAnchorCompletedEventHandler InstallSmartCardTrustAnchorCompleted;
        
        /// <remarks/>
        public event ReplaceSmartCardTrustAnchorsCompletedEventHandler ReplaceSmartCardTrustAnchorsCompleted;
        
        /// <remarks/>
        public event RemoveSmartCardTrustAnchorCompletedEventHandler RemoveSmartCardTrustAnchorCompleted;
        
        /// <remarks/>
        public event RemoveSmartCardTrustAnchorByFingerprintCompletedEventHandler RemoveSmartCardTrustAnchorByFingerprintCompleted;
        
        /// <remarks/>
        public event ListSmartCardTrustAnchorsCompletedEventHandler ListSmartCardTrustAnchorsCompleted;
        
        /// <remarks/>
        public event DisableSmartCardAuthenticationCompletedEventHandler DisableSmartCardAuthenticationCompleted;
        
        /// <remarks/>
        public event DownloadDescriptionTreeCompletedEventHandler DownloadDescriptionTreeCompleted;
    }
}
