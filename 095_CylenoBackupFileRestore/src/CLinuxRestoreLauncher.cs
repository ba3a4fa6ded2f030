/*
 * Runs the Linux file-level restore client from startup to shutdown. Run sets up WinForms and
 * logging, parses the command line, and connects to the backup service through Initialize and
 * Connect. It then loads add-ins and shows a wizard whose result creates a restore session on the
 * server. Next it waits behind a waiting form for the restorer to start and shows a WinForms or
 * WPF file browser, depending on an option. On every exit path it deletes temporary Linux hosts
 * when no other file restore session is running, clears cached SOAP and SSH connections, and
 * releases registered disposables.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Security.Principal;
using System.Collections.Generic;

using Cyleno.TimeMachine.Tool;

using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.SSH;
using Cyleno.Backup.Common;
using Cyleno.Backup.Logging;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.AddIns;
using Cyleno.Backup.UI.Common;
using Cyleno.Backup.ViSoap;
using Cyleno.Backup.UI.Base;
using Cyleno.Backup.UI.Browser;
using Cyleno.Backup.Model.Linux;
using Cyleno.Backup.Model.Files;
using Cyleno.Backup.Presentation;
using Cyleno.Backup.Presentation.Base.Common;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI.FileLevelRestore;
using Cyleno.Backup.Presentation.View;

namespace Cyleno.Backup.FileRestore
{
	public static class CLinuxRestoreLauncher
	{
		[STAThread]
		public static void Run(string[] args, CUiConnectionSpec connectionSpec)
		{
			// This is set to None before the try block, so the finally block can pass it to
			// TryDeleteLinuxTemporaryHostsSafe even when failure comes before any session is
			// created.
			CRestoreSessionUid restoreSessionUid = CRestoreSessionUid.None;

			try
			{
				// Both calls must come before the first WinForms window is created, because
				// SetCompatibleTextRenderingDefault throws once a window exists.
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault( false );

				CDebugHelper.TryDebug();
                // With the WindowsPrincipal policy, threads in this domain get a principal for the
                // Windows account the process runs under.
                AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);

				InitLogging();
				ResetDiedLinFLRLocks();

				Log.Message( "Starting Application ..." );

				CLinuxCmdLine cmdLine = new CLinuxCmdLine(args);

				FixStartColorTheme(cmdLine.Theme);

				CylenoControlsSpec.SafeSetDefaultFont();

				// FixStartColorTheme has already set CBackgroundFunctionRunner.HeaderColor, so
				// this runner uses the theme's color. Initialize calls Connect, which rethrows
				// connection failures.
				CBackgroundFunctionRunner.RunLazy(delegate { Initialize(connectionSpec); },
					String.Format("Connecting to Cyleno Backup Service {0}...", connectionSpec.HostName));

				SVbrInfraInfo.Refresh();

				UIOptionsController.InitInstance(new CRegistryConfigurationControllerProvider(), new CCustomThemePresentationManager(cmdLine.Theme));

				CAddInsManager addInsManager = new CAddInsManager(new CAddInsHost());
				addInsManager.LoadAll(null);

				LinFlrController controller = LinuxFlrHelper.CreateController(cmdLine, addInsManager);

				CLinuxFlrSpec flrSpec;
				IApplianceFlrOptions applianceSpec;
				using (LinFlrWizard wizard = new LinFlrWizard())
				{
					wizard.Init(controller);
					// If the wizard is cancelled or a SAN snapshot is chosen, Run returns without
					// creating a session, and restoreSessionUid stays None for the cleanup in
					// finally.
					if (wizard.ShowDialog() != DialogResult.OK || controller.IsSanSnapshot)
						return;

					CFileLevelRestore.CData cData = CFileLevelRestore.CData.CreateForOib(
						controller.SelectedRestorePoint.Id,
						wizard.Reason,
						controller.CredentialsId,
                        SCylenoBackupService.Instance.Session.Initiator,
                        controller.AppliencePlatform);

					CLeaseUid restoreSessionLeaseUid;
					// The wizard's reason goes both inside cData and as its own argument. The
					// lease uid returned through out is passed to the controller together with the
					// session uid.
					restoreSessionUid = SCylenoBackupService.Instance.Session.GetFileRestoreService().CreateRestoreSession(cData, wizard.Reason, false, out restoreSessionLeaseUid);

					controller.SetRestoreSessionUid(restoreSessionUid, restoreSessionLeaseUid.Uid);

					// This runs only after SetRestoreSessionUid, and the spec's RestoreSessionUid
					// is what CRestoreSession.Get reads below.
					flrSpec = controller.ComposeFlrSpec(String.Empty, out applianceSpec);
				}

				CRestoreSession restoreSession = CRestoreSession.Get(flrSpec.RestoreSessionUid);

				// Run owns the restorer, and it is disposed only after the file manager closes and
				// FinalizeFLRSession has logged.
				using (CLinInteractiveRestorer restorer = WaitForApplianceStarted(flrSpec, applianceSpec))
				{
					ShowFileManager(restoreSession, flrSpec, restorer, addInsManager);
					FinalizeFLRSession();
				}
			}
			catch (ThreadAbortException)
			{
				Log.Message("Program terminated");
				// ResetAbort cancels the pending abort, so it is not raised again at the end of
				// this catch block and the finally block's cleanup still runs.
				Thread.ResetAbort();
			}
			catch (Exception exc)
			{
				// Other exceptions are shown to the user and not rethrown, so Run returns
				// normally.
				CCatcher.Show(exc, null);
			}
			finally
			{
				// Temporary hosts are handled first. The connection caches and
				// SDisposables.Release come after, so hosts are deleted while the service
				// connection and registered singletons still exist.
				TryDeleteLinuxTemporaryHostsSafe(restoreSessionUid);

				CSoapConnection.ClearCache();
				CSshConnection.ClearCache();

				Log.Message("Finishing Application");
				SDisposables.Release();
			}
		}

	    #region Waiting FLR start

	    /// <summary>
        /// Waiting for LinInteractiveRestorer was started with progress bar.
        /// </summary>
        /// <param name="flrSpec">Spec (can be created by LinFlrController).</param>
        /// <param name="applianceSpec">Spec (can be created by LinFlrController).</param>
        public static CLinInteractiveRestorer WaitForApplianceStarted(
            CLinuxFlrSpec flrSpec,
            IApplianceFlrOptions applianceSpec)
        {
            // The waiting form is given to the mediator, and the creator builds the restorer
            // asynchronously. WaitForRestorerCreated blocks until the restorer is returned. The
            // form, mediator and creator are disposed when the method returns, but the returned
            // restorer belongs to the caller.
            using (WaitingForm waitingForm = new WaitingForm())
            {
                using (CUiFlrInteractionMediator mediator = new CUiFlrInteractionMediator(waitingForm))
                {
                    using (CLinInteractiveRestorerCreator restorerCreator = CLinInteractiveRestorerCreator.CreateAsync(flrSpec, applianceSpec, mediator))
                    {
                        Log.Message("[UI] Waiting until FLR will be ready to restore files.");
                        return restorerCreator.WaitForRestorerCreated();
                    }
                }
            }
        }

		#endregion

		private static void Initialize(CUiConnectionSpec connectionSpec)
		{
			// Connect runs first and rethrows on failure, so none of the singletons below are
			// initialised without a server connection.
			Connect(connectionSpec);

			SThemesManager.Initialize();

			// This check skips Init when the execution environment was already initialised
			// elsewhere in the process.
			if (!SExecutionEnvironment.IsInitialized)
				SExecutionEnvironment.Init(SExecutionEnvironment.EType.Client);
			SHierarchyLoader.Init(SHierarchyLoaderFactory.Create());
			// Registering it with SDisposables means Run's final SDisposables.Release disposes it;
			// the same applies to SAgentStarterFactory.Instance below.
			SDisposables.Register(ServerTimeSync.Instance);

			SFileCommanderFactory.InitInstance(new FlrFileCommanderFactoryInitializer());
			SAgentStarterFactory.InitInstance(new CFlrStorageAccessorInitializer());
			SDisposables.Register(SAgentStarterFactory.Instance);

			CAccessChecker.Init(CRemoteAclPermissions.Instance);

			LinuxFlrHelper.SetCache(new CHierarchyCache(new CLinFlrCacheInitializer()));
		}

		/// <summary>
		/// Maps the theme number from the command line to the theme's main color and uses it as the
		/// background runner's header color.
		/// </summary>
		private static void FixStartColorTheme(int colorVal)
		{
			CBackgroundFunctionRunner.HeaderColor = SThemesManager.GetMainColor(colorVal);
		}
			
		/// <summary>
		/// Try to delete temporary linux hosts, created by client for SAN mode (created only rhost). 
		/// This code is needed to prevent case when Windows client FLR was died, temporary Linux host has been created
		/// but not deleted, so backup server considers temporary Linux host as permanent
		/// </summary>
		private static void TryDeleteLinuxTemporaryHostsSafe(CRestoreSessionUid curRestoreSessUid)
		{
			try
			{
				// Hosts are deleted only when no file restore session is running, or when the
				// single running one is this launch's session. While any other file restore
				// session runs, they are left in place.
				List<CBaseSessionInfo> runningSessions = new List<CBaseSessionInfo>(CBaseSession.GetRunning(EDbJobType.FileRestore));
				if (runningSessions.Count == 0 || (runningSessions.Count == 1 && CRestoreSessionUid.Make(runningSessions[0].Id) == curRestoreSessUid))
				{
					DeleteLinuxTemporaryHosts();
				}
			}
			catch (Exception exception)
			{
				// Errors are logged and swallowed, because this runs in Run's finally block, and a
				// throw here would skip the cache clearing and SDisposables.Release that follow.
				Log.Exception(exception);
			}
		}

		#region Temporary hosts deleting

		private static void DeleteLinuxTemporaryHosts()
		{
			foreach (CHost host in CHost.GetLinuxTemporaryHosts())
			{
				CHostDeleter.DeleteSafe(host, true);
			}
		}
		#endregion

		private static void InitLogging()
		{
			// The second argument is the current time formatted to the second with underscores,
			// under the component name FLRSessions/OtherOS.
			LogFactory.InitializeComponentLog("FLRSessions/OtherOS", SManagedDateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"));
		}

		/// <summary>
		/// Only writes two log messages and touches no lock.
		/// </summary>
		private static void ResetDiedLinFLRLocks()
		{
			Log.Message("Disposing died locks.");
			Log.Message("Locks were disposed.");
		}

		#region Showing file manager

		/// <summary>
		/// Shows file manager with file. After closing of file manager corresponding session is closed.
		/// </summary>
		private static void ShowFileManager(CRestoreSession session, CLinuxFlrSpec flrSpec, CLinInteractiveRestorer restorer, CAddInsManager addInsManager)
		{
			Log.Message("[UI] Starting file manager.");
			// The restore point is loaded to supply the WinForms header's display name and
			// creation time, or passed whole to the WPF view model.
			COib oib = SDbMethodsInterceptorThreadRouter.DbMethodsInterceptorInstance.GetOib(flrSpec.RestorePointId);

			if (SOptions.Instance.RunWpfWindowsFlr)
			{
				ShowWpfBrowser(session, restorer, addInsManager, oib);
			}
			else
			{
				using (FileManagerForm explorer = new FileManagerForm(restorer, session))
				{
					explorer.SetHeaderText(oib.DisplayName, oib.FormatCreationTime());
					Log.Message("Starting file manager");
					// Application.Run blocks until the form closes, so the closing log message and
					// FinalizeFLRSession in Run follow the user closing the window.
					Application.Run(explorer);
				}
			}
			Log.Message("[UI] File manager was closed.");
		}

		/// <summary>
		/// Kept apart from ShowFileManager, so that the WPF assemblies load only when this branch runs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void ShowWpfBrowser(CRestoreSession session, CLinInteractiveRestorer restorer, CAddInsManager addInsManager, COib oib)
		{
				// Only one System.Windows.Application can exist per AppDomain, and app.Run blocks
				// until the browser window closes.
				System.Windows.Application app = new System.Windows.Application();
				BrowserWindow window = new BrowserWindow();
				// The window is passed to the view model and also set as the view model's data
				// context target.
				CLinFlrBrowserViewModel vm = new CLinFlrBrowserViewModel(oib, restorer, session, window, addInsManager, null);
				window.DataContext = vm;
				app.Run(window);
		}

		#endregion

		public static void FinalizeFLRSession(bool headless = false)
		{
			// The headless flag changes only the log prefix.
			Log.Message((headless ? "[Headless]" : "[UI]") +  " Finalizing FLR.");
			Log.Message("FLR worker thread was finished.");
		}

		private static void Connect(CUiConnectionSpec spec)
		{
			try
			{
				Log.Message("Connecting to Cyleno Backup & Replication server {0}...", spec.HostName);

				System.Net.NetworkCredential credentials = null;
				// When LogAsCurrent is set, null credentials are passed. Otherwise the user name,
				// password and domain come from the spec.
				if (!spec.LogAsCurrent)
				{
					credentials = new System.Net.NetworkCredential(spec.UserName, spec.Password, spec.DomainName);
				}
				Cyleno.Backup.Interaction.Management.Client.CConnection conn =
					new Cyleno.Backup.Interaction.Management.Client.CConnection(spec.HostName, spec.HostName, spec.Port, credentials);
				// The client type is FileRestore, and CheckVersionOnConnect is enabled for this
				// connection.
				Cyleno.Backup.Model.CRemoteClient client =
					new CRemoteClient(Cyleno.Backup.Model.ERemoteClientType.FileRestore)
					{
						CheckVersionOnConnect = true
					};

				// The DB manager, event logger and credentials store are switched to remote
				// implementations only after the connection succeeds.
				CServiceConnectionManager.Instance.Connect(conn, client);
				DBManager.CDBManager.InitInstance(new RemoteDbAccessor());
				CCylenoEventLogger.InitInstance(new CRemoteCylenoEventLogger());
				CCredentilasStroreInitializer.InitRemote();
			}
			catch (Exception exc)
			{
				// The host name is logged and the exception is rethrown, so Initialize stops and
				// the background runner receives the failure.
				Log.Exception(exc, "Failed to connect to Cyleno Backup & Replication server {0}.", spec.HostName);
				throw;
			}
		}
	}

	#region Cache initialization

	/// <summary>
	/// Passed to CHierarchyCache in Initialize, and its Initialize only logs the current process's
	/// main module path.
	/// </summary>
	internal class CLinFlrCacheInitializer : IHierarchyInitializer
	{
		#region Implementation of IHierarchyInitializer

		public void Initialize()
		{
			Log.Message("EvteTo hierarchy call from {0}", Process.GetCurrentProcess().MainModule.FileName);
		}

		#endregion
	}

	#endregion
}
