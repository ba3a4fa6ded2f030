// Stand-in for the backup server: the guest file-level restore of other OSes (object "LinuxFlrService"). The helper
// appliance is a machine reached over SSH, named in the data file; starting it mounts the restore point (the
// restore point's <File>s written to a folder, as FileRestoreService.Mount does) and hands out where it is mounted.
// The original VM of a restore point is a folder of a machine reached over SSH (<Guest>), its "/":
//
//   <Host id="{guid}" name="esx01" type="EEsx" reference="host-1" network="VM Network" connected="true" />
//   <Appliance address="127.0.0.1" port="22" user="root" keyFile="/path/id_rsa" drive="sda1" fs="ext4" />
//   <Backup id="{guid}" job="Daily" platform="EEsx">
//     <Oib id="{guid}" object="web01" time="..." guest="Ubuntu_64" objectId="vm-101" host="{host guid}" disk="web01.vmdk">
//       <File path="etc/hostname">web01</File>
//       <Guest address="127.0.0.1" port="22" user="root" keyFile="/path/id_rsa" root="/tmp/web01" />
//     </Oib>
//   </Backup>
//
// Host types are CDBHost.EType names without the leading E ("Esx", "HypervHost", "Linux" ...) or with it. Restore
// sessions get <Log status="...">text</Log> lines.
using System;
using System.Linq;
using System.Xml.Linq;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Model;

namespace BackupServer
{
    internal class LinuxFlrService : MarshalByRefObject, ILinuxFlrService
    {
        private readonly ServerData m_data;

        public LinuxFlrService(ServerData data)
        {
            m_data = data;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public CFlrApplianceInfo StartAppliance(Guid restoreSessionId, Guid leaseId, Guid oibId, string staticIp)
        {
            string mount = (string)new FileRestoreService(m_data).Mount(restoreSessionId, leaseId, oibId);
            return m_data.Change(root =>
            {
                XElement appliance = root.Element("Appliance");
                if (appliance == null)
                    throw new InvalidOperationException("No helper appliance is configured on the backup server.");
                XElement oib = root.Elements("Backup").Elements("Oib").First(o => (Guid)o.Attribute("id") == oibId);
                var info = new CFlrApplianceInfo
                {
                    MountPath = mount,
                    DiskName = (string)oib.Attribute("disk") ?? (string)oib.Attribute("object") + ".vmdk",
                    DriveName = (string)appliance.Attribute("drive") ?? "sda1",
                    FileSystem = (string)appliance.Attribute("fs") ?? "ext4",
                };
                Endpoint(appliance, info);
                if (!string.IsNullOrEmpty(staticIp))
                    info.Address = staticIp;
                ServerSession.Element(root, "RestoreSession", restoreSessionId).SetAttributeValue("appliance", info.Address + ":" + info.Port);
                Console.WriteLine("Helper appliance {0}:{1} mounted restore point {2} at {3}.", info.Address, info.Port, oibId, mount);
                return info;
            });
        }

        private static void Endpoint(XElement element, CFlrSshEndpoint endpoint)
        {
            endpoint.Address = (string)element.Attribute("address");
            endpoint.Port = (int?)element.Attribute("port") ?? 22;
            endpoint.UserName = (string)element.Attribute("user");
            endpoint.Password = (string)element.Attribute("password");
            endpoint.KeyFile = (string)element.Attribute("keyFile");
        }

        public CFlrRestoreSessionInfo GetRestoreSession(Guid restoreSessionId)
        {
            return m_data.Read(root => root.Elements("RestoreSession").Where(s => (Guid)s.Attribute("id") == restoreSessionId)
                .Select(Info).FirstOrDefault());
        }

        public CFlrRestoreSessionInfo[] GetRunningRestoreSessions()
        {
            return m_data.Read(root => root.Elements("RestoreSession").Where(s => (string)s.Attribute("state") == "Open").Select(Info).ToArray());
        }

        private static CFlrRestoreSessionInfo Info(XElement session)
        {
            return new CFlrRestoreSessionInfo
            {
                Id = (Guid)session.Attribute("id"),
                OibId = (Guid)session.Attribute("oib"),
                Reason = (string)session.Attribute("reason"),
                State = (string)session.Attribute("state"),
                Info = (string)session.Attribute("info"),
            };
        }

        public CFlrGuestInfo GetOriginalVm(Guid oibId)
        {
            return m_data.Read(root =>
            {
                XElement guest = root.Elements("Backup").Elements("Oib").Where(o => (Guid)o.Attribute("id") == oibId).Elements("Guest").FirstOrDefault();
                if (guest == null)
                    return null;
                var info = new CFlrGuestInfo { Root = (string)guest.Attribute("root") ?? "/" };
                Endpoint(guest, info);
                return info;
            });
        }

        public CDBHost[] GetHosts()
        {
            return m_data.Read(root => root.Elements("Host").Select(h => new CDBHost
            {
                Id = (Guid)h.Attribute("id"),
                Name = (string)h.Attribute("name"),
                Type = HostType((string)h.Attribute("type")),
                Reference = (string)h.Attribute("reference"),
                Network = (string)h.Attribute("network"),
                IsConnected = (bool?)h.Attribute("connected") ?? true,
                IsTemporary = (bool?)h.Attribute("temporary") ?? false,
            }).ToArray());
        }

        private static CDBHost.EType HostType(string name)
        {
            CDBHost.EType type;
            if (!Enum.TryParse(name, true, out type) && !Enum.TryParse("E" + name, true, out type))
                throw new FormatException(string.Format("Unknown host type {0}.", name));
            return type;
        }

        public void DeleteHost(Guid hostId)
        {
            m_data.Change(root => { ServerSession.Element(root, "Host", hostId).Remove(); return 0; });
            Console.WriteLine("Host {0} deleted.", hostId);
        }

        public void AddSessionLog(Guid restoreSessionId, string status, string text)
        {
            m_data.Change(root =>
            {
                ServerSession.Element(root, "RestoreSession", restoreSessionId).Add(new XElement("Log",
                    new XAttribute("status", status), new XAttribute("time", DateTime.Now.ToString("s")), text));
                return 0;
            });
        }
    }
}
