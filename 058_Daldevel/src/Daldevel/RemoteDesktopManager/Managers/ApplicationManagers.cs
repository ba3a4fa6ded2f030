using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The application's log: a file in the settings folder; errors also go to standard error.
    /// </summary>
    public static class LogManager
    {
        private static readonly object Sync = new object();

        public static string LogFileName => Path.Combine(OptionManager.SettingsFolder, "Application.log");

        public static bool LogDebug(Exception ex, bool showDetails = false, bool silent = false)
        {
            LogDebug(ex?.ToString(), DebugLevel.Low);
            return true;
        }

        public static void LogDebug(string message, DebugLevel level = DebugLevel.Low, bool includeStack = false)
        {
            if (OptionManager.Options.IsDebugLevel(level) && OptionManager.Options.DebugLevel > 0)
            {
                Write("DEBUG", message);
            }
        }

        public static void LogInfo(string message)
        {
            Write("INFO", message);
        }

        public static void LogError(string message)
        {
            Write("ERROR", message);
            Console.Error.WriteLine(message);
        }

        public static void LogError(Exception ex)
        {
            LogError(ex?.Message);
            Write("ERROR", ex?.ToString());
        }

        public static void LogSilentError(string message, bool includeStack = false)
        {
            Write("ERROR", includeStack ? message + Environment.NewLine + Environment.StackTrace : message);
        }

        public static void LogSilentError(Exception ex)
        {
            Write("ERROR", ex?.ToString());
        }

        public static bool LogSilentErrorWithoutErrorHandling(Exception ex)
        {
            LogSilentError(ex);
            return true;
        }

        public static void HandleException(Exception ex)
        {
            LogError(ex);
            UIService.ShowErrorMessage(ex?.Message);
        }

        public static void LogConnectionAdded(Connection connection)
        {
            LogAdministration(connection, "Entry added");
        }

        public static void LogConnectionEdited(Connection connection)
        {
            LogAdministration(connection, "Entry edited");
        }

        public static void LogConnectionDeleted(Connection connection)
        {
            LogAdministration(connection, "Entry deleted");
        }

        public static void LogConnectionPasswordChanged(Connection connection)
        {
            LogAdministration(connection, "Password changed");
        }

        public static void LogConnectionPermissionsChanged(Connection connection)
        {
            LogAdministration(connection, "Permissions changed");
        }

        public static void LogConnectionExported(Connection connection, LogConnectionExportedFormat format)
        {
            LogAdministration(connection, "Entry exported (" + format + ")");
        }

        /// <summary>
        /// A key of the key agent was offered to a host.
        /// </summary>
        public static void LogKeyAgentKeyUsed(string message)
        {
            Write("KEYAGENT", message);
        }

        /// <summary>
        /// An administration event goes to the data source's log when the source keeps logs and
        /// its settings allow them.
        /// </summary>
        private static void LogAdministration(Connection connection, string message)
        {
            LogInfo(message + ": " + connection?.Name);
            var log = DataSourceManager.DataSource?.Log;
            if (log == null || !log.IsSupported || DataSourceManager.DataSourceSettings?.AllowConnectionLogs == false)
            {
                return;
            }

            try
            {
                log.LogAdministrationAudit(new LogAdministrationAuditInfo { Connection = connection, Message = message, Name = connection?.Name, RepositoryID = DataSourceManager.DataSource.RepositoryID, HandleException = false });
            }
            catch (Exception ex)
            {
                LogSilentError(ex);
            }
        }

        private static void Write(string level, string message)
        {
            try
            {
                lock (Sync)
                {
                    Directory.CreateDirectory(OptionManager.SettingsFolder);
                    File.AppendAllText(LogFileName, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}", DateTime.Now, level, message, Environment.NewLine));
                }
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// Timed sections of the code, written to the log when profiling is on.
    /// </summary>
    public static class DebugStopwatchManager
    {
        public const string TraceFormat = "Connections added: {0}";
        public const string TraceFormatCacheUpdated = "Connections from the cache: {0}";

        public static DebugStopwatch Create(string label, bool start = true, ProfilerLevel level = ProfilerLevel.System)
        {
            return new DebugStopwatch(label, null, start, message => BusinessManager.ProfilerService.LogDebug(message, level));
        }

        public static DebugStopwatch Create(string label, DebugStopwatch parent, bool start, bool multiThread, ProfilerLevel level)
        {
            return new DebugStopwatch(label, parent, start, message => BusinessManager.ProfilerService.LogDebug(message, level));
        }

        public static string IndentMessage(string message, params object[] args)
        {
            return "  " + (args == null || args.Length == 0 ? message : string.Format(message, args));
        }

        public static string IndentMessage(string message, ProfilerLevel level)
        {
            return "  " + message;
        }
    }

    /// <summary>
    /// The user's options, kept as XML in the settings folder.
    /// </summary>
    public static class OptionManager
    {
        private static Option options;
        private static OptionExtension optionExtension;
        private static OptionEncryption optionEncryption;
        private static XmlSerializer serializer;

        /// <summary>
        /// The folder of the options, the offline copies and the log; set by the program's start.
        /// </summary>
        public static string SettingsFolder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Daldevel", "RemoteDesktopManager");

        public static string OptionsFileName => Path.Combine(SettingsFolder, "Options.xml");

        public static Option Options
        {
            get { return options ?? (options = LoadOptions()); }
            set { options = value; }
        }

        /// <summary>
        /// Made at run time (the serializers the options name are built with the client, not here).
        /// </summary>
        private static XmlSerializer Serializer => serializer ?? (serializer = new XmlSerializer(typeof(Option), new XmlAttributeOverrides()));

        public static Option LoadOptions()
        {
            if (!File.Exists(OptionsFileName))
            {
                return new Option();
            }

            using (var stream = File.OpenRead(OptionsFileName))
            {
                return (Option)Serializer.Deserialize(stream);
            }
        }

        public static void Reload()
        {
            options = LoadOptions();
            optionExtension = null;
            optionEncryption = null;
        }

        public static OptionExtension OptionExtension
        {
            get
            {
                var fileName = Path.Combine(SettingsFolder, "OptionsExtension.xml");
                return optionExtension ?? (optionExtension = File.Exists(fileName) ? SerializationUtils.LoadObjectFromString<OptionExtension>(File.ReadAllText(fileName), true) : new OptionExtension());
            }
        }

        public static void SaveOptionExtension()
        {
            Directory.CreateDirectory(SettingsFolder);
            File.WriteAllText(Path.Combine(SettingsFolder, "OptionsExtension.xml"), SerializationUtils.SaveObjectToString(OptionExtension));
        }

        public static OptionEncryption OptionEncryption
        {
            get
            {
                var fileName = Path.Combine(SettingsFolder, "OptionsEncryption.xml");
                return optionEncryption ?? (optionEncryption = File.Exists(fileName) ? SerializationUtils.LoadObjectFromString<OptionEncryption>(File.ReadAllText(fileName), true) : new OptionEncryption());
            }
        }

        public static OptionSensitive OptionSensitive { get; } = new OptionSensitive();

        public static void SaveOptionsEncryption()
        {
            Directory.CreateDirectory(SettingsFolder);
            File.WriteAllText(Path.Combine(SettingsFolder, "OptionsEncryption.xml"), SerializationUtils.SaveObjectToString(OptionEncryption));
        }

        /// <summary>
        /// The data sources are part of the options file.
        /// </summary>
        public static void SaveOptionsSensitive()
        {
            SaveOptions();
        }

        public static void SaveOptions(bool notify = false, bool saveOptionsSensitive = true)
        {
            Directory.CreateDirectory(SettingsFolder);
            using (var stream = File.Create(OptionsFileName))
            {
                Serializer.Serialize(stream, Options);
            }
        }
    }

    /// <summary>
    /// Which client this is.
    /// </summary>
    public static class ApplicationManager
    {
        private static readonly DateTime Started = DateTime.Now;

        public static string RunningSinceText => Started.ToString("g");

        public static string MemoryUsageText => string.Format("{0:N0} KB", Environment.WorkingSet / 1024);

        public static string ApplicationName => "Remote Desktop Manager";

        /// <summary>
        /// This client is the one of the desktop of the other operating system (not the Windows one).
        /// </summary>
        public static bool IsMac => true;

        /// <summary>
        /// Whether the client may drive other programs' windows (the system's assistive access);
        /// this system sets no such restriction.
        /// </summary>
        public static bool CheckAssistiveAccessEnabled()
        {
            return true;
        }

        public static bool IsRemoteDesktopManager => true;

        public static string Version => SystemService.AssemblyVersion;

        public static ApplicationDescriptor Descriptor { get; } = new ApplicationDescriptor();
    }

    public class ApplicationDescriptor
    {
        public string ClientApplication => "RDMMac";

        public Core.Graphics.IImage ApplicationLarge { get; } = new Core.Graphics.NamedImage("ApplicationLarge");

        /// <summary>
        /// The update feed of the released versions (the program's -update-feed option).
        /// </summary>
        public string UpdateFeedUrl { get; set; }

        public string UpdateFeedBetaUrl
        {
            get { return updateFeedBetaUrl ?? UpdateFeedUrl; }
            set { updateFeedBetaUrl = value; }
        }

        private string updateFeedBetaUrl;
    }

    public static class BusinessManager
    {
        public static EncryptionService EncryptionService { get; } = new EncryptionService();

        public static ProfilerService ProfilerService { get; } = new ProfilerService();

        public static HelperService HelperService { get; } = new HelperService();

        public static ConnectionService ConnectionService { get; } = new ConnectionService();
    }

    /// <summary>
    /// Symmetric encryption of short texts under a pass phrase (AES-256, key from PBKDF2), and
    /// hashes.
    /// </summary>
    public static class EncryptionManager
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("Daldevel.RemoteDesktopManager");

        public static string CreateHash(string value)
        {
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty)));
            }
        }

        public static string EncryptBasic(string value, string key)
        {
            return value == null ? null : Cryptography.Managed.EncryptWithKeyAsBase64String(value, CreateKey(key), CipherVersion.Latest);
        }

        /// <summary>
        /// Throws CryptographicException when the key is not the one the text was encrypted with.
        /// </summary>
        public static string DecryptBasic(string value, string key)
        {
            return value == null ? null : Cryptography.Managed.DecryptWithKeyAsUtf8String(value, CreateKey(key));
        }

        private static byte[] CreateKey(string key)
        {
            using (var derive = new Rfc2898DeriveBytes(key ?? string.Empty, Salt, 1000))
            {
                return derive.GetBytes(32);
            }
        }
    }

    /// <summary>
    /// The master key that protects the options when an application password is set.
    /// </summary>
    public static class AdvancedEncryptionManager
    {
        public static byte[] Masterkey { get; set; }
    }

    public static class ThreadManager
    {
        public static void Invoke(Action action, bool wait = true, bool catchErrors = false)
        {
            action();
        }

        private static readonly List<Task> Background = new List<Task>();

        /// <summary>
        /// Runs the work on a pool thread; WaitForBackground waits for what was started.
        /// </summary>
        public static void ExecuteInBackground(Action<object> work)
        {
            lock (Background)
            {
                Background.Add(Task.Run(() => work(null)));
            }
        }

        public static void WaitForBackground()
        {
            Task[] tasks;
            lock (Background)
            {
                tasks = Background.ToArray();
                Background.Clear();
            }

            Task.WaitAll(tasks);
        }

        /// <summary>
        /// Runs the action later, on a pool thread, after delay milliseconds.
        /// </summary>
        public static void Push(Action action, int delay)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(delay);
                action();
            });
        }
    }

    public static class ConsoleManager
    {
        /// <summary>
        /// True: this program is the console client (no waiting windows).
        /// </summary>
        public static bool ConsoleMode { get; set; } = true;
    }

    public static class DpiManager
    {
        public static int ScalePercent => 100;
    }

    /// <summary>
    /// The client's own events: the current vault or data source changed.
    /// </summary>
    public static class GlobalEventManager
    {
        public static event Action<Guid> RepositoryChanged;

        public static event Action<Guid> DataSourceChanged;

        public static void CurrentRepositoryChanged(string repositoryID)
        {
            RepositoryChanged?.Invoke(repositoryID.ToGuid());
        }

        public static void CurrentDataSourceChanged(Guid dataSourceID)
        {
            DataSourceChanged?.Invoke(dataSourceID);
        }
    }

    /// <summary>
    /// The wait shown at the first start of the client.
    /// </summary>
    public static class InitialProgressWatcher
    {
        public static void OnProgressAction()
        {
            System.Threading.Thread.Sleep(OptionManager.Options.StartupDelay * 1000);
        }
    }

    /// <summary>
    /// While one is alive, a lost database connection is not re-opened behind the caller's back.
    /// </summary>
    public sealed class ResilientDatabaseConnectionHandlingDisabler : IDisposable
    {
        [ThreadStatic]
        private static int depth;

        public ResilientDatabaseConnectionHandlingDisabler()
        {
            depth++;
        }

        public static bool IsDisabled => depth > 0;

        public void Dispose()
        {
            depth--;
        }
    }

    public static class PingHelper
    {
        public static bool CheckPort(string host, int port, bool udp, int timeout)
        {
            return PingManager.IsOnline(new IsOnlineParameter(host, port) { Timeout = timeout });
        }
    }

    public static class DebugManager
    {
        public static bool IsDevelopmentEnvironment => false;
    }

    public static class LocalizationManager
    {
        /// <summary>
        /// The client's translations; this client is in English only (a key is its text).
        /// </summary>
        public static LocalizationSource Source { get; } = new LocalizationSource();

        public class LocalizationSource
        {
            public string GetTranslation(string key)
            {
                return key;
            }
        }

        public static string GetEnumText(Enum value)
        {
            return value.ToString();
        }
    }

    public static class PowerShellManager
    {
        public static bool IsPowerShell => false;
    }

    public static class FileManager
    {
        public static string ApplicationDirectory => AppDomain.CurrentDomain.BaseDirectory;

        public static string TempDirectory => Path.GetTempPath();

        public static string ExecutablePath => System.Reflection.Assembly.GetEntryAssembly()?.Location;

        /// <summary>
        /// The window layout of the options (the settings folder's Layout.xml).
        /// </summary>
        public static string UpdateHistoryFileName => Path.Combine(OptionManager.SettingsFolder, "UpdateHistory.xml");

        public static string CurrentOptionLayoutFileName => Path.Combine(OptionManager.SettingsFolder, "Layout.xml");

        /// <summary>
        /// The full path of a file name, "~" standing for the home folder.
        /// </summary>
        public static string GetFullPath(string fileName)
        {
            return Path.GetFullPath(fileName.StartsWith("~/", StringComparison.Ordinal) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), fileName.Substring(2)) : fileName);
        }

        public static void WriteAllText(string fileName, string content)
        {
            File.WriteAllText(fileName, content);
        }

        public static void WriteAllText(string fileName, string content, Encoding encoding)
        {
            File.WriteAllText(fileName, content, encoding);
        }

        public static bool IsRDPConfigurationFile(string fileName)
        {
            return HasExtension(fileName, ".rdp");
        }

        public static bool IsVNCConfigurationFile(string fileName)
        {
            return HasExtension(fileName, ".vnc");
        }

        public static bool IsRDMFile(string fileName)
        {
            return HasExtension(fileName, ".rdm");
        }

        public static bool IsPVMFile(string fileName)
        {
            return HasExtension(fileName, ".pvm");
        }

        private static bool HasExtension(string fileName, string extension)
        {
            return string.Equals(Path.GetExtension(fileName ?? string.Empty), extension, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// XML (de)serialization of settings objects.
    /// </summary>
    public static class SerializationManager
    {
        public static string SaveObjectToString<T>(T value)
        {
            return SerializationUtils.SaveObjectToString(value);
        }

        public static T LoadObjectFromString<T>(string xml)
        {
            return SerializationUtils.LoadObjectFromString<T>(xml, true);
        }

        public static T LoadObjectFromString<T>(string xml, bool throwOnError)
        {
            return SerializationUtils.LoadObjectFromString<T>(xml, throwOnError);
        }

        public static object LoadObjectFromString(string xml, Type type)
        {
            using (var reader = new StringReader(xml))
            {
                return new System.Xml.Serialization.XmlSerializer(type).Deserialize(reader);
            }
        }

        public static XmlSerializer GetSerializer(Type type)
        {
            return new XmlSerializer(type);
        }

        public static T LoadObjectFromFile<T>(string fileName, bool throwOnError)
        {
            return SerializationUtils.LoadObjectFromString<T>(File.ReadAllText(fileName), throwOnError);
        }

        public static object LoadObjectFromFile(string fileName, Type type)
        {
            return LoadObjectFromString(File.ReadAllText(fileName), type);
        }

        public static void SaveObjectToFile<T>(string fileName, T value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            File.WriteAllText(fileName, SaveObjectToString(value));
        }

        public static bool IsXml(string value)
        {
            return SerializationUtils.IsXml(value);
        }

        /// <summary>
        /// The file holds no XML element (empty, blank or only a declaration).
        /// </summary>
        public static bool IsEmptyXmlFile(string fileName)
        {
            var text = File.ReadAllText(fileName).Trim();
            return text.Length == 0 || !System.Text.RegularExpressions.Regex.IsMatch(text, @"<[A-Za-z_]");
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Kernel
{
    using Daldevel.RemoteDesktopManager.Managers;

    /// <summary>
    /// Encryption of the data source's own values (licences, stored settings) with a salt.
    /// </summary>
    public class EncryptionService
    {
        public static string GetSalt()
        {
            return "Daldevel.RemoteDesktopManager.DataSource";
        }

        public string EncryptBasic(string value, string key)
        {
            return EncryptionManager.EncryptBasic(value, key);
        }

        public string DecryptBasic(string value, string key)
        {
            return EncryptionManager.DecryptBasic(value, key);
        }
    }
}
