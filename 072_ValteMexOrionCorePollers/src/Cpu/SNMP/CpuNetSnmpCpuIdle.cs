/*
 * Single-OID SNMP CPU poller that reads one scalar OID and reports load as 100 minus the value the
 * base class computes, so a base value of 85 becomes a load of 15.
 */
using ValteMex.Net.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuNetSnmpCpuIdle : SingleOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.NetSnmpCpuIdle";

        public override string CpuLoadOID
        {
            get { return "1.3.6.1.4.1.2021.11.11.0"; }
        }

        public CpuNetSnmpCpuIdle() : base(PollerType)
        {
            
        }

        //consider percentage as used instead of idle
        protected override int ComputeCpuLoadFromOid(COID oid)
        {
            return 100 - base.ComputeCpuLoadFromOid(oid);
        }
    }
}
