/*
 * Declares a data-contract configuration type for the HyperV discovery plugin that takes
 * everything from DiscoveryPluginConfigurationBase and adds no members.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Models.Discovery;

namespace ValteMex.VIM.Common.Configuration
{
    [Serializable]
    [DataContract(Name = "HyperVDiscoveryPluginConfiguration", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public class HyperVDiscoveryPluginConfiguration : DiscoveryPluginConfigurationBase
    {
    }
}
