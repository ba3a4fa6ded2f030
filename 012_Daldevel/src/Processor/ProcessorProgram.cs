/*
 * Entry point that builds a generic host, optionally run as a Windows service, configured from
 * processor.cfg next to the executable and from command-line switches, with log4net logging and
 * ProcessorService as the hosted service. Main records when the application begins stopping, so a
 * cancellation seen during shutdown ends the program quietly while one at any other time is
 * rethrown.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Hosting.WindowsServices;
using Microsoft.Extensions.Logging;

using Microsoft.Extensions.Logging.Console;
using Microsoft.Extensions.Logging.Log4Net.AspNetCore;

using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Daldevel.Processor
{
    class ProcessorProgram
    {
        private const string CONFIGURATION_FILE_NAME = "processor.cfg";
        private static bool shuttingDown;

        public static async Task Main(string[] args)
        {
            try
            {
                var host = CreateHostBuilder(args).Build();

                // Set once the host begins stopping, which is the condition the catch below
                // checks.
                host.Services.GetService<IHostApplicationLifetime>().ApplicationStopping.Register(() => shuttingDown = true);

                await host.RunAsync(CancellationToken.None);
            }
            catch (OperationCanceledException)
            {
                if (!shuttingDown)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// CreateDefaultBuilder is given no args here, so command-line values enter only through
        /// the switch-mapped provider below.
        /// </summary>
        private static IHostBuilder CreateHostBuilder(string[] args) => Host.CreateDefaultBuilder()
            .UseWindowsService()
            .ConfigureAppConfiguration((context, config) =>
                {
                    var binaryDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    config
                        .SetBasePath(binaryDir)
                        .AddXmlFile(CONFIGURATION_FILE_NAME, optional: true, reloadOnChange: true);

                    if (args != null)
                    {
                        // Added after the XML file, so a switch overrides the same key from
                        // processor.cfg; the map from Settings translates switch names into
                        // setting keys.
                        config.AddCommandLine(args, Recording.Settings.GetCommandLineSwitchMap());
                    }
                })
            .ConfigureLogging(logging =>
                {
                    logging.AddLog4Net();
                })
            .ConfigureServices((hostContext, services) =>
            {
                services.Configure<ConsoleLoggerOptions>(options =>
                {
                    // "g" is the general date and short time format.
                    options.TimestampFormat = "g";
                });
                services.AddHostedService<ProcessorService>();
            });
    }
}
