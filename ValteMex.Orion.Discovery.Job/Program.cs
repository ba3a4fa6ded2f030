using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ValteMex.Discovery;
using ValteMex.Discovery.Detection;
using ValteMex.Discovery.Inference;
using ValteMex.Discovery.Inventory;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Common.Enums;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Core.Common.SNMP;
using ValteMex.Orion.Core.Discovery;
using ValteMex.Orion.Core.Discovery.DataAccess;
using ValteMex.Orion.Core.DiscoveryPlugin;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Core.Models.Interfaces;
using ValteMex.Orion.Core.Models.OldDiscoveryModels;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.DiscoveryPlugin;
using ValteMex.Orion.Discovery.Contract.Interfaces;
using ValteMex.Orion.Discovery.Framework;
using ValteMex.Orion.Discovery.Framework.Icmp;
using ValteMex.Orion.Discovery.Framework.Snmp;
using ValteMex.Orion.Discovery.Framework.WMI;
using SnmpVersion = ValteMex.Orion.Core.Common.SNMP.SNMPVersion;

namespace ValteMex.Orion.Discovery.Job
{
    /// <summary>
    /// The discovery job host:
    ///   discover NAME RANGE[:PORT] ... [--snmp COMMUNITY] [--snmp3 USER:MD5|SHA1:AUTH[:DES56|AES128:PRIV]] [--wmi USER:PASSWORD] [--engine ID]
    ///     makes a profile of the ranges (first-last or address/prefix; PORT is the SNMP agent port) and credentials,
    ///     runs it, stores the plug-ins' results and prints them;
    ///   list [PROFILEID]  the discovered nodes (all profiles, or one) with their interfaces;
    ///   import PROFILEID  imports the profile's stored results (nodes, then the plug-ins' parts);
    ///   delete PROFILEID  deletes the profile and its results.
    /// The database is the product's (SqlHelper), the plug-ins those of the installed modules (Modules/*.xml).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                switch (args.Length > 0 ? args[0] : string.Empty)
                {
                    case "discover":
                        return Run(CreateProfile(args.Skip(1).ToArray()));
                    case "list":
                        return List(args.Length > 1 ? int.Parse(args[1]) : (int?)null);
                    case "import":
                        return Import(int.Parse(args[1]));
                    case "delete":
                        DiscoveryDatabase.DeleteProfile(DiscoveryProfileEntry.GetProfileByID(int.Parse(args[1])));
                        Console.WriteLine("Profile {0} deleted", args[1]);
                        return 0;
                }
                Console.Error.WriteLine("Usage: discover NAME RANGE[:PORT] ... [--snmp COMMUNITY] [--snmp3 USER:MD5|SHA1:AUTH[:DES56|AES128:PRIV]] [--wmi USER:PASSWORD] [--engine ID]");
                Console.Error.WriteLine("       list [PROFILEID] | import PROFILEID | delete PROFILEID");
                return 2;
            }
            catch (Exception ex)
            {
                for (var e = ex; e != null; e = e.InnerException)
                    Console.Error.WriteLine((e == ex ? "Failed: " : "  ") + e.Message);
                return 1;
            }
        }

        /// <summary>Stores the profile as the older discovery did (its configuration with ranges and credentials).</summary>
        [Obsolete("The profile is stored through the older discovery's configuration.")]
        private static int CreateProfile(string[] args)
        {
            var configuration = new DiscoveryConfiguration { Name = args[0], EngineID = 1, SipSocket = 161, HopCount = 0,
                SnmpTimeout = TimeSpan.FromSeconds(2), SnmpRetries = 1, SearchTimeout = TimeSpan.FromSeconds(2), JobTimeout = TimeSpan.FromMinutes(10),
                SelectionMethod = DiscoverySelectionMethod.AddressRange, OperationallyUp = true };
            var wmi = new CoreDiscoveryPluginConfiguration();
            for (int i = 1; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--snmp":
                        configuration.Snmp.Add(new SnmpEntry { Name = args[++i], Version = SnmpVersion.SNMPv2, Selected = true });
                        break;
                    case "--snmp3":
                        configuration.Snmp.Add(ParseV3(args[++i]));
                        break;
                    case "--wmi":
                        var parts = args[++i].Split(new[] { ':' }, 2);
                        wmi.Credentials.Add(new UsernamePasswordCredential { Name = parts[0], Username = parts[0], Password = parts[1] });
                        break;
                    case "--engine":
                        configuration.EngineID = int.Parse(args[++i]);
                        break;
                    default:
                        var range = args[i];
                        int colon = range.LastIndexOf(':');
                        if (colon > 0)
                        {
                            configuration.SipSocket = int.Parse(range.Substring(colon + 1));
                            range = range.Substring(0, colon);
                        }
                        configuration.AddressRange.Add(ParseRange(range));
                        break;
                }
            }
            configuration.PluginConfigurations.Add(wmi);
            int profileID = DiscoveryDatabase.CreateNewConfiguration(configuration);
            Console.WriteLine("Profile {0} \"{1}\" created", profileID, configuration.Name);
            return profileID;
        }

        private static SnmpEntry ParseV3(string text)
        {
            var parts = text.Split(':');
            var entry = new SnmpEntry { UserName = parts[0], Version = SnmpVersion.SNMPv3, Selected = true, AuthLevel = SnmpAuthenticationLevel.NoAuthNoPriv };
            if (parts.Length >= 3)
            {
                entry.AuthLevel = SnmpAuthenticationLevel.AuthNoPriv;
                entry.AuthMethod = (SnmpAuthMethod)Enum.Parse(typeof(SnmpAuthMethod), parts[1], true);
                entry.AuthPassword = parts[2];
            }
            if (parts.Length >= 5)
            {
                entry.AuthLevel = SnmpAuthenticationLevel.NoAuthPriv;
                entry.PrivMethod = (SnmpPrivMethod)Enum.Parse(typeof(SnmpPrivMethod), parts[3], true);
                entry.PrivPassword = parts[4];
            }
            return entry;
        }

        /// <summary>"first-last", "address/prefix" or one address.</summary>
        private static Core.Models.Discovery.IPAddressRange ParseRange(string text)
        {
            var slash = text.Split('/');
            if (slash.Length == 2)
            {
                var bytes = Enumerable.Reverse(IPAddress.Parse(slash[0]).GetAddressBytes()).ToArray();
                uint address = BitConverter.ToUInt32(bytes, 0), mask = int.Parse(slash[1]) == 0 ? 0 : uint.MaxValue << (32 - int.Parse(slash[1]));
                Func<uint, string> format = n => new IPAddress(Enumerable.Reverse(BitConverter.GetBytes(n)).ToArray()).ToString();
                return new Core.Models.Discovery.IPAddressRange(format(address & mask), format((address & mask) | ~mask));
            }
            var dash = text.Split('-');
            return new Core.Models.Discovery.IPAddressRange(dash[0], dash.Length > 1 ? dash[1] : dash[0]);
        }

        private sealed class AddressRange : IAddressRangeProvider
        {
            public IPAddress StartAddress { get; set; }
            public IPAddress EndAddress { get; set; }
            public int HopLeftCount { get; set; }
        }

        /// <summary>Runs the profile's discovery with the plug-ins, stores their results and prints them.</summary>
        private static int Run(int profileID)
        {
            var configuration = DiscoveryDatabase.GetDiscoveryConfiguration(profileID);
            var profile = DiscoveryProfileEntry.GetProfileByID(profileID);

            var staticEndpoints = new StaticEndpointConfigurationSection();
            foreach (var range in DiscoveryProfileSearchRangeEntry.GetSearchRangesByProfile(profileID))
                staticEndpoints.AddressEnumerators.Add(new AddressRange { StartAddress = IPAddress.Parse(range.RangeBegin), EndAddress = IPAddress.Parse(range.RangeEnd), HopLeftCount = configuration.HopCount });
            var sections = new DiscoveryConfigurationManager();
            sections.AddSection("StaticEndpoints", staticEndpoints);
            sections.AddSection("IcmpConfiguration", new IcmpConfigurationSection { RequestTimeout = (int)configuration.SearchTimeout.TotalMilliseconds });
            sections.AddSection("SnmpConfiguration", new SnmpConfigurationSection { AgentPort = configuration.SipSocket,
                SnmpTimeout = (int)configuration.SnmpTimeout.TotalMilliseconds, SnmpRetries = configuration.SnmpRetries });
            sections.AddSection("WmiConfiguration", new WmiConfigurationSection());

            var credentials = new CredentialStore();
            foreach (var credential in DiscoveryProfileCredentialsEntry.GetCredentialsByProfile(profileID))
                credentials.AddCredentials(new SnmpCredentialsV2 { ID = credential.CredentialID, Name = credential.Community, Community = credential.Community });
            foreach (var credential in DiscoveryProfileCredentialsV3Entry.GetCredentialsByProfile(profileID))
                credentials.AddCredentials(new SnmpCredentialsV3
                {
                    ID = credential.CredentialID, Name = credential.UserName, UserName = credential.UserName, Context = credential.Context,
                    AuthenticationType = credential.AuthMethod == DiscoverySNMPCredentialsV3Entry.AuthenticationMethods.MD5 ? SNMPv3AuthType.MD5
                        : credential.AuthMethod == DiscoverySNMPCredentialsV3Entry.AuthenticationMethods.SHA ? SNMPv3AuthType.SHA1 : SNMPv3AuthType.None,
                    AuthenticationPassword = credential.AuthPassword,
                    PrivacyType = credential.PrivMethod == DiscoverySNMPCredentialsV3Entry.EncryptionMethods.DES ? SNMPv3PrivacyType.DES56
                        : credential.PrivMethod == DiscoverySNMPCredentialsV3Entry.EncryptionMethods.AES ? SNMPv3PrivacyType.AES128 : SNMPv3PrivacyType.None,
                    PrivacyPassword = credential.PrivPassword
                });
            foreach (var credential in configuration.PluginConfigurations.OfType<CoreDiscoveryPluginConfiguration>().SelectMany(c => c.Credentials))
                credentials.AddCredentials(credential);

            var plugins = DiscoveryHelper.GetOrderedDiscoveryPlugins();
            var process = new DiscoveryProcess(new DiscoveryProcessSettings
            {
                HopCount = configuration.HopCount, MinWorkerProcessCount = 1, MaxWorkerProcessCount = 8, MaxThreadsInDetectionPhase = 1, MaxThreadsInInventoryPhase = 1,
                MaxSingleNodeDetectionTime = TimeSpan.FromMinutes(2), MaxSingleNodeInventoryTime = TimeSpan.FromMinutes(5)
            }, true, false)
            {
                DetectionPhase = new DetectionPhase(new EndpointDatasource[] { new StaticEndpointEnumerator() }, plugins.SelectMany(p => p.GetDetectionDefinitions()).ToList()),
                IdentificationAndInventoryPhase = new IdentificationAndInventoryPhase(plugins.SelectMany(p => p.GetInventoryDefinitions()).ToList()),
                PostProcessingPhase = new PostProcessingPhase()
            };
            ((PostProcessingPhase)process.PostProcessingPhase).Tasks.AddRange(plugins.SelectMany(p => p.GetPostProcessingTaskDefinition()));

            profile.Status = new DiscoveryComplexStatus(DiscoveryStatus.Running, string.Empty);
            profile.Update();
            var run = process.Invoke(sections, credentials);

            var result = new DiscoveryResultBase { EngineId = configuration.EngineID };
            foreach (var plugin in plugins)
            {
                var part = plugin.GetProfileResultFromDiscoveryRun(run, new DiscoveryJobContext { ProfileId = profileID });
                part.PluginTypeName = plugin.GetType().FullName;
                result.PluginResults.Add(part);
            }
            foreach (var plugin in plugins.OfType<IBussinessLayerPostProcessing>())
                plugin.ProcessDiscoveryResult(result);
            foreach (var plugin in plugins)
                plugin.StoreDiscoveryResult(result);

            profile.Status = new DiscoveryComplexStatus(run.Outcome == Contract.Enums.DiscoveryOutcome.Success ? DiscoveryStatus.Finished : DiscoveryStatus.Error,
                run.Outcome.ToString());
            profile.LastRun = run.StartTime;
            profile.RuntimeInSeconds = (int)run.Elapsed.TotalSeconds;
            profile.Update();

            Console.WriteLine("Profile {0}: outcome {1}, {2} endpoint(s) in {3:0.0} s", profileID, run.Outcome, run.Endpoints.Count, run.Elapsed.TotalSeconds);
            foreach (var endpoint in run.Endpoints)
                DiscoveredElementDumper.Dump(Console.Out, endpoint);
            Print(result);
            return run.Outcome == Contract.Enums.DiscoveryOutcome.Success ? 0 : 1;
        }

        private static void Print(DiscoveryResultBase result)
        {
            foreach (var part in result.PluginResults)
            {
                Console.WriteLine("{0}:", part.GetType().Name);
                foreach (var property in part.GetType().GetProperties().Where(p => typeof(System.Collections.IEnumerable).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(string)))
                {
                    var items = ((System.Collections.IEnumerable)property.GetValue(part)).Cast<object>().ToList();
                    Console.WriteLine("  {0}: {1}", property.Name, items.Count);
                    foreach (var item in items)
                        Console.WriteLine("    " + Describe(item));
                }
            }
        }

        private static string Describe(object item)
        {
            return string.Join(", ", item.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0 && (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType == typeof(int?)))
                .Select(p => p.Name + "=" + p.GetValue(item)));
        }

        private static int List(int? profileID)
        {
            bool more;
            var results = DiscoveryDatabase.GetDiscoveryResultsList(DiscoveryNodeStatus.Nothing,
                profileID.HasValue ? DiscoveryResultsFilterType.GetUnknownByProfileID : DiscoveryResultsFilterType.NoFilter, profileID, true, out more, true);
            foreach (var result in results)
            {
                Console.WriteLine("Profile {0} (engine {1}): {2} node(s)", result.ProfileID, result.EngineId, result.DiscoveryNodes.Count);
                foreach (var node in result.DiscoveryNodes)
                {
                    Console.WriteLine("  node {0} {1} [{2}] {3} managed as {4}, interfaces {5} ({6} new), {7}", node.NodeID, node.Name, node.PrimaryAddress, node.OID,
                        node.ManagedNodeId, node.TotalInterfacesCount, node.NewInterfacesCount, node.NodeStatus);
                    foreach (var i in node.Interfaces)
                        Console.WriteLine("    interface {0} {1} {2} ({3}) status {4}", i.IfID, i.Description, i.InterfaceType, i.InterfaceTypeDescription, i.OperatingStatus);
                }
            }
            return 0;
        }

        private static int Import(int profileID)
        {
            var configuration = DiscoveryDatabase.GetDiscoveryConfiguration(profileID);
            var plugins = DiscoveryHelper.GetOrderedDiscoveryPlugins();
            var result = new DiscoveryResultBase { EngineId = configuration.EngineID };
            foreach (var plugin in plugins)
                result.PluginResults.Add(plugin.LoadResults(profileID));
            foreach (var plugin in plugins)
                plugin.ImportResults(result, (message, progress) => Console.WriteLine("[{0,3:0}%] {1}", progress, message));
            return 0;
        }
    }
}
