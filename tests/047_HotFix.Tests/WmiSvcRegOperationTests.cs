using System.IO;
using Xunit;

namespace HotFix.Tests
{
    public class WmiSvcRegOperationTests
    {
        [Fact]
        public void TheServerIsUnregisteredBeforeTheUpdateAndRegisteredAfterItAndOnRollback()
        {
            using (Wizard wizard = new Wizard())
            {
                string server = wizard.Write(Path.Combine("WmiServer", "WmiServer.exe"), "");
                File.Copy(Path.Combine(Wizard.BinFolder, "Cyleno.Backup.WmiServer.Core.dll"), Path.Combine(wizard.Folder, "WmiServer", "Cyleno.Backup.WmiServer.Core.dll"));
                string log = Path.Combine(wizard.Folder, "WmiServer", "wmi-installer.log");
                HotFixOperation op = wizard.Create("068_HotFix.dll", "WmiSvcRegOperation", server);

                op.Backup();
                op.Install();
                Assert.Equal(new[] { "MsiUninstall " + server, "MsiInstall " + server }, File.ReadAllLines(log));

                op.Rollback();
                Assert.Equal(new[] { "MsiUninstall " + server, "MsiInstall " + server, "MsiUninstall " + server, "MsiInstall " + server }, File.ReadAllLines(log));
            }
        }
    }
}
