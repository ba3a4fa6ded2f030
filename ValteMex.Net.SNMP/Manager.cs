namespace ValteMex.Net.SNMP
{
    /// <summary>Runs SNMP requests.</summary>
    public interface ISnmpManager
    {
        SNMPResponse Query(SNMPRequest request);
    }

    /// <summary>The SNMP manager of the process.</summary>
    public sealed class SnmpManagerAdapter : ISnmpManager
    {
        public static readonly ISnmpManager Instance = new SnmpManagerAdapter();

        private readonly SNMPManager manager = new SNMPManager();

        public SNMPResponse Query(SNMPRequest request)
        {
            return manager.Query(request);
        }
    }

    public static class SNMPValidate
    {
        /// <summary>True for a sysObjectID answer that holds an object identifier (not an error value, not 0.0).</summary>
        public static bool CheckValidSysObjectOID(COID oid)
        {
            return oid != null && oid.ValueType == SNMPValueType.ObjectIdentifier && !string.IsNullOrEmpty(oid.Value)
                && oid.Value.Trim('.') != "0.0";
        }
    }
}
