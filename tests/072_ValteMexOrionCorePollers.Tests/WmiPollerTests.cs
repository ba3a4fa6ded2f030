using System;
using System.IO;
using System.Net;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Pollers.Cpu;
using ValteMex.Orion.Core.Pollers.Memory;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Core.Pollers.Node.Settings;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;
using Xunit;

namespace ValteMex.Orion.Core.Pollers.Tests
{
    /// <summary>The WMI pollers on the WMI stand-in, with the node repository of examples/wmi-node.xml.</summary>
    public class WmiPollerTests : IDisposable
    {
        private readonly string repository = Path.Combine(Path.GetTempPath(), "wmi-node-" + Guid.NewGuid().ToString("N") + ".xml");

        public WmiPollerTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wmi-node.xml"), repository);
            Environment.SetEnvironmentVariable("WMI_REPOSITORY", repository);
        }

        public void Dispose()
        {
            File.Delete(repository);
        }

        private static PollerResultBase Poll(string pollerType, PollerSettingsBase settings = null, string password = "secret")
        {
            GC.KeepAlive(typeof(CorePollersPluginInfo));
            var poller = PollerFactory.GetInstance().CreatePoller(pollerType);
            return poller.DoPoll(new WmiGlobalSettings(), new WmiSettings { TargetIP = IPAddress.Loopback }, settings ?? new PollerSettingsBase(),
                new UsernamePasswordCredential { Username = "admin", Password = password });
        }

        [Fact]
        public void CpuLoadPerProcessorWithoutTotal()
        {
            var result = (MultiCoreCpuLoadResult)Poll("N.Cpu.WMI.Windows");

            Agents.AssertSuccess(result);
            Assert.Equal(new[] { 30, 50 }, result.CpuLoad.ToArray());
        }

        [Fact]
        public void PhysicalMemoryInBytes()
        {
            var result = (BasicMemoryResult)Poll("N.Memory.WMI.Windows");

            Assert.Equal(8589934592d, result.TotalMemory);
            Assert.Equal(6442450944d, result.UsedMemory);
        }

        [Fact]
        public void NodeDetailsAndUptime()
        {
            var details = (WinNodeDetailsResult)Poll("N.Details.WMI.Generic", new NodeDetailsPollerSettings(true));
            var uptime = (WinNodeUptimeResult)Poll("N.Uptime.WMI.Generic");

            Agents.AssertSuccess(details);
            Assert.Equal("WINNODE", details.SysName);
            Assert.Equal(new Version(6, 1, 7601), details.Version);
            Assert.Contains("001A2B3C4D5E", details.MAC);
            Assert.Equal(TimeSpan.FromDays(1), uptime.LocalTime - uptime.LastBoot);
        }

        [Fact]
        public void VolumeDetailsFindTheDiskByCaption()
        {
            var result = (VolumeWmiDetailsResult)Poll("V.Details.WMI.Windows", new WmiVolumePollerSetting { Caption = "C:" });

            Assert.True(result.VolumeFound);
            Assert.Equal("FixedDisk", result.VolumeType);
        }

        [Fact]
        public void MountPointStatisticsFindTheVolumeByItsPath()
        {
            var result = (VolumeWmiStatisticsResult)Poll("V.Statistics.WMI.MountPoint", new WmiVolumePollerSetting { Caption = @"C:\Data\", VolumeSerialNumber = "1A2B3C4E" });

            Assert.Equal(53687091200UL, result.Size);
            Assert.Equal(32212254720UL, result.UsedSpace);
        }

        [Fact]
        public void HostGivesVolumePollersAndInventoryTheirSettingsType()
        {
            var details = Agents.Host("N.Details.WMI.Generic", "127.0.0.1", "admin:secret", "CollectMAC=true");
            var volume = Agents.Host("V.Details.WMI.Windows", "127.0.0.1", "admin:secret", "Caption=C:");
            var inventory = Agents.Host("VolumesWmiInventory", "127.0.0.1", "admin:secret");

            Assert.Contains("Domain: example.local", details);
            Assert.Contains("VolumeFound: True", volume);
            Assert.Contains("  - V.Status.WMI.Windows", inventory);
        }

        [Fact]
        public void WrongPasswordIsReported()
        {
            var result = Poll("N.Cpu.WMI.Windows", password: "wrong");

            Assert.Equal(ResultState.Failed, result.Outcome);
            Assert.Equal(0x80070005u, result.Error.ErrorNumber);
        }
    }
}
