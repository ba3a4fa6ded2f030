// Stand-in for the mail server behind PowerShell's remote endpoint: its commands run on a mailbox store kept in the
// XML file that the environment variable MAIL_STORE names; changes are written back to it.
//   <mailserver name="ex01" domain="corp.local" Site="..." ServerRole="Mailbox" Edition="Standard"
//               AdminDisplayVersion="Version 15.1 (Build 2507.6)">
//     <user Name="admin" password="secret" SamAccountName="admin" PrimarySmtpAddress="admin@corp.local"/>
//     <group Name="Organization Management" members="admin"/>
//     <roleassignment Role="Mailbox Import Export" RoleAssigneeName="admin" EffectiveUserName="admin"/>
//     <database Name="DB01" EdbFilePath="..." LogFolderPath="..."/>
//     <mailbox Name="alice" Guid="..." Database="DB01" ...>          (more attributes are more properties)
//       <folder Name="Inbox"><item Subject="..." Size="1200"/></folder>  (folder Deleted="true": deleted items)
//       <device DeviceID="..." DeviceType="..." .../>
//       <ActiveSyncAllowedDeviceIDs>id</ActiveSyncAllowedDeviceIDs>   (a repeated element is a list property)
//     </mailbox>
//     <policy Name="Default" Guid="..." IsDefault="true" .../>
//   </mailserver>
// Attribute values "true"/"false" are booleans, whole numbers are integers, ISO times (yyyy-MM-ddTHH:mm:ss) are times.
// An export request writes the mailbox's folders and items to its FilePath as an XML file; an import request reads
// such a file into a mailbox. A UNC path \\host\share\... is resolved through the Win32_Share instances of the WMI
// repository file (WMI_REPOSITORY) when one has that name, else it is taken as a local path.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Xml;

namespace System.Management.Automation
{
    internal class MailStore
    {
        private static readonly object Gate = new object();
        private readonly string file;
        private readonly XmlDocument doc = new XmlDocument();

        private MailStore()
        {
            file = Environment.GetEnvironmentVariable("MAIL_STORE");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                throw new InvalidOperationException("The mail server's store file (MAIL_STORE) was not found.");
            }
            doc.Load(file);
        }

        private XmlElement Server { get { return doc.DocumentElement; } }

        private void Save() { doc.Save(file); }

