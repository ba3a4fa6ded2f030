using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Common.Models
{
    /// <summary>An entity that knows its own identifier.</summary>
    public interface IGetIdentifier<T>
    {
        T ID { get; }
    }

    /// <summary>Entities kept in order and found by their identifier.</summary>
    [Serializable]
    public class Collection<TKey, TValue> : KeyedCollection<TKey, TValue> where TValue : IGetIdentifier<TKey>
    {
        protected override TKey GetKeyForItem(TValue item)
        {
            return item.ID;
        }
    }

    public enum EvteToHostStatus
    {
        NotManaged = 0,
        Managed = 1
    }

    /// <summary>A node found by discovery as a virtualization host or center, with what its probe told.</summary>
    [Serializable]
    [DataContract]
    public class VMHostNode
    {
        [DataMember] public int NodeID { get; set; }
        [DataMember] public long EvteToServiceURIID { get; set; }
        [DataMember] public long EvteToCredentialID { get; set; }
        [DataMember] public EvteToHostStatus EvteToHostStatus { get; set; }
        [DataMember] public string EvteToProductName { get; set; }
        [DataMember] public string EvteToProductVersion { get; set; }
        [DataMember] public string ParentVCenterIp { get; set; }
        [DataMember] public List<string> IPAddresses { get; set; }
    }
}
