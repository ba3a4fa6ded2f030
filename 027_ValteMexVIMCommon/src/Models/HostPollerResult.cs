/*
 * Groups one polling task, a host and a list of virtual machines into a single serializable
 * result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
	[DataContract(Name = "HostPollerResult",
		Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
	[Serializable]
	public class HostPollerResult
	{
		/// <summary>
		/// Initializers give a new instance non-null members, but DataContractSerializer skips them
		/// when deserializing, and the setters accept null.
		/// </summary>
		private PollingTask pollingTask = new PollingTask();
		private Host host = new Host();
		private List<VirtualMachine> virtualMachines = new List<VirtualMachine>();

		[DataMember]
		public PollingTask PollingTask { get { return pollingTask; } set { pollingTask = value; } }

		[DataMember]
		public Host Host { get { return host; } set { host = value; } }

		[DataMember]
		public List<VirtualMachine> VirtualMachines { get { return virtualMachines; } set { virtualMachines = value; } }
	}
}
