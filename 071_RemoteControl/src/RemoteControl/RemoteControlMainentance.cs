/*
 * Runs remote-control maintenance for the agent through one process-wide instance. The timer,
 * changes to the RSM-enabled flag, the SIS URL or the MSPA allow-install setting, and generic-file
 * timestamp changes all lead to ExecuteNow, which queues a request on ttud, whose ExecuteTask
 * event runs DoWork. DoWork first reports code-drop results. On the Branovik deploy type, and when
 * maintenance is allowed, it then configures the proxy, backs off while tunnels are connecting or
 * the SIS URL is missing, and runs the RSM and MSPA watchdogs under their public locks. Start
 * starts ttud and enables the timer, and Stop undoes both.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using log4net;
using dradaria.agent.UpdateClient;
using dradaria.agent.framework;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.Communication;
using dradaria.agent.framework.xmpp;
using dradaria.agent.module.tunnel_common;
using dradaria.agent.framework.util;
using RemoteControl.MSPA;
using dradaria.agent.framework.AssetDiscovery;

namespace RemoteControl
{
    public class RemoteControlMainentance
    {
		#region Constants

		public const string RC_MAINTENANCE_THREAD_NAME = "RemoteControlMainentance";
		public const string MSIEXEC = "msiexec.exe";
		/// <summary>
		/// Timeout handed to ProcessUtil.ExecuteProcess by ExecuteProcess; 300000 ms is five
		/// minutes.
		/// </summary>
		public const int FIVE_MINUTES_IN_MS = 300000;
		public const string KEY_RSM_ENABLED = "RemoteSupportManagerEnabled";
		public const string KEY_SIMULATE_TIMESTAMP_UPDATE = "SimulateGenericFilesTimestampUpdate";

		/// <summary>
		/// Floor for the configured timer interval: 300000 ms, or five minutes. A smaller
		/// configured value is replaced by the default, not raised to this floor.
		/// </summary>
		private const int MIN_INTERVAL_TIME_MILLISECONDS = 300000;
		/// <summary>
		/// 3600000 ms, or one hour. It is used when the configured interval is too small or cannot
		/// be read.
		/// </summary>
		private const int DEFAULT_INTERVAL_TIME_MILLISECONDS = 3600000;

		protected const string CONFIG_RCVERSION = "RemoteControlVersion";
		protected const string CONFIG_RCVERVALUE = "1.0";
		#endregion

		#region Variables
		/// <summary>
		/// Full path of the stub executable inside the agent cache folder; the path is rebuilt on
		/// every read.
		/// </summary>
		public string RCStubPath
        {
            get
            {
				return Path.Combine(Utility.GetCacheFolder(), "RemoteControlStub.exe");
            }
        }
		/// <summary>
		/// Created by CreateTimer but left disabled until Start sets Enabled. Cleanup disposes it
		/// and sets it to null, so a later Start builds a new one.
		/// </summary>
		private TimerReplacement maintenanceTimer = null;
		private bool isStarted = false;

		private IAgentLog _logger;
		private IAbstractDownloader _abstractDownloaderInstance;
		private IGenericFileContentHelper _genericFileContentHelperInstance;
		private IRCConfig _RCConfigInstance;
		/// <summary>
		/// Work queue whose ExecuteTask event is wired to DoWork in the constructor. Every trigger
		/// reaches DoWork only through EnqueueReplace on this object.
		/// </summary>
		private SimpleGenericEnumTTUD ttud;

		#endregion

		public bool IsStarted
		{
			get { return isStarted; }
		}

		/// <summary>
		/// Built lazily from a log4net logger for this type on first read. The setter lets code in
		/// this assembly substitute another IAgentLog. Several callers cast the result to AgentLog.
		/// </summary>
		internal IAgentLog Logger
		{
			get
			{
				lock (_loggerLock)
				{
					if (_logger == null)
					{
						_logger = new AgentLog(LogManager.GetLogger(GetType()), null, null);
					}
					return _logger;
				}
			}
			set { lock (_loggerLock) { _logger = value; } }
		}

		/// <summary>
		/// The getter is private and the setter internal, so code in this assembly can inject a
		/// replacement. When nothing was injected, the first read falls back to the shared
		/// AbstractDownloader.Instance.
		/// </summary>
		internal IAbstractDownloader AbstractDownloaderInstance
		{
			private get
			{
				lock (_abstractDownloaderInstanceLock)
				{
					if (_abstractDownloaderInstance == null)
					{
						_abstractDownloaderInstance = AbstractDownloader.Instance;
					}
					return _abstractDownloaderInstance;
				}
			}
			set { lock (_abstractDownloaderInstanceLock) { _abstractDownloaderInstance = value; } }
		}

		/// <summary>
		/// Same injection pattern: defaults to GenericFileContentHelper.Instance on first read
		/// unless a replacement was set.
		/// </summary>
		internal IGenericFileContentHelper GenericFileContentHelperInstance
		{
			private get
			{
				lock (_genericFileContentHelperInstanceLock)
				{
					if (_genericFileContentHelperInstance == null)
					{
						_genericFileContentHelperInstance = GenericFileContentHelper.Instance;
					}
					return _genericFileContentHelperInstance;
				}
			}
			set { lock (_genericFileContentHelperInstanceLock) { _genericFileContentHelperInstance = value; } }
		}

		/// <summary>
		/// Same injection pattern, defaulting to RCConfig.Instance. Some methods still read
		/// RCConfig.Instance directly rather than this property.
		/// </summary>
		internal IRCConfig RCConfigInstance
		{
			get
			{
				lock (_rcConfigInstanceLock)
				{
					if (_RCConfigInstance == null)
					{
						_RCConfigInstance = RCConfig.Instance;
					}
					return _RCConfigInstance;
				}
			}
			set { lock (_rcConfigInstanceLock) { _RCConfigInstance = value; } }
		}

		/// <summary>
		/// Holds the RSM status values last reported. SubmitNow compares the new values against it
		/// and refreshes it whenever they differ.
		/// </summary>
		private Dictionary<string, string> RSM_Previous_Config = new Dictionary<string, string>();
        private DateTime RSM_Last_SubmitDtTm = DateTime.Now.AddDays(-2); // 2 days earlier, always submit once

		private readonly object _loggerLock = new object();
		private readonly object _abstractDownloaderInstanceLock = new object();
		private readonly object _genericFileContentHelperInstanceLock = new object();
		private readonly object _rcConfigInstanceLock = new object();
		/// <summary>
		/// Public so that other code can lock the same object. DoWork holds it for the whole of
		/// ExecuteRMSWatchdog.
		/// </summary>
		public readonly object RSMLock = new object();
		/// <summary>
		/// Public for the same reason as RSMLock. DoWork holds it for the whole of
		/// ExecuteMSPAWatchdog.
		/// </summary>
		public readonly object MSPALock = new object();
		private readonly object TimerLock = new object();

		#region singleton pattern

		/// <summary>
		/// Built during type initialisation, so the constructor's event and config registrations
		/// happen once, on first use of the class.
		/// </summary>
		private static readonly RemoteControlMainentance instance = new RemoteControlMainentance();

		/// <summary>
		/// Runs once for the static instance. It registers config handlers, queue and timer
		/// callbacks, and, for Branovik deployments only, builds the MSPA watchers; on other
		/// deployments those watchers stay null.
		/// </summary>
		private RemoteControlMainentance()
        {
			if (Logger.IsDebugEnabled) {Logger.Debug("MAY6 RemoteControlMainentance:ctor in");}

			AgentConfigManager.RegisterConfigItem(KEY_RSM_ENABLED, new AgentConfigManager.ConfigReceivedEventHandler(OnConfigItemChanged));
			AgentConfigManager.RegisterConfigItem("SIS URL", new AgentConfigManager.ConfigReceivedEventHandler(OnConfigItemChanged));

			if (Logger.IsDebugEnabled) {Logger.Debug("RemoteControlMainentance:ctor ttud");}
            ttud = new SimpleGenericEnumTTUD( RC_MAINTENANCE_THREAD_NAME );

            ttud.Logger = (AgentLog)Logger;
			ttud.ExecuteTask += DoWork;

			ApplianceConfig.Instance.GenericFilesTimestampChanged += new ApplianceConfig.GenericFilesTimestampChangedHandler(OnGenericFilesTimestampChanged);

			// At this point the field initializer has left the timer null, so the timer is always
			// built here. It stays disabled until Start.
			if (maintenanceTimer == null)
			{
				CreateTimer();
			}

			if (Logger.IsDebugEnabled) {Logger.Debug("RemoteControlMainentance:ctor TunnelManager");}
			// A final tunnel disconnect signals dw. This can end DoWork's wait for in-progress
			// connections before its 10000 ms limit.
			TunnelManager.Instance.LastTunnelDisconnect += NotifyOnLastTunnelDisconnect;

			if (ApplianceConfig.Instance.DeployType == ApplianceConfig.AgentDeployType.Branovik)
			{
				if (Logger.IsDebugEnabled) {Logger.Debug("RemoteControlMainentance:ctor mspa");}

				// The config folder must exist before the watchers and installers below are
				// created.
				if (!Directory.Exists(Utility.GetMSPAConfigFolder()))
				{
					Directory.CreateDirectory(Utility.GetMSPAConfigFolder());
				}
				this.mspaDataSendingWatcher = new MSPADataSendingWatcher();
				this.mspaInstallWatcher = new MSPAInstallWatcher();
				this.mspaUninstallerWatcher = new MSPAUninstallerWatcher(mspaInstallWatcher);

				MSPAInstaller installer = new MSPAInstaller(mspaInstallWatcher, Utility.GetMSPAServiceExecutablePath());
				MSPAUninstaller uninstaller = new
					MSPAUninstaller(Utility.GetMSPAUninstallerPath(), ServerProxy.Instance);
				var reinstaller = new MSPAReinstaller(installer, uninstaller, RCConfig.Instance);
				this.mspaReinstallWatcher = new MSPAReinstallWatcher(reinstaller, RCConfig.Instance);
				// A failure while registering is only logged. The constructor continues and the
				// watchers stay unregistered until ExecuteMSPAWatchdog or DealWithMSPAConfigType
				// registers them.
				try
				{
					if (Logger.IsDebugEnabled) {Logger.Debug("RemoteControlMainentance:ctor mspa register");}
					// When install is not allowed, the watchers exist but none is registered here.
					if (!RCConfigInstance.MSPAAllowInstall)
					{
						Logger.Info("MSPA installation is not allowed, install, uninstall, dataSending watchers will be not registered");
					}
					else
					{
						// The install watcher is registered only while no MSPA secret key is
						// stored.
						if (String.IsNullOrWhiteSpace(RCConfig.Instance.MSPASecretKey))
						{
							mspaInstallWatcher.RegisterForChanges();
						}
						// The uninstall watcher is registered only if the install folder is
						// already present.
						if (Directory.Exists(Utility.GetMSPAInstallFolder()))
						{
							mspaUninstallerWatcher.RegisterForChanges();
						}

						mspaReinstallWatcher.RegisterForChanges();
						mspaDataSendingWatcher.RegisterForChanges();
					}

				}
				catch (Exception exc)
				{
					if (this.Logger.IsErrorEnabled)
					{
						this.Logger.Error("Exception (MSPAInstaller.mspaWatcher): " + exc);
					}
				}
			}
			if (Logger.IsDebugEnabled) {Logger.Debug("RemoteControlMainentance:ctor out");}
		}

		/// <summary>
		/// Reads the interval in seconds and converts it to milliseconds. For example, 600 s gives
		/// 600000 ms, which is kept; 120 s gives 120000 ms, which is below 300000, so 3600000 ms is
		/// used. If the read throws, the default stays. Under TimerLock, a timer is created only if
		/// none exists, so repeated calls keep the first timer.
		/// </summary>
		public void CreateTimer()
		{
			int maintenanceInterval = DEFAULT_INTERVAL_TIME_MILLISECONDS;

			//Config for TimeInterval
			try
			{
				maintenanceInterval = (int)RCConfig.Instance.MaintenaceTimerIntervalSeconds * 1000;  //Convert seconds to milliseconds

				if (maintenanceInterval < MIN_INTERVAL_TIME_MILLISECONDS)
				{
					if (Logger.IsWarnEnabled)
					{
						Logger.WarnFormat("RCConfig.MaintenaceTimerIntervalSeconds is below the minimum value.  Using the default value ({0} ms) instead.", DEFAULT_INTERVAL_TIME_MILLISECONDS);
					}
					maintenanceInterval = DEFAULT_INTERVAL_TIME_MILLISECONDS;
				}
			}
			catch (Exception exc)
			{
				if (Logger.IsWarnEnabled)
				{
					Logger.Warn("RemoteControlMainentance() Exception getting MaintenaceTimerIntervalSeconds:", exc);
				}
			}

			lock (TimerLock)
			{
				if (maintenanceTimer == null)
				{
					maintenanceTimer = new TimerReplacement("RCMaintenanceTimer", (AgentLog)Logger, maintenanceInterval);
					maintenanceTimer.Elapsed += MaintenanceTimerElapsed;
				}
			}
		}

        /// <summary>
        /// Disposes and clears the singleton's timer. Start calls CreateTimer again if it finds the
        /// timer null.
        /// </summary>
        public static void Cleanup()
        {
            if (instance != null)
            {
                if (instance.maintenanceTimer != null)
                {
                    instance.maintenanceTimer.Dispose();
                    instance.maintenanceTimer = null;
                }
            }
        }

        /// <summary>
        /// Raised by ApplianceConfig when the generic-file timestamps change. It queues a
        /// maintenance run so new catalog content is picked up.
        /// </summary>
        private void OnGenericFilesTimestampChanged()
        {
            if (Logger.IsDebugEnabled) { Logger.Debug("OnGenericFilesTimestampChanged - begin"); }
            ExecuteNow();
            if (Logger.IsDebugEnabled) { Logger.Debug("OnGenericFilesTimestampChanged - end"); }
        }


		public static RemoteControlMainentance Instance
		{
			get { return instance; }
		}
		#endregion

		#region public methods
		/// <summary>
		/// Saves RCConfig before starting the queue. After Cleanup, this method recreates the timer
		/// before enabling it. isStarted is set only if every earlier step returned without
		/// throwing.
		/// </summary>
		public void Start()
		{
			try
			{
				if (Logger.IsInfoEnabled) { Logger.Info("RemoteControlMainentance: Start begin"); }

				RCConfig config = RCConfig.Instance;
				config.Save();

				ttud.Start();

				if (maintenanceTimer == null)
				{
					CreateTimer();
				}
				maintenanceTimer.Enabled = true;

				isStarted = true;
			}
			finally
			{
				if (Logger.IsInfoEnabled) { Logger.Info("RemoteControlMainentance: Start - end"); }
			}
		}

		/// <summary>
		/// ttud is stopped first and isStarted is cleared. The timer is disabled but kept, so Start
		/// can simply enable it again.
		/// </summary>
		public void Stop()
		{
			if (Logger.IsWarnEnabled) { Logger.Warn("Stop - begin"); }

			try
			{
				ttud.Stop();
				isStarted = false;
				if (maintenanceTimer != null)
				{
					maintenanceTimer.Enabled = false;
				}
			}
			finally
			{
				if (Logger.IsWarnEnabled) { Logger.Warn("Stop - end"); }
			}
		}

        #endregion

        /// <summary>
        /// Every trigger funnels through here. Queue errors are only logged, so callers such as
        /// config handlers never see an exception from this method.
        /// </summary>
        public void ExecuteNow()
        {
            try
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.Warn("ExecuteNow - begin");
                }
                ttud.EnqueueReplace(); //only 1 per type
            }
            catch (Exception e)
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.Warn("ExecuteNow - exception caught:", e);
                }
            }
            finally
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.Warn("ExecuteNow - end");
                }
            }
        }


        /// <summary>
        /// Timer callback. It does no work itself and only queues a run through ExecuteNow.
        /// </summary>
        private void MaintenanceTimerElapsed()
        {
            if (Logger.IsInfoEnabled)
            {
                Logger.Info("MaintenanceTimerElapsed - begin");
            }

            try
            {
                ExecuteNow();
            }
            finally
            {
                if (Logger.IsInfoEnabled)
                {
                    Logger.Info("MaintenanceTimerElapsed - end");
                }
            }
        }

        /// <summary>
        /// True only while DoWork runs; the finally block in DoWork clears it on every exit path.
        /// </summary>
        private bool watchdogInProgress = false;
        public bool WatchdogInProgress
        {
            get { return watchdogInProgress; }
        }
        
        private void NotifyOnLastTunnelDisconnect(object sender, TunnelManager.LastTunnelDisconnectArgs args)
        {
            NotifyRemoteControlTaskComplete();
        }
		#region wait/notify logic

		/// <summary>
		/// Shared between DoWork, which resets it and waits on it, and
		/// NotifyRemoteControlTaskComplete, which signals it.
		/// </summary>
		private DelegateWait dw = new DelegateWait();
        public void NotifyRemoteControlTaskComplete()
        {
            dw.Completed();
        }

        #endregion

		/// <summary>
		/// SubmitCodeDropResults runs on every deploy type. Everything after it runs only on the
		/// Branovik deploy type and only when AllowRCMaintenance is set. Any exception is logged,
		/// and watchdogInProgress is always cleared.
		/// </summary>
		private void DoWork()
		{
			try
			{
				watchdogInProgress = true;
				if (Logger.IsInfoEnabled){Logger.Info("DoWork - begin");}

				SubmitCodeDropResults();

				if (ApplianceConfig.Instance.DeployType == ApplianceConfig.AgentDeployType.Branovik)
				{
					if (RCConfig.Instance.AllowRCMaintenance)
					{
						ExecuteProxyCheck();

						// While a connection is in progress, the run waits up to 10000 ms, queues
						// a fresh run and returns without touching RSM or MSPA. The next run
						// checks again.
						if (TunnelManager.Instance.ConnectionsInProgress)
						{
							if (Logger.IsWarnEnabled) { Logger.Warn("Remote Control connection in progress... waiting until it completes."); }

							// Reset comes before Wait so the wait applies to the current attempt.
							// Completed can end it early when a task completes or the last tunnel
							// disconnects.
							dw.Reset();
							dw.Wait(10000);
							ttud.EnqueueReplace(); // force the RemoteControlMainentance to run again
							return;
						}

						// Same back-off as above while the SIS URL is missing. OnConfigItemChanged
						// queues a run as soon as the URL arrives.
						if (string.IsNullOrEmpty(ApplianceConfig.Instance.SISServerURL))
						{
							if (Logger.IsWarnEnabled) { Logger.Warn("SIS URL is null/empty... waiting for config to arrive."); }
							dw.Reset();
							dw.Wait(10000);
							ttud.EnqueueReplace(); // force the RemoteControlMainentance to run again
							return;
						}

						lock (this.RSMLock)
						{
							ExecuteRMSWatchdog();
						}

						lock (this.MSPALock)
						{
							ExecuteMSPAWatchdog();
						}

					}
					else
					{
						if (Logger.IsWarnEnabled) { Logger.Warn("The RemoteControlMaintenance class is disabled."); }
					}
				}
			}
			catch (Exception exc)
			{
				if (Logger.IsErrorEnabled) { Logger.Error("Exception caught in DoWork:", exc); }
			}
			finally
			{
				watchdogInProgress = false;
				if (Logger.IsInfoEnabled) { Logger.Info("DoWork - end"); }
			}
		}




		#region MSPA WatchDog

		/// <summary>
		/// The four watchers are set only in the constructor's Branovik branch and stay null
		/// otherwise. ExecuteMSPAWatchdog is reached only from that same branch of DoWork.
		/// </summary>
		private readonly IWatcher mspaInstallWatcher;
		private readonly IWatcher mspaUninstallerWatcher;
		private readonly IWatcher mspaReinstallWatcher;
		private readonly IWatcher mspaDataSendingWatcher;

		/// <summary>
		/// If install is allowed, it registers each missing watcher and then runs installation
		/// followed by upgrade. The install watcher is registered only while the secret key is
		/// blank. If install is not allowed, it stops the reinstall, install and uninstall watchers
		/// and then uninstalls; the data-sending watcher is left as it is in that case. This method
		/// has no catch, so exceptions reach DoWork's handler.
		/// </summary>
		internal void ExecuteMSPAWatchdog()
		{
			Logger.Trace("Execute MSPA Watchdog");
			MSPAInstaller installer = new MSPAInstaller(mspaInstallWatcher, Utility.GetMSPAServiceExecutablePath());
			MSPAUninstaller uninstaller = new MSPAUninstaller(Utility.GetMSPAUninstallerPath(), ServerProxy.Instance);
			MSPADownloader downloader = new MSPADownloader();

			bool allowMspa = RCConfigInstance.MSPAAllowInstall;
			if (allowMspa)
			{
				Logger.Info("MSPA Installation is allowed");

				if (!this.mspaReinstallWatcher.WatcherIsRegistered())
				{
					Logger.Info("MSPA reinstall watcher is NOT registered. Going to start monitor.");
					this.mspaReinstallWatcher.RegisterForChanges();
				}

				if (!this.mspaDataSendingWatcher.WatcherIsRegistered())
				{
					Logger.Info("MSPA data sending watcher is NOT registered. Going to start monitor.");
					this.mspaDataSendingWatcher.RegisterForChanges();
				}

				if (!this.mspaInstallWatcher.WatcherIsRegistered() && String.IsNullOrWhiteSpace(RCConfig.Instance.MSPASecretKey))
				{
					Logger.Info("MSPA install watcher is NOT registered and secret key is empty. Going to start monitor.");
					this.mspaInstallWatcher.RegisterForChanges();
				}

				if (!this.mspaUninstallerWatcher.WatcherIsRegistered())
				{
					Logger.Info("MSPA uninstall watcher is NOT registered. Going to start monitor.");
					this.mspaUninstallerWatcher.RegisterForChanges();
				}


				ExecuteMSPAInstallation(installer, downloader);
				ExecuteMSPAUpgrade(installer, downloader, Utility.GetMSPAConfigFolder());
			}
			else
			{
				Logger.Info("MSPA is not allowed to be installed.");
				if (this.mspaReinstallWatcher.WatcherIsRegistered())
				{
					Logger.Info("MSPA reinstall watcher is registered. Going to stop monitor.");
					this.mspaReinstallWatcher.StopMonitoring();
				}

				if (this.mspaInstallWatcher.WatcherIsRegistered())
				{
					Logger.Info("MSPA install watcher is registered. Going to stop monitor.");
					this.mspaInstallWatcher.StopMonitoring();
				}

				if (this.mspaUninstallerWatcher.WatcherIsRegistered())
				{
					Logger.Info("MSPA uninstall watcher is registered. Going to stop monitor.");
					this.mspaUninstallerWatcher.StopMonitoring();
				}

				ExecuteMSPAUninstallation(installer, uninstaller);
			}
		}

		/// <summary>
		/// An existing install only records an MSPAEvent. Otherwise the generic-file catalog is
		/// refreshed, and a download and install happen only when the MSPAInstaller component
		/// exists and the catalog update returned true. An install error is logged at info level;
		/// any other error is logged and swallowed.
		/// </summary>
		internal void ExecuteMSPAInstallation(IMSPAInstaller installer, IMSPADownloader downloader)
		{
			Logger.Debug("ExecuteMSPAInstallation - begin");
			try
			{
				bool isAlreadyInstalled = installer.IsAlreadyInstalled();
				if (isAlreadyInstalled)
				{
					Logger.Info("MSPA agent is already installed");
					MSPAEvent evObj = new MSPAEvent();
					evObj.AddEvent();
					return;
				}

				bool taskExecuted;
				bool updateResult = AbstractDownloaderInstance.UpdateCatalogGenericFilesNew(out taskExecuted);
				GenericFileComponent component = GenericFileContentHelperInstance.GetGenericFileComponent("MSPAInstaller",
				                                                                                      "Installer", "ALL", Logger);
				if (component != null)
				{
					if (updateResult)
					{
						string mspaInstallerPath;
						downloader.DownloadMSPAAgent(component, false, out mspaInstallerPath);
						Logger.InfoFormat("MSPA installer stored: {0}", component.FileInfo.ResourcePath);


						if (!string.IsNullOrEmpty(mspaInstallerPath) && File.Exists(mspaInstallerPath))
						{
							try
							{
								// The uninstall watcher is registered after a successful install
								// because the install folder it needs may only exist from this
								// point.
								installer.Install(mspaInstallerPath, false);
								//start monitoring not existing path only when mspa installer exists and install was success
								if (Directory.Exists(Utility.GetMSPAInstallFolder()) && !mspaUninstallerWatcher.WatcherIsRegistered())
								{
									mspaUninstallerWatcher.RegisterForChanges();
								}
							}
							catch (Exception exc)
							{
								Logger.InfoFormat("MSPA installer: exception caught installer.Install: {0}", exc.Message);
							}

						}
						else
						{
							Logger.ErrorFormat("Downloaded MSPA agent installation package: {0} doesn't exists", mspaInstallerPath);
						}
					}
				}
			}
			catch (Exception exc)
			{
				Logger.ErrorFormat("ExecuteMSPAInstallation: exception caught: {0}",exc.Message);
			}

			Logger.Debug("ExecuteMSPAInstallation - end");
		}


		/// <summary>
		/// Runs only when MSPA is installed, the MSPAUpdate component exists, the catalog update
		/// succeeded and the catalog version is higher than the installed one. The new installer is
		/// then copied into PushUpdates under the config folder. If a file with the same name is
		/// already there, the copy is skipped and the method returns early, without its end log.
		/// Errors before the try block propagate to the caller.
		/// </summary>
		internal void ExecuteMSPAUpgrade(IMSPAInstaller installer, IMSPADownloader downloader, string mspaConfigFolder)
		{
			Logger.Debug("ExecuteMSPAUpgrade - begin");
			bool isAlreadyInstalled = installer.IsAlreadyInstalled();
			if (!isAlreadyInstalled)
			{
				Logger.Info("MSPA agent is NOT installed, upgrade is NOT possible");
				return;
			}

			bool taskExecuted;
			bool updateResult = AbstractDownloaderInstance.UpdateCatalogGenericFilesNew(out taskExecuted);
			GenericFileComponent component = GenericFileContentHelperInstance.GetGenericFileComponent("MSPAUpdate", 
			                                                                                      "Update", "ALL", Logger);
			if (component != null)
			{
				if (updateResult)
				{
					bool higherVersionPresent = installer.IsSISVersionHigher(component.GenericFileVersion);

					if (higherVersionPresent)
					{
						try 
						{
							string mspaInstallerPath;
							downloader.DownloadMSPAAgent(component, true, out mspaInstallerPath);


							// The folder is created on demand, so the first upgrade also works on
							// a fresh config folder.
							string pushUpdatesPath = Path.Combine(mspaConfigFolder, "PushUpdates");
							if (!Directory.Exists(pushUpdatesPath))
							{
								Directory.CreateDirectory(pushUpdatesPath);
							}
							
							FileInfo file = new FileInfo(mspaInstallerPath);
							string pathWithFile = Path.Combine(pushUpdatesPath, file.Name);

							if (File.Exists(pathWithFile))
							{
								Logger.ErrorFormat("MSPA update file exists in path: {0}. Skipping update.", pathWithFile);
								return;
							}
							else
							{
								File.Copy(mspaInstallerPath, pathWithFile);
								Logger.InfoFormat("New version of MSPA installer copied into: {0}", pathWithFile);
							}
						}
						catch (Exception exc)
						{
							Logger.Error("Copying new MSPA installer into PushUpdates failed", exc);
						}

					}
					else
					{
						Logger.InfoFormat("MSPA agent is up to date, having version: {0}",component.GenericFileVersion);

					}
				}
			}
			Logger.Debug("ExecuteMSPAUpgrade - end");
		}



		/// <summary>
		/// Uninstalls only when the installer reports MSPA present, and logs the result the
		/// uninstaller returns.
		/// </summary>
		internal void ExecuteMSPAUninstallation(IMSPAInstaller installer, IMSPAUninstaller uninstaller)
		{
			Logger.Debug("ExecuteMSPAUninstallation - begin");

            if (installer.IsAlreadyInstalled())
            {
                Logger.Trace("MSPA needs to be uninstalled.");
                var resultInfo = uninstaller.Uninstall();
                Logger.InfoFormat("MSPA uninstallation result: {0}", resultInfo.ToString());

            }
            else
            {
                Logger.Debug("MSPA is already uninstalled");
            }

			Logger.Debug("ExecuteMSPAUninstallation - end");
		}

		#endregion

        /// <summary>
        /// Runs only when the trigger file exists. The file's trimmed text is the path of the stats
        /// XML to read. The trigger is deleted before parsing, so each drop is handled once even if
        /// a later step throws. The outcome is written back to the stats file, and collected
        /// results are then submitted.
        /// </summary>
        private void SubmitCodeDropResults()
        {
            if (Logger.IsInfoEnabled) { Logger.Info("SubmitCodeDropResults start"); }

            CodeDropStats cds = new CodeDropStats(((AgentLog)Logger).ILog);
            if (File.Exists(cds.UploadTriggerFileName))
            {
                try
                {
                    string filename = File.ReadAllText(cds.UploadTriggerFileName).Trim();
                    if (Logger.IsInfoEnabled) { Logger.InfoFormat("SubmitCodeDropResults Found:{0}", cds.UploadTriggerFileName); }
                    File.Delete(cds.UploadTriggerFileName);
                    if (Logger.IsInfoEnabled) { Logger.InfoFormat("SubmitCodeDropResults Deleted:{0}", cds.UploadTriggerFileName); }

                    // It starts false so a done drop whose files all verify reports success.
                    bool dropFailed = false; //assume good until proven otherwise
                    // cds is replaced by the object read from the named file; a null result ends
                    // the method without writing anything.
                    cds = cds.ReadXML(filename);
                    if (cds == null)
                    {
                        if (Logger.IsInfoEnabled) { Logger.InfoFormat("SubmitCodeDropResults Couldn't Read:{0}", filename); }
                        return;
                    }

                    // Only a drop with status done can succeed, and only if every file verifies.
                    // Any other status is reported as failed without checking files.
                    if (cds.Status == CodeDropStats.CodeDropStatus.done)
                    {
                        List<CodeDropFileStats> files = cds.CodeDroppedFiles;
                        foreach (CodeDropFileStats file in files)
                        {
                            if (Logger.IsInfoEnabled) { Logger.InfoFormat("SubmitCodeDropResults CodeDropFile:{0}", file.Name); }
                            // A file that fails Verify sets dropFailed to true; once set it stays
                            // true for the rest of the loop.
                            if (false == file.Verify())
                            {
                                //it failed a verify, mark our stats answer to reflect that
                                if (false == dropFailed) { dropFailed = true; } //from here on out, it returns true
                            }
                        } //foreach file
                    }
                    else
                    {
                        dropFailed = true;
                    }
                    // The success text is set first and then overwritten when dropFailed is true.
                    // For example, a done drop with one failing file ends as "Code drop apply
                    // failed."
                    cds.FinalStatus = @"Successfully Applied.";
                    if (dropFailed) { cds.FinalStatus = "Code drop apply failed."; }

                    cds.WriteXML();

					List<Dictionary<string, string>> codeDropResults = CodeDrop.CollectCodeDropResults((AgentLog)Logger);
					CodeDrop.SubmitCodeDropResults(codeDropResults, (AgentLog)Logger);
                }
                catch (Exception exc)
                {
                    if (Logger.IsInfoEnabled) { Logger.InfoFormat("SubmitCodeDropResults Error:{0}", exc.Message); }
                }
                finally
                {
                    if (Logger.IsInfoEnabled) { Logger.Info("SubmitCodeDropResults end"); }
                }
            }
        }

        private void ExecuteProxyCheck()
        {
            // Runs before the tunnel and SIS URL checks on each allowed maintenance run.
            BitsAdminConfiguration.Instance.ConfigureProxy();
        }

        /// <summary>
        /// Returns true when every key in dict1 is in dict2 with an equal value; extra keys in
        /// dict2 are ignored. For example, dict1 {A=1} against dict2 {A=1, B=2} gives true, while
        /// {A=1} against {A=3} gives false. An empty dict1 always gives true.
        /// </summary>
        private bool CompareDictionary(IEnumerable<KeyValuePair<string, string>> dict1, Dictionary<string, string> dict2)
        {
            foreach (KeyValuePair<string, string> entry in dict1)
            {
                // check that the key exists
                if (dict2.ContainsKey(entry.Key))
                {
                    if (dict2[entry.Key] == entry.Value)
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Changed values are copied into dict2 and the method returns true at once. Unchanged
        /// values return true only when more than 23 hours have passed since LastSubmitTime.
        /// Because RSM_Last_SubmitDtTm starts 48 hours back, even a first run with matching or
        /// empty values returns true.
        /// </summary>
        private bool SubmitNow(IEnumerable<KeyValuePair<string, string>> dict1, Dictionary<string, string> dict2, DateTime LastSubmitTime)
        {
            if (CompareDictionary(dict1, dict2))
            {
                TimeSpan ts;
                ts = new TimeSpan();
                ts = DateTime.Now.Subtract(LastSubmitTime);
                if (ts.TotalHours > 23)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                CopyValues(dict1, dict2);
                return true;
            }
        }
        /// <summary>
        /// Replaces dict2's contents with dict1. A duplicate key in dict1 would make Add throw.
        /// </summary>
        private void CopyValues(IEnumerable<KeyValuePair<string, string>> dict1, Dictionary<string, string> dict2)
        {
            dict2.Clear();
            foreach (KeyValuePair<string, string> entry in dict1)
            {
                dict2.Add(entry.Key, entry.Value);
            }
        }


		/// <summary>
		/// Does nothing during scheduled downtime or while RSM is enabled. Otherwise it reports RSM
		/// as uninstalled when neither a version nor the NRM folder beside the base directory is
		/// found; if either is found, it calls UnInstall and reports the result. Exceptions,
		/// including those from the send, are logged here.
		/// </summary>
		public void ExecuteRMSWatchdog()
		{
			try
			{
				if (Logger.IsInfoEnabled){Logger.Info("ExecuteRMSWatchdog - begin");}

				if( DownTimeHandler.Instance.IsDownTimeSet() )
				{
					if (Logger.IsWarnEnabled) { Logger.Warn("ExecuteRMSWatchdog - ScheduledDowntimeEnabled is true... skipping watchdog work."); }
					return;
				}

				OneDeepComplexTConfig catFileInfoRSM = new OneDeepComplexTConfig("RemoteSupportManager");
				Version rmsVersion = RCUtil.GetNRMVersion();

				if (RCConfig.Instance.RSMEnabled)
				{
                    //RSM Installed, do nothing here
				}
				else
				{
					RSMInterface rimpl = new RSMInterface();
					if( rmsVersion == null && !Directory.Exists( Utility.ApplianceBaseDirectory + @"\..\NRM" ) )
					{
						catFileInfoRSM.AddComplexValue("RSM_InstallStatus", rimpl.GetRSMLocalizedInstallationState( RSMInterface.InstallationStatus.Uninstalled ));
					}

					// RSM is already installed.
					else
					{
                        // A folder without a readable version is reported with a null RSM_Version,
                        // and UnInstall is given version 99.99.99.
                        if (rmsVersion == null)
                        {
                            catFileInfoRSM.AddComplexValue("RSM_Version", null);
                            rmsVersion = new Version(99, 99, 99);
                        }

						string err = null;
						bool success = rimpl.UnInstall( rmsVersion, out err );
						if( success )
						{
							if( Logger.IsInfoEnabled ) { Logger.Info("RSM Uninstalled OK."); }
							catFileInfoRSM.AddComplexValue("RSM_InstallStatus", rimpl.GetRSMLocalizedInstallationState( RSMInterface.InstallationStatus.Uninstalled ));
						}
						else
						{
							if( Logger.IsWarnEnabled ) { Logger.Warn("RSM Uninstall Failed."); }
							catFileInfoRSM.AddComplexValue("RSM_InstallStatus", rimpl.GetRSMLocalizedInstallationState( RSMInterface.InstallationStatus.UninstallFailed ));
							catFileInfoRSM.AddComplexValue("RSM_ErrorMessage", "RSM Uninstall Failed. "+ err );
						}
					}
                    // The last-submit time advances only after SendComponentStatusUpdate returns.
                    // If the send throws, the time keeps its previous value.
                    if (SubmitNow(catFileInfoRSM.GetValues(), RSM_Previous_Config, RSM_Last_SubmitDtTm))
                    {
                        SendComponentStatusUpdate( catFileInfoRSM);
                        RSM_Last_SubmitDtTm = DateTime.Now; //set new datetime
                    }
				}
			}
			catch (Exception exc)
			{
				if (Logger.IsErrorEnabled) { Logger.Error("ExecuteRMSWatchdog - Exception caught:", exc); }
			}
			finally
			{
				if (Logger.IsInfoEnabled) { Logger.Info("ExecuteRMSWatchdog - end"); }
			}
		}



		/// <summary>
		/// Logs each key and value, then sends the array form to the server. There is no catch, so
		/// send errors reach the caller.
		/// </summary>
		private void SendComponentStatusUpdate( OneDeepComplexTConfig componentUpdateData )
		{
			if (Logger.IsInfoEnabled) { Logger.Info("SendComponentStatusUpdate - begin"); }

			try
			{
				if (Logger.IsInfoEnabled) { Logger.Info("Component Status Update Data:"); }

				foreach( KeyValuePair<string,string> kvp in componentUpdateData.GetValues() )
				{
					if (Logger.IsInfoEnabled) { Logger.InfoFormat("    {0} = {1}", kvp.Key, kvp.Value); }
				}

				ServerProxy.Instance.ComponentStatusUpdate( componentUpdateData.ToArray() );

				if (Logger.IsInfoEnabled) { Logger.Info("Component status update data sent."); }
			}
			finally
			{
				if (Logger.IsInfoEnabled) { Logger.Info("SendComponentStatusUpdate - end"); }
			}
		}

		#region util
		/// <summary>
		/// Runs the process with a five-minute limit and returns true only for exit code 0. Any
		/// exception yields false instead of propagating.
		/// </summary>
		public bool ExecuteProcess(string process, string args)
		{
			try
			{
				if (Logger.IsWarnEnabled) { Logger.Warn("Uninstall - begin"); }
				bool res = false;
				try
				{
					if (Logger.IsWarnEnabled) { Logger.WarnFormat("Launching process: {0} {1}", process, args); }

                    ProcessReturnInfo pri = ProcessUtil.ExecuteProcess(process, args, FIVE_MINUTES_IN_MS);
					if (Logger.IsInfoEnabled) { Logger.InfoFormat("pri.CompletedInTime: " + pri.CompletedInTime); }
					if (Logger.IsInfoEnabled) { Logger.InfoFormat("pri.ExitCode: " + pri.ExitCode); }
					if (Logger.IsInfoEnabled) { Logger.InfoFormat("pri.StandartOutput: " + pri.StandartOutput); }
                    if (pri.ExitCode == 0)
                    {
                        res = true;
                    }
				}
				catch (Exception exc)
				{
					if (Logger.IsWarnEnabled) { Logger.Warn("Exception caught:", exc); }
				}
				return res;
			}
			finally
			{
				if (Logger.IsWarnEnabled) { Logger.Warn("Uninstall - end"); }
			}

		}
        #endregion

        #region config change handlers

        /// <summary>
        /// Registered in the constructor for the RSM-enabled key and for SIS URL. A SIS URL change
        /// always queues a run, which ends DoWork's back-off for a missing URL. Other keys are
        /// ignored.
        /// </summary>
        private void OnConfigItemChanged(string key, string value, string oldValue = null)
		{
			if (Logger.IsInfoEnabled){Logger.InfoFormat("OnConfigItemChanged - begin: key=\"{0}\", value=\"{1}\"", key, value);}
			try
			{
				switch (key)
				{
					case KEY_RSM_ENABLED:
						DealWithBooleanConfigItem(key, value, () => RCConfig.Instance.RSMEnabled, (b) => RCConfig.Instance.RSMEnabled = b);
						break;
					case "SIS URL":
						ExecuteNow(); // let force the RemoteControlMainentance to run again
						break;
					default:
						break;
				}
			}
			catch (Exception exc)
			{
				if (Logger.IsErrorEnabled){Logger.ErrorFormat("Exception caught setting config value in OnConfigItemChanged:", exc);}
			}
			finally
			{
				if (Logger.IsInfoEnabled){Logger.InfoFormat("OnConfigItemChanged - end");}
			}
		}

		private delegate bool GetBoolConfigItemHandler();

		private delegate void SetBoolConfigItemHandler(bool value);

		/// <summary>
		/// Empty or unparsable values are logged and ignored; Boolean.TryParse accepts "true" or
		/// "false" in any letter case, so "yes" is rejected. The setter runs and a maintenance run
		/// is queued only when the parsed value differs from the current one, so a repeated value
		/// does nothing.
		/// </summary>
		private void DealWithBooleanConfigItem(string key, string value, GetBoolConfigItemHandler getHandler, SetBoolConfigItemHandler setHandler)
		{
			if (string.IsNullOrEmpty(value))
			{
				if (Logger.IsErrorEnabled){Logger.ErrorFormat("OnConfigItemChanged: Null or empty {0} value.", key);}
				return;
			}
			bool newValue;
			if (! Boolean.TryParse(value, out newValue))
			{
				if (Logger.IsErrorEnabled){Logger.ErrorFormat("OnConfigItemChanged: Invalid {0} received: {1}.", key, value);}
				return;
			}
			if (getHandler() != newValue)
			{
				setHandler(newValue);
				if (Logger.IsInfoEnabled){Logger.InfoFormat("OnConfigItemChanged: New {0} received: {1}.", key, value);}
				ExecuteNow(); // let force the RemoteControlMainentance to run again
			}
		}

        #endregion

        #region MSPA

        /// <summary>
        /// Only the first element's ComplexValues are read, so an empty array throws and is caught
        /// and logged below. Each item uses its first value, and keys match without regard to case.
        /// A Boolean.Parse failure is caught per item, so the remaining items still apply. The
        /// allow-install value captured before the loop decides whether a maintenance run is queued
        /// afterwards.
        /// </summary>
        public void DealWithMSPAConfigType(T_Config[] mspaConfigData, string mspaConfigFolder)
		{
			bool currentlyAllowsMSPAInstall = RCConfigInstance.MSPAAllowInstall;
			try
			{
				Logger.Info("DealWithMSPAConfigType - begin");

				foreach (T_Config item in mspaConfigData[0].ComplexValues)
				{
					try
					{
						if (item.Values != null && item.Values.Length > 0)
						{
							string value = item.Values[0];
							Logger.InfoFormat("DealWithMSPAConfigType - received new config item: Key=\"{0}\" Value=\"{1}\"", item.Key1, Utility.ParamObfuscator(null, item.Key1, value));


							if (item.Key1.Equals("MSPAnywhere_AskPermissionFromUser", StringComparison.OrdinalIgnoreCase))
							{
								RCConfigInstance.MSPARequireLocalUserApproval = Boolean.Parse(value);
							}
							else if (item.Key1.Equals("MSPAnywhere_WarningText", StringComparison.OrdinalIgnoreCase))
							{
								RCConfigInstance.MSPALocalUserApprovalMessage = value;
							}
							else if (item.Key1.Equals("MSPAnywhere_WarningDuration", StringComparison.OrdinalIgnoreCase))
							{
								// A non-numeric duration is skipped silently, leaving the previous
								// timeout.
								int timeout;
								if (Int32.TryParse(value, out timeout))
								{
									RCConfigInstance.MSPALocalUserApprovalTimeout = timeout;
								}
							}
							else if (item.Key1.Equals("MSPAnywhere_AllowRCAfterWarningTimeout", StringComparison.OrdinalIgnoreCase))
							{
								// A boolean is stored as text: "true" becomes "allow" and "false"
								// becomes "deny".
								RCConfigInstance.MSPAActionAfterUserApprovalTimeout = Boolean.Parse(value) ? "allow" : "deny";
							}
							else if (item.Key1.Equals("MSPAnywhere_LockMachineWhenSessionEnds", StringComparison.OrdinalIgnoreCase))
							{
								RCConfigInstance.MSPALockComputerOnSessionEnd = Boolean.Parse(value);
							}
							else if (item.Key1.Equals("MSPAnywhere_AuthenticationMethod", StringComparison.OrdinalIgnoreCase))
							{
								RCConfigInstance.MSPAuthenticationMethod = value;
							}
							else if (item.Key1.Equals("MSPAnywhere_AuthenticationPassword", StringComparison.OrdinalIgnoreCase))
							{
								RCConfigInstance.MSPAPassword = value;
							}
							else if (item.Key1.Equals("MSPAnywhere_OptimizeDesktopSettings", StringComparison.OrdinalIgnoreCase))
							{
								RCConfigInstance.MSPAOptimizeDisplay = Boolean.Parse(value);
							}
							else if (item.Key1.Equals("MSPAnywhere_DisableHardwareAcceleration", StringComparison.OrdinalIgnoreCase))
							{
								// Stored inverted: "true" gives MSPADisableAdvancedDisplayOptions
								// false.
								RCConfigInstance.MSPADisableAdvancedDisplayOptions = !Boolean.Parse(value);
							}
							else if (item.Key1.Equals("MSPAnywhere_AutoDetectHardwareAcceleration", StringComparison.OrdinalIgnoreCase))
							{
								RCConfigInstance.MSPAAutoDetectHWAcceleration = Boolean.Parse(value);
							}
							else if (item.Key1.Equals("MSPAnywhere_LimitImageCapture", StringComparison.OrdinalIgnoreCase))
							{
								RCConfigInstance.MSPALimitCPUUsage = Boolean.Parse(value);
							}
							else if (item.Key1.Equals("MSPAnywhere_VisualIndicator", StringComparison.OrdinalIgnoreCase))
							{
								RCConfigInstance.MSPAVisualIndicator = Boolean.Parse(value);
							}
							else if (item.Key1.Equals("AllowMspaInstallation", StringComparison.OrdinalIgnoreCase))
							{
								RCConfigInstance.MSPAAllowInstall = Boolean.Parse(value);
							}
							else
							{
								Logger.WarnFormat("DealWithMSPAConfigType - Unknown config key \"{0}\"", item.Key1);
							}
						}
					}
					catch (Exception exc)
					{
						Logger.Error("DealWithMSPAConfigType - Exception caught: ", exc);
					}
				}

				//Start and stop MSPA watchers based on RCConfig.Instance.MSPAAllowInstall Value
				if (mspaUninstallerWatcher != null)
				{
					if (RCConfigInstance.MSPAAllowInstall && !mspaUninstallerWatcher.WatcherIsRegistered())
					{
						Logger.Trace("MSPA is allowed to be installed and uninstall watcher is not registered. Going to register it.");
						mspaUninstallerWatcher.RegisterForChanges();
					}

					if (!RCConfigInstance.MSPAAllowInstall && mspaUninstallerWatcher.WatcherIsRegistered())
					{
						Logger.Trace("MSPA is not allowed to be installed and uninstall watcher is registered. Going to stop monitor it.");
						mspaUninstallerWatcher.StopMonitoring();
					}
				}

				if (mspaInstallWatcher != null)
				{
					if (!RCConfigInstance.MSPAAllowInstall && mspaInstallWatcher.WatcherIsRegistered())
					{
						Logger.Trace("MSPA is not allowed to be installed and install watcher for temp.bin is registered. Going to stop monitor it.");
						mspaInstallWatcher.StopMonitoring();
					}
				}

				//check and store all required config if necessary
				if (!String.IsNullOrEmpty(RCConfigInstance.MSPAServerUniqueID))
				{
					var serInstructions = new MSPAAgentParametersSerializer();

					serInstructions.SerializeAgentParameters(Path.Combine(mspaConfigFolder, "tmpfs0.bin"));
				}
				else
				{
					Logger.Warn("DealWithMSPAConfigType - Server UUID is not set, skipping MSPA agent parameter storing into tmpfs0.bin");
				}

				// For example, a change from false to true queues a run, and ExecuteMSPAWatchdog
				// then registers watchers and installs MSPA.
				if (currentlyAllowsMSPAInstall != RCConfigInstance.MSPAAllowInstall)
				{
					Logger.Trace("MSPA Allow install has changed, forcing RemoteControlMaintenance");
					ExecuteNow();
				}
			}
			catch (Exception exc)
			{
				Logger.Error("DealWithMSPAConfigType - Exception caught: ", exc);
			}
			finally
			{
				Logger.Info("DealWithMSPAConfigType - end");
			}
		}

		#endregion

	}


}
