using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HFWizard.Tests
{
    /// <summary>
    /// Runs the wizard (Driver) on a plan beside it: one installed product in the installer
    /// catalogue (stubs/WindowsInstaller), whose component is a file in a scratch folder, with a
    /// process check, a file replacement and a registry value from a wizard property.
    /// </summary>
    public sealed class WizardTests : IDisposable
    {
        private const string Product = "{6F1B2C3D-4E5F-4A6B-8C7D-9E0F1A2B3C4D}";
        private const string Component = "{0A1B2C3D-4E5F-4061-8293-A4B5C6D7E8F9}";
        private const string Key = @"Software\HFWizardTests";
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "hfwizard-" + Guid.NewGuid().ToString("N"));
        private readonly string m_target;

        public WizardTests()
        {
            Directory.CreateDirectory(Path.Combine(m_folder, "product"));
            m_target = Path.Combine(m_folder, "product", "Demo.txt");
            File.WriteAllText(m_target, "old");
            File.WriteAllText(Path.Combine(m_folder, "Demo.txt"), "new");
            Catalogue(Product);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        }

        private static string Bin
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        // Closing the key writes it at once, before a wizard process reads it; Mono writes a changed key 3 s later.
        private static void SetPatchLevel(string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
                key.SetValue("PatchLevel", value);
        }

        private void Catalogue(string product)
        {
            File.WriteAllText(Path.Combine(m_folder, "catalogue"),
                "product\t" + product + "\tVersionString\t7.0.0.100\n" +
                "component\t" + product + "\t" + Component + "\t" + m_target + "\n");
        }

        private void Plan(string general = "", string mutex = "", string file = "Demo.txt")
        {
            File.WriteAllText(Path.Combine(Bin, "BackupSettings.xml"),
                "<hotfix><extensions>" +
                "<newoperation name=\"CheckProcessOperation\" assembly=\"001_HotFix.dll\" check=\"true\" />" +
                "<newoperation name=\"RegistryOperation\" assembly=\"069_HotFix.dll\" />" +
                "<newoperation name=\"FileOperation\" assembly=\"075_FileOperation.dll\" />" +
                "</extensions><general>" + general + "</general>" +
                "<product ProductCode=\"" + Product + "\">" + mutex +
                "<component Id=\"" + Component + "\">" +
                "<operation Type=\"CheckProcessOperation\"><parameter>demo-console</parameter><parameter>%ComponentFolder%/demo-console</parameter></operation>" +
                "<operation Type=\"FileOperation\"><parameter>" + m_folder + "/" + file + "</parameter><parameter>%ComponentFolder%/" + file + "</parameter><parameter>true</parameter></operation>" +
                "<operation Type=\"RegistryOperation\"><parameter>SetValue</parameter><parameter>HKEY_CURRENT_USER\\" + Key + "\\PatchLevel</parameter><parameter>[PATCHLEVEL]</parameter><parameter>String</parameter></operation>" +
                "</component></product></hotfix>");
        }

        private string Run(string arguments, params string[] environment)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "039_HFWizard.Tests.exe") + "\" " + arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.EnvironmentVariables["MSI_CATALOGUE"] = Path.Combine(m_folder, "catalogue");
            info.EnvironmentVariables["HF_LOG"] = Path.Combine(m_folder, "wizard.log");
            for (int i = 0; i + 1 < environment.Length; i += 2)
            {
                info.EnvironmentVariables[environment[i]] = environment[i + 1];
            }
            using (Process process = Process.Start(info))
            {
                System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                }
                return output.Result;
            }
        }

        [Fact]
        public void InstallReplacesTheFileAndSetsTheValueFromAWizardProperty()
        {
            SetPatchLevel("2");
            Plan();

            string output = Run("PATCHLEVEL=3", "HF_VALUE", @"HKEY_CURRENT_USER\" + Key);

            Assert.Contains("page: HFPage_ReadyToInstall", output);
            Assert.Contains("has been installed successfully", output);
            Assert.Equal("new", File.ReadAllText(m_target));
            Assert.Contains("value: 3", output);
        }

        [Fact]
        public void AFailingOperationRollsTheReplacedFileBack()
        {
            Plan();

            string output = Run("PATCHLEVEL=3");

            Assert.Contains("error: ", output);
            Assert.Contains("page: HFPage_Finish: Installation was interrupted", output);
            Assert.Equal("old", File.ReadAllText(m_target));
        }

        [Fact]
        public void AProductThatIsNotInstalledStopsTheWizardBeforeItOpens()
        {
            Catalogue("{00000000-1111-2222-3333-444444444444}");
            Plan();

            string output = Run("PATCHLEVEL=3");

            Assert.Contains("exception: This cumulative patch can only be installed", output);
            Assert.DoesNotContain("page: ", output);
        }

        [Fact]
        public void AProductWithoutItsComponentInstalledHasNothingToPatch()
        {
            File.WriteAllText(Path.Combine(m_folder, "catalogue"), "product\t" + Product + "\tVersionString\t7.0.0.100\n");
            Plan();

            string output = Run("PATCHLEVEL=3");

            Assert.Contains("has been installed successfully", output);
            Assert.Equal("old", File.ReadAllText(m_target));
        }

        [Fact]
        public void AnOpenMutexKeepsTheWizardOnTheWelcomePageWhenTheUserCancels()
        {
            Plan(mutex: "<mutex Name=\"HFWizardTestsMutex\" Message=\"Close the other setup.\" />");

            string output = Run("PATCHLEVEL=3", "HF_MUTEX", "HFWizardTestsMutex", "HF_ANSWER", "Cancel");

            Assert.Contains("box: Close the other setup.", output);
            Assert.Contains("stays: HFPage_Welcome", output);
            Assert.Equal("old", File.ReadAllText(m_target));
        }

        [Fact]
        public void ACustomPageFromADialogAssemblyChecksItsPropertyBeforeTheWizardGoesOn()
        {
            SetPatchLevel("2");
            Plan(general: "<dialog file=\"" + Path.Combine(Bin, "039_HFWizard.Tests.exe") + "\" namespace=\"HFWizard.Tests.Dialogs\" />");

            string refused = Run("PATCHLEVEL=3");
            string accepted = Run("PATCHLEVEL=3 ACCEPT=yes");

            Assert.Contains("page: AcceptPage: Licence terms", refused);
            Assert.Contains("box: Accept the terms to go on.", refused);
            Assert.Contains("stays: AcceptPage", refused);
            Assert.Contains("page: HFPage_Finish", accepted);
            Assert.Equal("new", File.ReadAllText(m_target));
        }

        [Fact]
        public void AnErrorNotificationIsShownAndTheWizardGoesOn()
        {
            SetPatchLevel("2");
            Plan();

            string output = Run("PATCHLEVEL=3", "HF_NOTIFY", "Service demo cannot be started.");

            Assert.Contains("error: Service demo cannot be started.", output);
            Assert.Contains("page: HFPage_Finish", output);
        }
    

        [Fact]
        public void NoRebootClosesTheWizardWithoutOfferingTheRestart()
        {
            SetPatchLevel("2");
            Plan();

            string output = Run("/noreboot PATCHLEVEL=3", "HF_REBOOT", "1");

            Assert.Contains("page: HFPage_Finish", output);
            Assert.Contains("closed", output);
        }
    

        [Fact]
        public void AFileThatARunningProgramHoldsIsLeftAloneWhenTheUserAborts()
        {
            string program = Path.Combine(m_folder, "product", "demo-daemon");
            File.Copy("/bin/sleep", program);
            File.WriteAllText(Path.Combine(m_folder, "demo-daemon"), "new");
            Plan(file: "demo-daemon");
            using (Process daemon = Process.Start(program, "60"))
            {
                try
                {
                    string output = Run("PATCHLEVEL=3", "HF_ANSWER", "Abort");

                    Assert.Contains("box: The following files are locked by demo-daemon process: demo-daemon.", output);
                    Assert.Contains("page: HFPage_Finish: Installation was interrupted", output);
                    Assert.Equal(File.ReadAllBytes("/bin/sleep"), File.ReadAllBytes(program));
                }
                finally
                {
                    daemon.Kill();
                    daemon.WaitForExit();
                }
            }
        }

        /// <summary>
        /// A plan with an operation of each of the ten plug-ins that the wizard's build carries. The wizard keeps HKLM in a
        /// registry of its own (MONO_REGISTRY_PATH), written first by csharp: the web server, the reporting product and a
        /// stopped service; the global assembly cache is one of its own too (MONO_GAC_PREFIX).
        /// </summary>
        [Fact]
        public void APlanNamingEveryPlugInRollsBackOnAnErrorAndRunsThemAllOnceTheErrorIsGone()
        {
            string registry = Path.Combine(m_folder, "registry");
            string plugin = Path.Combine(m_folder, "Reporting", "WebApp", "static", "plugin");
            string wmiServer = Path.Combine(m_folder, "WmiServer", "WmiServer.exe");
            string config = Path.Combine(m_folder, "inetsrv", "config", "applicationHost.config");
            string package = "hfwizard-tests-package-" + Guid.NewGuid().ToString("N") + ".sh";
            Directory.CreateDirectory(plugin);
            Directory.CreateDirectory(Path.GetDirectoryName(wmiServer));
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            File.WriteAllText(Path.Combine(plugin, "plugin.in"), "package\n");
            File.Copy(Path.Combine(Bin, "Cyleno.Backup.Setup.dll"), Path.Combine(m_folder, "Reporting", "Cyleno.Backup.Setup.dll"));
            File.WriteAllText(wmiServer, "");
            File.Copy(Path.Combine(Bin, "Cyleno.Backup.WmiServer.Core.dll"), Path.Combine(m_folder, "WmiServer", "Cyleno.Backup.WmiServer.Core.dll"));
            File.Copy(Path.Combine(Bin, "xunit.abstractions.dll"), Path.Combine(m_folder, "product", "xunit.abstractions.dll"));
            File.WriteAllText(config, "<configuration><system.applicationHost><sites><site name=\"Demo Site\" id=\"1\" state=\"Started\"><bindings /></site>"
                + "<site name=\"Reporting Site\" id=\"2\" state=\"Started\"><bindings><binding protocol=\"https\" bindingInformation=\"*:9443:\" certificateHash=\"0A1B2C\" /></bindings></site>"
                + "</sites></system.applicationHost></configuration>");
            File.WriteAllText(Path.Combine(Bin, package), "#!/bin/sh\necho \"$@\" >> '" + m_folder + "/package.log'\n");
            Process.Start(new ProcessStartInfo("chmod", "+x " + Path.Combine(Bin, package)) { UseShellExecute = false }).WaitForExit();
            string script = Path.Combine(m_folder, "registry.csx");
            File.WriteAllText(script, "using Microsoft.Win32;\n"
                + "using (var k = Registry.LocalMachine.CreateSubKey(@\"Software\\Microsoft\\InetStp\")) { k.SetValue(\"MajorVersion\", 10, RegistryValueKind.DWord); k.SetValue(\"InstallPath\", \"" + m_folder + "/inetsrv\"); }\n"
                + "using (var k = Registry.LocalMachine.CreateSubKey(@\"SOFTWARE\\Cyleno\\Cyleno Backup Reporting\")) { k.SetValue(\"WebSSLPort\", \"9443\"); k.SetValue(\"ServicePath\", \"" + m_folder + "/Reporting\"); }\n"
                + "using (var k = Registry.LocalMachine.CreateSubKey(@\"SYSTEM\\CurrentControlSet\\Services\\hfwizard-tests\")) { k.SetValue(\"ImagePath\", \"/bin/true\"); k.SetValue(\"Type\", 16); k.SetValue(\"Start\", 2); k.SetValue(\"ServiceName\", \"hfwizard-tests\"); }\n");
            ProcessStartInfo setup = new ProcessStartInfo("csharp", script);
            setup.UseShellExecute = false;
            setup.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            Process.Start(setup).WaitForExit();
            string[,] operations =
            {
                { "CheckProcessOperation", "001_HotFix.dll", "demo-console|%ComponentFolder%/demo-console" },
                { "ServiceOperation", "087_HotFix.dll", "hfwizard-tests" },
                { "WebSiteOperation", "054_HotFix.dll", "Demo Site" },
                { "WmiSvcRegOperation", "068_HotFix.dll", wmiServer },
                { "GACOperation", "015_HotFix.dll", "%ComponentFolder%/xunit.abstractions.dll|true" },
                { "PackageOperation", "053_HotFix.dll", package + "|0|100|Demo update|{AAAAAAAA-BBBB-CCCC-DDDD-FFFFFFFFFFFF}|" + Product },
                { "FileOperation", "075_FileOperation.dll", m_folder + "/Demo.txt|%ComponentFolder%/Demo.txt|true" },
                { "ExecuteAssemblyOperation", "049_HotFix.dll", "%HotfixFolder%/045_AppHostAdminLibrary.dll|ConfigureEMPlugin.PluginConfigurator|ConfigureEMPlugin|" + plugin + "|plugin.in|plugin2.out" },
                { "PluginConfigOperation", "085_AppHostAdminLibrary.dll", plugin + "|plugin.in|plugin.out" },
                { "RegistryOperation", "069_HotFix.dll", "SetValue|HKEY_CURRENT_USER\\" + Key + "\\PatchLevel|[PATCHLEVEL]|String" },
            };
            string extensions = "", component = "";
            for (int i = 0; i < operations.GetLength(0); i++)
            {
                extensions += "<newoperation name=\"" + operations[i, 0] + "\" assembly=\"" + operations[i, 1] + "\" />";
                component += "<operation Type=\"" + operations[i, 0] + "\"><parameter>" + operations[i, 2].Replace("|", "</parameter><parameter>") + "</parameter></operation>";
            }
            File.WriteAllText(Path.Combine(Bin, "BackupSettings.xml"), "<hotfix><extensions>" + extensions + "</extensions><product ProductCode=\"" + Product
                + "\"><component Id=\"" + Component + "\">" + component + "</component></product></hotfix>");
            string gac = Path.Combine(m_folder, "gac");
            try
            {
                // The registry value that the last operation sets is missing: it fails, and all before it roll back.
                string interrupted = Run("PATCHLEVEL=3", "MONO_REGISTRY_PATH", registry, "MONO_GAC_PREFIX", gac);
                Assert.Contains("page: HFPage_Finish: Installation was interrupted", interrupted);
                Assert.Equal("old", File.ReadAllText(m_target));
                Assert.Contains("state=\"Started\"", File.ReadAllText(config));
                Assert.Equal(new[] { "MsiUninstall " + wmiServer, "MsiInstall " + wmiServer, "MsiUninstall " + wmiServer, "MsiInstall " + wmiServer }, File.ReadAllLines(Path.Combine(m_folder, "WmiServer", "wmi-installer.log")));

                SetPatchLevel("2");
                string installed = Run("PATCHLEVEL=3", "MONO_REGISTRY_PATH", registry, "MONO_GAC_PREFIX", gac, "HF_VALUE", @"HKEY_CURRENT_USER\" + Key);
                Assert.Contains("has been installed successfully", installed);
                Assert.Contains("value: 3", installed);
                Assert.Equal("new", File.ReadAllText(m_target));
                Assert.Contains("certificate=0A1B2C", File.ReadAllText(Path.Combine(plugin, "plugin.out")));
                Assert.Contains("notfound=", File.ReadAllText(Path.Combine(plugin, "plugin2.out")));
                Assert.Single(Directory.GetFiles(gac, "xunit.abstractions.dll", SearchOption.AllDirectories));
                Assert.Contains("/q /norestart", File.ReadAllText(Path.Combine(m_folder, "package.log")));
            }
            finally
            {
                File.Delete(Path.Combine(Bin, package));
            }
        }
    }
}
