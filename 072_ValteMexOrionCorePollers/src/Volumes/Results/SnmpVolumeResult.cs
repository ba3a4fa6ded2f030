/*
 * A serializable poller result carrying one optional volume index; it stays null until a poller
 * assigns a value.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.Results
{
	[Serializable]
	[DataContract(Name="SnmpVolumeResult", Namespace="http://schemas.valtemex.com/2008/Orion")]
	public class SnmpVolumeResult : PollerResultBase
	{
		[DataMember]
		public int? VolumeIndex
		{
			get;
			set;
		}

		public SnmpVolumeResult()
		{
		}
	}
}
