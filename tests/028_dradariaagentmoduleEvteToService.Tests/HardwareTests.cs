using Xunit;
using static dradaria.agent.module.EvteToServiceModule.Tests.EvteToFixture;

namespace dradaria.agent.module.EvteToServiceModule.Tests
{
    /// <summary>
    /// The host jobs read through the hosts' CIM servers and health systems: host01 is healthy, host02 (in
    /// maintenance mode) has failures.
    /// </summary>
    [Collection("evteto")]
    public class HardwareTests
    {
        private readonly EvteToFixture evteto;

        public HardwareTests(EvteToFixture evteto)
        {
            this.evteto = evteto;
        }

        [Fact]
        public void FanReportsItsTachReadingHealthAndState()
        {
            string result = evteto.Run(1830, 183, evteto.CimPort1, Password, "Host_UUID=" + Host1, "Fan_Name=Fan 1");
            Assert.Equal("VM183_SPEED=5400\nVM183_HEALTH_STATE=0\nVM183_HEALTH_STATE_DESC=OK\nVM183_STATE=0\nVM183_STATE_DESC=Enabled\n", result);
        }

        [Fact]
        public void FanSpeedInPercentIsRoundedToEvenAndAFailedFanIsAnError()
        {
            Assert.StartsWith("VM183_SPEED_PERCENT=42\n", evteto.Run(1831, 183, evteto.CimPort1, Password, "Host_UUID=" + Host1, "Fan_Name=Fan 2"));
            Assert.Equal("VM183_SPEED=0\nVM183_HEALTH_STATE=2\nVM183_HEALTH_STATE_DESC=CriticalFailure\nVM183_STATE=0\nVM183_STATE_DESC=Enabled\n",
                evteto.Run(1832, 183, evteto.CimPort2, Password, "Host_UUID=" + Host2, "Fan_Name=Fan 1"));
        }

        [Fact]
        public void TemperatureIsTruncatedInCelsiusAndFahrenheit()
        {
            string result = evteto.Run(1840, 184, evteto.CimPort2, Password, "Host_UUID=" + Host2, "TemperatureSensor_ID=System Board 1 Ambient Temp");
            Assert.Equal("VM184_TEMP_C=47\nVM184_STATE=2\nVM184_STATE_DESC=The entity definitely has a problem.\nVM184_TEMP_F=117\n", result);
        }

        [Fact]
        public void PowerSupplyReportsHealthAndEnabledState()
        {
            string result = evteto.Run(1850, 185, evteto.CimPort2, Password, "Host_UUID=" + Host2, "PowerSupply_Name=Power Supply 2");
            Assert.Equal("VM185_STATE=2\nVM185_STATE_DESC=MajorFailure\nVM185_ENABLED=2\nVM185_ENABLED_DESC=Disabled\n", result);
        }

        [Fact]
        public void LogicalDriveReportsTheLunState()
        {
            string result = evteto.Run(1860, 186, evteto.CimPort2, Password, "LogicalDrive_ID=600508b1001c0b2f");
            Assert.Equal("VM186_STATE=1\nVM186_STATE_DESC=Local Stand-in Disk (naa.600508b1001c0b2f): degraded\nVM186_CAPACITY=599932891136\n", result);
        }

        [Fact]
        public void PhysicalDriveReportsTheCimDisk()
        {
            string result = evteto.Run(1870, 187, evteto.CimPort2, Password, "PhysicalDrive_ID=disk.2");
            Assert.Equal("VM187_STATE=2\nVM187_STATE_DESC=Disk 2 on Controller 0, Port 2: CriticalFailure\nVM187_ENABLED=2\nVM187_ENABLED_DESC=Disabled\nVM187_CAPACITY=299966445568\n", result);
        }

        [Fact]
        public void RaidReportsTheTroubledVolumesOfTheController()
        {
            Assert.Equal("VM188_STATE=1\nVM188_STATE_DESC=Logical Volume 0 on Controller 0: DegradedWarning$$$$$\nVM188_ENABLED_STATE=0\nVM188_ENABLED_STATE_DESC=Enabled\n",
                evteto.Run(1880, 188, evteto.CimPort2, Password, "Host_UUID=" + Host2, "RAID_Name=Controller 0 (RAID)"));
            Assert.StartsWith("VM188_STATE=0\nVM188_STATE_DESC=OK\n", evteto.Run(1881, 188, evteto.CimPort1, Password, "Host_UUID=" + Host1, "RAID_Name=Controller 0 (RAID)"));
        }

        [Fact]
        public void NicReportsCimHealthWithLinkSpeed()
        {
            string result = evteto.Run(1890, 189, evteto.CimPort2, Password, "Host_UUID=" + Host2, "NIC_Name=vmnic1");
            Assert.Equal("VM189_STATE=2\nVM189_STATE_DESC=MajorFailure\nVM189_ENABLED=0\nVM189_ENABLED_DESC=Enabled\nVM189_SPEED=1000\nVM189_DUPLEX=0\n", result);
            Assert.Equal("VM189_SPEED=10000\nVM189_DUPLEX=1\n", evteto.Run(1891, 189, evteto.CimPort2, Password, "Host_UUID=" + Host2, "NIC_Name=vmnic5"));
        }

        [Fact]
        public void MaintenanceModeOfTheHost()
        {
            Assert.Equal("VM193_MAINTENANCE_MODE=1\nVM193_MAINTENANCE_MODE_DESC=The host is in maintenance mode.\n",
                evteto.Run(1930, 193, evteto.CimPort2, Password, "Host_UUID=" + Host2));
        }

        [Fact]
        public void DimmStatusListsTheSensorsThatAreNotGreen()
        {
            Assert.Equal("VM195_DIMMSTATUSGREEN=0\nVM195_DIMMSTATUSDESC=Memory Module 2 DIMM B1 - Yellow\n", evteto.Run(1950, 195, evteto.CimPort2, Password, "Host_UUID=" + Host2));
            Assert.Equal("VM195_DIMMSTATUSGREEN=1\nVM195_DIMMSTATUSDESC=No DIMM sensors are reporting errors.\n", evteto.Run(1951, 195, evteto.CimPort1, Password, "Host_UUID=" + Host1));
        }

        [Fact]
        public void UnknownFanIsRetriedUntilTheScanIntervalEnds()
        {
            Assert.Equal("201 No data could be retrieved", evteto.Run(1833, 183, evteto.CimPort1, Password, "Host_UUID=" + Host1, "Fan_Name=Fan 9"));
        }
    }
}
