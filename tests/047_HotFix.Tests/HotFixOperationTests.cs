using System;
using System.Collections.Generic;
using HotFix;
using Xunit;

namespace HotFix.Tests
{
    public class HotFixOperationTests
    {
        [Fact]
        public void PhasesRunInOrderAndRollbackUndoesAFailedInstall()
        {
            var calls = new List<string>();
            var events = new List<ProgressEvent.ProgressEventFlags>();
            HotFixOperation.WriteLine = s => { };

            var ok = new HotFixOperation();
            ok.status = e => events.Add(e.Flags);
            ok.BackupOperation = () => calls.Add("backup");
            ok.InstallOperation = () => calls.Add("install");
            ok.CommitOperation = () => calls.Add("commit");
            ok.Backup();
            ok.Install();
            ok.Commit();
            ok.Commit();
            Assert.Equal(new[] { "backup", "install", "commit" }, calls);
            Assert.Equal(4, events.Count);
            Assert.All(events, f => Assert.Equal(ProgressEvent.ProgressEventFlags.pefIncreaseValue, f));

            calls.Clear();
            var failing = new HotFixOperation();
            failing.BackupOperation = () => calls.Add("backup");
            failing.InstallOperation = () => throw new InvalidOperationException("disk full");
            failing.RollbackOperation = () => calls.Add("rollback");
            failing.RollbackBackupOperation = () => calls.Add("restore");
            failing.Backup();
            Assert.Throws<InvalidOperationException>(() => failing.Install());
            failing.Rollback();
            Assert.Equal(new[] { "backup", "restore" }, calls);
            Assert.False(failing.m_bBackedup);
        }
    }
}
