using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Management;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Serialization;
using ValteMex.Net.SNMP;
using ValteMex.Net.WMI;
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
    /// WMI "user:password". Setting=Value sets a property of the poller or inventory settings (lists "a,b", dictionaries
    /// "key:value,key:value"); the settings' empty IpAddress, SysObjectID, SysName, SysDescription and WindowsVersion are
    /// taken from the node.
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
            try
            {
                Func<string, object> fact = name => NodeFact(name, args[1], globals, node, credential);
                if (poller != null)
                {
                    var settings = (PollerSettingsBase)SettingsFor(worker, typeof(PollerSettingsBase), "PollerSettings", "DoPoll", assignments, fact) ?? new PollerSettingsBase();
                    result = poller.DoPoll(globals, node, settings, credential);
                }
                else
                {
                    var settings = (InventorySettingsBase)SettingsFor(worker, typeof(InventorySettingsBase), "InventorySettings", "DoInventory", assignments, fact) ?? new InventorySettingsBase();
                    result = ((IInventory)worker).DoInventory(globals, node, settings, credential);
                }
            }
            catch (Exception ex) when (ex is SnmpException || ex is WmiExceptionBase)
            {
                Console.WriteLine("Outcome: Failed");
                Console.WriteLine("Error: {0}: {1}", ex is SnmpException ? ((SnmpException)ex).ErrorNumber : ((WmiExceptionBase)ex).ErrorNumber, ex.Message);
                return 1;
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

        /// <summary>
        /// Settings of the type the worker's poll reads (the type of its property of that name, else the type its
        /// DoPoll/DoInventory code validates or casts the settings to), with the node's facts where the settings leave
        /// them empty, then the assignments.
        /// </summary>
        private static object SettingsFor(object worker, Type baseType, string propertyName, string methodName, string[] assignments, Func<string, object> fact)
        {
            Type type = null;
            for (var t = worker.GetType(); t != null && type == null; t = t.BaseType)
            {
                var property = t.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (property != null && baseType.IsAssignableFrom(property.PropertyType) && !property.PropertyType.IsAbstract)
                    type = property.PropertyType;
            }
            type = type ?? SettingsTypeInCode(worker.GetType(), baseType, methodName);
            var typeName = assignments.FirstOrDefault(a => a.StartsWith("SettingsType="));
            if (typeName != null)
                type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == typeName.Substring(13) || t.FullName == typeName.Substring(13));
            if (type == null)
                return null;
            // A settings class without a default constructor is made as its deserializer makes it.
            var settings = type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : FormatterServices.GetUninitializedObject(type);
            FillDefaults(settings);
            foreach (var property in type.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0 && string.IsNullOrEmpty(Convert.ToString(p.GetValue(settings, null)))))
            {
                var value = fact(property.Name);
                if (value != null && property.PropertyType.IsInstanceOfType(value))
                    property.SetValue(settings, value, null);
            }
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

        /// <summary>The most derived settings type that the code of the worker's methods of that name validates (Validate*Settings&lt;T&gt;) or casts its settings to.</summary>
        private static Type SettingsTypeInCode(Type workerType, Type baseType, string methodName)
        {
            var opcodes = typeof(OpCodes).GetFields().Select(f => (OpCode)f.GetValue(null)).ToDictionary(o => (ushort)o.Value);
            Type found = null;
            for (var t = workerType; t != null; t = t.BaseType)
            {
                foreach (var method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == methodName && m.GetMethodBody() != null))
                {
                    var il = method.GetMethodBody().GetILAsByteArray();
                    for (int i = 0; i < il.Length;)
                    {
                        var code = opcodes[il[i] == 0xFE ? (ushort)(0xFE00 | il[i + 1]) : il[i]];
                        i += code.Size;
                        Type candidate = null;
                        try
                        {
                            if (code == OpCodes.Castclass || code == OpCodes.Isinst)
                                candidate = t.Module.ResolveType(BitConverter.ToInt32(il, i), t.GetGenericArguments(), null);
                            else if (code == OpCodes.Call || code == OpCodes.Callvirt)
                            {
                                var called = t.Module.ResolveMethod(BitConverter.ToInt32(il, i), t.GetGenericArguments(), null);
                                if (called.IsGenericMethod && called.Name.StartsWith("Validate") && called.Name.EndsWith("Settings"))
                                    candidate = called.GetGenericArguments()[0];
                            }
                        }
                        catch (ArgumentException)
                        {
                        }
                        if (candidate != null && candidate != baseType && baseType.IsAssignableFrom(candidate) && !candidate.IsAbstract && (found == null || found.IsAssignableFrom(candidate)))
                            found = candidate;
                        i += code.OperandType == OperandType.InlineNone ? 0
                            : code.OperandType == OperandType.ShortInlineBrTarget || code.OperandType == OperandType.ShortInlineI || code.OperandType == OperandType.ShortInlineVar ? 1
                            : code.OperandType == OperandType.InlineVar ? 2
                            : code.OperandType == OperandType.InlineI8 || code.OperandType == OperandType.InlineR ? 8
                            : code.OperandType == OperandType.InlineSwitch ? 4 + 4 * BitConverter.ToInt32(il, i)
                            : 4;
                    }
                }
            }
            return found;
        }

        /// <summary>The node's system group objects that settings take by these names.</summary>
        private static readonly Dictionary<string, string> SystemOids = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "SysObjectID", "1.3.6.1.2.1.1.2.0" },
            { "SysName", "1.3.6.1.2.1.1.5.0" },
            { "SysDescription", "1.3.6.1.2.1.1.1.0" }
        };

        /// <summary>
        /// A fact of the node that settings take from it: its address (IpAddress), its sysObjectID, sysName and
        /// sysDescr (SNMP) or its Windows version (WMI), read from the node when asked for; null for others.
        /// </summary>
        private static object NodeFact(string name, string address, GlobalSettingsBase globals, SettingsBase node, Credential credential)
        {
            var snmp = node as SnmpSettings;
            var wmi = node as WmiSettings;
            if (string.Equals(name, "IpAddress", StringComparison.OrdinalIgnoreCase))
                return address.Split(':')[0];
            if (SystemOids.ContainsKey(name) && snmp != null)
            {
                var request = SnmpHelper.GetRequest((SnmpGlobalSettings)globals, snmp, (SnmpCredentials)credential);
                request.QueryType = SNMPQueryType.Get;
                request.OIDs.Add(SystemOids[name]);
                var response = new SNMPManager().Query(request);
                return response.ErrorNumber == 0 && response.OIDs[0].ValueType < SNMPValueType.NoSuchObject ? response.OIDs[0].Value : null;
            }
            if (name == "WindowsVersion" && wmi != null)
            {
                var request = new WmiRequest(null, new ObjectQuery("SELECT Version FROM Win32_OperatingSystem")) { Timeout = wmi.Timeout, Credential = (UsernamePasswordCredential)credential };
                using (var reader = new WmiManager(wmi.TargetIP.ToString()).Query(request))
                    return reader.Read() ? Version.Parse((string)reader["Version"]) : null;
            }
            return null;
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
            if (target.IsGenericType && target.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var dictionary = (IDictionary)Activator.CreateInstance(target);
                var types = target.GetGenericArguments();
                foreach (var pair in text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { ':' }, 2)))
                    dictionary[Parse(types[0], pair[0])] = Parse(types[1], pair[1]);
                return dictionary;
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

        private static bool IsSimple(object item)
        {
            return item == null || item is string || item.GetType().IsPrimitive || item.GetType().IsEnum || item is IPAddress || item is DateTime || item is TimeSpan || item is decimal;
        }

        private static string Text(object item)
        {
            return item != null && item.GetType().IsEnum ? Enum.GetNames(item.GetType()).First(n => Enum.Parse(item.GetType(), n).Equals(item)) : Convert.ToString(item);
        }

        /// <summary>The property's value; the exception's name where its getter throws (a value that was not set).</summary>
        private static object Read(PropertyInfo property, object value)
        {
            try
            {
                return property.GetValue(value, null);
            }
            catch (TargetInvocationException ex)
            {
                return "(" + ex.InnerException.GetType().Name + ")";
            }
        }

        private static readonly List<object> printed = new List<object>();

        private static bool Printed(object item)
        {
            return printed.Any(o => ReferenceEquals(o, item));
        }

        /// <summary>The public properties and fields of the value, nested objects and lists indented below them (once each).</summary>
        private static void Print(object value, int depth)
        {
            var indent = new string(' ', depth * 2);
            if (depth == 0)
            {
                printed.Clear();
                Console.WriteLine(value.GetType().Name);
            }
            var members = value.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.GetIndexParameters().Length == 0)
                .Select(p => new KeyValuePair<string, object>(p.Name, Read(p, value)))
                .Concat(value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => new KeyValuePair<string, object>(f.Name, f.GetValue(value))));
            foreach (var member in members)
            {
                var item = member.Value;
                if (IsSimple(item))
                    Console.WriteLine("{0}{1}: {2}", indent, member.Key, Text(item));
                else if (item is IEnumerable)
                {
                    var list = ((IEnumerable)item).Cast<object>().ToList();
                    Console.WriteLine("{0}{1}: {2} item(s)", indent, member.Key, list.Count);
                    foreach (var element in list)
                    {
                        var type = element == null ? null : element.GetType();
                        if (IsSimple(element))
                            Console.WriteLine("{0}  - {1}", indent, Text(element));
                        else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(KeyValuePair<,>) && IsSimple(type.GetProperty("Value").GetValue(element, null)))
                            Console.WriteLine("{0}  - {1}: {2}", indent, type.GetProperty("Key").GetValue(element, null), Text(type.GetProperty("Value").GetValue(element, null)));
                        else
                        {
                            Console.WriteLine("{0}  - {1}{2}", indent, type.Name, Printed(element) ? " (above)" : string.Empty);
                            if (depth < 8 && !Printed(element))
                            {
                                printed.Add(element);
                                Print(element, depth + 2);
                            }
                        }
                    }
                }
                else if (depth < 8)
                {
                    Console.WriteLine("{0}{1}: {2}{3}", indent, member.Key, item.GetType().Name, Printed(item) ? " (above)" : string.Empty);
                    if (!Printed(item))
                    {
                        printed.Add(item);
                        Print(item, depth + 1);
                    }
                }
            }
        }
    }
}
