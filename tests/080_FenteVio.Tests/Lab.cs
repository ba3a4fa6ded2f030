using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using DiscUtils;
using DiscUtils.Ntfs;
using DiscUtils.Partitions;
using DiscUtils.Streams;
using Xunit;

namespace FenteVio.Tests
{
    /// <summary>
    /// A virtualization host of the WMI stand-in in a folder of its own: stubs/Wmi/hyperv-host.xml with its paths moved
    /// there, and the machine web01 with its configuration file and an NTFS disk (docs\readme.txt) made as a raw
    /// image and turned into a VHDX by qemu-img.
    /// </summary>
    public sealed class Lab : IDisposable
    {
        public const string VmId = "7B2D3E4F-0001-4C5D-9E0F-1A2B3C4D5E01";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "HvLab-" + Guid.NewGuid().ToString("N"));
        public string Repository { get { return Path.Combine(Folder, "host.xml"); } }
        public string Disk { get { return Path.Combine(Folder, "VMs/web01/Virtual Hard Disks/web01.vhdx"); } }

        public Lab()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "VMs/web01/Virtual Hard Disks"));
            Directory.CreateDirectory(Path.Combine(Folder, "VMs/web01/Virtual Machines"));
            Directory.CreateDirectory(Path.Combine(Folder, "temp"));
            File.WriteAllText(Repository, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hyperv-host.xml")).Replace("/tmp/hvlab", Folder));
            File.WriteAllText(Path.Combine(Folder, "VMs/web01/Virtual Machines/" + VmId + ".vmcx"),
                "<VirtualMachine ElementName=\"web01\" VirtualSystemIdentifier=\"" + VmId + "\" Version=\"9.0\"><Disk Path=\"" + Disk + "\" /></VirtualMachine>");
            File.WriteAllBytes(Path.Combine(Folder, "VMs/web01/Virtual Machines/" + VmId + ".VMRS"), new byte[0]);
            string raw = Path.Combine(Folder, "web01.img");
            using (var stream = File.Create(raw))
            {
                var disk = DiscUtils.Raw.Disk.Initialize(stream, Ownership.None, 32L * 1024 * 1024);
                BiosPartitionTable.Initialize(disk, WellKnownPartitionType.WindowsNtfs);
                using (var ntfs = NtfsFileSystem.Format(VolumeManager.GetPhysicalVolumes(disk)[0], "DATA"))
                {
                    ntfs.CreateDirectory("docs");
                    WriteFile(ntfs, "docs\\readme.txt", "hello from the guest");
                }
            }
            using (Process p = Process.Start(new ProcessStartInfo("qemu-img", "convert -f raw -O vhdx -o subformat=dynamic \"" + raw + "\" \"" + Disk + "\"") { UseShellExecute = false }))
                Assert.True(p.WaitForExit(60000) && p.ExitCode == 0, "qemu-img convert failed");
            File.Delete(raw);
        }

        private static void WriteFile(DiscFileSystem fs, string path, string text)
        {
            using (Stream s = fs.OpenFile(path, FileMode.Create, FileAccess.ReadWrite))
            {
                byte[] b = Encoding.ASCII.GetBytes(text);
                s.Write(b, 0, b.Length);
            }
        }

        /// <summary>The guest writes a file on its disk.</summary>
        public void GuestWrites(string path, string text)
        {
            using (var disk = new DiscUtils.Vhdx.Disk(Disk, FileAccess.ReadWrite))
            using (var ntfs = new NtfsFileSystem(VolumeManager.GetPhysicalVolumes(disk)[0].Open()))
                WriteFile(ntfs, path, text);
        }

        /// <summary>The files of the NTFS volume of a VHDX file, with their text.</summary>
        public static string ReadFile(string vhdx, string path)
        {
            using (var disk = new DiscUtils.Vhdx.Disk(vhdx, FileAccess.Read))
            using (var ntfs = new NtfsFileSystem(VolumeManager.GetPhysicalVolumes(disk)[0].Open()))
            using (var reader = new StreamReader(ntfs.OpenFile(path, FileMode.Open, FileAccess.Read)))
                return reader.ReadToEnd();
        }

        /// <summary>Runs a program of the tools with the lab's repository; the caller's source check passes.</summary>
        public string Run(string program, string statusFile, string arguments, string source = null)
        {
            string hash = BitConverter.ToString(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes("-localhost"))).Replace("-", "");
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" /source:{1} /host:localhost /logging:YES /logfilename:{2} /statusfilename:{3} {4}",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program), source ?? hash, Path.Combine(Folder, "log.txt"), statusFile, arguments)) { UseShellExecute = false };
            start.EnvironmentVariables["WMI_REPOSITORY"] = Repository;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(start))
                Assert.True(p.WaitForExit(240000), program + " did not end");
            return File.Exists(statusFile) ? File.ReadAllText(statusFile) : "";
        }

        public static string Value(string ini, string section, string key)
        {
            Match m = Regex.Match(ini, @"^\[" + Regex.Escape(section) + @"\]\r?\n((?:[^\[].*\r?\n?)*)", RegexOptions.Multiline);
            Match v = Regex.Match(m.Groups[1].Value, "^" + Regex.Escape(key) + @"=(.*?)\r?$", RegexOptions.Multiline);
            return v.Success ? v.Groups[1].Value : null;
        }

        public void Dispose()
        {
            // Links of shadow copies are removed as links; what they point at stays.
            Directory.Delete(Folder, true);
        }
    }
}
