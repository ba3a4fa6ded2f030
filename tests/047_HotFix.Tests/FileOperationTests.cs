using System;
using System.IO;
using System.Text;
using Cyleno.Backup.WmiServer.Core;
using Microsoft.Win32;
using VmManagedSetupLibRestricted;
using Xunit;

namespace HotFix.Tests
{
    /// <summary>
    /// Replaces a library of an installed product: the installer catalogue (stubs/WindowsInstaller,
    /// MSI_CATALOGUE) names the product's cached package, whose Binary row is updated too, and the
    /// new library is registered for COM (stubs/AssemblyRegistration).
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
            m_wizard.Dispose();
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
            string clsid = @"CLSID\" + typeof(CWmiInstaller).GUID.ToString("B").ToUpperInvariant();
            HotFixOperation op = Create();

            op.Backup();
            op.Install();
            op.Commit();

            Assert.Equal(File.ReadAllBytes(m_source), File.ReadAllBytes(m_target));
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(m_target)));
            Assert.True(PackageHolds("MsiUninstall"));
            Assert.Equal(m_target, op.GetFileToCheck());
            using (RegistryKey server = Registry.ClassesRoot.OpenSubKey(clsid + @"\InprocServer32"))
            {
                Assert.Equal(typeof(CWmiInstaller).FullName, server.GetValue("Class"));
                Assert.EndsWith(Path.GetFileName(m_target), (string)server.GetValue("CodeBase"));
            }
            Registry.ClassesRoot.DeleteSubKeyTree(clsid);
            Registry.ClassesRoot.DeleteSubKeyTree(typeof(CWmiInstaller).FullName);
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
    }
}
