using System;
using System.IO;
using dradaria.agent.host;
using Xunit;

namespace dradaria.agent.Tests
{
    [Collection("agent")]
    public class GlfmTests : IDisposable
    {
        private readonly AgentFixture agent;
        private readonly string logs = Path.Combine(Path.GetTempPath(), "glfm-" + Guid.NewGuid().ToString("N"));

        public GlfmTests(AgentFixture agent)
        {
            this.agent = agent;
            Directory.CreateDirectory(logs);
        }

        public void Dispose()
        {
            Directory.Delete(logs, true);
        }

        private void PutGlfmTask(int id, string mode, string fileSpec)
        {
            agent.PutTask("glfm" + id, "TaskID=" + id, "ImplementationClass=dradaria.agent.module.glfm." + mode, "ModuleFile=GLFMModule.dll",
                "FileSpec=" + fileSpec, "GenericLogPrefix=g_", "TotalRegularExpressionParameterCount=2", "Reg1=ERROR", "Reg2=WARN .* memory");
        }

        [Fact]
        public void BatchScanCountsEveryMatchOfTheNewestFile()
        {
            File.WriteAllText(Path.Combine(logs, "old.log"), "ERROR old\n");
            File.SetLastWriteTime(Path.Combine(logs, "old.log"), DateTime.Now.AddHours(-1));
            File.WriteAllText(Path.Combine(logs, "app.log"), "start\nERROR disk full\nWARN low memory\nERROR again\n");
            PutGlfmTask(101, "Batch", logs + "\\*.log");

            Assert.Equal(1, new Agent().Poll());

            string result = agent.Result(101);
            Assert.Contains("g_LINECNT=4\n", result);
            Assert.Contains("g_REG1COUNT=2\n", result);
            Assert.Contains("g_REG1LINE=ERROR disk full\n", result);
            Assert.Contains("g_REG2COUNT=1\n", result);
            Assert.Contains("g_LTZ=", result);
        }

        [Fact]
        public void AppendScanResumesAfterTheLastLineOfTheRunBefore()
        {
            string file = Path.Combine(logs, "app.log");
            File.WriteAllText(file, "start\nERROR one\n");
            Agent host = new Agent();
            PutGlfmTask(102, "Append", logs + "\\*.log");
            host.Poll();
            Assert.Contains("g_REG1COUNT=1\n", agent.Result(102));

            File.AppendAllText(file, "ERROR two\nok\n");
            PutGlfmTask(102, "Append", logs + "\\*.log");
            host.Poll();

            string result = agent.Result(102);
            Assert.Contains("g_REG1COUNT=1\n", result);
            Assert.Contains("g_REG1LINE=ERROR two\n", result);
            Assert.Contains("g_LINECNT=4\n", result);
            Assert.DoesNotContain("g_LOFFSET", result);
        }

        [Fact]
        public void BadTasksAnswerWithTheirResultCode()
        {
            PutGlfmTask(103, "Batch", logs + "/*.log");
            agent.PutTask("glfm104", "TaskID=104", "ImplementationClass=dradaria.agent.module.glfm.Batch", "ModuleFile=GLFMModule.dll", "FileSpec=" + logs + "\\*.log");
            PutGlfmTask(105, "Batch", logs + "\\*.none");
            new Agent().Poll();

            Assert.StartsWith("102 ", agent.Result(103));
            Assert.StartsWith("101 ", agent.Result(104));
            Assert.StartsWith("201 ", agent.Result(105));
        }
    }
}
