/*
 * Serializable data-contract enum used as the value type in the business layer's credential test
 * results map; the EnumMember values fix the serialized text even if members are renamed.
 */
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
    [DataContract(Name = "HostStatus", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    [System.Serializable]
    public enum HostStatus
    {
        [EnumMember(Value = @"Unknown")]
        Unknown,

        [EnumMember(Value = @"NeedCredentials")]
        NeedCredentials,

        [EnumMember(Value = @"Polling")]
        Polling,

        [EnumMember(Value = @"Disabled")]
        Disabled,

        [EnumMember(Value = @"BadCredentials")]
        BadCredentials,

        [EnumMember(Value = @"NodeUnmanaged")]
        NodeUnmanaged
    }
}
