/*
 * Serializable data contract for one IP address, its subnet mask and the interface index it
 * belongs to, with a comparer for set and dictionary use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Core.Pollers.Node.IPAddresses
{
	[Serializable]
	[DataContract(Name = "NodeIPAddress", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	public class NodeIPAddress
	{
		#region Nested

		/// <summary>
		/// Two addresses are equal when the IP and the mask match; InterfaceIndex is ignored.
		/// </summary>
		internal class Comparer : IEqualityComparer<NodeIPAddress>
		{
			public bool Equals(NodeIPAddress x, NodeIPAddress y)
			{
				if (ReferenceEquals(x, y)) return true;
				if (ReferenceEquals(x, null) || ReferenceEquals(y, null)) return false;
				return x.IPAddress == y.IPAddress && x.SubnetMask == y.SubnetMask;
			}

            public int GetHashCode(NodeIPAddress product)
			{
                if (ReferenceEquals(product, null)) return 0;

			    // Hashes only the IP, which stays consistent with Equals because equal items share
			    // the same IP.
			    return product.IPAddress == null ? 0 : product.IPAddress.GetHashCode();
			}
		}

		#endregion

		#region properties

		/// <summary>
		/// Serialized under the short member name "IP".
		/// </summary>
		[DataMember(Name = "IP")]
		public string IPAddress { get; set; }

		[DataMember(Name = "IfIDX")]
		public int InterfaceIndex { get; set; }

		[DataMember(Name = "SubnetMask")]
		public string SubnetMask { get; set; }

        #endregion
	}
}
