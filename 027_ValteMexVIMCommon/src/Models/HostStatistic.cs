/*
 * Data-contract models for one host's statistics sample, keyed by host ID and sample time.
 * HostStatistic nests a HostStatisticKey as Id and exposes HostId and SampleTime as read-only
 * shortcuts through it. Each network, CPU and memory figure is a MinMaxAvgValue that starts as an
 * empty instance.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
	[DataContract(Name="HostStatisticKey", Namespace= "http://schemas.valtemex.com/2008/Virtualization")]
	[Serializable]
	public class HostStatisticKey
	{
		[DataMember]
		public int HostId { get; set; }

		[DataMember]
		public DateTime SampleTime { get; set; }

		/// <summary>
		/// There is no parameterless constructor; DataContractSerializer does not need one, but
		/// serializers that do cannot create this type.
		/// </summary>
		public HostStatisticKey(int hostId, DateTime sampleTime)
		{
			HostId = hostId;
			SampleTime = sampleTime;
		}
	}

    [DataContract(Name="HostStatistic", Namespace= "http://schemas.valtemex.com/2008/Virtualization")]
	[Serializable]
    public class HostStatistic
    {
        /// <summary>
        /// HostId and SampleTime below are not data members, so the key travels only inside Id.
        /// </summary>
        [DataMember]
        public HostStatisticKey Id { get; set; }

		[DataMember]
		public int NodeID { get; set; }

		[DataMember]
		public int VmCount { get; set; }

		[DataMember]
		public int VmRunningCount { get; set; }

		/// <summary>
		/// The initializer runs only through the constructor; DataContractSerializer and binary
		/// deserialization skip constructors and initializers, so a figure absent from the data
		/// stays null.
		/// </summary>
		private MinMaxAvgValue networkUtilization = new MinMaxAvgValue();

		[DataMember]
		public MinMaxAvgValue NetworkUtilization
		{
			get { return networkUtilization; }
			// The setter accepts null, replacing the empty default.
			set { networkUtilization = value; }
		}

		private MinMaxAvgValue networkUsageRate = new MinMaxAvgValue();

		[DataMember]
		public MinMaxAvgValue NetworkUsageRate
		{
			get { return networkUsageRate; }
			set { networkUsageRate = value; }
		}

		private MinMaxAvgValue networkTransmitRate = new MinMaxAvgValue();

		[DataMember]
		public MinMaxAvgValue NetworkTransmitRate
		{
			get { return networkTransmitRate; }
			set { networkTransmitRate = value; }
		}

		private MinMaxAvgValue networkReceiveRate = new MinMaxAvgValue();

		[DataMember]
		public MinMaxAvgValue NetworkReceiveRate
		{
			get { return networkReceiveRate; }
			set { networkReceiveRate = value; }
		}

		private MinMaxAvgValue cpuLoad = new MinMaxAvgValue();

		[DataMember]
		public MinMaxAvgValue CpuLoad
		{
			get { return cpuLoad; }
			set { cpuLoad = value; }
		}

		private MinMaxAvgValue cpuUsageMHz = new MinMaxAvgValue();

		[DataMember]
		public MinMaxAvgValue CpuUsageMHz
		{
			get { return cpuUsageMHz; }
			set { cpuUsageMHz = value; }
		}

		private MinMaxAvgValue memUsage = new MinMaxAvgValue();

		[DataMember]
		public MinMaxAvgValue MemUsage
		{
			get { return memUsage; }
			set { memUsage = value; }
		}

		private MinMaxAvgValue memUsageMB = new MinMaxAvgValue();

		[DataMember]
		public MinMaxAvgValue MemUsageMB
		{
			get { return memUsageMB; }
			set { memUsageMB = value; }
		}

		[DataMember]
		public long MemorySize { get; set; }

		/// <summary>
		/// Reads through Id, so it throws NullReferenceException whenever Id is null, for example
		/// after Id was set to null or deserialized without one.
		/// </summary>
		public int HostId
		{
			get { return Id.HostId; }
		}

		public DateTime SampleTime
		{
			get { return Id.SampleTime; }
		}

        /// <summary>
        /// This is the only constructor, so every sample created in code gets its key from the
        /// start.
        /// </summary>
        public HostStatistic(int hostId, DateTime sampleTime)
        {
			Id = new HostStatisticKey(hostId, sampleTime);
        }
    }
}
