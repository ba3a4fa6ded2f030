using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using AppKit;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace Daldevel.Protocols
{
    public enum TriState { Auto, On, Off }

    public enum KeyType { ESCO, VT100, Linux, XTerm_r6, VT400, SCO }

    public enum NetworkFamilyHint { Automatic, IPv4, IPv6 }

    public enum ProxyResolveHint { Default, Local, Remote }

    public enum ProxyType { None, Socks4, Socks5, HttpProxy, Local, Http = HttpProxy }

    public enum SerialFlowControl { None, XonXoff, RtsCts, Dtr }

    public enum SerialParity { None, Odd, Even, Mark, Space }

    public enum X11AuthenticationProtocol { Default, MIT, XDM, MacOSX }

    public enum SshTerminalConnectionEventCode { Unknown, InvalidCommandLine, PrivateKeyError, TunnelNotFound, ConnectionNotFound, PasswordAuthenticationFailed }

    public enum TerminalKeys { None, BackSpace, Tab, Clear, Enter, Pause, Escape, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, PrintScreen, Home, Up, Down, Left, Right, End, PageUp, PageDown, Insert, Delete }

    [Flags]
    public enum TerminalModifier { None = 0, Alt = 1, Ctrl = 2, Shift = 4 }

    /// <summary>
    /// A key of the keyboard mapped to the bytes the terminal sends for it.
    /// </summary>
    public class TerminalKeyMap
    {
        public TerminalKeyMap(TerminalKeys key, TerminalModifier modifier, byte[] sequence)
        {
            Key = key;
            Modifier = modifier;
            Sequence = sequence;
        }

        public TerminalKeys Key { get; }

        public TerminalModifier Modifier { get; }

        public byte[] Sequence { get; }
    }

    /// <summary>
    /// Words of the terminal's text shown in other colors.
    /// </summary>
    public class SyntaxColoring
    {
        public List<Item> Items { get; } = new List<Item>();

        public class Item
        {
            public Item(string keyword, int foreground, int background, bool completeWord, bool caseSensitive, bool underlined, bool regex)
            {
                Keyword = keyword;
                Foreground = foreground;
                Background = background;
                CompleteWord = completeWord;
                CaseSensitive = caseSensitive;
                Underlined = underlined;
                Regex = regex;
            }

            public string Keyword { get; }

            public int Foreground { get; }

            public int Background { get; }

            public bool CompleteWord { get; }

            public bool CaseSensitive { get; }

            public bool Underlined { get; }

            public bool Regex { get; }
        }
    }

    public static class DaldevelProtocols
    {
        public static string[] Pkcs11ProviderPaths { get; set; }
    }

    public static class DaldevelProtocolsHelper
    {
        /// <summary>
        /// The bytes of a key map's sequence: C escapes (\e, \r, \n, \t, \xHH) and ^X for control keys.
        /// </summary>
        public static byte[] SequenceFromString(string sequence)
        {
            var bytes = new List<byte>();
            var text = sequence ?? string.Empty;
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    var next = text[++i];
                    switch (next)
                    {
                        case 'e':
                            bytes.Add(27);
                            break;
                        case 'r':
                            bytes.Add(13);
                            break;
                        case 'n':
                            bytes.Add(10);
                            break;
                        case 't':
                            bytes.Add(9);
                            break;
                        case 'x' when i + 2 < text.Length:
                            bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                            i += 2;
                            break;
                        default:
                            bytes.Add((byte)next);
                            break;
                    }
                }
                else if (c == '^' && i + 1 < text.Length)
                {
                    bytes.Add((byte)(char.ToUpperInvariant(text[++i]) & 0x1f));
                }
                else
                {
                    bytes.AddRange(Encoding.UTF8.GetBytes(c.ToString()));
                }
            }

            return bytes.ToArray();
        }
    }

    /// <summary>
    /// The algorithms an SSH terminal may negotiate; those switched off are left out.
    /// </summary>
    public class SshAlgorithms
    {
        public Dictionary<string, bool> Ciphers { get; } = new Dictionary<string, bool>();

        public Dictionary<string, bool> HostKeys { get; } = new Dictionary<string, bool>();

        public Dictionary<string, bool> Kex { get; } = new Dictionary<string, bool>();

        public Dictionary<string, bool> Macs { get; } = new Dictionary<string, bool>();

        public void SetCipherEnable(string name, bool enable) => Ciphers[name] = enable;

        public void SetHostKeyEnable(string name, bool enable) => HostKeys[name] = enable;

        public void SetKexEnable(string name, bool enable) => Kex[name] = enable;

        public void SetMacEnable(string name, bool enable) => Macs[name] = enable;

        internal void Apply(ConnectionInfo info)
        {
            Remove(info.Encryptions, Ciphers);
            Remove(info.HostKeyAlgorithms, HostKeys);
            Remove(info.KeyExchangeAlgorithms, Kex);
            Remove(info.HmacAlgorithms, Macs);
        }

        private static void Remove<T>(IDictionary<string, T> algorithms, Dictionary<string, bool> settings)
        {
            foreach (var name in settings.Where(s => !s.Value).Select(s => s.Key))
            {
                algorithms.Remove(name);
            }
        }
    }

    /// <summary>
    /// An SSH host the terminal goes through on its way to the host.
    /// </summary>
    public class SshJump
    {
        public string Host { get; set; }

        public int Port { get; set; } = 22;

        public string User { get; set; }

        public SecretString Password { get; set; }

        public string KeyData { get; set; }

        public string KeyFilePath { get; set; }

        public SecretString KeyFilePassword { get; set; }
    }

    /// <summary>
    /// The client's terminal: the settings of its screen and keyboard, and the text the host sent
    /// (this engine keeps it as text; there is no screen to draw it on). Send writes to the host.
    /// </summary>
    public abstract class Xterm : IDaldevelTerminal
    {
        private readonly StringBuilder received = new StringBuilder();

        public static bool CopyAsPlainText { get; set; }

        public static bool AutoCopy { get; set; }

        public string TerminalType { get; set; } = "xterm";

        public string Answerback { get; set; }

        public bool TextAntialiasing { get; set; }

        public string CodePage { get; set; }

        public bool AutoWrapMode { get; set; }

        public TriState LocalEcho { get; set; }

        public bool NoDestructiveBackspace { get; set; }

        public bool CRImpliesLF { get; set; }

        public bool LFImpliesCR { get; set; }

        public int BackscrollMax { get; set; }

        public bool ApplicationCursorKeys { get; set; }

        public bool NoApplicationKeys { get; set; }

        public bool ApplicationKeypad { get; set; }

        public bool BackspaceIsDelete { get; set; }

        public bool RXVTHomeEnd { get; set; }

        public KeyType FunctionKeys { get; set; }

        public string DoubleClickDelimiters { get; set; }

        public int PingInterval { get; set; }

        public string PingText { get; set; }

        public bool ResetScrollOnDisplay { get; set; }

        public bool PasteOnRightClick { get; set; }

        public bool PreserveFormatingOnCopy { get; set; }

        public bool SendScrollWheel { get; set; }

        public int PasteDelay { get; set; }

        public SyntaxColoring SyntaxColoring { get; } = new SyntaxColoring();

        public TerminalKeyMap[] KeyMaps { get; set; }

        public NSColor DefaultBackground { get; set; }

        public NSColor DefaultForeground { get; set; }

        public NSColor CursorBackground { get; set; }

        public NSColor CursorForeground { get; set; }

        public NSColor[] TerminalColors { get; } = new NSColor[16];

        public string FontName { get; private set; }

        public int FontSize { get; private set; }

        public short VerboseLevel { get; set; }

        public bool LogToTerminal { get; set; } = true;

        public NetworkFamilyHint InternetProtocol { get; set; }

        public string Host { get; set; }

        public string User { get; set; }

        public SecretString Password { get; set; }

        public string ProxyHost { get; set; }

        public int ProxyPort { get; set; }

        public string ProxyUser { get; set; }

        public SecretString ProxyPassword { get; set; }

        public ProxyResolveHint ProxyResolveHint { get; set; }

        public string ProxyConnectCommand { get; set; }

        public Func<string, string> Localize { get; private set; }

        /// <summary>
        /// The log of the connection (what the engine did, at the verbose level asked).
        /// </summary>
        public List<string> Log { get; } = new List<string>();

        public bool IsConnected { get; protected set; }

        /// <summary>
        /// What the host sent so far.
        /// </summary>
        public string Text
        {
            get
            {
                lock (received)
                {
                    return received.ToString();
                }
            }
        }

        public event EventHandler<SshTerminalConnectionEventCode> ConnectionFailed;

        public void SetFont(string name, int size)
        {
            FontName = name;
            FontSize = size;
        }

        public void LocalizeContextMenu(Func<string, string> localize)
        {
            Localize = localize;
        }

        public abstract void Connect();

        public abstract void Disconnect();

        public abstract void Send(string text);

        /// <summary>
        /// Waits until the host's text holds the value (or the time is out).
        /// </summary>
        public bool WaitFor(string value, int milliseconds)
        {
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (DateTime.UtcNow < end)
            {
                if (Text.Contains(value))
                {
                    return true;
                }

                Thread.Sleep(50);
            }

            return Text.Contains(value);
        }

        protected void Received(string text)
        {
            lock (received)
            {
                received.Append(text);
            }
        }

        protected void WriteLog(int level, string message)
        {
            if (level <= Math.Max(1, (int)VerboseLevel))
            {
                Log.Add(message);
            }
        }

        protected void Fail(SshTerminalConnectionEventCode code, string message)
        {
            WriteLog(1, message);
            ConnectionFailed?.Invoke(this, code);
        }
    }

    /// <summary>
    /// A terminal on an SSH shell (the SSH library carries the session): password, key file, key
    /// text or the key agent's keys, jump hosts, tunnels and a remote command.
    /// </summary>
    public class XtermSsh : Xterm
    {
        private readonly List<Action<SshClient>> tunnels = new List<Action<SshClient>>();
        private readonly List<IDisposable> opened = new List<IDisposable>();
        private SshClient client;
        private ShellStream shell;

        public int Port { get; set; } = 22;

        public byte[] PreConnectionBlob { get; set; }

        public string ExpectedPasswordPrompt { get; set; }

        public bool UseAgent { get; set; }

        public bool AgentForwarding { get; set; }

        public string KeyData { get; set; }

        public string KeyFilePath { get; set; }

        public SecretString KeyFilePassword { get; set; }

        public SshJump[] Jumps { get; set; }

        public bool TcpKeepAlive { get; set; }

        public bool GssapiAuthentication { get; set; }

        public bool GssapiDelegation { get; set; }

        public string RemoteCommand { get; set; }

        public bool InteractiveAuthOnTerminal { get; set; }

        public bool SkipEnvironmentVariableSetup { get; set; }

        public bool TcpDisableNagle { get; set; }

        public ProxyType ProxyType { get; set; }

        public string X11AuthorityFile { get; set; }

        public string X11Authentication { get; set; }

        public string X11Display { get; set; }

        public bool X11Forwarding { get; set; }

        public bool TrySmartCardCertificateAuthentication { get; set; }

        public SecretString Pin { get; set; }

        public SshAlgorithms SelectedAlgorithms { get; set; }

        public void ClearAllTunnels()
        {
            tunnels.Clear();
        }

        public void AddForwardTunnel(int sourcePort, string source, int destinationPort, string destination)
        {
            tunnels.Add(c => Start(c, new ForwardedPortLocal(source, (uint)sourcePort, destination, (uint)destinationPort)));
        }

        public void AddReverseTunnel(int sourcePort, string source, int destinationPort, string destination)
        {
            tunnels.Add(c => Start(c, new ForwardedPortRemote(source, (uint)sourcePort, destination, (uint)destinationPort)));
        }

        public void AddDynamicTunnel(int sourcePort, string source)
        {
            tunnels.Add(c => Start(c, new ForwardedPortDynamic(source, (uint)sourcePort)));
        }

        public override void Connect()
        {
            string host = null;
            var port = Port;
            try
            {
                var jumps = Jumps ?? new SshJump[0];
                for (var i = 0; i < jumps.Length; i++)
                {
                    var jump = jumps[i];
                    var jumpClient = new SshClient(Info(host ?? jump.Host, host == null ? jump.Port : port, jump.User, jump.Password, jump.KeyFilePath, jump.KeyData, jump.KeyFilePassword));
                    jumpClient.Connect();
                    opened.Add(jumpClient);
                    var forward = i + 1 < jumps.Length ? new ForwardedPortLocal("127.0.0.1", 0, jumps[i + 1].Host, (uint)jumps[i + 1].Port) : new ForwardedPortLocal("127.0.0.1", 0, Host, (uint)Port);
                    jumpClient.AddForwardedPort(forward);
                    forward.Start();
                    WriteLog(1, string.Format("Through {0}@{1}:{2}", jump.User, jump.Host, jump.Port));
                    host = "127.0.0.1";
                    port = (int)forward.BoundPort;
                }

                client = new SshClient(Info(host ?? Host, port, User, Password, KeyFilePath, KeyData, KeyFilePassword));
                client.KeepAliveInterval = TcpKeepAlive ? TimeSpan.FromSeconds(60) : client.KeepAliveInterval;
                client.Connect();
            }
            catch (SshAuthenticationException ex)
            {
                Fail(Password != null ? SshTerminalConnectionEventCode.PasswordAuthenticationFailed : SshTerminalConnectionEventCode.PrivateKeyError, ex.Message);
                return;
            }
            catch (Exception ex) when (ex is SshException || ex is System.Net.Sockets.SocketException || ex is IOException || ex is ArgumentException)
            {
                Fail(ex is ArgumentException || ex is SshPassPhraseNullOrEmptyException ? SshTerminalConnectionEventCode.PrivateKeyError : SshTerminalConnectionEventCode.ConnectionNotFound, ex.Message);
                return;
            }

            WriteLog(1, string.Format("Connected to {0}@{1}:{2} ({3})", User, Host, Port, client.ConnectionInfo.ServerVersion));
            foreach (var tunnel in tunnels)
            {
                tunnel(client);
            }

            IsConnected = true;
            if (!string.IsNullOrEmpty(RemoteCommand))
            {
                using (var command = client.RunCommand(RemoteCommand))
                {
                    Received(command.Result + command.Error);
                }

                return;
            }

            shell = client.CreateShellStream(TerminalType ?? "xterm", 80, 24, 800, 600, 4096);
            shell.DataReceived += (sender, e) => Received((CodePage == null ? Encoding.UTF8 : Encoding.GetEncoding(CodePage)).GetString(e.Data));
        }

        public override void Send(string text)
        {
            if (shell == null)
            {
                throw new InvalidOperationException("The terminal is not connected.");
            }

            shell.Write(text);
            shell.Flush();
        }

        public override void Disconnect()
        {
            shell?.Dispose();
            shell = null;
            client?.Disconnect();
            client?.Dispose();
            client = null;
            foreach (var item in opened)
            {
                item.Dispose();
            }

            opened.Clear();
            IsConnected = false;
        }

        private ConnectionInfo Info(string host, int port, string user, SecretString password, string keyFile, string keyData, SecretString keyPassword)
        {
            var methods = new List<AuthenticationMethod>();
            var keys = new List<IPrivateKeySource>();
            if (UseAgent)
            {
                keys.AddRange(DAgent.UseKeys(host));
            }
            else if (!string.IsNullOrEmpty(keyFile))
            {
                keys.Add(keyPassword == null ? new PrivateKeyFile(keyFile) : new PrivateKeyFile(keyFile, keyPassword.ToString()));
            }
            else if (!string.IsNullOrEmpty(keyData))
            {
                using (var stream = new MemoryStream(Encoding.ASCII.GetBytes(keyData)))
                {
                    keys.Add(keyPassword == null ? new PrivateKeyFile(stream) : new PrivateKeyFile(stream, keyPassword.ToString()));
                }
            }

            if (keys.Count > 0)
            {
                methods.Add(new PrivateKeyAuthenticationMethod(user, keys.ToArray()));
            }

            if (password != null)
            {
                methods.Add(new PasswordAuthenticationMethod(user, password.ToString()));
            }

            if (methods.Count == 0)
            {
                methods.Add(new NoneAuthenticationMethod(user));
            }

            var info = new ConnectionInfo(host, port, user, methods.ToArray());
            SelectedAlgorithms?.Apply(info);
            return info;
        }

        private void Start(SshClient sshClient, ForwardedPort forward)
        {
            sshClient.AddForwardedPort(forward);
            forward.Start();
            WriteLog(1, "Tunnel " + Describe(forward));
        }

        private static string Describe(ForwardedPort forward)
        {
            switch (forward)
            {
                case ForwardedPortLocal local:
                    return string.Format("{0}:{1} -> {2}:{3}", local.BoundHost, local.BoundPort, local.Host, local.Port);
                case ForwardedPortRemote remote:
                    return string.Format("remote {0}:{1} -> {2}:{3}", remote.BoundHost, remote.BoundPort, remote.Host, remote.Port);
                case ForwardedPortDynamic dynamic:
                    return string.Format("dynamic {0}:{1}", dynamic.BoundHost, dynamic.BoundPort);
                default:
                    return forward.ToString();
            }
        }
    }

    /// <summary>
    /// A terminal on a Telnet host: the settings are kept; this engine makes no Telnet session.
    /// </summary>
    public class XtermTelnet : Xterm
    {
        public int Port { get; set; } = 23;

        public int ProxyType { get; set; }

        public string ProxyExclusion { get; set; }

        public bool ProxyIncludeLocal { get; set; }

        public string ExpectedUserPrompt { get; set; }

        public string ExpectedPasswordPrompt { get; set; }

        public override void Connect()
        {
            Fail(SshTerminalConnectionEventCode.ConnectionNotFound, "Telnet sessions are not part of this engine.");
        }

        public override void Disconnect()
        {
        }

        public override void Send(string text)
        {
            throw new InvalidOperationException("The terminal is not connected.");
        }
    }

    /// <summary>
    /// A terminal on a serial line: the settings are kept; this engine opens no serial port.
    /// </summary>
    public class XtermSerial : Xterm
    {
        public string Port { get; set; }

        public int DataBitCount { get; set; }

        public SerialFlowControl FlowControl { get; set; }

        public SerialParity Parity { get; set; }

        public int BaudRate { get; set; }

        public int StopBitCount { get; set; }

        public override void Connect()
        {
            Fail(SshTerminalConnectionEventCode.ConnectionNotFound, "Serial sessions are not part of this engine.");
        }

        public override void Disconnect()
        {
        }

        public override void Send(string text)
        {
            throw new InvalidOperationException("The terminal is not connected.");
        }
    }
}
