/*
 * Inventory result that carries a node's IP-forwarding flag and its list of subnets.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.Results
{
    /// <summary>
    /// The contract name and namespace fix how this type appears on the wire. Only the DataMember
    /// properties are serialized.
    /// </summary>
    [Serializable]
    [DataContract(Name = "RouterInventoryResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class RouterInventoryResult : InventoryResultBase
    {
        [DataMember]
        public bool IpForwarding { get; set; }

	[DataMember]
        public List<Subnet> Subnets { get; set; }
    }
}
