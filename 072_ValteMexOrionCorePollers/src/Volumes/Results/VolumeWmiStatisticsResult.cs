/*
 * Defines the volume statistics result and a WMI subclass. The base holds size, used space,
 * allocation failures, raw performance-counter fields, and two flags for which kinds of data were
 * polled. Its ToString lists these in a fixed order with the base result's text last. The subclass
 * adds a factory that copies a memory poll result into a volume statistics result, so memory
 * figures arrive as Size and UsedSpace.
 */
using System;
using State = ValteMex.Orion.Pollers.Framework.ResultState;

namespace ValteMex.Orion.Core.Pollers.Volumes.Results
{
	[System.Runtime.Serialization.DataContractAttribute(Name = "VolumeStatisticsResultBase", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable()]
	public class VolumeStatisticsResultBase : VolumeResultBase
	{
		/// <summary>
		/// These defaults apply to instances created with new; a deserialized instance takes its
		/// flags from the data.
		/// </summary>
		public VolumeStatisticsResultBase()
		{
			StatisticsPolled = true;
			PerformancePolled = false;
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public UInt64 Size { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public UInt64 UsedSpace { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public Int64 AllocationFailures { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool StatisticsPolled { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool PerformancePolled { get; set; }

		//Perf Counters
		[System.Runtime.Serialization.DataMemberAttribute()]
		public UInt64 AvgDiskQueueLength { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public UInt32 AvgDiskSecPerTransfer { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public UInt32 AvgDiskSecPerTransferBase { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public UInt32 DiskReadsPerSec { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public UInt32 DiskWritesPerSec { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public UInt64 FrequencyPerfTime { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public UInt64 TimestampPerfTime { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public UInt64 TimestampSys100NS { get; set; }

		public override string ToString()
		{
			string baseToString = base.ToString();
			// The inherited text is appended last here, after every volume field.
			string result = string.Format("Volumesize:{0}," + 
											"VolumeUsed:{1}," +
											"AllocationFailures:{2}," + 
											"AvgDiskQueueLength:{3}," +
											"AvgDiskSecPerTransfer:{4}," +
											"AvgDiskSecPerTransferBase:{5}," +
											"DiskReadsPerSec:{6}," +
											"DiskWritesPerSec:{7}," +
											"FrequencyPerfTime:{8}," +
											"TimestampPerfTime:{9}," +
											"TimestampSys100NS:{10}," +
											"StatisticsPolled:{11}," +
											"PerformancePolled:{12}," +
											"{13}", 
											Size, 
											UsedSpace, 
											AllocationFailures, 
											AvgDiskQueueLength, 
											AvgDiskSecPerTransfer, 
											AvgDiskSecPerTransferBase, 
											DiskReadsPerSec,
											DiskWritesPerSec, 
											FrequencyPerfTime, 
											TimestampPerfTime, 
											TimestampSys100NS, 
											StatisticsPolled,
											PerformancePolled,
											baseToString);

			return result;
		}
	}

	/// <summary>
	/// Serialized data is named by this contract name, not the class name, so changing either
	/// string breaks exchange with existing data.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name = "VolumeWmiStatisticsResultBase", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable()]
	public class VolumeWmiStatisticsResult : VolumeStatisticsResultBase
	{

		/// <summary>
		/// Outcome and Error are always carried over. Size and UsedSpace are filled only when the
		/// outcome is Success and both memory figures are positive; otherwise they stay 0.
		/// </summary>
		public static VolumeWmiStatisticsResult CopyFromMemoryResult(string volumeDescriptor,
														Memory.BasicMemoryResult memResult)
		{
			var result = new VolumeWmiStatisticsResult()
			{
				AllocationFailures = 0, // We have no ways of knowing
				VolumeDescriptor = volumeDescriptor,
				Outcome = memResult.Outcome,
				Error = memResult.Error
			};

			// For example, Success with TotalMemory 4096 and UsedMemory 0 leaves both Size and
			// UsedSpace at 0, because both values must exceed zero.
			if ( result.Outcome == State.Success &&
				memResult.TotalMemory > 0 &&
				memResult.UsedMemory > 0 )
			{
				// The checks above guarantee a positive value, so Convert never receives a
				// negative number here.
				result.Size = Convert.ToUInt64( memResult.TotalMemory );
				result.UsedSpace = Convert.ToUInt64( memResult.UsedMemory );
			}
			return result;
		}

	}
}
