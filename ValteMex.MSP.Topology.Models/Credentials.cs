namespace ValteMex.MSP.Topology.Models.Models
{
    public enum CredentialType
    {
        Snmp,
        SnmpCommunity,
        Vim,
        Wmi
    }

    /// <summary>
    /// A credential of a job; "Kind" tells its subtype when it is read from JSON.
    /// </summary>
    public class Credential
    {
        public int Id { get; set; }
        public CredentialType Kind { get; set; }
    }

    /// <summary>SNMP v1/v2c.</summary>
    public class SnmpCommunity : Credential
    {
        public SnmpCommunity()
        {
            Kind = CredentialType.SnmpCommunity;
        }

        public string Community { get; set; }
    }

    public enum SnmpSecurityLevel
    {
        NoAuthNoPriv,
        AuthNoPriv,
        AuthPriv
    }

    public enum SnmpAuthProtocol
    {
        None,
        MD5,
        SHA
    }

    public enum SnmpPrivacyProtocol
    {
        None,
        DES,
        AES
    }

    /// <summary>SNMP v3 (user-based security).</summary>
    public class SnmpCredential : Credential
    {
        public SnmpCredential()
        {
            Kind = CredentialType.Snmp;
            AuthKeyIsPassword = true;
            PrivacyKeyIsPassword = true;
        }

        public SnmpSecurityLevel SecurityLevel { get; set; }
        public string SecurityName { get; set; }
        public SnmpAuthProtocol AuthProtocol { get; set; }
        public string AuthKey { get; set; }
        public bool AuthKeyIsPassword { get; set; }
        public SnmpPrivacyProtocol PrivacyProtocol { get; set; }
        public string PrivacyKey { get; set; }
        public bool PrivacyKeyIsPassword { get; set; }
        public string ContextName { get; set; }
    }

    /// <summary>Windows management (WMI) account.</summary>
    public class WmiCredential : Credential
    {
        public WmiCredential()
        {
            Kind = CredentialType.Wmi;
        }

        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>Hypervisor management account.</summary>
    public class VimCredential : Credential
    {
        public VimCredential()
        {
            Kind = CredentialType.Vim;
        }

        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
