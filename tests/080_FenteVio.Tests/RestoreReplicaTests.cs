using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace FenteVio.Tests
{
    /// <summary>
    /// 079's RESTORE of a backup of web01 through the host's commands: its configuration names two disks, the backup
    /// holds one, a fixed disk of 1 GiB (a sparse file, as the restore times its copy with the first disk over 1 GB).
    /// And 080's REPLICA to the second host.
    /// </summary>
    public class RestoreReplicaTests : IDisposable
    {
        private readonly Lab lab = new Lab();
        private readonly string backup;

        public RestoreReplicaTests()
        {
            backup = Path.Combine(lab.Folder, "backup");
            Directory.CreateDirectory(Path.Combine(backup, "Virtual Machines"));
            Directory.CreateDirectory(Path.Combine(backup, "Virtual Hard Disks"));
            string disks = Path.Combine(lab.Folder, "VMs/web01/Virtual Hard Disks");
            File.WriteAllText(Path.Combine(backup, "Virtual Machines", Lab.VmId + ".vmcx"), "<VirtualMachine ElementName=\"web01\" VirtualSystemIdentifier=\"" + Lab.VmId
                + "\" Version=\"9.0\"><Disk Path=\"" + disks + "/web01.vhdx\" /><Disk Path=\"" + disks + "/data.vhdx\" /></VirtualMachine>");
            using (Process p = Process.Start(new ProcessStartInfo("qemu-img", "create -q -f vhdx -o subformat=fixed \"" + Path.Combine(backup, "Virtual Hard Disks", "web01.vhdx") + "\" 1G") { UseShellExecute = false }))
                Assert.True(p.WaitForExit(60000) && p.ExitCode == 0, "qemu-img create failed");
        }

        public void Dispose()
        {
            lab.Dispose();
        }

        private string Restore(string name, string newId)
        {
            // The host's default folders, where a restored machine's files go.
            var service = new Regex("<Msvm_VirtualSystemManagementService Name=\"vmms\" />");
            File.WriteAllText(lab.Repository, service.Replace(File.ReadAllText(lab.Repository), "$0<Msvm_VirtualSystemManagementServiceSettingData InstanceID=\"vmms\" DefaultExternalDataRoot=\""
                + Path.Combine(lab.Folder, "Machines") + "\" DefaultVirtualHardDiskPath=\"" + Path.Combine(lab.Folder, "Machines/Virtual Hard Disks") + "\" />", 1));
            return lab.Run("079_ObtaTix.exe", Path.Combine(lab.Folder, name), "/command:RESTORE /newidflag:" + newId + " \"/folder:" + backup + "\" \"/tempfolder:" + Path.Combine(lab.Folder, "temp") + "\"");
        }

        [Fact]
        public void TheOlderWindowRestoresTheBackupAsANewMachineOfTheHostWithANewDiskForTheMissingOne()
        {
            string ini = Restore("restore079.ini", "yes");

            Assert.Equal("O", Lab.Value(ini, "STATUS", "Result"));
            Assert.Equal("Completed", Lab.Value(ini, "STATUS", "ImportState"));
            Assert.Equal("web01", Lab.Value(ini, "REPORT_0", "VM_NAME"));
            Assert.Equal("The virtual hard disk was not found: " + Path.Combine(lab.Folder, "VMs/web01/Virtual Hard Disks/data.vhdx"), Lab.Value(ini, "REPORT_0", "INCOMPATIBILITY_0"));
            using (var disk = new DiscUtils.Vhdx.Disk(Path.Combine(lab.Folder, "Machines/Virtual Hard Disks/data.vhdx"), FileAccess.Read))
                Assert.Equal(32L << 30, disk.Capacity);
            string host = File.ReadAllText(lab.Repository);
            Assert.Equal(2, Regex.Matches(host, "<Msvm_ComputerSystem [^>]*ElementName=\"web01\"").Count);
            Assert.DoesNotContain("<Msvm_PlannedComputerSystem ", host);
            string copy = Path.Combine(lab.Folder, "Machines/Virtual Hard Disks/web01.vhdx");
            Assert.Contains("<HostResource>" + copy + "</HostResource>", host);
            Assert.Equal(new FileInfo(Path.Combine(backup, "Virtual Hard Disks/web01.vhdx")).Length, new FileInfo(copy).Length);
            Assert.Single(Directory.GetFiles(Path.Combine(lab.Folder, "Machines/Virtual Machines"), "*.vmcx"));
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(lab.Folder, "temp")));
        }

        [Fact]
        public void TheOlderWindowRefusesToRestoreUnderTheIdOfAMachineThatIsOnTheHost()
        {
            string ini = Restore("restore079.ini", "no");

            Assert.Equal("E", Lab.Value(ini, "STATUS", "Result"));
            Assert.Equal("The virtual machine identifier already exists on the host: " + Lab.VmId, Lab.Value(ini, "REPORT_0", "TEST_ERROR"));
            string host = File.ReadAllText(lab.Repository);
            Assert.Single(Regex.Matches(host, "<Msvm_ComputerSystem [^>]*ElementName=\"web01\""));
            Assert.DoesNotContain("<Msvm_PlannedComputerSystem ", host);
            Assert.False(Directory.Exists(Path.Combine(lab.Folder, "Machines")));
        }

        [Fact]
        public void TheOlderWindowsTestOfTwoMachinesReportsEachMachinesOwnError()
        {
            Directory.CreateDirectory(Path.Combine(backup, "A"));
            Directory.Move(Path.Combine(backup, "Virtual Machines"), Path.Combine(backup, "A", "Virtual Machines"));
            Directory.CreateDirectory(Path.Combine(backup, "B", "Virtual Machines"));
            string status = Path.Combine(lab.Folder, "test079.ini");
            Environment.SetEnvironmentVariable("WMI_REPOSITORY", lab.Repository);
            ObtaTix.varglobal.ini = new ObtaTix.IniFile(status);

            ObtaTix.TestBackup.TestBKP(backup, "admin", "secret", "localhost", "", "A,B", "", "no", false, "", "", "YES");

            string ini = File.ReadAllText(status);
            Assert.Equal("The host names no default folders for virtual machines.", Lab.Value(ini, "REPORT_0", "TEST_ERROR"));
            Assert.EndsWith("was not found.", Lab.Value(ini, "REPORT_1", "TEST_ERROR"));
        }

        [Fact]
        public void ReplicaRefusesATargetHostWhoseReplicaIsRunning()
        {
            File.WriteAllText(lab.Repository, File.ReadAllText(lab.Repository).Replace("ElementName=\"web01-replica\" EnabledState=\"3\"", "ElementName=\"web01-replica\" EnabledState=\"2\""));
            string list = Path.Combine(lab.Folder, "list.ini");
            lab.Run("080_FenteVio.exe", list, "/command:LIST");

            string ini = lab.Run("080_FenteVio.exe", Path.Combine(lab.Folder, "replica.ini"), "/command:REPLICA /remotehost:tmp /vmguids:" + Lab.VmId
                + " /vmnames:web01 /vmsections:WM1 /replicamaxincrementalnumber:3 /replicavmname:web01-replica \"/listinipath:" + list + "\" \"/tempfolder:" + Path.Combine(lab.Folder, "temp") + "\"");

            Assert.Equal("E", Lab.Value(ini, "STATUS", "Result"));
            Assert.Equal("VM Replica is not turned off, aborting backup...", Lab.Value(ini, "STATUS", "Error"));
            Assert.Contains("ElementName=\"web01-replica\" EnabledState=\"2\"", File.ReadAllText(lab.Repository));
            Assert.False(Directory.Exists(Path.Combine(lab.Folder, "replica")));
        }
    }
}
