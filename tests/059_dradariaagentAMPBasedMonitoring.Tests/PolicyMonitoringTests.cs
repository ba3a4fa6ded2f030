using System;
using System.IO;
using System.Text;
using dradaria.agent.AMPBasedMonitoring;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using dradaria.agent.host;
using Xunit;

namespace AutomationManager.Tests
{
    /// <summary>
    /// The policy monitoring module as the agent runs it: the policy runs in the in-process engine (074) or,
    /// when the automation manager's version is registered, in the automation manager service (038), and
    /// its output parameters come back as the task's scan details.
    /// </summary>
    [Collection("automation manager")]
    public class PolicyMonitoringTests
    {
        private const string DiskPolicy = "echo \"checking $AMP_PARAMETERS\"\necho 'Disk Free=42' >> \"$AMP_OUTPUT\"\necho 'Last Boot=2024-03-05 10:20:30' >> \"$AMP_OUTPUT\"\n";

        private readonly AgentFixture agent;

        public PolicyMonitoringTests(AgentFixture agent)
        {
            this.agent = agent;
        }

        private void PutPolicyTask(int taskId, string policyId, params string[] more)
        {
            string[] lines =
            {
                "TaskID=" + taskId, "ImplementationClass=dradaria.agent.AMPBasedMonitoring.AMPBasedMonitoringModule", "ModuleFile=AMPBasedMonitoringModule.dll",
                "automationPolicyUUID=" + policyId, "AutomationManagerTaskParameters=" + Convert.ToBase64String(Encoding.UTF8.GetBytes("site=web01")),
                "Threshold=C Disk Free|1", "Threshold=Last Boot|2"
            };
            string[] all = new string[lines.Length + more.Length];
            lines.CopyTo(all, 0);
            more.CopyTo(all, lines.Length);
            agent.PutTask("t" + taskId, all);
        }

        [Fact]
        public void EnginePolicyOutputsBecomeScanDetails()
        {
            AgentFixture.SetValue(AgentFixture.AgentKey, "AutomationManagerVersion", null);
            Tuple<string, int> digest = agent.PutPolicy("6f1c1a8e-3d2b-4c55-9b1e-0a7d5e2c9f10", DiskPolicy);
            PutPolicyTask(301, "6f1c1a8e-3d2b-4c55-9b1e-0a7d5e2c9f10", "scriptFileDigest=" + digest.Item1, "scriptFileLength=" + digest.Item2);

            Assert.Equal(1, new Agent().Poll());

            Assert.Equal("C Disk Free=42\nLast Boot=2024-03-05 10:20:30.000\n", agent.Result(301));
        }

        [Fact]
        public void ServicePolicyOutputsBecomeScanDetails()
        {
            AgentFixture.SetValue(AgentFixture.AgentKey, "AutomationManagerVersion", "2.20.0.0");
            try
            {
                agent.PutPolicy("0b6e7c43-9a2f-4e1d-8c5b-3f4a2d1e6c70", DiskPolicy);
                PutPolicyTask(302, "0b6e7c43-9a2f-4e1d-8c5b-3f4a2d1e6c70");
                string serviceOutput = Path.Combine(Path.GetTempPath(), "ServiceControl", "automationmanageragent.out");
                int before = File.ReadAllText(serviceOutput).Length;

                new Agent().Poll();

                Assert.Equal("C Disk Free=42\nLast Boot=2024-03-05 10:20:30.000\n", agent.Result(302));
                Assert.Contains("AM.ExecutePolicy", File.ReadAllText(serviceOutput).Substring(before));
            }
            finally
            {
                AgentFixture.SetValue(AgentFixture.AgentKey, "AutomationManagerVersion", null);
            }
        }

        [Fact]
        public void FailingPolicyReportsItsOutput()
        {
            agent.PutPolicy("9d0f2b61-7e3c-4a8b-b1d5-6c2e8f4a0b37", "echo 'volume D: missing'\nexit 3\n");
            PutPolicyTask(303, "9d0f2b61-7e3c-4a8b-b1d5-6c2e8f4a0b37");

            new Agent().Poll();

            Assert.StartsWith("201 volume D: missing", agent.Result(303));
        }

        [Fact]
        public void RunsThatCannotStartAnswerWithTheirReason()
        {
            Tuple<string, int> digest = agent.PutPolicy("5a8c3e17-2b4d-4f6a-9e0c-7d1b5a3f8e24", DiskPolicy);
            File.WriteAllLines(agent.Accounts, new[] { @"corp\alice:s3cret" });
            PutPolicyTask(304, "5a8c3e17-2b4d-4f6a-9e0c-7d1b5a3f8e24", "scriptFileDigest=" + new string('0', 40));
            PutPolicyTask(305, "5a8c3e17-2b4d-4f6a-9e0c-7d1b5a3f8e24", @"username=corp\alice", "password=wrong");
            agent.PutTask("t306", "TaskID=306", "ImplementationClass=dradaria.agent.AMPBasedMonitoring.AMPBasedMonitoringModule", "ModuleFile=AMPBasedMonitoringModule.dll");
            PutPolicyTask(307, "5a8c3e17-2b4d-4f6a-9e0c-7d1b5a3f8e24", @"username=corp\alice", "password=s3cret", "scriptFileLength=" + digest.Item2);

            new Agent().Poll();

            Assert.Equal("201  Exit code:31008 Error message: AUTOMATION_MANAGER_ERROR_31008", agent.Result(304));
            Assert.Equal("201 " + Keys.ERRRO_INVALID_CREDENTIALS, agent.Result(305));
            Assert.StartsWith("102 AMP_MONITORING_SERVICE", agent.Result(306));
            Assert.Contains("C Disk Free=42\n", agent.Result(307));
        }

        [Fact]
        public void WithoutPowerShellNoPolicyRuns()
        {
            AgentFixture.SetValue(AgentFixture.PowerShellKey, "PowerShellVersion", null);
            try
            {
                agent.PutPolicy("2c7e9a45-1f3b-4d6e-8a0c-5b9d7f1e3a62", DiskPolicy);
                PutPolicyTask(308, "2c7e9a45-1f3b-4d6e-8a0c-5b9d7f1e3a62");

                new Agent().Poll();

                Assert.Equal("201 Powershell x86 or x64 is not installed", agent.Result(308));
            }
            finally
            {
                AgentFixture.SetValue(AgentFixture.PowerShellKey, "PowerShellVersion", "5.1");
            }
        }

        [Fact]
        public void TimeOutEndsBeforeTheNextScan()
        {
            AMPBasedMonitoringScanDetails details = new AMPBasedMonitoringScanDetails(309, new AgentLog(log4net.LogManager.GetLogger("test")), DateTime.UtcNow);
            Assert.Equal(AMPBasedMonitoringModuleConstants.DefaultExecutionTimeOutInMinutes, details.ComputeExecutionTimeOut());

            QSchedulerUtil.SetJobNextScanTimeUTC("309", Keys.Q_SERVICE_TASK, DateTime.UtcNow.AddMinutes(15.5));
            Assert.Equal(13, details.ComputeExecutionTimeOut());

            QSchedulerUtil.SetJobNextScanTimeUTC("309", Keys.Q_SERVICE_TASK, DateTime.UtcNow.AddHours(3));
            Assert.Equal(AMPBasedMonitoringModuleConstants.DefaultExecutionTimeOutInMinutes, details.ComputeExecutionTimeOut());
        }
    }
}
