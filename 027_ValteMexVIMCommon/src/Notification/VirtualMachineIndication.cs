/*
 * Builds indication payloads for virtual machine events. Each constructor records the machine ID
 * and, when given machine objects, flattens the current and old machines into property bags with
 * the same keys. GetSourceInstanceProperties then reads these bags to describe the source
 * instance.
 */
using System;
using ValteMex.InformationService.Contract2;
using ValteMex.Orion.Core.Common.Indications;
using ValteMex.VIM.Common.Models;


namespace ValteMex.VIM.Common.Notification
{
	public class VirtualMachineIndication : VimIndicationBase
	{
		/// <summary>
		/// Kept apart from CurrentProperties so the ID-only constructor can still identify the
		/// machine.
		/// </summary>
		private readonly int _virtualMachineId;

		/// <summary>
		/// Constructor for indication which uses VM ID to get its increment. Should be used for Deleted events
		/// </summary>		
		public VirtualMachineIndication(IndicationType indicationType, int virtualMachineId) : base(indicationType)
		{
			_virtualMachineId = virtualMachineId;
		}

		/// <summary>
		/// Constructor for indication which uses current VM object to get its increment. Should be used for Created events
		/// </summary>		
		public VirtualMachineIndication(IndicationType indicationType, VirtualMachine virtualMachine) : base(indicationType)
		{
			if (virtualMachine == null)
				throw new ArgumentNullException("virtualMachine");

			// The null check above must come first, because reading ID from null would throw
			// NullReferenceException instead of ArgumentNullException.
			_virtualMachineId = virtualMachine.ID;
			CurrentProperties = GetVirtualMachineProperties(virtualMachine);
		}

		/// <summary>
		/// Constructor for indication which stores comparable properties between two VM objects. Should be used to store delta for Updated events.
		/// </summary>		
		public VirtualMachineIndication(IndicationType indicationType, VirtualMachine virtualMachine, VirtualMachine oldVirtualMachine) : base(indicationType)
		{
			if (virtualMachine == null)
				throw new ArgumentNullException("virtualMachine");

			if (oldVirtualMachine == null)
				throw new ArgumentNullException("oldVirtualMachine");

			_virtualMachineId = virtualMachine.ID;
			CurrentProperties = GetVirtualMachineProperties(virtualMachine);
			// Both snapshots come from the same builder, so they share keys and can be compared
			// key by key.
			OldProperties = GetVirtualMachineProperties(oldVirtualMachine);
		}

		public override PropertyBag GetSourceInstanceProperties()
		{
			var props = new PropertyBag();
			props.Add("InstanceType", "Orion.VIM.VirtualMachines");
			props.Add("VirtualMachineID", _virtualMachineId);

			// This is null when the indication is built from an ID alone. In that case only
			// InstanceType and VirtualMachineID are added here, plus whatever AddChangedProperties
			// adds.
			if (CurrentProperties != null)
			{
				// These lookups use keys written by GetVirtualMachineProperties, so renaming a key
				// there requires the same change here.
				props.Add("ObjectManagedObjectID", CurrentProperties["ManagedObjectID"]);
                props.Add("ObjectNodeID", CurrentProperties["NodeID"]);
                props.Add("ObjectName", CurrentProperties["Name"]);
                props.Add("ObjectUUID", CurrentProperties["UUID"]);
			}

			AddChangedProperties(props);
			return props;
		}

        private PropertyBag GetVirtualMachineProperties(VirtualMachine virtualMachine)
		{
			var props = new PropertyBag();
			props.Add("ManagedObjectID", virtualMachine.ManagedObjectID);
			props.Add("UUID", virtualMachine.UUID);
			props.Add("HostID", virtualMachine.HostID);
			props.Add("NodeID", virtualMachine.NodeID);
			props.Add("ResourcePoolID", virtualMachine.ResourcePoolID);
			props.Add("VMConfigFile", virtualMachine.VMConfigFile);
			props.Add("MemoryConfigured", virtualMachine.MemoryConfigured);
			// GuestState must be non-null. It is stored as its string form, for example Running
			// becomes "running".
			props.Add("GuestState", virtualMachine.GuestState.GetDatabaseValue());
			props.Add("IPAddress", virtualMachine.IPAddress);
			props.Add("LogDirectory", virtualMachine.LogDirectory);
			props.Add("GuestEvteToToolsVersion", virtualMachine.GuestEvteToToolsVersion);
			props.Add("GuestEvteToToolsStatus", virtualMachine.GuestEvteToToolsStatus);
			props.Add("Name", virtualMachine.Name);
			props.Add("GuestName", virtualMachine.GuestName);
			props.Add("GuestFamily", virtualMachine.GuestFamily);
			props.Add("GuestDnsName", virtualMachine.GuestDnsName);
			props.Add("NicCount", virtualMachine.NicCount);
			props.Add("VDisksCount", virtualMachine.VDisksCount);
			props.Add("ProcessorCount", virtualMachine.ProcessorCount);
			// PowerState must also be non-null, because its GetDatabaseValue is called.
			props.Add("PowerState", virtualMachine.PowerState.GetDatabaseValue());
			props.Add("ConfigStatus", virtualMachine.ConfigStatus);
			props.Add("OverallStatus", virtualMachine.OverallStatus);
            // Stored as the enum's integer value rather than its name.
            props.Add("ManagedStatus", (int)virtualMachine.ManagedStatus);
			return props;
		}
	}
}
