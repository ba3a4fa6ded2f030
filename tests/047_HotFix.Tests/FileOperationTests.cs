using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Cyleno.Backup.Setup;
using Cyleno.Backup.WmiServer.Core;
using Microsoft.Win32;
using VmManagedSetupLibRestricted;
using Xunit;

namespace HotFix.Tests
{
    /// <summary>
    /// Replaces a library of an installed product: the installer catalogue (stubs/WindowsInstaller,
    /// MSI_CATALOGUE) names the product's cached package, whose Binary row is updated too, and the
    /// new library is registered for COM (stubs/AssemblyRegistration, in this process or through its regasm.exe and
    /// regsvr32.exe, which the operation runs from the current folder: the test's).
    /// </summary>
    public sealed class FileOperationTests : IDisposable
    {
        private const string Product = "{22222222-3333-4444-5555-666666666666}";
        private readonly Wizard m_wizard = new Wizard();
        private readonly string m_source;
        private readonly string m_target;
        private readonly string m_package;

        public FileOperationTests()
        {
            string library = "Cyleno.Backup.WmiServer.Core.dll";
            m_source = Path.Combine(m_wizard.Folder, "hotfix", library);
            Directory.CreateDirectory(Path.GetDirectoryName(m_source));
            File.Copy(Path.Combine(Wizard.BinFolder, library), m_source);
            m_target = Path.Combine(m_wizard.Folder, "product", library);
            Directory.CreateDirectory(Path.GetDirectoryName(m_target));
            File.Copy(Path.Combine(Wizard.BinFolder, "Cyleno.Backup.Setup.dll"), m_target);
            m_package = Path.Combine(m_wizard.Folder, "cache-" + Guid.NewGuid().ToString("N") + ".msi");
            CreatePackage(m_package, "WmiCore", m_wizard.Write("old.bin", "old library"));
            Environment.SetEnvironmentVariable("MSI_CATALOGUE", m_wizard.Write("catalogue",
                "product\t" + Product + "\tLocalPackage\t" + m_package + "\n"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MSI_CATALOGUE", null);
            Environment.SetEnvironmentVariable("COMSERVER_LOG", null);
            new AssemblyRegistration.RegistrationServices().UnregisterAssembly(typeof(CWmiInstaller).Assembly);
            new AssemblyRegistration.RegistrationServices().UnregisterAssembly(typeof(RestApiConfigHelper).Assembly);
            m_wizard.Dispose();
        }

        /// <summary>
        /// The class registered under its ProgId (its full name): the CLSID that the ProgId names, whose server is the class.
        /// </summary>
        private static string RegisteredClsid(Type type)
        {
            using (RegistryKey progId = Registry.ClassesRoot.OpenSubKey(type.FullName + @"\CLSID"))
            {
                Assert.NotNull(progId);
                string clsid = (string)progId.GetValue("");
                using (RegistryKey server = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid + @"\InprocServer32"))
                {
                    Assert.Equal(type.FullName, server.GetValue("Class"));
                }
                return clsid;
            }
        }

        private static void Run(string program, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        private static void CreatePackage(string path, string binary, string content)
        {
            const int MSIDBOPEN_CREATE = 3;
            using (VmMsiDatabase db = new VmMsiDatabase(path, MSIDBOPEN_CREATE))
            {
                new VmMsiView(db, "CREATE TABLE `Binary` (`Name` CHAR(72) NOT NULL, `Data` OBJECT NOT NULL PRIMARY KEY `Name`)", true).Dispose();
                using (VmMsiView view = new VmMsiView(db, "INSERT INTO `Binary` (`Name`, `Data`) VALUES (?, ?)", false))
                using (VmMsiRecord record = new VmMsiRecord())
                {
                    record.Create(2);
                    record.SetString(1, binary);
                    record.SetStream(2, content);
                    view.Execute(record);
                }
                db.Commit();
            }
        }

        private bool PackageHolds(string text)
        {
            return Encoding.ASCII.GetString(File.ReadAllBytes(m_package)).Contains(text);
        }

        private HotFixOperation Create()
        {
            return m_wizard.Create("075_FileOperation.dll", "FileOperation", m_source, m_target, false, true, true, false, Product, "WmiCore");
        }

        [Fact]
        public void CommitLeavesTheNewFileRegisteredAndInTheCachedPackage()
        {
            HotFixOperation op = Create();

            op.Backup();
            op.Install();
            op.Commit();

            Assert.Equal(File.ReadAllBytes(m_source), File.ReadAllBytes(m_target));
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(m_target)));
            Assert.True(PackageHolds("MsiUninstall"));
            Assert.Equal(m_target, op.GetFileToCheck());
            using (RegistryKey server = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + RegisteredClsid(typeof(CWmiInstaller)) + @"\InprocServer32"))
            {
                Assert.EndsWith(Path.GetFileName(m_target), (string)server.GetValue("CodeBase"));
            }
        }

