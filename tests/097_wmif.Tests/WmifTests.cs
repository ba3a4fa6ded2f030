using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace wmif.Tests
{
    /// <summary>
    /// The wmif jobs as its caller starts them: the program with typed commands, against a copy of a WMI
    /// repository (stubs/Wmi) holding host hv01 with the virtual machines web01 (running) and db01 (off).
    /// </summary>
    public class WmifTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "WmifTests-" + Guid.NewGuid().ToString("N"));
        private readonly string repository;
        private readonly string output;

        public WmifTests()
        {
            Directory.CreateDirectory(folder);
            repository = Path.Combine(folder, "vmhosts.xml");
            output = Path.Combine(folder, "out.ini");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vmhosts.xml"), repository);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Run(string command, string host = "hv01", string vm = "", string source = null, string password = "secret", string tail = "")
        {
            string hash = BitConverter.ToString(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes("admin" + password + "-" + host))).Replace("-", "");
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" /source:{1} /command:{2} /host:{3} /user:admin /password:{4} /virtualmachine:{5} /logging:yes /Outputfile:{6}{7}",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "097_wmif.exe"), source ?? hash, command, host, password, vm, output, tail)) { UseShellExecute = false };
            start.EnvironmentVariables["WMI_REPOSITORY"] = repository;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(start))
            {
                Assert.True(p.WaitForExit(60000));
            }
            return File.ReadAllText(output);
        }

        private static string Value(string ini, string section, string key)
        {
            Match m = Regex.Match(ini, @"^\[" + Regex.Escape(section) + @"\]\r?\n((?:[^\[].*\r?\n)*)", RegexOptions.Multiline);
            Match v = Regex.Match(m.Groups[1].Value, "^" + Regex.Escape(key) + @"=(.*?)\r?$", RegexOptions.Multiline);
            return v.Success ? v.Groups[1].Value : null;
        }

        [Fact]
        public void ListWritesEveryVirtualMachineWithItsDisksAndSnapshots()
        {
            string ini = Run("LIST");

            Assert.Equal("Success", Value(ini, "STATUS", "Status"));
            Assert.Equal("10.0.17763", Value(ini, "STATUS", "HostOSVersion"));
            Assert.Equal("2", Value(ini, "VirtualMachines", "Count"));
            Assert.Equal("web01", Value(ini, "WM1", "Name"));
            Assert.Equal("True", Value(ini, "WM1", "IsOn"));
            Assert.Equal("8.0", Value(ini, "WM1", "Version"));
            Assert.Equal("1", Value(ini, "WM1", "Snapshots"));
            Assert.Equal(@"D:\VMs\web01\web01_A1.avhdx|D:\VMs\web01\web01.vhdx|", Value(ini, "WM1", "DiskNames"));
            Assert.Equal("16384", Value(ini, "WM2", "RAM"));
            Assert.Equal("False", Value(ini, "WM2", "IS"));
            Assert.Equal("137438953472|536870912000|", Value(ini, "WM2", "DiskSizes"));
            Assert.NotNull(Value(ini, "LOG", "1"));
        }

        [Fact]
        public void AnEmptyParameterThatEndsTheCommandLineIsRead()
        {
            Assert.Equal("2", Value(Run("LIST", tail: " /virtualmachine:"), "VirtualMachines", "Count"));
        }

        [Fact]
        public void ListOnAnOlderHostReadsTheFirstNamespaceAndOnlyItsHardDisks()
        {
            string ini = Run("LIST", host: "hv08");

            Assert.Equal("Success", Value(ini, "STATUS", "Status"));
            Assert.Equal("1", Value(ini, "VirtualMachines", "Count"));
            Assert.Equal(@"E:\Hosts\legacy01.vhd|", Value(ini, "WM1", "DiskNames"));
            Assert.Equal("21474836480|", Value(ini, "WM1", "DiskSizes"));
            Assert.Equal(@"E:\Hosts\Virtual Machines\1F2E3D4C-0003-4B5C-8D9E-0A1B2C3D4E03.xml|", Value(ini, "WM1", "FileConfig"));
        }

        [Fact]
        public void StartAndSaveChangeTheStateThatListReports()
        {
            Assert.Equal("Success", Value(Run("START", vm: "db01"), "STATUS", "Status"));
            Assert.Equal("Success", Value(Run("SAVE", vm: "web01"), "STATUS", "Status"));

            string ini = Run("LIST");
            Assert.Equal("6", Value(ini, "WM1", "State"));
            Assert.Equal("True", Value(ini, "WM2", "IsOn"));
        }

        [Fact]
        public void StopOfAMachineThatDoesNotExistIsAnError()
        {
            string ini = Run("STOP", vm: "nosuchvm");

            Assert.Equal("Error", Value(ini, "STATUS", "Status"));
            Assert.Contains("nosuchvm", Value(ini, "STATUS", "Error"));
        }

        [Fact]
        public void AHostThatDoesNotExistIsAnErrorWithItsCode()
        {
            string ini = Run("LIST", host: "nosuchhost");

            Assert.Equal("Error", Value(ini, "STATUS", "Status"));
            Assert.Equal(unchecked((int)0x800706BA).ToString(), Value(ini, "STATUS", "ErrorID"));
        }

        [Fact]
        public void AWrongPasswordIsRefusedByTheHost()
        {
            string ini = Run("LIST", password: "wrong");

            Assert.Equal("Error", Value(ini, "STATUS", "Status"));
            Assert.Equal(unchecked((int)0x80070005).ToString(), Value(ini, "STATUS", "ErrorID"));
            Assert.Null(Value(ini, "VirtualMachines", "Count"));
        }

        [Fact]
        public void ACallerWithoutTheRightSourceIsRefused()
        {
            string ini = Run("START", vm: "db01", source: "0123");

            Assert.Equal("Error", Value(ini, "STATUS", "Status"));
            Assert.Contains("ElementName=\"db01\" EnabledState=\"3\"", File.ReadAllText(repository));
        }
    }
}
