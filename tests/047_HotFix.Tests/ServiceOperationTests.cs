using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using Microsoft.Win32;
using Xunit;

namespace HotFix.Tests
{
    /// <summary>
    /// The service runs under the service control manager stand-in (stubs/ServiceControl): its
    /// image is a script that reports itself running, as a service host does, and then sleeps.
    /// </summary>
    public sealed class ServiceOperationTests : IDisposable
    {
        private const string ServicesKey = @"SYSTEM\CurrentControlSet\Services\";
        private readonly Wizard m_wizard = new Wizard();
        private readonly string m_name = "hfsvc" + new Random().Next(100000);

        public ServiceOperationTests()
        {
            string state = Path.Combine(Path.GetTempPath(), "ServiceControl", m_name + ".state");
            string image = m_wizard.Write("service.sh", "#!/bin/sh\nsleep 0.2\necho \"$$ Running\" > '" + state + "'\nexec sleep 300\n");
            Process.Start(new ProcessStartInfo("chmod", "+x " + image) { UseShellExecute = false }).WaitForExit();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServicesKey + m_name))
            {
                key.SetValue("ImagePath", image);
                key.SetValue("Type", 16, RegistryValueKind.DWord);
                key.SetValue("Start", 2, RegistryValueKind.DWord);
                key.SetValue("ServiceName", m_name);
            }
        }

        public void Dispose()
        {
            using (ServiceController service = new ServiceController(m_name))
            {
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                }
            }
            Registry.LocalMachine.DeleteSubKeyTree(ServicesKey + m_name);
            m_wizard.Dispose();
        }

        private ServiceControllerStatus StartService()
        {
            using (ServiceController service = new ServiceController(m_name))
            {
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                return service.Status;
            }
        }

        private object StartMode
        {
            get { return Registry.LocalMachine.OpenSubKey(ServicesKey + m_name).GetValue("Start"); }
        }

        private ServiceControllerStatus Status
        {
            get { return new ServiceController(m_name).Status; }
        }

        [Fact]
        public void BackupStopsAndDisablesTheServiceAndCommitRestoresAndStartsIt()
        {
            Assert.Equal(ServiceControllerStatus.Running, StartService());
            HotFixOperation op = m_wizard.Create("087_HotFix.dll", "ServiceOperation", m_name);

            op.Backup();
            Assert.Equal(ServiceControllerStatus.Stopped, Status);
            Assert.Equal(4, StartMode);

            op.Install();
            op.Commit();
            Assert.Equal(ServiceControllerStatus.Running, Status);
            Assert.Equal(2, StartMode);
            Assert.Equal(m_name, op.GetObjectName());
        }

        [Fact]
        public void AServiceThatWasStoppedIsOnlyEnabledAgainOnRollback()
        {
            HotFixOperation op = m_wizard.Create("087_HotFix.dll", "ServiceOperation", m_name);

            op.Backup();
            Assert.Equal(4, StartMode);
            op.Install();
            op.Rollback();

            Assert.Equal(ServiceControllerStatus.Stopped, Status);
            Assert.Equal(2, StartMode);
        }
    }
}
