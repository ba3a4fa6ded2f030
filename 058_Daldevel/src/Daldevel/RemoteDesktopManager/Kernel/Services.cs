using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The actions on entries behind the menus: resolving secrets, credentials and settings.
    /// </summary>
    public static class ActionService
    {
        public static bool SupportEntrySecurityAnalyzer => false;

        /// <summary>
        /// Lists the credential entries and lets the user pick one by name.
        /// </summary>
        public static Connection BrowseCredentials(Connection[] connections = null)
        {
            var credentials = (connections ?? ConnectionManager.Connections).Where(c => ConnectionDefinitionManager.IsCredentialType(c, true)).ToArray();
            foreach (var credential in credentials)
            {
                UIService.Output.WriteLine("  " + credential.Name);
            }

            var name = UIService.Prompt("Credential");
            return credentials.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public static bool CanCopyOTP(Connection connection)
        {
            return connection != null && connection.OTP.SourceMode != CredentialSourceMode.USE_EMBEDDED_DATA;
        }

        public static bool CanViewPassword(Connection connection, bool checkSupportCopyCredentials)
        {
            return connection != null && (DataSourceManager.DataSourceSettings?.AllowRevealPassword ?? true);
        }

        public static void EditDataSourceSettings(DataSourceSettingsSections section)
        {
            var settings = DataSourceManager.DataSourceSettings;
            UIService.Output.WriteLine(SerializationManager.SaveObjectToString(settings));
        }

        /// <summary>
        /// A password value with its variables ($NAME$, environment variables) replaced.
        /// </summary>
        public static string ResolvePassword(string value)
        {
            return VariableManager.ReplaceVariables(value, null);
        }

        public static string ResolveSensitive(string value)
        {
            return ResolvePassword(value);
        }

        public static string ResolvePasswordHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return VariableManager.ReplaceVariables(passwordHistory?.SafePassword, connection);
        }

        public static string ResolveSensitiveHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return ResolvePasswordHistory(connection, passwordHistory);
        }

        /// <summary>
        /// Puts the secrets of the entry's credential entry on it (user, domain, password), then
        /// replaces the variables of its own.
        /// </summary>
        public static void ResolvePasswords(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            var credential = CredentialTypeManager.GetInheritedCredentialConnection(connection);
            if (credential != null)
            {
                connection.HostUserName = credential.HostUserName;
                connection.HostDomain = credential.HostDomain;
                connection.HostPassword = credential.HostPassword;
            }

            ResolveExternalCredentials(connection, credential ?? connection);
            connection.HostPassword = VariableManager.ReplaceVariables(connection.HostPassword, connection);
        }

        /// <summary>
        /// Puts the user and password that the credential entry's external source keeps (the
        /// password manager, the password services, a password hub) on the entry.
        /// </summary>
        private static void ResolveExternalCredentials(Connection connection, Connection credential)
        {
            var source = credential.Credentials;
            string userName = null, password = null;
            if (!string.IsNullOrEmpty(source.PMProWebUrl))
            {
                password = PMProManager.GetPassword(source);
                userName = password == null ? null : PMProManager.GetAccountName(source);
            }
            else if (!string.IsNullOrEmpty(source.LastPassUserName))
            {
                var lastPass = new LastPassService();
                lastPass.Init(source);
                var account = lastPass.IsInitialized ? lastPass.SelectLastPassEntry(source) : null;
                userName = account?.Username;
                password = account?.Password;
            }
            else if (!string.IsNullOrEmpty(source.OnePasswordUserName))
            {
                var item = new OnePasswordService().SelectOnePasswordEntry(source);
                userName = item?.UserName;
                password = item?.Password;
            }
            else if (!string.IsNullOrEmpty(source.DaldevelHubUrl))
            {
                var hub = new DaldevelHubService();
                if (hub.ConnectToHub(source.DaldevelHubUrl, source.DaldevelHubMasterKey, credential.ID))
                {
                    var instance = Daldevel.Hub.Interoperability.Manager.HubInstanceRegistry.Get(source.DaldevelHubUrl, Business.DataSources.RDMO.Clients.RDMOWebApiClientRegistry.Get(credential.ID).Email);
                    var entry = hub.GetEntry(instance, source.DaldevelHubEntryID);
                    userName = entry?.Username;
                    password = entry?.Password;
                }
            }

            if (password != null)
            {
                connection.HostUserName = userName;
                connection.HostPassword = password;
            }
        }

        public static void ResolvePasswords(Connection connection, AttachmentItem attachment)
        {
            ResolvePasswords(connection);
        }

        public static void ResolveSensitives(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            connection.HostUserName = VariableManager.ReplaceVariables(connection.HostUserName, connection);
            connection.HostDomain = VariableManager.ReplaceVariables(connection.HostDomain, connection);
        }

        public static void ResolveSensitivesAndPasswords(Connection connection)
        {
            ResolvePasswords(connection);
            ResolveSensitives(connection);
        }

        public static void ResolveSensitivesAndPasswords(Connection[] connections)
        {
            foreach (var connection in connections ?? new Connection[0])
            {
                ResolveSensitivesAndPasswords(connection);
            }
        }

        /// <summary>
        /// Checks the entry out for the current user (for a default of 8 hours), with a comment
        /// asked on the console.
        /// </summary>
        public static bool CheckOut(Connection connection)
        {
            var state = DataSourceManager.DataSource?.State;
            if (state == null || !state.IsSupported)
            {
                return false;
            }

            return state.CheckOut(connection, UIService.Prompt("Check-out comment"), DateTime.UtcNow.AddHours(8));
        }

        public static bool RefreshConnections(bool force, bool keepSelection, bool reloadDataSource)
        {
            return ConnectionManager.RefreshConnections();
        }

        public static bool ChangeMasterKey()
        {
            return false;
        }
    }

    public static class SystemService
    {
        public static string AssemblyVersion => typeof(SystemService).Assembly.GetName().Version.ToString();

        public static string OSInfo => Environment.OSVersion + (Environment.Is64BitOperatingSystem ? " (64-bit)" : " (32-bit)");
    }

    /// <summary>
    /// The diagnostic report added to an error report.
    /// </summary>
    public static class DiagnosticService
    {
        public static string CreateDiagnosticReport()
        {
            var dataSource = DataSourceManager.DataSource;
            return string.Format("Data source: {0} ({1})\r\nEntries: {2}\r\nOffline: {3}", dataSource?.Name, dataSource?.TypeName, ConnectionManager.EntryCount, OfflineManager.IsOffline);
        }
    }

    /// <summary>
    /// Timings written to the application log when profiling is on (debug level).
    /// </summary>
    public class ProfilerService
    {
        public void LogDebug(string message, ProfilerLevel level)
        {
            if (OptionManager.Options.DebugLevel > 0)
            {
                LogManager.LogDebug(string.Format("[{0}] {1}", level, message), DebugLevel.Low);
            }
        }
    }

    public static class ProfileService
    {
        public static void LogDebug(string message, ProfilerLevel level)
        {
            BusinessManager.ProfilerService.LogDebug(message, level);
        }
    }

    public static class EmbeddedViewService
    {
        public static int ConnectionCount => OpenedConnectionManager.OpenedConnections.Count;

        /// <summary>
        /// The view an embedded session is shown in; sessions are not shown here (no window).
        /// </summary>
        public static object GetEmbeddedView(EmbeddedConnectionResult result)
        {
            return null;
        }
    }

    public static class WebBrowserService
    {
        public static bool OpenBrowser(string url)
        {
            UIService.Output.WriteLine("See: " + url);
            return false;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// The cloud sign-in of the console: it has no sign-in window, so only an application
    /// password or a stored refresh token signs in.
    /// </summary>
    public class ConsoleLucidService : ILucidService
    {
        public string ServiceName => "Lucid";

        public Daldevel.IdentityModel.IDaldevelAuthenticationBrowser GetLucidAuthenticationWindow()
        {
            return null;
        }
    }
}
