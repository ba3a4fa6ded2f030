#pragma warning disable 1591

namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event CreateResourcePoolCompletedEventHandler CreateResourcePoolCompleted;
        
        /// <remarks/>
        public event DestroyChildrenCompletedEventHandler DestroyChildrenCompleted;
        
        /// <remarks/>
        public event CreateVAppCompletedEventHandler CreateVAppCompleted;

        /// <remarks/>
        public event CreateChildVM_TaskCompletedEventHandler CreateChildVM_TaskCompleted;

        /// <remarks/>
        public event RegisterChildVM_TaskCompletedEventHandler RegisterChildVM_TaskCompleted;
        
        /// <remarks/>
        public event ImportVAppCompletedEventHandler ImportVAppCompleted;
        
        /// <remarks/>
        public event QueryResourceConfigOptionCompletedEventHandler QueryResourceConfigOptionCompleted;
        
        /// <remarks/>
        public event RefreshRuntimeCompletedEventHandler RefreshRuntimeCompleted;
        
        /// <remarks/>
        public event FindByUuidCompletedEventHandler FindByUuidCompleted;
        
        /// <remarks/>
        public event FindByDatastorePathCompletedEventHandler FindByDatastorePathCompleted;
        
        /// <remarks/>
        public event FindByDnsNameCompletedEventHandler FindByDnsNameCompleted;
        
        /// <remarks/>
        public event FindByIpCompletedEventHandler FindByIpCompleted;
        
        /// <remarks/>
        public event FindByInventoryPathCompletedEventHandler FindByInventoryPathCompleted;
        
        /// <remarks/>
        public event FindChildCompletedEventHandler FindChildCompleted;
        
        /// <remarks/>
        public event FindAllByUuidCompletedEventHandler FindAllByUuidCompleted;
        
        /// <remarks/>
        public event FindAllByDnsNameCompletedEventHandler FindAllByDnsNameCompleted;
        
        /// <remarks/>
        public event FindAllByIpCompletedEventHandler FindAllByIpCompleted;
        
        /// <remarks/>
        public event CurrentTimeCompletedEventHandler CurrentTimeCompleted;
        
        /// <remarks/>
        public event RetrieveServiceContentCompletedEventHandler RetrieveServiceContentCompleted;
        
        /// <remarks/>
        public event ValidateMigrationCompletedEventHandler ValidateMigrationCompleted;
        
        /// <remarks/>
        public event QueryVMotionCompatibilityCompletedEventHandler QueryVMotionCompatibilityCompleted;
        
        /// <remarks/>
        public event RetrieveProductComponentsCompletedEventHandler RetrieveProductComponentsCompleted;
        
        /// <remarks/>
        public event QueryServiceListCompletedEventHandler QueryServiceListCompleted;
        
        /// <remarks/>
        public event UpdateServiceMessageCompletedEventHandler UpdateServiceMessageCompleted;
        
        /// <remarks/>
        public event LoginByTokenCompletedEventHandler LoginByTokenCompleted;
        
        /// <remarks/>
        public event LoginCompletedEventHandler LoginCompleted;
        
        /// <remarks/>
        public event LoginBySSPICompletedEventHandler LoginBySSPICompleted;
        
        /// <remarks/>
        public event LogoutCompletedEventHandler LogoutCompleted;
        
        /// <remarks/>
        public event AcquireLocalTicketCompletedEventHandler AcquireLocalTicketCompleted;
    }
}

#pragma warning restore 1591
