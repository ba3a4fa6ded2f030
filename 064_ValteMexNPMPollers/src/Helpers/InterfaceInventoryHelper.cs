/*
 * Checks and repairs interface data from discovery or polling before it is stored, and extracts
 * the trailing index number from an SNMP OID. The DiscoveredInterface check rejects an interface
 * whose text fields are too long or that has no name of either kind. It repairs an over-long
 * physical address or an unknown operational status in place and still accepts the interface. The
 * NPMPollerResult overload applies only the physical-address rule. The two LastValueFromOID
 * overloads split on the last dot; one reports failure through its return value and the other by
 * throwing.
 */
using System;
using System.Linq;
using ValteMex.Logging;
using ValteMex.NPM.Common.Enums;
using ValteMex.NPM.Common.Models.Discovery;

namespace ValteMex.NPM.Pollers.Helpers
{
    internal static class InterfaceInventoryHelper
    {
        internal const int UnmappedInterfaceIndex = -1;

        /// <summary>
        /// Returns false only for the rejecting rules: descriptive name over 512 characters, alias
        /// over 100 when ConfigSettings enables that check, ifName over 100, or both names empty.
        /// The MAC and status rules modify i and then fall through to true.
        /// </summary>
        internal static bool VerifyPolledData(Log log, DiscoveredInterface i)
        {
            bool nameIsSet = false;
            bool ifNameIsSet = false;

            if (!string.IsNullOrEmpty(i.InterfaceName))
            {
                if (i.InterfaceName.Length > 512)
                {
                    log.DebugFormat("Verify data failed for index {0}, ifDescr is {1}", i.InterfaceIndex, string.IsNullOrEmpty(i.InterfaceName) ? "empty" : "too long");
                    return false;
                }

                nameIsSet = true;
            }

            if (!string.IsNullOrEmpty(i.InterfaceAlias) && ConfigSettings.InterfacesDiscovery_VerifyInterfaceAlias
                && (i.InterfaceAlias.Length > 100))
            {
                log.DebugFormat("Verify data failed for index {0}, ifAlias is too long", i.InterfaceIndex);
                return false;
            }

            if (!string.IsNullOrEmpty(i.IfName))
            {
                if (i.IfName.Length > 100)
                {
                    log.DebugFormat("Verify data failed for index {0}, ifName is too long", i.InterfaceIndex);
                    return false;
                }
                ifNameIsSet = true;
            }

            // At least one non-empty name is required, so an empty InterfaceName with IfName
            // "Gi0/1" still passes.
            if (!nameIsSet && !ifNameIsSet)
            {
                log.DebugFormat("Verify data failed for index {0}, both InterfaceName (ifDescr) and ifName are not set", i.InterfaceIndex);
                return false;
            }

            if (!string.IsNullOrEmpty(i.PhysicalAddress) && i.PhysicalAddress.Length > 50)
            {
                log.DebugFormat("Verify data failed for index {0}, PhysicalAddress is too long. Setting MAC to empty for this interface.", i.InterfaceIndex);
                i.PhysicalAddress = string.Empty;
            }

            // Enum.IsDefined tests the raw integer against the IfOperStatus members, so any number
            // with no matching member becomes Unknown.
            if (!Enum.IsDefined(typeof (IfOperStatus), i.OperStatus))
            {
                log.DebugFormat("Verify data failed for index {0}, OperStatus is out of range ({1}).", i.InterfaceIndex, i.OperStatus);
                i.OperStatus = (int) IfOperStatus.Unknown;
            }

            return true;
        }

        internal static void VerifyPolledData(Log log, NPMPollerResult result)
        {
            if (result == null) throw new ArgumentNullException("result");

            if (result.ExistsProperty("PhysicalAddress"))
            {
                string physicalAddress = result.GetPropertyValue("PhysicalAddress", string.Empty);

                if (physicalAddress.Length > 50)
                {
                    log.DebugFormat("Verify data failed for index {0}, PhysicalAddress is too long. Setting MAC to empty for this interface.", result.Index);
                    // The property is removed rather than blanked, so readers of this result find
                    // no PhysicalAddress at all.
                    result.RemoveProperty("PhysicalAddress");
                }
            }
        }

        /// <summary>
        /// Extract index from oid (it expects index in the end of oid)
        /// </summary>
        internal static bool LastValueFromOID(string oid, out int index)
        {
            // For "1.3.6.1.2.1.2.2.1.10.7" the text after the last dot is "7", giving index 7. An
            // OID with no dot, or one ending in a dot or in non-numeric text, returns false.
            int i = oid.LastIndexOf('.');
            if (i != -1)
            {
                return int.TryParse(oid.Substring(i + 1), out index);
            }
            index = 0;
            return false;
        }
        internal static int LastValueFromOID(string oid)
        {
            int i = oid.LastIndexOf('.');
            if (i != -1)
            {
                return int.Parse(oid.Substring(i + 1));
            }
            // A dotless OID throws ArgumentException, while a non-numeric tail throws from
            // int.Parse instead.
            throw new ArgumentException(oid, "oid");
        }

    }
}
