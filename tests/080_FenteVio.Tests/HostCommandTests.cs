using System;
using System.IO;
using System.Linq;
using Xunit;

namespace FenteVio.Tests
{
    /// <summary>080's commands on the host that copy nothing: LIST, SAVE/START, BACKUP (shadow copies) and VSSDEL.</summary>
    public class HostCommandTests : IDisposable
    {
        private readonly Lab lab = new Lab();

        public void Dispose()
        {
            lab.Dispose();
        }

        private string Status(string name)
        {
            return Path.Combine(lab.Folder, name);
        }

        [Fact]
        public void ListWritesTheMachineWithItsDisksConfigurationAndState()
        {
            string ini = lab.Run("080_FenteVio.exe", Status("list.ini"), "/command:LIST");

            Assert.Equal("O", Lab.Value(ini, "STATUS", "Result"));
            Assert.Equal("SI", Lab.Value(ini, "STATUS", "Release"));
            Assert.Equal("1", Lab.Value(ini, "VirtualMachines", "Count"));
            Assert.Equal(Lab.VmId, Lab.Value(ini, "WM1", "GUID"));
            Assert.Equal("True", Lab.Value(ini, "WM1", "IsOn"));
            Assert.Equal("0", Lab.Value(ini, "WM1", "Snapshots"));
            Assert.Equal(lab.Disk + "|", Lab.Value(ini, "WM1", "DiskNames"));
            Assert.Equal(32L * 1024 * 1024 + "|", Lab.Value(ini, "WM1", "DiskSizes"));
            Assert.EndsWith(Lab.VmId + ".VMRS|", Lab.Value(ini, "WM1", "FileConfig"));
        }

        [Fact]
        public void SaveAndStartChangeTheMachinesStateOnTheHost()
        {
            string saved = lab.Run("080_FenteVio.exe", Status("save.ini"), "/command:SAVE /virtualmachine:web01");
            Assert.Equal("O", Lab.Value(saved, "STATUS", "Result"));
            Assert.Contains("ElementName=\"web01\" EnabledState=\"6\"", File.ReadAllText(lab.Repository));

            string started = lab.Run("080_FenteVio.exe", Status("start.ini"), "/command:START /virtualmachine:web01");
            Assert.Equal("O", Lab.Value(started, "STATUS", "Result"));
            Assert.Contains("ElementName=\"web01\" EnabledState=\"2\"", File.ReadAllText(lab.Repository));
        }

        [Fact]
        public void AMachineThatDoesNotExistIsReportedAndNothingChanges()
        {
            string before = File.ReadAllText(lab.Repository);

            string ini = lab.Run("080_FenteVio.exe", Status("save.ini"), "/command:SAVE /virtualmachine:nosuchvm");

            Assert.Equal("E", Lab.Value(ini, "STATUS", "Result"));
            Assert.Equal("Virtual machine not found: nosuchvm", Lab.Value(ini, "STATUS", "Error"));
            Assert.Equal(before, File.ReadAllText(lab.Repository));
        }

        [Fact]
        public void ACallWithoutTheCallersSourceRunsNoCommand()
        {
            string ini = lab.Run("080_FenteVio.exe", Status("list.ini"), "/command:LIST", source: "0123456789ABCDEF0123456789ABCDEF");

            Assert.Null(Lab.Value(ini, "VirtualMachines", "Count"));
            Assert.Contains("Invalid Command Line.", File.ReadAllText(Path.Combine(lab.Folder, "log.txt")));
        }

        [Fact]
        public void BackupSharesAShadowCopyOfTheVolumeAndVssDelRemovesBoth()
        {
            string volume = Path.Combine(lab.Folder, "VMs");
            string ini = lab.Run("080_FenteVio.exe", Status("backup.ini"), "/command:BACKUP /ipsharedcopy:YES \"/volumes:" + volume + "\"");

            Assert.Equal("O", Lab.Value(ini, "STATUS", "Result"));
            string[] entry = Lab.Value(ini, "SHADOW_COPIES", "0").Split('|');
            string id = entry[0];
            string device = Path.Combine(lab.Folder, "ShadowCopies", id.Trim('{', '}'));
            Assert.True(File.Exists(Path.Combine(device, "web01/Virtual Hard Disks/web01.vhdx")));
            Assert.Contains("<Win32_Share Path=\"" + device, File.ReadAllText(lab.Repository));

            string deleted = lab.Run("080_FenteVio.exe", Status("vssdel.ini"), "/command:VSSDEL /vssguids:" + id + " /vsspaths:" + entry[1]);

            Assert.Equal("O", Lab.Value(deleted, "STATUS", "Result"));
            Assert.Equal("True", Lab.Value(deleted, "SHAREDEL", id));
            Assert.Equal("True", Lab.Value(deleted, "VSSDEL", id));
            Assert.False(Directory.Exists(device));
            Assert.DoesNotContain("Win32_ShadowCopy ID=", File.ReadAllText(lab.Repository));
            Assert.True(File.Exists(lab.Disk));
        }

        [Fact]
        public void TheOlderWindowListsTheMachinesWithTheirDisks()
        {
            string ini = lab.Run("079_ObtaTix.exe", Status("list079.ini"), "/command:LIST");

            Assert.Equal("O", Lab.Value(ini, "STATUS", "Result"));
            Assert.Equal("10.0.17763", Lab.Value(ini, "STATUS", "HostOSVersion"));
            Assert.Equal("web01", Lab.Value(ini, "WM1", "Name"));
            Assert.Equal(lab.Disk + "|", Lab.Value(ini, "WM1", "DiskNames"));
        }

        [Fact]
        public void TheOlderWindowsBackupSharesAShadowCopyAndItsVssDelRemovesItThroughTheHostsShell()
        {
            string volume = Path.Combine(lab.Folder, "VMs");
            string ini = lab.Run("079_ObtaTix.exe", Status("backup079.ini"), "/command:BACKUP /ipsharedcopy:YES \"/volumes:" + volume + "\"");

            Assert.Equal("O", Lab.Value(ini, "STATUS", "Result"));
            string[] entry = Lab.Value(ini, "SHADOW_COPIES", "0").Split('|');
            Assert.Equal("\\\\localhost\\" + entry[0], entry[1]);
            string device = Path.Combine(lab.Folder, "ShadowCopies", entry[0].Trim('{', '}'));
            Assert.True(File.Exists(Path.Combine(device, "web01/Virtual Hard Disks/web01.vhdx")));

            string deleted = lab.Run("079_ObtaTix.exe", Status("vssdel079.ini"), "/command:VSSDEL /vssguids:" + entry[0] + " /vsspaths:" + entry[1]);

            Assert.Equal("O", Lab.Value(deleted, "STATUS", "Result"));
            Assert.False(Directory.Exists(device));
            Assert.DoesNotContain("<Win32_Share ", File.ReadAllText(lab.Repository));
            Assert.DoesNotContain("Win32_ShadowCopy ID=", File.ReadAllText(lab.Repository));
        }
    }
}
