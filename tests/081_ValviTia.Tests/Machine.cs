using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using DiscUtils;
using DiscUtils.Ntfs;
using DiscUtils.Partitions;
using DiscUtils.Streams;
using Xunit;

namespace ValviTia.Tests
{
    /// <summary>
    /// A machine of the disk stand-in in a folder of its own: disk 0 is MBR with two NTFS partitions (SYSTEM:
    /// docs\readme.txt, DATA: data\a.txt), disk 1 is GPT with two NTFS partitions (GSYS: boot.txt, GDATA: b.txt),
    /// disk 2 is blank. The program runs against it with DISK_DEVICES pointing at the folder.
    /// </summary>
    public sealed class Machine : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ValviTia-" + Guid.NewGuid().ToString("N"));
        public readonly uint Signature = (uint)new Random().Next(0x10000000, int.MaxValue);
        public string Devices => Path.Combine(Folder, "devices");
        public string DiskId => Signature.ToString("X8");

        public Machine()
        {
            Directory.CreateDirectory(Devices);
            using (var file = File.Create(DiskFile(0)))
            {
                var disk = DiscUtils.Raw.Disk.Initialize(file, Ownership.None, 64L << 20);
                disk.Signature = (int)Signature;
                var table = BiosPartitionTable.Initialize(disk);
                table.CreatePrimaryBySector(2048, 2048 + (24L << 11) - 1, BiosPartitionTypes.Ntfs, true);
                table.CreatePrimaryBySector(2048 + (24L << 11), 2048 + (56L << 11) - 1, BiosPartitionTypes.Ntfs, false);
                Format(disk, 0, "SYSTEM", "docs\\readme.txt", "hello from disk 0");
                Format(disk, 1, "DATA", "data\\a.txt", new string('a', 20000));
            }
            using (var file = File.Create(DiskFile(1)))
            {
                var disk = DiscUtils.Raw.Disk.Initialize(file, Ownership.None, 64L << 20);
                var table = GuidPartitionTable.Initialize(disk);
                table.Create(2048, 2048 + (24L << 11) - 1, GuidPartitionTypes.WindowsBasicData, 0, "Basic data partition");
                table.Create(2048 + (24L << 11), 2048 + (56L << 11) - 1, GuidPartitionTypes.WindowsBasicData, 0, "Basic data partition");
                Format(disk, 0, "GSYS", "boot.txt", "gpt disk 1");
                Format(disk, 1, "GDATA", "b.txt", "second partition");
            }
            using (var file = File.Create(DiskFile(2)))
                file.SetLength(64L << 20);
        }

        public string DiskFile(int number) => Path.Combine(Devices, "PhysicalDrive" + number + ".img");

        /// <summary>Makes disk 0 a GPT disk whose first partition is a FAT EFI system partition and whose second is NTFS (DATA: data\a.txt).</summary>
        public void EfiDisk0()
        {
            using (var file = File.Create(DiskFile(0)))
            {
                var disk = DiscUtils.Raw.Disk.Initialize(file, Ownership.None, 64L << 20);
                var table = GuidPartitionTable.Initialize(disk);
                table.Create(2048, 2048 + (24L << 11) - 1, GuidPartitionTypes.EfiSystem, 0, "EFI system partition");
                table.Create(2048 + (24L << 11), 2048 + (56L << 11) - 1, GuidPartitionTypes.WindowsBasicData, 0, "Basic data partition");
                DiscUtils.Fat.FatFileSystem.FormatPartition(disk, 0, "EFI").Dispose();
                Format(disk, 1, "DATA", "data\\a.txt", "on the efi disk");
            }
        }

        private static void Format(VirtualDisk disk, int volume, string label, string path, string text)
        {
            using (var ntfs = NtfsFileSystem.Format(VolumeManager.GetPhysicalVolumes(disk)[volume], label))
                Write(ntfs, path, text);
        }

        private static void Write(NtfsFileSystem fs, string path, string text)
        {
            string folder = path.Contains("\\") ? path.Substring(0, path.LastIndexOf('\\')) : "";
            if (folder != "" && !fs.DirectoryExists(folder))
                fs.CreateDirectory(folder);
            using (Stream s = fs.OpenFile(path, FileMode.Create))
            {
                byte[] b = Encoding.ASCII.GetBytes(text);
                s.Write(b, 0, b.Length);
            }
        }

