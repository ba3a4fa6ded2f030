using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A binding list that can take several items at once and be sorted.
    /// </summary>
    [Serializable]
    public class SortableBindingList<T> : BindingList<T>
    {
        public SortableBindingList()
        {
        }

        public SortableBindingList(IEnumerable<T> items)
        {
            AddRange(items);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToArray())
            {
                Add(item);
            }
        }

        public void Sort(Comparison<T> comparison)
        {
            var items = this.ToList();
            items.Sort(comparison);
            ClearItems();
            AddRange(items);
        }
    }

    public class SearchResult<T>
    {
        public int TotalCount { get; set; }

        public T[] Items { get; set; } = new T[0];
    }

    /// <summary>
    /// A session of a data source: the set of entries one search or listing works on.
    /// </summary>
    public class Session
    {
        public Guid ID { get; } = Guid.NewGuid();
    }

    public class MultiVaultSearchItemData
    {
        public MultiVaultSearchItemData()
        {
        }

        public MultiVaultSearchItemData(SearchField searchField, string value)
        {
            SearchField = searchField;
            Value = value;
        }

        public SearchField SearchField { get; set; }

        public SearchItemType SearchItemType { get; set; }

        public SearchItemText ExpressionOption { get; set; }

        public string Value { get; set; }

        public bool ValueBool { get; set; }

        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }
    }

    public class MultiVaultSearchItemParameters
    {
        public MultiVaultSearchItemData[] Data { get; set; } = new MultiVaultSearchItemData[0];

        public bool IncludePrivateVault { get; set; }
    }

    /// <summary>
    /// The loaded entries of the current data source, with what the views need of them.
    /// </summary>
    public class ConnectionCollection
    {
        private readonly List<Connection> items = new List<Connection>();

        public event EventHandler Changed;

        public List<Connection> Items => items;

        public List<Connection> Connections => items;

        public IEnumerable<Connection> All => items.ToArray();

        public int ConnectionCount => items.Count;

        public bool IsUpdating { get; set; }

        public Connection[] GetEntryConnections()
        {
            return items.ToArray();
        }

        public void AddRange(IEnumerable<Connection> connections)
        {
            items.AddRange(connections.Where(c => c != null));
        }

        /// <summary>
        /// Adds the entries that are not there yet (by ID and listed folder).
        /// </summary>
        public void AddRangeAsync(IEnumerable<Connection> connections)
        {
            foreach (var connection in connections.Where(c => c != null))
            {
                if (!items.Any(c => c.ID == connection.ID && c.GroupMain == connection.GroupMain))
                {
                    items.Add(connection);
                }
            }
        }

        public int RemoveAll(Predicate<Connection> match)
        {
            return items.RemoveAll(match);
        }

        public void MergeConnection(Connection connection)
        {
            var index = items.FindIndex(c => c.ID == connection.ID);
            if (index >= 0)
            {
                items[index] = connection;
            }
            else
            {
                items.Add(connection);
            }
        }

        /// <summary>
        /// Forgets the entries that are only roots of the tree (virtual roots with an empty ID).
        /// </summary>
        public void ResetRoots()
        {
            items.RemoveAll(c => c.ID == Guid.Empty);
        }

        public void Clear()
        {
            items.Clear();
        }

        public void NotifyChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class OpenConnectionParameter
    {
        public OpenConnectionParameter()
        {
        }

        public OpenConnectionParameter(OpenConnectionMode mode)
        {
            Mode = mode;
        }

        public OpenConnectionMode Mode { get; set; }

        public Connection Jump { get; set; }
    }

    /// <summary>
    /// A host typed by the user, the kind of session to open on it and the credentials to use.
    /// </summary>
    public class QuickConnectParameter
    {
        public string HostName { get; set; }

        public string QuickConnectType { get; set; } = "Default";

        public OpenConnectionMode ConnectionMode { get; set; }

        public Connection Connection { get; set; }

        public string CredentialID { get; set; }

        public string DynamicCredentialID { get; set; }

        public string Domain { get; set; }

        public string UserName { get; set; }

        public SecureString Password { get; set; }

        public int Port { get; set; }

        public string RDGateway { get; set; }

        public string TabTitle { get; set; }
    }

    public class OfflineChange
    {
        public Guid ConnectionID { get; set; }

        public OfflineAction Action { get; set; }

        public Connection Connection { get; set; }
    }

    /// <summary>
    /// A file an entry carries (from a path or as bytes), stored as a private attachment.
    /// </summary>
    public class EmbeddedDataInfo
    {
        public string SubType { get; set; }

        public string Path { get; set; }

        public byte[] Data { get; set; }
    }

    public class AttachmentItem
    {
        public Guid ID { get; set; } = Guid.NewGuid();

        public Guid ConnectionID { get; set; }

        public string Filename { get; set; }

        public bool IsPrivate { get; set; }

        public string PrivateSubType { get; set; }
    }

    [Serializable]
    public class PasswordHistory
    {
        public DateTime ModifiedDate { get; set; }

        public string SafePassword { get; set; }
    }

    public class VpnResult
    {
        public bool Success { get; set; }

        public string Message { get; set; }
    }

    public class IsOnlineParameter
    {
        public IsOnlineParameter(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; }

        public int Port { get; }

        public int Timeout { get; set; } = 2000;
    }

    /// <summary>
    /// A status an entry can be given (Ok, Disabled, Locked...) and what it does to opening.
    /// </summary>
    public class ConnectionStatusDescriptor
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public ConnectionStatusBehavior Behavior { get; set; }
    }

    public class CredentialMyPersonalCredentialResolver
    {
        public string UserName { get; set; }

        public string Domain { get; set; }

        public string Password { get; set; }
    }

    /// <summary>
    /// An upgrade of a stored entry; Migrate answers whether it changed the entry.
    /// </summary>
    public abstract class MigrateConnectionAction
    {
        public abstract bool Migrate(Connection connection);
    }

    /// <summary>
    /// Encrypts an entry for its data source and decrypts it back.
    /// </summary>
    public interface ISecurityProvider
    {
        string Name { get; }

        bool Initialize(BaseConnectionDataSource dataSource, string settings);

        string Encrypt(IConnectionDataSource dataSource, Connection connection);

        string Decrypt(IConnectionDataSource dataSource, Guid connectionID, string data);
    }

    public interface IConnectionDataSource
    {
        Guid ID { get; }

        string Name { get; }
    }

    public interface IDatabaseUpdater
    {
        int ExecuteScript(string script, System.Data.IDbConnection dbConnection);
    }

    public interface IDatabaseConnectionDataSource
    {
        string SQLTablePrefix { get; }
    }

    public interface IConnectionSource
    {
        void RefreshView(bool force);
    }

    public interface IJumpView
    {
        void Jump(Connection connection);
    }

    public interface IMySQLLoginResult
    {
        bool Cancel { get; }

        string UserName { get; }

        SecureString Password { get; }
    }

    public class UserCancelConnectionException : Exception
    {
        public UserCancelConnectionException()
            : base("The operation was cancelled.")
        {
        }
    }

    public class UserSecurityConnectionException : Exception
    {
        public UserSecurityConnectionException(string message)
            : base(message)
        {
        }
    }

    public class DisconnectConnectionException : Exception
    {
        public DisconnectConnectionException(string message, BaseConnectionDataSource dataSource)
            : base(message)
        {
            DataSource = dataSource;
        }

        public BaseConnectionDataSource DataSource { get; }
    }

    public class TryGoOfflineException : Exception
    {
        public TryGoOfflineException()
        {
        }

        public TryGoOfflineException(string message)
            : base(message)
        {
        }

        public TryGoOfflineException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class GoOfflineException : Exception
    {
        public GoOfflineException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Set when the caller already went offline and the handler must not do it again.
        /// </summary>
        public bool DisablePrompt { get; set; }
    }

    /// <summary>
    /// The server refused the user's name and password.
    /// </summary>
    public class RDMSLoginException : Exception
    {
        public RDMSLoginException(string message)
            : base(message)
        {
        }
    }

    public class NoInternetException : Exception
    {
        public NoInternetException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The sign-in service authenticated another user than the one asked for.
    /// </summary>
    public class AdalUserMismatchConnectionException : Exception
    {
        public AdalUserMismatchConnectionException(string requestedUser, string returnedUser)
            : base("The signed-in user is not the requested one.")
        {
            RequestedUser = requestedUser;
            ReturnedUser = returnedUser;
        }

        public string RequestedUser { get; }

        public string ReturnedUser { get; }
    }
}

namespace Daldevel.RemoteDesktopManager.Business.Results
{
    using System;

    public class ConnectionStateInformation
    {
        public Guid ConnectionID { get; set; }

        public Guid UserID { get; set; }

        public ConnectionStateType State { get; set; }

        public DateTime? ExpirationDate { get; set; }

        public string MachineName { get; set; }
    }

    public class ConnectionStateInformationDetail : ConnectionStateInformation
    {
        public Guid RepositoryID { get; set; }

        public string Comment { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreationUsername { get; set; }

        public string CreationLoggedUserName { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    using System.Diagnostics;

    /// <summary>
    /// What opening an entry gave: the process of an external session, if any.
    /// </summary>
    public class ConnectionResult
    {
        public ConnectionResult()
        {
        }

        public ConnectionResult(Connection connection)
        {
            Connection = connection;
        }

        public Guid ID { get; set; } = Guid.NewGuid();

        public Connection Connection { get; set; }

        public Process Process { get; set; }

        public bool Success { get; set; } = true;

        public string Message { get; set; }
    }

    public class EmbeddedConnectionResult : ConnectionResult
    {
        public bool IsClosed { get; set; }
    }

    public class JumpedConnectionResult : ConnectionResult
    {
        public JumpedConnectionResult(Guid id, ConnectionType connectionType, Connection jump, OpenConnectionMode mode, ConnectionResult parent)
        {
            ID = id;
            ConnectionType = connectionType;
            Connection = jump;
            Mode = mode;
            Parent = parent;
        }

        public ConnectionType ConnectionType { get; }

        public OpenConnectionMode Mode { get; }

        public ConnectionResult Parent { get; }
    }

    /// <summary>
    /// An opened session being followed until it closes.
    /// </summary>
    public class ConnectionWatcher
    {
        public ConnectionWatcher(ConnectionResult connectionResult)
        {
            ConnectionResult = connectionResult;
            Opened = DateTime.Now;
        }

        public ConnectionResult ConnectionResult { get; }

        public DateTime Opened { get; }

        public Guid LogID { get; set; }
    }
}
