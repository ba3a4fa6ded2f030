using System;
using System.Linq;
using System.Threading;
using System.Web.Services.Protocols;
using VimApi;
using Xunit;

namespace VimApi.Tests
{
    [Collection("vim25")]
    public class VimServiceTests
    {
        private readonly VimServer _server;

        public VimServiceTests(VimServer server)
        {
            _server = server;
        }

        private static ManagedObjectReference Vm(string id)
        {
            return new ManagedObjectReference { type = "VirtualMachine", Value = id };
        }

        [Fact]
        public void SessionLogsInReadsTheTimeAndEndsWithLogout()
        {
            ServiceContent content;
            VimService service = _server.Connect(out content);
            Assert.Equal("7.0.2", content.about.version);
            Assert.InRange(service.CurrentTime(VimServer.ServiceInstance), DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));

            service.Logout(content.sessionManager);

            SoapException e = Assert.Throws<SoapException>(() => VimServer.Read(service, content, content.rootFolder, "name"));
            Assert.Contains("NotAuthenticated", e.Detail.OuterXml);
        }

        [Fact]
        public void WrongPasswordGivesTheLoginFault()
        {
            ServiceContent content;
            SoapException e = Assert.Throws<SoapException>(() => _server.Connect(out content, "wrong"));
            Assert.Contains("incorrect user name or password", e.Message);
            Assert.Contains("InvalidLogin", e.Detail.OuterXml);
        }

        [Fact]
        public void TraversalFromTheRootFolderListsEveryVmAndPagesWithAToken()
        {
            ServiceContent content;
            VimService service = _server.Connect(out content);
            TraversalSpec toVmFolder = new TraversalSpec { type = "Datacenter", path = "vmFolder", selectSet = new[] { new SelectionSpec { name = "traverseChild" } } };
            TraversalSpec children = new TraversalSpec { name = "traverseChild", type = "Folder", path = "childEntity", selectSet = new SelectionSpec[] { new SelectionSpec { name = "traverseChild" }, toVmFolder } };
            PropertyFilterSpec spec = new PropertyFilterSpec
            {
                propSet = new[] { new PropertySpec { type = "VirtualMachine", pathSet = new[] { "config.uuid", "guest" } } },
                objectSet = new[] { new ObjectSpec { obj = content.rootFolder, skip = true, skipSpecified = true, selectSet = new SelectionSpec[] { children } } }
            };

            ObjectContent[] vms = service.RetrieveProperties(content.propertyCollector, new[] { spec });

            Assert.Equal(new[] { "vm-100", "vm-101" }, vms.Select(v => v.obj.Value).OrderBy(v => v));
            GuestInfo guest = (GuestInfo)vms.First(v => v.obj.Value == "vm-100").propSet.First(p => p.name == "guest").val;
            Assert.Equal(new[] { "C:\\", "D:\\" }, guest.disk.Select(d => d.diskPath));
            string uuid = (string)vms.First(v => v.obj.Value == "vm-101").propSet.First(p => p.name == "config.uuid").val;
            Assert.Equal("vm-101", service.FindByUuid(content.searchIndex, null, uuid, true, false, false).Value);
            Assert.Equal("vm-101", service.FindByIp(content.searchIndex, null, "192.168.10.12", true).Value);
            Assert.Null(service.FindByIp(content.searchIndex, null, "192.168.10.99", true));

            RetrieveResult first = service.RetrievePropertiesEx(content.propertyCollector, new[] { spec }, new RetrieveOptions { maxObjects = 1, maxObjectsSpecified = true });
            RetrieveResult rest = service.ContinueRetrievePropertiesEx(content.propertyCollector, first.token);
            Assert.Single(first.objects);
            Assert.Single(rest.objects);
            Assert.Null(rest.token);
        }

        [Fact]
        public void ReconfigTaskIsPolledUntilTheRenameIsSeen()
        {
            ServiceContent content;
            VimService service = _server.Connect(out content);
            ManagedObjectReference task = service.ReconfigVM_Task(Vm("vm-101"), new VirtualMachineConfigSpec { name = "db01-renamed" });

            Assert.Equal(TaskInfoState.running, ((TaskInfo)VimServer.Read(service, content, task, "info")).state);
            TaskInfo info = VimServer.Wait(service, content, task);

            Assert.Equal(TaskInfoState.success, info.state);
            Assert.Equal("db01-renamed", VimServer.Read(service, content, Vm("vm-101"), "name"));
            Assert.Equal("db01-renamed", VimServer.Read(service, content, Vm("vm-101"), "config.name"));
        }

