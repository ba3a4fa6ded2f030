using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Daldevel.Recording.Info;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.RemoteDesktopManager.Services.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// The start of the client: the options are read from the settings folder, the data source
    /// named (or the first one) is opened through the entry manager, then typed commands act on
    /// its entries. The client's macOS windows are not part of this program; its messages and
    /// questions go to this console (UIService).
    /// Arguments: [-settings FOLDER] [-datasource NAME] [-authority URL] [-gravatar URL]
    /// [-update-feed URL]; commands
    /// come from standard input.
    /// </summary>
    public class Program : IMainForm
    {
        private readonly TextReader input;
        private readonly TextWriter output;
        private readonly Dictionary<string, Action<string[]>> commands;

        public Program(TextReader input, TextWriter output)
        {
            this.input = input;
            this.output = output;
            commands = new Dictionary<string, Action<string[]>>(StringComparer.OrdinalIgnoreCase)
            {
                ["help"] = Help,
                ["datasources"] = ListDataSources,
                ["export-datasources"] = ExportDataSources,
                ["import-datasources"] = ImportDataSources,
                ["add-sqlite"] = a => AddDataSource(new SQLiteConnectionDataSource { Name = a[1], FileName = a[2] }),
                ["add-mysql"] = a => AddDataSource(new MySQLConnectionDataSource { Name = a[1], Host = a[2], Port = int.Parse(a[3]), Database = a[4], User = a[5], Password = a.Length > 6 ? a[6] : string.Empty }),
                ["add-mariadb"] = a => AddDataSource(new MariaDBConnectionDataSource { Name = a[1], Host = a[2], Port = int.Parse(a[3]), Database = a[4], User = a[5], Password = a.Length > 6 ? a[6] : string.Empty }),
                ["add-online"] = a => AddDataSource(new RDMOConnectionDataSource { Name = a[1], Server = a[2], DataSourceID = a[3], UserName = a[4], ConnectionMode = RDMOConnectionMode.AppToken, ApplicationPassword = a.Length > 5 ? a[5] : string.Empty }),
                ["add-server"] = a => AddDataSource(new RDMSConnectionDataSource { Name = a[1], Url = a[2], UserName = a[3], Password = a.Length > 4 ? a[4] : string.Empty }),
                ["open"] = a => failures += Open(a[1]) ? 0 : 1,
                ["info"] = Info,
                ["ping"] = a => output.WriteLine(DataSource.PingOnline() ? "online" : "offline"),
                ["versions"] = Versions,
                ["settings"] = a => output.WriteLine(SerializationManager.SaveObjectToString(DataSource.GetDataSourceSettings())),
                ["settings-set"] = SetSetting,
                ["roaming"] = a => output.WriteLine(DataSource.GetUserRoamingSettings(ParseEnum<UserRoamingSettingType>(a[1]), a.Length > 2 ? a[2] : null) ?? "(none)"),
                ["roaming-set"] = a => Database.SaveUserRoamingSettings(ParseEnum<UserRoamingSettingType>(a[1]), null, string.Join(" ", a.Skip(2))),
                ["databases"] = Databases,
                ["vaults"] = Vaults,
                ["subscription"] = a => output.WriteLine(Cloud.GetDataSourceSubscriptionType(Cloud.Server, Cloud.UserName, Cloud.DataSourceID)),
                ["apply-license"] = a => output.WriteLine(Cloud.ApplyLicense(a[1])),
                ["server-info"] = ServerInfo,
                ["remove-duplicate-folders"] = a => Database.RemoveDuplicateFolders(),
                ["list"] = List,
                ["show"] = a => output.WriteLine(Find(a[1]).ToXml()),
                ["add"] = Add,
                ["set"] = Set,
                ["delete"] = a => output.WriteLine(ConnectionManager.DeleteConnection(Find(a[1])) ? "deleted" : "not deleted"),
                ["search"] = Search,
                ["reload"] = a => output.WriteLine(ConnectionManager.RefreshConnections() ? "reloaded" : "not reloaded"),
                ["connect"] = Connect,
                ["close"] = a => output.WriteLine(ConnectionManager.CloseConnection(Find(a[1])) ? "closed" : "not opened"),
                ["quick"] = a => QuickConnectManager.QuickConnect(new QuickConnectParameter { HostName = a[1], QuickConnectType = a.Length > 2 ? a[2] : "Default" }),
                ["resolve"] = Resolve,
                ["connstr"] = ConnectionString,
                ["connstr-set"] = SetConnectionString,
                ["templates"] = a => Print(new TemplateService().Templates),
                ["template-add"] = AddTemplate,
                ["template-new"] = NewFromTemplate,
                ["status"] = Status,
                ["checkout"] = a => output.WriteLine(DataSource.State.CheckOut(Find(a[1]), string.Join(" ", a.Skip(2)), null) ? "checked out" : "not checked out"),
                ["checkin"] = a => output.WriteLine(DataSource.State.CheckIn(Find(a[1]).ID) ? "checked in" : "not checked in"),
                ["lock"] = a => output.WriteLine(DataSource.State.LockEdit(Find(a[1])) ? "locked" : "not locked"),
                ["unlock"] = a => output.WriteLine(DataSource.State.ReleaseLockEdit(Find(a[1]).ID) ? "unlocked" : "not unlocked"),
                ["state"] = State,
                ["states"] = a => Print(DataSource.State.GetAllConnectionStates()?.Select(s => string.Format("{0} {1} {2}", s.ConnectionID, s.State, s.MachineName))),
                ["log"] = Log,
                ["history"] = a => Print(DataSource.Log.GetHistory(Find(a[1]).ID)?.Select(h => string.Format("{0} {1:u} {2} {3}", h.ID, h.DateTime, h.ConnectionName, h.Username))),
                ["history-data"] = a => output.WriteLine(DataSource.Log.GetHistoryData(Find(a[1]).ID, int.Parse(a[2])) ?? "(none)"),
                ["server-log"] = a => DataSource.Log.LogServer(new LogServerInfo { Title = a[1], Message = string.Join(" ", a.Skip(2)), MessageType = 1, MessageCategory = 1 }),
                ["server-logs"] = a => Print(DataSource.Log.GetServerLogs(new LogServerFilter())?.Select(l => string.Format("{0:u} {1} {2}", l.CreationDate, l.Title, l.Message))),
                ["delete-logs"] = a => output.WriteLine(DataSource.Log.DeleteLogs(new DeleteConnectionLogFilter { Date = DateTime.Parse(a[1], CultureInfo.InvariantCulture), AllRepositories = true, IncludeAdministrationLogs = true }) ? "deleted" : "not deleted"),
                ["backup-logs"] = a => output.WriteLine(DataSource.Log.BackupLogs(new DeleteConnectionLogFilter { Date = DateTime.Parse(a[1], CultureInfo.InvariantCulture), AllRepositories = true, IncludeAdministrationLogs = true }, a[2]) ? "saved" : "not saved"),
                ["save-recording"] = a => output.WriteLine(DataSource.Log.SaveRecording(SessionRecordingInfo.FromFile(a[1])) ? "saved" : "not saved"),
                ["recordings"] = a => Print(DataSource.Log.GetRecordingEpisodes(new SessionRecordingFilter { StartDate = DateTime.UtcNow.AddDays(-1) })?.Select(r => string.Format("{0} {1} {2}", r.ID, r.FileName, r.SessionID))),
                ["offline"] = GoOffline,
                ["online"] = a => { OfflineManager.GoOnline(); ConnectionManager.ChangeDataSource(DataSource); },
                ["agent-start"] = a => { KeyAgentManager.StartAgent(); output.WriteLine(KeyAgentManager.IsRunning ? "agent running" : "agent stopped"); },
                ["agent-stop"] = a => { KeyAgentManager.StopAgent(); output.WriteLine("agent stopped"); },
                ["agent-add"] = a => KeyAgentManager.AddKeyFromFile(a[1], true, a.Length > 2 ? a[2] : null, false),
                ["agent-keys"] = a => Print(KeyAgentManager.GetAllKeys().Select(k => string.Format("{0} {1} {2}", k.Name, k.Algorithm, k.Fingerprint))),
                ["agent-remove"] = a => KeyAgentManager.RemoveKey(KeyAgentManager.GetAllKeys().FirstOrDefault(k => k.Name == a[1] || k.Fingerprint == a[1]) ?? throw new InvalidOperationException("Unknown key: " + a[1])),
                ["agent-remove-all"] = a => KeyAgentManager.RemoveAllKeys(),
                ["app-lock-set"] = a => { Lock.SaveApplicationLogon(a[1]); output.WriteLine("application password set"); },
                ["app-lock-clear"] = a => { Lock.ClearApplicationLogon(); output.WriteLine("application password cleared"); },
                ["app-lock-2fa"] = a => { LockManager.GoogleAuthenticatorKey = a.Length > 1 ? a[1] : null; OptionManager.SaveOptions(); },
                ["app-lock"] = a => { Lock.Lock(false); output.WriteLine(Lock.IsLocked ? "locked" : "not locked"); },
                ["app-unlock"] = a => output.WriteLine(Lock.EnsureApplicationUnlocked(a.Length > 1 ? a[1] : string.Empty) ? "unlocked" : "still locked"),
                ["send"] = a => { SendKeyManager.Send(string.Join(" ", a.Skip(2)), 100, 50, Find(a[1]), true); ThreadManager.WaitForBackground(); },
                ["pmpro-resources"] = a => Print(PMProManager.GetResources(a[1], a[2]).Select(r => r.Key + " " + r.Value)),
                ["pmpro-accounts"] = a => Print(PMProManager.GetAccounts(a[1], a[2], a[3]).Select(r => r.Key + " " + r.Value)),
                ["pmpro-link"] = LinkPasswordManager,
                ["pmpro-password"] = PasswordManagerPassword,
                ["lastpass-link"] = LinkLastPass,
                ["lastpass-accounts"] = a => { var service = OpenLastPass(a[1]); Print(service?.AccountList().Select(x => string.Format("{0} {1} ({2})", x.Id, x.Name, x.Username))); },
                ["lastpass"] = LastPassAccount,
                ["vpn-import"] = ImportVpn,
                ["vpn-export"] = a => output.WriteLine(global::RemoteDesktopManager.AddOn.OpenVPNHelper.Export(global::RemoteDesktopManager.AddOn.OpenVPNConfiguration.FromXml(Find(a[1]).VPN.AddOn.Properties), a[2], true) ?? "not exported"),
                ["terminal"] = OpenTerminal,
                ["terminal-send"] = a => output.WriteLine(DaldevelTerminalManager.ExecuteTerminalScript(Find(a[1]), new[] { string.Join(" ", a.Skip(2)) }, 100) ? "sent" : "no terminal open for " + a[1]),
                ["terminal-wait"] = WaitTerminal,
                ["terminal-close"] = a => { TabPanelManager.RemoveEmbeddedTerminal(Find(a[1]))?.Disconnect(); output.WriteLine("closed"); },
                ["id-token"] = CheckIdToken,
                ["keychain-save"] = a => output.WriteLine(new KeychainService().SaveByteArrayToKeychain(a[1], a[2], System.Text.Encoding.UTF8.GetBytes(string.Join(" ", a.Skip(3)))) ? "saved" : "not saved"),
                ["keychain-load"] = a => output.WriteLine(new KeychainService().LoadByteArrayFromKeychain(a[1], a[2]) is byte[] bytes ? System.Text.Encoding.UTF8.GetString(bytes) : "(none)"),
                ["keychain-save-secret"] = a => output.WriteLine(new KeychainService().SaveObjectToEncryptedKeychainPassword(a[1], a[2], a[3], a.Length > 4 ? a[4] : string.Empty) ? "saved" : "not saved"),
                ["keychain-load-secret"] = a => output.WriteLine(new KeychainService().LoadObjectFromEncryptedKeychainPassword<string>(a[1], a[2], a.Length > 3 ? a[3] : null) ?? "(none)"),
                ["certificate"] = a => output.WriteLine(new CertificateService().IsValidateCertificate(new CertificateSecurityProviderConfiguration { Thumbprint = a[1] }) ? "certificate found" : "no certificate " + a[1] + " in the keychain"),
                ["onepassword-link"] = LinkOnePassword,
                ["onepassword-vaults"] = a => { var service = new OnePasswordService(); var keychain = service.GetKeyChain(Find(a[1]).Credentials); Print(keychain == null ? null : service.Vaults.Select(v => string.Format("{0} {1} ({2} items)", v.Id, v.Name, v.Items.Length))); },
                ["onepassword"] = a => { var item = new OnePasswordService().SelectOnePasswordEntry(Find(a[1]).Credentials); failures += item == null ? 1 : 0; output.WriteLine(item == null ? "no item" : string.Format("{0}: {1} / {2} ({3})", item.Title, item.UserName, item.Password, item.Url)); },
                ["hub-link"] = LinkHub,
                ["hub-servers"] = a => { var id = Find(a[1]).ID; var service = new DaldevelHubService(); Print(service.LoginToLucid(Business.DataSources.RDMO.Clients.RDMOWebApiClientRegistry.Get(id)) ? global::Devolution.RemoteDesktopManager.Managers.DaldevelHubManager.GetPasswordHubUrls(id)?.Select(h => h.Name + " " + h.Url) : null); },
                ["hub-vaults"] = HubVaults,
                ["hub"] = HubEntry,
                ["option"] = SetOption,
                ["amt-link"] = a => { var connection = Find(a[1]).Clone(); connection.Intel.Username = a[2]; connection.Intel.Password = a[3]; output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? "saved " + connection.Name : "not saved"); },
                ["amt"] = a => { IntelAMTManager.RequestPowerStateChange(Find(a[1]), ParseEnum<PowerState>(a[2]), a[2]); output.WriteLine("sent " + a[2]); },
                ["gravatar"] = a => { var image = (AppKit.NSImage)GravatarManager.GetGravatar(a[1]); failures += image == null ? 1 : 0; output.WriteLine(image == null ? "no avatar for " + a[1] : string.Format("avatar of {0}: {1}x{2}", a[1], image.Size.Width, image.Size.Height)); },
                ["country"] = a => output.WriteLine(CountryManager.GetCountryName(a[1]) is string name && name.Length > 0 ? name : "unknown country " + a[1]),
                ["country-code"] = a => output.WriteLine(CountryManager.GetCountryCode(string.Join(" ", a.Skip(1))) is string code && code.Length > 0 ? code : "unknown country"),
                ["layout-save"] = a => { Services.Managers.LayoutManager.SaveLayout(new Business.Options.OptionUILayout { ShowNavigationPane = a[1] == "on", NavigationPaneWidth = int.Parse(a[2]) }); output.WriteLine("layout saved"); },
                ["layout"] = a => { var layout = Services.Managers.LayoutManager.LoadLayout<Business.Options.OptionUILayout>(); output.WriteLine(layout == null ? "no layout" : string.Format("navigation pane {0}, width {1}", layout.ShowNavigationPane ? "on" : "off", layout.NavigationPaneWidth)); },
                ["rtf-text"] = a => output.WriteLine(RtfHelper.ToText(File.ReadAllText(a[1]))),
                ["tcp-check"] = a => { using (var tcp = new TcpClientHelper(a[1], int.Parse(a[2]), a.Length > 3 ? int.Parse(a[3]) : 5000).Connect()) { output.WriteLine(string.Format("connected to {0}:{1}", a[1], a[2])); } },
                ["vpn-set"] = SetVpnAddOn,
                ["vpn-open"] = a => { var result = FindVpnAddOn(a[2]).Open(Find(a[1]).VPN.AddOn.Properties, a.Length > 3 ? a[3] : null); failures += result == null ? 1 : 0; output.WriteLine(result == null ? "VPN not opened" : string.Format("VPN {0} opened: {1}", result.VpnName, result.Success)); },
                ["vpn-close"] = a => output.WriteLine(FindVpnAddOn(a[2]).Close(a.Length > 3 ? a[3] : null, Find(a[1]).VPN.AddOn.Properties) ? "VPN closed" : "VPN not closed"),
                ["tunnelblick-connect"] = a => output.WriteLine(new TunnelblickService().Connect(a[1], a.Length > 3, a.Length > 3 ? a[2] : null, a.Length > 3 ? a[3] : null, false, null) ? "connected " + a[1] : "not connected"),
                ["tunnelblick-disconnect"] = a => output.WriteLine(new TunnelblickService().Disconnect(a[1]) ? "disconnected " + a[1] : "not disconnected"),
                ["addons"] = a => Print(Daldevel.RemoteDesktopManager.AddOn.AddOnManager.VPNAddOns.Cast<global::RemoteDesktopManager.AddOn.BaseAddOn>().Concat(Daldevel.RemoteDesktopManager.AddOn.AddOnManager.SessionAddOns).Select(x => string.Format("{0} {1:B} {2}", x.Name, x.AddOnID, x.AddOnDescription))),
                ["addon-set"] = SetSessionAddOn,
                ["addon-connect"] = ConnectSessionAddOn,
                ["batch"] = RunBatchAction,
                ["update-check"] = a => output.WriteLine(AppStartup.IsUpdateAvailable() ? "update available" : "no update (version " + SystemService.AssemblyVersion + ")"),
                ["update"] = a => { AppStartup.UpdateSparkle(); output.WriteLine("updater: newest " + (Daldevel.Sparkle.SUUpdater.SharedUpdater.LastFoundVersion?.ToString() ?? "(none)")); },
                ["update-history"] = a => { output.WriteLine(UpdateManager.UpdateHistory() ? "version " + ApplicationManager.Version + " recorded" : "version already recorded"); Print(UpdateManager.GetUpdateHistory().Items.Select(i => i.Version + " " + i.Date)); },
                ["web-login"] = WebLogin,
                ["web-get"] = a => output.WriteLine(WebBrowserManager.ReadFileContentFromWeb(a[1])),
                ["web-put"] = a => { using (var response = WebBrowserManager.SaveFileStreamToWeb(a[1], string.Join(" ", a.Skip(2)))) { output.WriteLine("sent: " + (int)response.StatusCode); } },
                ["web-size"] = a => output.WriteLine("size " + WebBrowserManager.GetWebFileSize(a[1])),
                ["web-if-modified"] = a => { var response = WebBrowserManager.ReadBytesFromWebIfModifiedSince(a[1], a.Length > 2 ? DateTime.Parse(string.Join(" ", a.Skip(2)), CultureInfo.InvariantCulture).ToUniversalTime() : DateTime.MinValue); output.WriteLine(response == null ? "no answer" : string.Format("{0} {1}", (int)response.StatusCode, response.ByteArray == null ? "(not sent)" : System.Text.Encoding.UTF8.GetString(response.ByteArray))); },
                ["watch"] = StartWatch,
                ["watch-stop"] = StopWatch,
                ["system"] = a =>
                {
                    output.WriteLine("CPU: " + SystemManager.DeviceCPU);
                    output.WriteLine("Memory: " + SystemManager.DeviceMemory);
                    output.WriteLine("Model: " + SystemManager.DeviceModel);
                    output.WriteLine("Graphics: " + (SystemManager.DeviceGPUs.Length == 0 ? "(none)" : string.Join(", ", SystemManager.DeviceGPUs)));
                    output.WriteLine(string.Format("Version {0}, {1}, ARM64 {2}", SystemManager.AssemblyVersion, SystemManager.DotNetRunTimeLabel, SystemManager.IsARM64Architecture));
                    output.WriteLine(string.Format("System {0} (macOS {1}), volumes: {2}", Client.SystemHelper.OSVersion, Client.SystemHelper.GetOSXVersion(), string.Join(", ", Client.SystemHelper.GetDrivesDisplayName())));
                    output.WriteLine("Serial ports: " + string.Join(", ", Client.SystemHelper.GetSerialPorts().Select(p => p.Key + " " + p.Value)));
                },
                ["wayk-log"] = a => { WaykManager.InitLog(); output.WriteLine(File.Exists(OptionManager.Options.WaykNowLogPath ?? string.Empty) ? "log " + OptionManager.Options.WaykNowLogPath : "no log"); },
                ["cd"] = a => { CurrentGroup = a.Length > 1 ? string.Join(" ", a.Skip(1)) : null; output.WriteLine("folder " + (CurrentGroup ?? "(root)")); },
                ["export-csv"] = a => ImportExportManager.ExportConnectionToCsvFile(Selection(a, 3), a[1], a[2]),
                ["export-html"] = a => ImportExportManager.ExportConnectionToHtmlFile(Selection(a, 3), a[1], a[2]),
                ["export-xml"] = a => ImportExportManager.ExportConnectionToXmlFile(Selection(a, 3), a[1], a[2]),
                ["export-hosts"] = a => ImportExportManager.ExportToCsvFile(a[1], Selection(a, 3), a.Length > 2 && a[2] == "details"),
                ["export-rdm"] = a => ImportExportManager.ExportToRDMFile(a[1], Selection(a, 3), true, true, true, a[2] == "-" ? null : a[2].ToSecureString()),
                ["export-rdp"] = a => ImportExportManager.ExportToRDPFile(Find(a[1]), a[2], OpenConnectionMode.Default),
                ["import-rdm"] = ImportRdm,
                ["import-rdp"] = ImportRdp,
                ["import-files"] = a => output.WriteLine(ImportExportManager.ImportOrLinkFiles(a.Skip(1), CurrentGroup) ? "files read" : "nothing imported"),
                ["2fa-set"] = SetTwoFactor,
                ["2fa"] = a => { var accepted = TwoFactorManager.ValidateDataSourceMode(DataSource.TwoFactorInfo, DataSource); failures += accepted ? 0 : 1; output.WriteLine(accepted ? "second factor accepted" : "second factor refused"); },
            };
        }

        private static BaseConnectionDataSource DataSource => ConnectionManager.DataSource ?? throw new InvalidOperationException("No data source is open.");

        private static RDMOConnectionDataSource Cloud => DataSource as RDMOConnectionDataSource ?? throw new InvalidOperationException("The data source is not an online vault.");

        /// <summary>
        /// The commands that did not go through (the exit code is 2 when there are any).
        /// </summary>
        private int failures;

        private static ILockService Lock => ServiceContainer.Resolve<ILockService>();

        private static DatabaseConnectionDataSource Database => DataSource as DatabaseConnectionDataSource ?? throw new InvalidOperationException("The data source is not a database.");

        public static int Main(string[] args)
        {
            return Run(args, Console.In, Console.Out);
        }

        /// <summary>
        /// Runs the client on the given console; 0 when every command went through.
        /// </summary>
        public static int Run(string[] args, TextReader input, TextWriter output)
        {
            var settings = ArgumentValue(args, "-settings");
            if (settings != null)
            {
                OptionManager.SettingsFolder = Path.GetFullPath(settings);
                OptionManager.Reload();
            }

            var program = new Program(input, output);
            UIService.Output = output;
            UIService.Input = input;
            UIService.FrmMain = program;
            AppKit.NSApplication.Init();
            ServiceContainer.Register<ITemplateService>(new TemplateService());
            ServiceContainer.Register<ILucidService>(new ConsoleLucidService());
            ServiceContainer.Register<ILockService>(new LockService());
            ServiceContainer.Register<BaseKeyboardSimulator>(new ConsoleKeyboardSimulator());

            GravatarManager.ServerUrl = ArgumentValue(args, "-gravatar") ?? GravatarManager.ServerUrl;
            ApplicationManager.Descriptor.UpdateFeedUrl = ArgumentValue(args, "-update-feed");

            var authority = ArgumentValue(args, "-authority");
            if (authority != null)
            {
                Daldevel.IdentityModel.DaldevelAuthenticationContext.AuthorityOverride = authority;
            }

            var dataSourceName = ArgumentValue(args, "-datasource");
            if (dataSourceName != null && !program.Open(dataSourceName))
            {
                return 1;
            }

            return program.CommandLoop();
        }

        private static string ArgumentValue(string[] args, string name)
        {
            var index = Array.FindIndex(args, a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase));
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }

        private int CommandLoop()
        {
            failures = 0;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                var words = Split(line);
                if (words.Length == 0 || words[0].StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }

                if (string.Equals(words[0], "quit", StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }

                output.WriteLine("> " + line);
                if (!commands.TryGetValue(words[0], out var command))
                {
                    output.WriteLine("Unknown command, see help.");
                    failures++;
                    continue;
                }

                try
                {
                    command(words);
                }
                catch (Exception ex) when (!(ex is StackOverflowException))
                {
                    failures++;
                    LogManager.LogSilentError(ex);
                    output.WriteLine("Error: " + (ex is IndexOutOfRangeException ? "missing argument" : ex.Message));
                }
            }

            return failures == 0 ? 0 : 2;
        }

        /// <summary>
        /// Words separated by spaces; text in double quotes is one word.
        /// </summary>
        private static string[] Split(string line)
        {
            var words = new List<string>();
            var parts = line.Split('"');
            for (var i = 0; i < parts.Length; i++)
            {
                if (i % 2 == 1)
                {
                    words.Add(parts[i]);
                }
                else
                {
                    words.AddRange(parts[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }

            return words.ToArray();
        }

        private void Help(string[] args)
        {
            output.WriteLine("Commands: " + string.Join(" ", commands.Keys.OrderBy(k => k)) + " quit");
        }

        private void ListDataSources(string[] args)
        {
            foreach (var dataSource in DataSourceManager.DataSources)
            {
                output.WriteLine(string.Format("{0} [{1}] {2}", dataSource.Name, dataSource.TypeName, dataSource.ID));
            }
        }

        private void AddDataSource(BaseConnectionDataSource dataSource, bool prepareDatabase = true)
        {
            var existing = DataSourceManager.FindDataSource(dataSource.Name);
            if (existing != null)
            {
                OptionManager.Options.DataSourceList.Remove(existing);
            }

            OptionManager.Options.DataSourceList.Add(dataSource);
            OptionManager.SaveOptions();
            output.WriteLine(string.Format("Data source {0} added.", dataSource.Name));
            if (prepareDatabase && dataSource is DatabaseConnectionDataSource database)
            {
                database.UpgradeSchema();
                output.WriteLine(string.Format("Database of {0} ready.", dataSource.Name));
            }
        }

        /// <summary>
        /// Writes the configured data sources (all, or those named) to an XML file.
        /// </summary>
        private void ExportDataSources(string[] args)
        {
            var exporter = new DataSourceExporter();
            foreach (var dataSource in OptionManager.Options.DataSourceList.Where(d => args.Length < 3 || args.Skip(2).Contains(d.Name, StringComparer.OrdinalIgnoreCase)))
            {
                exporter.DataSourceList.Add(dataSource);
            }

            File.WriteAllText(args[1], SerializationUtils.SaveObjectToString(exporter));
            output.WriteLine(string.Format("{0} data sources exported", exporter.DataSourceList.Count));
        }

        /// <summary>
        /// Adds the data sources of an exported file; one of the same name is replaced.
        /// </summary>
        private void ImportDataSources(string[] args)
        {
            var exporter = SerializationUtils.LoadObjectFromString<DataSourceExporter>(File.ReadAllText(args[1]), true);
            foreach (var dataSource in exporter.DataSourceList)
            {
                AddDataSource(dataSource, false);
            }
        }

        /// <summary>
        /// The vaults of the online vault's user.
        /// </summary>
        private void Vaults(string[] args)
        {
            var table = Cloud.GetDataSources(Cloud.Server, Cloud.UserName);
            Print(table?.Rows.Cast<System.Data.DataRow>().Select(r => string.Format("{0} {1} ({2}) subscription {3}", r["ID"], r["Name"], r["Description"], RDMOManager.ToRDMOSubscriptionType(Convert.ToInt32(r["SubscriptionType"], CultureInfo.InvariantCulture)))));
        }

        /// <summary>
        /// What a server of the client says about itself (the open data source's, or the one of the
        /// address given).
        /// </summary>
        private void ServerInfo(string[] args)
        {
            var url = args.Length > 1 ? args[1] : (DataSource as RDMSConnectionDataSource)?.Url ?? throw new InvalidOperationException("The data source is not a server.");
            var info = new RDMSClient(url).GetServerInfo();
            if (info == null || info.Failed)
            {
                output.WriteLine("No answer from " + url + (info?.Exception == null ? string.Empty : ": " + info.Exception.Message));
                return;
            }

            output.WriteLine(string.Format("{0} version {1}, marks running sessions closed: {2}", info.Name, info.Version, info.SupportsMarkAsClosedRunnings ? "yes" : "no"));
        }

        private bool Open(string name)
        {
            var dataSource = DataSourceManager.FindDataSource(name);
            if (dataSource == null)
            {
                output.WriteLine("Unknown data source: " + name);
                return false;
            }

            if (!ConnectionManager.ChangeDataSource(dataSource))
            {
                output.WriteLine(string.Format("The data source {0} was not opened.", dataSource.Name));
                return false;
            }

            output.WriteLine(string.Format("{0} [{1}]: {2} entries{3}", dataSource.Name, dataSource.TypeName, ConnectionManager.Connections.Length, OfflineManager.IsOffline ? " (offline)" : string.Empty));
            return true;
        }

        private void Info(string[] args)
        {
            output.WriteLine(string.Format("{0} [{1}] user {2}", DataSource.Description, DataSource.TypeName, SecurityManager.CurrentLoggedUserName));
            output.WriteLine(string.Format("Entries {0}: sessions {1}, folders {2}, credentials {3}, data entries {4}, documents {5}", ConnectionManager.EntryCount, ConnectionManager.SessionCount, ConnectionManager.GroupCount, ConnectionManager.CredentialCount, ConnectionManager.DataEntryCount, ConnectionManager.DocumentCount));
            output.WriteLine(string.Format("Logs {0}, states {1}, offline {2}, licence: {3}", DataSource.Log.IsSupported ? "on" : "off", DataSource.State.IsSupported ? "on" : "off", OfflineManager.IsOffline, RegistrationManager.GetExpirationLabel()));
        }

        private void Versions(string[] args)
        {
            var versions = DataSource.GetServerVersions();
            output.WriteLine(versions == null ? "(none)" : string.Format("data source {0}, cache {1}", versions[0].ByteArrayToHexString(), versions[1].ByteArrayToHexString()));
        }

        private void SetSetting(string[] args)
        {
            var settings = DataSource.GetDataSourceSettings();
            var property = typeof(DataSourceSettings).GetProperty(args[1]) ?? throw new InvalidOperationException("Unknown setting: " + args[1]);
            property.SetValue(settings, Convert.ChangeType(args[2], property.PropertyType, CultureInfo.InvariantCulture));
            DataSource.SaveDataSourceSettings(settings);
            DataSourceManager.DataSourceSettings = settings;
            output.WriteLine(string.Format("{0} = {1}", args[1], property.GetValue(settings)));
        }

        /// <summary>
        /// option NAME VALUE: an option of the client (saved with the options).
        /// </summary>
        private void SetOption(string[] args)
        {
            var property = typeof(Business.Options.Option).GetProperty(args[1]) ?? throw new InvalidOperationException("Unknown option: " + args[1]);
            property.SetValue(OptionManager.Options, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, args[2], true) : Convert.ChangeType(args[2], property.PropertyType, CultureInfo.InvariantCulture));
            OptionManager.SaveOptions();
            output.WriteLine(string.Format("{0} = {1}", args[1], property.GetValue(OptionManager.Options)));
        }

        private static global::RemoteDesktopManager.AddOn.BaseVPNAddOn3 FindVpnAddOn(string name)
        {
            return Daldevel.RemoteDesktopManager.AddOn.AddOnManager.FindVPNAddOn(name) ?? throw new InvalidOperationException("Unknown VPN add-on: " + name);
        }

        /// <summary>
        /// vpn-set ENTRY ADDON host|user|domain|password|connection VALUE: a setting of the entry's
        /// VPN add-on (kept as the add-on's XML on the entry).
        /// </summary>
        private void SetVpnAddOn(string[] args)
        {
            var connection = Find(args[1]).Clone();
            var addOn = FindVpnAddOn(args[2]);
            var properties = connection.VPN.AddOn.Properties;
            var value = string.Join(" ", args.Skip(4));
            switch (args[3].ToLowerInvariant())
            {
                case "host":
                    properties = addOn.SetHost(properties, value);
                    break;
                case "user":
                    properties = addOn.SetUserName(properties, value);
                    break;
                case "domain":
                    properties = addOn.SetDomain(properties, value);
                    break;
                case "password":
                    properties = addOn.SetPassword(properties, value);
                    break;
                case "connection":
                    properties = new global::RemoteDesktopManager.AddOn.ViscosityConfiguration { ConnectionName = value }.ToXml();
                    break;
                default:
                    throw new InvalidOperationException("Unknown field: " + args[3]);
            }

            connection.VPN.Enabled = true;
            connection.VPN.AddOn.Properties = properties;
            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? string.Format("saved {0}: {1} {2}", connection.Name, addOn.Name, addOn.GetHost(properties) ?? value) : "not saved");
        }

        /// <summary>
        /// addon-set ENTRY ADDON user|password|settings VALUE: the entry opens through the session
        /// add-on, with one of its settings (settings: the add-on's whole XML).
        /// </summary>
        private void SetSessionAddOn(string[] args)
        {
            var connection = Find(args[1]).Clone();
            var addOn = Daldevel.RemoteDesktopManager.AddOn.AddOnManager.FindSessionAddOn(args[2]) ?? throw new InvalidOperationException("Unknown session add-on: " + args[2]);
            var properties = connection.ConnectionSubType == addOn.AddOnID.ToString() ? connection.AddOn.Properties : null;
            var value = string.Join(" ", args.Skip(4));
            switch (args[3].ToLowerInvariant())
            {
                case "user":
                    properties = addOn.SetUserName(properties, value);
                    break;
                case "password":
                    properties = addOn.SetPassword(properties, value);
                    break;
                case "settings":
                    properties = value;
                    break;
                default:
                    throw new InvalidOperationException("Unknown field: " + args[3]);
            }

            connection.ConnectionType = ConnectionType.AddOn;
            connection.ConnectionSubType = addOn.AddOnID.ToString();
            connection.AddOn.Properties = properties;
            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? string.Format("saved {0}: {1} {2}", connection.Name, addOn.Name, addOn.GetHost(properties)) : "not saved");
        }

        /// <summary>
        /// addon-connect ENTRY: the entry's session add-on opens it in its own program.
        /// </summary>
        private void ConnectSessionAddOn(string[] args)
        {
            var connection = Find(args[1]);
            var addOn = Daldevel.RemoteDesktopManager.AddOn.AddOnManager.FindSessionAddOn(connection.ConnectionSubType) ?? throw new InvalidOperationException(connection.Name + " opens through no session add-on.");
            var process = addOn.ConnectExternal(connection.AddOn.Properties);
            process?.WaitForExit();
            output.WriteLine(string.Format("{0}: {1}", addOn.Name, process == null ? "no process handed back" : "exit " + process.ExitCode));
        }

        /// <summary>
        /// batch ACTION [ENTRY...]: a batch action (DetectMacAddress, CustomAppleScript,
        /// ConvertSshToITerm, ConvertITermToSsh, ConvertDaldevelTerminalToPuttyRebex,
        /// ConvertPuttyRebexToDaldevelTerminal, AutoDiscoverWeb, AutomaticWeb) on the entries
        /// named, or all: its set-up asks what it needs, it runs on each entry it can, then shows
        /// the results.
        /// </summary>
        private void RunBatchAction(string[] args)
        {
            var type = typeof(BaseBatchAction).Assembly.GetType("Daldevel.RemoteDesktopManager.Business.BatchAction" + args[1]) ?? throw new InvalidOperationException("Unknown batch action: " + args[1]);
            var action = (BaseBatchAction)Activator.CreateInstance(type);
            var connections = Selection(args, 2);
            var parameter = action.Setup(connections);
            if (parameter == null)
            {
                output.WriteLine(action.Name + ": canceled");
                return;
            }

            var results = new BatchActionResults();
            foreach (var connection in connections.Where(c => action.CanExecute(c, parameter)))
            {
                results.Add(action.Execute(connection.Clone(), parameter));
            }

            output.WriteLine(string.Format("{0}: {1} entries", action.Name, results.Count));
            action.Commit(results);
        }

        /// <summary>
        /// web-login ENTRY: loads the entry's web page, fills in its login with the entry's user and
        /// password and submits it; shows the page it leads to.
        /// </summary>
        private void WebLogin(string[] args)
        {
            var connection = Find(args[1]).Clone();
            ActionManager.ResolveSensitivesAndPasswords(connection);
            var view = new WebKit.WebView();
            Services.Extensions.Navigate(view, connection.WebBrowserUrl);
            var filled = WebBrowserManager.FillAutoLogin(view, connection.Web, false, out var submitted);
            var document = view.MainFrame.DomDocument;
            output.WriteLine(string.Format("filled {0}, submitted {1}: {2} ({3})", filled, submitted, document?.Title, document?.body?.TextContent.Trim()));
        }

        private Services.FileSystemWatcher watcher;

        private readonly List<string> watched = new List<string>();

        /// <summary>
        /// watch FOLDER [FILTER]: the changes of the folder's files (whose path holds FILTER) are
        /// noted until watch-stop, which shows them.
        /// </summary>
        private void StartWatch(string[] args)
        {
            watcher = new Services.FileSystemWatcher { Path = args[1], Filter = args.Length > 2 ? args[2] : null, NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.DirectoryName | NotifyFilters.CreationTime };
            watcher.Changed += (sender, e) => { lock (watched) { watched.Add(string.Format("{0} {1}", e.ChangeType, e.Name)); } };
            watcher.EnableRaisingEvents = true;
            output.WriteLine("watching " + args[1]);
        }

        private void StopWatch(string[] args)
        {
            System.Threading.Thread.Sleep(1000);
            watcher.EnableRaisingEvents = false;
            lock (watched)
            {
                Print(watched.Distinct().ToArray());
                watched.Clear();
            }
        }

        private void Databases(string[] args)
        {
            var table = MySQLConnectionDataSource.GetDatabases((DataSource as MySQLConnectionDataSource ?? throw new InvalidOperationException("Not a MySQL data source.")).MySqlConnectionString);
            Print(table.Rows.Cast<System.Data.DataRow>().Select(row => Convert.ToString(row["database_name"])));
        }

        private void List(string[] args)
        {
            foreach (var connection in ConnectionManager.Connections.OrderBy(c => c.Group).ThenBy(c => c.Name))
            {
                output.WriteLine(Describe(connection));
            }
        }

        private static string Describe(Connection connection)
        {
            return string.Format("{0} [{1}] folder={2} host={3} user={4}{5}", connection.Name, connection.ConnectionTypeName, connection.Group, connection.HostWithPort, connection.HostUserName, string.IsNullOrEmpty(connection.Status) ? string.Empty : " status=" + connection.Status);
        }

        private static Connection Find(string name)
        {
            return ConnectionManager.FindConnectionByName(name) ?? throw new InvalidOperationException("Unknown entry: " + name);
        }

        /// <summary>
        /// add TYPE NAME [HOST] [USER] [PASSWORD] [FOLDER]
        /// </summary>
        private void Add(string[] args)
        {
            var connection = ConnectionManager.CreateConnectionDynamicInstance(ParseEnum<ConnectionType>(args[1]));
            connection.Name = args[2];
            connection.HostWithPort = args.Length > 3 ? args[3] : string.Empty;
            connection.HostUserName = args.Length > 4 ? args[4] : null;
            connection.HostPassword = args.Length > 5 ? args[5] : null;
            connection.Group = args.Length > 6 ? args[6] : string.Empty;
            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? "saved " + connection.Name : "not saved");
        }

        /// <summary>
        /// set ENTRY FIELD VALUE (fields: host, user, domain, password, folder, description,
        /// credential, checkout, status, expiration, type).
        /// </summary>
        private void Set(string[] args)
        {
            var connection = Find(args[1]).Clone();
            var value = string.Join(" ", args.Skip(3));
            switch (args[2].ToLowerInvariant())
            {
                case "host":
                    connection.HostWithPort = value;
                    break;
                case "user":
                    connection.HostUserName = value;
                    break;
                case "domain":
                    connection.HostDomain = value;
                    break;
                case "password":
                    connection.HostPassword = value;
                    break;
                case "folder":
                    connection.Group = value;
                    break;
                case "description":
                    connection.Description = value;
                    break;
                case "credential":
                    connection.CredentialConnectionID = Find(value).ID.ToString();
                    break;
                case "checkout":
                    connection.Security.CheckOutMode = ParseEnum<CheckOutMode>(value);
                    break;
                case "status":
                    ConnectionStatusUIManager.StatusClick(ConnectionStatusManager.Find(value) ?? throw new InvalidOperationException("Unknown status: " + value), Find(args[1]));
                    output.WriteLine("status " + Find(args[1]).Status);
                    return;
                case "expiration":
                    connection.MetaInformation.Expiration = DateTime.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "key":
                    connection.Terminal.PrivateKeyType = PrivateKeyType.File;
                    connection.Terminal.PrivateKeyFileName = value;
                    break;
                case "passphrase":
                    connection.Terminal.PrivateKeyPassPhrase = value;
                    break;
                case "agent":
                    connection.Terminal.TryAgent = string.Equals(value, "on", StringComparison.OrdinalIgnoreCase);
                    break;
                case "command":
                    connection.Terminal.RemoteCommand = value;
                    break;
                case "forward":
                    connection.Terminal.PortForwards = connection.Terminal.PortForwards.Concat(new[] { ParseForward(value) }).ToArray();
                    break;
                case "url":
                    connection.WebBrowserUrl = value;
                    break;
                case "credential-type":
                    connection.Credentials.CredentialType = ParseEnum<CredentialResolverConnectionType>(value);
                    break;
                default:
                    throw new InvalidOperationException("Unknown field: " + args[2]);
            }

            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? "saved " + connection.Name : "not saved");
        }

        private void Search(string[] args)
        {
            var text = string.Join(" ", args.Skip(1));
            var found = DataSource is DatabaseConnectionDataSource database
                ? database.DoWildCardSearch(text, null, 0, 100).Items
                : ConnectionManager.Search(text);
            Print(found.Select(Describe));
        }

        private void Connect(string[] args)
        {
            var result = ConnectionManager.OpenConnection(Find(args[1]), OpenConnectionMode.Default);
            output.WriteLine(result == null ? "not opened" : "opened: " + result.Message);
        }

        private void Resolve(string[] args)
        {
            var connection = Find(args[1]).Clone();
            ActionManager.ResolveSensitivesAndPasswords(connection);
            output.WriteLine(string.Format("{0}: user={1} domain={2} password={3}", connection.Name, connection.HostUserName, connection.HostDomain, connection.HostPassword));
        }

        private void ConnectionString(string[] args)
        {
            var connection = Find(args[1]);
            if (!ConnectionStringManager.SupportConnectionString(connection))
            {
                output.WriteLine(connection.Name + " has no connection string.");
                return;
            }

            var connectionString = connection.Credentials.ConnectionString;
            output.WriteLine(string.Format("host={0} user={1} provider={2}", ConnectionStringManager.GetParamValueFromConnectionString(connectionString, ConnectionStringManager.HostParamNames), ConnectionStringManager.GetParamValueFromConnectionString(connectionString, ConnectionStringManager.UserIdParamNames), ConnectionStringManager.GetDataProviderDisplayNameFromType(connection.Credentials.DataProviderType)));
        }

        /// <summary>
        /// connstr-set ENTRY (text|host|user|password) VALUE
        /// </summary>
        private void SetConnectionString(string[] args)
        {
            var connection = Find(args[1]).Clone();
            var value = string.Join(" ", args.Skip(3));
            var credentials = connection.Credentials;
            switch (args[2].ToLowerInvariant())
            {
                case "text":
                    credentials.ConnectionString = value;
                    break;
                case "host":
                    credentials.ConnectionString = ConnectionStringManager.UpdateConnectionStringToNewValue(credentials.ConnectionString, ConnectionStringManager.HostParamNames, value, credentials.DataProviderType);
                    break;
                case "user":
                    credentials.ConnectionString = ConnectionStringManager.UpdateConnectionStringToNewValue(credentials.ConnectionString, ConnectionStringManager.UserIdParamNames, value, credentials.DataProviderType);
                    break;
                case "password":
                    credentials.ConnectionString = ConnectionStringManager.UpdateConnectionStringToNewValue(credentials.ConnectionString, ConnectionStringManager.PasswordParamNames, value, credentials.DataProviderType);
                    break;
                default:
                    throw new InvalidOperationException("Unknown part: " + args[2]);
            }

            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? credentials.ConnectionString : "not saved");
        }

        private void AddTemplate(string[] args)
        {
            var template = Find(args[1]).Clone(false);
            template.Name = args.Length > 2 ? args[2] : template.Name;
            new TemplateService().AddLocalTemplate(template);
            output.WriteLine("template " + template.Name);
        }

        private void NewFromTemplate(string[] args)
        {
            var connection = new TemplateService().CreateFromTemplate(args[1]) ?? throw new InvalidOperationException("Unknown template: " + args[1]);
            connection.Name = args[2];
            if (args.Length > 3)
            {
                connection.HostWithPort = args[3];
            }

            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? "saved " + connection.Name : "not saved");
        }

        /// <summary>
        /// Whether the entry may be opened now (status, check-out, hours), as opening checks it.
        /// </summary>
        private void Status(string[] args)
        {
            var connection = Find(args[1]);
            output.WriteLine(ConnectionStatusUIManager.ProcessStatus(connection, false) ? connection.Name + " can be opened" : connection.Name + " cannot be opened");
        }

        private void State(string[] args)
        {
            var connection = Find(args[1]);
            var checkOut = DataSource.State.GetCheckOut(connection.ID.ToString());
            var lockEdit = DataSource.State.GetLockEdit(connection.ID.ToString());
            output.WriteLine(checkOut == null ? "not checked out" : string.Format("checked out by {0} on {1} ({2}) until {3}", checkOut.CreationLoggedUserName, checkOut.MachineName, checkOut.Comment, checkOut.ExpirationDate?.ToString("u") ?? "checked in"));
            output.WriteLine(lockEdit == null ? "not locked" : string.Format("locked by {0}", lockEdit.CreationLoggedUserName));
        }

        private void Log(string[] args)
        {
            if (!DataSource.Log.IsSupported)
            {
                output.WriteLine(DataSource is SQLiteConnectionDataSource ? "The logs of this data source are not part of this edition." : "This data source keeps no logs.");
                return;
            }

            var filter = new LogFilter { StartDate = DateTime.Now.AddDays(-1) };
            if (args.Length > 1)
            {
                filter.ConnectionID = Find(args[1]).ID;
            }

            Print(DataSource.Log.GetLog(filter)?.Select(e => e.ToString()));
            Print(DataSource.Log.GetAdministrationLog(new LogAdministrationFilter { StartDate = DateTime.Now.AddDays(-1) })?.Select(e => e.ToString()));
        }

        /// <summary>
        /// Goes offline: the entries are loaded again from the data source's offline copy.
        /// </summary>
        private void GoOffline(string[] args)
        {
            var dataSource = DataSource;
            OfflineManager.GoOffline(dataSource, true);
            if (!OfflineManager.IsOffline)
            {
                output.WriteLine("No offline copy of " + dataSource.Name);
                return;
            }

            ConnectionManager.LoadConnections(dataSource);
            output.WriteLine(string.Format("{0} entries from the offline copy", ConnectionManager.Connections.Length));
        }

        /// <summary>
        /// pmpro-link ENTRY URL TOKEN RESOURCEID ACCOUNTID: the entry's password comes from an
        /// account of the password manager.
        /// </summary>
        private void LinkPasswordManager(string[] args)
        {
            var connection = Find(args[1]).Clone();
            connection.Credentials.PMProWebUrl = args[2];
            connection.Credentials.PMProAuthToken = args[3];
            connection.Credentials.PMProResourceID = args[4];
            connection.Credentials.PMProAccountID = args[5];
            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? "saved " + connection.Name : "not saved");
        }

        private void PasswordManagerPassword(string[] args)
        {
            var credentials = Find(args[1]).Credentials;
            var password = PMProManager.GetPassword(credentials);
            if (password == null)
            {
                failures++;
                output.WriteLine("no password from the password manager");
                return;
            }

            output.WriteLine(string.Format("{0} / {1}: {2}", PMProManager.GetResourceName(credentials), PMProManager.GetAccountName(credentials), password));
        }

        /// <summary>
        /// lastpass-link ENTRY USER MASTERPASSWORD [ACCOUNTID]: the credential entry's user and password
        /// come from an account of the user's password-manager vault.
        /// </summary>
        private void LinkLastPass(string[] args)
        {
            var connection = Find(args[1]).Clone();
            connection.Credentials.LastPassUserName = args[2];
            connection.Credentials.LastPassPassword = args[3];
            connection.Credentials.LastPassAccountID = args.Length > 4 ? args[4] : null;
            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? "saved " + connection.Name : "not saved");
        }

        /// <summary>
        /// onepassword-link ENTRY URL USER MASTERPASSWORD ACCOUNTKEY VAULT [ITEMID]: the credential
        /// entry's user and password come from an item of a vault of the user's account.
        /// </summary>
        private void LinkOnePassword(string[] args)
        {
            var connection = Find(args[1]).Clone();
            var credentials = connection.Credentials;
            credentials.OnePasswordUrl = args[2];
            credentials.OnePasswordUserName = args[3];
            credentials.OnePasswordPassword = args[4];
            credentials.OnePasswordAccountKey = args[5];
            credentials.OnePasswordVaultName = args[6];
            credentials.OnePasswordItemID = args.Length > 7 ? args[7] : null;
            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? "saved " + connection.Name : "not saved");
        }

        /// <summary>
        /// hub-link ENTRY HUBURL MASTERKEY CLOUDSERVER USER APPLICATIONPASSWORD [VAULTID ENTRYID]: the
        /// credential entry's user and password come from an entry of a password hub, signed in
        /// with the cloud account.
        /// </summary>
        private void LinkHub(string[] args)
        {
            var connection = Find(args[1]).Clone();
            var credentials = connection.Credentials;
            credentials.DaldevelHubUrl = args[2];
            credentials.DaldevelHubMasterKey = args[3];
            credentials.DaldevelHubCloudServer = args[4];
            credentials.DaldevelHubCloudUserName = args[5];
            credentials.DaldevelHubCloudApplicationPassword = args[6];
            credentials.DaldevelHubVaultID = args.Length > 7 ? new Guid(args[7]) : Guid.Empty;
            credentials.DaldevelHubEntryID = args.Length > 8 ? new Guid(args[8]) : Guid.Empty;
            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? "saved " + connection.Name : "not saved");
        }

        /// <summary>
        /// The hub instance of the credential entry, connected with its master key (null when the
        /// hub or the cloud refuses).
        /// </summary>
        private Daldevel.Hub.Interoperability.Entities.Instances.HubInstance ConnectHub(Connection connection)
        {
            var credentials = connection.Credentials;
            if (!new DaldevelHubService().ConnectToHub(credentials.DaldevelHubUrl, credentials.DaldevelHubMasterKey, connection.ID))
            {
                failures++;
                return null;
            }

            return Daldevel.Hub.Interoperability.Manager.HubInstanceRegistry.Get(credentials.DaldevelHubUrl, Business.DataSources.RDMO.Clients.RDMOWebApiClientRegistry.Get(connection.ID).Email);
        }

        private void HubVaults(string[] args)
        {
            var instance = ConnectHub(Find(args[1]));
            if (instance == null)
            {
                return;
            }

            var service = new DaldevelHubService();
            foreach (var vault in service.GetVaults(instance))
            {
                output.WriteLine(string.Format("{0} {1}", vault.Id, vault.Name));
                Print(service.GetEntries(instance, vault.Id)?.Select(e => string.Format("  {0} {1} {2}", e.Id, e.Name, e.Host)));
            }
        }

        private void HubEntry(string[] args)
        {
            var connection = Find(args[1]);
            var instance = ConnectHub(connection);
            var entry = instance == null ? null : new DaldevelHubService().GetEntry(instance, connection.Credentials.DaldevelHubEntryID);
            output.WriteLine(entry == null ? "no hub entry" : string.Format("{0}: {1} / {2} ({3})", entry.Name, entry.Username, entry.Password, entry.Host));
        }

        private ILastPassService OpenLastPass(string entry)
        {
            var service = new LastPassService();
            service.Init(Find(entry).Credentials);
            if (!service.IsInitialized)
            {
                failures++;
                output.WriteLine("the vault of " + entry + " is not open");
                return null;
            }

            return service;
        }

        private void LastPassAccount(string[] args)
        {
            var connection = Find(args[1]);
            var account = OpenLastPass(args[1])?.SelectLastPassEntry(connection.Credentials);
            output.WriteLine(account == null ? "no account" : string.Format("{0}: {1} / {2} ({3})", account.Name, account.Username, account.Password, account.Url));
        }

        /// <summary>
        /// vpn-import ENTRY FILE: the VPN configuration file (with the files it names) becomes the
        /// entry's VPN add-on settings.
        /// </summary>
        private void ImportVpn(string[] args)
        {
            var connection = Find(args[1]).Clone();
            var configuration = global::RemoteDesktopManager.AddOn.OpenVPNHelper.Import(args[2]);
            if (configuration == null)
            {
                failures++;
                return;
            }

            connection.VPN.Enabled = true;
            connection.VPN.AddOn.Properties = configuration.ToXml();
            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? string.Format("saved {0}: VPN {1}, {2} remotes", connection.Name, configuration.Name, configuration.HostConfigurations.Count) : "not saved");
        }

        /// <summary>
        /// terminal ENTRY: opens the SSH terminal of the entry (its host, user and password, the
        /// terminal settings set up by the terminal manager) and shows what the host sent.
        /// </summary>
        private void OpenTerminal(string[] args)
        {
            var connection = Find(args[1]);
            var entry = connection.Clone();
            ActionManager.ResolveSensitivesAndPasswords(entry);
            var settings = entry.Terminal;
            settings.Host = string.IsNullOrEmpty(settings.Host) ? entry.Host : settings.Host;
            settings.HostPort = settings.HostPort > 0 ? settings.HostPort : entry.HostPort;
            settings.Username = string.IsNullOrEmpty(settings.Username) ? entry.HostUserName : settings.Username;
            settings.Password = string.IsNullOrEmpty(settings.Password) ? entry.HostPassword : settings.Password;

            var terminal = new Daldevel.Protocols.XtermSsh();
            DaldevelTerminalManager.SetupSshTerminal(terminal, entry);
            terminal.ConnectionFailed += (sender, code) => output.WriteLine(DaldevelTerminalManager.GetTerminalErrorMessage(code, terminal.Log.LastOrDefault()));
            terminal.Connect();
            if (!terminal.IsConnected)
            {
                failures++;
                return;
            }

            foreach (var line in terminal.Log)
            {
                output.WriteLine(line);
            }

            if (!string.IsNullOrEmpty(settings.RemoteCommand))
            {
                output.WriteLine(terminal.Text.TrimEnd());
                terminal.Disconnect();
                return;
            }

            TabPanelManager.AddEmbeddedTerminal(connection, terminal);
            output.WriteLine(string.Format("terminal {0} open ({1})", connection.Name, terminal.TerminalType));
        }

        /// <summary>
        /// terminal-wait ENTRY TEXT: waits (10 s at most) until the terminal shows the text.
        /// </summary>
        private void WaitTerminal(string[] args)
        {
            var terminal = TabPanelManager.GetOpenedEmbeddedTerminal(Find(args[1])) ?? throw new InvalidOperationException("No terminal open for " + args[1]);
            var text = string.Join(" ", args.Skip(2));
            if (terminal.WaitFor(text, 10000))
            {
                output.WriteLine("terminal shows " + text);
                return;
            }

            failures++;
            output.WriteLine("terminal does not show " + text);
        }

        private static PortForward ParseForward(string value)
        {
            var parts = value.Split(':');
            return new PortForward(string.Empty, int.Parse(parts[0], CultureInfo.InvariantCulture), parts[1], int.Parse(parts[2], CultureInfo.InvariantCulture), PortForwardMode.Normal, null);
        }

        /// <summary>
        /// id-token USER PASSWORD: signs in at the cloud's sign-in service (its discovery and token
        /// endpoint) and checks the ID token it gives (issuer, audience, signature, claims).
        /// </summary>
        private void CheckIdToken(string[] args)
        {
            var parameters = CloudManager.GetLoginParameters();
            var authority = new Daldevel.IdentityModel.DaldevelAuthenticationContext(null, parameters.Authority, parameters.RedirectUri, parameters.ClientID, parameters.Scope).Authority;
            using (var http = new System.Net.Http.HttpClient())
            {
                var discovery = global::IdentityModel.Client.HttpClientDiscoveryExtensions.GetDiscoveryDocumentAsync(http, authority).Result;
                if (discovery.IsError)
                {
                    throw new InvalidOperationException("No discovery document at " + authority + ": " + discovery.Error);
                }

                var token = global::IdentityModel.Client.HttpClientTokenRequestExtensions.RequestPasswordTokenAsync(http, new global::IdentityModel.Client.PasswordTokenRequest { Address = discovery.TokenEndpoint, ClientId = parameters.ClientID, UserName = args[1], Password = args.Length > 2 ? args[2] : string.Empty, Scope = string.Join(" ", parameters.Scope) }).Result;
                if (token.IsError)
                {
                    output.WriteLine("sign-in refused: " + token.Error);
                    failures++;
                    return;
                }

                var validation = A.JwtValidation.Validate(token.IdentityToken, parameters.ClientID, new Business.WebAuthentication.Endpoints(discovery));
                output.WriteLine(validation == null ? "ID token not valid" : string.Format("ID token valid ({0}): subject {1}", validation.Algorithm, validation.GetClaimValue("sub")));
            }
        }

        /// <summary>
        /// The entries named from the argument at index on, or all of them.
        /// </summary>
        private static Connection[] Selection(string[] args, int index)
        {
            return args.Length > index ? args.Skip(index).Select(Find).ToArray() : ConnectionManager.Connections;
        }

        /// <summary>
        /// import-rdm FILE [ask|ignore|overwrite|duplicate]: the entries of an export file (its
        /// master key is asked for when it is protected) go into the current folder.
        /// </summary>
        private void ImportRdm(string[] args)
        {
            var parameters = new ImportParameter { DuplicationAction = args.Length > 2 ? ParseEnum<DuplicateAction>(args[2]) : DuplicateAction.Ask };
            var result = ImportExportManager.ImportFromRDMFile(CurrentGroup, args[1], parameters);
            if (result == null)
            {
                failures++;
                output.WriteLine("nothing imported");
                return;
            }

            ImportExportManager.ShowImportStatus(result, ImportMode.Import);
        }

        /// <summary>
        /// import-rdp NAME FILE: a remote desktop entry with the settings of an .rdp file.
        /// </summary>
        private void ImportRdp(string[] args)
        {
            var connection = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.RDPConfigured);
            connection.Name = args[1];
            connection.Group = CurrentGroup ?? string.Empty;
            if (!ImportExportManager.ImportFromRDPFile(connection, args[2]))
            {
                failures++;
                return;
            }

            output.WriteLine(ConnectionManager.SaveConnection(DataSource, connection) ? string.Format("saved {0}: {1} user {2}, screen {3}, {4} bits", connection.Name, connection.Url, connection.RDP.UserNameFull, connection.ScreenSize, (int)connection.ScreenColor) : "not saved");
        }

        /// <summary>
        /// 2fa-set TYPE [DATA]: the second factor the open data source asks for.
        /// </summary>
        private void SetTwoFactor(string[] args)
        {
            DataSource.TwoFactorInfo = new TwoFactorInfo { AuthenticationType = ParseEnum<TwoFactorAuthenticationType>(args[1]), Data = args.Length > 2 ? args[2] : null };
            OptionManager.SaveOptions();
            output.WriteLine(string.Format("{0}: two-factor {1}", DataSource.Name, DataSource.TwoFactorInfo.AuthenticationType));
        }

        private void Print(IEnumerable<string> lines)
        {
            var count = 0;
            foreach (var line in lines ?? new string[0])
            {
                output.WriteLine(line);
                count++;
            }

            output.WriteLine(string.Format("({0})", count));
        }

        private void Print(IEnumerable<Connection> connections)
        {
            Print(connections?.Select(Describe));
        }

        private static T ParseEnum<T>(string value) where T : struct
        {
            return Enum.TryParse(value, true, out T parsed) ? parsed : throw new InvalidOperationException("Unknown value: " + value);
        }

        /// <summary>
        /// The folder new and imported entries go to (cd FOLDER).
        /// </summary>
        public string CurrentGroup { get; private set; }

        public void LoadAllConnectionView(bool sendToHistory)
        {
        }

        public void RefreshRepositories()
        {
        }

        public void RefreshView(bool force)
        {
        }
    }
}
