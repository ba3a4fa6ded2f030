using System;
using System.Collections.Generic;
using System.IO;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Models.Interfaces;
using ValteMex.Orion.Discovery.Contract.Inventory;
using ValteMex.Orion.Discovery.Contract.PostProcessing;

namespace ValteMex.Orion.Discovery.Contract.DiscoveryPlugin
{
    /// <summary>Where a discovery plug-in comes from: its assembly (file name without .dll) and type, and its order.</summary>
    public class DiscoveryPluginInfo
    {
        public string PluginAssemblyName { get; set; }
        public string PluginTypeName { get; set; }
        public int ProcessingOrder { get; set; }
        /// <summary>Folder of the assembly; empty when the module folder or the standard Discovery folders hold it.</summary>
        public string RootPath { get; set; }
        public string ModuleName { get; set; }

        public override string ToString()
        {
            return string.Format("{0}, {1} ({2})", PluginTypeName, PluginAssemblyName, ProcessingOrder);
        }
    }

    /// <summary>What a plug-in knows of the discovery job it takes part in.</summary>
    public class DiscoveryJobContext
    {
        public int? ProfileId { get; set; }
    }

    /// <summary>A module's part in discovery: its activities and steps, and how it builds, stores, loads and imports its result.</summary>
    public interface IDiscoveryPlugin
    {
        IList<Activity> GetDetectionDefinitions();

        IList<InventoryStep> GetInventoryDefinitions();

        IList<PostProcessingTask> GetPostProcessingTaskDefinition();

        DiscoveryPluginJobDescriptionBase GetJobDescription(DiscoveryConfigurationBase discoveryConfiguration);

        List<Type> GetKnownTypes();

        DiscoveryPluginResultBase GetProfileResultFromDiscoveryRun(DiscoveryRun discoveryRun, DiscoveryJobContext jobContext);

        void StoreDiscoveryResult(DiscoveryResultBase result);

        DiscoveryPluginResultBase LoadResults(int profileID);

        void ImportResults(DiscoveryResultBase discoveryResult, Action<string, double> resultLog);
    }

    /// <summary>A plug-in whose results are deleted with their profile.</summary>
    public interface IResultManagement
    {
        void DeleteResultsForProfile(int profileId);
    }

    /// <summary>A plug-in that fills the results of scheduled discoveries.</summary>
    public interface IScheduledDiscoveryImport
    {
        IEnumerable<IDiscoveredObjectGroupScheduledImport> GetScheduledDiscoveryObjectGroups();

        DiscoveryPluginResultBase LoadResults(int profileID, int nodeID);
    }

    /// <summary>Finds the descriptors of plug-ins that belong to no module: discoveryplugin-*.xml in a folder.</summary>
    public class DiscoveryPluginLoader
    {
        public IEnumerable<string> GetIndependentDiscoveryPluginFiles(string directory)
        {
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
                return new string[0];
            return Directory.GetFiles(directory, "discoveryplugin-*.xml");
        }
    }
}
