using System.Linq;
using EvteTo;
using Xunit;
using static dradaria.agent.module.EvteToServiceModule.Tests.EvteToFixture;

namespace dradaria.agent.module.EvteToServiceModule.Tests
{
    /// <summary>
    /// The jobs on the vim25 API (performance, guests, licence, connectivity), the error answers, and the object
    /// model's own jobs that no task reaches.
    /// </summary>
    [Collection("evteto")]
    public class HostTests
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(HostTests));
        private readonly EvteToFixture evteto;

        public HostTests(EvteToFixture evteto)
        {
            this.evteto = evteto;
        }

        [Fact]
        public void CpuAndMemoryUsageAreAveragedOverTheScanInterval()
        {
            Assert.Equal("CPU_USAGE=1570\n", evteto.Run(1900, 190, evteto.CimPort1, Password, "Host_UUID=" + Host1));
            Assert.Equal("MEMORY_USAGE=4250\n", evteto.Run(1910, 191, evteto.CimPort1, Password, "Host_UUID=" + Host1));
        }

        [Fact]
        public void PowerConsumptionReportsPolicyTechnologyAndUsage()
        {
            Assert.Equal("VM251_POWER_POLICY=Balanced\nVM251_POWER_TECHNOLOGY=ACPI P-states\nVM251_POWER_USAGE=209\n",
                evteto.Run(2510, 251, evteto.CimPort1, Password, "Host_UUID=" + Host1));
        }

        [Fact]
        public void GuestStatusFoundByNameOnItsHost()
        {
            string result = evteto.Run(2500, 250, evteto.CimPort1, Password, "Host_UUID=" + Host1, "Guest_ID=web01");
            Assert.StartsWith("VM250_GUEST_STATUS=6\nVM250_GUEST_STATUS_DESC=Guest is running normally (powered on).\nVM250_TOOLS_STATUS=0\n", result);
            Assert.Contains("VM250_TOOLS_RUNNING=1\n", result);
            Assert.Contains("VM250_CPU_SHARES=2000\nVM250_CPU_RESERVED=500\nVM250_CPU_LIMIT=Unlimited\n", result);
            Assert.Contains("VM250_CPU_Count=2\nVM250_DISK_SHARES=2000\n", result);
            Assert.Contains("VM250_DISK_PROVISIONED_SPACE=171798691840\nVM250_DISK_USED=96636764160\nVM250_DISK_USAGE=56\n", result);
            Assert.Contains("VM250_MEMORY_SHARES=40960\nVM250_MEMORY_PROVISIONED=4096\nVM250_MEMORY_LIMIT=8192\nVM250_MEMORY_RESERVED=0\n", result);
            Assert.Contains("VM250_CPU_CONSUMED=620 (MHz)\n", result);
            Assert.Contains("VM250_GUESTNETRECEIVED=112640\n", result);
        }

        [Fact]
        public void GuestWithoutToolsIsReportedByItsPowerStateAndOneFoundByBiosUuid()
        {
            Assert.StartsWith("VM250_GUEST_STATUS=2\nVM250_GUEST_STATUS_DESC=Guest is not running (powered off).\nVM250_TOOLS_STATUS=2\n",
                evteto.Run(2501, 250, evteto.CimPort1, Password, "Host_UUID=" + Host1, "Guest_ID=old01"));
            Assert.Contains("VM250_TOOLS_STATUS=1\nVM250_TOOLS_STATUS_DESC=EvteTo Tools is installed but the version is not current.\n",
                evteto.Run(2502, 250, evteto.CimPort2, Password, "Host_UUID=" + Host2, "Guest_ID=web02", "Guest_BIOS_UUID=4210aa01-0000-0000-0000-000000000002"));
            // A BIOS UUID of another guest gives no data rather than that guest's.
            Assert.Equal("201 No data could be retrieved",
                evteto.Run(2503, 250, evteto.CimPort2, Password, "Host_UUID=" + Host2, "Guest_ID=db01", "Guest_BIOS_UUID=4210aa01-0000-0000-0000-000000000002"));
        }

        [Fact]
        public void LicensingReportsTheServersLicence()
        {
            Assert.Equal("VM194_LICENSED=1\nVM194_LICENSE_NAME=Standard\nVM194_PRODUCT=vim25 stand-in server 7.0.2\n", evteto.Run(1940, 194, evteto.CimPort1, Password));
        }

        [Fact]
        public void DatastoreAndUnknownServicesHaveNoScanOfTheirOwn()
        {
            Assert.Equal("201 No data could be retrieved", evteto.Run(1920, 192, evteto.CimPort1, Password, "DataStore_ID=ds01"));
            Assert.Equal("201 No data could be retrieved", evteto.Run(1990, 199, evteto.CimPort1, Password));
        }

        [Fact]
        public void ConnectivityTestsBothPortsAndSessions()
        {
            string result = evteto.Run(2520, 252, evteto.CimPort1, Password);
            Assert.Equal("VM252_CIM_PORT=" + evteto.CimPort1 + "\nVM252_CIM_PORT_OK=1\nVM252_CIM_PORT_OK_DESC=Connection test succeeded.\n"
                + "VM252_WEB_PORT=" + evteto.WebPort + "\nVM252_WEB_PORT_OK=1\nVM252_WEB_PORT_OK_DESC=Connection test succeeded.\n", result);
            Assert.Contains("CIM host-10 EnumerateInstances", evteto.Actions);
        }

        [Fact]
        public void WrongPasswordGivesNoDataAndFailsTheCimSession()
        {
            Assert.Equal("201 No data could be retrieved", evteto.Run(1834, 183, evteto.CimPort1, "wrong", "Host_UUID=" + Host1, "Fan_Name=Fan 1"));
            Assert.Contains("VM252_CIM_PORT_OK=0\nVM252_CIM_PORT_OK_DESC=Unable to establish CIM session with ESX server: ", evteto.Run(2521, 252, evteto.CimPort1, "wrong"));
        }

        [Fact]
        public void MissingParametersAreReportedInOrder()
        {
            Assert.Equal("102 AG_ERR_EVTETO_005 ", evteto.Run(1835, 183, evteto.CimPort1, Password, "Fan_Name=Fan 1"));
            Assert.Equal("102 AG_ERR_EVTETO_009 ", evteto.Run(1861, 186, evteto.CimPort1, Password));
        }

        [Fact]
        public void SessionsAreCachedByTheirParametersAndKeepTheShortestLifetime()
        {
            IVMwareSession first = AdminProxy.GetEvteToSession(new EvteToSessionParams("tests", 10, "127.0.0.1", User, Password, evteto.WebPort, true, new[] { evteto.CimPort1 }, Log), Log);
            IVMwareSession again = AdminProxy.GetEvteToSession(new EvteToSessionParams("tests", 5, "127.0.0.1", User, Password, evteto.WebPort, true, new[] { evteto.CimPort1 }, Log), Log);
            Assert.Same(first, again);
            Assert.Equal(5, first.SessionParams.CacheLifeTime);
            Assert.True(first.GetServiceInstance().IsCimEnabled);
            Assert.Equal("embeddedHost", first.GetServiceInstance().ProductLineId);
        }

        [Fact]
        public void AFailedConnectionIsNotKeptForTheNextCall()
        {
            var parameters = new EvteToSessionParams("tests", 10, "127.0.0.1", User, Password, FreePort(), true, new[] { evteto.CimPort1 }, Log);
            var failed = AdminProxy.GetEvteToSession(parameters, Log);
            Assert.Null(failed.GetServiceInstance());
            Assert.NotSame(failed, AdminProxy.GetEvteToSession(parameters, Log));
        }

        [Fact]
        public void InventoryTreeAndOrphanedGuests()
        {
            IServiceInstance server = AdminProxy.GetEvteToSession(new EvteToSessionParams("tests", 10, "127.0.0.1", User, Password, evteto.WebPort, true, new[] { evteto.CimPort1 }, Log), Log).GetServiceInstance();
            string tree = string.Join("\n", server.GetTreeNodes(EvteToTreeView.HostsAndClusters).Select(n => n.Type + " " + n.Name + " < " + n.ParentName));
            Assert.Equal("Server 127.0.0.1 < \nDatacenter Lab < 127.0.0.1\nHostSystem host01.lab.local < Lab\nVirtualMachine web01 < host01.lab.local\n"
                + "VirtualMachine old01 < host01.lab.local\nVirtualMachine lost01 < host01.lab.local\nHostSystem host02.lab.local < Lab\n"
                + "VirtualMachine web02 < host02.lab.local\nVirtualMachine db01 < host02.lab.local", tree);
            Assert.Equal(new[] { "lost01" }, server.GetOrphanedGuestsForHost(Host1));
        }
    }
}
