using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager
{
    public enum ProxyTunnelType { None, HTTP, HTTPConnect, SOCKS4, SOCKS5, Http = HTTP, Socks4 = SOCKS4, Socks5 = SOCKS5 }

    public enum SSHTerminalColor { Black, Red, Green, Yellow, Blue, Magenta, Cyan, White, BlackBold, RedBold, GreenBold, YellowBold, BlueBold, MagentaBold, CyanBold, WhiteBold }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum InternetProtocol { Both, IPv4, IPv6 }

    public enum PortForwardMode { Normal, Reverse, Dynamic }

    public enum ProxyMode { None, Preset, Custom }

    public enum VPNMode { Global, Connection }

    public enum TelnetTerminalProxyType { None, SOCKS4, SOCKS5, HTTP, Telnet, Local }

    public enum TelnetTerminalDnsLookupType { Default, Local, Remote }

    public enum TerminalAlgorithmSupportMode { Default, Custom, Library }

    public enum TerminalAutoWrap { Default, On, Off }

    public enum TerminalBackspaceKeyMode { Default, Backspace, Delete }

    public enum TerminalColorMode { Default, Custom }

    public enum TerminalCursorKeyMode { Default, Normal, Application }

    public enum TerminalFontMode { Default, Custom }

    public enum TerminalFunctionKeysMode { Default, ESCN, VT100, Linux, XTerm_R6, VT400, SCO }

    public enum TerminalHomeEndKeyMode { Default, Linux, XTerm }

    public enum TerminalKeypadMode { Default, On, Off }

    public enum TerminalLocalEcho { Default, Auto, ForceOn, ForceOff }

    public enum TerminalLogMode { None, Overwrite, Append }

    public enum TerminalLogPathType { Absolute, Relative }

    public enum TerminalCopyMode { Default, PlainText, Formatted }

    public enum SerialFlowControlMode { None, XOnXOff, Hardware, RTSDTR, DTRDSR }

    public enum SerialParityMode { Default, None, Odd, Even, Mark, Space }

    public enum TerminalEncoding
    {
        AutoDetect, UTF8, UTF7, Unicode, BigEndianUnicode, UnicodeUTF32, JISX0201, JISX0208, JISX0208_1990, JISX0212, JISX0201172,
        JISX0213_2000_1, JISX0213_2000_2, JISX0213_2004_1, GB2312, GBK, GBK_1997, GB18030, GB18030_2000, CNS11643, CNS11643_1992,
        ISO8859_7, ISO8859_8, ISO8859_8I, KSC5601_1987, Big5, Big5_HKSCS, Big5_2003, IBM037, CP273, CP277, CP278, CP280, CP284, CP285, CP290, CP297,
    }

    public enum TerminalCustomKeyMapKey { None, Backspace, Tab, Clear, Enter, Pause, Escape, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, PrintScreen, Home, Up, Down, Left, Right, End, PageUp, PageDown, Insert, Delete }

    public enum TerminalCustomKeyMapModifier { None, Alt, Ctrl, Shift, CtrlAlt, CtrlAltShift, CtrlShift, AltShift }

    public enum TelnetAutoWrapMode { On, Off }

    public enum TelnetBackspaceSequence { BackSpace, Delete }

    public enum TelnetCursorKeyMode { Normal, Application }

    public enum TelnetHomeEndKeysMode { Linux, XTerm }

    public enum TelnetFunctionKeysMode { ESCN, VT100, Linux, XTerm_R6, VT400, SCO }

    public enum TelnetProxyType { None, HTTP, SOCKS4, SOCKS5, Telnet, Local }

    public enum TelnetRecordingMode { None, SSHLogOnly, RawLogFile, PrintableOnly, SSHPackets }

    /// <summary>
    /// A forwarded port of an SSH session: "source port:destination:destination port".
    /// </summary>
    public class PortForward
    {
        public PortForward()
        {
        }

        public PortForward(string source, int sourcePort, string destination, int destinationPort, PortForwardMode mode, string description)
        {
            Source = source;
            SourcePort = sourcePort;
            Destination = destination;
            DestinationPort = destinationPort;
            Mode = mode;
            Description = description;
        }

        public string Source { get; set; }

        public int SourcePort { get; set; }

        public string Destination { get; set; }

        public int DestinationPort { get; set; }

        public PortForwardMode Mode { get; set; }

        public string Description { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Source) || Source == "0.0.0.0"
                ? string.Format("{0}:{1}:{2}", SourcePort, Destination, DestinationPort)
                : string.Format("{0}:{1}:{2}:{3}", Source, SourcePort, Destination, DestinationPort);
        }
    }

    public class TerminalCustomKeyMap
    {
        public TerminalCustomKeyMapKey Key { get; set; }

        public TerminalCustomKeyMapModifier Modifier { get; set; }

        public string Sequence { get; set; }
    }

    /// <summary>
    /// The terminal's colors, as hexadecimal RGB texts.
    /// </summary>
    public class TerminalColorList
    {
        public string ColorDefaultBackground { get; set; } = "#000000";
        public string ColorDefaultForeground { get; set; } = "#c0c0c0";
        public string ColorCursorColor { get; set; } = "#c0c0c0";
        public string ColorCursorText { get; set; } = "#000000";
        public string ColorANSIBlack { get; set; } = "#000000";
        public string ColorANSIRed { get; set; } = "#800000";
        public string ColorANSIGreen { get; set; } = "#008000";
        public string ColorANSIYellow { get; set; } = "#808000";
        public string ColorANSIBlue { get; set; } = "#000080";
        public string ColorANSIMagenta { get; set; } = "#800080";
        public string ColorANSICyan { get; set; } = "#008080";
        public string ColorANSIWhite { get; set; } = "#c0c0c0";
        public string ColorANSIBlackBold { get; set; } = "#808080";
        public string ColorANSIRedBold { get; set; } = "#ff0000";
        public string ColorANSIGreenBold { get; set; } = "#00ff00";
        public string ColorANSIYellowBold { get; set; } = "#ffff00";
        public string ColorANSIBlueBold { get; set; } = "#0000ff";
        public string ColorANSIMagentaBold { get; set; } = "#ff00ff";
        public string ColorANSICyanBold { get; set; } = "#00ffff";
        public string ColorANSIWhiteBold { get; set; } = "#ffffff";
    }

    public class SyntaxHighlightingItem
    {
        public string Keyword { get; set; }

        public TelnetColors ForegroundColor { get; set; }

        public TelnetColors BackgroundColor { get; set; }

        public bool IsCompleteWord { get; set; }

        public bool IsCaseSensitive { get; set; }

        public bool IsUnderlined { get; set; }

        public bool IsRegex { get; set; }
    }

    /// <summary>
    /// Where the user and password of a gateway or proxy come from.
    /// </summary>
    public class CredentialModeInfo
    {
        public CredentialSourceMode CredentialSource { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string CredentialConnectionID { get; set; }

        public string CredentialConnectionGroup { get; set; }

        public string CredentialDynamicDescription { get; set; }

        public string CredentialDynamicValue { get; set; }

        public string PrivateVaultSearchString { get; set; }
    }

    /// <summary>
    /// A private key's place (file or text), its passphrase and the entry it may come from.
    /// </summary>
    public abstract class PrivateKeyHolder
    {
        public PrivateKeyType PrivateKeyType { get; set; }

        public string PrivateKeyFileName { get; set; }

        public string PrivateKeyData { get; set; }

        public string PrivateKeyPassPhrase { get; set; }

        public bool PrivateKeyPromptForPassPhrase { get; set; }

        public string PrivateKeyConnectionID { get; set; }

        public DataPrivateKey ToPrivateKey()
        {
            return new DataPrivateKey { PrivateKeyType = PrivateKeyType, PrivateKeyFileName = PrivateKeyFileName, PrivateKeyData = PrivateKeyData, PrivateKeyPassPhrase = PrivateKeyPassPhrase, PrivateKeyPromptForPassPhrase = PrivateKeyPromptForPassPhrase };
        }

        public void SetPrivateKey(DataPrivateKey privateKey)
        {
            PrivateKeyType = privateKey?.PrivateKeyType ?? PrivateKeyType.None;
            PrivateKeyFileName = privateKey?.PrivateKeyFileName;
            PrivateKeyData = privateKey?.PrivateKeyData;
            PrivateKeyPassPhrase = privateKey?.PrivateKeyPassPhrase;
            PrivateKeyPromptForPassPhrase = privateKey?.PrivateKeyPromptForPassPhrase ?? false;
        }
    }

    /// <summary>
    /// A gateway (jump host) of an SSH terminal.
    /// </summary>
    public class TerminalSSHGateway : PrivateKeyHolder
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public CredentialModeInfo CredentialModeInfo { get; set; } = new CredentialModeInfo();

        public string PrivateKeyPrivateVaultString { get; set; }

        public CredentialModeInfo GetCredentialModeInfo()
        {
            return CredentialModeInfo;
        }
    }

    /// <summary>
    /// The settings of a terminal entry (SSH, Telnet, serial) for the client's terminal engine.
    /// </summary>
    public partial class TerminalConnection : PrivateKeyHolder
    {
        public string Host { get; set; }

        public int HostPort { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string SafePassword { get; set; }

        public bool AlwaysAskForPassword { get; set; }

        public InternetProtocol InternetProtocol { get; set; }

        public PortForward[] PortForwards { get; set; } = new PortForward[0];

        public int PrivateKeyPassPhraseDelay { get; set; }

        public bool TryAgent { get; set; }

        public bool AllowAgentForwarding { get; set; }

        public string ExpectedUserPrompt { get; set; }

        public string ExpectedPasswordPrompt { get; set; }

        public byte[] PreConnectionBlob { get; set; }

        public string RemoteCommand { get; set; }

        public string Answerback { get; set; }

        public string OverrideTerminalName { get; set; }

        public TerminalEncoding Encoding { get; set; }

        public TerminalAutoWrap AutoWrap { get; set; }

        public TerminalLocalEcho LocalEcho { get; set; }

        public bool ForceNonDestructiveBackspace { get; set; }

        public bool ImplicitCRinLF { get; set; }

        public bool ImplicitLFinCR { get; set; }

        [DefaultValue(2000)]
        public int MaxScrollbackLines { get; set; } = 2000;

        public TerminalCursorKeyMode CursorKeyMode { get; set; }

        public TerminalBackspaceKeyMode BackspaceKeyMode { get; set; }

        public TerminalHomeEndKeyMode HomeEndKeyMode { get; set; }

        public TerminalFunctionKeysMode FunctionKeysMode { get; set; }

        public TerminalKeypadMode KeypadMode { get; set; }

        public DefaultBoolean DisableKeypadMode { get; set; }

        public DefaultBoolean InteractiveAuthOnTerminal { get; set; }

        public DefaultBoolean ResetScrollOnDisplay { get; set; }

        public TerminalFontMode FontMode { get; set; }

        public string Font { get; set; }

        public int FontSize { get; set; }

        public string FontMac { get; set; }

        public int FontSizeMac { get; set; }

        public TerminalColorMode ColorMode { get; set; }

        public TerminalColorList ColorList { get; set; } = new TerminalColorList();

        public TerminalCustomKeyMap[] CustomKeyMaps { get; set; }

        public int VerboseLevel { get; set; }

        public bool ShowLogs { get; set; }

        public bool CloseOnDisconnect { get; set; }

        public bool EnableLogging { get; set; }

        public TerminalLogMode LogMode { get; set; }

        public string LogPath { get; set; }

        public string LogFilename { get; set; }

        public TerminalLogPathType LogPathType { get; set; }

        public bool EnableTCPKeepalives { get; set; }

        public bool LocallyManagedTCPKeepalive { get; set; }

        public int TCPKeepaliveInterval { get; set; }

        public bool TCPDisableNagle { get; set; }

        public string PingCharacter { get; set; }

        public int PasteDelay { get; set; }

        public string AfterConnectMacros { get; set; }

        public string AfterConnectMacrosMore { get; set; }

        public int AfterConnectMacroDelay { get; set; }

        public bool AfterConnectMacroEnterAfterCommand { get; set; }

        public bool GssApiAuthentication { get; set; }

        public bool GssApiCredentialDelegation { get; set; }

        public bool SkipEnvironmentVariableSetup { get; set; }

        public TelnetTerminalProxyType ProxyType { get; set; }

        public ProxyMode ProxyMode { get; set; }

        public string LinkedProxyID { get; set; }

        public string ProxyHost { get; set; }

        public int ProxyHostPort { get; set; }

        public string ProxyUsername { get; set; }

        public string ProxyPassword { get; set; }

        public string ProxyCredentialConnectionID { get; set; }

        public string ProxyExcludedHosts { get; set; }

        public bool ProxyLocalHostConnections { get; set; }

        public TelnetTerminalDnsLookupType ProxyDnsLookupType { get; set; }

        public string ProxyLocalCommand { get; set; }

        public string ProxyTelnetCommand { get; set; }

        public bool UseSSHGateway { get; set; }

        public string SSHGatewayHost { get; set; }

        public int SSHGatewayPort { get; set; }

        public CredentialModeInfo SSHGatewayCredentialModeInfo { get; set; } = new CredentialModeInfo();

        public PrivateKeyType SSHGatewayPrivateKeyType { get; set; }

        public string SSHGatewayPrivateKeyConnectionID { get; set; }

        public string SSHGatewayPrivateKeyFileName { get; set; }

        public string SSHGatewayPrivateKeyData { get; set; }

        public string SSHGatewayPrivateKeyPassPhrase { get; set; }

        public bool SSHGatewayPrivateKeyPromptForPassPhrase { get; set; }

        public TerminalSSHGateway[] SSHGateways { get; set; }

        public bool UseX11Forwarding { get; set; }

        public string X11AuthorityFilePath { get; set; }

        public string X11DisplayLocation { get; set; }

        public Protocols.X11AuthenticationProtocol X11Protocol { get; set; }

        public bool UseSmartcard { get; set; }

        public string SmartcardPin { get; set; }

        public TerminalAlgorithmSupportMode AlgorithmSupportMode { get; set; }

        public string SshAlgorithmCipherList { get; set; }

        public string SshAlgorithmHostKeyList { get; set; }

        public string SshAlgorithmKexList { get; set; }

        public string SshAlgorithmMacList { get; set; }

        public string SerialLine { get; set; }

        public int SerialSpeed { get; set; } = 9600;

        public int SerialDataBits { get; set; } = 8;

        public int SerialStopBits { get; set; } = 1;

        public SerialFlowControlMode SerialFlowControl { get; set; }

        public SerialParityMode SerialParity { get; set; }

        public TerminalColorList GetColorList()
        {
            return ColorList;
        }

        public CredentialModeInfo GetSSHGatewayCredentialModeInfo()
        {
            return SSHGatewayCredentialModeInfo;
        }

        public DataPrivateKey ToSSHGatewayPrivateKey()
        {
            return new DataPrivateKey { PrivateKeyType = SSHGatewayPrivateKeyType, PrivateKeyFileName = SSHGatewayPrivateKeyFileName, PrivateKeyData = SSHGatewayPrivateKeyData, PrivateKeyPassPhrase = SSHGatewayPrivateKeyPassPhrase, PrivateKeyPromptForPassPhrase = SSHGatewayPrivateKeyPromptForPassPhrase };
        }
    }

    /// <summary>
    /// The settings of a terminal entry of the PuTTY kind.
    /// </summary>
    public class PuttyConnection : PrivateKeyHolder
    {
        public bool UseSession { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }

        public string SessionHost { get; set; }

        public int SessionPort { get; set; }

        public string LoginName { get; set; }

        public string SessionLoginName { get; set; }

        public string Password { get; set; }

        public string SessionPassword { get; set; }

        public bool AlwaysAskForPassword { get; set; }

        public InternetProtocol InternetProtocol { get; set; }

        public string[] PortFowardingArray { get; set; }

        public bool UseProxy { get; set; }

        public TelnetProxyType ProxyType { get; set; }

        public string ProxyUrl { get; set; }

        public int ProxyPort { get; set; } = 3128;

        public string ProxyUserName { get; set; }

        public string ProxyPassword { get; set; }

        public bool Verbose { get; set; }

        public string FontName { get; set; } = "6x11_from_cola";

        public int FontSize { get; set; } = 10;

        public string Scripting { get; set; }

        public string ScriptingMore { get; set; }

        public int ScriptingDelay { get; set; }

        public bool ScriptingEnterAfterCommand { get; set; }

        public string TerminalName { get; set; }

        public string TelnetEncoding { get; set; } = string.Empty;

        public TelnetAutoWrapMode AutoWrap { get; set; }

        public bool LocalEcho { get; set; }

        public bool ForceNonDestructiveBackspace { get; set; }

        public bool ImplicitCarriageReturnInLineFeed { get; set; }

        public int HistoryMaxLength { get; set; } = 256;

        public TelnetCursorKeyMode CursorKeyMode { get; set; }

        public TelnetBackspaceSequence BackspaceSequence { get; set; }

        public TelnetHomeEndKeysMode HomeEndKeysMode { get; set; }

        public TelnetFunctionKeysMode FunctionKeysMode { get; set; }

        public int KeepAliveInterval { get; set; }

        public TelnetRecordingMode RecordingMode { get; set; }

        public string RecordingFileName { get; set; }
    }

    /// <summary>
    /// The settings of an entry of the external terminal program's kind.
    /// </summary>
    public class ITermConnection
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string SafePassword { get; set; }

        public bool LogSessions { get; set; }

        public bool CloseWindowOnDisconnect { get; set; }

        public string LogDirectory { get; set; }

        public string TerminalName { get; set; }

        public string FontName { get; set; }

        public int FontSize { get; set; }

        public PrivateKeyType PrivateKeyType { get; set; }

        public string PrivateKeyFileName { get; set; }

        public string PrivateKeyPassPhrase { get; set; }

        public List<string> PortForwardings { get; set; } = new List<string>();
    }

    public class ProxyTunnelConnection
    {
        public ProxyTunnelType ProxyType { get; set; }

        public string ProxyHost { get; set; }

        public int ProxyPort { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
