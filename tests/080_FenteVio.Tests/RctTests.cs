using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DiscUtils;
using ValdaNor;
using Xunit;

namespace FenteVio.Tests
{
    /// <summary>
    /// web01 backed up with change tracking: a full copy, then the guest writes docs\report.txt, then an incremental
    /// copy of what changed. The host's repository after the two backups is kept so each test starts from it.
    /// </summary>
    public sealed class RctBackups : IDisposable
    {
        public readonly Lab Lab = new Lab();
        public readonly string Full, Incremental, Backup, HostAfterBackups;

        public RctBackups()
        {
            Backup = Path.Combine(Lab.Folder, "backup");
            Lab.Run("080_FenteVio.exe", Path.Combine(Lab.Folder, "list.ini"), "/command:LIST");
            Full = Lab.Run("080_FenteVio.exe", Path.Combine(Lab.Folder, "full.ini"), Arguments());
            Lab.GuestWrites("docs\\report.txt", "quarterly numbers: 42");
            Incremental = Lab.Run("080_FenteVio.exe", Path.Combine(Lab.Folder, "incremental.ini"), Arguments());
            HostAfterBackups = File.ReadAllText(Lab.Repository);
        }

        public string Arguments(string folder = null, int copies = 3)
        {
            return "/command:RCTBACKUP /vmguids:" + Lab.VmId + " /vmnames:web01 /vmsections:WM1 /vmnodes: /nofcopies:" + copies + " /backuptype:I \"/folder:" + (folder ?? Backup)
                + "\" \"/listinipath:" + Path.Combine(Lab.Folder, "list.ini") + "\" \"/tempfolder:" + Path.Combine(Lab.Folder, "temp") + "\"";
        }

        public void Dispose()
        {
            Lab.Dispose();
        }
    }

    public class RctTests : IClassFixture<RctBackups>
    {
        private readonly RctBackups backups;
        private readonly Lab lab;

        public RctTests(RctBackups backups)
        {
            this.backups = backups;
            lab = backups.Lab;
            File.WriteAllText(lab.Repository, backups.HostAfterBackups);
        }

        private string Copy(string folder)
        {
            return Path.Combine(backups.Backup, "web01", folder + "_" + Lab.VmId);
        }

