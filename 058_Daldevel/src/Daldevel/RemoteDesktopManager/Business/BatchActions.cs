using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum BatchActionCategory { Default, DaldevelApi, SmartGroup, Web }

    public enum BatchActionResultStatus { NotSet, None, Success, Warning, Skipped, Failed }

    public enum BatchActionPuttyRebexConnectionType { Ssh1, Ssh2, Telnet, RawTcp }

    public enum BatchActionDaldevelTerminalConnectionType { Putty, Rebex, MacTerminal, MacIterm, MacKeepass, MacTerminus, Rebex_BlcakMac, Rebex_WhiteMac, Rebex_VGA }

    public enum PuttyRebexSubMode { Ssh2 = 0, Ssh1 = 1, Telnet = 2, RawTcp = 3 }

    public enum ConnectionDataSourceDestination { Default, Selected }

    /// <summary>
    /// What a batch action's set-up asked for, handed to each of its entries.
    /// </summary>
    public class BatchActionParameter
    {
    }

    public class BatchActionConvertDaldevelTerminalToPuttyParameter : BatchActionParameter
    {
        public BatchActionPuttyRebexConnectionType ConnectionType { get; set; }
    }

    public class BatchActionConvertPuttyRebexToDaldevelTerminalParameter : BatchActionParameter
    {
        public BatchActionDaldevelTerminalConnectionType ConnectionType { get; set; }
    }

    /// <summary>
    /// What a batch action did to one entry.
    /// </summary>
    public class BatchActionResult
    {
        public Guid ConnectionId { get; set; }

        public BatchActionResultStatus Status { get; set; }

        public string Message { get; set; }
    }

    public class BatchActionResults : List<BatchActionResult>
    {
    }

    public class TargetTypeResult<T>
    {
        public bool Canceled { get; set; }

        public T TargetType { get; set; }
    }

    public partial class TerminalConnection
    {
        /// <summary>
        /// The kinds of entry that open the client's own terminal.
        /// </summary>
        public static bool IsTerminalType(ConnectionType connectionType)
        {
            return connectionType == ConnectionType.SSHShell || connectionType == ConnectionType.TelnetShell || connectionType == ConnectionType.MacTerminal;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Managers
{
    using Daldevel.RemoteDesktopManager.Business;

    /// <summary>
    /// Entries of the external terminal program's kind made from the client's own SSH terminal
    /// settings (the reverse of DaldevelTerminalManager.FromITermConnection).
    /// </summary>
    public static class ITermManager
    {
        public static Connection FromTerminalConnection(Connection connection)
        {
            var terminal = connection.Terminal;
            var iTerm = new Connection
            {
                Host = string.IsNullOrEmpty(terminal.Host) ? connection.Host : terminal.Host,
                HostPort = terminal.HostPort > 0 ? terminal.HostPort : connection.HostPort,
            };
            iTerm.ITerm = new ITermConnection
            {
                UserName = terminal.Username,
                Password = terminal.Password,
                SafePassword = terminal.SafePassword,
                LogSessions = terminal.ShowLogs,
                CloseWindowOnDisconnect = terminal.CloseOnDisconnect,
                LogDirectory = terminal.LogPath,
                TerminalName = terminal.OverrideTerminalName,
                FontName = terminal.Font,
                FontSize = terminal.FontSize,
                PrivateKeyType = terminal.PrivateKeyType,
                PrivateKeyFileName = terminal.PrivateKeyFileName,
                PrivateKeyPassPhrase = terminal.PrivateKeyPassPhrase,
                PortForwardings = (terminal.PortForwards ?? new PortForward[0]).Select(p => string.Format("{0}{1}{2}={3}", terminal.InternetProtocol == InternetProtocol.IPv6 ? '6' : '4', p.Mode == PortForwardMode.Normal ? 'L' : p.Mode == PortForwardMode.Reverse ? 'R' : 'D', p.SourcePort, p.DestinationPort)).ToList(),
            };
            return iTerm;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Managers.Analytics
{
}
