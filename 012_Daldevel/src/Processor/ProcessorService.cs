/*
 * Hosted service that binds configuration into a Settings object, validates it, makes sure the
 * output folder exists and then starts a Processor; if either check fails it stops the whole
 * application instead. ExecuteAsync returns at once because the work runs on the processor's own
 * thread and watcher. StopAsync stops that processor before handing over to the base class.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Daldevel.Recording;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Daldevel.Processor
{
    class ProcessorService: BackgroundService
    {
        /// <summary>
        /// Null until ExecuteAsync passes its checks, which is why StopAsync tests it.
        /// </summary>
        private Processor processor;

        public ProcessorService(ILogger<ProcessorService> logger, IConfiguration config, IHostApplicationLifetime applicationLifeTime)
        {
            this.Logger = logger;
            this.Configuration = config;
            this.ApplicationLifeTime = applicationLifeTime;
        }

        private IHostApplicationLifetime ApplicationLifeTime { get; }
        private IConfiguration Configuration { get; }
        private ILogger<ProcessorService> Logger { get; }

        public override async Task StopAsync(CancellationToken cancellationToken)
        {
            if (this.processor != null)
            {
                // Awaited before the base stop, so files already in progress finish first.
                await this.processor.Stop();
            }

            await base.StopAsync(cancellationToken);
        }

        protected override Task ExecuteAsync(CancellationToken stoppingToken)
        {
            this.Logger.LogInformation("Processor starting...");

            var settings = new Settings();
            // Copies configuration values onto the Settings properties of matching names,
            // including those supplied by command-line switches.
            ConfigurationBinder.Bind(this.Configuration, settings);

            // Short-circuits, so the output folder is not created when validation fails.
            if (!settings.ValidateSettings(this.Logger) || !this.CreateOutputFolder(settings))
            {
                this.ApplicationLifeTime.StopApplication();
                return Task.CompletedTask;
            }

            this.Logger.LogDebug($"DPS url: {settings.DPSUrl}");
            this.Logger.LogDebug($"Monitor folder: {Path.GetFullPath(settings.MonitorFolder)}");
            this.Logger.LogDebug($"Output folder: {Path.GetFullPath(settings.OutputFolder)}");
            this.Logger.LogDebug($"Max parallel: {settings.MaxParallelProcess}");

            // The service's logger is passed on, so processor and processing-unit messages are
            // logged under this service's category.
            this.processor = new Processor(settings, this.Logger);
            this.processor.Start();

            this.Logger.LogInformation("Processor started.");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Directory.CreateDirectory succeeds when the folder already exists, so only real failures
        /// such as an invalid path or missing permissions return false.
        /// </summary>
        private bool CreateOutputFolder(Settings settings)
        {
            try
            {
                Directory.CreateDirectory(settings.OutputFolder);
                return true;
            }
            catch (Exception e)
            {
                this.Logger.LogError($"Output directory {settings.OutputFolder} couldn't be created. Cause: {e.Message}.");
                return false;
            }
        }
    }
}
