/*
 * Checks whether a node forwards IP and, only if it does, reads its subnets from the mask column
 * of the IPv4 address table. Both SNMP reads treat error 31002 as absence: forwarding counts as
 * off, or the subnet list ends as built. Other SNMP errors propagate. A normal return always
 * reports Success, with an empty subnet list when forwarding is off.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.Pollers.Node.Results;

namespace ValteMex.Orion.Core.Pollers.Node.SNMP
{
    public class RouterSnmpInventory : SnmpInventoryBase, IInventory
    {
        private static readonly Logging.Log log = new Logging.Log();
        /// <summary>
        /// The methods below repeat these values as string literals, so editing a constant here
        /// does not change what they read.
        /// </summary>
        public static class Oids
        {
            public const string ipForwarding = "1.3.6.1.2.1.4.1.0";
            public const string ipEntNetMask = "1.3.6.1.2.1.4.20.1.3";
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            RouterInventoryResult result = new RouterInventoryResult();
            result.IpForwarding = GetIpForwarding();
            if (result.IpForwarding)
            {
                result.Subnets = GetSubnets();
            }
            else
            {
                result.Subnets = new List<Subnet>(0);
            }
            result.Outcome = ResultState.Success;

            return result;
        }

        private List<Subnet> GetSubnets()
        {
            List<Subnet> list = new List<Subnet>();
            try
            {
                List<COID> coids = this.GetSubTree("1.3.6.1.2.1.4.20.1.3");
                foreach (COID coid in coids)
                {
                    // Strips the column prefix and its dot. For example,
                    // 1.3.6.1.2.1.4.20.1.3.10.0.0.1 gives 10.0.0.1.
                    string ip = coid.OID.Substring("1.3.6.1.2.1.4.20.1.3".Length + 1);
                    string mask = coid.Value;
                    IPAddress dump;
                    if (mask != "255.255.255.255" && mask != "0.0.0.0" && IPAddress.TryParse(ip, out dump)
                        && !IPAddress.IsLoopback(dump) && ValteMex.Common.Net.HostHelper.IsIpAddress(ip) && ValteMex.Common.Net.HostHelper.IsIpAddress(mask) )
                    {
                        list.Add(new Subnet(ip, mask));
                    }
                }
            }
            catch (SnmpResponseException x)
            {
                // Error 31002 returns whatever subnets were gathered before it.
                if (x.ErrorNumber == 31002)
                    return list;
                throw;
            }

            return list;
        }

        private bool GetIpForwarding()
        {
            try
            {
                COID coid = this.GetOid("1.3.6.1.2.1.4.1.0");
                // Forwarding is on only for a V2INT value of exactly 1. Any other type or value
                // reads as off.
                return coid.ValueType == SNMPValueType.V2INT && coid.NumberValue == 1;
            }
            catch (SnmpResponseException x)
            {
                if (x.ErrorNumber == 31002)
                    return false;
                throw;
            }
        }

        protected override InventoryResultBase CreateResultInstance()
        {
            return new RouterInventoryResult();
        }
    }
}
