/*
 * Serializable data-contract enum for the host polling method; the EnumMember values fix the wire
 * text independently of the C# member names.
 */
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
    [DataContract(Name = "HostPollingMethod", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    [System.Serializable]
    public enum HostPollingMethod
    {
        [EnumMember(Value = @"ThroughVCenter")]
        ThroughVCenter,

        [EnumMember(Value = @"Directly")]
        Directly
    }
}
