using System;
using System.IO;
using dradaria.agent.AgentMonitor;
using Xunit;

namespace dradaria.agent.Tests
{
    [Collection("agent")]
    public class AgentMonitorTests
    {
        public AgentMonitorTests(AgentFixture agent)
        {
        }

        [Fact]
        public void FlagsChangeTheRunningAgentAndAnswer()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                new ConsoleApplication().LaunchTask(new[] { "-setMaxAVDefenderUpgradeAttempts", "-clearavdefenderupgradeattempts", "-enableAddOnAccessExclusions", "-nosuchflag", "help" });
            }
            finally
            {
                Console.SetOut(console);
            }
            string[] results = output.ToString().Split(new[] { "Execution" }, StringSplitOptions.RemoveEmptyEntries);

            Assert.True(5 == results.Length, output.ToString());
            Assert.Contains("set to the maximum (3)", results[0]);
            Assert.Contains("AV Defender upgrade attempts cleared (was 3)", results[1]);
            Assert.Contains("Add-on on-access exclusions enabled", results[2]);
            Assert.Contains("did not produce any output", results[3]);
            Assert.Contains("-setAvDefenderMaxModuleInstallAttempts", results[4]);
        }
    }
}
