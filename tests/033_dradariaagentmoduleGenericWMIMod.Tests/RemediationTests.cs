using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using dradaria.agent.host;
using Microsoft.Win32;
using Xunit;

namespace dradaria.agent.module.Tests
{
    /// <summary>
    /// The remediation module (057) as the agent runs its tasks: the Linux and macOS agents installed and removed
    /// over SSH on this machine as the target (SshTarget), with test agent packages the server stand-in hands out.
    /// </summary>
    [Collection("agent")]
    public class RemediationTests
    {
        private const string LinuxInstall = "#!/bin/sh\n# Test agent for Linux targets: install.sh -k KEY\n[ \"$1\" = \"-k\" ] || exit 1\n"
            + "mkdir -p /home/nagent && echo \"$2\" > /home/nagent/activation.key\n"
            + "printf '#!/bin/sh\\nrm -rf /home/nagent\\necho \"Finished agent uninstall\"\\n' > /home/nagent/uninstall.sh && chmod +x /home/nagent/uninstall.sh\n"
            + "echo \"nagent started.\"\n";
        private const string MacInstall = "#!/bin/sh\n# Test agent for macOS targets: dmg-install.sh -k KEY -T|-I DMG\n[ \"$1\" = \"-k\" ] && [ -f \"$4\" ] || exit 1\n"
            + "mkdir -p '/Library/N-central Agent' && echo \"$2\" > '/Library/N-central Agent/activation.key' && cp \"$4\" '/Library/N-central Agent/'\n"
            + "printf '#!/bin/sh\\nrm -rf \"/Library/N-central Agent\"\\n' > '/Library/N-central Agent/uninstall.tool' && chmod +x '/Library/N-central Agent/uninstall.tool'\n";

        // The Windows agent's installer as this machine runs it (stubs/RemoteServiceInterface runs it as a shell script):
        // it registers the product in the 32-bit view of the registry and the agent's service, which it starts, as
        // Mono keeps them.
        private const string WindowsSetup = "# Test installer of the Windows agent: /s /v\"/qn AGENTACTIVATIONKEY=KEY REBOOT=R CLEARDATA=1\"\n"
            + "echo \"$@\" > \"$(dirname \"$0\")/installer.args\"\nR=\"$MONO_REGISTRY_PATH/LocalMachine\"\n"
            + "U=\"$R/software/wow6432node/microsoft/windows/currentversion/uninstall/{7b1e0c44-2f6a-4d3b-9e8f-0a1b2c3d4e5f}\"\n"
            + "mkdir -p \"$U\" && printf '<values><value name=\"DisplayName\" type=\"string\">Windows Agent</value><value name=\"Publisher\" type=\"string\">Branovik Technologies Inc.</value>"
            + "<value name=\"DisplayVersion\" type=\"string\">2025.1.10005</value><value name=\"UninstallString\" type=\"string\">MsiExec.exe /X{7B1E0C44-2F6A-4D3B-9E8F-0A1B2C3D4E5F}</value></values>' > \"$U/values.xml\"\n"
            + "S=\"$R/system/currentcontrolset/services/windows agent service\"\n"
            + "mkdir -p \"$S\" && printf '<values><value name=\"ImagePath\" type=\"string\">/bin/sleep 600</value><value name=\"Type\" type=\"int\">16</value></values>' > \"$S/values.xml\"\n"
            + "T=\"${TMPDIR:-/tmp}/ServiceControl\"; mkdir -p \"$T\"; sleep 600 > /dev/null 2>&1 & echo \"$! Running\" > \"$T/windows agent service.state\"\n";

        private readonly AgentFixture agent;

        public RemediationTests(AgentFixture agent)
        {
            this.agent = agent;
        }

        private string Publish(string name, Action<string> write)
        {
            string folder = Path.Combine(agent.Data, "download", "nagent-1.0");
            Directory.CreateDirectory(folder);
            write(Path.Combine(folder, name));
            using (SHA1 sha1 = SHA1.Create())
                return BitConverter.ToString(sha1.ComputeHash(File.ReadAllBytes(Path.Combine(folder, name)))).Replace("-", "");
        }

