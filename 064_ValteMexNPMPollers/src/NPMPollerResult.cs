using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers
{
    /// <summary>Values polled for one interface (Index), by property name.</summary>
    [Serializable]
    [DataContract(Name = "NPMPollerResult", Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class NPMPollerResult : PollerResultBase
    {
        public NPMPollerResult()
        {
            Properties = new Dictionary<string, object>();
        }

        [DataMember] public int Index { get; set; }
        [DataMember] public DateTime? PollingFinished { get; set; }
        [DataMember] public Dictionary<string, object> Properties { get; set; }

        public void SetProperty(string name, object value)
        {
            Properties[name] = value;
        }

        public bool ExistsProperty(string name)
        {
            return Properties.ContainsKey(name);
        }

        public T GetPropertyValue<T>(string name, T defaultValue)
        {
            object value;
            return Properties.TryGetValue(name, out value) ? (T)value : defaultValue;
        }

        public void RemoveProperty(string name)
        {
            Properties.Remove(name);
        }
    }

    /// <summary>Counters of one interface; Counter64 tells whether they are 64-bit (ifXTable) or 32-bit ones that wrap at 2^32.</summary>
    [Serializable]
    [DataContract(Name = "NPMPollerStatisticsResult", Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class NPMPollerStatisticsResult : NPMPollerResult
    {
        [DataMember] public bool Counter64 { get; set; }
    }
}
