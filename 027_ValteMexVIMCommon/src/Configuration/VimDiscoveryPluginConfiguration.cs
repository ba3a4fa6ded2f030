/*
 * Carries the VIM discovery settings as a serializable data contract: a switch for VIM discovery
 * and the list of chosen credential IDs. GetCredentialList hands those IDs out as int values for
 * credential storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Models.Interfaces;

namespace ValteMex.VIM.Common.Configuration
{
    [Serializable]
    [DataContract(Name = 
        "VimDiscoveryPluginConfiguration", 
        Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public class VimDiscoveryPluginConfiguration : DiscoveryPluginConfigurationBase, ICredentialStorage
    {
        [DataMember]
        public bool IsDiscoveryForVimEnabled { get; set; }
        
        [DataMember]
        public List<long> SelectedEvteToCredentials { get; set; }

        public IEnumerable<int> GetCredentialList()
        {
            // A null list gives an empty sequence. Otherwise ToArray copies the values, so later
            // edits to the list do not reach the returned sequence.
            return SelectedEvteToCredentials?.Select(item => (int) item).ToArray() ?? Enumerable.Empty<int>();
        }
    }
}
