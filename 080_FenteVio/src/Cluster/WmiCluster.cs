/*
 * Enumerates failover clusters through WMI on Globals.clusterManScope and records them as INI
 * sections. For each cluster it writes the name data, the physical-disk resources with any linked
 * disk, partition and shared-volume details, the shared volumes, and each node with its counted
 * resource groups. The two entry points do the same walk: ListClustersW writes through
 * varglobal.FIni key by key, while ListClusters fills the in-memory varglobal.newFIni and saves it
 * to the status file after most steps. Both run the cluster query in its own try block first, then
 * walk the results in a second block; a failure there writes a STATUS section that marks the run
 * failed. The static csvList is rebuilt on each call and passed, with the node index, to
 * UtilityVarie.StampaListVM_ClusterNode_V2 for every node.
 */
using System;
using System.Management;
using System.Collections.Generic;
using FenteVio.IniFiles;

namespace FenteVio.Cluster
{

    public class WmiCluster
    {
        /// <summary>
        /// Shared by both methods. Each call assigns a new empty list before walking clusters, then
        /// appends every shared volume the volume query returns. The per-node VM step receives it,
        /// so after a call it holds what the last call gathered.
        /// </summary>
        private static List<CSV> csvList;

        /// <summary>
        /// The integer values let a raw numeric node State read from WMI be cast to this type. The
        /// writers below store the raw number through ToString, not these names.
        /// </summary>
        public enum ClusterNodeState : int
        {
            Unknown = -1,
            Up = 0,
            Down = 1,
            Paused = 2,
            Joining = 3

        }

        /// <summary>
        /// Values 128 to 130 sit apart from the 0 to 4 block. Casting any other integer gives an
        /// unnamed value of this type rather than an error.
        /// </summary>
        public enum ClusterResourceState : int
        {
            Unknown = -1,
            Inherited = 0,
            Initializing = 1,
            Online = 2,
            Offline = 3,
            Failed = 4,
            Pending = 128,
            OnlinePending = 129,
            OfflinePending = 130
        }

