using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Logging;
using ValteMex.NPM.DiscoveryPlugin.Features;
using ValteMex.NPM.Pollers;
using ValteMex.NPM.Pollers.Interface.Discovery;
using ValteMex.NPM.Pollers.Technology;
using ValteMex.Orion.Core.DiscoveryPlugin.Features;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Enums;
using ValteMex.Orion.Discovery.Contract.Inventory;
using ValteMex.Orion.Discovery.Contract.Protocols;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.DiscoveryPlugin.Activities
{
    /// <summary>Finds the technology pollers (energy, fibre channel, ...) that an SNMP node supports.</summary>
    public class TechnologySnmpInventoryStep : InventoryStep
    {
        public override bool ShouldExecute(DiscoveredEndpoint endpoint)
        {
            return endpoint.GetFirstProtocolOfType<DiscoveredSnmpContext>() != null && endpoint.GetFirstFeatureOfType<DiscoveredNodePollers>() == null;
        }

        protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
        {
            var snmp = endpoint.GetFirstProtocolOfType<DiscoveredSnmpContext>();
            var details = endpoint.GetFirstFeatureOfType<DiscoveredSnmpNodeDetails>();
            var settings = details == null || details.Node == null ? new TechnologySnmpInventorySettings()
                : new TechnologySnmpInventorySettings(details.Node.SysObjectID ?? string.Empty, details.Node.SysName ?? string.Empty, details.Node.SysDescription ?? string.Empty);
            var result = (InventoryPollersResult)new TechnologySnmpInventory().DoInventory(snmp.GlobalSettings, snmp.Settings, settings, snmp.Credentials);
            endpoint.AddFeature(new DiscoveredNodePollers(result.Outcome == ResultState.Success && result.PollerTypes != null ? result.PollerTypes : new List<string>()));
            endpoint.AddActivityResult(GetBasicResult(result.Outcome == ResultState.Success ? DiscoveryOutcome.Success : DiscoveryOutcome.Error,
                result.Error != null ? result.Error.ErrorMessage : string.Join(", ", result.PollerTypes ?? new List<string>())));
        }
    }

    /// <summary>
    /// Runs an interface inventory of the network pollers on an SNMP node whose system group is known (its sysObjectID
    /// chooses the inventory) and keeps the interfaces it finds.
    /// </summary>
    public abstract class InterfacesSnmpInventoryStepBase : InventoryStep
    {
        protected const string NetscreenEnterprise = "1.3.6.1.4.1.3224.";

        protected abstract bool AppliesTo(string sysObjectID);

        protected abstract IInventory CreateInventory();

        public override bool ShouldExecute(DiscoveredEndpoint endpoint)
        {
            var details = endpoint.GetFirstFeatureOfType<DiscoveredSnmpNodeDetails>();
            return endpoint.GetFirstProtocolOfType<DiscoveredSnmpContext>() != null && details != null && details.Node != null
                && AppliesTo((details.Node.SysObjectID ?? string.Empty).TrimStart('.')) && endpoint.GetFirstFeatureOfType<DiscoveredSnmpInterfaces>() == null;
        }

        protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
        {
            var snmp = endpoint.GetFirstProtocolOfType<DiscoveredSnmpContext>();
            var details = endpoint.GetFirstFeatureOfType<DiscoveredSnmpNodeDetails>();
            var result = CreateInventory().DoInventory(snmp.GlobalSettings, snmp.Settings, new InterfacesInventorySettings(details.Node.SysObjectID), snmp.Credentials)
                as InterfacesSnmpInventoryResult;
            var interfaces = result != null && result.Interfaces != null ? result.Interfaces : new List<Common.Models.Discovery.DiscoveredInterface>();
            interfaces.ForEach(i => i.IsSelected = true);
            endpoint.AddFeature(new DiscoveredSnmpInterfaces(interfaces));
            endpoint.AddActivityResult(GetBasicResult(result != null && result.Outcome == ResultState.Success ? DiscoveryOutcome.Success : DiscoveryOutcome.Error,
                string.Format("{0} interface(s)", interfaces.Count)));
        }
    }

    public class InterfacesSnmpInventoryStep : InterfacesSnmpInventoryStepBase
    {
        protected override bool AppliesTo(string sysObjectID)
        {
            return !sysObjectID.StartsWith(NetscreenEnterprise);
        }

        protected override IInventory CreateInventory()
        {
            return new InterfacesSnmpInventory();
        }
    }

    /// <summary>The interface inventory of the firewall family, from its vendor interface table.</summary>
    public class NetscreenInterfacesSnmpInventoryStep : InterfacesSnmpInventoryStepBase
    {
        protected override bool AppliesTo(string sysObjectID)
        {
            return sysObjectID.StartsWith(NetscreenEnterprise);
        }

        protected override IInventory CreateInventory()
        {
            return new ValteMex.NPM.Pollers.Netscreen.Discovery.InterfacesSnmpInventory();
        }
    }

    /// <summary>Runs a step of the wireless package in discovery as its own step, logging a failure instead of passing it on.</summary>
    public class WirelessSnmpInventoryWrapper : InventoryStep
    {
        private static readonly Log log = new Log();
        private readonly InventoryStep step;

        private WirelessSnmpInventoryWrapper(InventoryStep step)
        {
            this.step = step;
        }

        public static InventoryStep Wrap(InventoryStep step)
        {
            return new WirelessSnmpInventoryWrapper(step);
        }

        public override bool ShouldExecute(DiscoveredEndpoint endpoint)
        {
            return step.ShouldExecute(endpoint);
        }

        protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
        {
            try
            {
                step.Invoke(activityContext, endpoint);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Wireless inventory step {0} failed on {1}", step.GetType().Name, endpoint.IPAddress), ex);
                endpoint.AddActivityResult(GetBasicResult(DiscoveryOutcome.Error, ex.Message));
            }
        }
    }
}
