using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VmManagedSetupLibRestricted;
using VmSetupHelpLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VmSetupHelpLib.Tests
{
    /// <summary>
    /// The custom-action host's part: a package with a Property table, an installer session opened
    /// on it without user interface (stubs/WindowsInstaller, session log in MSI_LOG), and the
    /// session handle handed to the callback.
    /// </summary>
    public sealed class SetupHelpTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "setuphelp-" + Guid.NewGuid().ToString("N"));
        private readonly string m_log;
        private readonly IntPtr m_session;

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiSetInternalUI(int level, IntPtr window);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiOpenPackageW(string path, out IntPtr session);
        [DllImport("msi.dll")]
        private static extern uint MsiCloseHandle(IntPtr handle);

        public SetupHelpTests()
        {
            Directory.CreateDirectory(m_folder);
            string package = Path.Combine(m_folder, "setup.msi");
            using (VmMsiDatabase db = new VmMsiDatabase(package, 3))
            {
                new VmMsiView(db, "CREATE TABLE `Property` (`Property` CHAR(72) NOT NULL, `Value` LONGCHAR NOT NULL PRIMARY KEY `Property`)", true).Dispose();
                new VmMsiView(db, "INSERT INTO `Property` (`Property`, `Value`) VALUES ('ProductName', 'Demo Product')", true).Dispose();
                db.Commit();
            }
            m_log = Path.Combine(m_folder, "setup.log");
            Environment.SetEnvironmentVariable("MSI_LOG", m_log);
            MsiSetInternalUI(2, IntPtr.Zero);
            Assert.Equal(0u, MsiOpenPackageW(package, out m_session));
        }

        public void Dispose()
        {
            MsiCloseHandle(m_session);
            Environment.SetEnvironmentVariable("MSI_LOG", null);
            Directory.Delete(m_folder, true);
        }

        private VmCallback Callback()
        {
            VmCallback callback = new VmCallback();
            callback.SetMsiHandle(m_session.ToInt32());
            return callback;
        }

        [Fact]
        public void TheCallbackReadsAndSetsSessionPropertiesAndAnswersASilentQuestionWithItsDefault()
        {
            VmCallback callback = Callback();

            callback.SetProperty("INSTALLDIR", "/opt/demo");

            Assert.Equal("Demo Product", callback.GetProperty("ProductName"));
            Assert.Equal("/opt/demo", callback.GetProperty("INSTALLDIR"));
            Assert.Equal(DialogResult.No, callback.ShowQuestion("Keep the settings?", DialogResult.No));
            Assert.Contains("Message 0x03000024: Keep the settings?", File.ReadAllText(m_log));
        }

        [Fact]
        public void TheLogLineIsEscapedForTheInstallerLog()
        {
            Callback().WriteLog("Copied 100% of [1] to {dir}");

            Assert.Equal("Copied 100%% of <1> to {dir}\n", File.ReadAllText(m_log));
        }

        [Fact]
        public void TheOutOfProcessCallbackLogsAndAsksThroughTheProxy()
        {
            VmCallbackRPC callback = new VmCallbackRPC();
            callback.SetMsiHandle(m_session.ToInt32());

            callback.WriteLog("Step [2] done");

            Assert.Equal(DialogResult.Yes, callback.ShowQuestion("Keep the settings?", DialogResult.Yes));
            Assert.Equal("Step <2> done\nMessage 0x03000024: Keep the settings?\n", File.ReadAllText(m_log));
        }

        [Fact]
        public void TheSerializerGivesTheMembersBackInOrderFromItsProtectedBytes()
        {
            VmSerializator writer = new VmSerializator();
            string name = "backup server";
            int port = 9392;
            bool secure = true;
            writer.SerializeMember(ref name);
            writer.SerializeMember(ref port);
            writer.SerializeMember(ref secure);
            byte[] data;
            writer.GetBytes(out data);

            VmSerializator reader = new VmSerializator();
            reader.SetMode(true);
            reader.SetBytes(data);
            string name2 = null;
            int port2 = 0;
            bool secure2 = false;
            reader.SerializeMember(ref name2);
            reader.SerializeMember(ref port2);
            reader.SerializeMember(ref secure2);

            Assert.Equal(name, name2);
            Assert.Equal(port, port2);
            Assert.True(secure2);
            Assert.DoesNotContain("backup server", System.Text.Encoding.Unicode.GetString(data));
        }
    }
}
