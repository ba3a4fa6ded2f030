using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common.Models
{
    /// <summary>
    /// A management server node. PollingMethod is fixed at Directly and has no setter.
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
        /// A DataMember without a setter serializes fine, but DataContractSerializer cannot set it
        /// on read, so deserializing this type may fail.
        /// </summary>
        [DataMember]
        public HostPollingMethod PollingMethod { get { return HostPollingMethod.Directly; } }

        [DataMember]
        public string TriggeredAlarmDescription { get; set; }
    }
}
