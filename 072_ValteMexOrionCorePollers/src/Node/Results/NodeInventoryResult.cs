/*
 * Carries the node details and the poller types found when inventorying a node, as a serializable
 * data contract. Validate reports whether both are set and the details have a nonempty VendorOID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.Results
{
    [Serializable]
    [DataContract(Name = "NodeInventoryResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class NodeInventoryResult : InventoryResultBase
    {
        [DataMember]
        public NodeDetailsResult Details { get; set; }
        
        [DataMember]
        public IEnumerable<string> PollerTypes { get; set; }

        public NodeInventoryResult()
        {
            Details = null;
            PollerTypes = null;
        }

        /// <summary>
        /// Returns false while either property is still at its constructor default of null.
        /// </summary>
        public bool Validate()
        {
            return (Details != null) && (PollerTypes != null) && (!String.IsNullOrEmpty(Details.VendorOID));
        }
    }
}
