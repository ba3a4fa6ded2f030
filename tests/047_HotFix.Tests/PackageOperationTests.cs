using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace HotFix.Tests
{
    /// <summary>
    /// The installer catalogue is the stand-in's file (stubs/WindowsInstaller), named by
    /// MSI_CATALOGUE; the package is a script beside the operation's library. (Exit codes are 8
    /// bits here, so a package cannot answer 3010, restart required.)
    /// </summary>
    public sealed class PackageOperationTests : IDisposable
    {
        private const string Product = "{11111111-2222-3333-4444-555555555555}";
        private const string AppliedPatch = "{AAAAAAAA-BBBB-CCCC-DDDD-EEEEEEEEEEEE}";
        private const string NewPatch = "{AAAAAAAA-BBBB-CCCC-DDDD-FFFFFFFFFFFF}";
        private readonly Wizard m_wizard = new Wizard();
        private readonly string m_package = "hotfix-package-" + Guid.NewGuid().ToString("N") + ".sh";
        private readonly string m_arguments;

        public PackageOperationTests()
        {
            Environment.SetEnvironmentVariable("MSI_CATALOGUE", m_wizard.Write("catalogue",
                "product\t" + Product + "\tVersionString\t9.5.0\n" +
                "patch\t" + Product + "\t" + AppliedPatch + "\n"));
            m_arguments = Path.Combine(m_wizard.Folder, "arguments");
            string script = Path.Combine(Wizard.BinFolder, m_package);
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > '" + m_arguments + "'\nexit 0\n");
            Process.Start(new ProcessStartInfo("chmod", "+x " + script) { UseShellExecute = false }).WaitForExit();
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(Wizard.BinFolder, m_package));
            Environment.SetEnvironmentVariable("MSI_CATALOGUE", null);
            m_wizard.Dispose();
        }

        private HotFixOperation Create(string patchCode, string minOS, string maxOS)
        {
            return m_wizard.Create("053_HotFix.dll", "PackageOperation", m_package, minOS, maxOS, "Update 1", patchCode, "{00000000-0000-0000-0000-000000000000};" + Product);
        }

        [Fact]
        public void BackupRunsThePackageQuietlyWhenThePatchIsNew()
        {
            HotFixOperation op = Create(NewPatch, "0", "10");

            op.Backup();
            op.Install();
            op.Commit();

            Assert.Equal("/q /norestart", File.ReadAllText(m_arguments).Trim());
            Assert.Contains(m_wizard.Events, e => e.ProgressText == "Installing Update 1...");
            Assert.True(m_wizard.Logged("Installation process competed with code 0"));
        }

        [Fact]
        public void APackageThatCannotRunFailsTheBackup()
        {
            HotFixOperation op = m_wizard.Create("053_HotFix.dll", "PackageOperation", "missing-" + m_package, "0", "10", "Update 1", NewPatch, Product);

            Assert.ThrowsAny<Exception>(() => op.Backup());
            Assert.False(op.m_bBackedup);
        }

        [Fact]
        public void APatchAlreadyAppliedToAProductIsNotInstalledAgain()
        {
            HotFixOperation op = Create(AppliedPatch, "0", "10");

            op.Backup();

            Assert.False(File.Exists(m_arguments));
            Assert.True(m_wizard.Logged("Patch has been applied."));
        }

        [Fact]
        public void AnOperatingSystemOutsideTheRangeSkipsThePackage()
        {
            HotFixOperation op = Create(NewPatch, "10", "9");

            op.Backup();

            Assert.False(File.Exists(m_arguments));
            Assert.True(m_wizard.Logged("Current OS version is not supported, skipping installation."));
        }
    }
}
