using System.IO;
using System.Linq;
using Xunit;

namespace ValviTia.Tests
{
    public class JobTests
    {
        private static string Backup(Machine m, string volumes)
        {
            return m.Run("BACKUP", "/diskguids:" + m.DiskId + " " + Machine.Quote("/volumes:0;Y;" + volumes) + " /srcdisktype:MBR /folder:" + Path.Combine(m.Folder, "backup", "PC-Disk0.vhdx")
                + " /outputvdformat:VHDX /nofcopies:3 /backuptype:I /jobname:job1");
        }

        [Fact]
        public void List_WritesDisksWithTheirPartitionsAndVolumes()
        {
            using (var m = new Machine())
            {
                string list = m.Run("LIST", "");
                Assert.Equal("O", Machine.Value(list, "STATUS", "Result"));
                Assert.Equal("3", Machine.Value(list, "DISKS", "Count"));
                Assert.Equal("MBR", Machine.Value(list, "DISK_0", "Type"));
                Assert.Equal(m.DiskId, Machine.Value(list, "DISK_0", "Guid"));
                Assert.Equal("GPT", Machine.Value(list, "DISK_1", "Type"));
                string[] second = Machine.Value(list, "DISK_0", "Partition_2").Split('|');
                Assert.Equal(new[] { "2", "26214400", "33554432", "IFS", "NTFS" }, second.Take(5));
                Assert.Equal("DATA", second[8]);
                Assert.StartsWith(@"\\?\Volume{", second[11]);
            }
        }

        [Fact]
        public void Backup_FullCopyThenIncrementalOfTheChangedBlocks()
        {
            using (var m = new Machine())
            {
                string volumes = m.Volumes(0);
                Assert.Equal("O", Machine.Value(Backup(m, volumes), "STATUS", "Result"));
                string disk = Path.Combine(m.Folder, "backup", "PC-Disk0");
                Assert.Equal(Machine.Files(m.DiskFile(0)), Machine.Files(Path.Combine(disk, "000", "PC-Disk0.vhdx")));

                m.Writes(0, 1, "data\\b.txt", "added after the full copy");
                string incremental = Backup(m, volumes);
                Assert.Equal("O", Machine.Value(incremental, "STATUS", "Result"));
                Assert.Equal(0, new FileInfo(Path.Combine(disk, "001", "P_0.ibvhd")).Length);
                long changed = new FileInfo(Path.Combine(disk, "001", "P_1.ibvhd")).Length;
                Assert.InRange(changed, 4096, 1 << 20);
                Assert.Equal("1", Machine.Value(File.ReadAllText(Path.Combine(disk, "IBDI_DISK0.ibdi")), "BACKUP", "LastCopy"));
            }
        }

        [Fact]
        public void Backup_WithACheckFileReportsItsVerification()
        {
            using (var m = new Machine())
            {
                string backup = m.Run("BACKUP", "/diskguids:" + m.DiskId + " " + Machine.Quote("/volumes:0;Y;" + m.Volumes(0)) + " /srcdisktype:MBR /folder:" + Path.Combine(m.Folder, "backup", "PC-Disk0.vhd")
                    + " /outputvdformat:VHD /nofcopies:3 /backuptype:I /jobname:job1 " + Machine.Quote("/checkfile:0|1|docs\\readme.txt"));
                Assert.Equal("O", Machine.Value(backup, "STATUS", "Result"));
                Assert.Equal("True", Machine.Value(backup, "STATUS", "VerificationStatus"));
            }
        }

        [Fact]
        public void Backup_OfAGptDiskWithACheckFileReportsItsVerification()
        {
            using (var m = new Machine())
            {
                string backup = m.Run("BACKUP", "/diskguids:" + m.DiskId + " " + Machine.Quote("/volumes:1;Y;" + m.Volumes(1)) + " /srcdisktype:GPT /folder:" + Path.Combine(m.Folder, "backup", "PC-Disk1.vhd")
                    + " /outputvdformat:VHD /nofcopies:3 /backuptype:I /jobname:job1 " + Machine.Quote("/checkfile:1|1|boot.txt"));
                Assert.Equal("O", Machine.Value(backup, "STATUS", "Result"));
                Assert.Equal("True", Machine.Value(backup, "STATUS", "VerificationStatus"));
            }
        }

