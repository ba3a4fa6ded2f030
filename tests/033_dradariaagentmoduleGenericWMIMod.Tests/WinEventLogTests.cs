using System;
using System.Diagnostics;
using System.Linq;
using dradaria.agent.host;
using Xunit;

namespace dradaria.agent.module.Tests
{
    /// <summary>
    /// The event log module (031) as the agent runs its tasks, on event logs written into the test's own store of
    /// Mono's EventLog.
    /// </summary>
    [Collection("agent")]
    public class WinEventLogTests
    {
        private readonly AgentFixture agent;
        private readonly Agent host = new Agent();

        public WinEventLogTests(AgentFixture agent)
        {
            this.agent = agent;
        }

        private static void Write(string log, string source, string message, EventLogEntryType type, int id)
        {
            if (!EventLog.SourceExists(source))
                EventLog.CreateEventSource(source, log);
            EventLog.WriteEntry(source, message, type, id);
        }

        private string Run(int id, params string[] parameters)
        {
            agent.PutTask("wel" + id, new[] { "TaskID=" + id, "ImplementationClass=dradaria.agent.module.WinEventLogModule.WinEventLog",
                "ModuleFile=WinEventLogModule.dll" }.Concat(parameters).ToArray());
            int before = agent.Results(id);
            host.Poll();
            return agent.Result(id, before);
        }

        [Theory]
        [InlineData(401, "WelNew", "true", 0, 5)]
        [InlineData(402, "WelClassic", "false", 4, 4)]
        public void NewEventsAfterTheLastRecordAreReportedOnceWithTheirDuplicates(int id, string log, string newFormat, int lastRecord, int signature)
        {
            Write(log, log + "Boot", "started", EventLogEntryType.Information, 1);
            Write(log, log + "Disk", "disk full", EventLogEntryType.Error, 42);
            Write(log, log + "Disk", "disk full", EventLogEntryType.Error, 42);
            Write(log, log + "Net", "link slow", EventLogEntryType.Warning, 7);
            Write(log, log + "Boot", "ready", EventLogEntryType.Information, 2);

            string first = Run(id, "LogNames=" + log, "NewFormat=" + newFormat);

            Assert.Contains("WEL_DUPLICATE_COUNT=2\nWEL_SOURCE=" + log + "Disk\nWEL_CATEGORY=", first);
            Assert.Contains("WEL_EVENTID=42\n", first);
            Assert.Contains("WEL_DESC=disk full\nWEL_EVENTLOG_NAME=" + log + "\nWEL_EVENTLOG_TYPE=Error\n", first);
            Assert.Contains("WEL_DESC=link slow\nWEL_EVENTLOG_NAME=" + log + "\nWEL_EVENTLOG_TYPE=Warning\n", first);
            Assert.DoesNotContain("WEL_DESC=ready", first);
            // The reader API resumes by the newest record's signature; the classic API by the number and signature of
            // the newest entry of a wanted type.
            Assert.Contains("WEL_LASTRECORD=" + lastRecord + "\nWEL_STATUS=0\nWEL_LASTRECORD_SIGNATURE=" + signature + ":", first);

            Write(log, log + "Disk", "disk failed", EventLogEntryType.Error, 43);
            string second = Run(id, "LogNames=" + log, "NewFormat=" + newFormat);

            Assert.Contains("WEL_DUPLICATE_COUNT=1\nWEL_SOURCE=" + log + "Disk\n", second);
            Assert.Contains("WEL_DESC=disk failed\n", second);
            Assert.DoesNotContain("disk full", second);
            Assert.DoesNotContain("link slow", second);
            Assert.Contains("WEL_LASTRECORD=" + (lastRecord == 0 ? 0 : 6) + "\nWEL_STATUS=0\nWEL_LASTRECORD_SIGNATURE=6:", second);
        }

        [Fact]
        public void SecurityAuditsAreMatchedByTheirKeywordsAndReportedForCwel()
        {
            Write("Security", "Logon", "logon of alice", EventLogEntryType.SuccessAudit, 4624);
            Write("Security", "Logon", "logon of mallory refused", EventLogEntryType.FailureAudit, 4625);
            Write("Security", "Logon", "audit policy read", EventLogEntryType.Information, 4902);

            string result = Run(403, "LogNames=Security", "ServiceName=CWEL", "EventTypes=AuditFailure,Error");

            Assert.Contains("CWEL_STATUS=1\nCWEL_LASTRECORD_SIGNATURE=\nCWEL_DUPLICATE_COUNT=1\nCWEL_SOURCE=Logon\n", result);
            Assert.Contains("CWEL_DESC=logon of mallory refused\nCWEL_EVENTLOG_NAME=Security\nCWEL_EVENTLOG_TYPE=Audit Failure\n", result);
            Assert.DoesNotContain("alice", result);
            Assert.DoesNotContain("policy", result);
            Assert.Contains("CWEL_DESC=CWEL_LASTRECORD\n", result);
        }

        [Fact]
        public void RejectedTasksAndTargetsAnswerWithTheirCodesOrNothingRead()
        {
            Write("WelRemote", "RemoteApp", "crashed", EventLogEntryType.Error, 1000);

            Assert.StartsWith("101 ", Run(404, "ServiceName=WEL"));
            Assert.StartsWith("102 ", Run(405, "LogNames=WelRemote", "EventTypes=Fatal"));
            string remote = Run(406, "LogNames=WelRemote", "TargetURI=branch07");
            Assert.DoesNotContain("crashed", remote);
            // No session to another machine: nothing is read, the position stays at the start ("0").
            Assert.Contains("WEL_LASTRECORD=0\nWEL_STATUS=0\nWEL_LASTRECORD_SIGNATURE=0\n", remote);
        }
    }
}