        /// <summary>
        /// Prepares a value for the single-quoted key inside an ASSOCIATORS OF object path.
        /// Backslashes are doubled first, then each quote gets a backslash, so a'b\c becomes
        /// a\'b\\c. Reversing the two Replace calls would double the backslash just added before
        /// the quote. Null passes through as null, and the caller's string concatenation then
        /// produces an empty key.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns true only when the second phase finishes without an exception. resetIniFile
        /// becomes true only when that second phase fails, after the STATUS keys have been written.
        /// A failed or empty cluster query returns false with the flag left false and no INI file
        /// opened.
        /// </summary>
        public static bool ListClustersW(out bool resetIniFile)
        {
            // Declared outside the first try so the second block can enumerate the collection the
            // query returned.
            ManagementObjectCollection results = null;
            resetIniFile = false;
            try
            {
                ObjectQuery query = new ObjectQuery("SELECT * FROM MSCluster_Cluster");
                ManagementObjectSearcher mgtSearcher = new ManagementObjectSearcher(Globals.clusterManScope, query);

                results = mgtSearcher.Get();

                // An empty result ends the method here with false, before any INI file is opened.
                if (results.Count == 0)
                {
                    Utility.log("No clusters detected.");
                    return false;
                }

            }
            catch (Exception e)
            {
                // Any exception from building or running the cluster query is logged with message,
                // source, stack trace and HResult, and is reported to the caller only through the
                // false return.
                Utility.log("Error in detecting clusters.");
                Utility.log("ErrorMessage: " + e.Message);
                Utility.log("ErrorSource: " + e.Source);
                Utility.log("ErrorStackTrace: " + e.StackTrace);
                Utility.log(string.Format("ErrorCode: {0}", e.HResult));
                return false;
            }

            try
            {
                // Every key written below goes through this varglobal.FIni instance. It is opened
                // from Globals.PFIni only after at least one cluster was found.
                varglobal.FIni = new IniFile(Globals.PFIni, true); 

                // Cluster counter: the first cluster goes to section CL1 and key CL1 of Clusters,
                // the second to CL2, and so on.
                int idxcl = 1;

                // Reset here so the list handed to the node step holds only volumes gathered
                // during this call.
                csvList = new List<CSV>();
                foreach (ManagementObject queryObj in results)
                {
                    Console.WriteLine(string.Format("Cluster Name: {0}", queryObj["Name"]));

                    // The Clusters section lists cluster names by index, while the CL{n} section
                    // holds the details for the same cluster.
                    varglobal.FIni.IniWriteValue("Clusters", "CL" + idxcl.ToString(), (string)queryObj["Name"]);
                    varglobal.FIni.IniWriteValue("CL" + idxcl.ToString(), "Name", (string)queryObj["Name"]);
                    varglobal.FIni.IniWriteValue("CL" + idxcl.ToString(), "Fqdn", (string)queryObj["Fqdn"]);
                    varglobal.FIni.IniWriteValue("CL" + idxcl.ToString(), "SharedVolumesRoot", (string)queryObj["SharedVolumesRoot"]);

                    // Asks for every resource tied to this cluster through
                    // MSCluster_ClusterToResource. The name is escaped because it sits inside
                    // single quotes in the object path.
                    string associatorString = "ASSOCIATORS OF {MSCluster_Cluster='" + EscapeWql((string)queryObj["Name"]) + "'} WHERE AssocClass=MSCluster_ClusterToResource";


                    ManagementObjectSearcher mgtSearcher2 = new ManagementObjectSearcher(Globals.clusterManScope, new ObjectQuery(associatorString));

                    // Restarts for each cluster and advances only for Physical Disk resources, so
                    // disk sections have no gaps; for example, cluster 1's second disk lands in
                    // CL1_DISKRESOURCE2.
                    int idxdisk = 1;

                    foreach (ManagementObject queryObject2 in mgtSearcher2.Get())
                    {
                        // Resources of any other Type are skipped without being written or
                        // counted.
                        if ((string)queryObject2["Type"] == "Physical Disk")
                        {
                            Console.WriteLine("Querying MSCluster_Disk");
                            // Each related lookup uses a different association class. The null
                            // checks below show that any of the three may come back empty, and its
                            // keys are then simply not written.
                            ManagementObject diskInfo = UtilitiesWMI.GetFirstObjectFromCollection(
                                queryObject2.GetRelated("MSCluster_Disk", "MSCluster_ResourceToDisk", null, null, null, null, false, null), false);

                            Console.WriteLine("Querying MSCluster_DiskPartition");
                            ManagementObject diskPartitionInfo = UtilitiesWMI.GetFirstObjectFromCollection(
                                queryObject2.GetRelated("MSCluster_DiskPartition", "MSCluster_ResourceToDiskPartition", null, null, null, null, false, null), false);

                            Console.WriteLine("Querying MSCluster_ClusterSharedVolume");
                            ManagementObject csvInfo =
                                UtilitiesWMI.GetFirstObjectFromCollection(
                                    queryObject2.GetRelated("MSCluster_ClusterSharedVolume", "MSCluster_ClusterSharedVolumeToResource", null, null, null, null, false, null), false);

                            
                            // These five keys are written for every disk resource, whatever the
                            // related lookups returned. State, OwnerNode and IsClusterSharedVolume
                            // go through ToString, so State is stored as its raw number.
                            varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "Name", (string)queryObject2["Name"]);
                            varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "Id", (string)queryObject2["Id"]);
                            varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "State", queryObject2["State"].ToString()); 
                            varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "OwnerNode", queryObject2["OwnerNode"].ToString());
                            varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "IsClusterSharedVolume", queryObject2["IsClusterSharedVolume"].ToString());