        /// <summary>Checks a connection: the host must be this server and the credential one of its users; answers the user.</summary>
        internal static string Connect(string host, PSCredential credential)
        {
            lock (Gate)
            {
                var store = new MailStore();
                string name = host.Split('.')[0];
                if (!string.Equals(name, store.Server.GetAttribute("name"), StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Remoting.PSRemotingTransportException("Connecting to remote server " + host + " failed: the server name cannot be resolved.");
                }
                if (credential == null)
                {
                    return null;
                }
                string user = credential.UserName.Contains("\\") ? credential.UserName.Split('\\')[1] : credential.UserName.Split('@')[0];
                XmlElement u = store.All("user").FirstOrDefault(e => string.Equals(e.GetAttribute("Name"), user, StringComparison.OrdinalIgnoreCase));
                if (u == null || u.GetAttribute("password") != credential.PlainPassword())
                {
                    throw new Remoting.PSRemotingTransportException("Connecting to remote server " + host + " failed with the following error message : Access is denied.");
                }
                return u.GetAttribute("Name");
            }
        }

        /// <summary>Runs one pipeline of commands as the session's user; errors of a command go to the error list.</summary>
        internal static Collection<PSObject> Run(string user, IEnumerable<Command> commands, IList<ErrorRecord> errors)
        {
            List<PSObject> data = null;
            foreach (Command c in commands)
            {
                if (c.IsScript)
                {
                    throw new NotSupportedException("A pipeline of a remote runspace takes commands, not script text.");
                }
                var p = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (CommandParameter cp in c.Parameters)
                {
                    p[cp.Name] = cp.Value ?? true;
                }
                data = Invoke(user, c.CommandText, p, data, errors);
            }
            return new Collection<PSObject>(data ?? new List<PSObject>());
        }

        /// <summary>Runs one command on the store (input: the objects piped in, or null); its errors go to the list.</summary>
        internal static List<PSObject> Invoke(string user, string name, Dictionary<string, object> p, List<PSObject> input, IList<ErrorRecord> errors)
        {
            lock (Gate)
            {
                var store = new MailStore { user = user };
                try
                {
                    var names = new[] { "get-mailboxstatistics", "get-mailboxexportrequeststatistics", "get-mailboximportrequeststatistics", "remove-mailboxexportrequest", "remove-mailboximportrequest" };
                    if (input != null && names.Contains(name.ToLowerInvariant()))
                    {
                        var results = new List<PSObject>();
                        foreach (PSObject o in input)
                        {
                            var one = new Dictionary<string, object>(p, StringComparer.OrdinalIgnoreCase);
                            PSPropertyInfo id = o.Properties["Identity"] ?? o.Properties["Name"];
                            one["Identity"] = id == null ? o.ToString() : Convert.ToString(id.Value);
                            results.AddRange(store.Cmdlet(name, one, null));
                        }
                        return results;
                    }
                    return store.Cmdlet(name, p, input);
                }
                catch (CmdletError e)
                {
                    errors.Add(new ErrorRecord(new InvalidOperationException(e.Message), e.Id, e.Category, e.Target) { Activity = name });
                    return new List<PSObject>();
                }
                finally
                {
                    store.Save();
                }
            }
        }

        private string user;

        /// <summary>The commands a user may run: those of the import and export role only with an assignment of it.</summary>
        private static readonly string[] RoleCommands =
        {
            "New-MailboxExportRequest", "Get-MailboxExportRequest", "Get-MailboxExportRequestStatistics", "Remove-MailboxExportRequest",
            "New-MailboxImportRequest", "Get-MailboxImportRequest", "Get-MailboxImportRequestStatistics", "Remove-MailboxImportRequest"
        };

        private static readonly string[] OtherCommands =
        {
            "Get-ExchangeServer", "Get-MailboxDatabase", "Set-AdServerSettings", "Get-Mailbox", "Get-CASMailbox", "Set-CASMailbox",
            "Get-MailboxStatistics", "Get-User", "Get-RoleGroupMember", "Get-ManagementRoleAssignment", "New-ManagementRoleAssignment",
            "Get-ActiveSyncDeviceStatistics", "Remove-ActiveSyncDevice", "Clear-ActiveSyncDevice", "Get-ActiveSyncMailboxPolicy",
            "New-ActiveSyncMailboxPolicy", "Set-ActiveSyncMailboxPolicy", "Remove-ActiveSyncMailboxPolicy", "Select-Object", "Get-Command"
        };

        private bool MayRun(string command)
        {
            if (user == null || !RoleCommands.Contains(command, StringComparer.OrdinalIgnoreCase)) { return true; }
            return All("roleassignment").Any(r => r.GetAttribute("Role") == "Mailbox Import Export" && string.Equals(r.GetAttribute("EffectiveUserName"), user, StringComparison.OrdinalIgnoreCase));
        }

        private class CmdletError : Exception
        {
            internal CmdletError(string message, string id, ErrorCategory category, object target) : base(message)
            {
                Id = id; Category = category; Target = target;
            }
            internal string Id;
            internal ErrorCategory Category;
            internal object Target;
        }

        private static string Str(Dictionary<string, object> p, string name)
        {
            object v;
            return p.TryGetValue(name, out v) && v != null ? v.ToString() : null;
        }

        private IEnumerable<XmlElement> All(string kind) { return Server.SelectNodes(kind).Cast<XmlElement>(); }

        private XmlElement Find(string kind, string identity, string what)
        {
            XmlElement e = All(kind).FirstOrDefault(x => Matches(x, identity));
            if (e == null)
            {
                throw new CmdletError("The operation couldn't be performed because object '" + identity + "' couldn't be found on '" + Server.GetAttribute("name") + "'.",
                    "ManagementObjectNotFoundException", ErrorCategory.ObjectNotFound, identity);
            }
            return e;
        }

        /// <summary>The newest export or import request (as the command's name says) with that identity or name.</summary>
        private XmlElement FindRequest(string command, string identity)
        {
            string kind = command.ToLowerInvariant().Contains("export") ? "Export" : "Import";
            XmlElement r = All("request").LastOrDefault(x => x.GetAttribute("Kind") == kind && Matches(x, identity));
            if (r == null)
            {
                throw new CmdletError("The operation couldn't be performed because object '" + identity + "' couldn't be found on '" + Server.GetAttribute("name") + "'.",
                    "ManagementObjectNotFoundException", ErrorCategory.ObjectNotFound, identity);
            }
            return r;
        }

        private List<XmlElement> Query(string kind, string identity)
        {
            return identity == null ? All(kind).ToList() : new List<XmlElement> { Find(kind, identity, kind) };
        }

        private static bool Matches(XmlElement e, string identity)
        {
            if (identity == null) { return true; }
            foreach (string a in new[] { "Name", "Guid", "Identity", "Alias", "PrimarySmtpAddress", "SamAccountName", "DeviceID" })
            {
                if (string.Equals(e.GetAttribute(a), identity, StringComparison.OrdinalIgnoreCase)) { return true; }
            }
            return false;
        }

        private List<PSObject> Cmdlet(string name, Dictionary<string, object> p, List<PSObject> input)
        {
            string identity = Str(p, "Identity");
            if (!MayRun(name) || !RoleCommands.Concat(OtherCommands).Contains(name, StringComparer.OrdinalIgnoreCase))
            {
                throw new CmdletError("The term '" + name + "' is not recognized as the name of a cmdlet, function, script file, or operable program.", "CommandNotFoundException", ErrorCategory.ObjectNotFound, name);
            }
            switch (name.ToLowerInvariant())
            {
                case "get-command":
                    return RoleCommands.Where(MayRun).Concat(OtherCommands).Select(c => { var o = new PSObject(null); o.Add("Name", c); return o; }).ToList();
                case "get-mailboxexportrequest":
                case "get-mailboximportrequest":
                    {
                        string kind = name.ToLowerInvariant().Contains("export") ? "Export" : "Import";
                        return All("request").Where(r => r.GetAttribute("Kind") == kind
                            && (Str(p, "Name") == null || string.Equals(r.GetAttribute("Name"), Str(p, "Name"), StringComparison.OrdinalIgnoreCase))
                            && (Str(p, "Mailbox") == null || Matches(Find("mailbox", Str(p, "Mailbox"), "mailbox"), r.GetAttribute("Mailbox")))
                            && (Str(p, "Status") == null || string.Equals(r.GetAttribute("Status"), Str(p, "Status"), StringComparison.OrdinalIgnoreCase)))
                            .Select(r => Object(r)).ToList();
                    }
                case "get-exchangeserver":
                    if (identity != null && !string.Equals(identity, Server.GetAttribute("name"), StringComparison.OrdinalIgnoreCase))
                    {
                        Find("none", identity, "server");
                    }
                    return new List<PSObject> { Object(Server, "Name", Server.GetAttribute("name")) };
                case "get-mailboxdatabase":
                    return All("database").Select(e => Object(e)).ToList();
                case "set-adserversettings":
                    foreach (var kv in p.Where(kv => kv.Key != "Confirm")) { Server.SetAttribute(kv.Key, Text(kv.Value)); }
                    return new List<PSObject>();
                case "get-mailbox":
                case "get-casmailbox":
                    return Query("mailbox", identity).Select(e => Object(e)).ToList();
                case "set-casmailbox":
                    {
                        XmlElement m = Find("mailbox", identity, "mailbox");
                        foreach (var kv in p.Where(kv => kv.Key != "Identity" && kv.Key != "Confirm")) { SetValue(m, kv.Key, kv.Value); }
                        return new List<PSObject>();
                    }
                case "get-mailboxstatistics":
                    return Query("mailbox", identity).Select(Statistics).ToList();
                case "get-user":
                    return new List<PSObject> { Object(Find("user", identity, "user")) };
                case "get-rolegroupmember":
                    {
                        XmlElement g = Find("group", identity, "group");
                        return g.GetAttribute("members").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(u => Object(Find("user", u.Trim(), "user"))).ToList();
                    }
                case "get-managementroleassignment":
                    return All("roleassignment").Where(e => Str(p, "Role") == null || string.Equals(e.GetAttribute("Role"), Str(p, "Role"), StringComparison.OrdinalIgnoreCase))
                        .Select(e => Object(e)).ToList();
                case "new-managementroleassignment":
                    {
                        if (user != null && !All("group").Any(g => g.GetAttribute("Name") == "Organization Management"
                            && g.GetAttribute("members").Split(',').Any(m => string.Equals(m.Trim(), user, StringComparison.OrdinalIgnoreCase))))
                        {
                            throw new CmdletError("The user \"" + user + "\" isn't assigned to any management roles that allow role assignments.", "ManagementRoleAssignmentRightsException", ErrorCategory.PermissionDenied, user);
                        }
                        XmlElement u = Find("user", Str(p, "User"), "user");
                        XmlElement r = doc.CreateElement("roleassignment");
                        r.SetAttribute("Name", Str(p, "Role") + "-" + u.GetAttribute("Name"));
                        r.SetAttribute("Role", Str(p, "Role"));
                        r.SetAttribute("RoleAssigneeName", u.GetAttribute("Name"));
                        r.SetAttribute("EffectiveUserName", u.GetAttribute("Name"));
                        Server.AppendChild(r);
                        return new List<PSObject> { Object(r) };
                    }
                case "new-mailboxexportrequest":
                    return new List<PSObject> { Export(p) };
                case "new-mailboximportrequest":
                    return new List<PSObject> { Import(p) };
                case "get-mailboxexportrequeststatistics":
                case "get-mailboximportrequeststatistics":
                    return new List<PSObject> { Object(FindRequest(name, identity)) };
                case "remove-mailboxexportrequest":
                case "remove-mailboximportrequest":
                    {
                        XmlElement r = FindRequest(name, identity);
                        Server.RemoveChild(r);
                        return new List<PSObject>();
                    }
                case "get-activesyncdevicestatistics":
                    {
                        XmlElement m = Find("mailbox", Str(p, "Mailbox"), "mailbox");
                        return m.SelectNodes("device").Cast<XmlElement>().Select(d => Object(d, "Identity", m.GetAttribute("Name") + "\\ExchangeActiveSyncDevices\\" + d.GetAttribute("DeviceID"))).ToList();
                    }
                case "remove-activesyncdevice":
                    {
                        XmlElement d = Device(identity);
                        d.ParentNode.RemoveChild(d);
                        return new List<PSObject>();
                    }
                case "clear-activesyncdevice":
                    {
                        XmlElement d = Device(identity);
                        if (p.ContainsKey("Cancel"))
                        {
                            d.RemoveAttribute("DeviceWipeRequestTime");
                            d.SetAttribute("DeviceWipeStatus", "");
                        }
                        else
                        {
                            d.SetAttribute("DeviceWipeRequestTime", DateTime.Now.ToString("s"));
                            d.SetAttribute("DeviceWipeStatus", "WipePending");
                        }
                        return new List<PSObject>();
                    }
                case "get-activesyncmailboxpolicy":
                    return Query("policy", identity).Select(e => Object(e)).ToList();
                case "new-activesyncmailboxpolicy":
                    {
                        string n = Str(p, "Name");
                        if (All("policy").Any(e => Matches(e, n)))
                        {
                            throw new CmdletError("The ActiveSync mailbox policy '" + n + "' already exists.", "ADObjectAlreadyExistsException", ErrorCategory.InvalidArgument, n);
                        }
                        XmlElement e2 = doc.CreateElement("policy");
                        e2.SetAttribute("Guid", Guid.NewGuid().ToString());
                        Server.AppendChild(e2);
                        SetPolicy(e2, p);
                        return new List<PSObject> { Object(e2) };
                    }
                case "set-activesyncmailboxpolicy":
                    SetPolicy(Find("policy", identity, "policy"), p);
                    return new List<PSObject>();
                case "remove-activesyncmailboxpolicy":
                    {
                        XmlElement e3 = Find("policy", identity, "policy");
                        Server.RemoveChild(e3);
                        return new List<PSObject>();
                    }
                case "select-object":
                    {
                        var names = p.ContainsKey("property") ? ((IEnumerable)p["property"]).Cast<object>().Select(Convert.ToString).ToArray() : null;
                        return (input ?? new List<PSObject>()).Select(o => names == null ? o : o.Select(names)).ToList();
                    }
                default:
                    throw new CmdletError("The term '" + name + "' is not recognized as the name of a cmdlet.", "CommandNotFoundException", ErrorCategory.ObjectNotFound, name);
            }
        }

        private void SetPolicy(XmlElement e, Dictionary<string, object> p)
        {
            foreach (var kv in p.Where(kv => kv.Key != "Identity" && kv.Key != "Confirm"))
            {
                string key = kv.Key == "IsDefaultPolicy" ? "IsDefault" : kv.Key;
                if (key == "IsDefault" && kv.Value is bool && (bool)kv.Value)
                {
                    foreach (XmlElement o in All("policy")) { o.SetAttribute("IsDefault", "false"); }
                }
                SetValue(e, key, kv.Value);
            }
        }

        private XmlElement Device(string identity)
        {
            string id = identity == null ? null : identity.Split('\\').Last();
            XmlElement d = All("mailbox").SelectMany(m => m.SelectNodes("device").Cast<XmlElement>()).FirstOrDefault(x => Matches(x, id));
            if (d == null)
            {
                throw new CmdletError("The ActiveSync device '" + identity + "' couldn't be found.", "ManagementObjectNotFoundException", ErrorCategory.ObjectNotFound, identity);
            }
            return d;
        }

        private PSObject Statistics(XmlElement m)
        {
            var items = m.SelectNodes("folder[not(@Deleted='true')]/item").Cast<XmlElement>().ToList();
            var deleted = m.SelectNodes("folder[@Deleted='true']/item").Cast<XmlElement>().ToList();
            var o = new PSObject(null);
            o.Add("DisplayName", m.GetAttribute("Name"));
            o.Add("MailboxGuid", Value(m.GetAttribute("Guid")));
            o.Add("Database", m.GetAttribute("Database"));
            o.Add("ItemCount", items.Count);
            o.Add("DeletedItemCount", deleted.Count);
            o.Add("TotalItemSize", Size(items.Sum(i => long.Parse(i.GetAttribute("Size"), CultureInfo.InvariantCulture))));
            o.Add("TotalDeletedItemSize", Size(deleted.Sum(i => long.Parse(i.GetAttribute("Size"), CultureInfo.InvariantCulture))));
            return o;
        }

        /// <summary>A size as the server prints it, e.g. "1.172 KB (1,200 bytes)".</summary>
        private static string Size(long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double v = bytes;
            int u = 0;
            while (v >= 1024 && u < units.Length - 1) { v /= 1024; u++; }
            return (u == 0 ? bytes + " B" : v.ToString("0.###", CultureInfo.InvariantCulture) + " " + units[u]) + " (" + bytes.ToString("N0", CultureInfo.InvariantCulture) + " bytes)";
        }

        private PSObject Export(Dictionary<string, object> p)
        {
            XmlElement m = Find("mailbox", Str(p, "Mailbox"), "mailbox");
            string path = LocalPath(Str(p, "FilePath"));
            XmlElement r = Request(p, "Export", m);
            var exclude = (p.ContainsKey("ExcludeFolders") ? (IEnumerable<string>)p["ExcludeFolders"] : new string[0]).Select(Folder).ToList();
            var include = p.ContainsKey("IncludeFolders") ? ((IEnumerable<string>)p["IncludeFolders"]).Select(Folder).ToList() : null;
            bool dumpster = !(p.ContainsKey("ExcludeDumpster") && p["ExcludeDumpster"] is bool && (bool)p["ExcludeDumpster"]);
            try
            {
                var pst = new XmlDocument();
                XmlElement root = pst.CreateElement("pst");
                root.SetAttribute("Mailbox", m.GetAttribute("Name"));
                pst.AppendChild(root);
                foreach (XmlElement f in m.SelectNodes("folder"))
                {
                    string fn = f.GetAttribute("Name").Replace(" ", "");
                    bool deleted = f.GetAttribute("Deleted") == "true";
                    if (exclude.Contains(fn) || (include != null && !include.Contains(fn)) || (deleted && !dumpster)) { continue; }
                    root.AppendChild(pst.ImportNode(f, true));
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                pst.Save(path);
                Finish(r, "Completed", null);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                Finish(r, "Failed", ex.Message);
            }
            return Object(r);
        }

        private static string Folder(string wellKnown) { return wellKnown.Trim('#').Replace(" ", ""); }

        private PSObject Import(Dictionary<string, object> p)
        {
            XmlElement m = Find("mailbox", Str(p, "Mailbox"), "mailbox");
            string path = LocalPath(Str(p, "FilePath"));
            if (!File.Exists(path))
            {
                throw new CmdletError("Unable to open PST file '" + Str(p, "FilePath") + "'. Error details: Could not find file.", "RemotePermanentException", ErrorCategory.InvalidArgument, Str(p, "FilePath"));
            }
            XmlElement r = Request(p, "Import", m);
            try
            {
                var pst = new XmlDocument();
                pst.Load(path);
                string target = Str(p, "TargetRootFolder");
                foreach (XmlElement f in pst.DocumentElement.SelectNodes("folder"))
                {
                    string fn = string.IsNullOrEmpty(target) ? f.GetAttribute("Name") : target + "/" + f.GetAttribute("Name");
                    XmlElement into = m.SelectNodes("folder").Cast<XmlElement>().FirstOrDefault(x => x.GetAttribute("Name") == fn);
                    if (into == null)
                    {
                        into = doc.CreateElement("folder");
                        into.SetAttribute("Name", fn);
                        if (f.GetAttribute("Deleted") == "true") { into.SetAttribute("Deleted", "true"); }
                        m.AppendChild(into);
                    }
                    foreach (XmlElement item in f.SelectNodes("item")) { into.AppendChild(doc.ImportNode(item, true)); }
                }
                Finish(r, "Completed", null);
            }
            catch (XmlException ex)
            {
                Finish(r, "Failed", "The PST file is corrupt: " + ex.Message);
            }
            return Object(r);
        }

        private XmlElement Request(Dictionary<string, object> p, string kind, XmlElement m)
        {
            XmlElement r = doc.CreateElement("request");
            string n = Str(p, "Name") ?? "Mailbox" + kind;
            r.SetAttribute("Kind", kind);
            r.SetAttribute("Identity", m.GetAttribute("Name") + "\\" + n);
            r.SetAttribute("Name", n);
            r.SetAttribute("Mailbox", m.GetAttribute("Name"));
            r.SetAttribute("FilePath", Str(p, "FilePath"));
            r.SetAttribute("Status", "Queued");
            r.SetAttribute("PercentComplete", "0");
            Server.AppendChild(r);
            return r;
        }

        private static void Finish(XmlElement r, string status, string failure)
        {
            r.SetAttribute("Status", status);
            r.SetAttribute("PercentComplete", status == "Completed" ? "100" : "0");
            r.SetAttribute("Message", failure == null ? "Request is complete." : "Error: " + failure);
            if (failure != null)
            {
                r.SetAttribute("FailureType", "TransientException");
                r.SetAttribute("FailureCode", "-2146233088");
            }
        }

        /// <summary>\\host\share\rest: the share's folder from the WMI repository, else the path as it is.</summary>
        internal static string LocalPath(string path)
        {
            path = path ?? "";
            if (path.StartsWith(@"\\"))
            {
                string[] parts = path.Substring(2).Split(new[] { '\\' }, 3);
                string repo = Environment.GetEnvironmentVariable("WMI_REPOSITORY");
                if (parts.Length >= 2 && !string.IsNullOrEmpty(repo) && File.Exists(repo))
                {
                    var wmi = new XmlDocument();
                    wmi.Load(repo);
                    var share = wmi.SelectNodes("//Win32_Share").Cast<XmlElement>().FirstOrDefault(e => string.Equals(e.GetAttribute("Name"), parts[1], StringComparison.OrdinalIgnoreCase));
                    if (share != null)
                    {
                        path = share.GetAttribute("Path").TrimEnd('\\', '/') + "\\" + (parts.Length > 2 ? parts[2] : "");
                    }
                }
            }
            return path.Replace('\\', '/').Replace("//", "/");
        }

        private void SetValue(XmlElement e, string key, object value)
        {
            foreach (XmlNode old in e.SelectNodes(key).Cast<XmlNode>().ToList()) { e.RemoveChild(old); }
            if (value is IEnumerable && !(value is string))
            {
                e.RemoveAttribute(key);
                foreach (object v in (IEnumerable)value)
                {
                    XmlElement c = doc.CreateElement(key);
                    c.InnerText = Text(v);
                    e.AppendChild(c);
                }
                if (!((IEnumerable)value).Cast<object>().Any()) { e.AppendChild(doc.CreateElement(key)).InnerText = ""; }
            }
            else
            {
                e.SetAttribute(key, Text(value));
            }
        }

        private static string Text(object v)
        {
            if (v is bool) { return (bool)v ? "true" : "false"; }
            if (v is DateTime) { return ((DateTime)v).ToString("s"); }
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static object Value(string s)
        {
            int i;
            DateTime t;
            if (s == "true" || s == "false") { return s == "true"; }
            if (int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i) && i.ToString(CultureInfo.InvariantCulture) == s) { return i; }
            Guid g;
            if (s.Length == 36 && Guid.TryParseExact(s, "D", out g)) { return g; }
            if (s.Length == 19 && s[10] == 'T' && DateTime.TryParseExact(s, "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out t)) { return t; }
            return s;
        }

        /// <summary>The element's attributes as properties; repeated child elements (not folders, items, devices) as lists.</summary>
        private static PSObject Object(XmlElement e, string extraName = null, object extraValue = null)
        {
            var o = new PSObject(null);
            foreach (XmlAttribute a in e.Attributes)
            {
                if (a.Name != "password" && a.Name != "members") { o.Add(a.Name, Value(a.Value)); }
            }
            foreach (var g in e.ChildNodes.OfType<XmlElement>().Where(c => c.Name != "folder" && c.Name != "device").GroupBy(c => c.Name))
            {
                o.Add(g.Key, g.Where(c => c.InnerText != "").Select(c => c.InnerText).ToArray());
            }
            if (e.Name == "mailbox")
            {
                o.Add("HasActiveSyncDevicePartnership", e.SelectNodes("device").Count > 0);
                o.Add("ExchangeGuid", Value(e.GetAttribute("Guid")));
            }
            if (e.Name == "request")
            {
                o.Properties["Status"].Value = new RequestStatus(e.GetAttribute("Status"));
                o.Add("StatusDetail", new RequestStatus(e.GetAttribute("Status")));
            }
            if (extraName != null) { o.Add(extraName, extraValue); }
            return o;
        }
    }
}

namespace System.Management.Automation
{
    /// <summary>A request's status as the server gives it: its text, also under Value.</summary>
    internal sealed class RequestStatus
    {
        internal RequestStatus(string value) { Value = value; }
        public string Value { get; }
        public override string ToString() { return Value; }
    }
}

namespace System.Management.Automation.Remoting
{
    public class PSRemotingTransportException : RuntimeException
    {
        public PSRemotingTransportException(string message) : base(message) { }
    }
}
