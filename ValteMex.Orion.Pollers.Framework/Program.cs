using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Reflection;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Pollers.Framework.ICMP;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Pollers.Framework
{
    /// <summary>
    /// Poller host: runs one poller (by its poller type) or one inventory (by its class name) on a node and prints
    /// the result.
    ///   &lt;poller type | inventory class&gt; &lt;address[:port]&gt; [credential] [Setting=Value ...]
    /// credential: SNMP "community", "v1:community" or "v3:user:MD5|SHA1:authPassword[:DES56|AES128:privPassword]";
    /// WMI "user:password". Setting=Value sets a property of the poller or inventory settings.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: <poller type | inventory class> <address[:port]> [credential] [Setting=Value ...]");
                Console.Error.WriteLine("poller types: " + string.Join(" ", PollerFactory.GetInstance().PollerTypes));
                return 2;
            }
            var credentialText = args.Length > 2 && !args[2].Contains("=") ? args[2] : null;
            var assignments = args.Skip(credentialText == null ? 2 : 3).ToArray();

            var factory = PollerFactory.GetInstance();
            object worker = factory.PollerTypes.Contains(args[0], StringComparer.OrdinalIgnoreCase)
                ? (object)factory.CreatePoller(args[0])
                : factory.CreateInventory(args[0]);

            GlobalSettingsBase globals;
            SettingsBase node;
            Credential credential;
            NodeSettings(worker, args[1], credentialText, out globals, out node, out credential);

            PollerResultBase result;
            if (worker is IPollerInit)
                ((IPollerInit)worker).Initialize(new HostServices());
            var poller = worker as IPoller;
            if (poller != null)
            {
                var settings = (PollerSettingsBase)SettingsFor(worker, typeof(PollerSettingsBase), "PollerSettings", assignments) ?? new PollerSettingsBase();
                result = poller.DoPoll(globals, node, settings, credential);
            }
            else
            {
                var settings = (InventorySettingsBase)SettingsFor(worker, typeof(InventorySettingsBase), "InventorySettings", assignments) ?? new InventorySettingsBase();
                result = ((IInventory)worker).DoInventory(globals, node, settings, credential);
            }
            Print(result, 0);
            return result.Outcome == ResultState.Success ? 0 : 1;
        }

        private static void NodeSettings(object worker, string address, string credentialText, out GlobalSettingsBase globals, out SettingsBase node, out Credential credential)
        {
            var parts = address.Split(':');
            var ip = Dns.GetHostAddresses(parts[0]).First();
            if (worker is IcmpPollerBase)
            {
                globals = new IcmpGlobalSettings();
                node = new IcmpSettings { TargetIP = ip };
                credential = null;
            }
            else if (worker is WmiPollerBase || worker is WmiInventoryBase)
            {
                var user = (credentialText ?? ":").Split(new[] { ':' }, 2);
                globals = new WmiGlobalSettings();
                node = new WmiSettings { TargetIP = ip };
                credential = new UsernamePasswordCredential { Username = user[0], Password = user.Length > 1 ? user[1] : string.Empty };
            }
            else
            {
                var snmp = new SnmpSettings { TargetIP = ip, AgentPort = parts.Length > 1 ? int.Parse(parts[1]) : 161 };
                var text = credentialText ?? "public";
                if (text.StartsWith("v3:"))
                {
                    var v3 = text.Split(':');
                    snmp.ProtocolVersion = SNMPVersion.SNMP3;
                    credential = new SnmpCredentialsV3
                    {
                        UserName = v3[1],
                        AuthenticationType = v3.Length > 3 ? (SNMPv3AuthType)Enum.Parse(typeof(SNMPv3AuthType), v3[2], true) : SNMPv3AuthType.None,
                        AuthenticationPassword = v3.Length > 3 ? v3[3] : null,
                        PrivacyType = v3.Length > 5 ? (SNMPv3PrivacyType)Enum.Parse(typeof(SNMPv3PrivacyType), v3[4], true) : SNMPv3PrivacyType.None,
                        PrivacyPassword = v3.Length > 5 ? v3[5] : null
                    };
                }
                else
                {
                    if (text.StartsWith("v1:"))
                    {
                        snmp.ProtocolVersion = SNMPVersion.SNMP1;
                        text = text.Substring(3);
                    }
                    credential = new SnmpCredentialsV2 { Community = text };
                }
                globals = new SnmpGlobalSettings();
                node = snmp;
            }
        }

        /// <summary>Settings of the type the worker's property of that name has (the type its poll reads), with the assignments.</summary>
        private static object SettingsFor(object worker, Type baseType, string propertyName, string[] assignments)
        {
            Type type = null;
            for (var t = worker.GetType(); t != null && type == null; t = t.BaseType)
            {
                var property = t.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (property != null && baseType.IsAssignableFrom(property.PropertyType) && !property.PropertyType.IsAbstract && property.PropertyType.GetConstructor(Type.EmptyTypes) != null)
                    type = property.PropertyType;
            }
            var typeName = assignments.FirstOrDefault(a => a.StartsWith("SettingsType="));
            if (typeName != null)
                type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == typeName.Substring(13) || t.FullName == typeName.Substring(13));
            if (type == null)
                return null;
            var settings = Activator.CreateInstance(type);
            FillDefaults(settings);
            foreach (var assignment in assignments.Where(a => !a.StartsWith("SettingsType=")))
            {
                var pair = assignment.Split(new[] { '=' }, 2);
                var path = pair[0].Split('.');
                object owner = settings;
                foreach (var name in path.Take(path.Length - 1))
                    owner = owner.GetType().GetProperty(name).GetValue(owner, null);
                var property = owner.GetType().GetProperty(path.Last());
                property.SetValue(owner, Parse(property.PropertyType, pair[1]), null);
            }
            return settings;
        }

        /// <summary>Null arrays become empty, null settings objects are created with their defaults.</summary>
        private static void FillDefaults(object settings)
        {
            foreach (var property in settings.GetType().GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0 && p.GetValue(settings, null) == null))
            {
                var type = property.PropertyType;
                if (type.IsArray)
                    property.SetValue(settings, Array.CreateInstance(type.GetElementType(), 0), null);
                else if (type.IsClass && type != typeof(string) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null && type.Namespace != null && type.Namespace.StartsWith("ValteMex"))
                {
                    var value = Activator.CreateInstance(type);
                    FillDefaults(value);
                    property.SetValue(settings, value, null);
                }
            }
        }

        private static object Parse(Type type, string text)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsArray)
            {
                var items = text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var array = Array.CreateInstance(target.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                    array.SetValue(Parse(target.GetElementType(), items[i]), i);
                return array;
            }
            if (target.IsEnum)
                return Enum.Parse(target, text, true);
            if (target == typeof(Version))
                return Version.Parse(text);
            if (target == typeof(IPAddress))
                return IPAddress.Parse(text);
            return Convert.ChangeType(text, target, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Services a poller may take from its host: the progress of a long poll goes to standard error.</summary>
        private class HostServices : IServiceProvider, IPollerProgressService
        {
            public object GetService(Type serviceType)
            {
                return serviceType == typeof(IPollerProgressService) ? this : null;
            }

            public void UpdateProgress(PollerResultBase progress)
            {
                Console.Error.WriteLine("progress: {0} {1}", progress.GetType().Name, progress.Outcome);
            }
        }

        private static void Print(object value, int depth)
        {
            var indent = new string(' ', depth * 2);
            if (depth == 0)
                Console.WriteLine(value.GetType().Name);
            foreach (var property in value.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.GetIndexParameters().Length == 0))
            {
                var item = property.GetValue(value, null);
                if (item != null && item.GetType().IsEnum)
                    Console.WriteLine("{0}{1}: {2}", indent, property.Name, Enum.GetNames(item.GetType()).First(n => Enum.Parse(item.GetType(), n).Equals(item)));
                else if (item == null || item is string || item.GetType().IsPrimitive || item is IPAddress || item is DateTime || item is TimeSpan || item is decimal)
                    Console.WriteLine("{0}{1}: {2}", indent, property.Name, item);
                else if (item is IEnumerable)
                {
                    var list = ((IEnumerable)item).Cast<object>().ToList();
                    Console.WriteLine("{0}{1}: {2} item(s)", indent, property.Name, list.Count);
                    foreach (var element in list)
                    {
                        if (element == null || element is string || element.GetType().IsPrimitive || element is IPAddress)
                            Console.WriteLine("{0}  - {1}", indent, element);
                        else
                        {
                            Console.WriteLine("{0}  - {1}", indent, element.GetType().Name);
                            if (depth < 4)
                                Print(element, depth + 2);
                        }
                    }
                }
                else if (depth < 4)
                {
                    Console.WriteLine("{0}{1}: {2}", indent, property.Name, item.GetType().Name);
                    Print(item, depth + 1);
                }
            }
        }
    }
}