                            if (diskInfo != null)
                            {
                                Console.WriteLine("Writing ClusterDiskInfo");

                                varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "DiskId", (string)diskInfo["Id"]);
                                varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "DiskName", (string)diskInfo["Name"]);
                                varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "DiskSize", diskInfo["Size"].ToString());
                            }
                            if (diskPartitionInfo != null)
                            {
                                Console.WriteLine("Writing ClusterDiskPartitionInfo");

                                varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "PartitionPath", (string)diskPartitionInfo["Path"]);
                                varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "PartitionFileSystem", (string)diskPartitionInfo["FileSystem"]);
                                varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "VolumeLabel", (string)diskPartitionInfo["VolumeLabel"]);
                                varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "VolumeGuid", (string)diskPartitionInfo["VolumeGuid"]);
                                
                            }
                            if (csvInfo != null)
                            {
                                Console.WriteLine("Writing ClusterSharedVolumeInfo");

                                varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "CSVName", (string)csvInfo["Name"]);
                                varglobal.FIni.IniWriteValue(string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk), "VolumeName", (string)csvInfo["VolumeName"]);
                                
                            }

                            idxdisk++;
                        }
                    }

                    // The volume query is not narrowed to the current cluster and runs once per
                    // pass of the cluster loop. Each pass restarts CSV numbering at 1 and appends
                    // to csvList.
                    Utility.log("Getting CSVs information...");
                    ManagementObjectSearcher mgtSearcherCSV = new ManagementObjectSearcher(Globals.clusterManScope, new ObjectQuery("SELECT * FROM MSCluster_ClusterSharedVolume"));

                    // Starts at 1, so the sections are named CSV1, CSV2 and so on.
                    int idxcsv = 1;

                    foreach (ManagementObject CSVInfo in mgtSearcherCSV.Get())
                    {
                        Console.WriteLine(string.Format("CSV Name: {0}", CSVInfo["Name"]));

                        varglobal.FIni.IniWriteValue(string.Format("CSV{0}", idxcsv), "Name", (string)CSVInfo["Name"]);
                        varglobal.FIni.IniWriteValue(string.Format("CSV{0}", idxcsv), "VolumeName", (string)CSVInfo["VolumeName"]);

                        // Each volume is also kept in memory, with the same Name and VolumeName
                        // written to the INI, for the per-node VM step.
                        csvList.Add(new CSV() { Name = (string)CSVInfo["Name"], VolumeName = (string)CSVInfo["VolumeName"] });

                        idxcsv++;
                    }

                    // idxcsv ends one past the number of volumes seen: three volumes leave it at
                    // 4, and Count is written as 3.
                    varglobal.FIni.IniWriteValue("CLUSTER_SHARED_VOLUME", "Count", (idxcsv - 1).ToString());

                    // Nodes come from the cluster object's related MSCluster_Node instances rather
                    // than from a separate query.
                    ManagementObjectCollection nodes = queryObj.GetRelated("MSCluster_Node");
                 
                    // Node numbering restarts at 1 for every cluster, and the section names carry
                    // no cluster index, so ND1 of a later cluster reuses the same section and
                    // Nodes key.
                    int idxnd = 1;    
                                  
                    foreach (ManagementObject node in nodes)
                    {
                        Console.WriteLine(string.Format("\tNode: {0}", node["Name"]));

                        varglobal.FIni.IniWriteValue("Nodes", "ND" + idxnd.ToString(), (string)node["Name"]);
                        varglobal.FIni.IniWriteValue("ND" + idxnd.ToString(), "Name", (string)node["Name"]);
                        varglobal.FIni.IniWriteValue("ND" + idxnd.ToString(), "Id", (string)node["Id"]);
                        varglobal.FIni.IniWriteValue("ND" + idxnd.ToString(), "State", node["State"].ToString());
                        varglobal.FIni.IniWriteValue("ND" + idxnd.ToString(), "Status", (string)node["Status"]);


                        // Active groups are fetched per node through MSCluster_NodeToActiveGroup,
                        // with the node name escaped the same way as the cluster name.
                        string associatorString3 = "ASSOCIATORS OF {MSCluster_Node='" + EscapeWql((string)node["Name"]) + "'} WHERE AssocClass=MSCluster_NodeToActiveGroup";

                        int idxrg = 1;

                        ManagementObjectSearcher mgtSearcher3 = new ManagementObjectSearcher(Globals.clusterManScope, new ObjectQuery(associatorString3));
                        foreach (ManagementObject ResGroup in mgtSearcher3.Get())
                        {
                            Console.WriteLine(string.Format("\tResource Group: {0}", ResGroup["Name"]));
                            // GroupType is unboxed directly to uint; if the property is null or
                            // holds another type, the cast throws and the whole walk ends in the
                            // catch below. Only groups whose GroupType equals 111 are written and
                            // counted, though every group is still echoed to the console.
                            if ((uint)ResGroup["GroupType"] == 111)
                            {
                                // Group sections are named ND{node}_RG{index}; for example, the
                                // second counted group of node 1 goes to ND1_RG2.
                                varglobal.FIni.IniWriteValue(string.Format("ND{0}_RG{1}", idxnd, idxrg), "Name", (string)ResGroup["Name"]);
                                varglobal.FIni.IniWriteValue(string.Format("ND{0}_RG{1}", idxnd, idxrg), "Id", (string)ResGroup["Id"]);
                                varglobal.FIni.IniWriteValue(string.Format("ND{0}_RG{1}", idxnd, idxrg), "State", ResGroup["State"].ToString());
                                varglobal.FIni.IniWriteValue(string.Format("ND{0}_RG{1}", idxnd, idxrg), "Status", (string)ResGroup["Status"]);

                                idxrg++;
                            }
                        }

                        // VmCount is the number of groups that passed the GroupType test: two
                        // matches leave idxrg at 3 and write 2.
                        varglobal.FIni.IniWriteValue("ND" + idxnd.ToString(), "VmCount", (idxrg - 1).ToString());


                        // The node's name keys the VM lookup. The result, the node index and the
                        // shared volume list go to StampaListVM_ClusterNode_V2, which runs only
                        // after csvList has been filled during this pass.
                        Dictionary<string, Globals.ElementVM> vmCollection = VMachineLIST.GetListWM_Cluster((string)node["Name"]);
                        Utility.log("START CLUSTER_LIST_V2");
                        UtilityVarie.StampaListVM_ClusterNode_V2(vmCollection, idxnd, csvList);
                        Utility.log("END CLUSTER_LIST_V2");

                        idxnd++;
                        
                    }

                    // Advanced only after this cluster's disks, volumes and nodes have all been
                    // written.
                    idxcl++;
                }

            }
            catch (Exception e)
            {
                // Any exception stops the walk at that point, and keys already written stay in
                // place. The STATUS section then records Result E, the message and Status F, and
                // resetIniFile is set for the caller.
                Utility.log("Error during clusters list process.");
                Utility.log("ErrorMessage: " + e.Message);
                Utility.log("ErrorSource: " + e.Source);
                Utility.log("ErrorStackTrace: " + e.StackTrace);
                Utility.log(string.Format("ErrorCode: {0}", e.HResult));

                varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                varglobal.FIni.IniWriteValue("STATUS", "Error", e.Message);
                varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                resetIniFile = true;            
                return false;
            }

            return true;
        }

        /// <summary>
        /// Performs the same walk as ListClustersW but through the in-memory varglobal.newFIni. It
        /// loads from Globals.PFIni but saves to CommandLine.Parameters.Statusfilename, and it
        /// saves after most groups of writes, so keys written before an exception are already on
        /// disk. There is no reset flag.
        /// </summary>
        public static bool ListClusters()
        {
            ManagementObjectCollection results = null;

            try
            {
                ObjectQuery query = new ObjectQuery("SELECT * FROM MSCluster_Cluster");
                ManagementObjectSearcher mgtSearcher = new ManagementObjectSearcher(Globals.clusterManScope, query);

                results = mgtSearcher.Get();

                // There is no return here. An empty result still reaches the second block, which
                // loads the INI, skips the loop and returns true without saving anything.
                if (results.Count == 0)
                {
                    Utility.log("No clusters detected.");
                }
                
            }
            catch (Exception e)
            {
                Utility.log("Error in detecting clusters.");
                Utility.log("ErrorMessage: " + e.Message);
                Utility.log("ErrorSource: " + e.Source);
                Utility.log("ErrorStackTrace: " + e.StackTrace);
                Utility.log(string.Format("ErrorCode: {0}", e.HResult));
                return false;
            }

            try
            {
                // FromFile reads Globals.PFIni. If it throws, the catch below sees whatever
                // newFIni held before, which is why it checks for null.
                varglobal.newFIni = IniFileX.FromFile(Globals.PFIni);

                int idxcl = 1;

                csvList = new List<CSV>();
                foreach (ManagementObject queryObj in results)
                {
                    Console.WriteLine(string.Format("Cluster Name: {0}", queryObj["Name"]));

                    varglobal.newFIni["Clusters"]["CL" + idxcl.ToString()] = (string)queryObj["Name"];
                    varglobal.newFIni["CL" + idxcl.ToString()]["Name"] = (string)queryObj["Name"];
                    varglobal.newFIni["CL" + idxcl.ToString()]["Fqdn"] = (string)queryObj["Fqdn"];
                    varglobal.newFIni["CL" + idxcl.ToString()]["SharedVolumesRoot"] = (string)queryObj["SharedVolumesRoot"];
                    // Save writes the whole in-memory file to the status path, so this and each
                    // later Save rewrite it with everything gathered so far.
                    varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);

                    string associatorString = "ASSOCIATORS OF {MSCluster_Cluster='" + EscapeWql((string)queryObj["Name"]) + "'} WHERE AssocClass=MSCluster_ClusterToResource";


                    ManagementObjectSearcher mgtSearcher2 = new ManagementObjectSearcher(Globals.clusterManScope, new ObjectQuery(associatorString));

                    int idxdisk = 1;

                    foreach (ManagementObject queryObject2 in mgtSearcher2.Get())
                    {
                        if ((string)queryObject2["Type"] == "Physical Disk")
                        {
                            Console.WriteLine("Querying MSCluster_Disk");
                            ManagementObject diskInfo = UtilitiesWMI.GetFirstObjectFromCollection(
                                queryObject2.GetRelated("MSCluster_Disk", "MSCluster_ResourceToDisk", null, null, null, null, false, null), false);

                            Console.WriteLine("Querying MSCluster_DiskPartition");
                            ManagementObject diskPartitionInfo = UtilitiesWMI.GetFirstObjectFromCollection(
                                queryObject2.GetRelated("MSCluster_DiskPartition", "MSCluster_ResourceToDiskPartition", null, null, null, null, false, null), false);

                            Console.WriteLine("Querying MSCluster_ClusterSharedVolume");
                            ManagementObject csvInfo =
                                UtilitiesWMI.GetFirstObjectFromCollection(
                                    queryObject2.GetRelated("MSCluster_ClusterSharedVolume", "MSCluster_ClusterSharedVolumeToResource", null, null, null, null, false, null), false);

                            // Uses the same section and key layout as ListClustersW, so both
                            // methods produce the same keys for the same cluster.
                            varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["Name"] = (string)queryObject2["Name"];
                            varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["Id"] = (string)queryObject2["Id"];
                            varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["State"] = queryObject2["State"].ToString();
                            varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["OwnerNode"] = queryObject2["OwnerNode"].ToString();
                            varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["IsClusterSharedVolume"] = queryObject2["IsClusterSharedVolume"].ToString();
                            varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);

                            if (diskInfo != null)
                            {
                                Console.WriteLine("Writing ClusterDiskInfo");

                                varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["DiskId"] = (string)diskInfo["Id"];
                                varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["DiskName"] = (string)diskInfo["Name"];
                                varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["DiskSize"] = diskInfo["Size"].ToString();
                                varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);
                            }
                            if (diskPartitionInfo != null)
                            {
                                Console.WriteLine("Writing ClusterDiskPartitionInfo");

                                varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["PartitionPath"] = (string)diskPartitionInfo["Path"];
                                varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["PartitionFileSystem"] = (string)diskPartitionInfo["FileSystem"];
                                varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["VolumeLabel"] = (string)diskPartitionInfo["VolumeLabel"];
                                varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["VolumeGuid"] = (string)diskPartitionInfo["VolumeGuid"];
                                varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);
                            }
                            if (csvInfo != null)
                            {
                                Console.WriteLine("Writing ClusterSharedVolumeInfo");

                                varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["CSVName"] = (string)csvInfo["Name"];
                                varglobal.newFIni[string.Format("CL{0}_DISKRESOURCE{1}", idxcl, idxdisk)]["VolumeName"] = (string)csvInfo["VolumeName"];
                                varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);
                            }
                            
                            // Saves once more for each disk, even when none of the three related
                            // lookups returned data.
                            varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);
                            idxdisk++;

                        }
                    }


                    // As in ListClustersW, the volume query covers the whole scope and runs once
                    // per cluster pass, appending to csvList each time.
                    Utility.log("Getting CSVs information...");
                    ObjectQuery queryGetCSV = new ObjectQuery("SELECT * FROM MSCluster_ClusterSharedVolume");
                    ManagementObjectSearcher mgtSearcherCSV = new ManagementObjectSearcher(Globals.clusterManScope, queryGetCSV);

                    int idxcsv = 1;

                    foreach (ManagementObject CSVInfo in mgtSearcherCSV.Get())
                    {
                        Console.WriteLine(string.Format("CSV Name: {0}", CSVInfo["Name"]));
                        
                        varglobal.newFIni[string.Format("CSV{0}", idxcsv)]["Name"] = (string)CSVInfo["Name"];
                        varglobal.newFIni[string.Format("CSV{0}", idxcsv)]["VolumeName"] = (string)CSVInfo["VolumeName"];

                        csvList.Add(new CSV() { Name = (string)CSVInfo["Name"], VolumeName = (string)CSVInfo["VolumeName"] });

                        idxcsv++;
                    }

                    // Count is one less than the final idxcsv, for the same reason as in
                    // ListClustersW.
                    varglobal.newFIni["CLUSTER_SHARED_VOLUME"]["Count"] = (idxcsv - 1).ToString();
                    varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);

                    varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);

                    ManagementObjectCollection nodes = queryObj.GetRelated("MSCluster_Node");

                    int idxnd = 1;
                    // Node numbering restarts for each cluster here too, so sections ND1, ND2 and
                    // so on are shared by all clusters.
                    foreach (ManagementObject node in nodes)
                    {
                        Console.WriteLine(string.Format("\tNode: {0}", node["Name"]));

                        varglobal.newFIni["Nodes"]["ND" + idxnd.ToString()] = (string)node["Name"];
                        varglobal.newFIni["ND" + idxnd.ToString()]["Name"] = (string)node["Name"];
                        varglobal.newFIni["ND" + idxnd.ToString()]["Id"] = (string)node["Id"];
                        varglobal.newFIni["ND" + idxnd.ToString()]["State"] = node["State"].ToString();
                        varglobal.newFIni["ND" + idxnd.ToString()]["Status"] = (string)node["Status"];
                        varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);

                        string associatorString3 = "ASSOCIATORS OF {MSCluster_Node='" + EscapeWql((string)node["Name"]) + "'} WHERE AssocClass=MSCluster_NodeToActiveGroup";

                        int idxrg = 1;

                        ManagementObjectSearcher mgtSearcher3 = new ManagementObjectSearcher(Globals.clusterManScope, new ObjectQuery(associatorString3));
                        foreach (ManagementObject ResGroup in mgtSearcher3.Get())
                        {
                            Console.WriteLine(string.Format("\tResource Group: {0}", ResGroup["Name"]));
                            // Uses the same unboxing cast and GroupType filter as ListClustersW; a
                            // throw here lands in the catch, with earlier saves already on disk.
                            if ((uint)ResGroup["GroupType"] == 111)
                            {
                                varglobal.newFIni[string.Format("ND{0}_RG{1}", idxnd, idxrg)]["Name"] = (string)ResGroup["Name"];
                                varglobal.newFIni[string.Format("ND{0}_RG{1}", idxnd, idxrg)]["Id"] = (string)ResGroup["Id"];
                                varglobal.newFIni[string.Format("ND{0}_RG{1}", idxnd, idxrg)]["State"] = ResGroup["State"].ToString();
                                varglobal.newFIni[string.Format("ND{0}_RG{1}", idxnd, idxrg)]["Status"] = (string)ResGroup["Status"];

                                idxrg++;
                                // Saved after each counted group, so a later failure keeps the
                                // groups written so far.
                                varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);
                            }
                        }

                        // VmCount is not saved at once. It reaches disk with the next node's first
                        // Save or with the Save after the node loop.
                        varglobal.newFIni["ND" + idxnd.ToString()]["VmCount"] = (idxrg - 1).ToString();
                        
                        // Unlike ListClustersW, the VM lookup result is passed straight through,
                        // without the START and END log lines.
                        UtilityVarie.StampaListVM_ClusterNode_V2(VMachineLIST.GetListWM_Cluster((string)node["Name"]), idxnd, csvList);

                        idxnd++;
                        

                    }

                    // The final save for this cluster, which also writes the last node's VmCount.
                    varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);

                    idxcl++;
                }
               
            }
            catch (Exception e)
            {
                Utility.log("Error during clusters list process.");
                Utility.log("ErrorMessage: " + e.Message);
                Utility.log("ErrorSource: " + e.Source);
                Utility.log("ErrorStackTrace: " + e.StackTrace);
                Utility.log(string.Format("ErrorCode: {0}", e.HResult));


                // newFIni is null only if nothing was ever assigned to it. Otherwise the failure
                // STATUS keys are written and saved to the status file, but unlike ListClustersW,
                // no flag tells the caller to reset.
                if (varglobal.newFIni != null)
                {
                    varglobal.newFIni["STATUS"]["Result"] = "E";
                    varglobal.newFIni["STATUS"]["Error"] = e.Message;
                    varglobal.newFIni["STATUS"]["Status"] = "F";
                    varglobal.newFIni.Save(CommandLine.Parameters.Statusfilename);
                }
                return false;
            }

            return true;
        }
    }
}
