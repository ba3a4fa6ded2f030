using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Daldevel.Protocols;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The sessions open in the main window's tabs; here the embedded terminals the program opened.
    /// </summary>
    public static class TabPanelManager
    {
        private static readonly Dictionary<Guid, Xterm> Terminals = new Dictionary<Guid, Xterm>();

        public static void AddEmbeddedTerminal(Connection connection, Xterm terminal)
        {
            lock (Terminals)
            {
                Terminals[connection.ID] = terminal;
            }
        }

        public static Xterm RemoveEmbeddedTerminal(Connection connection)
        {
            lock (Terminals)
            {
                if (Terminals.TryGetValue(connection.ID, out var terminal))
                {
                    Terminals.Remove(connection.ID);
                }

                return terminal;
            }
        }

        public static Xterm GetOpenedEmbeddedTerminal(Connection connection)
        {
            lock (Terminals)
            {
                return connection != null && Terminals.TryGetValue(connection.ID, out var terminal) ? terminal : null;
            }
        }
    }

    /// <summary>
    /// Host texts with a port ("host:port", "[v6]:port").
    /// </summary>
    public class HelperService
    {
        public int ExtractPort(string host, int defaultPort)
        {
            var index = PortSeparator(host);
            return index >= 0 && int.TryParse(host.Substring(index + 1), out var port) ? port : defaultPort;
        }

        public string TrimPort(string host)
        {
            var index = PortSeparator(host);
            return index >= 0 ? host.Substring(0, index).Trim('[', ']') : host;
        }

        private static int PortSeparator(string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return -1;
            }

            var index = host.LastIndexOf(':');
            return index > host.LastIndexOf(']') && host.IndexOf(':') == index || host.StartsWith("[", StringComparison.Ordinal) && index > host.LastIndexOf(']') ? index : -1;
        }
    }

    public class ResolvedCredential
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }

    /// <summary>
    /// Entries of the private vault found by name; this client has no private vault.
    /// </summary>
    public class ConnectionIDSearchResult
    {
        private readonly Connection[] connections;

        public ConnectionIDSearchResult(Connection[] connections)
        {
            this.connections = connections;
        }

        public string GetConnectionID()
        {
            return connections.Length == 1 ? connections[0].ID.ToString() : null;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Kernel
{
    using Daldevel.RemoteDesktopManager.Managers;

    public class ConnectionService
    {
        public static Business.DataSources.BaseConnectionDataSource DataSource => ConnectionManager.DataSource;

        public static Connection FindConnection(string id)
        {
            return ConnectionManager.FindConnection(id);
        }

        public static bool SaveConnection(Business.DataSources.BaseConnectionDataSource dataSource, Connection connection, Connection original, ConnectionDataSourceDestination destination, bool refresh)
        {
            return ConnectionManager.SaveConnection(dataSource, connection, original, destination, refresh);
        }

        /// <summary>
        /// The user and password of a credential entry, resolved for the entry that links it.
        /// </summary>
        public ResolvedCredential GetCredentialResolved(Connection connection, string credentialConnectionID, CredentialRepositoryDestination destination)
        {
            var credential = ConnectionManager.FindConnection(credentialConnectionID);
            if (credential == null)
            {
                return null;
            }

            var resolved = credential.Clone();
            ActionManager.ResolveSensitivesAndPasswords(resolved);
            return new ResolvedCredential { UserName = resolved.HostUserName, Password = resolved.HostPassword };
        }
    }
}
