using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;
using System.Collections.Generic;
using WinDetails = ValteMex.Orion.Core.Pollers.Node.Results.WinNodeDetailsResult;
namespace ValteMex.Orion.Core.Pollers.Node.Results
{
    /// <summary>
    /// Inventory of the WMI capabilities of a windows server node.
    /// </summary>
   [Serializable]
   [DataContract(Name = "WinNodeInventoryResult", Namespace = "http://schemas.vendor.example/2008/Orion")]
   public class WinNodeInventoryResult : InventoryResultBase
   {
        /// <summary>
        /// The details must carry a Version for Validate to pass.
        /// </summary>
        [DataMember]
        public WinDetails Details { get; set; }

        [DataMember]
        public IEnumerable<string> PollerTypes { get; set; }
       
        /// <summary>
       /// Creates a new object to store inventory result.
       /// </summary>
        public WinNodeInventoryResult()
        {
            Details = null;
            PollerTypes = null;
        }

        /// <summary>
        /// Validates whether all the required parameters are set.
        /// </summary>
        public bool Validate()
        {
            // A result counts as valid only when the details, the poller types and the details'
            // version are all set. An empty poller list still passes.
            return Details != null 
                && PollerTypes != null 
                && Details.Version != null;
        }
    }
}
