/*
 * Static data access that moves discovery profiles and results between stored entries and the
 * discovery model objects. GetDiscoveryConfiguration maps a profile row into a
 * DiscoveryConfiguration, turning stored milliseconds, seconds and minutes into TimeSpans.
 * StoreDiscoveryConfiguration does the reverse and rewrites each child table by deleting and then
 * inserting. GetDiscoveryResultsList groups node rows into one DiscoveryResult per profile and can
 * fill each node's interfaces, volumes and plugin results through LoadInterfacesAndVolumesForNode.
 * DeleteProfile clears plugin-held results through DeleteResultsByProfile before deleting the
 * profile row. An NPM-module check taken once at type initialization controls interface loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValteMex.Common.Snmp;
using ValteMex.Logging;
using ValteMex.Orion.Core.BusinessLayer;
using ValteMex.Orion.Core.BusinessLayer.Dal;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Common.DALs;
using ValteMex.Orion.Core.Common.Enums;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Core.Common.ModuleManager;
using ValteMex.Orion.Core.Common.SNMP;
using ValteMex.Orion.Core.Models.OldDiscoveryModels;
using ValteMex.Orion.Discovery.Contract.DiscoveryPlugin;

namespace ValteMex.Orion.Core.Discovery.DataAccess
{
    public static class DiscoveryDatabase
    {
        private static readonly Log log = new Log();
        /// <summary>
        /// Evaluated once when the class is initialized. LoadInterfacesAndVolumesForNode reads
        /// physical interfaces only when it is true, and AssignInterfaceAllowed falls back to it.
        /// </summary>
        private static bool isNPM = ModuleManager.InstanceWithCache.IsThereModule("NPM");

        /// <summary>
        /// Obsolete as an error, so any reference to this field fails to compile. Its initializer
        /// still runs with the other static initializers, and since those run in textual order, log
        /// and isNPM are already set when AssignInterfaceAllowed needs them.
        /// </summary>
        [Obsolete("Don't use this property - will be removed.", true)]
        public static bool _isInterfaceAllowed = AssignInterfaceAllowed();

        [Obsolete("Don't use - will be removed with _isInterfaceAllowed.")]
        private static bool AssignInterfaceAllowed()
        {
            // Any exception from the feature manager is logged, and the NPM module check is
            // returned in place of the feature flag.
            try
            {
                return new RemoteFeatureManager().AllowInterfaces;
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Failed, falling back to _isInterfaceAllowed=isNPM={0}. {1}", isNPM, ex);
                return isNPM;
            }
        }
        #region ExchangeData

        [Obsolete("This method belongs to old discovery process. Use implementation of IDiscoveryDAL", true)]
        public static int CreateNewConfiguration(DiscoveryConfiguration configuration)
        {
            // A configuration that already has a ProfileID is rejected, because this path only
            // creates new profiles.
            if (configuration.ProfileID.HasValue)
            {
                throw new ArgumentException("Property configuration.ProfileID has a value.");
            }

            string pluginConfigurationXml = configuration.PluginConfigurations.ToXml();

            // The new row is filled with placeholder values (empty strings, Guid.Empty, zeros,
            // DateTime.MaxValue and MinValue) plus the plugin XML. StoreDiscoveryConfiguration
            // below overwrites them from the configuration.
            DiscoveryProfileEntry profile = DiscoveryProfileEntry.Insert(String.Empty, String.Empty, 0, DateTime.MaxValue, 0, new Models.Discovery.DiscoveryComplexStatus(Models.Enums.DiscoveryStatus.None, string.Empty), Guid.Empty,
                0, 0, 0, 0, 0, 0,
                false, false, true, false, false, DiscoverySelectionMethod.Unspecified, 0, DateTime.MinValue,
                0, false, pluginConfigurationXml);
            if (profile == null)
            {
                throw new Exception("Unable to create profile.");
            }
            // Must be set before StoreDiscoveryConfiguration runs, since that method throws on a
            // null ProfileID and looks up the row by it.
            configuration.ProfileID = profile.ProfileID;

            StoreDiscoveryConfiguration(configuration);
            
            return profile.ProfileID;
        }

        public static DiscoveryConfiguration GetDiscoveryConfiguration(int profileID)
        {
            // A missing profile throws instead of returning null. Only the profile row and one
            // global setting are read here: search ranges, subnets, bulk IPs and credentials are
            // not loaded.
            DiscoveryProfileEntry profile = DiscoveryProfileEntry.GetProfileByID(profileID);
            if (profile == null)
            {
                throw new Exception($"Requested profile {profileID} not found.");
            }

            DiscoveryConfiguration retVal = new DiscoveryConfiguration();
            retVal.PollForESX = profile.PollESX;
            // The ESX timeout comes from the global EvteTo setting, not from the profile row.
            retVal.ESXTimeout = EvteToDAL.GetEvteToEXSAPITimeout();
            retVal.Name = profile.Name;
            retVal.Description = profile.Description;
            retVal.ProfileID = profileID;
            retVal.EngineID = profile.EngineID;
            retVal.Status = profile.Status;
            retVal.SnmpRetries = profile.SNMPRetries;
            // SNMPTimeout is stored in milliseconds, so a stored 2500 becomes a 2.5-second
            // TimeSpan.
            retVal.SnmpTimeout = new TimeSpan(0, 0, 0, 0, profile.SNMPTimeout);
            retVal.SearchTimeout = new TimeSpan(0, 0, 0, 0, profile.SearchTimeout);
            // RepeatInterval is stored in seconds as a long. Convert.ToInt32 throws
            // OverflowException for values outside the Int32 range.
            retVal.RepeatInterval = new TimeSpan(0, 0, Convert.ToInt32(profile.RepeatInterval));
            retVal.HopCount = profile.HopCount;
            retVal.SipSocket = profile.SIPPort;
            retVal.LastRun = profile.LastRun;
            retVal.JobID = profile.JobID;
            retVal.RuntimeInSeconds = profile.RuntimeInSeconds;
            retVal.DuplicateNodes = profile.DuplicateNodes;
            retVal.OperationallyUp = profile.ImportUpInterface;
            retVal.OperationallyDown = profile.ImportDownInterface;
            retVal.Shutdown = profile.ImportShutdownInterface;
            retVal.SelectionMethod = profile.SelectionMethod;
            retVal.CronSchedule = profile.CronSchedule;
            // JobTimeout is stored in whole minutes, so 90 becomes 1 hour 30 minutes.
            retVal.JobTimeout = new TimeSpan(0, profile.JobTimeout, 0);
            retVal.ScheduleRunAtTime = profile.ScheduleRunAtTime;
            // ScheduleRunFrequency is also stored in minutes, mirroring the TotalMinutes
            // conversion in StoreDiscoveryConfiguration.
            retVal.ScheduleRunFrequency = new TimeSpan(0, profile.ScheduleRunFrequency, 0);
            retVal.ActiveProfile = profile.Active;
            retVal.MyAddress = string.Empty;
            // Rebuilt from the XML string that StoreDiscoveryConfiguration writes with ToXml.
            retVal.PluginConfigurations = new Models.Discovery.DiscoveryPluginItems<Models.Discovery.DiscoveryPluginConfigurationBase>(profile.PluginConfigurations);
            
            return retVal;
        }

        [Obsolete("This method belongs to old discovery process. Use implementation of IDiscoveryDAL", true)]
        public static void StoreDiscoveryConfiguration(DiscoveryConfiguration configuration)
        {
            // Both the configuration and its ProfileID are required, because every child table
            // below is keyed by that ID.
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            if (configuration.ProfileID == null)
            {
                throw new ArgumentNullException("configuration.ProfileID");
            }

            DiscoveryProfileEntry profile = DiscoveryProfileEntry.GetProfileByID(configuration.ProfileID.Value);
            if (profile == null)
            {
                throw new Exception($"Requested profile {configuration.ProfileID} not found.");
            }

            // Each child list (ranges, subnets, bulk IPs, EvteTo credentials, options, SNMP
            // credentials) is replaced by deleting every stored row and inserting the current
            // list. An empty list therefore clears that table for the profile.
            ICollection<DiscoveryProfileSearchRangeEntry> ranges = DiscoveryProfileSearchRangeEntry.GetSearchRangesByProfile(configuration.ProfileID.Value);
            foreach (DiscoveryProfileSearchRangeEntry range in ranges)
            {
                range.Delete();
            }
            foreach (Models.Discovery.IPAddressRange range in configuration.AddressRange)
            {
                DiscoveryProfileSearchRangeEntry.Insert(range.RangeBegin, range.RangeEnd, configuration.ProfileID.Value);
            }

            ICollection<DiscoveryProfileSubnetEntry> subnets = DiscoveryProfileSubnetEntry.GetSubnetsByProfile(configuration.ProfileID.Value);
            foreach (DiscoveryProfileSubnetEntry subnet in subnets)
            {
                subnet.Delete();
            }
            foreach (Models.Discovery.Subnet test in configuration.SubnetList)
            {
                DiscoveryProfileSubnetEntry.Insert(configuration.ProfileID.Value, test.SubnetIP, test.SubnetMask, test.Selected);
            }

            ICollection<DiscoveryProfileIPBulkEntry> ipBulk = DiscoveryProfileIPBulkEntry.GetIPBulkByProfile(configuration.ProfileID.Value);
            foreach (DiscoveryProfileIPBulkEntry bulk in ipBulk) 
            {
                bulk.Delete();
            }
            foreach (string IP in configuration.BulkList)
            {
                DiscoveryProfileIPBulkEntry.Insert(configuration.ProfileID.Value, IP);
            }

            // Profile fields are only changed in memory until profile.Update() writes them, after
            // the child lists have been rewritten.
            profile.PollESX = configuration.PollForESX;

            // Removes all EvteTo credentials for the profile in one call, rather than row by row
            // like the other lists.
            DiscoveryProfileEvteToCredentialsEntry.DeleteEvteToCredentialsByProfile(configuration.ProfileID.Value);
            // The loop index is stored as the EvteTo credential's order, so list position decides
            // the order on reload.
            for (int i = 0; i < configuration.EvteToCredentials.Count; i++)
            {
                DiscoveryProfileEvteToCredentialsEntry.Insert(configuration.ProfileID.Value, i, configuration.EvteToCredentials[i]);
            }

            profile.Name = configuration.Name;
            profile.Description = configuration.Description;
            profile.EngineID = configuration.EngineID;
            profile.Status = configuration.Status;
            // The cast to short truncates silently if SnmpRetries is larger than Int16 allows.
            profile.SNMPRetries = (short)configuration.SnmpRetries;
            // TimeSpan.MinValue means unset and is stored as 0. Otherwise the milliseconds go
            // through Convert.ToInt16, which rounds and throws OverflowException above 32767, so
            // 2.5 seconds stores 2500 and 40 seconds throws.
            profile.SNMPTimeout = (short)(configuration.SnmpTimeout == TimeSpan.MinValue ? 0 : Convert.ToInt16(configuration.SnmpTimeout.TotalMilliseconds));
            profile.SearchTimeout = (short)(configuration.SearchTimeout == TimeSpan.MinValue ? 0 : Convert.ToInt16(configuration.SearchTimeout.TotalMilliseconds));
            // The cast to long drops fractional seconds, so 90.7 seconds is stored as 90.
            profile.RepeatInterval = configuration.RepeatInterval == TimeSpan.MinValue ? 0 : (long)configuration.RepeatInterval.TotalSeconds;
            // Convert.ToByte throws OverflowException for hop counts outside 0–255.
            profile.HopCount = Convert.ToByte(configuration.HopCount);
            profile.SIPPort = configuration.SipSocket;
            profile.LastRun = configuration.LastRun;
            profile.JobID = configuration.JobID;
            profile.RuntimeInSeconds = configuration.RuntimeInSeconds;
            profile.DuplicateNodes = configuration.DuplicateNodes;
            profile.ImportUpInterface = configuration.OperationallyUp;
            profile.ImportDownInterface = configuration.OperationallyDown;
            profile.ImportShutdownInterface = configuration.Shutdown;
            profile.SelectionMethod = configuration.SelectionMethod;
            // TotalMinutes is rounded to the nearest whole minute, with halves going to even. For
            // example, 90 seconds (1.5 minutes) stores 2, which GetDiscoveryConfiguration reads
            // back as 2 minutes.
            profile.JobTimeout = Convert.ToInt32(configuration.JobTimeout.TotalMinutes);
            profile.ScheduleRunAtTime = configuration.ScheduleRunAtTime;
            profile.ScheduleRunFrequency = Convert.ToInt32(configuration.ScheduleRunFrequency.TotalMinutes);
            profile.Active = configuration.ActiveProfile;
            profile.PluginConfigurations = configuration.PluginConfigurations.ToXml();

            // Writes the profile row before options and SNMP credentials are replaced, so those
            // later steps run against the already-updated profile.
            profile.Update();

            // Delete the Discovery Options
            ICollection<DiscoveryProfileOptionEntry> options = DiscoveryProfileOptionEntry.GetDiscoveryOptionsByProfile(configuration.ProfileID.Value);
            foreach (DiscoveryProfileOptionEntry fDPOE in options)
            {
                fDPOE.Delete();
            }

            // Delete credentials
            ICollection<DiscoveryProfileCredentialsEntry> credentials = DiscoveryProfileCredentialsEntry.GetCredentialsByProfile(configuration.ProfileID.Value);
            foreach (DiscoveryProfileCredentialsEntry credential in credentials) {
                credential.Delete();
            }

            ICollection<DiscoveryProfileCredentialsV3Entry> credentialsV3=DiscoveryProfileCredentialsV3Entry.GetCredentialsByProfile(configuration.ProfileID.Value);
            foreach (DiscoveryProfileCredentialsV3Entry credential3 in credentialsV3) {
                credential3.Delete();
            }
            if (configuration.Snmp.Count > 0)
            {
                // OrderID is overwritten with the list position, so the first entry gets 0,
                // whatever order values the entries held before. This changes the caller's
                // SnmpEntry objects.
                for (int i = 0; i < configuration.Snmp.Count; i++)
                {
                    configuration.Snmp[i].OrderID = i;
                }
            }
            foreach (SnmpEntry snmpEntry in configuration.Snmp)
            {
            
                // Only v1 and v2 go to the community credential table, and every other version is
                // handled as v3. The credential row is inserted first, and its return value is
                // linked to the profile together with Selected and OrderID.
                if (snmpEntry.Version == SNMPVersion.SNMPv1 || snmpEntry.Version == SNMPVersion.SNMPv2)
                {
                    if (snmpEntry.Version == SNMPVersion.SNMPv1)
                    {
                        DiscoveryProfileCredentialsEntry.Insert(configuration.ProfileID.Value, DiscoverySNMPCredentialsEntry.Insert(BaseSNMPCredentials.SnmpVersions.SNMPv1, snmpEntry.Name), snmpEntry.Selected, snmpEntry.OrderID);
                    }
                    else
                    {
                        // The model's SNMPv2 value is stored as SNMPv2c.
                        DiscoveryProfileCredentialsEntry.Insert(configuration.ProfileID.Value, DiscoverySNMPCredentialsEntry.Insert(BaseSNMPCredentials.SnmpVersions.SNMPv2c, snmpEntry.Name), snmpEntry.Selected, snmpEntry.OrderID);
                    }
                }
                else
                {
                    // The model's NoAuthPriv level is stored as AuthPriv, and AuthNoPriv maps
                    // directly. Any other level, including NoAuthNoPriv, stays NoAuthNoPriv.
                    DiscoverySNMPCredentialsV3Entry.AuthenticationLevels authLevel = DiscoverySNMPCredentialsV3Entry.AuthenticationLevels.NoAuthNoPriv;
                    switch (snmpEntry.AuthLevel)
                    {
                        case SnmpAuthenticationLevel.NoAuthPriv:
                            authLevel = DiscoverySNMPCredentialsV3Entry.AuthenticationLevels.AuthPriv;
                            break;
                        case SnmpAuthenticationLevel.AuthNoPriv:
                            authLevel = DiscoverySNMPCredentialsV3Entry.AuthenticationLevels.AuthNoPriv;
                            break;
                    }

                    DiscoverySNMPCredentialsV3Entry.AuthenticationMethods authMethod = DiscoverySNMPCredentialsV3Entry.AuthenticationMethods.None;
                    // An authentication method is stored only when the level is not NoAuthNoPriv.
                    // Methods other than MD5 and SHA1 stay None.
                    if (snmpEntry.AuthLevel != SnmpAuthenticationLevel.NoAuthNoPriv)
                    {
                        switch (snmpEntry.AuthMethod)
                        {
                            case SnmpAuthMethod.MD5:
                                authMethod = DiscoverySNMPCredentialsV3Entry.AuthenticationMethods.MD5;
                                break;
                            case SnmpAuthMethod.SHA1:
                                authMethod = DiscoverySNMPCredentialsV3Entry.AuthenticationMethods.SHA;
                                break;
                        }
                    }

                    DiscoverySNMPCredentialsV3Entry.EncryptionMethods privMethod = DiscoverySNMPCredentialsV3Entry.EncryptionMethods.None;
                    // A privacy method is stored only for NoAuthPriv, the level stored as
                    // AuthPriv. For example, AuthNoPriv with AES256 is stored with
                    // EncryptionMethods.None.
                    if (snmpEntry.AuthLevel == SnmpAuthenticationLevel.NoAuthPriv)
                    {
                        switch (snmpEntry.PrivMethod)
                        {
                            case SnmpPrivMethod.AES128:
                                privMethod = DiscoverySNMPCredentialsV3Entry.EncryptionMethods.AES;
                                break;
                            case SnmpPrivMethod.AES192:
                                privMethod = DiscoverySNMPCredentialsV3Entry.EncryptionMethods.AES192;
                                break;
                            case SnmpPrivMethod.AES256:
                                privMethod = DiscoverySNMPCredentialsV3Entry.EncryptionMethods.AES256;
                                break;
                            case SnmpPrivMethod.DES56:
                                privMethod = DiscoverySNMPCredentialsV3Entry.EncryptionMethods.DES;
                                break;
                        }
                    }

                    // The v3 credential row is created first, and its result is then linked to the
                    // profile with the entry's Selected flag and OrderID.
                    DiscoveryProfileCredentialsV3Entry.Insert(configuration.ProfileID.Value,
                                                            DiscoverySNMPCredentialsV3Entry.Insert(snmpEntry.UserName, snmpEntry.Context, snmpEntry.AuthPassword, snmpEntry.PrivPassword, authLevel, authMethod, privMethod, snmpEntry.AuthIsKey, snmpEntry.PrivIsKey),
                                                            snmpEntry.Selected, snmpEntry.OrderID);

                }
            }
        }
        #endregion

        #region DiscoveryData

        public static List<DiscoveryResult> GetDiscoveryResultsList(DiscoveryNodeStatus status, DiscoveryResultsFilterType filterType, Object filterValue, bool selectOnlyTopX, out bool thereIsMoreNodes, bool loadInterfacesAndVolumes)
        {
            List<DiscoveryResult> results = new List<DiscoveryResult>();
            // Indexes results by ProfileID, so all nodes of one profile land in a single
            // DiscoveryResult, while the results list keeps profiles in first-seen order.
            Dictionary<int, DiscoveryResult> resultsIndex = new Dictionary<int, DiscoveryResult>();

            // Load all discovery nodes based on filter
            ICollection<DiscoveryNodeEntry> nodesFromDB;
            try
            {
                log.DebugFormat("Start of getting discovery results from database for status: {0}, filter type: {1}, filter: {2}.", status, filterType, filterValue == null ? "null" : filterValue);
                // thereIsMoreNodes is filled by the node query when selectOnlyTopX limits the rows
                // returned.
                nodesFromDB = DiscoveryNodeEntry.GetNodesByStatus(status, filterType, filterValue, selectOnlyTopX, out thereIsMoreNodes);
                log.DebugFormat("End of getting discovery results form database for status: {0}, filter type: {1}, filter: {2}.", status, filterType, filterValue == null ? "null" : filterValue);
            }
            catch (Exception ex)
            {
                // Wraps the failure with the status and filter in the message and keeps the
                // original exception as the inner exception.
                throw new Exception(String.Format("Unable to load discovery results from database for status: {0}, filter type: {1}, filter: {2}.", status, filterType, filterValue == null ? "null" : filterValue), ex);
            }

            // Create result set
            foreach (DiscoveryNodeEntry dbDiscNode in nodesFromDB)
            {
                DiscoveryResult tempDiscRes;

                // create a new discovery result if it doesn't exist yet
                if (!resultsIndex.TryGetValue(dbDiscNode.ProfileID, out tempDiscRes))
                {
                    // EngineId for the result is taken from the first node row seen for that
                    // profile.
                    tempDiscRes =
                            new DiscoveryResult(dbDiscNode.ProfileID)
                            {
                                EngineId = dbDiscNode.EngineID
                            };
                    resultsIndex.Add(dbDiscNode.ProfileID, tempDiscRes);
                    results.Add(tempDiscRes);
                }

                // create new node
                DiscoveryNode tempDiscNode =
                        new DiscoveryNode(dbDiscNode.EngineID, dbDiscNode.ProfileID, dbDiscNode.NodeID, dbDiscNode.Name, dbDiscNode.PrimaryAddress);

                // OID and description are assigned only when non-empty, so empty database values
                // leave the node's own values in place.
                if (!string.IsNullOrEmpty(dbDiscNode.SNMPOidString)) tempDiscNode.OID = dbDiscNode.SNMPOidString;
                if (!string.IsNullOrEmpty(dbDiscNode.SNMPDescription)) tempDiscNode.SystemDescription = dbDiscNode.SNMPDescription;
                tempDiscNode.NodeStatus = dbDiscNode.NodeStatus;
                tempDiscNode.TimeStamp = dbDiscNode.TimeStampDateTime;
                tempDiscNode.NewInterfacesCount = dbDiscNode.NewInterfacesCount;
                tempDiscNode.NewVolumesCount = dbDiscNode.NewVolumesCount;
                tempDiscNode.TotalInterfacesCount = dbDiscNode.TotalInterfacesCount;
                tempDiscNode.TotalVolumesCount = dbDiscNode.TotalVolumesCount;
                tempDiscNode.ManagedNodeId = dbDiscNode.ManagedNodeID;
                tempDiscNode.MachineType = dbDiscNode.MachineType;
                tempDiscNode.VendorType = dbDiscNode.Vendor;
                tempDiscNode.VendorIcon = dbDiscNode.VendorIcon;
                tempDiscNode.Groups = dbDiscNode.Groups;

                // When requested, each node triggers its own interface, volume and plugin queries,
                // so the cost grows with the node count.
                if (loadInterfacesAndVolumes)
                    LoadInterfacesAndVolumesForNode(tempDiscNode);

                tempDiscRes.DiscoveryNodes.Add(tempDiscNode);
            }

            log.DebugFormat("Sending list of discovery results back to BL for status: {0}, filter type: {1}, filter: {2}.", status, filterType, filterValue == null ? "null" : filterValue);
            return results;
        }

        public static void LoadInterfacesAndVolumesForNode(DiscoveryNode discNode)
        {
            // The loaded flag makes repeated calls do nothing. It is set only after interfaces,
            // volumes and plugin results have all been added.
            if (!discNode.InterfacesVolumesLoaded)
            {
                // Load all discovery node interface types
                if (isNPM)
                {
                    // Passes false for imported-only selection, and passes whether the node's
                    // InputStatus contains Imported as the last argument.
                    foreach (DiscoveryNodePhysicalIfEntry dbPhysicalIf in DiscoveryNodePhysicalIfEntry.GetIfsByNode(
                        discNode.NodeID,
                        discNode.ProfileID,
                        discNode.ManagedNodeId,
                        false /* do not select only imported */,
                        DiscoveryNodeStatusCompare.Contains(discNode.InputStatus, DiscoveryNodeStatus.Imported)))
                    {
                        DiscoveryInterface tempDiscIf = new DiscoveryInterface(dbPhysicalIf.IfID, dbPhysicalIf.Type, dbPhysicalIf.Description, dbPhysicalIf.OperatingStatus, dbPhysicalIf.InterfaceStatus, dbPhysicalIf.IfxName, dbPhysicalIf.PhysicalAddress, dbPhysicalIf.IfxAlias);
                        // Each interface gets its type description through a separate DAL lookup.
                        tempDiscIf.InterfaceTypeDescription = DiscoveryDatabaseDAL.GetInterfaceTypeDescription(tempDiscIf.InterfaceType);
                        discNode.Interfaces.Add(tempDiscIf);
                    }
                }

                // Load all discovery node storage types
                foreach (DiscoveryNodeStorageEntry dbStorage in DiscoveryNodeStorageEntry.GetStorageByNode(
                    discNode.NodeID,
                    discNode.ProfileID,
                    discNode.ManagedNodeId,
                    false /* do not select only imported */,
                    DiscoveryNodeStatusCompare.Contains(discNode.InputStatus, DiscoveryNodeStatus.Imported)))
                {
                    // The stored storage type number is cast straight to VolumeType.
                    DiscoveryVolume tempDiscVol = new DiscoveryVolume(dbStorage.StorageID, (VolumeType)dbStorage.Type, dbStorage.Description, dbStorage.VolumeStatus);
                    discNode.Volumes.Add(tempDiscVol);
                }
                // Replaces any existing NodeResult, so plugin results are rebuilt from scratch on
                // each load.
                discNode.NodeResult = new Models.Discovery.DiscoveryResultBase();
                // Every plugin implementing IScheduledDiscoveryImport adds the result of its
                // LoadResults for this profile and node, in plugin order.
                foreach (var discoveredPlugin in DiscoveryHelper.GetOrderedDiscoveryPlugins().OfType<IScheduledDiscoveryImport>())
                {
                    discNode.NodeResult.PluginResults.Add(discoveredPlugin.LoadResults(discNode.ProfileID, discNode.NodeID));
                }

                discNode.InterfacesVolumesLoaded = true;
            }
        }

        #endregion

        [Obsolete("This method belongs to old discovery process.", true)]
        public static bool DeleteAllData()
        {
            // delete the profiles and the associated search ranges
            ICollection<DiscoveryProfileEntry> profiles = DiscoveryProfileEntry.GetAllProfiles();
            // With no profiles there is nothing to delete, and the method reports success.
            if (profiles.Count == 0) { return true; }

            bool retVal = true;
            foreach (DiscoveryProfileEntry profile in profiles)
            {
                // A failed delete marks the overall result false, but the loop still tries the
                // remaining profiles.
                if (!profile.Delete())
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        public static void DeleteResultsByProfile(int profileID)
        {
            try
            {
                // Only plugins implementing IResultManagement are asked to delete results. An
                // exception from one plugin ends the loop, so later plugins are skipped.
                foreach (var deletablePlugin in DiscoveryHelper.GetOrderedDiscoveryPlugins())
                {
                    if (deletablePlugin is IResultManagement) ((IResultManagement)deletablePlugin).DeleteResultsForProfile(profileID);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so callers such as DeleteProfile carry on.
                log.Error(string.Format("Exception occured when deleting results for profile {0}", profileID), ex);
            }
        }

        public static void DeleteProfile(DiscoveryProfileEntry profile)
        {
            if (profile == null)
            {
                throw new ArgumentNullException("Profile couldn't be null.");
            }

            // Plugin-held results are removed before the profile row. Because
            // DeleteResultsByProfile swallows errors, the profile is still deleted if plugin
            // cleanup failed.
            DeleteResultsByProfile(profile.ProfileID);

            // A false return from Delete is turned into an exception that carries the profile ID.
            if (!profile.Delete())
            {
                throw new ArgumentNullException(string.Format("Deleting of profile {0} failed.", profile.ProfileID));
            }
        }

        /// <summary>
        /// Inserts the option only when flag and mask share a set bit giving a positive result. For
        /// example, flag 6 with mask 2 gives 2 and inserts, while mask 8 gives 0 and inserts
        /// nothing.
        /// </summary>
        private static void ProcessFlag(int profileID, DiscoveryProfileOption discFlag, int mask, int flag)
        {
            if ((flag & mask) > 0)
            {
                DiscoveryProfileOptionEntry.Insert(profileID, discFlag);
            }
        }
    }
}
