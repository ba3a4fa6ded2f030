using System;
using System.IO;
using Xunit;

namespace HotFix.Tests
{
    /// <summary>
    /// The cache is Mono's, reached through the stand-in in stubs/AssemblyRegistration; the test
    /// points it at a cache of its own (MONO_GAC_PREFIX). The library is a strong-named one of
    /// the test runner's.
    /// </summary>
    public sealed class GACOperationTests : IDisposable
    {
        private readonly Wizard m_wizard = new Wizard();
        private readonly string m_target;
        private readonly string m_cache;

        public GACOperationTests()
        {
            m_cache = Path.Combine(m_wizard.Folder, "gac", "lib", "mono", "gac", "xunit.abstractions");
            Environment.SetEnvironmentVariable("MONO_GAC_PREFIX", Path.Combine(m_wizard.Folder, "gac"));
            m_target = Path.Combine(m_wizard.Folder, "product", "xunit.abstractions.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(m_target));
            File.Copy(Path.Combine(Wizard.BinFolder, "xunit.abstractions.dll"), m_target);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MONO_GAC_PREFIX", null);
            m_wizard.Dispose();
        }

        [Fact]
        public void InstallPutsTheNewFileIntoTheCache()
        {
            HotFixOperation op = m_wizard.Create("015_HotFix.dll", "GACOperation", m_target, true);

            op.Backup();
            op.Install();
            op.Commit();

            Assert.True(m_wizard.Logged("Assembly has been successfully registered in GAC."));
            Assert.Single(Directory.GetFiles(m_cache, "xunit.abstractions.dll", SearchOption.AllDirectories));
        }

        [Fact]
        public void RollbackRegistersTheBackupAgain()
        {
            File.Copy(m_target, m_target + ".backup");
            HotFixOperation op = m_wizard.Create("015_HotFix.dll", "GACOperation", m_target, true);

            op.Backup();
            op.Install();
            op.Rollback();

            Assert.True(m_wizard.Logged("New assembly has been successfully removed from GAC."));
            Assert.True(m_wizard.Logged("Old assembly has been successfully registered in GAC."));
            Assert.Single(Directory.GetFiles(m_cache, "xunit.abstractions.dll", SearchOption.AllDirectories));
        }

        [Fact]
        public void AnAssemblyOutsideTheCacheIsSkippedUnlessForced()
        {
            HotFixOperation op = m_wizard.Create("015_HotFix.dll", "GACOperation", m_target);

            op.Backup();
            op.Install();

            Assert.False(Directory.Exists(m_cache));
        }
    }
}
