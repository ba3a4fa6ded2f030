using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers.Technology.UCS.Models
{
    /// <summary>Where the blade-chassis manager's XML API answers and the account it is read with.</summary>
    [Serializable]
    [DataContract(Name = "UcsPollerSettings", Namespace = SettingsHelper.SettingsNamespace)]
    public class UcsPollerSettings : PollerSettingsBase
    {
        [DataMember] public string IPAddress { get; set; }
        /// <summary>0 for the scheme's own port.</summary>
        [DataMember] public int Port { get; set; }
        [DataMember] public string Login { get; set; }
        [DataMember] public string Password { get; set; }
        [DataMember] public bool UseSSL { get; set; }
    }
}
