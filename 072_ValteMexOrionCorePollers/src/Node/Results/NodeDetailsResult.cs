using System;
using ValteMex.Orion.Pollers.Framework;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Node.Results
{
    /// <summary>
    /// Class that contains details about polled node.
    /// </summary>
    [Serializable]
    [DataContract(Name = "NodeDetailsPollerResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class NodeDetailsResult : PollerResultBase
    {
        #region System info

        /// <summary>
        /// Polled vendor oid
        /// </summary>
        [DataMember]
        public string VendorOID { get; set; }
        /// <summary>
        /// Polled contact
        /// </summary>
        [DataMember]
        public string Contact { get; set; }
        /// <summary>
        /// Polled node location
        /// </summary>
        [DataMember]
        public string Location { get; set; }
        /// <summary>
        /// Polled node description
        /// </summary>
        [DataMember]
        public string Description { get; set; }
        /// <summary>
        /// Polled node system name
        /// </summary>
        [DataMember]
        public string SysName { get; set; }
        /// <summary>
        /// Polled node system services
        /// </summary>
        [DataMember]
        public int SysServices { get; set; }
        /// <summary>
        /// Polled mac address(es) of node in standard '22:33:44:55:66:77' string format
        /// </summary>
        [DataMember]
        public string[] MAC { get; set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeDetailsResult"/> class.
        /// </summary>
        public NodeDetailsResult()
        {
            // MAC starts as an empty array instead of null. HasMACs still guards against null
            // because the setter is public.
            VendorOID = null;
            Contact = null;
            Location = null;
            Description = null;
            SysName = null;
            MAC = new string[0];
            SysServices = 0;
        }

        /// <summary>
        /// Checks if at least 1 Mac address has been polled
        /// </summary>
        /// <returns>true if at least 1 MAC in the MAC array otherwise false</returns>
        public bool HasMACs()
        {
            // A null array and an empty array both count as no MACs.
            return MAC != null && MAC.Length > 0;
        }
    }
}
