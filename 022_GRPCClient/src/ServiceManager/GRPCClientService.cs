/*
 * Windows service host for the gRPC client. The constructor fixes the service name and the control
 * events it accepts, and creates the thread manager. OnStart asks the service control manager for
 * two extra minutes, starts the manager, routes the manager's time requests to
 * RequestAdditionalTime, starts the main worker thread, and subscribes to power-mode changes.
 * OnStop stops and releases the manager. Resume events update a static wake-up timestamp, read
 * through AwakeFromSleepModeUtc.
 */
using System;
using System.Configuration.Install;
using System.ServiceProcess;
using GRPCClient.ThreadManager;
using GRPCLogger;
using log4net;
using Microsoft.Win32;

namespace GRPCClient.ServiceManager
{
    public class GRPCClientService : ServiceBase
    {
        public static string GRPCServiceName = "GRPC Service for Ncentral Agent";
        private static readonly GRPCClientLogger Logger = new GRPCClientLogger(LogManager.GetLogger("GRPCClient"));
        /// <summary>
        /// Set when the type loads, so a Resume within 10 seconds of load is not recorded.
        /// </summary>
        private static DateTime _awakeFromSleepModeUtc = DateTime.UtcNow;

        private GRPCClientThreadManager _serviceThreadManager;

        private System.ComponentModel.IContainer components = null;

        public GRPCClientService()
        {
            InitializeComponent();

            // This replaces the name set in InitializeComponent. The service registers under the
            // same value that Main stores for the install and control helpers.
            ServiceName = GRPCServiceName;

            CanPauseAndContinue = false;
            CanShutdown = true;
            CanStop = true;
            CanHandlePowerEvent = true;

            try
            {
                _serviceThreadManager = new GRPCClientThreadManager(ServiceName);
            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("GRPCClientService=> caught exception: {0}", e.Message);
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                // 120 * 1000 ms is two minutes, the same figure EnsureDelayedAutoStartSettings
                // writes as ServicesPipeTimeout.
                RequestAdditionalTime(120 * 1000);
                _serviceThreadManager.Start();
                // Lets the manager extend the start-up wait later; the callback always returns
                // false.
                _serviceThreadManager.TimeRequester = (milliseconds) =>
                {
                    RequestAdditionalTime(milliseconds);
                    return false;
                };

                var main = new GRPCClientMainThread();
                main.Start();

                if (Logger != null) Logger.Trace("OnStart=> Adding a handler for SLEEP detection");
                // The handler is static because it touches only static state.
                SystemEvents.PowerModeChanged += OnPowerModeChanged;
            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("OnStart=> caught exception: {0}", e.Message);
            }
        }

        protected override void OnStop()
        {
            try
            {
                _serviceThreadManager.Stop();
            }
            catch (Exception e)
            {
                if (Logger.IsErrorEnabled) Logger.ErrorFormat("OnStop=> caught exception when trying to stop the ThreadManager: {0}", e.Message);
            }

            // Clearing the callback first means the manager can no longer call
            // RequestAdditionalTime on this service after stop.
            _serviceThreadManager.TimeRequester = null;
            _serviceThreadManager = null;
        }

        private static void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode != PowerModes.Resume) return;

            if (Logger != null) Logger.TraceFormat("OnPowerModeChanged=> Power Event Mode: [{0}]", e.Mode.ToString());

            // Repeated Resume events within 10 seconds count once. With the last wake recorded at
            // time t, a Resume at t+5 s leaves it alone, while one at t+15 s sets it to now.
            if (AwakeFromSleepModeUtc < DateTime.UtcNow.AddSeconds(-10))
            {
                if (Logger != null) Logger.TraceFormat("OnPowerModeChanged=> Awake from sleep caused by mode change.");
                AwakeFromSleepModeUtc = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// A stored time ahead of the clock, for instance after the system clock moved back, is
        /// pulled to now on read. Otherwise the 10-second test in OnPowerModeChanged could not pass
        /// until the clock caught up.
        /// </summary>
        public static DateTime AwakeFromSleepModeUtc
        {
            get
            {
                //we "clamp" this to UtcNow... 
                if (_awakeFromSleepModeUtc > DateTime.UtcNow)
                    _awakeFromSleepModeUtc = DateTime.UtcNow;
                return _awakeFromSleepModeUtc;
            }
            set { _awakeFromSleepModeUtc = value; }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Runs first in the constructor, which then replaces this name.
        /// </summary>
        private void InitializeComponent()
        {
            ServiceName = "Network Configuration Manager Client Service";
        }

        #endregion 
    }
}