        [Fact]
        public void DatastoreSearchTaskReturnsTheMatchingFiles()
        {
            ServiceContent content;
            VimService service = _server.Connect(out content);
            ManagedObjectReference env = (ManagedObjectReference)VimServer.Read(service, content, Vm("vm-100"), "environmentBrowser");
            ManagedObjectReference browser = (ManagedObjectReference)VimServer.Read(service, content, env, "datastoreBrowser");
            VirtualMachineConfigInfo config = (VirtualMachineConfigInfo)VimServer.Read(service, content, Vm("vm-100"), "config");

            ManagedObjectReference task = service.SearchDatastore_Task(browser, config.files.snapshotDirectory, new HostDatastoreBrowserSearchSpec { matchPattern = new[] { "*-delta.vmdk" } });
            TaskInfo info = VimServer.Wait(service, content, task);

            HostDatastoreBrowserSearchResults result = (HostDatastoreBrowserSearchResults)info.result;
            Assert.Equal(new[] { 3145728L, 1048576L }, result.file.Select(f => f.fileSize));

            TaskInfo failed = VimServer.Wait(service, content, service.SearchDatastore_Task(browser, "[other] web01", null));
            Assert.Equal(TaskInfoState.error, failed.state);
        }

        [Fact]
        public void CustomFieldIsDefinedOnceAndItsValueIsReadBack()
        {
            ServiceContent content;
            VimService service = _server.Connect(out content);
            CustomFieldDef def = service.AddCustomFieldDef(content.customFieldsManager, "Delta Size");

            service.SetField(content.customFieldsManager, Vm("vm-100"), def.key, "3 MB");
            service.SetField(content.customFieldsManager, Vm("vm-100"), def.key, "4 MB");

            CustomFieldValue[] values = (CustomFieldValue[])VimServer.Read(service, content, Vm("vm-100"), "customValue");
            Assert.Equal("4 MB", ((CustomFieldStringValue)values.Single(v => v.key == def.key)).value);
            Assert.Contains((CustomFieldDef[])VimServer.Read(service, content, content.customFieldsManager, "field"), f => f.name == "Delta Size");
            Assert.Throws<SoapException>(() => service.AddCustomFieldDef(content.customFieldsManager, "Delta Size", null, null, null));
        }

        [Fact]
        public void PerformanceCountersAndSamplesAreRead()
        {
            ServiceContent content;
            VimService service = _server.Connect(out content);
            PerfCounterInfo[] counters = (PerfCounterInfo[])VimServer.Read(service, content, content.perfManager, "perfCounter");
            PerfCounterInfo cpu = counters.Single(c => c.groupInfo.key == "cpu" && c.nameInfo.key == "usage" && c.rollupType == PerfSummaryType.average);

            PerfEntityMetricBase[] metrics = service.QueryPerf(content.perfManager, new[]
            {
                new PerfQuerySpec { entity = Vm("vm-100"), maxSample = 3, maxSampleSpecified = true, intervalId = 20, intervalIdSpecified = true, metricId = new[] { new PerfMetricId { counterId = cpu.key, instance = "" } } }
            });

            PerfEntityMetric metric = (PerfEntityMetric)metrics.Single();
            Assert.Equal(3, metric.sampleInfo.Length);
            Assert.Equal(3, ((PerfMetricIntSeries)metric.value.Single()).value.Length);
        }

        [Fact]
        public void VersionPinnedCallRewritesTheActionOnlyInsideItsScope()
        {
            ServiceContent content;
            VimService service = _server.Connect(out content);
            service.DoVersionedInvoke(new Version(6, 7), () => service.CurrentTime(VimServer.ServiceInstance));
            string pinned = _server.Server.Actions.Last();
            service.DoVersionedInvoke(new Version(8, 0), () => service.CurrentTime(VimServer.ServiceInstance));
            string capped = _server.Server.Actions.Last();
            service.CurrentTime(VimServer.ServiceInstance);
            string plain = _server.Server.Actions.Last();

            Assert.Equal("CurrentTime \"urn:vim25/6.7\"", pinned);
            Assert.Equal("CurrentTime \"urn:vim25/7.0.2\"", capped);
            Assert.DoesNotContain("7.0.2", plain);
        }

        [Fact]
        public void DisabledMethodIsRefusedUntilEnabledAgain()
        {
            ServiceContent content;
            VimService service = _server.Connect(out content);
            service.DisableMethods(content.authorizationManager, new[] { Vm("vm-100") }, new[] { new DisabledMethodRequest { method = "ReconfigVM_Task" } }, "backup", false);

            Assert.Throws<SoapException>(() => service.ReconfigVM_Task(Vm("vm-100"), new VirtualMachineConfigSpec { annotation = "x" }));

            service.EnableMethods(content.authorizationManager, new[] { Vm("vm-100") }, new[] { "ReconfigVM_Task" }, "backup");
            Assert.Equal(TaskInfoState.success, VimServer.Wait(service, content, service.ReconfigVM_Task(Vm("vm-100"), new VirtualMachineConfigSpec { annotation = "x" })).state);
        }

        [Fact]
        public void AsyncCallRaisesItsCompletedEventWithTheResult()
        {
            ServiceContent content;
            VimService service = _server.Connect(out content);
            CurrentTimeCompletedEventArgs args = null;
            ManualResetEvent done = new ManualResetEvent(false);
            service.CurrentTimeCompleted += (s, e) => { args = e; done.Set(); };

            service.CurrentTimeAsync(VimServer.ServiceInstance);

            Assert.True(done.WaitOne(30000));
            Assert.InRange(args.Result, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
        }
    }
}
