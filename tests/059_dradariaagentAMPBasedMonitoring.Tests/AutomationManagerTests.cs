using System;
using System.Diagnostics;
using System.IO;
using AutomationManager.Utilities;
using AutomationManagerCommonIntegration;
using dradaria.agent.framework;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;
using Xunit;

namespace AutomationManager.Tests
{
    /// <summary>
    /// The automation manager integration (038) beside the policy runs: stopping a run at its deadline,
    /// the download cache probe, the temporary files.
    /// </summary>
    [Collection("automation manager")]
    public class AutomationManagerTests
    {
        private readonly AgentFixture agent;

        public AutomationManagerTests(AgentFixture agent)
        {
            this.agent = agent;
        }

        [Fact]
        public void PolicyPastItsDeadlineIsStopped()
        {
            agent.PutPolicy("e4b2d9a1-6c3f-4e8b-a7d0-1f5c9b3e2a86", "sleep 30\n");
            AutomationManagerExecutionResult started = AutomationManager.Instance.Execute(new AMExecutionParameters("e4b2d9a1-6c3f-4e8b-a7d0-1f5c9b3e2a86", ""));
            Assert.True(started.IsSuccess());

            string error = null;
            bool finished = new ExecuteAutomationPolicy(new AgentLog(log4net.LogManager.GetLogger("test")))
                .MonitorExecution(new RemediationParameters { ActivityResult = new T_ActivityResult() }, "310", started.GetPolicyInstanceID(), DateTime.Now, ref error);

            Assert.False(finished);
            Assert.Equal(RemediationKeys.AUTOMATION_POLICY_TIMED_OUT, error);
            Assert.Equal(AutomationManagerStatusResult.AutomationManagerJobStatus.Error, AutomationManager.Instance.GetStatus(started.GetPolicyInstanceID()).GetStatus());
        }

        [Fact]
        public void CacheProbeIsTheOneThatAnswers()
        {
            // The agent asks its probes' cache service on port 15000.
            Process cache = AgentFixture.StartUpdateCache(15000, Path.Combine(agent.Data, "probe"));
            try
            {
                Assert.Equal("127.0.0.1", AutomationManagerCacheMonitor.Instance.CacheSource);
                Assert.Equal(Tuple.Create("127.0.0.1", AgentFixture.ProbeKey), AutomationManagerCacheMonitor.Instance.GetCacheInfo());
            }
            finally
            {
                cache.Kill();
                cache.WaitForExit();
            }
            Assert.Null(AutomationManagerCacheMonitor.Instance.CacheSource);
        }

        [Fact]
        public void OldTemporaryFilesAreRemoved()
        {
            string folder = Path.Combine(RemoteExecutionTaskUtil.GetScriptDir(), "AutomationManager");
            Directory.CreateDirectory(folder);
            string old = Path.Combine(folder, "old-policy.ps1");
            string fresh = Path.Combine(folder, "fresh-output.txt");
            File.WriteAllText(old, "");
            File.SetLastWriteTime(old, DateTime.Now.AddHours(-25));
            File.WriteAllText(fresh, "");

            AutomationManager.Instance.DoCleanFilesFromTemp();

            Assert.False(File.Exists(old));
            Assert.True(File.Exists(fresh));
        }
    }
}
