using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Microsoft.Win32;
using VimApi;
using Xunit;

namespace VCplus.Tests
{
    /// <summary>
    /// The VI client wrapper (023), the annotation service (034) and its settings window (035), each against a vim25
    /// stand-in of its own on the inventory vcplus-inventory.xml; the settings live in a registry of the test's own.
    /// </summary>
    public class VCplusTests : IDisposable
    {
        private const string Key = "HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\";
        private readonly Vim25Server.Vim25Server server;
        private readonly string url;

        static VCplusTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry"));
        }

        public VCplusTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new Vim25Server.Vim25Server(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vcplus-inventory.xml"), "administrator", "secret");
            server.Start();
            url = "http://127.0.0.1:" + port + "/sdk";
            Registry.SetValue(Key, "VCServer", "http://127.0.0.1");
            Registry.SetValue(Key, "Port", port.ToString());
            Registry.SetValue(Key, "Username", "administrator");
            Registry.SetValue(Key, "Password", "secret");
            Registry.SetValue(Key, "MaxDisks", 2);
            Registry.SetValue(Key, "Frequency", 90);
            Registry.SetValue(Key, "SyncDisplayName_and_HostName", 1);
        }

        public void Dispose()
        {
            server.Stop();
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\VCplus", false);
        }

        private int Count(string action)
        {
            return server.Actions.Count(a => a.StartsWith(action + " "));
        }

        /// <summary>
        /// The custom fields of every VM, read back through the client wrapper: VM name, field name, value.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> Fields()
        {
            VIClient.VIClient client = new VIClient.VIClient();
            client.CreateServiceRef("ServiceInstance");
            client.Connect(url, "administrator", "secret");
            CustomFieldDef[] defs = (CustomFieldDef[])client.GetDynamicProperty(client.GetServiceContent().customFieldsManager, "field")[0].propSet[0].val;
            Dictionary<string, Dictionary<string, string>> fields = new Dictionary<string, Dictionary<string, string>>();
            foreach (ObjectContent vm in client.GetVMList())
            {
                CustomFieldValue[] values = (CustomFieldValue[])client.GetDynamicProperty(vm.obj, "customValue")[0].propSet[0].val;
                fields[(string)vm.propSet.First(p => p.name == "config.name").val] = values.ToDictionary(v => defs.First(d => d.key == v.key).name, v => ((CustomFieldStringValue)v).value);
            }
            client.Disconnect();
            return fields;
        }

        [Fact]
        public void ClientConnectsListsTheVmsReadsAPropertyAndDisconnects()
        {
            VIClient.VIClient client = new VIClient.VIClient();
            client.CreateServiceRef("ServiceInstance");
            client.Connect(url, "administrator", "secret");

            ObjectContent[] vms = client.GetVMList();
            Assert.Equal(new[] { "web01", "db01", "app01", "tpl01" }, vms.Select(vm => vm.propSet.First(p => p.name == "config.name").val));
            Assert.Equal(4096, ((VirtualHardware)vms[0].propSet.First(p => p.name == "config.hardware").val).memoryMB);
            Assert.Equal("db-prod-01", ((GuestInfo)client.GetDynamicProperty(vms[1].obj, "guest")[0].propSet[0].val).hostName);

            client.Disconnect();
            Assert.Null(client.GetSession());
            Assert.Equal(1, Count("Logout"));
        }

        [Fact]
        public void ClientConnectsAgainAfterAFailedLogin()
        {
            VIClient.VIClient client = new VIClient.VIClient();
            client.CreateServiceRef("ServiceInstance");
            Assert.Throws<SoapException>(() => client.Connect(url, "administrator", "wrong"));

            client.Connect(url, "administrator", "secret");
            Assert.Equal(4, client.GetVMList().Length);
            client.Disconnect();
        }

        [Fact]
        public void ClientAcceptsOnlyCertificatesWithoutErrors()
        {
            new VIClient.VIClient().CreateServiceRef("ServiceInstance");
            RemoteCertificateValidationCallback check = ServicePointManager.ServerCertificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback = null;
            Assert.True(check(null, null, null, SslPolicyErrors.None));
            Assert.False(check(null, null, null, SslPolicyErrors.RemoteCertificateChainErrors));
            Assert.False(check(null, null, null, SslPolicyErrors.RemoteCertificateNameMismatch));
        }

