/*
 * Identifies a statistic sample by virtual machine ID and sample time. The class does not override
 * Equals, so two keys with equal values compare unequal.
 */
using System;
using System.Runtime.Serialization;


namespace ValteMex.VIM.Common.Models
{
	[DataContract(Name = "VMStatisticKey",
		Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
	[Serializable]
	public class VMStatisticKey
	{
		[DataMember]public int VirtualMachineID { get; set; }
		[DataMember]public DateTime SampleTime { get; set; }

		public VMStatisticKey(int virtualMachineID, DateTime sampleTime)
		{
			VirtualMachineID = virtualMachineID;
			SampleTime = sampleTime;
		}
	}
}
