using System;
using System.Diagnostics;
using System.IO;
using Daldevel.Utils;
using Xunit;

namespace Daldevel.Tests
{
    public class SystemUtilsTests
    {
        [Fact]
        public void DriveLetterAndDomainAreParsedFromDisplayNames()
        {
            Assert.Equal("C", SystemUtils.GetDriveLetter("Disk (c:)"));
            Assert.Equal("D", SystemUtils.GetDriveLetter("ABC (Test C:) (D:)"));
            Assert.Equal(string.Empty, SystemUtils.GetDriveLetter("C:"));
            Assert.Equal(string.Empty, SystemUtils.GetDriveLetter("No drive here"));
            Assert.Equal("CORP", SystemUtils.GetDomainFromUserName("CORP\\jdoe"));
            Assert.Equal(string.Empty, SystemUtils.GetDomainFromUserName("jdoe"));
        }

        [Fact]
        public void ARunningProcessIsFoundAndTerminatedByItsExeName()
        {
            var name = "dt" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var program = Path.Combine(Path.GetTempPath(), name);
            File.Copy("/bin/sleep", program);
            try
            {
                using (var process = Process.Start(program, "60"))
                {
                    Assert.True(SystemUtils.ApplicationIsRunning(name + ".exe"));
                    Assert.True(SystemUtils.TerminateProcess(name + ".EXE"));
                    Assert.True(process.WaitForExit(10000));
                }
                Assert.False(SystemUtils.ApplicationIsRunning(name));
                Assert.False(SystemUtils.TerminateProcess(name));
            }
            finally
            {
                File.Delete(program);
            }
        }
    }
}
