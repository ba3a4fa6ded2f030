namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public event HostUpdateVStorageObjectMetadata_TaskCompletedEventHandler HostUpdateVStorageObjectMetadata_TaskCompleted;
        
        public event HostRetrieveVStorageObjectMetadataCompletedEventHandler HostRetrieveVStorageObjectMetadataCompleted;
        
        public event HostRetrieveVStorageObjectMetadataValueCompletedEventHandler HostRetrieveVStorageObjectMetadataValueCompleted;
        
        public event HostDeleteVStorageObjectEx_TaskCompletedEventHandler HostDeleteVStorageObjectEx_TaskCompleted;
        
        public event HostUpdateVStorageObjectMetadataEx_TaskCompletedEventHandler HostUpdateVStorageObjectMetadataEx_TaskCompleted;
        
        public event CreateDisk_TaskCompletedEventHandler CreateDisk_TaskCompleted;
        
        public event RegisterDiskCompletedEventHandler RegisterDiskCompleted;
        
        public event ExtendDisk_TaskCompletedEventHandler ExtendDisk_TaskCompleted;
        
        public event InflateDisk_TaskCompletedEventHandler InflateDisk_TaskCompleted;
        
        public event RenameVStorageObjectCompletedEventHandler RenameVStorageObjectCompleted;
        
        public event UpdateVStorageObjectPolicy_TaskCompletedEventHandler UpdateVStorageObjectPolicy_TaskCompleted;
        
        public event UpdateVStorageObjectCrypto_TaskCompletedEventHandler UpdateVStorageObjectCrypto_TaskCompleted;
        
        public event UpdateVStorageInfrastructureObjectPolicy_TaskCompletedEventHandler UpdateVStorageInfrastructureObjectPolicy_TaskCompleted;
        
        public event RetrieveVStorageInfrastructureObjectPolicyCompletedEventHandler RetrieveVStorageInfrastructureObjectPolicyCompleted;
        
        public event DeleteVStorageObject_TaskCompletedEventHandler DeleteVStorageObject_TaskCompleted;
        
        public event RetrieveVStorageObjectCompletedEventHandler RetrieveVStorageObjectCompleted;
        
        public event RetrieveVStorageObjectStateCompletedEventHandler RetrieveVStorageObjectStateCompleted;
        
        public event RetrieveVStorageObjectAssociationsCompletedEventHandler RetrieveVStorageObjectAssociationsCompleted;
        
        public event ListVStorageObjectCompletedEventHandler ListVStorageObjectCompleted;
        
        public event CloneVStorageObject_TaskCompletedEventHandler CloneVStorageObject_TaskCompleted;
        
        public event RelocateVStorageObject_TaskCompletedEventHandler RelocateVStorageObject_TaskCompleted;
        
        public event SetVStorageObjectControlFlagsCompletedEventHandler SetVStorageObjectControlFlagsCompleted;
        
        public event ClearVStorageObjectControlFlagsCompletedEventHandler ClearVStorageObjectControlFlagsCompleted;
        
        public event AttachTagToVStorageObjectCompletedEventHandler AttachTagToVStorageObjectCompleted;
    }
}