        [Fact]
        public void Restore_RebuildsTheDiskAtTheIncrementalCopy()
        {
            using (var m = new Machine())
            {
                string volumes = m.Volumes(0);
                Backup(m, volumes);
                m.Writes(0, 1, "data\\b.txt", "added after the full copy");
                Backup(m, volumes);
                m.Writes(0, 1, "data\\c.txt", "not in any copy");

                string restore = m.Run("RESTORE", "/folder:" + Path.Combine(m.Folder, "backup", "PC-Disk0") + " /nofcopies:1 /destinationdisk:2 /tempfolder:" + m.Folder);
                Assert.Equal("O", Machine.Value(restore, "STATUS", "Result"));
                var restored = Machine.Files(m.DiskFile(2));
                Assert.Contains("DATA:/data/b.txt=added after the full copy", restored);
                Assert.Equal(Machine.Files(m.DiskFile(0)).Where(f => !f.Contains("c.txt")), restored);
            }
        }

        [Fact]
        public void Cloning_ToAnImageAndDiskToDisk()
        {
            using (var m = new Machine())
            {
                string image = Path.Combine(m.Folder, "clone", "disk0.vhdx");
                Directory.CreateDirectory(Path.GetDirectoryName(image));
                string toImage = m.Run("CLONING", "/sourcedisk:0 /srcdisktype:MBR /partitions:1,2 " + Machine.Quote("/volumes:" + m.Volumes(0)) + " /outputvdformat:VHDX /vdpath:" + image);
                Assert.Equal("O", Machine.Value(toImage, "STATUS", "Result"));
                Assert.Equal(Machine.Files(m.DiskFile(0)), Machine.Files(image));

                string toDisk = m.Run("CLONING", "/sourcedisk:1 /destinationdisk:2 /srcdisktype:GPT /partitions:1,2 " + Machine.Quote("/volumes:" + m.Volumes(1)) + " /keepidpart:YES");
                Assert.Equal("O", Machine.Value(toDisk, "STATUS", "Result"));
                Assert.Equal(Machine.Files(m.DiskFile(1)), Machine.Files(m.DiskFile(2)));
            }
        }

        [Fact]
        public void Test_ImagesTheDiskAndVerifiesTheCheckFile()
        {
            using (var m = new Machine())
            {
                string image = Path.Combine(m.Folder, "disk0.vhdx");
                string volumes = m.Volumes(0);
                string test = m.Run("TEST", "/sourcedisk:0 /srcdisktype:MBR /partitions:1,2 " + Machine.Quote("/volumes:" + volumes) + " /outputvdformat:VHDX /vdpath:" + image + " " + Machine.Quote("/checkfile:0|1|docs\\readme.txt"));
                Assert.Equal("O", Machine.Value(test, "STATUS", "Result"));
                Assert.Equal("True", Machine.Value(test, "STATUS", "VerificationStatus"));

                string missing = m.Run("TEST", "/sourcedisk:0 /srcdisktype:MBR /partitions:1,2 " + Machine.Quote("/volumes:" + volumes) + " /outputvdformat:VHDX /vdpath:" + Path.Combine(m.Folder, "again.vhdx") + " " + Machine.Quote("/checkfile:0|1|docs\\none.txt"));
                Assert.Equal("False", Machine.Value(missing, "STATUS", "VerificationStatus"));
            }
        }

        [Fact]
        public void Test_WithoutACheckFileImagesAGptDiskWhoseFirstPartitionIsFat()
        {
            using (var m = new Machine())
            {
                m.EfiDisk0();
                string data = m.Volumes(0).Split(',')[1];
                string test = m.Run("TEST", "/sourcedisk:0 /srcdisktype:GPT /partitions:1,2 " + Machine.Quote("/volumes:," + data) + " /outputvdformat:VHD /vdpath:" + Path.Combine(m.Folder, "disk0.vhd"));
                Assert.Equal("O", Machine.Value(test, "STATUS", "Result"));
            }
        }

