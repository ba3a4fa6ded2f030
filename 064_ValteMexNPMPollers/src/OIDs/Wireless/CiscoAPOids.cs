/*
 * Holds a single enterprise-subtree SNMP OID constant, cd11IfAuxSsid, for polling.
 */
namespace ValteMex.NPM.Pollers.OIDs.Wireless
{
    public static class CiscoAPOids
    {
        public const string cd11IfAuxSsid = "1.3.6.1.4.1.9.9.272.1.1.1.6.1.2";
    }
}