        [Fact]
        public void RollbackPutsBackTheOldFileAndTheOldPackage()
        {
            byte[] package = File.ReadAllBytes(m_package);
            HotFixOperation op = Create();

            op.Backup();
            op.Install();
            op.Rollback();

            Assert.Equal(File.ReadAllBytes(Path.Combine(Wizard.BinFolder, "Cyleno.Backup.Setup.dll")), File.ReadAllBytes(m_target));
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(m_target)));
            Assert.Equal(package, File.ReadAllBytes(m_package));
        }

        [Fact]
        public void APackageThatCouldNotBeBackedUpIsLeftAsItWas()
        {
            byte[] package = File.ReadAllBytes(m_package);
            // A file that cannot be overwritten where the package's backup copy would go.
            string backup = Path.Combine(Path.GetTempPath(), Path.GetFileName(m_package));
            File.WriteAllText(backup, "");
            Run("chattr", "+i " + backup);
            try
            {
                HotFixOperation op = Create();

                op.Backup();
                op.Install();
                op.Rollback();
            }
            finally
            {
                Run("chattr", "-i " + backup);
                File.Delete(backup);
            }
            Assert.Equal(package, File.ReadAllBytes(m_package));
        }

        [Fact]
        public void AnAssemblyRegisteredAs32BitGoesThroughRegasmAndRollbackRegistersTheOldOneAgain()
        {
            HotFixOperation op = m_wizard.Create("075_FileOperation.dll", "FileOperation", m_source, m_target, false, true, false, false, true);

            op.Backup();
            op.Install();
            op.Rollback();

            Assert.True(m_wizard.Logged("Regasm returned 0"));
            Assert.True(m_wizard.Logged("Assembly has been successfully registered."));
            // Two COM-visible classes without [Guid]: each has a CLSID of its own.
            Assert.NotEqual(RegisteredClsid(typeof(RestApiConfigHelper)), RegisteredClsid(typeof(RestApiReconfigurator)));
        }

        [Fact]
        public void ACommittedAssemblyIsRegisteredAs32BitThroughRegasm()
        {
            HotFixOperation op = m_wizard.Create("075_FileOperation.dll", "FileOperation", m_source, m_target, false, true, false, false, true);

            op.Backup();
            op.Install();
            op.Commit();

            Assert.True(m_wizard.Logged("Assembly has been successfully registered."));
            RegisteredClsid(typeof(CWmiInstaller));
        }

        /// <summary>
        /// A COM server (old in the product, new in the hotfix) whose entry points write what they did, and which
        /// copy, to the file named by COMSERVER_LOG.
        /// </summary>
        private HotFixOperation ComServerOperation(string log)
        {
            string newServer = ComServer("new", Path.Combine(m_wizard.Folder, "hotfix", "server.so"));
            string oldServer = ComServer("old", Path.Combine(m_wizard.Folder, "product", "server.so"));
            Environment.SetEnvironmentVariable("COMSERVER_LOG", log);
            return m_wizard.Create("075_FileOperation.dll", "FileOperation", newServer, oldServer, true, false, false, true);
        }

        private string ComServer(string name, string library)
        {
            string source = m_wizard.Write(name + ".c", "#include <stdio.h>\n#include <stdlib.h>\n"
                + "static int log_line(const char *what) { FILE *f = fopen(getenv(\"COMSERVER_LOG\"), \"a\"); fprintf(f, \"%s " + name + "\\n\", what); fclose(f); return 0; }\n"
                + "int DllRegisterServer(void) { return log_line(\"register\"); }\nint DllUnregisterServer(void) { return log_line(\"unregister\"); }\n");
            Run("gcc", "-shared -fPIC -o " + library + " " + source);
            return library;
        }

        [Fact]
        public void ACommittedComServerIsRegisteredThroughRegsvr32()
        {
            string log = Path.Combine(m_wizard.Folder, "server.log");
            HotFixOperation op = ComServerOperation(log);

            op.Backup();
            op.Install();
            op.Commit();

            Assert.Equal(new[] { "unregister old", "register new" }, File.ReadAllLines(log));
        }

        [Fact]
        public void RollbackRegistersTheOldComServerThroughRegsvr32Again()
        {
            string log = Path.Combine(m_wizard.Folder, "server.log");
            HotFixOperation op = ComServerOperation(log);

            op.Backup();
            op.Install();
            op.Rollback();

            Assert.Equal(new[] { "unregister old", "unregister new", "register old" }, File.ReadAllLines(log));
        }

        [Fact]
        public void ABackupThatCannotBeDeletedIsDeletedAtRebootAndTheRestartIsAsked()
        {
            using (RegistryKey sessionManager = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager"))
            {
                string[] pending = (string[])sessionManager.GetValue("PendingFileRenameOperations");
                HotFixOperation op = m_wizard.Create("075_FileOperation.dll", "FileOperation", m_source, m_target, true);
                string folder = Path.GetDirectoryName(m_target);
                op.Backup();
                op.Install();
                string backup = Directory.GetFiles(folder).Single(f => f != m_target);
                // A folder whose files cannot be deleted, as a file that a process holds on Windows.
                Run("chattr", "+i " + folder);
                try
                {
                    op.Commit();
                    Assert.Equal((pending ?? new string[0]).Concat(new[] { @"\??\" + backup, "" }), (string[])sessionManager.GetValue("PendingFileRenameOperations"));
                    Assert.Contains(m_wizard.Events, e => (e.Flags & ProgressEvent.ProgressEventFlags.ProgressEvent_RequireReboot) != 0);
                }
                finally
                {
                    Run("chattr", "-i " + folder);
                    if (pending == null)
                    {
                        sessionManager.DeleteValue("PendingFileRenameOperations", false);
                    }
                    else
                    {
                        sessionManager.SetValue("PendingFileRenameOperations", pending);
                    }
                }
            }
        }
    }
}
