// Example caller of the vim25 client (050) against the server named by the Url setting (the stand-in in
// stubs/Vim25Server): logs in, lists the VMs with their guest disks, sets a custom field and reads it back,
// renames a VM with a task and polls it, and makes a version-pinned call. Arguments: [user] [password].
using System;
using System.Configuration;
using System.Linq;
using VimApi;

namespace VimApiExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string url = ConfigurationManager.AppSettings["Url"];
            string user = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["UserName"];
            string password = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Password"];
            VimService service = new VimService();
            service.Url = url;
            service.CookieContainer = new System.Net.CookieContainer();
            ServiceContent content = service.RetrieveServiceContent(new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" });
            Console.WriteLine("Server: " + content.about.fullName);
            try
            {
                UserSession session = service.Login(content.sessionManager, user, password, null);
                Console.WriteLine("Logged in as " + session.userName + " at " + service.CurrentTime(new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" }).ToString("u"));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                Console.WriteLine("Login refused: " + e.Message);
                return 1;
            }

            TraversalSpec folders = new TraversalSpec { name = "folders", type = "Folder", path = "childEntity", selectSet = new SelectionSpec[] { new SelectionSpec { name = "folders" }, new SelectionSpec { name = "vms" } } };
            TraversalSpec vms = new TraversalSpec { name = "vms", type = "Datacenter", path = "vmFolder", selectSet = new SelectionSpec[] { new SelectionSpec { name = "folders" } } };
            PropertyFilterSpec list = new PropertyFilterSpec
            {
                propSet = new[] { new PropertySpec { type = "VirtualMachine", pathSet = new[] { "name", "config.uuid", "guest" } } },
                objectSet = new[] { new ObjectSpec { obj = content.rootFolder, skip = true, skipSpecified = true, selectSet = new SelectionSpec[] { folders, vms } } }
            };
            ObjectContent[] machines = service.RetrieveProperties(content.propertyCollector, new[] { list });
            foreach (ObjectContent vm in machines)
            {
                GuestInfo guest = (GuestInfo)vm.propSet.First(p => p.name == "guest").val;
                Console.WriteLine("VM " + vm.obj.Value + " " + vm.propSet.First(p => p.name == "name").val + " disks: " + string.Join(", ", guest.disk.Select(d => d.diskPath + " " + d.freeSpace / 1048576 + " MB free")));
            }

            ManagedObjectReference first = service.FindByUuid(content.searchIndex, null, (string)machines[0].propSet.First(p => p.name == "config.uuid").val, true, false, false);
            CustomFieldDef field = ((CustomFieldDef[])Read(service, content, content.customFieldsManager, "field")).FirstOrDefault(f => f.name == "Owner")
                ?? service.AddCustomFieldDef(content.customFieldsManager, "Owner");
            service.SetField(content.customFieldsManager, first, field.key, "example");
            CustomFieldStringValue value = (CustomFieldStringValue)((CustomFieldValue[])Read(service, content, first, "customValue")).First(v => v.key == field.key);
            Console.WriteLine("Field " + field.name + " on " + first.Value + " = " + value.value);

            ManagedObjectReference task = service.ReconfigVM_Task(first, new VirtualMachineConfigSpec { name = "renamed-by-example" });
            TaskInfo info;
            do
            {
                info = (TaskInfo)Read(service, content, task, "info");
                Console.WriteLine("Task " + task.Value + " " + info.state);
            }
            while (info.state == TaskInfoState.queued || info.state == TaskInfoState.running);
            Console.WriteLine("Name now: " + Read(service, content, first, "name"));

            DateTime pinned = service.DoVersionedInvoke(new Version(6, 7), () => service.CurrentTime(new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" }));
            Console.WriteLine("Version-pinned CurrentTime: " + pinned.ToString("u"));
            service.Logout(content.sessionManager);
            return 0;
        }

        private static object Read(VimService service, ServiceContent content, ManagedObjectReference obj, string path)
        {
            PropertyFilterSpec spec = new PropertyFilterSpec
            {
                propSet = new[] { new PropertySpec { type = obj.type, pathSet = new[] { path } } },
                objectSet = new[] { new ObjectSpec { obj = obj } }
            };
            return service.RetrieveProperties(content.propertyCollector, new[] { spec })[0].propSet[0].val;
        }
    }
}
