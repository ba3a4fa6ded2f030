using System;
using System.Runtime.Serialization;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.SharedCredentials;

namespace ValteMex.Orion.Core.Models.Credentials
{
    [DataContract]
    [Serializable]
    public abstract class SnmpCredentials : Credential
    {
    }

    /// <summary>SNMP v1/v2c credential.</summary>
    [DataContract]
    [Serializable]
    public class SnmpCredentialsV2 : SnmpCredentials
    {
        public SnmpCredentialsV2()
        {
        }

        public SnmpCredentialsV2(SnmpCredentialsV2 other)
        {
            ID = other.ID;
            Name = other.Name;
            Community = other.Community;
        }

        [DataMember]
        public string Community { get; set; }
    }

    /// <summary>SNMP v3 (USM) credential.</summary>
    [DataContract]
    [Serializable]
    public class SnmpCredentialsV3 : SnmpCredentials
    {
        public SnmpCredentialsV3()
        {
        }

        public SnmpCredentialsV3(SnmpCredentialsV3 other)
        {
            ID = other.ID;
            Name = other.Name;
            UserName = other.UserName;
            Context = other.Context;
            AuthenticationType = other.AuthenticationType;
            AuthenticationPassword = other.AuthenticationPassword;
            PrivacyType = other.PrivacyType;
            PrivacyPassword = other.PrivacyPassword;
        }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Context { get; set; }

        [DataMember]
        public SNMPv3AuthType AuthenticationType { get; set; }

        [DataMember]
        public string AuthenticationPassword { get; set; }

        [DataMember]
        public SNMPv3PrivacyType PrivacyType { get; set; }

        [DataMember]
        public string PrivacyPassword { get; set; }
    }
}