        /// <summary>The machine writes a file on a volume of one of its disks.</summary>
        public void Writes(int diskNumber, int volume, string path, string text)
        {
            using (var file = new FileStream(DiskFile(diskNumber), FileMode.Open))
            using (var disk = new DiscUtils.Raw.Disk(file, Ownership.None))
            using (var ntfs = new NtfsFileSystem(VolumeManager.GetPhysicalVolumes(disk)[volume].Open()))
                Write(ntfs, path, text);
        }

        /// <summary>The files of the NTFS volumes of a disk (raw image or VHDX) with their text: "LABEL:/path=text".</summary>
        public static List<string> Files(string image)
        {
            var files = new List<string>();
            using (var file = new FileStream(image, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (VirtualDisk disk = image.EndsWith(".vhdx") ? (VirtualDisk)new DiscUtils.Vhdx.Disk(file, Ownership.None) : new DiscUtils.Raw.Disk(file, Ownership.None))
            {
                foreach (PhysicalVolumeInfo volume in VolumeManager.GetPhysicalVolumes(disk))
                    using (var ntfs = new NtfsFileSystem(volume.Open()))
                        foreach (string path in ntfs.GetFiles("\\", "*.txt", SearchOption.AllDirectories))
                            using (var reader = new StreamReader(ntfs.OpenFile(path, FileMode.Open, FileAccess.Read)))
                                files.Add(ntfs.VolumeLabel + ":" + path + "=" + reader.ReadToEnd());
            }
            files.Sort();
            return files;
        }

        /// <summary>Runs a command of the program on this machine (the source check of the caller passes) and answers its status file.</summary>
        public string Run(string command, string arguments, string afterSource = "")
        {
            string status = Path.Combine(Folder, command.ToLowerInvariant() + "-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".ini");
            string source = BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(status + "-" + command))).Replace("-", "");
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" /command:{1} {2} /logging:YES /logfilename:{3} /statusfilename:{4} /source:{5} {6}",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "081_ValviTia.exe"), command, arguments, Path.Combine(Folder, "log.txt"), status, source, afterSource)) { UseShellExecute = false };
            start.EnvironmentVariables["DISK_DEVICES"] = Devices;
            start.EnvironmentVariables["SystemRoot"] = @"C:\Windows";
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.WorkingDirectory = Folder;
            using (Process p = Process.Start(start))
                Assert.True(p.WaitForExit(240000), command + " did not end");
            return File.Exists(status) ? File.ReadAllText(status) : "";
        }

        /// <summary>The volume paths of a disk's partitions, in partition order, as LIST reports them.</summary>
        public string Volumes(int diskNumber)
        {
            string list = Run("LIST", "");
            return string.Join(",", Regex.Matches(list, @"^Partition_\d+=(.*?)\r?$", RegexOptions.Multiline).Cast<Match>()
                .Where(m => Section(list, m.Index) == "DISK_" + diskNumber).Select(m => m.Groups[1].Value.Split('|')[11]));
        }

        private static string Section(string ini, int index)
        {
            return Regex.Matches(ini.Substring(0, index), @"^\[(.*)\]", RegexOptions.Multiline).Cast<Match>().Last().Groups[1].Value;
        }

        /// <summary>An argument in quotes for the command line of the mono process (backslashes doubled).</summary>
        public static string Quote(string argument)
        {
            return "\"" + argument.Replace("\\", "\\\\") + "\"";
        }

        public static string Value(string ini, string section, string key)
        {
            Match m = Regex.Match(ini, @"^\[" + Regex.Escape(section) + @"\]\r?\n((?:[^\[].*\r?\n?)*)", RegexOptions.Multiline);
            Match v = Regex.Match(m.Groups[1].Value, "^" + Regex.Escape(key) + @"=(.*?)\r?$", RegexOptions.Multiline);
            return v.Success ? v.Groups[1].Value : null;
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
            string bitmaps = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IxlebexBackup", "DisksBmap", DiskId);
            if (Directory.Exists(bitmaps))
                Directory.Delete(bitmaps, true);
        }
    }
}