        [Fact]
        public void FullThenIncrementalBackupKeepTheDisksAndThenOnlyTheChangedExtents()
        {
            Assert.Equal("O", Lab.Value(backups.Full, "STATUS", "Result"));
            Assert.Equal("O", Lab.Value(backups.Incremental, "STATUS", "Result"));
            Assert.Equal("hello from the guest", Lab.ReadFile(Path.Combine(Copy("FULL"), "Virtual Hard Disks", "web01.vhdx"), "docs\\readme.txt"));
            Assert.True(File.Exists(Path.Combine(Copy("001"), "Virtual Machines", Lab.VmId + ".vmcx")));
            string ictm = Directory.GetFiles(Path.Combine(Copy("001"), "Virtual Hard Disks"), "*.ictm").Single();
            string changes = File.ReadAllText(ictm);
            long total = long.Parse(Lab.Value(changes, "DISK", "ChangesTotalSize"));
            Assert.Equal(total, new FileInfo(Path.ChangeExtension(ictm, ".ibct")).Length);
            Assert.True(total > 0 && total < new FileInfo(lab.Disk).Length);
            Assert.Equal("web01.vhdx", Lab.Value(changes, "DISK", "DiskName"));
            string tracking = File.ReadAllText(Path.Combine(backups.Backup, "web01", "IBCT_" + Lab.VmId + ".ibhv"));
            Assert.Equal("1", Lab.Value(tracking, "BACKUP", "LastCopy"));
            Assert.NotEqual(Lab.Value(tracking, "0", "RefPointId"), Lab.Value(tracking, "1", "RefPointId"));
            Assert.DoesNotContain("Snapshot:Recovery", File.ReadAllText(lab.Repository));
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(lab.Folder, "temp")));
        }

        [Fact]
        public void AFullCopyThatFailsPutsThePreviousFullCopyBack()
        {
            string folder = Path.Combine(lab.Folder, "chain");
            string arguments = backups.Arguments(folder, 0);
            Assert.Equal("O", Lab.Value(lab.Run("080_FenteVio.exe", Path.Combine(lab.Folder, "chain1.ini"), arguments), "STATUS", "Result"));
            string state = Path.Combine(lab.Folder, "VMs/web01/Virtual Machines", Lab.VmId + ".VMRS");
            File.Move(state, state + ".away");
            try
            {
                Assert.Equal("E", Lab.Value(lab.Run("080_FenteVio.exe", Path.Combine(lab.Folder, "chain2.ini"), arguments), "STATUS", "Result"));
            }
            finally
            {
                File.Move(state + ".away", state);
            }
            string full = Path.Combine(folder, "web01", "FULL_" + Lab.VmId);
            Assert.Equal("hello from the guest", Lab.ReadFile(Path.Combine(full, "Virtual Hard Disks", "web01.vhdx"), "docs\\readme.txt"));
        }

        [Fact]
        public void RestoreOfTheIncrementalCopyLaysItsChangesOnTheFullDiskAndRealizesTheMachine()
        {
            string target = Path.Combine(lab.Folder, "restore");
            string ini = lab.Run("080_FenteVio.exe", Path.Combine(lab.Folder, "restore.ini"), "/command:RESTORE /vmnames:web01r /vmguids:" + Lab.VmId
                + " /newidflag:YES /backuptype:RCT-I /nofcopies:001 \"/folder:" + Path.Combine(backups.Backup, "web01") + "\" \"/restorefolder:" + target + "\"");

            Assert.Equal("O", Lab.Value(ini, "STATUS", "Result"));
            string disk = Path.Combine(target, "web01r", "web01.vhdx");
            Assert.Equal("quarterly numbers: 42", Lab.ReadFile(disk, "docs\\report.txt"));
            Assert.Equal("hello from the guest", Lab.ReadFile(disk, "docs\\readme.txt"));
            string newId = Lab.Value(ini, "SCAN", "VirtualSystemIdentifier");
            Assert.NotEqual(Lab.VmId, newId);
            string host = File.ReadAllText(lab.Repository);
            Assert.Contains("Name=\"" + newId + "\" ElementName=\"web01r\"", host);
            Assert.Contains("<HostResource>" + target, host);
        }

        [Fact]
        public void RestoreIntoAFolderThatHoldsTheMachineAlreadyStopsAndLeavesNoPlannedMachine()
        {
            string target = Path.Combine(lab.Folder, "taken");
            Directory.CreateDirectory(Path.Combine(target, "web01r"));

            string ini = lab.Run("080_FenteVio.exe", Path.Combine(lab.Folder, "restore2.ini"), "/command:RESTORE /vmnames:web01r /vmguids:" + Lab.VmId
                + " /newidflag:YES /backuptype:RCT-I /nofcopies:001 \"/folder:" + Path.Combine(backups.Backup, "web01") + "\" \"/restorefolder:" + target + "\"");

            Assert.Equal("E", Lab.Value(ini, "STATUS", "Result"));
            Assert.Equal("HvpRestoreError", Lab.Value(ini, "STATUS", "ErrorID"));
            Assert.DoesNotContain("<Msvm_PlannedComputerSystem ", File.ReadAllText(lab.Repository));
        }

        [Fact]
        public void ScanImportsTheCopyAsAPlannedMachineReportsItAndRemovesIt()
        {
            string ini = lab.Run("080_FenteVio.exe", Path.Combine(lab.Folder, "scan.ini"), "/command:SCAN /vmnames:web01 /vmguids:" + Lab.VmId
                + " /newidflag:YES /backuptype:RCT /nofcopies:001 \"/folder:" + Path.Combine(backups.Backup, "web01") + "\"");

            Assert.Equal("O", Lab.Value(ini, "STATUS", "Result"));
            Assert.Equal("web01", Lab.Value(ini, "SCAN", "ElementName"));
            Assert.Equal("9.0", Lab.Value(ini, "SCAN", "Version"));
            Assert.Equal("0", Lab.Value(ini, "SCAN", "IncompCount"));
            Assert.DoesNotContain("<Msvm_PlannedComputerSystem ", File.ReadAllText(lab.Repository));
        }

        [Fact]
        public void TheExplorerOpensTheIncrementalCopyAndCopiesTwoFilesOut()
        {
            string ibct = Directory.GetFiles(Path.Combine(Copy("001"), "Virtual Hard Disks"), "*.ibct").Single();
            string output = Path.Combine(lab.Folder, "extracted");
            Directory.CreateDirectory(output);
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    var window = new ValdaNor.ExplorerWindow();
                    window.Show();
                    window.OpenDisk(ibct);
                    window.Find("docs\\report.txt").Checked = true;
                    window.Find("docs\\readme.txt").Checked = true;
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        foreach (ValdaNor.CopyProgressWindow progress in Application.OpenForms.OfType<ValdaNor.CopyProgressWindow>().ToList())
                            if (progress.button_copyEnd.Visible)
                                progress.Close();
                    };
                    timer.Start();
                    window.Extract(output);
                    timer.Stop();
                    window.Close();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(120000));
            Assert.Null(failure);
            Assert.Equal("quarterly numbers: 42", File.ReadAllText(Path.Combine(output, "report.txt")));
            Assert.Equal("hello from the guest", File.ReadAllText(Path.Combine(output, "readme.txt")));
        }

        [Fact]
        public void CopyJobTellsOfTheCopyOnceItIsDone()
        {
            string output = Path.Combine(lab.Folder, "readme-copy.txt");
            bool copied = false;
            var thread = new Thread(() =>
            {
                using (var disk = new DiscUtils.Vhdx.Disk(Path.Combine(Copy("FULL"), "Virtual Hard Disks", "web01.vhdx"), FileAccess.Read))
                {
                    VolumeInfo volume = VolumeManager.GetPhysicalVolumes(disk)[0];
                    volume.FileSystem = "NTFS";
                    var progress = new ValdaNor.CopyProgressWindow();
                    // Mono hands every window's worker messages to the first thread that made a window,
                    // which may be another test's; here they go to this thread.
                    SynchronizationContext.SetSynchronizationContext(new ThreadContext());
                    copied = progress.CopyJob(volume, "docs\\readme.txt", output);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(120000));
            Assert.True(copied);
            Assert.Equal("hello from the guest", File.ReadAllText(output));
        }

        private sealed class ThreadContext : SynchronizationContext
        {
            private readonly Control control = new Control();

            public ThreadContext()
            {
                control.CreateControl();
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                control.BeginInvoke(d, state);
            }
        }

        [Fact]
        public void OpeningAFileThatIsNoDiskNorChangeFileSaysSo()
        {
            string path = Path.Combine(lab.Folder, "notes.ibc");
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    new ValdaNor.VhdxClass.VhdxFile(path);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000));
            Assert.Equal("File type not recognized: " + path, failure.Message);
        }
    }
}
