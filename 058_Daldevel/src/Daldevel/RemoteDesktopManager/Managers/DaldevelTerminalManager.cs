/*
 * Translates stored connection settings into live terminal configuration, and converts between
 * connection formats. FromPuttyConnection, FromITermConnection and ToPuttyConnection copy fields
 * between PuTTY-style, iTerm-style and TerminalConnection records. SetupSshTerminal,
 * SetupTelnetTerminal and SetupSerialTerminal push a TerminalConnection onto a terminal control
 * and, past their null checks, each end with ApplyTerminalSettings for the shared display and
 * keyboard settings. Many per-connection values marked Default or None fall back to
 * OptionManager.Options. The setup methods also write static Xterm flags, and SSH setup rewrites
 * the connection's port forwards and resolved gateway keys in place. ExecuteTerminalScript sends
 * commands to an already opened embedded terminal on a background worker.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Daldevel.Protocols;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// All members are static and the class keeps no fields. State lives in the objects passed in,
    /// in OptionManager.Options, and in the static Xterm and DaldevelProtocols settings that the
    /// setup methods write.
    /// </summary>
    public static class DaldevelTerminalManager
    {
        /// <summary>
        /// Returns false when no embedded terminal is open for the connection or when preparing the
        /// commands throws. Otherwise it returns true as soon as the worker starts, so true means
        /// sending has begun, not that any command reached the host. The scripts are first split
        /// into parts, then sent one by one on a BackgroundWorker with a pause after each.
        /// </summary>
        public static bool ExecuteTerminalScript(Connection connection, string[] commands, int delay)
        {
            try
            {
                // Nothing here opens a session: a null result ends the call with false, so a
                // caller must open the embedded terminal before running a script.
                var xterm = TabPanelManager.GetOpenedEmbeddedTerminal(connection);

                if (xterm == null)
                {
                    return false;
                }

                var cmdList = new List<string>();
                // Each script is split at every line that starts with digits followed by an
                // asterisk, and the prefix itself is removed. With Multiline, ^ matches after each
                // newline, so "1*ls\n2*pwd" splits into "", "ls\n" and "pwd", and the newline
                // stays with the part before it. A script without such a prefix passes through as
                // a single part.
                commands.ForEach(script =>
                {
                    Regex.Split(script, @"^\d+\*", RegexOptions.Multiline).ForEach(part =>
                    {
                        cmdList.Add(part);
                    });
                });
                // The flattened parts replace the array in the local parameter before the worker
                // lambda captures it, so the worker sends parts rather than whole scripts.
                // Reassigning the parameter leaves the caller's own array untouched.
                commands = cmdList.ToArray();

                // DoWork runs on a thread-pool thread, so the sends and the pauses between them do
                // not block the caller. No completion handler is attached, so nothing reports back
                // when the last part has been sent.
                var bw = new BackgroundWorker();
                bw.DoWork += (sender, args) =>
                {
                    foreach (var command in commands)
                    {
                        // Variables are expanded per part at send time, on the worker thread,
                        // before the [ENTER] replacement below. A variable whose value contains
                        // [ENTER] is therefore turned into a newline as well, as long as it is not
                        // at the very start of the text.
                        var cmd = VariableManager.ExpandVariables(command);
                        // "[ENTER]" in any letter case becomes a newline only when some character
                        // other than a backslash comes before it, so "ls[ENTER]" is sent as
                        // "ls\n". A token at the very start of the text is never replaced.
                        cmd = Regex.Replace(cmd, @"(?<=[^\\])\[[Ee][Nn][Tt][Ee][Rr]\]", "\n", RegexOptions.Multiline);
                        // Empty and whitespace-only parts are not sent. This includes the leading
                        // empty string the split leaves when a script starts with a numbered
                        // prefix. The pause below still runs for these parts.
                        if (!string.IsNullOrWhiteSpace(cmd))
                        {
                            try
                            {
                                // A failed send is logged and the loop moves on to the next part,
                                // so one failure does not stop the rest of the script.
                                xterm.Send(cmd);
                            }
                            catch (Exception ex)
                            {
                                LogManager.LogSilentError(ex);
                            }
                        }
                        // The delay runs after every part, including the last one and any skipped
                        // ones, so the worker waits out n delays for n parts.
                        UIService.Sleep(delay);
                    }
                };

                bw.RunWorkerAsync();
                return true;
            }
            catch (Exception e)
            {
                // Errors raised before the worker starts, such as during the terminal lookup or
                // the split, are logged through LogSilentError and reported as false.
                LogManager.LogSilentError(e);
                return false;
            }

        }

        /// <summary>
        /// Builds a TerminalConnection from the ITerm settings of a connection, taking host and
        /// port from the connection itself. The passphrase delay is fixed at 1000 instead of being
        /// copied. Port forwardings are parsed from strings shaped as a family digit, a mode letter
        /// and a source, then optionally '=' and a destination.
        /// </summary>
        public static TerminalConnection FromITermConnection(Connection iTermConnection)
        {
            var teconnection = new TerminalConnection();
            teconnection.SafePassword = iTermConnection.ITerm.SafePassword;
            teconnection.Password = iTermConnection.ITerm.Password;
            teconnection.Username = iTermConnection.ITerm.UserName;
            teconnection.Host = iTermConnection.Host;
            teconnection.HostPort = iTermConnection.HostPort;
            teconnection.ShowLogs = iTermConnection.ITerm.LogSessions;
            teconnection.CloseOnDisconnect = iTermConnection.ITerm.CloseWindowOnDisconnect;
            teconnection.LogPath = iTermConnection.ITerm.LogDirectory;
            teconnection.OverrideTerminalName = iTermConnection.ITerm.TerminalName;
            teconnection.Font = iTermConnection.ITerm.FontName;
            teconnection.FontSize = iTermConnection.ITerm.FontSize;
            teconnection.PrivateKeyType = iTermConnection.ITerm.PrivateKeyType;
            teconnection.PrivateKeyFileName = iTermConnection.ITerm.PrivateKeyFileName;
            teconnection.PrivateKeyPassPhrase = iTermConnection.ITerm.PrivateKeyPassPhrase;
            teconnection.PrivateKeyPassPhraseDelay = 1000;

            // ip starts at Both and each forwarding entry overwrites it, so the family of the last
            // entry decides InternetProtocol for the whole connection. With no entries it stays
            // Both.
            var portForwardList = new List<PortForward>();
            var ip = InternetProtocol.Both;
            foreach (string portForward in iTermConnection.ITerm.PortForwardings)
            {
                var pf = new PortForward();

                // Only the first two pieces of the split are read, so anything after a second '='
                // is dropped. Each entry needs at least two characters before '='. A shorter one
                // throws when it is indexed or passed to Substring, and nothing in this method
                // catches that.
                string[] splitted = portForward.Split('=');
                // Any first character other than '4' is read as IPv6, so both '6' and 'x' give
                // IPv6.
                ip = splitted[0][0] == '4' ? InternetProtocol.IPv4 : InternetProtocol.IPv6;

                // Everything after the two leading characters is the source text, and it is also
                // the source port when it parses as an integer. For "6R2222=22", Source is "2222"
                // and SourcePort is 2222. For "4Lhost=22", Source is "host" and SourcePort is 0.
                pf.Source = splitted[0].Substring(2);
                pf.SourcePort = int.TryParse(splitted[0].Substring(2), out var portNum) ? portNum : 0;
                // The mode letter is honoured only when a destination follows '='. Without one,
                // the entry is Dynamic whatever its letter. With one, any letter other than L or R
                // also gives Dynamic.
                if (splitted.Length > 1)
                {
                    switch (splitted[0][1])
                    {
                        case 'L':
                            pf.Mode = PortForwardMode.Normal;
                            break;
                        case 'R':
                            pf.Mode = PortForwardMode.Reverse;
                            break;
                        default:
                            pf.Mode = PortForwardMode.Dynamic;
                            break;
                    }

                    // The whole right-hand side is kept as the destination text. DestinationPort
                    // is set only when that text is a bare integer: "22" gives 22, while "db:5432"
                    // gives 0.
                    pf.Destination = splitted[1];
                    pf.DestinationPort = int.TryParse(splitted[1], out portNum) ? portNum : 0;
                }
                else
                {
                    pf.Mode = PortForwardMode.Dynamic;
                }

                portForwardList.Add(pf);
            }

            teconnection.InternetProtocol = ip;
            teconnection.PortForwards = portForwardList.ToArray();

            return teconnection;
        }

        /// <summary>
        /// Convert a PuTTy Connection to Terminal Connection
        /// </summary>
        /// <param name="puttyConnection">The PuTTY connection info</param>
        /// <returns>The converted connection</returns>
        public static TerminalConnection FromPuttyConnection(PuttyConnection puttyConnection)
        {
            // Builds a TerminalConnection from a PuTTY-style record. Where the record holds both
            // an explicit value and a session value, the explicit one wins for host, password and
            // login name. For the port the rule is reversed: the session port wins whenever it is
            // positive.
            var teconnection = new TerminalConnection();

            teconnection.Host = string.IsNullOrEmpty(puttyConnection.Host) ? puttyConnection.SessionHost : puttyConnection.Host;
            teconnection.HostPort = puttyConnection.SessionPort > 0 ? puttyConnection.SessionPort : puttyConnection.Port;
            teconnection.InternetProtocol = puttyConnection.InternetProtocol;

            teconnection.Password = !string.IsNullOrEmpty(puttyConnection.Password) ? puttyConnection.Password : puttyConnection.SessionPassword;
            teconnection.AlwaysAskForPassword = puttyConnection.AlwaysAskForPassword;

            // Forwardings are colon-separated strings, read by part count. Two parts give
            // destination and port, three put a source port in front, and four put a source host
            // in front of that. For "8080:db:5432" the result is SourcePort 8080, Destination "db"
            // and DestinationPort 5432. A string without any colon is skipped, and port parts that
            // are not integers make Convert.ToInt32 throw out of this method.
            if (!puttyConnection.PortFowardingArray.IsNullOrEmpty())
            {
                var portForwards = new List<PortForward>();
                foreach (var pf in puttyConnection.PortFowardingArray)
                {
                    var port = new PortForward();

                    // <Source Port:Destination Address><PORT>
                    // <Source Host:Source Port:Destination Address><PORT>

                    var args = pf.Split(':');

                    if (args.Length >= 2)
                    {
                        if (args.Length == 2)
                        {
                            port.Destination = args[0];
                            port.DestinationPort = Convert.ToInt32(args[1]);
                        }
                        if (args.Length == 3)
                        {
                            port.SourcePort = Convert.ToInt32(args[0]);
                            port.Destination = args[1];
                            port.DestinationPort = Convert.ToInt32(args[2]);
                        }
                        if (args.Length == 4)
                        {
                            port.Source = args[0];
                            port.SourcePort = Convert.ToInt32(args[1]);
                            port.Destination = args[2];
                            port.DestinationPort = Convert.ToInt32(args[3]);
                        }

                        portForwards.Add(port);
                    }
                }

                // When the PuTTY array is null or empty, PortForwards is not assigned and keeps
                // whatever the new TerminalConnection holds.
                teconnection.PortForwards = portForwards.ToArray();
            }

            // The private key is copied as a whole. The passphrase prompt is turned on only when
            // PuTTY asks for it and no passphrase is stored, so a stored passphrase suppresses the
            // prompt.
            teconnection.SetPrivateKey(puttyConnection.ToPrivateKey());
            teconnection.PrivateKeyPromptForPassPhrase = string.IsNullOrEmpty(puttyConnection.PrivateKeyPassPhrase) && puttyConnection.PrivateKeyPromptForPassPhrase;

            teconnection.ProxyHost = puttyConnection.ProxyUrl;
            // Port 3128 is stored as 0, and ToPuttyConnection turns 0 back into 3128, so 3128
            // round-trips. A port such as 8080 is copied unchanged both ways.
            teconnection.ProxyHostPort = puttyConnection.ProxyPort == 3128 ? 0 : puttyConnection.ProxyPort;
            teconnection.ProxyPassword = puttyConnection.ProxyPassword;

            // Proxy host, port, password and user name are copied whether or not the proxy is
            // enabled. ProxyType, however, is set only when UseProxy is true, and otherwise keeps
            // the new object's value. Proxy types outside the four listed also leave it unchanged.
            if (puttyConnection.UseProxy)
            {
                switch (puttyConnection.ProxyType)
                {
                    case TelnetProxyType.None:
                        teconnection.ProxyType = TelnetTerminalProxyType.None;
                        break;
                    case TelnetProxyType.HTTP:
                        teconnection.ProxyType = TelnetTerminalProxyType.HTTP;
                        break;
                    case TelnetProxyType.SOCKS5:
                        teconnection.ProxyType = TelnetTerminalProxyType.SOCKS5;
                        break;
                    case TelnetProxyType.SOCKS4:
                        teconnection.ProxyType = TelnetTerminalProxyType.SOCKS4;
                        break;
                }
            }

            teconnection.ProxyUsername = puttyConnection.ProxyUserName;

            teconnection.Username = !string.IsNullOrEmpty(puttyConnection.LoginName) ? puttyConnection.LoginName : puttyConnection.SessionLoginName;

            // The verbose flag becomes level 2 or 0. ToPuttyConnection maps any level above 0 back
            // to true.
            teconnection.VerboseLevel = puttyConnection.Verbose ? 2 : 0;
            teconnection.Font = puttyConnection.FontName;
            teconnection.FontSize = Convert.ToInt32(puttyConnection.FontSize);

            teconnection.AfterConnectMacros = puttyConnection.Scripting;
            teconnection.AfterConnectMacrosMore = puttyConnection.ScriptingMore;
            teconnection.AfterConnectMacroDelay = puttyConnection.ScriptingDelay;
            teconnection.AfterConnectMacroEnterAfterCommand = puttyConnection.ScriptingEnterAfterCommand;

            teconnection.OverrideTerminalName = puttyConnection.TerminalName;

            // Any encoding name containing "utf" in any letter case selects UTF8, so "UTF-8" and
            // "utf8" both match. Other names leave Encoding as the new object had it.
            // TelnetEncoding must not be null here, or ToLowerInvariant throws.
            if (puttyConnection.TelnetEncoding.ToLowerInvariant().Contains("utf"))
            {
                teconnection.Encoding = TerminalEncoding.UTF8;
            }

            // Two-state PuTTY values are mapped onto the richer terminal enums, so Default and
            // Auto never come out of this conversion. Only On gives auto-wrap On, and local echo
            // is always forced either on or off.
            teconnection.AutoWrap = puttyConnection.AutoWrap == TelnetAutoWrapMode.On ? TerminalAutoWrap.On : TerminalAutoWrap.Off;
            teconnection.LocalEcho = puttyConnection.LocalEcho ? TerminalLocalEcho.ForceOn : TerminalLocalEcho.ForceOff;
            teconnection.ForceNonDestructiveBackspace = puttyConnection.ForceNonDestructiveBackspace;
            teconnection.ImplicitCRinLF = puttyConnection.ImplicitCarriageReturnInLineFeed;

            teconnection.MaxScrollbackLines = puttyConnection.HistoryMaxLength == 256 ? 2000 : puttyConnection.HistoryMaxLength; // the default macterm is 256, default xterm, RDM, is 2000.
            teconnection.CursorKeyMode = puttyConnection.CursorKeyMode == TelnetCursorKeyMode.Application ? TerminalCursorKeyMode.Application : TerminalCursorKeyMode.Normal;
            teconnection.BackspaceKeyMode = puttyConnection.BackspaceSequence == TelnetBackspaceSequence.Delete ? TerminalBackspaceKeyMode.Delete : TerminalBackspaceKeyMode.Backspace;
            teconnection.HomeEndKeyMode = puttyConnection.HomeEndKeysMode == TelnetHomeEndKeysMode.Linux ? TerminalHomeEndKeyMode.Linux : TerminalHomeEndKeyMode.XTerm;
            // PuTTY function-key modes not listed here leave FunctionKeysMode as the new object
            // had it.
            switch (puttyConnection.FunctionKeysMode)
            {
                case TelnetFunctionKeysMode.VT100:
                    teconnection.FunctionKeysMode = TerminalFunctionKeysMode.VT100;
                    break;
                case TelnetFunctionKeysMode.Linux:
                    teconnection.FunctionKeysMode = TerminalFunctionKeysMode.Linux;
                    break;
                case TelnetFunctionKeysMode.XTerm_R6:
                    teconnection.FunctionKeysMode = TerminalFunctionKeysMode.XTerm_R6;
                    break;
                case TelnetFunctionKeysMode.VT400:
                    teconnection.FunctionKeysMode = TerminalFunctionKeysMode.VT400;
                    break;
                case TelnetFunctionKeysMode.SCO:
                    teconnection.FunctionKeysMode = TerminalFunctionKeysMode.SCO;
                    break;
            }

            // Font and size were already copied above. This block also switches FontMode to Custom
            // for any font name other than "6x11_from_cola", so that exact name leaves FontMode as
            // the new object had it.
            if (puttyConnection.FontName != "6x11_from_cola")
            {
                teconnection.FontMode = TerminalFontMode.Custom;
                teconnection.Font = puttyConnection.FontName;
                teconnection.FontSize = Convert.ToInt32(puttyConnection.FontSize);
            }

            // Keepalives are enabled only for a positive PuTTY interval, which is multiplied by
            // 60: 5 becomes 300. ToPuttyConnection divides by 60 with integer division, so 300
            // comes back as 5 but 90 comes back as 1. Zero or negative intervals leave the
            // keepalive settings untouched.
            if (puttyConnection.KeepAliveInterval > 0)
            {
                teconnection.EnableTCPKeepalives = true;
                teconnection.TCPKeepaliveInterval = puttyConnection.KeepAliveInterval * 60;
            }

            // Both PuTTY recording modes become overwrite-mode logging to an absolute file path.
            // ToPuttyConnection writes back only SSHLogOnly, so RawLogFile does not survive a
            // round trip.
            if (puttyConnection.RecordingMode == TelnetRecordingMode.SSHLogOnly || puttyConnection.RecordingMode == TelnetRecordingMode.RawLogFile)
            {
                teconnection.EnableLogging = true;
                teconnection.LogMode = TerminalLogMode.Overwrite;
                teconnection.LogPath = puttyConnection.RecordingFileName;
                teconnection.LogPathType = TerminalLogPathType.Absolute;
            }

            return teconnection;
        }

        /// <summary>
        /// Chooses a localized message for the event code, with a generic message for any code not
        /// listed, then appends two newlines and the last log message. A null lastLogMessage is
        /// concatenated as an empty string, so the result then ends in the two newlines.
        /// </summary>
        public static string GetTerminalErrorMessage(SshTerminalConnectionEventCode e, string lastLogMessage)
        {
            string message;

            switch (e)
            {
                case SshTerminalConnectionEventCode.InvalidCommandLine:
                    message = MsgResources.FatalErrorPleaseMakeSureYourConnectionSettingsAreValid;
                    break;
                case SshTerminalConnectionEventCode.PrivateKeyError:
                    message = MsgResources.ErrorKeyFileNotFoundOrDenied;
                    break;
                case SshTerminalConnectionEventCode.TunnelNotFound:
                    message = MsgResources.ErrorUnableToEstablishTheTunnelConnectionPleaseMakeSureYourConnectionSettingsAreValid;
                    break;
                case SshTerminalConnectionEventCode.ConnectionNotFound:
                    message = MsgResources.ErrorUnableToEstablishTheConnectionPleaseMakeSureYourConnectionSettingsAreValid;
                    break;
                case SshTerminalConnectionEventCode.PasswordAuthenticationFailed:
                    message = MsgResources.ErrorPasswordAuthenticationDenied;
                    break;
                default:
                    message = MsgResources.ErrorAnUnknownErrorHasOccuredWithTheDaldevelTerminal;
                    break;
            }

            message += "\n\n" + lastLogMessage;
            return message;
        }

        /// <summary>
        /// Resolves the effective keypad mode. An explicit On or Off on the connection wins, and
        /// Default defers to the global terminal option. A global value that is also Default, or
        /// any unlisted value, gives false: the break leaves the inner switch and reaches the final
        /// return false.
        /// </summary>
        private static bool IsKeypadModeActive(TerminalConnection teconnection)
        {
            var keypadMode = teconnection.KeypadMode;
            switch (keypadMode)
            {
                case TerminalKeypadMode.Default:
                    switch (OptionManager.Options.Terminal.KeypadMode)
                    {
                        case TerminalKeypadMode.Default:
                            return false;
                        case TerminalKeypadMode.On:
                            return true;
                        case TerminalKeypadMode.Off:
                            return false;
                    }
                    break;
                case TerminalKeypadMode.On:
                    return true;
                case TerminalKeypadMode.Off:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Only Application turns on application cursor keys. Unlike the keypad, backspace and
        /// several other settings, Default does not consult the global options and simply gives
        /// false.
        /// </summary>
        private static bool IsApplicationCursorKeysActive(TerminalConnection teconnection)
        {
            switch (teconnection.CursorKeyMode)
            {
                case TerminalCursorKeyMode.Default:
                    return false;
                case TerminalCursorKeyMode.Normal:
                    return false;
                case TerminalCursorKeyMode.Application:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Auto-wrap is on unless the connection explicitly says Off, so Default and unknown values
        /// both give true.
        /// </summary>
        private static bool IsAutoWrapActive(TerminalConnection teconnection)
        {
            switch (teconnection.AutoWrap)
            {
                case TerminalAutoWrap.Default:
                    return true;
                case TerminalAutoWrap.On:
                    return true;
                case TerminalAutoWrap.Off:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// A Default on the connection is replaced by the global option. If that is still Default,
        /// or any unlisted value, backspace is treated as Delete. Only an explicit Backspace, on
        /// the connection or globally, gives false.
        /// </summary>
        private static bool IsBackspaceIsDeleteActive(TerminalConnection teconnection)
        {
            var backspaceKeyMode = teconnection.BackspaceKeyMode;
            if (backspaceKeyMode == TerminalBackspaceKeyMode.Default)
            {
                backspaceKeyMode = OptionManager.Options.Terminal.BackspaceKeyMode;
            }
            switch (backspaceKeyMode)
            {
                case TerminalBackspaceKeyMode.Default:
                    return true;
                case TerminalBackspaceKeyMode.Backspace:
                    return false;
                case TerminalBackspaceKeyMode.Delete:
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// None on the connection defers to the global option. Only True enables interactive
        /// authentication on the terminal, so a global None also gives false.
        /// </summary>
        private static bool IsInteractiveAuthOnTerminalActive(TerminalConnection teconnection)
        {
            var defBool = teconnection.InteractiveAuthOnTerminal;
            if (defBool == DefaultBoolean.None)
            {
                defBool = OptionManager.Options.Terminal.InteractiveAuthOnTerminal;
            }
            switch (defBool)
            {
                case DefaultBoolean.True:
                    return true;
                case DefaultBoolean.False:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps the encoding choice to the name string that ApplyTerminalSettings assigns to
        /// CodePage. AutoDetect and any value not listed return null, which is assigned as it is.
        /// </summary>
        private static string GetTerminalEncodingInformation(TerminalConnection teconnection)
        {
            switch (teconnection.Encoding)
            {
                case TerminalEncoding.AutoDetect:
                    return null;
                case TerminalEncoding.UTF8:
                    return "UTF-8";
                case TerminalEncoding.UTF7:
                    return "UTF-7";
                case TerminalEncoding.Unicode:
                    return "Unicode";
                case TerminalEncoding.BigEndianUnicode:
                    return "BigEndianUnicode";
                case TerminalEncoding.UnicodeUTF32:
                    return "UTF-32";
                case TerminalEncoding.JISX0201:
                    return "X0201";
                case TerminalEncoding.JISX0208:
                    return "X0208";
                case TerminalEncoding.JISX0208_1990:
                    return "X0208-1990";
                case TerminalEncoding.JISX0212:
                    return "X0212";
                case TerminalEncoding.JISX0201172:
                    return "JIS_X0212-1990";
                case TerminalEncoding.JISX0213_2000_1:
                    return "X0213-2000-1";
                case TerminalEncoding.JISX0213_2000_2:
                    return "X0213-2000-2";
                case TerminalEncoding.JISX0213_2004_1:
                    return "X0213-2004-1";
                case TerminalEncoding.GB2312:
                    return "GB2312";
                case TerminalEncoding.GBK:
                    return "GBK";
                case TerminalEncoding.GBK_1997:
                    return "GBK-1997";
                case TerminalEncoding.GB18030:
                    return "GB18030";
                case TerminalEncoding.GB18030_2000:
                    return "GB18030-2000";
                case TerminalEncoding.CNS11643:
                    return "CNS 11643";
                case TerminalEncoding.CNS11643_1992:
                    return "CNS 11643-1992";
                case TerminalEncoding.ISO8859_7:
                    return "ISO_8859-7";
                case TerminalEncoding.ISO8859_8:
                    return "ISO_8859-8";
                case TerminalEncoding.ISO8859_8I:
                    return "ISO_8859-8-I";
                case TerminalEncoding.KSC5601_1987:
                    return "KSC_5601-1987";
                case TerminalEncoding.Big5:
                    return "Big5";
                case TerminalEncoding.Big5_HKSCS:
                    return "Big5-HKSCS";
                case TerminalEncoding.Big5_2003:
                    return "Big5-2003";
                case TerminalEncoding.IBM037:
                    return "IBM037";
                case TerminalEncoding.CP273:
                    return "CP273";
                case TerminalEncoding.CP277:
                    return "CP277";
                case TerminalEncoding.CP278:
                    return "CP278";
                case TerminalEncoding.CP280:
                    return "CP280";
                case TerminalEncoding.CP284:
                    return "CP284";
                case TerminalEncoding.CP285:
                    return "CP285";
                case TerminalEncoding.CP290:
                    return "CP290";
                case TerminalEncoding.CP297:
                    return "CP297";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Default, ESCN and any unlisted value all map to ESCO. The other five modes map one to
        /// one.
        /// </summary>
        private static KeyType GetTerminalKeyType(TerminalConnection teconnection)
        {
            switch (teconnection.FunctionKeysMode)
            {
                case TerminalFunctionKeysMode.Default:
                    return KeyType.ESCO;
                case TerminalFunctionKeysMode.ESCN:
                    return KeyType.ESCO;
                case TerminalFunctionKeysMode.VT100:
                    return KeyType.VT100;
                case TerminalFunctionKeysMode.Linux:
                    return KeyType.Linux;
                case TerminalFunctionKeysMode.XTerm_R6:
                    return KeyType.XTerm_r6;
                case TerminalFunctionKeysMode.VT400:
                    return KeyType.VT400;
                case TerminalFunctionKeysMode.SCO:
                    return KeyType.SCO;
                default:
                    return KeyType.ESCO;
            }
        }

        /// <summary>
        /// Default and Auto both give TriState.Auto. Only the two forced modes give On or Off.
        /// </summary>
        private static TriState GetLocalEchoTriState(TerminalConnection teconnection)
        {
            switch (teconnection.LocalEcho)
            {
                case TerminalLocalEcho.Default:
                    return TriState.Auto;
                case TerminalLocalEcho.Auto:
                    return TriState.Auto;
                case TerminalLocalEcho.ForceOn:
                    return TriState.On;
                case TerminalLocalEcho.ForceOff:
                    return TriState.Off;
                default:
                    return TriState.Auto;
            }
        }

        /// <summary>
        /// Both and any unlisted value give NetworkFamilyHint.Automatic. Only an explicit IPv4 or
        /// IPv6 pins the family.
        /// </summary>
        private static NetworkFamilyHint GetTerminalInternetProtocol(TerminalConnection teconnection)
        {
            switch (teconnection.InternetProtocol)
            {
                case InternetProtocol.IPv4:
                    return NetworkFamilyHint.IPv4;
                case InternetProtocol.IPv6:
                    return NetworkFamilyHint.IPv6;
                case InternetProtocol.Both:
                default:
                    return NetworkFamilyHint.Automatic;
            }
        }

        /// <summary>
        /// None on the connection defers to the global option. Only True returns true, and
        /// ApplyTerminalSettings assigns the result to NoApplicationKeys. A None still left after
        /// the fallback gives false.
        /// </summary>
        private static bool IsKeypadModeDisabled(TerminalConnection teconnection)
        {
            var disableKeypadMode = teconnection.DisableKeypadMode;
            if (disableKeypadMode == DefaultBoolean.None)
            {
                disableKeypadMode = OptionManager.Options.Terminal.DisableKeypadMode;
            }

            switch (disableKeypadMode)
            {
                case DefaultBoolean.None:
                    return false;
                case DefaultBoolean.True:
                    return true;
                case DefaultBoolean.False:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only Remote yields ProxyResolveHint.Remote. Local, Default and unlisted values all yield
        /// the Default hint. Both the SSH custom proxy and the Telnet proxy use this mapping.
        /// </summary>
        private static ProxyResolveHint GetTerminalDnsProxyLookup(TerminalConnection teconnection)
        {
            switch (teconnection.ProxyDnsLookupType)
            {
                case TelnetTerminalDnsLookupType.Remote:
                    return ProxyResolveHint.Remote;
                case TelnetTerminalDnsLookupType.Local:
                    return ProxyResolveHint.Default;
                case TelnetTerminalDnsLookupType.Default:
                    return ProxyResolveHint.Default;
                default:
                    return ProxyResolveHint.Default;
            }
        }

        /// <summary>
        /// This works the other way round from most fallbacks here. After deferring None to the
        /// global option, anything except an explicit False gives true, including a global None.
        /// </summary>
        private static bool EnableResetScrollOnDisplay(TerminalConnection teconnection)
        {
            var resetScrollOnDisplay = teconnection.ResetScrollOnDisplay;
            if (resetScrollOnDisplay == DefaultBoolean.None)
            {
                resetScrollOnDisplay = OptionManager.Options.Terminal.ResetScrollOnDisplay;
            }
            switch (resetScrollOnDisplay)
            {
                case DefaultBoolean.None:
                    return true;
                case DefaultBoolean.True:
                    return true;
                case DefaultBoolean.False:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Only XTerm returns true, and the result goes to RXVTHomeEnd. Default and Linux both give
        /// false.
        /// </summary>
        private static bool IsHomeEndKeyMode(TerminalConnection teconnection)
        {
            switch (teconnection.HomeEndKeyMode)
            {
                case TerminalHomeEndKeyMode.Default:
                    return false;
                case TerminalHomeEndKeyMode.Linux:
                    return false;
                case TerminalHomeEndKeyMode.XTerm:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads only the global option, never the connection, and inverts it. False gives
        /// SendScrollWheel true, while True, None and unlisted values give false.
        /// </summary>
        private static bool IsSendScrollWheelEnabled()
        {
            switch (OptionManager.Options.Terminal.ForceScrollHistory)
            {
                case DefaultBoolean.True:
                    return false;
                case DefaultBoolean.False:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// None maps to None and XOnXOff to XonXoff. Any value not listed falls back to XonXoff.
        /// </summary>
        private static SerialFlowControl GetSerialFlowControl(TerminalConnection teconnection)
        {
            switch (teconnection.SerialFlowControl)
            {
                case SerialFlowControlMode.None:
                    return SerialFlowControl.None;
                case SerialFlowControlMode.XOnXOff:
                    return SerialFlowControl.XonXoff;
                case SerialFlowControlMode.Hardware:
                    return SerialFlowControl.XonXoff;
                case SerialFlowControlMode.RTSDTR:
                    return SerialFlowControl.RtsCts;
                case SerialFlowControlMode.DTRDSR:
                    return SerialFlowControl.Dtr;
                default:
                    return SerialFlowControl.XonXoff;
            }
        }

        /// <summary>
        /// Default and any unlisted value give SerialParity.None. The other modes map by name.
        /// </summary>
        private static SerialParity GetSerialParity(TerminalConnection teconnection)
        {
            switch (teconnection.SerialParity)
            {
                case SerialParityMode.Default:
                    return SerialParity.None;
                case SerialParityMode.None:
                    return SerialParity.None;
                case SerialParityMode.Odd:
                    return SerialParity.Odd;
                case SerialParityMode.Even:
                    return SerialParity.Even;
                case SerialParityMode.Mark:
                    return SerialParity.Mark;
                case SerialParityMode.Space:
                    return SerialParity.Space;
                default:
                    return SerialParity.None;
            }
        }

        /// <summary>
        /// Uses the connection's port when it is positive and 22 otherwise, including for a null
        /// connection. HostPort 0 gives 22, and 2222 gives 2222.
        /// </summary>
        private static int GetSSHTerminalPort(TerminalConnection teconnection)
        {
            if (teconnection == null)
                return 22;
            else if (teconnection.HostPort > 0)
                return teconnection.HostPort;

            return 22;
        }

        /// <summary>
        /// Same rule as the SSH port, with 23 as the fallback. HostPort 0 or a null connection
        /// gives 23.
        /// </summary>
        private static int GetTelnetTerminalPort(TerminalConnection teconnection)
        {
            if (teconnection == null)
                return 23;
            else if (teconnection.HostPort > 0)
                return teconnection.HostPort;

            return 23;
        }

        /// <summary>
        /// MacOSX and MIT share the same protocol string. Any other value returns null, and
        /// SetupSshTerminal then leaves X11Authentication unset.
        /// </summary>
        private static string GetX11AuthenticationProtocolString(X11AuthenticationProtocol x11AuthenticationProtocol)
        {
            switch (x11AuthenticationProtocol)
            {
                case X11AuthenticationProtocol.MacOSX:
                case X11AuthenticationProtocol.MIT:
                    return "MIT-MAGIC-COOKIE-1";
                case X11AuthenticationProtocol.XDM:
                    return "XDM-AUTHORIZATION-1";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps custom key-map keys one to one by name. Any key not listed becomes
        /// TerminalKeys.None, which ConnectionKeyMapping still adds as a map entry.
        /// </summary>
        public static Protocols.TerminalKeys GetTerminalKey(TerminalCustomKeyMapKey customKeyMapKey)
        {
            switch (customKeyMapKey)
            {
                case TerminalCustomKeyMapKey.Backspace:
                    return TerminalKeys.BackSpace;
                case TerminalCustomKeyMapKey.Tab:
                    return TerminalKeys.Tab;
                case TerminalCustomKeyMapKey.Clear:
                    return TerminalKeys.Clear;
                case TerminalCustomKeyMapKey.Enter:
                    return TerminalKeys.Enter;
                case TerminalCustomKeyMapKey.Pause:
                    return TerminalKeys.Pause;
                case TerminalCustomKeyMapKey.Escape:
                    return TerminalKeys.Escape;
                case TerminalCustomKeyMapKey.F1:
                    return TerminalKeys.F1;
                case TerminalCustomKeyMapKey.F2:
                    return TerminalKeys.F2;
                case TerminalCustomKeyMapKey.F3:
                    return TerminalKeys.F3;
                case TerminalCustomKeyMapKey.F4:
                    return TerminalKeys.F4;
                case TerminalCustomKeyMapKey.F5:
                    return TerminalKeys.F5;
                case TerminalCustomKeyMapKey.F6:
                    return TerminalKeys.F6;
                case TerminalCustomKeyMapKey.F7:
                    return TerminalKeys.F7;
                case TerminalCustomKeyMapKey.F8:
                    return TerminalKeys.F8;
                case TerminalCustomKeyMapKey.F9:
                    return TerminalKeys.F9;
                case TerminalCustomKeyMapKey.F10:
                    return TerminalKeys.F10;
                case TerminalCustomKeyMapKey.F11:
                    return TerminalKeys.F11;
                case TerminalCustomKeyMapKey.F12:
                    return TerminalKeys.F12;
                case TerminalCustomKeyMapKey.PrintScreen:
                    return TerminalKeys.PrintScreen;
                case TerminalCustomKeyMapKey.Home:
                    return TerminalKeys.Home;
                case TerminalCustomKeyMapKey.Up:
                    return TerminalKeys.Up;
                case TerminalCustomKeyMapKey.Down:
                    return TerminalKeys.Down;
                case TerminalCustomKeyMapKey.Left:
                    return TerminalKeys.Left;
                case TerminalCustomKeyMapKey.Right:
                    return TerminalKeys.Right;
                case TerminalCustomKeyMapKey.End:
                    return TerminalKeys.End;
                case TerminalCustomKeyMapKey.PageUp:
                    return TerminalKeys.PageUp;
                case TerminalCustomKeyMapKey.PageDown:
                    return TerminalKeys.PageDown;
                case TerminalCustomKeyMapKey.Insert:
                    return TerminalKeys.Insert;
                case TerminalCustomKeyMapKey.Delete:
                    return TerminalKeys.Delete;
                default:
                    return TerminalKeys.None;
            }
        }

        private static void ClearAndCreatePortForwards(TerminalConnection teconnection)
        {
            var forwards = new List<PortForward>();
            foreach (var f in teconnection.PortForwards)
            {
                var source = VariableManager.ExpandVariables(f.Source);
                if (string.IsNullOrEmpty(source))
                {
                    source = "0.0.0.0";
                }

                // The stored port is the fallback, and only a result above 0 from ExtractPort
                // replaces it.
                int realPort = f.SourcePort;
                int port = BusinessManager.HelperService.ExtractPort(source, -1);
                source = BusinessManager.HelperService.TrimPort(source);

                if (port > 0)
                {
                    realPort = port;
                }

                var destination = VariableManager.ExpandVariables(f.Destination);
                int destPort = f.DestinationPort;
                port = BusinessManager.HelperService.ExtractPort(destination, -1);
                destination = BusinessManager.HelperService.TrimPort(destination);
                if (port > 0)
                {
                    destPort = port;
                }

                // An entry is dropped when the trimmed source is empty or no source port of at
                // least 1 was found. For example, an entry with SourcePort 0 and no port in its
                // source text disappears from the list. Destination and its port are not checked.
                if (!string.IsNullOrEmpty(source) && realPort >= 1)
                {
                    // The new PortForward keeps the original mode and description, together with
                    // the expanded, trimmed values.
                    forwards.Add(new PortForward(source, realPort, destination, destPort, f.Mode, f.Description));
                }
            }

            teconnection.PortForwards = forwards.ToArray();
        }

        /// <summary>
        /// Replaces the SSH terminal's tunnels with those from the rebuilt forwarding list,
        /// choosing the tunnel kind from each entry's mode. Dynamic tunnels take only a source
        /// address and port.
        /// </summary>
        private static void AddSshTerminalPortForwards(XtermSsh xtermSSH, TerminalConnection teconnection)
        {
            // Clearing comes first, then the list is rebuilt. Only entries that pass
            // ClearAndCreatePortForwards are added afterwards.
            xtermSSH.ClearAllTunnels();

            ClearAndCreatePortForwards(teconnection);

            foreach (var portForward in teconnection.PortForwards)
            {
                switch (portForward.Mode)
                {
                    case PortForwardMode.Normal:
                        // A destination port of 0 becomes 3389 for Normal and Reverse tunnels.
                        // Variables in source and destination are expanded again here, on top of
                        // the expansion already done while rebuilding the list.
                        xtermSSH.AddForwardTunnel((portForward.SourcePort == 0 ? 3390 : (int)portForward.SourcePort),
                            VariableManager.ExpandVariables(string.IsNullOrEmpty(portForward.Source) ? "0.0.0.0" : portForward.Source),
                            (portForward.DestinationPort == 0 ? 3389 : (int)portForward.DestinationPort),
                            VariableManager.ExpandVariables(portForward.Destination));
                        break;
                    case PortForwardMode.Reverse:
                        xtermSSH.AddReverseTunnel((portForward.SourcePort == 0 ? 3390 : (int)portForward.SourcePort),
                            VariableManager.ExpandVariables(string.IsNullOrEmpty(portForward.Source) ? "0.0.0.0" : portForward.Source),
                            (portForward.DestinationPort == 0 ? 3389 : (int)portForward.DestinationPort),
                            VariableManager.ExpandVariables(portForward.Destination ?? string.Empty));
                        break;
                    case PortForwardMode.Dynamic:
                        xtermSSH.AddDynamicTunnel((portForward.SourcePort == 0 ? 3390 : (int)portForward.SourcePort),
                            VariableManager.ExpandVariables(string.IsNullOrEmpty(portForward.Source) ? "0.0.0.0" : portForward.Source));
                        break;
                }
            }
        }

        /// <summary>
        /// Turns a gateway's credential setting into a plain user name and password. Specific
        /// values are copied as they are. Linked, personal and private-vault sources are resolved
        /// on a Credential-type value made from connection.Clone, and its HostUserName and
        /// HostPassword are read back. System credentials come from TemplateManager. A null
        /// setting, Ask, AskPassword and None all yield an empty result, so the gateway gets no
        /// user or password from this step.
        /// </summary>
        private static Daldevel.RemoteDesktopManager.Business.CredentialModeInfo ConnectionCredentialModeToHostCredentialMode(Connection connection, Daldevel.RemoteDesktopManager.Business.CredentialModeInfo credentialMode)
        {
            var credentials = new Daldevel.RemoteDesktopManager.Business.CredentialModeInfo();

            if (credentialMode == null)
            {
                return credentials;
            }

            switch (credentialMode.CredentialSource)
            {
                case CredentialSourceMode.Specific:
                    credentials.UserName = credentialMode.UserName;
                    credentials.Password = credentialMode.Password;
                    break;

                case CredentialSourceMode.InheritedCredential:
                    // The clone becomes a Credential-type connection pointing at the linked
                    // credential entry. PrepareCredentials in Update mode then fills its host user
                    // name and password, which are read back below.
                    var conn = connection.Clone(false, false);
                    conn.ConnectionType = ConnectionType.Credential;
                    conn.ConnectionSubType = null;
                    conn.CredentialDynamicDescription = credentialMode.CredentialDynamicDescription;
                    conn.CredentialDynamicValue = credentialMode.CredentialDynamicValue;
                    conn.CredentialConnectionID = credentialMode.CredentialConnectionID;
                    conn.CredentialConnectionGroup = credentialMode.CredentialConnectionGroup;

                    CredentialTypeManager.PrepareCredentials(conn, credentialMode.CredentialConnectionID, CredentialRepositoryDestination.Kernel, null, CredentialResolveMode.Update);

                    credentials.UserName = conn.HostUserName;
                    credentials.Password = conn.HostPassword;
                    break;

                case CredentialSourceMode.MyPersonalCredentials:
                    var connMy = connection.Clone(false, false);
                    connMy.ConnectionType = ConnectionType.Credential;
                    connMy.ConnectionSubType = null;
                    connMy.CredentialDynamicDescription = credentialMode.CredentialDynamicDescription;
                    connMy.CredentialDynamicValue = credentialMode.CredentialDynamicValue;
                    // Personal credentials go through the personal profile ID. The selected
                    // entry's ID moves into PersonalConnectionID instead of
                    // CredentialConnectionID.
                    connMy.CredentialConnectionID = Connection.PersonalCredentialProfileConnectionID;
                    connMy.PersonalConnectionID = credentialMode.CredentialConnectionID;
                    connMy.CredentialConnectionGroup = credentialMode.CredentialConnectionGroup;

                    var resultMy = CredentialTypeManager.PrepareCredentials(connMy, Connection.PersonalCredentialProfileConnectionID, CredentialRepositoryDestination.Kernel, null, CredentialResolveMode.Update);

                    credentials.UserName = connMy.HostUserName;
                    credentials.Password = connMy.HostPassword;
                    break;

                case CredentialSourceMode.MySystemCredentials:
                    var cred = TemplateManager.ResolveMyDefaultCredentials();
                    credentials.UserName = cred.UserName;
                    credentials.Password = cred.Password;
                    break;
                case CredentialSourceMode.Ask:
                case CredentialSourceMode.AskPassword:
                case CredentialSourceMode.None:
                    break;
                case CredentialSourceMode.PrivateVaultCredentials:
                    var connVault = connection.Clone(false, false);
                    connVault.ConnectionType = ConnectionType.Credential;
                    connVault.ConnectionSubType = null;
                    // The vault lookup uses the search string instead of a connection ID, with the
                    // private-vault profile ID passed as the connection ID.
                    connVault.CredentialPrivateVaultSearchString = credentialMode.PrivateVaultSearchString;

                    var result = CredentialTypeManager.PrepareCredentials(connVault, Connection.PrivateVaultCredentialProfileConnectionID, CredentialRepositoryDestination.Kernel, credentialMode.PrivateVaultSearchString, CredentialResolveMode.Update);

                    credentials.UserName = connVault.HostUserName;
                    credentials.Password = connVault.HostPassword;
                    break;
            }

            return credentials;
        }

        /// <summary>
        /// Applies agent settings and one private key either to the main SSH terminal or, when
        /// gateway is given, to that jump host. Once both arguments are non-null, UseAgent and
        /// AgentForwarding are written to xtermSSH from teconnection, even on gateway calls.
        /// TryAgent then returns before any key is set, for the main host and gateways alike. Data
        /// keys set KeyData and file keys set KeyFilePath; other key types set no key. A non-empty
        /// passphrase is applied whatever the key type.
        /// </summary>
        private static void SetSshTerminalPrivateKey(XtermSsh xtermSSH, TerminalConnection teconnection, DataPrivateKey privateKey, SshJump gateway = null)
        {
            if (teconnection == null || xtermSSH == null)
            {
                return;
            }

            xtermSSH.UseAgent = teconnection.TryAgent;
            xtermSSH.AgentForwarding = teconnection.AllowAgentForwarding;

            if (teconnection.TryAgent)
            {
                return;
            }

            if (privateKey == null || privateKey.PrivateKeyType == PrivateKeyType.None)
            {
                return;
            }

            var privateKeyFile = privateKey.PrivateKeyFileName;

            if (privateKey.PrivateKeyType == PrivateKeyType.Data)
            {
                // Empty key data is stored as null instead of an empty string, on whichever target
                // is chosen. The same holds for an empty file name below.
                if (gateway == null)
                {
                    xtermSSH.KeyData = !string.IsNullOrEmpty(privateKey.PrivateKeyData) ? privateKey.PrivateKeyData : null;
                }
                else
                {
                    gateway.KeyData = !string.IsNullOrEmpty(privateKey.PrivateKeyData) ? privateKey.PrivateKeyData : null;
                }
            }

            if (privateKey.PrivateKeyType == PrivateKeyType.File)
            {
                if (gateway == null)
                {
                    xtermSSH.KeyFilePath = !string.IsNullOrEmpty(privateKeyFile) ? privateKeyFile : null;
                }
                else
                {
                    gateway.KeyFilePath = !string.IsNullOrEmpty(privateKeyFile) ? privateKeyFile : null;
                }
            }

            if (!string.IsNullOrEmpty(privateKey.PrivateKeyPassPhrase))
            {
                if (gateway == null)
                {
                    xtermSSH.KeyFilePassword = !string.IsNullOrEmpty(privateKey.PrivateKeyPassPhrase) ? SecretStringUtils.FromString(privateKey.PrivateKeyPassPhrase) : null;
                }
                else
                {
                    gateway.KeyFilePassword = !string.IsNullOrEmpty(privateKey.PrivateKeyPassPhrase) ? SecretStringUtils.FromString(privateKey.PrivateKeyPassPhrase) : null;
                }
            }
        }

        /// <summary>
        /// Adds one syntax-colouring item per keyword. Each rule's Keyword text is split on
        /// newlines and tabs, and every non-empty piece gets the rule's colours and flags. A
        /// keyword text of "error\r\nfail\twarn" yields three items. Items are appended to the
        /// terminal's existing list, and nothing is removed first.
        /// </summary>
        private static void SetTerminalSyntaxColoring(Xterm xterm)
        {
            foreach (var syn in OptionManager.Options.Terminal.SyntaxHighlightingItemArray)
            {
                foreach (var words in syn.Keyword.Split(new[] { "\n", "\r\n", "\t" }, StringSplitOptions.None))
                {
                    if (!string.IsNullOrEmpty(words))
                    {
                        var item = new SyntaxColoring.Item(words, (int)syn.ForegroundColor, (int)syn.BackgroundColor, syn.IsCompleteWord, syn.IsCaseSensitive, syn.IsUnderlined, syn.IsRegex);
                        xterm.SyntaxColoring.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the default and cursor colours plus all 16 ANSI palette entries, eight normal and
        /// eight bold, from one colour list. Each colour is converted with ToNSColor.
        /// </summary>
        private static void SetTerminalColorSettings(Xterm xterm, TerminalColorList terminalColorList)
        {
            xterm.DefaultBackground = terminalColorList.ColorDefaultBackground.ToNSColor();
            xterm.DefaultForeground = terminalColorList.ColorDefaultForeground.ToNSColor();
            xterm.CursorBackground = terminalColorList.ColorCursorColor.ToNSColor();
            xterm.CursorForeground = terminalColorList.ColorCursorText.ToNSColor();

            xterm.SetColor(SSHTerminalColor.Black, terminalColorList.ColorANSIBlack.ToNSColor());
            xterm.SetColor(SSHTerminalColor.Red, terminalColorList.ColorANSIRed.ToNSColor());
            xterm.SetColor(SSHTerminalColor.Green, terminalColorList.ColorANSIGreen.ToNSColor());
            xterm.SetColor(SSHTerminalColor.Yellow, terminalColorList.ColorANSIYellow.ToNSColor());
            xterm.SetColor(SSHTerminalColor.Blue, terminalColorList.ColorANSIBlue.ToNSColor());
            xterm.SetColor(SSHTerminalColor.Magenta, terminalColorList.ColorANSIMagenta.ToNSColor());
            xterm.SetColor(SSHTerminalColor.Cyan, terminalColorList.ColorANSICyan.ToNSColor());
            xterm.SetColor(SSHTerminalColor.White, terminalColorList.ColorANSIWhite.ToNSColor());
            xterm.SetColor(SSHTerminalColor.BlackBold, terminalColorList.ColorANSIBlackBold.ToNSColor());
            xterm.SetColor(SSHTerminalColor.RedBold, terminalColorList.ColorANSIRedBold.ToNSColor());
            xterm.SetColor(SSHTerminalColor.GreenBold, terminalColorList.ColorANSIGreenBold.ToNSColor());
            xterm.SetColor(SSHTerminalColor.YellowBold, terminalColorList.ColorANSIYellowBold.ToNSColor());
            xterm.SetColor(SSHTerminalColor.BlueBold, terminalColorList.ColorANSIBlueBold.ToNSColor());
            xterm.SetColor(SSHTerminalColor.MagentaBold, terminalColorList.ColorANSIMagentaBold.ToNSColor());
            xterm.SetColor(SSHTerminalColor.CyanBold, terminalColorList.ColorANSICyanBold.ToNSColor());
            xterm.SetColor(SSHTerminalColor.WhiteBold, terminalColorList.ColorANSIWhiteBold.ToNSColor());
        }


        /// <summary>
        /// A Custom font mode uses the connection's FontMac and FontSizeMac; any other mode uses
        /// the global FontMac and FontSizeMac. The plain Font and FontSize fields are not read
        /// here.
        /// </summary>
        private static void SetTerminalFont(TerminalConnection teconnection, Xterm xterm)
        {
            string terminalFontName = teconnection.FontMode == TerminalFontMode.Custom ? teconnection.FontMac : OptionManager.Options.Terminal.FontMac;
            int terminalFontSize = teconnection.FontMode == TerminalFontMode.Custom ? teconnection.FontSizeMac : OptionManager.Options.Terminal.FontSizeMac;

            xterm.SetFont(terminalFontName, terminalFontSize);
        }

        /// <summary>
        /// Applies the display, keyboard and colour settings shared by the SSH, Telnet and serial
        /// setups, resolving each per-connection choice through the helper methods above. Syntax
        /// colouring is skipped for SSH tunnel and port-forward connections. Colours come from the
        /// connection only in Custom colour mode, and the context menu is localised last.
        /// </summary>
        private static void ApplyTerminalSettings(Xterm xterm, Connection connection, TerminalConnection teconnection)
        {
            // The terminal type is replaced only by a non-empty override; otherwise the control
            // keeps its own value.
            if (!string.IsNullOrEmpty(teconnection.OverrideTerminalName))
            {
                xterm.TerminalType = teconnection.OverrideTerminalName;
            }

            xterm.Answerback = teconnection.Answerback;
            // Antialiasing needs the global option to be exactly True; None counts as off.
            xterm.TextAntialiasing = OptionManager.Options.Terminal.AntialiasText == DefaultBoolean.True;
            xterm.CodePage = GetTerminalEncodingInformation(teconnection);
            xterm.AutoWrapMode = IsAutoWrapActive(teconnection);
            xterm.LocalEcho = GetLocalEchoTriState(teconnection);
            xterm.NoDestructiveBackspace = teconnection.ForceNonDestructiveBackspace;
            xterm.CRImpliesLF = teconnection.ImplicitLFinCR;
            xterm.LFImpliesCR = teconnection.ImplicitCRinLF;
            xterm.BackscrollMax = teconnection.MaxScrollbackLines;
            xterm.ApplicationCursorKeys = IsApplicationCursorKeysActive(teconnection);
            xterm.NoApplicationKeys = IsKeypadModeDisabled(teconnection);
            xterm.ApplicationKeypad = IsKeypadModeActive(teconnection);
            xterm.BackspaceIsDelete = IsBackspaceIsDeleteActive(teconnection);
            xterm.RXVTHomeEnd = IsHomeEndKeyMode(teconnection);
            xterm.FunctionKeys = GetTerminalKeyType(teconnection);
            // An empty global delimiter string is passed as null.
            xterm.DoubleClickDelimiters = !string.IsNullOrEmpty(OptionManager.Options.Terminal.DoubleClickDelimiters) ? OptionManager.Options.Terminal.DoubleClickDelimiters : null;

            // PingInterval is set from the keepalive interval only when keepalives are managed
            // locally; otherwise the control keeps its value.
            if (teconnection.LocallyManagedTCPKeepalive)
            {
                xterm.PingInterval = teconnection.TCPKeepaliveInterval;
            }

            if (!string.IsNullOrEmpty(teconnection.PingCharacter))
            {
                // Regex.Unescape turns escapes typed into the setting into real characters. For
                // example, the two characters backslash and r become a single carriage return.
                xterm.PingText = Regex.Unescape(teconnection.PingCharacter);
            }

            xterm.ResetScrollOnDisplay = EnableResetScrollOnDisplay(teconnection);
            xterm.PasteOnRightClick = OptionManager.Options.TerminalPasteOnRightClick;
            xterm.PreserveFormatingOnCopy = OptionManager.Options.TerminalPreserveFormatingOnCopy;
            xterm.SendScrollWheel = IsSendScrollWheelEnabled();
            xterm.PasteDelay = teconnection.PasteDelay;

            if (connection.ConnectionType != ConnectionType.SSHTunnel && connection.ConnectionType != ConnectionType.SSHPortForward)
            {
                SetTerminalSyntaxColoring(xterm);
            }

            SetTerminalFont(teconnection, xterm);

            // Custom key maps are read from connection.Terminal, whichever TerminalConnection the
            // caller passed in as teconnection.
            ConnectionKeyMapping(connection, xterm);

            if (teconnection.ColorMode == TerminalColorMode.Custom)
            {
                SetTerminalColorSettings(xterm, teconnection.GetColorList());
            }
            else
            {
                SetTerminalColorSettings(xterm, OptionManager.Options.GetSSHTerminalColorList());
            }

            // Context-menu texts are translated by key through LocalizationManager.
            xterm.LocalizeContextMenu(key =>
            {
                return LocalizationManager.Source.GetTranslation(key);
            });
        }

        /// <summary>
        /// Replaces the terminal's KeyMaps with one entry per custom key map, converting the key,
        /// the modifier and the sequence text. When the connection has no key maps, the terminal's
        /// existing KeyMaps are left as they are.
        /// </summary>
        private static void ConnectionKeyMapping(Connection connection, Xterm xtermTelnet)
        {
            var keymaps = connection.Terminal.CustomKeyMaps;
            if (keymaps == null)
            {
                return;
            }


            var arg = new SortableBindingList<TerminalKeyMap>();

            foreach (var keymap in keymaps)
            {
                arg.Add(new TerminalKeyMap(GetTerminalKey(keymap.Key), GetTerminalModifier(keymap.Modifier), DaldevelProtocolsHelper.SequenceFromString(keymap.Sequence)));
            }

            xtermTelnet.KeyMaps = arg.ToArray();
        }

        /// <summary>
        /// Setup the Ssh Termianl with the Connection data (for either Embedded Terminal, Interactive, or Script Execution methods)
        /// </summary>
        /// <param name="terminal">The terminal instance running</param>
        /// <param name="entry">The connection info to setup the terminal</param>
        public static void SetupSshTerminal(XtermSsh terminal, Connection entry)
        {
            // A null terminal or entry makes the whole setup a no-op.
            if (terminal == null || entry == null)
            {
                return;
            }
            TerminalConnection teconnection;
            // TerminalMac is used only for SSH tunnel connections outside unified VPN in global
            // VPN mode; every other connection uses Terminal. entry.VPN is read only when the type
            // is SSHTunnel.
            if (entry.ConnectionType == ConnectionType.SSHTunnel && !entry.VPN.UseUnifiedVPN && entry.VPN.Mode == VPNMode.Global)
            {
                teconnection = entry.TerminalMac;
            }
            else
            {
                teconnection = entry.Terminal;
            }

            // CopyAsPlainText and AutoCopy are static on Xterm, so each setup call resets them for
            // every terminal from the current global options.
            Xterm.CopyAsPlainText = OptionManager.Options.TerminalCopyMode == TerminalCopyMode.PlainText;
            Xterm.AutoCopy = OptionManager.Options.TerminalAutoCopySelection;

            terminal.Host = teconnection.Host;

            // The pre-connection blob is read from entry.Terminal even when teconnection is
            // TerminalMac.
            terminal.PreConnectionBlob = entry.Terminal.PreConnectionBlob;

            terminal.Port = GetSSHTerminalPort(teconnection);

            // User and password are assigned only when non-empty, so empty values leave the
            // control's own values in place. The password is converted to a secret string first.
            if (!string.IsNullOrEmpty(teconnection.Username))
            {
                terminal.User = teconnection.Username;
            }

            if (!string.IsNullOrEmpty(teconnection.Password))
            {
                terminal.Password = SecretStringUtils.FromString(teconnection.Password);
            }

            terminal.ExpectedPasswordPrompt = teconnection.ExpectedPasswordPrompt;

            // The main host's key is set before any gateway. The agent flags written here are
            // written again, with the same values, by each gateway call below.
            SetSshTerminalPrivateKey(terminal, teconnection, teconnection.ToPrivateKey());

            // Gateways become SshJump entries in list order. The single SSHGatewayHost fields are
            // used only when the SSHGateways list is null or empty. A gateway port of 0 or less
            // becomes 22.
            if (teconnection.UseSSHGateway)
            {
                var jumpHosts = new List<SshJump>();

                if (teconnection.SSHGateways.IsNullOrEmpty())
                {
                    var ssh = new SshJump();
                    ssh.Host = teconnection.SSHGatewayHost;
                    ssh.Port = teconnection.SSHGatewayPort > 0 ? teconnection.SSHGatewayPort : 22;

                    // Credentials are resolved first. A user name or password override carried by
                    // a resolved private key replaces them afterwards.
                    var cred = ConnectionCredentialModeToHostCredentialMode(entry, teconnection.GetSSHGatewayCredentialModeInfo());
                    if (!string.IsNullOrEmpty(cred.UserName))
                    {
                        ssh.User = cred.UserName;
                    }

                    if (!string.IsNullOrEmpty(cred.Password))
                    {
                        ssh.Password = SecretStringUtils.FromString(cred.Password);
                    }

                    Connection connectionPk = null;
                    // ConnectionAttribute and Connection key types both look up the key's
                    // connection in the data source by SSHGatewayPrivateKeyConnectionID.
                    if (teconnection.SSHGatewayPrivateKeyType == PrivateKeyType.ConnectionAttribute)
                    {
                        connectionPk = EngineCurrencyManager.DataSourceEngine.FindConnection(teconnection.SSHGatewayPrivateKeyConnectionID);
                    }

                    if (teconnection.SSHGatewayPrivateKeyType == PrivateKeyType.Connection)
                    {
                        connectionPk = EngineCurrencyManager.DataSourceEngine.FindConnection(teconnection.SSHGatewayPrivateKeyConnectionID);

                    }

                    // The resolved key is written back into teconnection. The connection ID is
                    // cleared and the key type becomes the resolved type, so this call changes the
                    // stored gateway settings as well as configuring the jump host.
                    if (connectionPk != null)
                    {
                        var pk = PrivateKeyManager.ResolvePrivateKey(connectionPk);

                        teconnection.SSHGatewayPrivateKeyConnectionID = string.Empty;

                        teconnection.SSHGatewayPrivateKeyType = pk.PrivateKeyType;
                        teconnection.SSHGatewayPrivateKeyFileName = VariableManager.ExpandVariables(pk.PrivateKeyFileName);
                        teconnection.SSHGatewayPrivateKeyData = pk.PrivateKeyData;
                        teconnection.SSHGatewayPrivateKeyPassPhrase = pk.PrivateKeyPassPhrase;
                        teconnection.SSHGatewayPrivateKeyPromptForPassPhrase = pk.PrivateKeyPromptForPassPhrase;

                        if (!string.IsNullOrEmpty(pk.PrivateKeyOverrideUsername))
                        {
                            ssh.User = pk.PrivateKeyOverrideUsername;
                        }

                        if (!string.IsNullOrEmpty(pk.PrivateKeyOverridePassword))
                        {
                            ssh.Password = SecretStringUtils.FromString(pk.PrivateKeyOverridePassword);
                        }

                    }

                    // This check runs after the lookup above, so a key that resolved to MyPersonal
                    // there is expanded here too. The personal key's fields likewise overwrite the
                    // stored gateway settings.
                    if (teconnection.SSHGatewayPrivateKeyType == PrivateKeyType.MyPersonal)
                    {
                        var myPk = TemplateManager.CreateMyPersonalPrivateKey(false);
                        teconnection.SSHGatewayPrivateKeyType = myPk.Credentials.PrivateKeyType;
                        teconnection.SSHGatewayPrivateKeyData = myPk.Credentials.PrivateKeyData;
                        teconnection.SSHGatewayPrivateKeyFileName = myPk.Credentials.PrivateKeyFileName;
                        teconnection.SSHGatewayPrivateKeyPassPhrase = myPk.Credentials.PrivateKeyPassPhrase;
                        teconnection.SSHGatewayPrivateKeyPromptForPassPhrase = myPk.Credentials.PrivateKeyPromptForPassPhrase;

                        if (!string.IsNullOrEmpty(myPk.Credentials.PrivateKeyOverrideUsername))
                        {
                            ssh.User = myPk.Credentials.PrivateKeyOverrideUsername;
                        }

                        if (!string.IsNullOrEmpty(myPk.Credentials.PrivateKeyOverridePassword))
                        {
                            ssh.Password = SecretStringUtils.FromString(myPk.Credentials.PrivateKeyOverridePassword);
                        }
                    }


                    // ToSSHGatewayPrivateKey reads the fields just rewritten, so the resolution
                    // steps above must run first. Passing ssh routes the key to this jump host
                    // instead of the main terminal.
                    SetSshTerminalPrivateKey(terminal, teconnection, teconnection.ToSSHGatewayPrivateKey(), ssh);
                    jumpHosts.Add(ssh);
                }
                else
                {
                    foreach (var sshGateway in teconnection.SSHGateways)
                    {
                        var ssh = new SshJump();
                        ssh.Host = sshGateway.Host;
                        ssh.Port = sshGateway.Port > 0 ? sshGateway.Port : 22;

                        var cred = ConnectionCredentialModeToHostCredentialMode(entry, sshGateway.GetCredentialModeInfo());
                        if (!string.IsNullOrEmpty(cred.UserName))
                        {
                            ssh.User = cred.UserName;
                        }

                        if (!string.IsNullOrEmpty(cred.Password))
                        {
                            ssh.Password = SecretStringUtils.FromString(cred.Password);
                        }

                        Connection connectionPk = null;
                        if (sshGateway.PrivateKeyType == PrivateKeyType.ConnectionAttribute)
                        {
                            connectionPk = EngineCurrencyManager.DataSourceEngine.FindConnection(sshGateway.PrivateKeyConnectionID);
                        }

                        if (sshGateway.PrivateKeyType == PrivateKeyType.Connection)
                        {
                            connectionPk = EngineCurrencyManager.DataSourceEngine.FindConnection(sshGateway.PrivateKeyConnectionID);
                        }

                        // PrivateConnection keys are found by name in the private vault, after
                        // variables in the name are replaced against entry. A debug line is logged
                        // only when the name lookup itself returns null. A result without a
                        // connection ID leaves connectionPk null without logging anything.
                        if (sshGateway.PrivateKeyType == PrivateKeyType.PrivateConnection)
                        {
                            var conns = PrivateConnectionManager.FindConnectionIDByName(VariableManager.ReplaceVariables(sshGateway.PrivateKeyPrivateVaultString, entry), ConnectionType.PrivateCredential, CredentialResolverConnectionType.PrivateSenssionCloud);

                            var privateKeyConnectionID = conns?.GetConnectionID();

                            if (privateKeyConnectionID == null)
                            {
                                if (conns == null)
                                {
                                    LogManager.LogDebug("Unable to find private credential connection");
                                }
                            }
                            else
                            {
                                connectionPk = EngineCurrencyManager.PrivateVaultEngine.FindConnection(privateKeyConnectionID);
                            }
                        }

                        if (connectionPk != null)
                        {
                            var pk = PrivateKeyManager.ResolvePrivateKey(connectionPk);

                            // As in the single-gateway branch, the gateway item inside
                            // teconnection is rewritten with the resolved key and its connection
                            // ID is cleared.
                            sshGateway.PrivateKeyConnectionID = string.Empty;

                            sshGateway.PrivateKeyType = pk.PrivateKeyType;
                            sshGateway.PrivateKeyFileName = VariableManager.ExpandVariables(pk.PrivateKeyFileName);
                            sshGateway.PrivateKeyData = pk.PrivateKeyData;
                            sshGateway.PrivateKeyPassPhrase = pk.PrivateKeyPassPhrase;
                            sshGateway.PrivateKeyPromptForPassPhrase = pk.PrivateKeyPromptForPassPhrase;

                            if (!string.IsNullOrEmpty(pk.PrivateKeyOverrideUsername))
                            {
                                ssh.User = pk.PrivateKeyOverrideUsername;
                            }

                            if (!string.IsNullOrEmpty(pk.PrivateKeyOverridePassword))
                            {
                                ssh.Password = SecretStringUtils.FromString(pk.PrivateKeyOverridePassword);
                            }
                        }

                        if (sshGateway.PrivateKeyType == PrivateKeyType.MyPersonal)
                        {
                            var myPk = TemplateManager.CreateMyPersonalPrivateKey(false);
                            sshGateway.PrivateKeyType = myPk.Credentials.PrivateKeyType;
                            sshGateway.PrivateKeyData = myPk.Credentials.PrivateKeyData;
                            sshGateway.PrivateKeyFileName = myPk.Credentials.PrivateKeyFileName;
                            sshGateway.PrivateKeyPassPhrase = myPk.Credentials.PrivateKeyPassPhrase;
                            sshGateway.PrivateKeyPromptForPassPhrase = myPk.Credentials.PrivateKeyPromptForPassPhrase;

                            if (!string.IsNullOrEmpty(myPk.Credentials.PrivateKeyOverrideUsername))
                            {
                                ssh.User = myPk.Credentials.PrivateKeyOverrideUsername;
                            }

                            if (!string.IsNullOrEmpty(myPk.Credentials.PrivateKeyOverridePassword))
                            {
                                ssh.Password = SecretStringUtils.FromString(myPk.Credentials.PrivateKeyOverridePassword);
                            }
                        }

                        SetSshTerminalPrivateKey(terminal, teconnection, sshGateway.ToPrivateKey(), ssh);
                        jumpHosts.Add(ssh);
                    }

                }
                // Jumps is assigned only when gateways are enabled; otherwise the control keeps
                // its existing value.
                terminal.Jumps = jumpHosts.ToArray();
            }

            // Port forwards are added after the jumps are set, and they rewrite
            // teconnection.PortForwards through ClearAndCreatePortForwards.
            AddSshTerminalPortForwards(terminal, teconnection);

            terminal.InternetProtocol = GetTerminalInternetProtocol(teconnection);

            // A level of 0 or less on the connection leaves the terminal's own verbose level.
            if (teconnection.VerboseLevel > 0)
            {
                terminal.VerboseLevel = (short)teconnection.VerboseLevel;
            }

            // Session logging, global or per connection, turns LogToTerminal off and raises a
            // verbose level still below 1 to the configured logging level. With VerboseLevel 0 and
            // a logging level of 2 the terminal ends at 2, while an explicit level of 3 stays 3.
            if (OptionManager.Options.EnableSessionLogging || teconnection.EnableLogging)
            {
                terminal.LogToTerminal = false;
                if (terminal.VerboseLevel < 1)
                {
                    terminal.VerboseLevel = (short)OptionManager.Options.SessionLoggingSSHVerboseLevel;
                }
            }

            terminal.TcpKeepAlive = teconnection.EnableTCPKeepalives;
            terminal.GssapiAuthentication = teconnection.GssApiAuthentication;
            terminal.GssapiDelegation = teconnection.GssApiCredentialDelegation;

            terminal.RemoteCommand = teconnection.RemoteCommand;

            terminal.InteractiveAuthOnTerminal = IsInteractiveAuthOnTerminalActive(teconnection);
            terminal.SkipEnvironmentVariableSetup = teconnection.SkipEnvironmentVariableSetup;
            terminal.TcpDisableNagle = teconnection.TCPDisableNagle;

            //
            // Proxy Settings
            //
            if (teconnection.ProxyType != TelnetTerminalProxyType.None || teconnection.ProxyMode != ProxyMode.None)
            {
                switch (teconnection.ProxyMode)
                {
                    case ProxyMode.Preset:
                        // Preset mode copies a linked proxy entry's tunnel settings. A missing
                        // entry, or one without ProxyTunnel, sets nothing. Tunnel types not listed
                        // leave ProxyType unchanged, while host, port and user are still copied.
                        var conn = EngineCurrencyManager.DataSourceEngine.FindConnection(teconnection.LinkedProxyID);
                        if (conn?.ProxyTunnel != null)
                        {
                            var proxyTunnel = conn.ProxyTunnel;

                            switch (proxyTunnel.ProxyType)
                            {
                                case ProxyTunnelType.None:
                                    terminal.ProxyType = ProxyType.None;
                                    break;
                                case ProxyTunnelType.HTTP:
                                case ProxyTunnelType.HTTPConnect:
                                    terminal.ProxyType = ProxyType.HttpProxy;
                                    break;
                                case ProxyTunnelType.SOCKS5:
                                    terminal.ProxyType = ProxyType.Socks5;
                                    break;
                            }

                            terminal.ProxyHost = proxyTunnel.ProxyHost;
                            terminal.ProxyPort = proxyTunnel.ProxyPort;
                            terminal.ProxyUser = proxyTunnel.Username;
                            if (!string.IsNullOrEmpty(proxyTunnel.Password))
                            {
                                terminal.ProxyPassword = SecretStringUtils.FromString(proxyTunnel.Password);
                            }
                        }

                        break;

                    case ProxyMode.Custom:
                        switch (teconnection.ProxyType)
                        {
                            case TelnetTerminalProxyType.SOCKS4:
                                terminal.ProxyType = ProxyType.Socks4;
                                break;
                            case TelnetTerminalProxyType.HTTP:
                                terminal.ProxyType = ProxyType.HttpProxy;
                                break;
                            case TelnetTerminalProxyType.SOCKS5:
                                terminal.ProxyType = ProxyType.Socks5;
                                break;
                            case TelnetTerminalProxyType.Local:
                                terminal.ProxyType = ProxyType.Local;
                                break;
                        }

                        terminal.ProxyHost = teconnection.ProxyHost;
                        // A proxy port of 0 or less becomes 80: 0 gives 80, and 8080 stays 8080.
                        terminal.ProxyPort = teconnection.ProxyHostPort > 0 ? teconnection.ProxyHostPort : 80;

                        terminal.ProxyResolveHint = GetTerminalDnsProxyLookup(teconnection);

                        terminal.ProxyConnectCommand = teconnection.ProxyLocalCommand;

                        // When a linked credential entry is set, it supplies the proxy user and
                        // password instead of the inline fields. If it does not resolve, neither
                        // value is set.
                        if (!string.IsNullOrEmpty(teconnection.ProxyCredentialConnectionID))
                        {
                            var credential = BusinessManager.ConnectionService.GetCredentialResolved(entry, teconnection.ProxyCredentialConnectionID, CredentialRepositoryDestination.Terminal);
                            if (credential != null)
                            {
                                terminal.ProxyUser = credential.UserName;
                                if (!string.IsNullOrEmpty(credential.Password))
                                {
                                    terminal.ProxyPassword = SecretStringUtils.FromString(credential.Password);
                                }
                            }
                        }
                        else
                        {
                            terminal.ProxyUser = teconnection.ProxyUsername;
                            if (!string.IsNullOrEmpty(teconnection.ProxyPassword))
                            {
                                terminal.ProxyPassword = SecretStringUtils.FromString(teconnection.ProxyPassword);
                            }
                        }

                        break;
                }
            }

            //
            // X11 Forwarding
            //
            if (teconnection.UseX11Forwarding)
            {
                // Once forwarding is on, the authority file path is always copied. Authentication
                // and display are set only when they have a value.
                terminal.X11AuthorityFile = teconnection.X11AuthorityFilePath;
                var x11Authen = GetX11AuthenticationProtocolString(teconnection.X11Protocol);
                if (!string.IsNullOrEmpty(x11Authen))
                {
                    terminal.X11Authentication = x11Authen;
                }

                if (!string.IsNullOrEmpty(teconnection.X11DisplayLocation))
                {
                    terminal.X11Display = teconnection.X11DisplayLocation;
                }

                terminal.X11Forwarding = true;
            }

            // Smart Card
            if (teconnection.UseSmartcard)
            {
                terminal.TrySmartCardCertificateAuthentication = true;

                if (!string.IsNullOrEmpty(OptionManager.Options.Terminal.SmartCardPKCSProviderPathMac))
                {
                    DaldevelProtocols.Pkcs11ProviderPaths = new[] { OptionManager.Options.Terminal.SmartCardPKCSProviderPathMac };
                }

                terminal.Pin = !string.IsNullOrEmpty(teconnection.SmartcardPin) ? SecretStringUtils.FromString(teconnection.SmartcardPin) : null;
            }

            // Custom mode reads the algorithm lists stored on the connection, and Default reads
            // the global option strings. Any other mode leaves SelectedAlgorithms unset.
            if (teconnection.AlgorithmSupportMode == TerminalAlgorithmSupportMode.Custom)
            {
                terminal.SelectedAlgorithms = SshAlgorithmList(teconnection);
            }
            else if (teconnection.AlgorithmSupportMode == TerminalAlgorithmSupportMode.Default)
            {
                var sshAlgoList = SshAlgorithmList(OptionManager.Options.SshAlgorithmCipherString,
                    OptionManager.Options.SshAlgorithmHostKeyString,
                    OptionManager.Options.SshAlgorithmKexString,
                    OptionManager.Options.SshAlgorithmMacString);
                terminal.SelectedAlgorithms = sshAlgoList;
            }

            // The shared settings are applied last, after the connection-specific host,
            // authentication and proxy settings.
            ApplyTerminalSettings(terminal, entry, teconnection);
        }

        /// <summary>
        /// Setup the Telnet Terminal with the Connection data (for either Embedded Terminal, Interactive, or Script Execution methods)
        /// </summary>
        /// <param name="terminal">The terminal instance running</param>
        /// <param name="entry">The connection info to setup the terminal</param>
        public static void SetupTelnetTerminal(XtermTelnet terminal, Connection entry)
        {
            // Telnet setup always reads entry.Terminal, with no TerminalMac branch. Unlike SSH, it
            // passes the proxy port through with no fallback of 80.
            if (terminal == null || entry == null)
            {
                return;
            }

            var teconnection = entry.Terminal;

            Xterm.CopyAsPlainText = OptionManager.Options.TerminalCopyMode == TerminalCopyMode.PlainText;
            Xterm.AutoCopy = OptionManager.Options.TerminalAutoCopySelection;

            terminal.Host = teconnection.Host;

            terminal.Port = GetTelnetTerminalPort(teconnection);

            if (!string.IsNullOrEmpty(teconnection.Username))
            {
                terminal.User = teconnection.Username;
            }

            if (!string.IsNullOrEmpty(teconnection.Password))
            {
                terminal.Password = SecretStringUtils.FromString(teconnection.Password);
            }

            terminal.InternetProtocol = GetTerminalInternetProtocol(teconnection);

            //
            // Proxy Settings
            //
            terminal.ProxyType = (int)teconnection.ProxyType;
            // ProxyType is set from the enum's numeric value even when it is None. The other proxy
            // fields are copied only for a real proxy type.
            if (teconnection.ProxyType != TelnetTerminalProxyType.None)
            {
                terminal.ProxyHost = teconnection.ProxyHost;
                terminal.ProxyPort = teconnection.ProxyHostPort;
                terminal.ProxyUser = teconnection.ProxyUsername;
                terminal.ProxyPassword = teconnection.ProxyPassword.ToSecretString();
                // Proxy exclusions and local-host inclusion are set only on the Telnet terminal;
                // the SSH setup sets neither.
                terminal.ProxyExclusion = teconnection.ProxyExcludedHosts;
                terminal.ProxyIncludeLocal = teconnection.ProxyLocalHostConnections;
                terminal.ProxyResolveHint = GetTerminalDnsProxyLookup(teconnection);
                terminal.ProxyConnectCommand = teconnection.ProxyTelnetCommand;
            }

            // The expected prompts are copied as they are, whether empty or not.
            terminal.ExpectedUserPrompt = teconnection.ExpectedUserPrompt;
            terminal.ExpectedPasswordPrompt = teconnection.ExpectedPasswordPrompt;

            if (teconnection.VerboseLevel > 0)
            {
                terminal.VerboseLevel = (short)teconnection.VerboseLevel;
            }

            // Only the global session-logging option is checked here. teconnection.EnableLogging,
            // which the SSH setup also honours, is not read.
            if (OptionManager.Options.EnableSessionLogging)
            {
                terminal.LogToTerminal = false;
                if (terminal.VerboseLevel < 1)
                {
                    terminal.VerboseLevel = (short)OptionManager.Options.SessionLoggingSSHVerboseLevel;
                }
            }

            ApplyTerminalSettings(terminal, entry, teconnection);
        }

        /// <summary>
        /// Convert a Connection to SshAlgorithmList, based on the TCData available in the connection that select supported ciphers, hostkeys, kex and mac
        /// </summary>
        public static SshAlgorithms SshAlgorithmList(string cipherList, string hostKeyList, string kexList, string macList)
        {
            // Parses four semicolon-separated lists of name=bool entries and enables or disables
            // each named algorithm. For "aes256-ctr=true;3des-cbc=False;junk", the first is
            // enabled, the second disabled, and "junk" is skipped because it has no value. A null
            // list counts as empty.
            var sshAlgorithmsAlgo = new SshAlgorithms();

            foreach (var cipher in cipherList?.Split(';') ?? new string[0])
            {
                // Every failure is swallowed and only that entry is skipped: a missing '=', a
                // value bool.Parse rejects, or an error from SetCipherEnable itself. A trailing
                // ';' leaves an empty entry that is skipped the same way. bool.Parse ignores
                // letter case.
                try
                {
                    var splittedCipher = cipher.Split('=');
                    sshAlgorithmsAlgo.SetCipherEnable(splittedCipher[0], bool.Parse(splittedCipher[1]));
                }
                catch
                { }
            }

            // Host keys, key exchanges and MACs follow the same entry rules as the ciphers above.
            foreach (var hostKey in hostKeyList?.Split(';') ?? new string[0])
            {
                try
                {
                    var splittedHostKey = hostKey.Split('=');
                    sshAlgorithmsAlgo.SetHostKeyEnable(splittedHostKey[0], bool.Parse(splittedHostKey[1]));
                }
                catch
                { }
            }

            foreach (var kex in kexList?.Split(';') ?? new string[0])
            {
                try
                {
                    var splittedKex = kex.Split('=');
                    sshAlgorithmsAlgo.SetKexEnable(splittedKex[0], bool.Parse(splittedKex[1]));
                }
                catch
                { }
            }

            foreach (var mac in macList?.Split(';') ?? new string[0])
            {
                try
                {
                    var splittedMac = mac.Split('=');
                    sshAlgorithmsAlgo.SetMacEnable(splittedMac[0], bool.Parse(splittedMac[1]));
                }
                catch
                { }
            }

            return sshAlgorithmsAlgo;
        }

        /// <summary>
        /// A null connection returns null, which SetupSshTerminal then assigns to
        /// SelectedAlgorithms in Custom mode.
        /// </summary>
        public static SshAlgorithms SshAlgorithmList(TerminalConnection terminalConnection)
        {
            if (terminalConnection == null)
            {
                return null;
            }

            return SshAlgorithmList(terminalConnection.SshAlgorithmCipherList,
                terminalConnection.SshAlgorithmHostKeyList,
                terminalConnection.SshAlgorithmKexList,
                terminalConnection.SshAlgorithmMacList);
        }

        /// <summary>
        /// Convert a Terminal Connection to a PuTTY Connection
        /// </summary>
        /// <param name="terminalConnection">The terminal connection to convert</param>
        /// <returns>The converted connection</returns>
        public static PuttyConnection ToPuttyConnection(TerminalConnection terminalConnection)
        {
            // Builds a PuTTY-style record from a TerminalConnection, mostly as the inverse of
            // FromPuttyConnection. The same port goes into both Port and SessionPort, so reading
            // it back gives that port whichever field is preferred. The 3128 proxy port and the
            // 2000-line scrollback are mapped so they return to the same terminal value.
            var pcconnection = new PuttyConnection();

            pcconnection.UseSession = false;
            pcconnection.Host = terminalConnection.Host;
            pcconnection.Port = terminalConnection.HostPort;
            pcconnection.SessionPort = terminalConnection.HostPort;
            pcconnection.InternetProtocol = terminalConnection.InternetProtocol;

            pcconnection.Password = terminalConnection.Password;
            pcconnection.AlwaysAskForPassword = terminalConnection.AlwaysAskForPassword;

            if (!terminalConnection.PortForwards.IsNullOrEmpty())
            {
                var portForwards = new List<string>();
                foreach (var pf in terminalConnection.PortForwards)
                {
                    // Each forwarding is stored as its ToString text.
                    portForwards.Add(pf.ToString());
                }

                pcconnection.PortFowardingArray = portForwards.ToArray();
            }

            pcconnection.SetPrivateKey(terminalConnection.ToPrivateKey());
            // Mirrors the conversion in FromPuttyConnection: the prompt flag is kept only when no
            // passphrase is stored.
            pcconnection.PrivateKeyPromptForPassPhrase = terminalConnection.PrivateKeyPromptForPassPhrase && string.IsNullOrEmpty(terminalConnection.PrivateKeyPassPhrase);

            pcconnection.ProxyUrl = terminalConnection.ProxyHost;
            // 0 is written as 3128, the inverse of FromPuttyConnection.
            pcconnection.ProxyPort = terminalConnection.ProxyHostPort == 0 ? 3128 : terminalConnection.ProxyHostPort;
            pcconnection.ProxyPassword = terminalConnection.ProxyPassword;

            switch (terminalConnection.ProxyType)
            {
                case TelnetTerminalProxyType.None:
                    pcconnection.ProxyType = TelnetProxyType.None;
                    break;
                case TelnetTerminalProxyType.HTTP:
                    pcconnection.ProxyType = TelnetProxyType.HTTP;
                    break;
                case TelnetTerminalProxyType.SOCKS5:
                    pcconnection.ProxyType = TelnetProxyType.SOCKS5;
                    break;
                case TelnetTerminalProxyType.SOCKS4:
                    pcconnection.ProxyType = TelnetProxyType.SOCKS4;
                    break;
            }

            //Tell to use proxy if proxy type != none.
            if (terminalConnection.ProxyType == TelnetTerminalProxyType.None)
            {
                pcconnection.UseProxy = false;
                pcconnection.ProxyType = TelnetProxyType.HTTP;
            }
            else
            {
                pcconnection.UseProxy = true;
            }

            pcconnection.ProxyUserName = terminalConnection.ProxyUsername;

            pcconnection.LoginName = terminalConnection.Username;

            pcconnection.Verbose = terminalConnection.VerboseLevel > 0;
            pcconnection.FontName = terminalConnection.Font;
            pcconnection.FontSize = terminalConnection.FontSize;

            pcconnection.Scripting = terminalConnection.AfterConnectMacros;
            pcconnection.ScriptingMore = terminalConnection.AfterConnectMacrosMore;
            pcconnection.ScriptingDelay = terminalConnection.AfterConnectMacroDelay;
            pcconnection.ScriptingEnterAfterCommand = terminalConnection.AfterConnectMacroEnterAfterCommand;

            pcconnection.TerminalName = terminalConnection.OverrideTerminalName;

            // Only UTF8 is written back; every other encoding leaves TelnetEncoding as the new
            // record has it.
            if (terminalConnection.Encoding == TerminalEncoding.UTF8)
            {
                pcconnection.TelnetEncoding = "UTF-8";
            }

            // Default is folded into a concrete PuTTY value in each of these settings. That gives
            // auto-wrap On, local echo true, application cursor keys, backspace sending BackSpace,
            // and Linux home/end keys.
            pcconnection.AutoWrap = terminalConnection.AutoWrap == TerminalAutoWrap.Default || terminalConnection.AutoWrap == TerminalAutoWrap.On ? TelnetAutoWrapMode.On : TelnetAutoWrapMode.Off;
            pcconnection.LocalEcho = terminalConnection.LocalEcho == TerminalLocalEcho.Default || terminalConnection.LocalEcho == TerminalLocalEcho.ForceOn;
            pcconnection.ForceNonDestructiveBackspace = terminalConnection.ForceNonDestructiveBackspace;
            pcconnection.ImplicitCarriageReturnInLineFeed = terminalConnection.ImplicitCRinLF;

            // 2000 goes out as 256 and comes back as 2000. Any other length, such as 5000, is
            // copied unchanged both ways.
            pcconnection.HistoryMaxLength = terminalConnection.MaxScrollbackLines == 2000 ? 256 : terminalConnection.MaxScrollbackLines; // same thing for backscroll
            pcconnection.CursorKeyMode = terminalConnection.CursorKeyMode == TerminalCursorKeyMode.Default || terminalConnection.CursorKeyMode == TerminalCursorKeyMode.Application ? TelnetCursorKeyMode.Application : TelnetCursorKeyMode.Normal;
            pcconnection.BackspaceSequence = terminalConnection.BackspaceKeyMode == TerminalBackspaceKeyMode.Default || terminalConnection.BackspaceKeyMode == TerminalBackspaceKeyMode.Backspace ? TelnetBackspaceSequence.BackSpace : TelnetBackspaceSequence.Delete;
            pcconnection.HomeEndKeysMode = terminalConnection.HomeEndKeyMode == TerminalHomeEndKeyMode.Default || terminalConnection.HomeEndKeyMode == TerminalHomeEndKeyMode.Linux ? TelnetHomeEndKeysMode.Linux : TelnetHomeEndKeysMode.XTerm;

            // Default and ESCN function-key modes leave FunctionKeysMode as the new record has it.
            switch (terminalConnection.FunctionKeysMode)
            {
                case TerminalFunctionKeysMode.VT100:
                    pcconnection.FunctionKeysMode = TelnetFunctionKeysMode.VT100;
                    break;
                case TerminalFunctionKeysMode.Linux:
                    pcconnection.FunctionKeysMode = TelnetFunctionKeysMode.Linux;
                    break;
                case TerminalFunctionKeysMode.XTerm_R6:
                    pcconnection.FunctionKeysMode = TelnetFunctionKeysMode.XTerm_R6;
                    break;
                case TerminalFunctionKeysMode.VT400:
                    pcconnection.FunctionKeysMode = TelnetFunctionKeysMode.VT400;
                    break;
                case TerminalFunctionKeysMode.SCO:
                    pcconnection.FunctionKeysMode = TelnetFunctionKeysMode.SCO;
                    break;
            }

            if (terminalConnection.FontMode == TerminalFontMode.Custom)
            {
                pcconnection.FontName = terminalConnection.Font;
                pcconnection.FontSize = terminalConnection.FontSize;
            }

            // Integer division by 60 drops the remainder: 300 gives 5, 90 gives 1, and any
            // interval under 60 gives 0. FromPuttyConnection reads 0 as keepalives off.
            if (terminalConnection.EnableTCPKeepalives)
            {
                pcconnection.KeepAliveInterval = terminalConnection.TCPKeepaliveInterval / 60;
            }

            // Only overwrite-mode logging is written, as SSHLogOnly with the unresolved LogPath.
            // Other log modes leave the recording settings as the new record has them.
            if (terminalConnection.EnableLogging && terminalConnection.LogMode == TerminalLogMode.Overwrite)
            {
                pcconnection.RecordingMode = TelnetRecordingMode.SSHLogOnly;
                pcconnection.RecordingFileName = terminalConnection.LogPath;
            }

            return pcconnection;
        }

        /// <summary>
        /// Returns the log file path only when logging is enabled in Overwrite mode, creating the
        /// missing directory first; every other case returns null. An UnauthorizedAccessException
        /// while resolving the path or creating the directory is logged and gives null, while other
        /// exceptions propagate. connection and its Terminal must not be null.
        /// </summary>
        public static string GetLogFileName(Connection connection)
        {
            if (connection.Terminal.EnableLogging)
            {
                if (connection.Terminal.LogMode == TerminalLogMode.Overwrite)
                {
                    try
                    {
                        var logFilePath = GetTerminalLogPath(connection);
                        // A bare file name has an empty directory part, so no directory is created
                        // and the name is returned as it was resolved.
                        var directory = Path.GetDirectoryName(logFilePath);

                        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                        {
                            var directoryInfo = Directory.CreateDirectory(directory);
                        }
                        return logFilePath;
                    }
                    catch (UnauthorizedAccessException e1)
                    {
                        LogManager.LogDebug(e1);
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Absolute mode uses LogPath as stored. Relative mode combines the global terminal log
        /// folder with LogFilename. Any other mode leaves the empty string. The result then has its
        /// variables replaced against the connection, and a null connection returns an empty
        /// string.
        /// </summary>
        public static string GetTerminalLogPath(Connection connection)
        {
            var path = string.Empty;
            if (connection == null)
            {
                return path;
            }

            switch (connection.Terminal.LogPathType)
            {
                // Absolute
                case TerminalLogPathType.Absolute:
                    path = connection.Terminal.LogPath;
                    break;
                // relative to preset path
                case TerminalLogPathType.Relative:
                    path = FileUtils.Combine(OptionManager.Options.Terminal.LogPath, connection.Terminal.LogFilename);
                    break;
            }

            return VariableManager.ReplaceVariables(path, false, false, connection, 0, true, false);
        }

        /// <summary>
        /// Each modifier maps to a fixed integer from this switch, which is then cast to
        /// TerminalModifier. Any value not listed gives 0.
        /// </summary>
        public static Protocols.TerminalModifier GetTerminalModifier(TerminalCustomKeyMapModifier customKeyMapModifier)
        {
            var ret = 0;
            switch (customKeyMapModifier)
            {
                case TerminalCustomKeyMapModifier.Alt:
                    ret = 1;
                    break;
                case TerminalCustomKeyMapModifier.Ctrl:
                    ret = 2;
                    break;
                case TerminalCustomKeyMapModifier.Shift:
                    ret = 4;
                    break;
                case TerminalCustomKeyMapModifier.CtrlAlt:
                    ret = 3;
                    break;
                case TerminalCustomKeyMapModifier.CtrlAltShift:
                    ret = 5;
                    break;
                case TerminalCustomKeyMapModifier.CtrlShift:
                    ret = 6;
                    break;
                case TerminalCustomKeyMapModifier.AltShift:
                    ret = 7;
                    break;

            }

            return (TerminalModifier)ret;
        }

        /// <summary>
        /// Scripts are supported for SSH and Telnet shells, and for remote-command connections
        /// whose SubMode is 0. A null connection gives false.
        /// </summary>
        public static bool IsTerminalScriptSupported(Connection connection)
        {
            if (connection != null)
            {
                return connection.ConnectionType == ConnectionType.SSHShell || connection.ConnectionType == ConnectionType.TelnetShell || (connection.ConnectionType == ConnectionType.RemoteCommand && connection.SubMode == 0);
            }
            return false;

        }

        /// <summary>
        /// Configures a serial terminal from entry.Terminal: line, data bits, flow control, parity
        /// and speed, followed by logging and the shared settings. Null arguments make it a no-op.
        /// </summary>
        public static void SetupSerialTerminal(XtermSerial terminal, Connection entry)
        {
            if (terminal == null || entry == null)
            {
                return;
            }

            var teconnection = entry.Terminal;

            Xterm.CopyAsPlainText = OptionManager.Options.TerminalCopyMode == TerminalCopyMode.PlainText;
            Xterm.AutoCopy = OptionManager.Options.TerminalAutoCopySelection;

            terminal.Port = teconnection.SerialLine;
            terminal.DataBitCount = teconnection.SerialDataBits;
            terminal.FlowControl = GetSerialFlowControl(teconnection);
            terminal.Parity = GetSerialParity(teconnection);
            terminal.BaudRate = teconnection.SerialSpeed;
            // The stored stop-bit count is doubled before it reaches the terminal: 1 becomes 2,
            // and 2 becomes 4.
            terminal.StopBitCount = teconnection.SerialStopBits * 2;

            if (teconnection.VerboseLevel > 0)
            {
                terminal.VerboseLevel = (short)teconnection.VerboseLevel;
            }

            // As for Telnet, only the global session-logging option is checked.
            if (OptionManager.Options.EnableSessionLogging)
            {
                terminal.LogToTerminal = false;
                if (terminal.VerboseLevel < 1)
                {
                    terminal.VerboseLevel = (short)OptionManager.Options.SessionLoggingSSHVerboseLevel;
                }
            }

            ApplyTerminalSettings(terminal, entry, teconnection);
        }
    }
}
