using System;
using System.Collections.Generic;
using dradaria.agent.framework;

namespace dradaria.agent.host
{
    /// <summary>
    /// The agent's object for the monitor (024): clears or sets the agent's attempt counters and
    /// turns its switches on or off, and says what it did.
    /// </summary>
    public class RemotingObject : MarshalByRefObject, IRemotingObject
    {
        private const int MaxAttempts = 3;

        private static readonly Dictionary<string, int> counters = new Dictionary<string, int>();

        private static readonly Dictionary<string, bool> switches = new Dictionary<string, bool>();

        private static string Clear(string name)
        {
            lock (counters)
            {
                int old;
                counters.TryGetValue(name, out old);
                counters[name] = 0;
                return string.Format("{0} cleared (was {1})", name, old);
            }
        }

        private static string SetMax(string name)
        {
            lock (counters)
            {
                counters[name] = MaxAttempts;
                return string.Format("{0} set to the maximum ({1})", name, MaxAttempts);
            }
        }

        private static string Switch(string name, bool on)
        {
            lock (switches)
            {
                switches[name] = on;
                return string.Format("{0} {1}", name, on ? "enabled" : "disabled");
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public string ClearAVDefenderUpgradeAttemptsImpl() { return Clear("AV Defender upgrade attempts"); }
        public string SetMaxAvDefenderUpgradeAttemptsImpl() { return SetMax("AV Defender upgrade attempts"); }
        public string ClearMaxBackupUpgradeAttemptsImpl() { return Clear("Backup upgrade attempts"); }
        public string ClearMaxBackupInstallTakeoverAttemptsImpl() { return Clear("Backup install takeover attempts"); }
        public string DisableCheckForThirdPartyAvBeforeUpgradeImpl() { return Switch("Check for third-party AV before upgrade", false); }
        public string EnableCheckForThirdPartyAvBeforeUpgradeImpl() { return Switch("Check for third-party AV before upgrade", true); }
        public string DisableAvAggressiveCleanupAttemptImpl() { return Switch("AV aggressive cleanup attempt", false); }
        public string EnableAvAggressiveCleanupAttemptImpl() { return Switch("AV aggressive cleanup attempt", true); }
        public string ClearAvDefenderInstallAttemptsImpl() { return Clear("AV Defender install attempts"); }
        public string SetAvDefenderMaxInstallAttemptsImpl() { return SetMax("AV Defender install attempts"); }
        public string ClearAvDefenderModuleInstallAttemptsImpl() { return Clear("AV Defender module install attempts"); }
        public string SetAvDefenderMaxModuleInstallAttemptsImpl() { return SetMax("AV Defender module install attempts"); }
        public string SetEnableAddOnAccessExclusionsImpl() { return Switch("Add-on on-access exclusions", true); }
        public string SetDisableAddOnAccessExclusionsImpl() { return Switch("Add-on on-access exclusions", false); }
    }
}
