/*
 * Collects the program's configuration: the folders to watch and write to, the parallelism limit
 * and the DPS connection details. GetCommandLineSwitchMap maps command-line switches to these
 * property names. ValidateSettings checks that the required values are present and logs the first
 * problem it finds. The DPS password can come from the command line or from a machine-protected
 * encrypted string, and is held as a SecureString.
 */
using System.Collections.Generic;
using System.IO;
using System.Security;
using Daldevel.Recording.shared;
using Microsoft.Extensions.Logging;

namespace Daldevel.Recording
{
    public class Settings
    {
        private const int DefaultMaxParallelProcess = 8;

        public int MaxParallelProcess { get; set; } = DefaultMaxParallelProcess;
        
        public string MonitorFolder { get; set; }

        public string OutputFolder { get; set; }

        public string DPSUrl { get; set; }

        public string DPSApiKey { get; set; }
        
        private SecureString dpsApiKeyPassword;

        /// <summary>
        /// Write-only in effect: the getter always returns an empty string, so the password set
        /// here cannot be read back through this property.
        /// </summary>
        public string DPSApiKeyPasswordCommandLine
        {
            get => string.Empty;
            set => dpsApiKeyPassword = SecureStringHelper.CreateSecureString(value);
        }

        public string DPSApiKeyPasswordEncrypted { get; set; }

        /// <summary>
        /// A command-line password wins. Otherwise the encrypted string is Base64-decoded,
        /// decrypted with machine-scope DPAPI and cached, so decryption happens once. Invalid
        /// Base64, or data that cannot be decrypted, throws from here.
        /// </summary>
        internal SecureString DPSApiKeyPassword
        {
            get
            {
                if ((dpsApiKeyPassword?.Length ?? 0) > 0)
                {
                    return dpsApiKeyPassword;
                }

                if (string.IsNullOrWhiteSpace(DPSApiKeyPasswordEncrypted))
                {
                    return null;
                }

                return dpsApiKeyPassword =
                    SecureStringHelper.CreateSecureString(ProtectedDataHelper.DecryptBytes(DPSApiKeyPasswordEncrypted));
            }
        }

        public static IDictionary<string, string> GetCommandLineSwitchMap()
        {
            // Short and long forms map to the same property; for example, "-p" and "--parallel"
            // both target MaxParallelProcess.
            return new Dictionary<string, string>()
            {
                {"-m", nameof(MonitorFolder)},
                {"--monitor", nameof(MonitorFolder)},
                {"-du", nameof(DPSUrl)},
                {"--dpsUrl", nameof(DPSUrl)},
                {"-dk", nameof(DPSApiKey)},
                {"--dpsKey", nameof(DPSApiKey)},
                {"-o", nameof(OutputFolder)},
                {"--output", nameof(OutputFolder)},
                {"-p", nameof(MaxParallelProcess)},
                {"--parallel", nameof(MaxParallelProcess)},
                {"-dp", nameof(DPSApiKeyPasswordCommandLine)},
                {"--dpsPassword", nameof(DPSApiKeyPasswordCommandLine)},
            };
        }

        public bool ValidateSettings(ILogger logger)
        {
            // A null logger fails validation at once, with no message.
            if (logger is null)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(MonitorFolder))
            {
                logger.LogError("A valid monitor folder path is required.");
                return false;
            }

            if (!Directory.Exists(MonitorFolder))
            {
                logger.LogError($"Staging directory {MonitorFolder} doesn't exists.");
                return false;
            }

            // The output folder only has to be named here; unlike the monitor folder, it need not
            // exist yet.
            if (string.IsNullOrWhiteSpace(OutputFolder))
            {
                logger.LogError("A valid output folder path is required.");
                return false;
            }

            // DPS credentials are required only when a DPS URL is set; without one the DPS checks
            // are skipped.
            if (!string.IsNullOrWhiteSpace(DPSUrl))
            {
                if (string.IsNullOrWhiteSpace(DPSApiKey))
                {
                    logger.LogError("A valid DPS Api Key is required to communicate with DPS");
                    return false;
                }

                // A null password (nothing configured) counts as empty, so this check fails on a
                // missing or empty password.
                if ((DPSApiKeyPassword?.Length ?? 0) == 0)
                {
                    logger.LogError("A valid DPS Api password is required to communicate with DPS");
                    return false;
                }
            }

            return true;
        }
    }
}
