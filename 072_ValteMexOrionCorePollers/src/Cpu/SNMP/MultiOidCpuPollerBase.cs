using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Cpu.Settings;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Net.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public abstract class MultiOidCpuPollerBase : CpuPollerBase
    {
        public abstract string RootCpuLoadOID { get; }

        protected MultiOidCpuPollerBase(string pollerType)
        {
            // An empty pollerType would give a PollerDescription with no type, so it is rejected
            // along with null.
            if (String.IsNullOrEmpty(pollerType))
            {
                throw new ArgumentNullException("pollerType");
            }
            this.pollerType = pollerType;
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new MultiCoreCpuLoadResult();
        }

        private string pollerType;

        /// <summary>
        /// SysObjectID prefix the device must match during inventory; null matches any device.
        /// </summary>
        public virtual string SysObjectID => null;

        public override PollerDescription Description => new PollerDescription
        {
            PollerType = pollerType,
            ResultType = typeof(MultiCoreCpuLoadResult).Name
        };

        /// <summary>
        /// Makes possible to change the way how Cpu load is calculated from Oid value.
        /// </summary>
        /// <param name="oid">Oid</param>
        protected virtual int ComputeCpuLoadFromOid(COID oid)
        {
            // The raw value is taken as a percentage; override this method for devices that report
            // load in another scale.
            return (int)oid.NumberValue;
        }

        protected override PollerResultBase DoPoll()
        {
            var result = new MultiCoreCpuLoadResult {Outcome = ResultState.Failed};

            // make sure root OID ends with a .
            var rootOid = RootCpuLoadOID;
            // Without the trailing dot, a root such as "...1.1.8" would also match sibling OIDs
            // such as "...1.1.80" when walking the subtree.
            if (!rootOid.EndsWith("."))
                rootOid += ".";

            LogPoll(rootOid);

            // Results are sorted by OID string so the cores keep a stable order; string order puts
            // ".10" before ".2".
            var cpuLoads = GetSubTree(rootOid).OrderBy(o=>o.OID);
            foreach (var cpuLoadOid in cpuLoads)
            {
                result.CpuLoad.Add(ComputeCpuLoadFromOid(cpuLoadOid));
            }

            if (result.CpuLoad.Count > 0)
            {
                result.Outcome = ResultState.Success;
            }
            else
            {
                result.Error = new ResultError(4000, "No OIDs was collected from device");
            }

            return result;
        }

        /// <summary>
        /// Inventory method using root cpu load oid to detect if the poller is supported on the device.
        /// </summary>
        protected override InventoryPollerResult DoInventory()
        {
            try
            {
                // Devices whose SysObjectID lacks the prefix are rejected before any SNMP request
                // is made.
                if (!String.IsNullOrEmpty(SysObjectID))
                {
                    if (!SnmpHelper.CorrectMissingDotInOID(InventorySettings.SysObjectID).
                        StartsWith(SysObjectID, StringComparison.OrdinalIgnoreCase))
                        return InventoryPollerResult.NotSupportedResult;
                }

                // poller settings must be set for RootCpuLoadOID
                PollerSettings = new CpuPollerSetting();

                // make sure root OID ends with a .
                var rootOID = RootCpuLoadOID;
                if (!rootOID.EndsWith("."))
                    rootOID += ".";

                var results = GetNextOids(new List<String>

                        {
                            rootOID
                        });
                // GetNext returns the first OID after the root; if that OID is outside the root,
                // the subtree is empty.
                if (results.Count == 1 && results[0].OID.StartsWith(rootOID, StringComparison.OrdinalIgnoreCase))
                    return InventoryPollerResult.SupportedResult;

                return InventoryPollerResult.NotSupportedResult;
            }
            catch (SnmpResponseException ex)
            {
                if (ex.ErrorNumber == 31002) // NoSuchName
                    return InventoryPollerResult.NotSupportedResult;

                throw;
            }
        }
    }
}
