using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HotFix.Tests
{
    public class CheckProcessOperationTests
    {
        /// <summary>
        /// A copy of sleep under a name of its own, so that no other process matches.
        /// </summary>
        private static Process StartSleep(Wizard wizard, out string name, out string path)
        {
            name = "hfsleep" + new Random().Next(10000);
            path = Path.Combine(wizard.Folder, name);
            File.Copy("/bin/sleep", path);
            Process.Start(new ProcessStartInfo("chmod", "+x " + path) { UseShellExecute = false }).WaitForExit();
            return Process.Start(new ProcessStartInfo(path, "60") { UseShellExecute = false });
        }

        [Fact]
        public void BackupAsksWhileTheProcessRunsAndGoesOnOnceItHasEnded()
        {
            using (Wizard wizard = new Wizard())
            {
                string name, path;
                Process sleep = StartSleep(wizard, out name, out path);
                wizard.Answer = e => { sleep.Kill(); sleep.WaitForExit(); return DialogResult.Retry; };
                HotFixOperation op = wizard.Create("001_HotFix.dll", "CheckProcessOperation", name, path);

                op.Backup();
                op.Install();
                op.Commit();

                Assert.Single(wizard.Events, e => e.Flags == ProgressEvent.ProgressEventFlags.Message);
                Assert.DoesNotContain(wizard.Events, e => e.Flags == ProgressEvent.ProgressEventFlags.Cancel);
                Assert.Contains(wizard.Log, s => s.StartsWith("Process '" + name + "' has been found."));
            }
        }

        [Fact]
        public void AnAnswerOtherThanRetryCancelsTheInstall()
        {
            using (Wizard wizard = new Wizard())
            {
                string name, path;
                Process sleep = StartSleep(wizard, out name, out path);
                try
                {
                    wizard.Answer = e => DialogResult.OK;
                    HotFixOperation op = wizard.Create("001_HotFix.dll", "CheckProcessOperation", name, path);

                    op.Backup();

                    Assert.Equal(ProgressEvent.ProgressEventFlags.Cancel, wizard.Events.Last().Flags);
                }
                finally
                {
                    sleep.Kill();
                }
            }
        }
    }
}