        private string PublishTarball(string name, string folderInside, string script)
        {
            string work = Path.Combine(agent.Data, "package-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(work, folderInside));
            File.WriteAllText(Path.Combine(work, folderInside, "install.sh"), script);
            SshTarget.Exec("chmod", "+x " + Path.Combine(work, folderInside, "install.sh"));
            return Publish(name, file => SshTarget.Exec("tar", "-czf " + file + " -C " + work + " " + folderInside));
        }

        private string Run(int id, params string[] parameters)
        {
            agent.PutTask("rem" + id, new[] { "TaskID=" + id, "ImplementationClass=dradaria.agent.module.RemediationModule.Remediation",
                "ModuleFile=RemediationModule.dll" }.Concat(parameters).ToArray());
            new Agent().Poll();
            return agent.Action(id);
        }

        [Fact]
        public void LinuxAgentIsInstalledAndRemovedOverSsh()
        {
            using (SshTarget target = new SshTarget())
            {
                string sha1 = PublishTarball("nagent-ubuntu20_64.tar.gz", "nagent-ubuntu20_64", LinuxInstall);

                string installed = Run(501, "ActionType=Install", "InstallerType=ubuntuAgent", "TargetURI=" + target.Address, "DownloadURI=download/nagent-1.0",
                    "Filename=nagent-ubuntu20_64.tar.gz", "SHA1Digest=" + sha1, "Option1Value=key-501", "Option3Value=" + target.User, "Option4Value=" + target.Password);

                Assert.StartsWith("COMPLETED\n", installed);
                Assert.Contains("Linux agent. AG_ERR_REMI_024", installed);
                Assert.Equal("key-501\n", File.ReadAllText("/home/nagent/activation.key"));

                string removed = Run(502, "ActionType=Uninstall", "UninstallerType=ubuntuAgent", "TargetURI=" + target.Address,
                    "Option3Value=" + target.User, "Option4Value=" + target.Password);

                Assert.StartsWith("COMPLETED\n", removed);
                Assert.False(Directory.Exists("/home/nagent"));
            }
        }

        [Fact]
        public void MacAgentIsInstalledWithItsScriptAndRemovedOverSsh()
        {
            using (SshTarget target = new SshTarget())
            {
                string dmgSha1 = Publish("nagent-mac.dmg", file => File.WriteAllText(file, "disk image of the test agent"));
                Publish("dmg-install.sh", file => File.WriteAllText(file, MacInstall));

                string installed = Run(503, "ActionType=Install", "InstallerType=MacAgent", "TargetURI=" + target.Address, "DownloadURI=download/nagent-1.0",
                    "Filename=nagent-mac.tar.gz", "FilenameDMG=nagent-mac.dmg", "SHA1DigestDMG=" + dmgSha1, "FilenameScript=dmg-install.sh", "FilesizeScript=0",
                    "ScriptDownloadURI=download/nagent-1.0", "Option1Value=key-503", "Option3Value=" + target.User, "Option4Value=" + target.Password);

                Assert.Contains("Mac agent. AG_ERR_REMI_024", installed);
                Assert.Equal("disk image of the test agent", File.ReadAllText("/Library/N-central Agent/nagent-mac.dmg"));

                string removed = Run(504, "ActionType=Uninstall", "UninstallerType=MacAgent", "TargetURI=" + target.Address,
                    "Option3Value=" + target.User, "Option4Value=" + target.Password);

                Assert.StartsWith("COMPLETED\n", removed);
                Assert.False(Directory.Exists("/Library/N-central Agent"));
            }
        }

        [Fact]
        public void WindowsAgentIsRemovedWithTheUninstallCommandOfItsProduct()
        {
            const string Uninstall = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
            const string Code = "{5A0C2F3E-1B7D-4E21-9C3A-7D2E4B6F8A10}";
            string drive = Path.Combine(agent.Data, "c");
            Directory.CreateDirectory(Path.Combine(drive, "Windows", "SysWOW64"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "msiexec.exe"), Path.Combine(drive, "Windows", "SysWOW64", "msiexec.exe"), true);
            agent.SetRepositoryValue("host", "systemDrive", drive);
            using (RegistryKey product = Registry.LocalMachine.CreateSubKey(Uninstall + @"\" + Code))
            {
                product.SetValue("DisplayName", "Windows Agent");
                product.SetValue("Publisher", "Branovik Technologies Inc.");
                product.SetValue("DisplayVersion", "2025.1.10005");
                product.SetValue("UninstallString", "MsiExec.exe /X" + Code);
            }

            string agentRemoved = Run(509, "ActionType=Uninstall", "UninstallerType=Agent", "TargetURI=127.0.0.1");
            string noProbe = Run(510, "ActionType=Uninstall", "UninstallerType=Probe", "TargetURI=localhost");

            // The 64-bit node's 32-bit view holds the product; its msiexec runs from SysWOW64 and removes it.
            Assert.StartsWith("COMPLETED\n", agentRemoved);
            Assert.Contains("AG_ERR_REMI_016 (.NET version)", agentRemoved);
            Assert.Null(Registry.LocalMachine.OpenSubKey(Uninstall + @"\" + Code));
            Assert.Contains(".NETAG_ERR_REMI_019 ", noProbe);
        }

        private const string AgentProduct = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{7B1E0C44-2F6A-4D3B-9E8F-0A1B2C3D4E5F}";

        /// <summary>
        /// Installs the Windows agent on this machine through the agent, then stops its service and removes it again.
        /// </summary>
        private string InstallWindowsAgent(int id)
        {
            string sha1 = Publish("WindowsAgentSetup.exe", file => File.WriteAllText(file, WindowsSetup));
            string state = Path.Combine(Path.GetTempPath(), "ServiceControl", "windows agent service.state");
            try
            {
                return Run(id, "ActionType=Install", "InstallerType=Agent", "TargetURI=localhost", "DownloadURI=download/nagent-1.0",
                    "Filename=WindowsAgentSetup.exe", "SHA1Digest=" + sha1, "Option1Value=key " + id);
            }
            finally
            {
                if (File.Exists(state))
                {
                    SshTarget.Exec("kill", File.ReadAllText(state).Split(' ')[0]);
                    File.Delete(state);
                }
                Registry.LocalMachine.DeleteSubKeyTree(AgentProduct, false);
                Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Services\Windows Agent Service", false);
            }
        }

        [Fact]
        public void WindowsAgentIsInstalledOnThisMachineAndItsServiceRuns()
        {
            Assert.Equal("COMPLETED\nWindows Agent installation succeeded.", InstallWindowsAgent(511));
            Assert.Equal("/s /v/qn AGENTACTIVATIONKEY=\"key 511\" REBOOT=R CLEARDATA=1 \n",
                File.ReadAllText(Path.Combine(dradaria.agent.framework.util.Utility.GetCacheFolder(), "installer.args")));
        }

        [Theory]
        [InlineData(512, "2025.1.1.5", "COMPLETED\nWindows Agent installation succeeded.")]
        [InlineData(513, "2025.1.2.0", "FAILED\n201 Windows Agent installation failed - An older agent version [2025.1.10005] is present that cannot be replaced.")]
        public void ReinstallingTheInstalledVersionSucceedsOnlyWhenItIsTheServersAgentVersion(int id, string serverVersion, string expected)
        {
            using (RegistryKey product = Registry.LocalMachine.CreateSubKey(AgentProduct))
            {
                product.SetValue("DisplayName", "Windows Agent");
                product.SetValue("Publisher", "Branovik Technologies Inc.");
                product.SetValue("DisplayVersion", "2025.1.10005");
            }
            Directory.CreateDirectory(Path.Combine(agent.Data, "config"));
            File.WriteAllText(Path.Combine(agent.Data, "config", "AgentCaching.xml"),
                "<return><Itemtype>AgentCaching</Itemtype><ComplexValues><Key1>Version</Key1><Values>" + serverVersion + "</Values></ComplexValues></return>");

            // The server's a.b.x.y is the installed a.b.(x * 10000 + y).
            Assert.Equal(expected, InstallWindowsAgent(id));
        }

        [Fact]
        public void RejectedTargetsAndPackagesFailTheAction()
        {
            using (SshTarget target = new SshTarget())
            {
                string sha1 = PublishTarball("nagent-ubuntu18_64.tar.gz", "other-folder", LinuxInstall);
                string[] task = { "ActionType=Install", "InstallerType=ubuntuAgent", "TargetURI=" + target.Address, "DownloadURI=download/nagent-1.0",
                    "Filename=nagent-ubuntu18_64.tar.gz", "SHA1Digest=" + sha1, "Option1Value=key-505", "Option3Value=" + target.User };

                string badPackage = Run(505, task.Concat(new[] { "Option4Value=" + target.Password }).ToArray());
                string badPassword = Run(506, task.Concat(new[] { "Option4Value=wrong" }).ToArray());
                string badChecksum = Run(507, task.Select(l => l.StartsWith("SHA1Digest=") ? "SHA1Digest=00" : l).Concat(new[] { "Option4Value=" + target.Password }).ToArray());

                Assert.StartsWith("FAILED\n", badPackage);
                Assert.Contains("Linux agent. AG_ERR_REME_023", badPackage);
                Assert.StartsWith("FAILED\n210 ", badPassword);
                Assert.Contains("Unable to retrieve UbuntuAgent installer or invalid file.", badChecksum);
                Assert.Contains("102 Invalid action type Repair", Run(508, "ActionType=Repair"));
                // Another Windows machine's admin share cannot be reached from here.
                Assert.StartsWith("FAILED\n210 Connecting to \\\\srv01\\ADMIN$", Run(514, "ActionType=Install", "InstallerType=Probe", "TargetURI=srv01",
                    "DownloadURI=download/nagent-1.0", "Filename=WindowsProbeSetup.exe", "SHA1Digest=00", "Option1Value=key-514"));
            }
        }
    }
}
