using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common.Models
{
    /// <summary>
    /// A management server node. PollingMethod is fixed at Directly; its setter ignores values.
    /// </summary>
    [Serializable]
    [DataContract(Name = "VCenter", Namespace = "http://schemas.vendor.example/2008/Virtualization")]
    public class VCenter : IVMwareNode, IGetIdentifier<int>
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int? NodeID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string EvteToProductName { get; set; }

        [DataMember]
        public string EvteToProductVersion { get; set; }

        [DataMember]
        public long? ServiceURIID { get; set; }

        [DataMember]
        public long? CredentialID { get; set; }

        [DataMember]
        public HostStatus HostStatus { get; set; }

        [DataMember]
        public string Model { get; set; }

        [DataMember]
        public string Vendor { get; set; }

        [DataMember]
        public string BuildNumber { get; set; }

        [DataMember]
        public string BiosSerial { get; set; }

        [DataMember]
        public string IPAddress { get; set; }

        [DataMember]
        public string ConnectionState { get; set; }

        [DataMember]
        public VimManagedStatus ManagedStatus { get; set; }

        [DataMember]
        public string ManagedStatusMessage { get; set; }

        /// <summary>
        /// A private setter that ignores the value lets DataContractSerializer write and read
        /// this member while it stays fixed at Directly; XmlSerializer leaves it out.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public HostPollingMethod PollingMethod { get { return HostPollingMethod.Directly; } private set { } }

        [DataMember]
        public string TriggeredAlarmDescription { get; set; }
    }
}
