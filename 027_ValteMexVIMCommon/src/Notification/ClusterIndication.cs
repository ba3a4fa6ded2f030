using System;
using ValteMex.InformationService.Contract2;
using ValteMex.Orion.Core.Common.Indications;
using ValteMex.VIM.Common.Models;


namespace ValteMex.VIM.Common.Notification
{
	/// <summary>
	/// The change notification for a cluster. Which constructor is used decides whether current and
	/// old property bags exist, and so what GetSourceInstanceProperties can report.
	/// </summary>
	public sealed class ClusterIndication : VimIndicationBase
	{
		private readonly int _clusterId;

		/// <summary>
		/// Constructor for indication which uses Cluster ID to get its increment. Should be used for Deleted events
		/// </summary>		
		public ClusterIndication(IndicationType indicationType, int clusterId) : base(indicationType)
		{
			_clusterId = clusterId;
		}

		/// <summary>
		/// Constructor for indication which uses current Cluster object to get its increment. Should be used for Created events
		/// </summary>		
		public ClusterIndication(IndicationType indicationType, Cluster cluster) : base(indicationType)
		{
			if (cluster == null)
				throw new ArgumentNullException("cluster");

			_clusterId = cluster.ID;
			CurrentProperties = GetClusterProperties(cluster);
		}

		/// <summary>
		/// Constructor for indication which stores comparable properties between two Cluster objects. Should be used to store delta for Updated events.
		/// </summary>		
		public ClusterIndication(IndicationType indicationType, Cluster cluster, Cluster oldCluster) : base(indicationType)
		{
			if (cluster == null)
				throw new ArgumentNullException("cluster");

			if (oldCluster == null)
				throw new ArgumentNullException("oldCluster");

			_clusterId = cluster.ID;
			CurrentProperties = GetClusterProperties(cluster);
			OldProperties = GetClusterProperties(oldCluster);
		}

		/// <summary>
		/// The Object* entries are added only when current properties exist. A cluster-ID-only
		/// indication carries just InstanceType and ClusterID, plus whatever AddChangedProperties
		/// adds.
		/// </summary>
		public override PropertyBag GetSourceInstanceProperties()
		{
			var props = new PropertyBag();
			props.Add("InstanceType", "Orion.VIM.Clusters");
			props.Add("ClusterID", _clusterId);

			if (CurrentProperties != null)
			{
				// These keys must match the names written in GetClusterProperties, or the indexer
				// lookups fail.
				props.Add("ObjectManagedObjectID", CurrentProperties["ManagedObjectID"]);
				props.Add("ObjectName", CurrentProperties["Name"]);
				props.Add("ObjectStatus", CurrentProperties["Status"]);
			}

			AddChangedProperties(props);
			return props;
		}

		private PropertyBag GetClusterProperties(Cluster cluster)
		{
			var props = new PropertyBag();
			props.Add("ManagedObjectID", cluster.ManagedObjectID);
			props.Add("DataCenterID", cluster.DataCenterID);
			props.Add("Name", cluster.Name);
			props.Add("TotalMemory", cluster.TotalMemory);
			props.Add("TotalCpu", cluster.TotalCPU);
			props.Add("CpuCoreCount", cluster.CpuCoreCount);
			props.Add("CpuThreadCount", cluster.CpuThreadCount);
			props.Add("EffectiveCpu", cluster.EffectiveCpu);
			props.Add("EffectiveMemory", cluster.EffectiveMemory);
			props.Add("DrsBehaviour", cluster.DrsBehaviour);
			props.Add("DrsStatus", cluster.DrsStatus);
			props.Add("DrsVmotionRate", cluster.DrsVmotionRate);
			props.Add("HaAdmissionControlStatus", cluster.HaAdmissionControlStatus);
			props.Add("HaStatus", cluster.HaStatus);
			props.Add("HaFailoverLevel", cluster.HaFailoverLevel);
			props.Add("ConfigStatus", cluster.ConfigStatus);
			props.Add("OverallStatus", cluster.OverallStatus);
			// The managed status is stored as its integer value under "Status".
			// GetSourceInstanceProperties reads that key for ObjectStatus.
			props.Add("Status", (int) cluster.ManagedStatus);
			return props;
		}
	}
}
