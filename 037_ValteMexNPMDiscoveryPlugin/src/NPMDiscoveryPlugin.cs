/*
 * Connects NPM interface and poller discovery to the host discovery framework, and imports its
 * results. GetProfileResultFromDiscoveryRun turns the features found on each endpoint into an
 * NPMDiscoveryPluginResult. StoreDiscoveryResult and LoadResults save and read that result's
 * interfaces per profile. ImportResults and UpdateDiscoveredResourcesManagedStatus write the
 * selected interfaces and pollers into the Orion tables. GetDiscoveredResourcesManagedStatus marks
 * a node's selection tree from what already exists in the database. When a wireless package
 * directory exists under the install path, extra inventory steps are loaded from its assembly, and
 * an assembly resolver points at that directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.IO;
using ValteMex.Logging;
using ValteMex.Orion.Core.DiscoveryPlugin.Features;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Common.DALs;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Core.DiscoveryPlugin;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.Orion.Core.Models.Interfaces;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.DiscoveryPlugin;
using ValteMex.Orion.Discovery.Contract.Inventory;
using ValteMex.Orion.Discovery.Contract.PostProcessing;
using ValteMex.Orion.Core.Common;
using ValteMex.NPM.BusinessLayer;
using ValteMex.NPM.BusinessLayer.DAL;
using ValteMex.NPM.Common;
using ValteMex.NPM.Common.Models.Discovery;
using ValteMex.NPM.DiscoveryPlugin.Features;
using ValteMex.NPM.DiscoveryPlugin.Activities;
using ValteMex.NPM.DiscoveryPlugin.DAL;
using ValteMex.NPM.Pollers;
using ValteMex.NPM.Strings;
using ValteMex.Orion.Core.Models.OldDiscoveryModels;
using ValteMex.Orion.Core.SharedCredentials;

namespace ValteMex.NPM.DiscoveryPlugin
{
    /// <summary>
    /// Implementation of IDiscoveryPlugin interface for NPM objects
    /// </summary>
    public class NPMDiscoveryPlugin : IDiscoveryPlugin, IBussinessLayerPostProcessing, IOneTimeJobSupport, IScheduledResultConvertor, IResultManagement, IGetManagedElements, IDefaultTreeState
    {
        #region Constants

        /// <summary>
        /// Subdirectory of the Orion install path; its presence alone decides whether wireless
        /// inventory steps are offered.
        /// </summary>
        private const string WirelessPackageDirectory = "Wireless";

        /// <summary>
        /// File name joined to the wireless directory when the wireless plugin assembly is not
        /// already loaded in the AppDomain.
        /// </summary>
        private const string WirelessDiscoveryPluginAssemblyFile = "ValteMex.Wireless.DiscoveryPlugin.dll";

        #endregion

        #region Private statics

        private static readonly Log log = new Log();

        /// <summary>
        /// Set once by the static constructor and read by ResolveAssembly to build the path of each
        /// wireless assembly it loads.
        /// </summary>
        private static string wirelessInstallDir = null;

        /// <summary>
        /// Also set once by the static constructor; GetInventoryDefinitions checks it before
        /// loading any wireless steps.
        /// </summary>
        private static bool wirelessPackageInstalled = false;

        /// <summary>
        /// Read once when the type is initialized, with true passed to the helper as the fallback
        /// value.
        /// </summary>
        internal static readonly bool TruncateStringData = ConfigSettingHelper.GetBool("TruncateStringData", true);

        #endregion

        #region Private variables

        /// <summary>
        /// Backing fields for the lazily created DAL and importer properties below; null until
        /// first use or until a setter assigns one.
        /// </summary>
        private IImportDAL _importDAL;

        private IResultImporter _resultImporter;

        private IFiberChannelDAL _fibrechannelDAL;

        #endregion

        #region public properties

        /// <summary>
        /// Receives the NPM part of each result in StoreDiscoveryResult; the constructor sets the
        /// database store, and the public setter lets callers swap in another
        /// IStoreNPMDiscoveryResult.
        /// </summary>
        public IStoreNPMDiscoveryResult StorageManager { get; set; }

        #endregion

        /// <summary>
        /// Runs once, before the first use of the type, so the wireless check and resolver
        /// registration happen a single time per AppDomain rather than once per plugin instance.
        /// The resolver is registered only when the directory exists; otherwise wireless assemblies
        /// are never looked up there.
        /// </summary>
        static NPMDiscoveryPlugin()
        {
            wirelessInstallDir = Path.Combine(OrionConfiguration.InstallPath, WirelessPackageDirectory);
            wirelessPackageInstalled = Directory.Exists(wirelessInstallDir);
            log.DebugFormat(
                wirelessPackageInstalled
                    ? "NPMDiscoveryPlugin => Wireless Package InstallDir found at {0}"
                    : "NPMDiscoveryPlugin => Wireless Package InstallDir not found at {0}", wirelessInstallDir);

            if (wirelessPackageInstalled)
            {
                var current = AppDomain.CurrentDomain;
                current.AssemblyResolve += ResolveAssembly;
            }
        }

        public NPMDiscoveryPlugin()
        {
            StorageManager = new NPMMsSqlDiscoveryResultsStore();
        }

        public interface IStoreNPMDiscoveryResult
        {
            void StoreNPMResult(NPMDiscoveryPluginResult result);
        }

        /// <summary>
        /// Default store: for the result's profile it deletes the existing discovered interface
        /// rows and then inserts the current ones, so each store replaces the profile's interface
        /// set rather than adding to it.
        /// </summary>
        private class NPMMsSqlDiscoveryResultsStore : IStoreNPMDiscoveryResult
        {
            public void StoreNPMResult(NPMDiscoveryPluginResult result)
            {
                // ProfileId is nullable; StoreDiscoveryResult rejects a null ProfileId before
                // calling here, so Value is read only after that check.
                int profileId = result.ProfileId.Value;
                DiscoveredInterfacesDAL discoveredInterfacesDAL = new DiscoveredInterfacesDAL();
                discoveredInterfacesDAL.DeleteDiscoveredInterfaces(profileId);
                discoveredInterfacesDAL.InsertDiscoveredInterfaces(result.DiscoveredInterfaces, profileId);
            }
        }

        /// <summary>
        /// AssemblyResolve handler used only when a normal load fails. It claims names containing
        /// "ValteMex.Wireless." and loads "&lt;simple name&gt;.dll" from the wireless directory.
        /// For example, a request for ValteMex.Wireless.Common, Version=... loads
        /// Wireless\ValteMex.Wireless.Common.dll. For any other name it returns null, which leaves
        /// resolution to other handlers or to the default failure.
        /// </summary>
        static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            log.DebugFormat("Locating Assembly: {0}", args.Name);
            if (args.Name.Contains("ValteMex.Wireless."))
            {
                // AssemblyName parses the full display name so that only the simple name, without
                // version, culture or key, forms the file name.
                string dllpath = Path.Combine(wirelessInstallDir, new AssemblyName(args.Name).Name + ".dll");
                log.DebugFormat("Loading from Wireless Path: {0}", dllpath);

                return Assembly.LoadFrom(dllpath);
            }
            return null;
        }

        /// <summary>
        /// Created on first read as an ImportDAL; the internal setter lets another implementation
        /// be injected before use. ImportResults, GetDiscoveredResourcesManagedStatus,
        /// UpdateDiscoveredResourcesManagedStatus and GetAlreadyManagedElements all go through it.
        /// </summary>
        internal IImportDAL importDAL
        {
            get
            {
                if (_importDAL == null)
                {
                    _importDAL = new ImportDAL();
                }

                return _importDAL;
            }
            set { _importDAL = value; }
        }

        /// <summary>
        /// Lazily created importer that ImportResults uses to write the selected interfaces; the
        /// setter can replace it.
        /// </summary>
        internal IResultImporter resultImporter
        {
            get
            {
                if (_resultImporter == null)
                {
                    _resultImporter = new ResultImporter();
                }

                return _resultImporter;
            }
            set { _resultImporter = value; }
        }

        /// <summary>
        /// Created on first read, with a SqlHelperStub assigned as its SqlHelper before it is
        /// returned. It is passed to importDAL.UpdateTechnologyPolling by both import paths.
        /// </summary>
        internal IFiberChannelDAL fibrechannelDAL
        {
            get
            {
                if (_fibrechannelDAL == null)
                {
                    _fibrechannelDAL = new FiberChannelDAL();
                    _fibrechannelDAL.SqlHelper = new SqlHelperStub();
                }

                return _fibrechannelDAL;
            }
            set { _fibrechannelDAL = value; }
        }

        /// <summary>
        /// Define what activities can be run by discovery
        /// </summary>
        /// <returns></returns>
        public IList<Activity> GetDetectionDefinitions()
        {
            return new List<Activity>();
        }

        public string GetImportPhaseName()
        {
            return Resources.NPMLIBCODE_VB0_17;
        }

        /// <summary>
        /// Define what activities can be run by discovery
        /// </summary>
        /// <returns></returns>
        public IList<InventoryStep> GetInventoryDefinitions()
        {
            // The three built-in SNMP inventory steps always come first; wireless steps, when
            // present, are appended after them.
            var activities = new List<InventoryStep>
            {
                new TechnologySnmpInventoryStep(),
                new InterfacesSnmpInventoryStep(),
                new NetscreenInterfacesSnmpInventoryStep()
            };

            if (wirelessPackageInstalled)
            {
                // The wireless steps come from a type instantiated by reflection, and each one is
                // wrapped in WirelessSnmpInventoryWrapper before joining the list.
                var wirelessActivities = LoadWirelessInventoryActivities().ToList();
                var wirelessWrapped = wirelessActivities.Select(item => WirelessSnmpInventoryWrapper.Wrap(item)).ToList();
                activities.AddRange(wirelessWrapped);                
            }

            return activities;
        }

        private Assembly LoadWirelessDiscoveryPluginAssembly()
        {
            // Looks for an already loaded assembly with this simple name first, so the wireless
            // plugin is not loaded a second time into the AppDomain from a file.
            Assembly wirelessPluginAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(item => item.GetName().Name == "ValteMex.Wireless.DiscoveryPlugin");

            if (wirelessPluginAssembly == null)
            {
                string installPath = OrionConfiguration.InstallPath;
                string wirelessPluginPath = Path.Combine(installPath, WirelessPackageDirectory, WirelessDiscoveryPluginAssemblyFile);
                log.Debug("Loading wireless discovery plugin from path " + wirelessPluginPath);
                wirelessPluginAssembly = Assembly.LoadFrom(wirelessPluginPath);
            }
            return wirelessPluginAssembly;
        }

        private IEnumerable<InventoryStep> LoadWirelessInventoryActivities()
        {
            Assembly wirelessPluginAssembly = LoadWirelessDiscoveryPluginAssembly();
            // The instance is created by its full type name and cast with 'as', so an object that
            // is not an IEnumerable<InventoryStep> comes back as null.
            const string wirelessInventoryClassName = "ValteMex.Wireless.DiscoveryPlugin.InventoryActivities";
            return wirelessPluginAssembly.CreateInstance(wirelessInventoryClassName) as IEnumerable<InventoryStep>;
        }


        /// <summary>
        /// Define node selection 
        /// </summary>
        public DiscoveryPluginJobDescriptionBase GetJobDescription(DiscoveryConfigurationBase discoveryConfiguration)
        {
            return new NPMDiscoveryPluginJobDescription();
        }

        /// <summary>
        /// List of data contract which NPM plugin uses. This datacontracts have to be marked by DataContractAttribute
        /// </summary>
        /// <returns></returns>
        public List<Type> GetKnownTypes()
        {
            return new List<Type>
            {
                typeof(NPMDiscoveryPluginResult),
                typeof(NPMDiscoveryPluginConfiguration),
                typeof(NPMDiscoveryPluginJobDescription),
            };
        }

        /// <summary>
        /// List of jobs which is used for results import
        /// </summary>
        /// <returns></returns>
        public IList<PostProcessingTask> GetPostProcessingTaskDefinition()
        {
            return new List<PostProcessingTask>();
        }

        /// <summary>
        /// Builds the NPM part of a profile result from a finished discovery run. Each endpoint
        /// contributes node-level pollers whose types match a supported poller prefix. If it also
        /// has a node ID above zero, all its SNMP interfaces are added, stamped with that node ID
        /// and a fresh interface ID.
        /// </summary>
        public DiscoveryPluginResultBase GetProfileResultFromDiscoveryRun(DiscoveryRun discoveryRun,
            DiscoveryJobContext jobContext)
        {
            if (discoveryRun == null)
                throw new ArgumentNullException("discoveryRun");
            if (jobContext == null)
                throw new ArgumentNullException("jobContext");

            int discoveredInterfaceID = 0; // sequence for unique ide of interface which is referenced from IP addresses and other technologies (3rd party)
            var result = new NPMDiscoveryPluginResult
                {
                    ProfileId = jobContext.ProfileId,
                };
            foreach (var endpoint in discoveryRun.Endpoints)
            {
                // Declared inside the loop, so a new interface-adding delegate is built for each
                // endpoint and captures that endpoint's discoveredNodeID.
                Action<DiscoveredInterface> addInterface = null;
                int discoveredNodeID;

                var discoveredNodePollers = endpoint.GetFirstFeatureOfType<DiscoveredNodePollers>();
                var discoveredSnmpNodeDetails = endpoint.GetFirstFeatureOfType<DiscoveredSnmpNodeDetails>();
                var discoveredSnmpInterfaces = endpoint.GetFirstFeatureOfType<DiscoveredSnmpInterfaces>();
                // An endpoint without SNMP node details, or with details but no Node, gets node ID
                // 0. Its pollers are still recorded with NetObjectID 0, but its interfaces are
                // skipped by the check below.
                discoveredNodeID = (discoveredSnmpNodeDetails == null || discoveredSnmpNodeDetails.Node == null) ? 0 : discoveredSnmpNodeDetails.Node.NodeID;

                if (discoveredNodePollers != null)
                {
                    foreach (var pollerType in discoveredNodePollers.PollerTypes)
                    {
                        foreach (var poller in NPMDiscoveryPluginResult.SupportedPollers)
                        {
                            // Prefix match ignoring case: a poller type is kept if it starts with
                            // any SupportedPollers key. The break stops at the first matching key,
                            // so each poller type is added once even if several keys match.
                            if (pollerType.StartsWith(poller.Key, StringComparison.InvariantCultureIgnoreCase))
                            {
                                result.DiscoveredPollers.Add(new DiscoveredPoller
                                {
                                    NetObjectID = discoveredNodeID,
                                    NetObjectType = "N",
                                    PollerType = pollerType,
                                    ProfileID = result.ProfileId
                                });
                                break;
                            }
                        }                        
                    }
                }

                // Interfaces are only taken when the endpoint has a positive node ID, since that
                // ID is what links them to their node.
                if (discoveredSnmpInterfaces != null && discoveredNodeID > 0)
                {
                    discoveredSnmpInterfaces.Interfaces.ForEach(addInterface ?? (addInterface = i =>
                    {
                        i.DiscoveredNodeID = discoveredNodeID;
                        // The counter is shared by all endpoints of the run and pre-incremented,
                        // so IDs start at 1 and never repeat within one result. For example, an
                        // endpoint with 3 interfaces gets IDs 1 to 3, and the next endpoint's 2
                        // interfaces get 4 and 5.
                        i.DiscoveredInterfaceID = ++discoveredInterfaceID;
                        result.DiscoveredInterfaces.Add(i);
                    }));
                }
            }

            return result;
        }

        /// <summary>
        /// Opens a list of results and store relevant data to Orion DB for NPM product
        /// </summary>
        /// <param name="discoveryResult"></param>
        /// <param name="resultLog"></param>
        public void ImportResults(DiscoveryResultBase discoveryResult, Action<string, double> resultLog)
        {
            if (discoveryResult == null)
                throw new ArgumentNullException("discoveryResult");
            if (resultLog == null)
                throw new ArgumentNullException("resultLog");

            CoreDiscoveryPluginResult coreResult = discoveryResult.GetPluginResultOfType<CoreDiscoveryPluginResult>();
            NPMDiscoveryPluginResult npmResult = discoveryResult.GetPluginResultOfType<NPMDiscoveryPluginResult>();

            if (coreResult == null)
                throw new ArgumentNullException("node part of result is missing");
            if (npmResult == null)
                throw new ArgumentNullException("npm part of result is missing");

            // Without discovered nodes there is nothing to attach interfaces to, so neither the
            // interface import nor the technology polling update runs.
            if (coreResult.DiscoveredNodes.Count > 0)
            {
                // Only discovered nodes that already have an Orion node ID are indexed, keyed by
                // their discovery NodeID; a later node with the same NodeID overwrites an earlier
                // one.
                Dictionary<int, DiscoveredNode> nodes = new Dictionary<int, DiscoveredNode>();
                foreach (var node in coreResult.DiscoveredNodes.Where(n => n.OrionNodeId != null))
                {
                    nodes[node.NodeID] = node;
                }

                var selected = new List<DiscoveredInterface>();
                var nodeNames = new Dictionary<int, string>();

                // An interface is imported only if the user selected it and its discovered node
                // was imported into Orion.
                Func<DiscoveredInterface, bool> isSelectedNode = i => i.IsSelected && nodes.ContainsKey(i.DiscoveredNodeID);
                foreach (var i in npmResult.DiscoveredInterfaces.Where(isSelectedNode))
                {
                    var discNode = nodes[i.DiscoveredNodeID];
                    int orionNodeId = discNode.OrionNodeId.Value;
                    // Rewrites the interface's node reference in place from the discovery node ID
                    // to the Orion node ID, so the importer sees Orion IDs. The same objects
                    // inside npmResult are changed too.
                    i.DiscoveredNodeID = orionNodeId;
                    // Collects one display name per Orion node for the importer; interfaces of the
                    // same node simply overwrite the same entry.
                    nodeNames[orionNodeId] = discNode.DisplayName;
                    selected.Add(i);
                }

                resultImporter.Import(selected, nodeNames, resultLog);

                // Called with a null node ID, unlike UpdateDiscoveredResourcesManagedStatus, which
                // passes a specific node; the engine comes from the discovery result.
                importDAL.UpdateTechnologyPolling(null, this.fibrechannelDAL, discoveryResult.EngineId);
            }
        }

        /// <summary>
        /// Loads results from database
        /// </summary>
        /// <param name="profileID"></param>
        /// <returns></returns>
        public DiscoveryPluginResultBase LoadResults(int profileID)
        {
            // Rebuilds a result for the profile from stored interface rows only; the pollers list
            // starts empty because the store saves only interfaces.
            var result = new NPMDiscoveryPluginResult {ProfileId = profileID};

            var discoveredInterfacesDAL = new DiscoveredInterfacesDAL();
            var discoveredInterfaces = discoveredInterfacesDAL.GetDiscoveredInterfacesByProfile(profileID);

            result.DiscoveredPollers = new List<DiscoveredPoller>();
            result.DiscoveredInterfaces = discoveredInterfaces;
            return result;
        }

        /// <summary>
        /// Stores results in the temporary table (DiscoveredInterfaces table)
        /// </summary>
        /// <param name="result"></param>
        public void StoreDiscoveryResult(DiscoveryResultBase result)
        {
            if (result == null)
                throw new ArgumentNullException("result");

            var npmResult = result.GetPluginResultOfType<NPMDiscoveryPluginResult>();

            if (npmResult == null)
                throw new ArgumentNullException("npm part of result is missing");
            // Checked here because the database store reads ProfileId.Value and uses it as the key
            // for deleting and inserting rows.
            if (npmResult.ProfileId == null)
                throw new ArgumentException("npmResult.ProfileId");

            StorageManager.StoreNPMResult(npmResult);
        }

        /// <summary>
        /// This is default implementation of ProcessDiscoveryResult for NPM module
        /// </summary>
        public void ProcessDiscoveryResult(DiscoveryResultBase result)
        {
            if (result == null)
                throw new ArgumentNullException("result");

            var npmResult = result.GetPluginResultOfType<NPMDiscoveryPluginResult>();

            if (npmResult == null)
                throw new NullReferenceException("NPM part of result is missing");

            // Fills the type name and description of each interface from its numeric type;
            // interfaces with a type of 0 or below keep whatever values they already have.
            foreach (var i in npmResult.DiscoveredInterfaces)
            {
                if (i.InterfaceType > 0)
                {
                    i.InterfaceTypeName = DiscoveryDatabaseDAL.GetInterfaceTypeName(i.InterfaceType);
                    i.InterfaceTypeDescription = DiscoveryDatabaseDAL.GetInterfaceTypeDescription(i.InterfaceType);
                }
            }
        }

        /// <summary>
        /// This is default implementation of GetDiscoveredObjectGroups for NPM module
        /// </summary>
        public IEnumerable<IDiscoveredObjectGroup> GetDiscoveredObjectGroups()
        {
            return new List<IDiscoveredObjectGroup>();
        }

        /// <summary>
        /// Create empty configuration because Network Performance Monitor does not have one poller specific configuration.
        /// But we need the configuration for oneTimeJob
        /// </summary>
        /// <param name="nodeId"><see cref="IOneTimeJobSupport.GetOneTimeJobConfiguration"/></param>
        /// <param name="ip"><see cref="IOneTimeJobSupport.GetOneTimeJobConfiguration"/></param>
        /// <param name="credentials"><see cref="IOneTimeJobSupport.GetOneTimeJobConfiguration"/></param>
        public DiscoveryPluginConfigurationBase GetOneTimeJobConfiguration(int? nodeId, IPAddress ip, List<Credential> credentials)
        {            
            return new NPMDiscoveryPluginConfiguration();
        }

        public IEnumerable<ISelectionType> GetSelectionTypes()
        {
            // Three selection options, ordered 10, 11 and 12: one for all discovered interfaces,
            // one for objects tagged "active", and one that deselects objects tagged "statistic".
            return new ISelectionType[]{
                new SelectionType<ValteMex.NPM.Common.Models.Discovery.DiscoveredInterface>(ValteMex.NPM.Strings.Resources.NPMLIBCODE_TM0_19, 10),
                new TagSelectionType(ValteMex.NPM.Strings.Resources.NPMLIBCODE_TM0_20, "active", 11),
                new TagSelectionType(ValteMex.NPM.Strings.Resources.NPMLIBCODE_TM0_21, "statistic", 12, SelectActionType.Deselect),                
            };
        }

        /// <summary>
        /// Convenience overload that creates the default database DALs; the other overload takes
        /// them as parameters so they can be replaced.
        /// </summary>
        public void GetDiscoveredResourcesManagedStatus(DiscoveredObjectTree treeOfSelection, int nodeID)
        {
            GetDiscoveredResourcesManagedStatus(treeOfSelection, nodeID, new InterfaceDAL(), new PollersDAL());
        }

        /// <summary>
        /// Marks the selection tree of one node to show what Orion already monitors. Technology
        /// pollers are selected when the node already has the same poller type. Interfaces are
        /// selected when a stored interface matches by index and compatible subtype. Their child
        /// pollers are selected from the availability flag and from the node's stored interface
        /// pollers.
        /// </summary>
        public void GetDiscoveredResourcesManagedStatus(DiscoveredObjectTree treeOfSelection, int nodeID, IInterfaceDAL interfaceDAL, IPollersDAL pollersDAL)
        {
            Interfaces existingInterfaces = interfaceDAL.GetNodeInterfaces(nodeID); // take Orion's interfaces from the database

            // Stored pollers keyed by Orion interface ID; looked up below after each matched
            // interface has had its DiscoveredInterfaceID replaced by that Orion ID.
            Dictionary<int, List<string>> ifacePollers =
                this.importDAL.InterfacePollersForNode(nodeID);

            // Each supported poller key gets '%' appended, so key K is sent as "K%". The prefix
            // match at poller discovery uses the same keys.
            var existingPollers =
                pollersDAL.GetNetObjectPollers("N", nodeID,
                                               NPMDiscoveryPluginResult.SupportedPollers.Keys.Select(
                                                   k => k + '%').ToArray());

            foreach (var tp in treeOfSelection.GetAllTreeObjectsOfType<DiscoveredTechnologyPoller>())
            {
                tp.NetObjectID = nodeID;
                var tpTmp = tp;
                // Selected only when an existing poller has the same object type, the same node ID
                // (just assigned above) and the same poller type ignoring case. Any earlier
                // selection state is overwritten.
                tp.IsSelected =
                    (existingPollers.FirstOrDefault(
                        p => p.NetObjectType == tpTmp.NetObjectType
                             && p.NetObjectID == tpTmp.NetObjectID
                             && p.PollerType.Equals(
                                 tpTmp.PollerType, StringComparison.InvariantCultureIgnoreCase)) != null);
            }

            foreach (DiscoveredInterface i in treeOfSelection.GetAllTreeObjectsOfType<DiscoveredInterface>())
            {
                // Everything is deselected first, so only interfaces and children that match
                // stored data end up selected.
                i.IsSelected = false;
                if (i.Children != null)
                    i.Children.ForEach(c => { c.IsSelected = false; });

                // Interfaces match on SNMP index plus MapSubtype. For example, a stored subtype 0
                // matches a discovered subtype 2, but 1 does not match 2.
                Interface o = existingInterfaces.FirstOrDefault(o2 => o2.InterfaceIndex == i.InterfaceIndex && MapSubtype(o2.InterfaceSubType, i.InterfaceSubType));

                if (o != null)
                {
                    // From here on the tree object carries the Orion InterfaceID, which the
                    // ifacePollers lookup below depends on.
                    i.DiscoveredInterfaceID = o.InterfaceID;
                    i.IsSelected = true;

                    if (i.Children != null)
                    {
                        if (o.CollectAvailability)
                        {
                            var availabilityPoller =
                                i.Children.Find(child => child is DiscoveredAvailabilityPoller);
                            if (availabilityPoller != null)
                                availabilityPoller.IsSelected = true;
                        }

                        if (ifacePollers.ContainsKey(i.DiscoveredInterfaceID))
                        {
                            var importedPollers = ifacePollers[i.DiscoveredInterfaceID];
                            i.Children.ForEach(child =>
                            {
                                if (child is IDiscoveredPollerIdentifier)
                                {                                        
                                    // A child poller is selected when any stored poller string for
                                    // this interface starts with the child's Identifier.
                                    if (importedPollers.Exists(p => p.StartsWith(((IDiscoveredPollerIdentifier)child).Identifier)))                                        
                                    { 
                                        child.IsSelected = true;
                                    }
                                }
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Imports the Selected Discovered Objects into their corresponding Orion tables.
        /// </summary>
        /// <remarks>
        /// Adds the Discovered Interfaces that the user has selected
        /// Removes the Discovered Interfaces that the user has deselected
        /// </remarks>
        /// <param name="treeOfSelection">The tree of discovered objects that have been selected.</param>
        /// <param name="nodeID">The selected node's NodeID</param>
        /// <returns>The number of interfaces that could not be added because the licence count was reached</returns>
        public Dictionary<string, int> UpdateDiscoveredResourcesManagedStatus(DiscoveredObjectTree treeOfSelection,
                                                                              int nodeID)
        {
            // Writes the user's choices from the tree back to Orion for one node. It replaces the
            // node's supported technology pollers and deletes deselected interfaces. It then
            // updates or adds the selected interfaces and their pollers, and returns how many new
            // interfaces did not fit the license count.
            IInterfaceDAL interfaceDAL = new InterfaceDAL();
            IPollersDAL pollersDAL = new PollersDAL();

            DiscoveredNode discoveredNode = null; 
            // May be null; then EngineID falls back to -1 in the polling update below.
            Node orionNode = NodeDAL.GetNode(nodeID);

            IList<DiscoveredNode> nodes = treeOfSelection.GetAllTreeObjectsOfType<DiscoveredNode>();

            // A node display name is passed when adding interfaces only if the tree holds exactly
            // one DiscoveredNode; with none or several it stays null.
            if (nodes != null && nodes.Count == 1)
            {
                discoveredNode = nodes[0];
            }

            // Lazy query over the tree: it is evaluated again by Count() and by the foreach below,
            // and both see the same IsSelected values.
            IEnumerable<DiscoveredInterface> deselectedInterfaces = treeOfSelection.GetAllTreeObjectsOfType<DiscoveredInterface>().Where(i => !i.IsSelected);
            Interfaces existingInterfaces = interfaceDAL.GetNodeInterfaces(nodeID);

            // All node pollers matching the supported prefixes are deleted before the selected
            // ones are inserted, so deselected technology pollers disappear and selected ones are
            // not duplicated.
            pollersDAL.Delete("N", nodeID, NPMDiscoveryPluginResult.SupportedPollers.Keys.Select(k => k + '%').ToArray());

            string[] pollerTypes = treeOfSelection.GetAllTreeObjectsOfType<DiscoveredTechnologyPoller>().Where(p => p.IsSelected)
                                                                                          .Select(p => p.ToPollerAssignment.PollerType).ToArray();
            if (pollerTypes.Length > 0)
            {
                pollersDAL.Insert("N", nodeID, pollerTypes);
            }

            // Runs after the node poller rewrite so technology polling is recomputed from the new
            // poller set.
            importDAL.UpdateTechnologyPolling(nodeID, fibrechannelDAL, orionNode != null ? orionNode.EngineID : -1);

            if (deselectedInterfaces.Count() > 0 && existingInterfaces.Count > 0)
            {
                foreach (DiscoveredInterface i in deselectedInterfaces)
                {
                    // Deselected interfaces are found in Orion by the same index and subtype rule;
                    // deselected interfaces with no Orion counterpart are ignored.
                    Interface o = existingInterfaces.FirstOrDefault(o2 => o2.InterfaceIndex == i.InterfaceIndex
                        && MapSubtype(o2.InterfaceSubType, i.InterfaceSubType));

                    if (o != null)
                    {
                        log.InfoFormat("Removing interface [{0}] for node {1}", i.DisplayName, nodeID);
                        interfaceDAL.DeleteInterface(o);
                    }
                }
            }

            FeatureManager featureManager = new FeatureManager();
            // Remaining license slots: the limit for "Interfaces" minus interfaces already stored,
            // counted after the deletions above. The count can start at zero or below.
            int interfaceCountRemaining = featureManager.GetMaxElementCount("Interfaces") - interfaceDAL.GetInterfaceCount();
            // Defaults used when the settings are absent: 120 for the poll interval, 9 for
            // statistics and 30 for rediscovery. They are applied to newly added interfaces and to
            // stored interfaces with subtype 2.
            var pollInterval = SettingsDAL.GetCurrentInt("SWNetPerfMon-Settings-Default Interface Poll Interval", 120);
            var statInterval = SettingsDAL.GetCurrentInt("SWNetPerfMon-Settings-Default Interface Stat Poll Interval", 9);
            var discoveryInterval = SettingsDAL.GetCurrentInt("SWNetPerfMon-Settings-Default Rediscovery Interval", 30);

            // Current stored pollers per Orion interface ID, read once before the loop and
            // compared against each selected interface's pollers.
            var npmInterfacePollers = this.importDAL.InterfacePollersForNode(nodeID);
            bool addedInterfaces = false;
            
            foreach (DiscoveredInterface i in treeOfSelection.GetAllTreeObjectsOfType<DiscoveredInterface>().Where(iface => iface.IsSelected))
            {
                // Errors are handled per interface: a failure is logged and the loop moves on, so
                // one bad interface does not stop the others.
                try
                {
                    if (i.Children != null)
                    {
                        i.Children.ForEach(child =>
                        {
                            if (!child.IsSelected&& child is IDiscoveredPollerIdentifier)                            
                            {                                
                                // A deselected child poller removes every poller string of the
                                // interface that starts with its Identifier, so those pollers are
                                // not written below.
                                i.Pollers.RemoveAll(p => p.StartsWith(((IDiscoveredPollerIdentifier)child).Identifier));
                            }

                            if (child is DiscoveredAvailabilityPoller)
                                i.CollectAvailability = child.IsSelected;
                        });
                    }


                    Interface orionInterface = existingInterfaces.FirstOrDefault(o => o.InterfaceIndex == i.InterfaceIndex && MapSubtype(o.InterfaceSubType, i.InterfaceSubType));
                    if (orionInterface != null)
                    {
                        // Saved only when the availability flag actually changed, which avoids an
                        // update for unchanged interfaces.
                        if (i.CollectAvailability != orionInterface.CollectAvailability)
                        {
                            orionInterface.CollectAvailability = i.CollectAvailability;
                            interfaceDAL.UpdateInterface(orionInterface);
                        }

                        // A stored interface with subtype 2 is overwritten with the discovered
                        // names, type, address and default intervals, and its subtype takes the
                        // discovered value. MapSubtype lets such a row match a discovered subtype
                        // 0 or 2.
                        if (orionInterface.InterfaceSubType == 2)
                        {
                            orionInterface.CollectAvailability = i.CollectAvailability;
                            orionInterface.InterfaceSubType = i.InterfaceSubType;
                            orionInterface.InterfaceName = i.InterfaceName;
                            orionInterface.InterfaceAlias = i.InterfaceAlias;
                            orionInterface.InterfaceType = i.InterfaceType;
                            orionInterface.InterfaceTypeDescription = i.InterfaceTypeDescription;
                            orionInterface.InterfaceTypeName = i.InterfaceTypeName;
                            orionInterface.IfName = i.IfName;
                            // The icon name is the numeric type plus ".gif"; type 6, for example,
                            // gives "6.gif".
                            orionInterface.InterfaceIcon = i.InterfaceType + ".gif";
                            orionInterface.ObjectSubType = "SNMP";
                            orionInterface.PhysicalAddress = i.PhysicalAddress;
                            orionInterface.PollInterval = pollInterval;
                            // Convert.ToInt16 throws OverflowException for a setting outside the
                            // Int16 range; the per-interface catch then logs it.
                            orionInterface.StatCollection = Convert.ToInt16(statInterval);
                            orionInterface.RediscoveryInterval = discoveryInterval;
                            interfaceDAL.UpdateInterface(orionInterface);
                        }

                        // With an empty poller list the stored pollers of an existing interface
                        // are left as they are.
                        if (i.Pollers.Count > 0)
                        {
                            bool trafficDisabled = false;
                            if (npmInterfacePollers.ContainsKey(orionInterface.InterfaceID))
                            {
                                var currentPollers = npmInterfacePollers[orionInterface.InterfaceID];

                                if (i.Pollers.Count == currentPollers.Count)
                                {
                                    // Sort changes i.Pollers in place. The lists count as equal
                                    // only when the stored list holds the same strings in the same
                                    // order as the sorted list. In that case the continue skips
                                    // the delete and insert for this interface.
                                    i.Pollers.Sort();
                                    if (i.Pollers.SequenceEqual(currentPollers))
                                    {
                                        continue;
                                    }
                                }
                                // Notes whether the stored set had a traffic statistics poller
                                // before it is deleted, so the reset below runs only when such a
                                // poller is being dropped.
                                if (currentPollers.Exists(p => p.StartsWith("I.StatisticsTraffic")))
                                {
                                    trafficDisabled = true;
                                }
                                pollersDAL.Delete("I", orionInterface.InterfaceID);
                            }

                            // Statistics are reset whenever the interface's pollers are rewritten,
                            // before the new pollers are inserted.
                            this.importDAL.SetStatisticsToUnknown(orionInterface);

                            if (trafficDisabled)
                            {
                                if (!i.Pollers.Exists(p => p.StartsWith("I.StatisticsTraffic")))
                                {
                                    log.DebugFormat("Reseting statistics for I:{0}, because traffic poller has been removed", orionInterface.InterfaceID);
                                    this.importDAL.SetStatisticsToUnknown(orionInterface);
                                    this.importDAL.SetStatisticsToUnknown(orionInterface);
                                    interfaceDAL.UpdateInterface(orionInterface);
                                }
                            }

                            if (i.Pollers.Count > 0)
                            {
                                pollersDAL.Insert(DiscoveredInterface.netObjectType, orionInterface.InterfaceID, i.Pollers.ToArray());
                            }
                        }
                    }
                    else if (orionInterface == null)
                    {
                        // Interfaces are added only while license slots remain. The counter still
                        // drops for each new interface, so after the loop its negative value
                        // counts the ones not added. If AddInterface throws, the decrement is
                        // skipped.
                        if (interfaceCountRemaining > 0)
                        {
                            //Insert Discovered Interfaces into the DiscoveredInterfaces and Orion tables.
                            i.DiscoveredNodeID = nodeID; //Populate DiscoveredNodeID with the selected node
                            // The discovered interface is stamped with the selected node's ID
                            // before the add, because it is imported into that node.
                            this.importDAL.AddInterface(i, interfaceDAL, pollersDAL, pollInterval, Convert.ToInt16(statInterval), discoveryInterval, discoveredNode != null ? discoveredNode.DisplayName : null, null);
                            addedInterfaces = true;
                        }
                        interfaceCountRemaining--;
                    }
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Error when adding interface [{0}] for node {1}. {2}", i.DisplayName, nodeID, ex);
                }
            }

            if (addedInterfaces)
            {
                // Runs only after at least one new interface was added.
                interfaceDAL.RecomputeNodeChildStatus(nodeID);
            }

            var result = new Dictionary<string, int>();

            if (interfaceCountRemaining < 0)
            {
                // The key is one of two resource strings, depending on whether one or several
                // interfaces were over the limit. For example, 2 free slots and 5 new selected
                // interfaces end at -3; 3 were not added, so the key is ZB0_12 with the value 3.
                // Ending at exactly -1 gives ZB0_11 with the value 1.
                result.Add(interfaceCountRemaining < -1 ? Resources.NPMLIBCODE_ZB0_12 : Resources.NPMLIBCODE_ZB0_11, Math.Abs(interfaceCountRemaining));
            }
            return result;
        }

        /// <summary>
        /// Subtype equality that also treats 0 and 2 as interchangeable in either order. For
        /// example, (0,2), (2,0) and (2,2) match, while (1,2) and (0,1) do not.
        /// </summary>
        private static bool MapSubtype(int s1, int s2)
        {
            return s1 == s2 || s1 == 0 && s2 == 2 || s1 == 2 && s2 == 0;
        }

        /// <summary>
        /// Filter out discovery items that was set as 'do not monitor' from Ignore list.
        /// </summary>
        public DiscoveryPluginResultBase FilterOutItemsFromIgnoreList(DiscoveryResultBase pluginResultBase)
        {
            // Returns the filtered NPM part, or null when the result has no NPM part or that part
            // has no profile ID.
            if (pluginResultBase == null) throw new ArgumentNullException("pluginResultBase");
            var npmPart = pluginResultBase.GetPluginResultOfType<NPMDiscoveryPluginResult>();
            if (npmPart != null)
            {
                int? discoveryProfileId = npmPart.ProfileId;
                if (discoveryProfileId != null)
                {
                    IgnoreListFilterHelper filterHelper = new IgnoreListFilterHelper();
                    return filterHelper.Filter(npmPart);
                }
            }

            return null;
        }

        public DiscoveryPluginResultBase CreatePluginResultFromOldDiscoveryResult(DiscoveryResult oldResult)
        {
            var resultConerter = new ScheduledDiscoveryResultConverter();
            return resultConerter.Convert(oldResult);
        }

        public void DeleteResultsForProfile(int profileId)
        {
            // Removes the stored discovered interfaces of the profile, the same rows the default
            // store replaces.
            DiscoveredInterfacesDAL discoveredInterfacesDAL = new DiscoveredInterfacesDAL();
            discoveredInterfacesDAL.DeleteDiscoveredInterfaces(profileId);
        }

        public Dictionary<string, int> GetAlreadyManagedElements(List<DiscoveryResultBase> results)
        {
            if (results == null)
                throw new ArgumentNullException("results");

            // Counting is delegated to importDAL, which is created on first use if none was
            // injected.
            return importDAL.GetAlreadyManagedNPMElements(results);
        }

        /// <summary>
        /// Deselects every interface whose operational status is neither Up nor Dormant, along with
        /// all its children. Up or Dormant interfaces keep their current selection rather than
        /// being selected here.
        /// </summary>
        public void SetTreeDefaultState(DiscoveredObjectTree treeOfSelection)
        {
            // should select only needed interfaces
            foreach (var i in treeOfSelection.GetAllTreeObjectsOfType<DiscoveredInterface>())
            {
                if (i.OperStatus != (int)ifOperStatus.Up && i.OperStatus != (int)ifOperStatus.Dormant)
                {
                    i.IsSelected = false;
                    if (i.Children != null)
                        i.Children.ForEach(c => { c.IsSelected = false; });
                }
            }
        }
    }
}
