/*
 * Describes a host event for the indication system. Each constructor stores the host ID. The
 * Host-based constructors also snapshot the host's fields into a property bag through
 * GetHostProperties, and the three-argument form snapshots an old host as well, so before and
 * after values travel with the event. GetSourceInstanceProperties then assembles the outgoing bag
 * from the ID, a few fields of the current snapshot and whatever the base class adds.
 */
using System;
using ValteMex.InformationService.Contract2;
using ValteMex.Orion.Core.Common.Indications;
using ValteMex.VIM.Common.Models;

namespace ValteMex.VIM.Common.Notification
{
	public class HostIndication : VimIndicationBase
	{
		private readonly int _hostId;

		/// <summary>
		/// Leaves CurrentProperties and OldProperties unset, so the emitted bag holds only the
		/// instance type, the host ID and entries added by the base.
		/// </summary>
		public HostIndication(IndicationType indicationType, int hostId)
			: base(indicationType)
		{
			_hostId = hostId;
		}

		public HostIndication(IndicationType indicationType, Host host)
			: base(indicationType)
		{
			if (host == null)
			{
				throw new ArgumentNullException("host");
			}

			this._hostId = host.ID;
			this.CurrentProperties = GetHostProperties(host);
		}

		public HostIndication(IndicationType indicationType, Host host, Host oldHost)
			: base(indicationType)
		{
			// Both hosts are required, and either one being null throws before any snapshot is
			// taken.
			if (host == null)
			{
				throw new ArgumentNullException("host");
			}

			if (oldHost == null)
			{
				throw new ArgumentNullException("oldHost");
			}

			this._hostId = host.ID;
			this.CurrentProperties = GetHostProperties(host);
			this.OldProperties = GetHostProperties(oldHost);
		}

		public override PropertyBag GetSourceInstanceProperties()
		{
			PropertyBag properties = new PropertyBag();

			properties.Add("InstanceType", "Orion.VIM.Hosts");
			properties.Add("HostID", _hostId);

			if (this.CurrentProperties != null)
			{
				// These lookups depend on keys written by GetHostProperties. ObjectStatus takes
				// the ManagedStatus entry, which is already stored as an int.
				properties.Add("ObjectManagedObjectID", CurrentProperties["ManagedObjectID"]);
				properties.Add("ObjectNodeID", CurrentProperties["NodeID"]);
				properties.Add("ObjectStatus", CurrentProperties["ManagedStatus"]);
				properties.Add("ObjectBiosSerial", CurrentProperties["BiosSerial"]);
				properties.Add("ObjectHostName", CurrentProperties["HostName"]);
			}

			// Runs after the fixed entries, so anything the base adds goes into the same bag.
			AddChangedProperties(properties);

			return properties;
		}

		private PropertyBag GetHostProperties(Host host)
		{
			PropertyBag properties = new PropertyBag();

			properties.Add("ManagedObjectID", host.ManagedObjectID);
			properties.Add("NodeID", host.NodeID);
			properties.Add("HostName", host.HostName);
			properties.Add("ClusterID", host.ClusterID);
			properties.Add("DataCenterID", host.DataCenterID);
			properties.Add("EvteToProductName", host.EvteToProductName);
			properties.Add("EvteToProductVersion", host.EvteToProductVersion);
			properties.Add("ServiceURIID", host.ServiceURIID);
			properties.Add("CredentialID", host.CredentialID);
			// Enum fields are stored as their int values, so readers of the bag get numbers, not
			// enum names.
			properties.Add("HostStatus", (int)host.HostStatus);
			properties.Add("PollingMethod", (int)host.PollingMethod);
			properties.Add("Model", host.Model);
			properties.Add("Vendor", host.Vendor);
			properties.Add("ProcessorType", host.ProcessorType);
			properties.Add("CpuCoreCount", host.CpuCoreCount);
			properties.Add("CpuPkgCount", host.CpuPkgCount);
			properties.Add("CpuMhz", host.CpuMhz);
			properties.Add("NicCount", host.NicCount);
			properties.Add("HbaCount", host.HbaCount);
			properties.Add("HbaFcCount", host.HbaFcCount);
			properties.Add("HbaScsiCount", host.HbaScsiCount);
			properties.Add("HbaIscsiCount", host.HbaIscsiCount);
			properties.Add("MemorySize", host.MemorySize);
			properties.Add("BuildNumber", host.BuildNumber);
			properties.Add("BiosSerial", host.BiosSerial);
			properties.Add("IPAddress", host.IPAddress);
			properties.Add("ConnectionState", host.ConnectionState);
			properties.Add("ConfigStatus", host.ConfigStatus);
			properties.Add("OverallStatus", host.OverallStatus);
			properties.Add("ManagedStatus", (int)host.ManagedStatus);
			properties.Add("ManagedStatusMessage", host.ManagedStatusMessage);
			properties.Add("VmCount", host.VmCount);
			properties.Add("VmRunningCount", host.VmRunningCount);

			// Platform is also stored as an int.
			properties.Add("Platform", (int)host.Platform);

			return properties;
		}
	}
}
