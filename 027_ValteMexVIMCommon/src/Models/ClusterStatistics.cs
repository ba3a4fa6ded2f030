/*
 * Models one cluster statistics sample keyed by cluster id and sample time. ClusterStatistic
 * stores the key object, four MinMaxAvgValue measurements and an availability figure; ClusterId
 * and SampleTime are read-only shortcuts into the key and are not serialized on their own.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
	[Serializable]
	[DataContract(Name = "ClusterStatisticKey", Namespace = "http://schemas.vendor.example/2008/Virtualization")]
	public  class ClusterStatisticKey
	{
		[DataMember]
		public Int32 ClusterId { get; set; }
		[DataMember]
		public DateTime SampleTime { get; set; }
		
		#region constructors
		public ClusterStatisticKey(int clusterId, DateTime sampleTime)
		{
			this.ClusterId = clusterId;
			this.SampleTime=sampleTime;
		}
		#endregion
	}
	[Serializable]
	[DataContract(Name = "ClusterStatistic", Namespace = "http://schemas.vendor.example/2008/Virtualization")]
	public class ClusterStatistic
	{
		#region members
		[DataMember]
		public ClusterStatisticKey Id { get; set; }
		/// <summary>
		/// Field initializers give new instances non-null measurements, but DataContractSerializer
		/// runs neither initializers nor constructors, so after deserialization a member absent
		/// from the data stays null.
		/// </summary>
		private MinMaxAvgValue cpuLoad=new MinMaxAvgValue();
		private MinMaxAvgValue cpuUsageMHz=new MinMaxAvgValue();
		private MinMaxAvgValue memUsage=new MinMaxAvgValue();
		private MinMaxAvgValue memUsageMB=new MinMaxAvgValue();
		#endregion
		
		#region properties
        /// <summary>
        /// Reads through Id, so it throws NullReferenceException if Id was set to null.
        /// </summary>
        public int ClusterId
        {
            get{
                return Id.ClusterId;
            }
        }
        public DateTime SampleTime
        {
            get{
                return Id.SampleTime;
            }
        }
        
        [DataMember]
		public MinMaxAvgValue CpuLoad
		{
			get { return cpuLoad; }
			set { cpuLoad=value; }
		}

		[DataMember]
		public MinMaxAvgValue CpuUsageMHz
		{
			get { return cpuUsageMHz; }
			set { cpuUsageMHz=value; }
		}
        [DataMember]
		public MinMaxAvgValue MemUsage
		{
			get { return memUsage; }
			set { memUsage=value; }
		}
        [DataMember]
		public MinMaxAvgValue MemUsageMB
		{
			get { return memUsageMB; }
			set { memUsageMB=value; }
		}
        
        [DataMember]
        public Single Availability { get; set; }
        #endregion

		#region ctors
		/// <summary>
		/// For example clusterId 5 and a sample time build Id from those two values, which
		/// ClusterId and SampleTime then return.
		/// </summary>
		public ClusterStatistic(int clusterId, DateTime sampleTime)
		{
			Id = new ClusterStatisticKey(clusterId, sampleTime);
		}
		#endregion
	}
}
