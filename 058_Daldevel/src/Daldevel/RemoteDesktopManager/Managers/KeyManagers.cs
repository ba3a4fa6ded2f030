using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.Protocols;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager
{
    public static class SecretStringUtils
    {
        public static SecretString FromString(string value)
        {
            return value == null ? null : new SecretString(value);
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum PrivateKeyType { None, File, Data, Openssh, Connection, ConnectionAttribute, MyPersonal, PrivateConnection }

    /// <summary>
    /// A private key as an entry holds it (file or data, passphrase, the user it overrides).
    /// </summary>
    public class DataPrivateKey
    {
        public PrivateKeyType PrivateKeyType { get; set; }

        public string PrivateKeyFileName { get; set; }

        public string PrivateKeyData { get; set; }

        public string PrivateKeyPassPhrase { get; set; }

        public bool PrivateKeyPromptForPassPhrase { get; set; }

        public string PrivateKeyOverrideUsername { get; set; }

        public string PrivateKeyOverridePassword { get; set; }
    }

    /// <summary>
    /// The option file beside the options (OptionsExtension.xml): the key files the agent loads.
    /// </summary>
    [Serializable]
    public class OptionExtension
    {
        public List<string> KeyAgentLoadedPrivateKeyFiles { get; set; } = new List<string>();

        [XmlIgnore]
        public string[] KeyAgentLoadedPrivateKeyFilesArray => KeyAgentLoadedPrivateKeyFiles.ToArray();
    }
}

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The entries of one source (the open data source, the private vault) as the managers reach them.
    /// </summary>
    public class ConnectionEngine
    {
        private readonly Func<Connection[]> connections;

        public ConnectionEngine(Func<Connection[]> connections)
        {
            this.connections = connections;
        }

        public Connection[] Credentials => connections().Where(c => c.ConnectionType == ConnectionType.Credential).ToArray();

        public Connection[] CredentialsAndCredentialDataEntries => connections().Where(c => c.ConnectionType == ConnectionType.Credential || c.ConnectionType == ConnectionType.DataEntry).ToArray();

        public DataSourceSettings DataSourceSettings => DataSourceManager.DataSourceSettings;

        public Connection FindConnection(string id)
        {
            return connections().FirstOrDefault(c => string.Equals(c.ID.ToString(), id, StringComparison.OrdinalIgnoreCase));
        }
    }

    public static class EngineCurrencyManager
    {
        private static readonly ConnectionEngine DataSource = new ConnectionEngine(() => ConnectionManager.Connections);

        public static ConnectionEngine CurrentUIEngine => DataSource;

        public static ConnectionEngine DataSourceEngine => ConnectionManager.DataSource == null ? null : DataSource;

        public static ConnectionEngine PrivateVaultEngine => PrivateConnectionManager.Engine;
    }

    public static class PrivateKeyManager
    {
        /// <summary>
        /// The key of a credential entry (a key file or the key's text, with its passphrase).
        /// </summary>
        public static DataPrivateKey ResolvePrivateKey(Connection connection)
        {
            var credentials = connection?.Credentials;
            if (credentials == null)
            {
                return null;
            }

            return new DataPrivateKey
            {
                PrivateKeyType = credentials.PrivateKeyType,
                PrivateKeyFileName = credentials.PrivateKeyFileName,
                PrivateKeyData = credentials.PrivateKeyData,
                PrivateKeyPassPhrase = credentials.PrivateKeyPassPhrase ?? string.Empty,
                PrivateKeyPromptForPassPhrase = credentials.PrivateKeyPromptForPassPhrase,
                PrivateKeyOverrideUsername = credentials.PrivateKeyOverrideUsername,
                PrivateKeyOverridePassword = credentials.PrivateKeyOverridePassword,
            };
        }
    }
}