        [Fact]
        public void DiskPartition_TakesItsOwnPropertiesFromWmi()
        {
            string repository = Path.Combine(Path.GetTempPath(), "ValviTia-wmi-" + System.Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(repository, @"<repository><host name="".""><namespace name=""root\cimv2"">
  <class name=""Win32_DiskPartition"" key=""DeviceID""><property name=""LastErrorCode"" type=""uint32""/></class>
  <Win32_DiskPartition DeviceID=""Disk #0, Partition #0"" ErrorDescription=""The device is not ready."" LastErrorCode=""21""/>
</namespace></host></repository>");
            string before = System.Environment.GetEnvironmentVariable("WMI_REPOSITORY");
            System.Environment.SetEnvironmentVariable("WMI_REPOSITORY", repository);
            try
            {
                using (var searcher = new System.Management.ManagementObjectSearcher(@"root\cimv2", "SELECT * FROM Win32_DiskPartition"))
                {
                    var partition = (ValviTia.WMIWin32Classes.Win32_DiskPartition)searcher.Get().Cast<System.Management.ManagementObject>().Single();
                    Assert.Equal("The device is not ready.", partition.ErrorDescription);
                    Assert.Equal(21u, partition.LastErrorCode);
                    Assert.Null(partition.MaxQuiesceTime);
                }
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("WMI_REPOSITORY", before);
                File.Delete(repository);
            }
        }

        [Fact]
        public void Update_CopiesTheDiskChangesIntoItsImage()
        {
            using (var m = new Machine())
            {
                string image = Path.Combine(m.Folder, "disk1.vhdx");
                string arguments = "/sourcedisk:1 /srcdisktype:GPT /partitions:1,2 " + Machine.Quote("/volumes:" + m.Volumes(1)) + " /outputvdformat:VHDX /vdpath:" + image;
                Assert.Equal("O", Machine.Value(m.Run("CLONING", arguments), "STATUS", "Result"));
                m.Writes(1, 1, "c.txt", "added before the update");

                Assert.Equal("O", Machine.Value(m.Run("UPDATE", arguments), "STATUS", "Result"));
                Assert.Contains("GDATA:/c.txt=added before the update", Machine.Files(image));
            }
        }

        [Fact]
        public void Bootres_WritesTheImageOntoTheDisk()
        {
            using (var m = new Machine())
            {
                string image = Path.Combine(m.Folder, "disk0.vhdx");
                m.Run("CLONING", "/sourcedisk:0 /srcdisktype:MBR /partitions:1,2 " + Machine.Quote("/volumes:" + m.Volumes(0)) + " /outputvdformat:VHDX /vdpath:" + image);

                string bootres = m.Run("BOOTRES", "/vdpath:" + image + " /destinationdisk:2");
                Assert.Equal("O", Machine.Value(bootres, "STATUS", "Result"));
                Assert.Equal(Machine.Files(m.DiskFile(0)), Machine.Files(m.DiskFile(2)));
                Assert.False(File.Exists(m.DiskFile(2) + ".offline"));
            }
        }

        [Fact]
        public void MissingDisk_FailsEveryCommandWithTheDeviceError()
        {
            using (var m = new Machine())
            {
                string backup = m.Run("BACKUP", "/diskguids:" + m.DiskId + " " + Machine.Quote("/volumes:9;Y;") + " /srcdisktype:MBR /folder:" + Path.Combine(m.Folder, "b9", "PC-Disk9.vhdx") + " /outputvdformat:VHDX /nofcopies:3 /backuptype:I");
                Assert.Equal("E", Machine.Value(backup, "STATUS", "Result"));
                Assert.Contains(@"\\.\PhysicalDrive9", Machine.Value(backup, "ERROR", "Message"));

                string cloning = m.Run("CLONING", "/sourcedisk:9 /srcdisktype:MBR /partitions:1 /volumes: /outputvdformat:VHDX /vdpath:" + Path.Combine(m.Folder, "disk9.vhdx"));
                Assert.Equal("E", Machine.Value(cloning, "STATUS", "Result"));
                Assert.False(File.Exists(Path.Combine(m.Folder, "disk9.vhdx")));
            }
        }

        [Fact]
        public void CommandLine_WithAWrongSourceRunsNothing()
        {
            using (var m = new Machine())
            {
                string status = Path.Combine(m.Folder, "wrong.ini");
                var start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "081_ValviTia.exe") + "\" /command:LIST /statusfilename:" + status + " /source:0000") { UseShellExecute = false };
                start.EnvironmentVariables["DISK_DEVICES"] = m.Devices;
                using (var p = System.Diagnostics.Process.Start(start))
                    Assert.True(p.WaitForExit(60000));
                string ini = File.ReadAllText(status);
                Assert.Equal("InvalidCommandLine", Machine.Value(ini, "STATUS", "ErrorID"));
                Assert.Null(Machine.Value(ini, "DISKS", "Count"));
            }
        }

        [Fact]
        public void CommandLine_TakesTheSourceBeforeTheSourceDisk()
        {
            using (var m = new Machine())
                Assert.Equal("3", Machine.Value(m.Run("LIST", "", "/sourcedisk:0"), "DISKS", "Count"));
        }
    }
}
