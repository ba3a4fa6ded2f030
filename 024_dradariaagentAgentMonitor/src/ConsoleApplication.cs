/*
 * Turns command-line flags into calls on a remote agent object reached over a local IPC channel,
 * and prints each call's returned text to the console. The constructor sets up the channel and the
 * proxy once and stores it in a field. LaunchTask then walks the arguments in order. Each
 * recognised flag triggers one remote method call, and each non-empty argument produces one line
 * of console output. Any failure, in setup or in a call, is caught and printed as an "Error::"
 * line rather than thrown to the caller.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using dradaria.agent.framework;
namespace dradaria.agent.AgentMonitor
{
    /// <summary>
    /// Construct once, then call LaunchTask with the raw argument array; the proxy made in the
    /// constructor is reused for every argument.
    /// </summary>
    public class ConsoleApplication
    {
        /// <summary>
        /// Flag strings are matched with OrdinalIgnoreCase, so casing differs freely between these
        /// constants, the help text and what the user types.
        /// </summary>
        private const string ClearAvDefenderInstallAttempts = "-clearAvDefenderInstallAttempts";

        private const string SetAvDefenderMaxInstallAttempts = "-setAvDefenderMaxInstallAttempts";

        private const string ClearAvDefenderModuleInstallAttempts = "-clearAvDefenderModuleInstallAttempts";

        private const string SetAvDefenderMaxModuleInstallAttempts = "-setAvDefenderMaxModuleInstallAttempts";

        private const string ClearAvDefenderUpgradeAttempts = "-clearAVDefenderUpgradeAttempts";

        private const string SetMaxAvDefenderUpgradeAttempts = "-setMaxAVDefenderUpgradeAttempts";

        private const string ClearMaxBackupUpgradeAttempts = "-clearMaxBackupUpgradeAttempts";

        private const string ClearMaxBackupInstallTakeoverAttempts = "-clearMaxBackupInstallTakeoverAttempts";

        private const string DisableCheckForThirdPartyAvBeforeUpgrade = "-disableCheckForThirdPartyAvBeforeUpgrade";

        private const string EnableCheckForThirdPartyAvBeforeUpgrade = "-enableCheckForThirdPartyAvBeforeUpgrade";

        private const string DisableAvAggressiveCleanupAttempt = "-disableAvAggressiveCleanupAttempt";

        private const string EnableAvAggressiveCleanupAttempt = "-enableAvAggressiveCleanupAttempt";

        private const string EnableAddOnAccessExclusions = "-enableAddOnAccessExclusions";

        private const string DisableAddOnAccessExclusions = "-disableAddOnAccessExclusions";

        /// <summary>
        /// Stays null when the constructor's setup throws; LaunchTask then does nothing at all,
        /// printing no output line for any argument.
        /// </summary>
        private readonly IRemotingObject _remotingObject;

        public ConsoleApplication()
        {
            try
            {
                IpcClientChannel clientChannel = new IpcClientChannel();
                // The second argument, true, asks the remoting layer to secure the channel.
                ChannelServices.RegisterChannel(clientChannel, true);
                // GetObject only builds a proxy for the URL and does not contact the server here,
                // so an unreachable agent shows up on the first remote call inside LaunchTask, not
                // in this constructor.
                _remotingObject = (IRemotingObject)Activator.GetObject(
                    typeof(IRemotingObject),
                    "ipc://AgentIpcChannel/RemotingObject");
            }
            catch (Exception ex)
            {
                // Write, not WriteLine, so the message has no trailing newline; the field is left
                // null.
                Console.Write($"Error::{ex.Message}");
            }
        }

        /// <summary>
        /// Handles each argument independently, and one argument never changes how another is
        /// treated. For example, {"-help", "", "-bogus"} prints the help text, prints nothing for
        /// the empty string, then prints "Execution did not produce any output." for the unknown
        /// flag.
        /// </summary>
        public void LaunchTask(string[] parameters)
        {
            var message = string.Empty;

            try
            {
                // A null array or a failed setup skips the whole loop silently.
                if (parameters != null && null != _remotingObject)
                {
                    foreach (var item in parameters)
                    {
                        if (string.IsNullOrEmpty(item)) continue;

                        // Reset per argument so an unrecognised flag cannot reprint the previous
                        // flag's result.
                        message = string.Empty;

                        // Plain if blocks, not else-if: every argument is compared against every
                        // flag. Since all flag strings are distinct, at most one block runs.
                        // Adding a flag needs a constant, a block here and an entry in the help
                        // text.
                        if (item.Equals(ClearAvDefenderUpgradeAttempts, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.ClearAVDefenderUpgradeAttemptsImpl();
                        }
                        if (item.Equals(SetMaxAvDefenderUpgradeAttempts, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.SetMaxAvDefenderUpgradeAttemptsImpl();
                        }
                        if (item.Equals(ClearMaxBackupUpgradeAttempts, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.ClearMaxBackupUpgradeAttemptsImpl();
                        }
                        if (item.Equals(ClearMaxBackupInstallTakeoverAttempts, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.ClearMaxBackupInstallTakeoverAttemptsImpl();
                        }
                        if (item.Equals(DisableCheckForThirdPartyAvBeforeUpgrade, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.DisableCheckForThirdPartyAvBeforeUpgradeImpl();
                        }
                        if (item.Equals(EnableCheckForThirdPartyAvBeforeUpgrade, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.EnableCheckForThirdPartyAvBeforeUpgradeImpl();
                        }
                        if (item.Equals(DisableAvAggressiveCleanupAttempt, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.DisableAvAggressiveCleanupAttemptImpl();
                        }
                        if (item.Equals(EnableAvAggressiveCleanupAttempt, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.EnableAvAggressiveCleanupAttemptImpl();
                        }
                        if (item.Equals(ClearAvDefenderInstallAttempts, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.ClearAvDefenderInstallAttemptsImpl();
                        }
                        if (item.Equals(SetAvDefenderMaxInstallAttempts, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.SetAvDefenderMaxInstallAttemptsImpl();
                        }
                        if (item.Equals(ClearAvDefenderModuleInstallAttempts, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.ClearAvDefenderModuleInstallAttemptsImpl();
                        }
                        if (item.Equals(SetAvDefenderMaxModuleInstallAttempts, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.SetAvDefenderMaxModuleInstallAttemptsImpl();
                        }
                        if (item.Equals(EnableAddOnAccessExclusions, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.SetEnableAddOnAccessExclusionsImpl();
                        }
                        if (item.Equals(DisableAddOnAccessExclusions, StringComparison.OrdinalIgnoreCase))
                        {
                            message = _remotingObject.SetDisableAddOnAccessExclusionsImpl();
                        }
                        // Accepts both the bare and the dash-prefixed form; the help text is local
                        // and needs no remote call.
                        if (item.Equals("help", StringComparison.OrdinalIgnoreCase) || item.Equals("-help", StringComparison.OrdinalIgnoreCase))
                        {
                            message = "Supported command like arguments: \n-clearAVDefenderUpgradeAttempts \n-setMaxAVDefenderUpgradeAttempts \n-clearMaxBackupUpgradeAttempts \n-clearMaxBackupInstallTakeoverAttempts \n-disableCheckForThirdPartyAvBeforeUpgrade \n-enableCheckForThirdPartyAvBeforeUpgrade \n-disableAvAggressiveCleanupAttempt \n-enableAvAggressiveCleanupAttempt \n-clearAvDefenderInstallAttempts \n-setAvDefenderMaxInstallAttempts \n-enableAddOnAccessExclusions \n-disableAddOnAccessExclusions \n-clearAvDefenderModuleInstallAttempts \n-setAvDefenderMaxModuleInstallAttempts";
                        }


                        // A remote method that returns null or an empty string is reported the
                        // same way as an unknown flag.
                        if (!string.IsNullOrEmpty(message))
                        {
                            Console.WriteLine("Execution result: \n" + message);
                        }
                        else
                        {
                            Console.WriteLine("Execution did not produce any output.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any remote call ends the loop, so the arguments after the
                // failing one are never processed.
                Console.Write($"Error::{ex.Message}");
            }
        }
    }
}