        [Fact]
        public void ServiceWritesTheFactsOfEveryVmAtStartAndAgainOnItsTimer()
        {
            global::VCplus.VCplus service = new global::VCplus.VCplus();
            System.Timers.Timer timer = null;
            try
            {
                typeof(global::VCplus.VCplus).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { new string[0] });
                timer = (System.Timers.Timer)typeof(global::VCplus.VCplus).GetField("timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
                Assert.Equal(90 * 60000, timer.Interval);
                Assert.Equal(4, Count("AddCustomFieldDef"));

                // The rename is not awaited: the server has run it a second later.
                Thread.Sleep(1100);
                Dictionary<string, Dictionary<string, string>> fields = Fields();
                // db01 takes its guest host name; the template keeps its own.
                Assert.Equal(new[] { "web01", "db-prod-01", "app01", "tpl01" }, fields.Keys);
                Assert.Equal("C:\\ 20480 MB (61440 MB)", fields["web01"]["DiskFree [1]"]);
                Assert.Equal("D:\\ 51200 MB (102400 MB)", fields["web01"]["DiskFree [2]"]);
                Assert.Equal("Yes", fields["web01"]["Snapshot"]);
                // 3 MB and 1.5 MB of delta files; the disks and the .vmx beside them do not count.
                Assert.Equal("4 MB", fields["web01"]["Delta Size"]);
                Assert.Equal("Nope", fields["db-prod-01"]["Snapshot"]);
                Assert.False(fields["db-prod-01"].ContainsKey("Delta Size"));
                // MaxDisks 2: the third guest disk is not written.
                Assert.Equal(new[] { "DiskFree [1]", "DiskFree [2]", "Snapshot", "Delta Size" }, fields["app01"].Keys);
                Assert.Equal("0 MB", fields["app01"]["Delta Size"]);

                Registry.SetValue(Key, "SyncDisplayName_and_HostName", 0);
                int reconfigs = Count("ReconfigVM_Task");
                int logins = Count("Login");
                typeof(global::VCplus.VCplus).GetMethod("timer_Elapsed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { null, null });
                Assert.Equal(4, Count("AddCustomFieldDef"));
                Assert.Equal(reconfigs, Count("ReconfigVM_Task"));
                Assert.Equal(logins + 1, Count("Login"));
            }
            finally
            {
                if (timer != null)
                    timer.Stop();
            }
        }

        [Fact]
        public void AWrongPasswordEndsThePassBeforeAnyField()
        {
            Registry.SetValue(Key, "Password", "wrong");
            TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => typeof(global::VCplus.VCplus).Assembly.GetType("VCplus.MainService").GetMethod("Runupdate").Invoke(null, null));

            Assert.IsType<SoapException>(e.InnerException);
            Assert.Contains("incorrect user name or password", e.InnerException.Message);
            Assert.Equal(0, Count("AddCustomFieldDef"));
        }

        [Fact]
        public void ServiceInstallsAsVCplusUnderLocalSystem()
        {
            string program = typeof(global::VCplus.VCplus).Assembly.Location;
            System.Configuration.Install.ManagedInstallerClass.InstallHelper(new[] { program });
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\VCplus"))
                {
                    Assert.Equal("\"" + program + "\"", key.GetValue("ImagePath"));
                    Assert.Equal("LocalSystem", key.GetValue("ObjectName"));
                    Assert.Equal("VCplus add extra information in VirtualCenter", key.GetValue("Description"));
                }
            }
            finally
            {
                System.Configuration.Install.ManagedInstallerClass.InstallHelper(new[] { "/u", program });
            }
            Assert.Null(Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\VCplus"));
        }

        /// <summary>
        /// Runs the body on a UI thread with the settings window shown (its default instance, which the test pass logs to).
        /// </summary>
        private static void WithWindow(Action<Form> body)
        {
            Exception failure = null;
            Thread thread = new Thread(delegate()
            {
                try
                {
                    Type project = typeof(VCplus_Control.Form1).Assembly.GetType("VCplus_Control.My.MyProject");
                    object forms = project.GetField("Forms", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                    using (Form form = (Form)forms.GetType().GetProperty("Form1").GetValue(forms, null))
                    {
                        form.Show();
                        Application.DoEvents();
                        body(form);
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception("UI thread failed", failure);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void WindowShowsTheSettingsAndSavesThem()
        {
            WithWindow(form =>
            {
                Assert.Equal("http://127.0.0.1", Find<TextBox>(form, "VCserver").Text);
                Assert.Equal("secret", Find<TextBox>(form, "VCpassword").Text);
                Assert.Equal(1, Find<NumericUpDown>(form, "hours").Value);
                Assert.Equal(30, Find<NumericUpDown>(form, "minutes").Value);
                Assert.Equal(2, Find<TrackBar>(form, "TrackBar1").Value);
                Assert.True(Find<CheckBox>(form, "VCsync").Checked);

                Find<TextBox>(form, "VCpassword").Text = "changed";
                Find<TrackBar>(form, "TrackBar1").Value = 5;
                Find<CheckBox>(form, "VCsync").Checked = false;
                Find<NumericUpDown>(form, "hours").Value = 0;
                Find<NumericUpDown>(form, "minutes").Value = 0;
                // No time apart is one minute apart.
                Assert.Equal(1, Find<NumericUpDown>(form, "minutes").Value);
                Find<NumericUpDown>(form, "hours").Value = 2;
                Find<Button>(form, "Button2").PerformClick();

                Assert.Equal("Settings saved", Find<ListBox>(form, "log").Items.Cast<object>().Last());
            });
            Assert.Equal(121, Registry.GetValue(Key, "Frequency", null));
            Assert.Equal(5, Registry.GetValue(Key, "MaxDisks", null));
            Assert.Equal(0, Registry.GetValue(Key, "SyncDisplayName_and_HostName", null));
            Assert.Equal("changed", Registry.GetValue(Key, "Password", null));
        }

        [Fact]
        public void WindowTestButtonRunsOnePassWithAVisibleLog()
        {
            WithWindow(form =>
            {
                Find<Button>(form, "Button1").PerformClick();

                string[] log = Find<ListBox>(form, "log").Items.Cast<string>().ToArray();
                Assert.Equal("Trying to connect...", log[0]);
                Assert.Contains("objects found: 4", log);
                Assert.Contains("Need to sync: db-prod-01 -> db01", log);
                Assert.Contains("Found files!", log);
            });
            Thread.Sleep(1100);
            Dictionary<string, Dictionary<string, string>> fields = Fields();
            Assert.Equal("4 MB", fields["web01"]["Delta Size"]);
            Assert.Equal("Nope", fields["db-prod-01"]["Snapshot"]);
        }
    }
}
