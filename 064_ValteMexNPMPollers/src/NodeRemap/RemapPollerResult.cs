using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers.NodeRemap
{
    /// <summary>The interfaces that a node has now, by interface identifier ("index:subtype"), with their properties.</summary>
    [Serializable]
    [DataContract(Name = "RemapPollerResult", Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class RemapPollerResult : PollerResultBase
    {
        public RemapPollerResult()
        {
            Properties = new MultiEntityPropertyStorage();
        }

        [DataMember] public MultiEntityPropertyStorage Properties { get; set; }

        /// <summary>The properties of each interface, by interface identifier.</summary>
        public Dictionary<string, Dictionary<string, object>> Interfaces
        {
            get { return Properties.GetEntities().ToDictionary(e => e, e => Properties.GetProperties(e).ToDictionary(p => p.Key, p => p.Value)); }
        }

        public void SetProperty(string interfaceIdentifier, string name, object value)
        {
            Properties.SetPropertyValue(interfaceIdentifier, name, value);
        }
    }
}
