using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The terminal parts of an entry (SSH, Telnet and serial settings, the external terminal
    /// program's, the proxy tunnel) and the credential links of a resolved entry.
    /// </summary>
    public partial class Connection
    {
        /// <summary>
        /// The credential link meaning "my personal credentials".
        /// </summary>
        public const string PersonalCredentialProfileConnectionID = "{88E4BE76-4C5B-4694-AA9C-D53B7E0FE0DC}";

        /// <summary>
        /// The credential link meaning "a credential of my private vault".
        /// </summary>
        public const string PrivateVaultCredentialProfileConnectionID = "{1FEE7B23-7F6E-4D6B-A0A3-0E7A7D3C1B2F}";

        public TerminalConnection Terminal { get; set; } = new TerminalConnection();

        public TerminalConnection TerminalMac { get; set; } = new TerminalConnection();

        public ITermConnection ITerm { get; set; } = new ITermConnection();

        /// <summary>
        /// The settings of the external SSH client's kind of entry.
        /// </summary>
        public PuttyConnection Putty { get; set; } = new PuttyConnection();

        public ProxyTunnelConnection ProxyTunnel { get; set; }

        public int SubMode { get; set; }

        public ConnectionEvents Events { get; set; } = new ConnectionEvents();

        public string CredentialConnectionGroup { get; set; }

        public string CredentialDynamicDescription { get; set; }

        public string CredentialPrivateVaultSearchString { get; set; }

        public string PersonalConnectionID { get; set; }
    }
}
