/*
 * Reports virtual memory as a volume: it runs the WMI virtual memory poller, on the shared
 * connection when grouping state exists, and copies the memory result into a volume details result
 * under a fixed descriptor and type string.
 */
namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
	using ValteMex.Orion.Core.Common;
	using ValteMex.Orion.Core.Pollers.Memory;
	using ValteMex.Orion.Core.Pollers.Memory.WMI;
	using ValteMex.Orion.Core.Pollers.Volumes.Results;
	using ValteMex.Orion.Core.Pollers.Volumes.Settings;
	using ValteMex.Orion.Pollers.Framework.WMI;
	using ValteMex.Net.WMI;
	using ValteMex.Orion.Pollers.Framework;

	internal class VolumeVirtualMemoryDetailsPoller : VolumePollerBase
	{
		#region fields

		public const string VolumeCaption = "Virtual Memory";
		public const string VolumeType = "VirtualMemory";

		/// <summary>
		/// Built once from the caption alone, so each result of this poller carries the same
		/// descriptor.
		/// </summary>
		public static readonly string VolumeDescriptor = VolumePropertiesHelper.Encode(VolumeCaption, null, null);

		public static readonly string PollerType = "V.Details.WMI.VirtualMemoryVolume";

		public static readonly string PollerResultType = typeof(VolumeWmiStatusResult).Name;

		#endregion

		#region poller properties

		public WmiConnection Connection { get; set; }

		#endregion

		#region constructors

		public VolumeVirtualMemoryDetailsPoller(VolumeGroupingStateData stateData)
			: base(PollerType, PollerResultType)
		{
			this.GroupingStateData = stateData;
		}

		/// <summary>
		/// Without grouping state, GetSharedConnection returns null and that null goes to the
		/// memory poller.
		/// </summary>
		public VolumeVirtualMemoryDetailsPoller()
			: base(PollerType, PollerResultType)
		{ 
		}
		#endregion
		protected override PollerResultBase CreateResultInstance()
		{
			return new VolumeWmiStatusResult();
		}

		protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
		{
			VolumePropertiesHelper.Encode(VolumeCaption, null, null);

			WmiMemoryVirtualPoller poller = new WmiMemoryVirtualPoller(this.GetSharedConnection());

			// The node's Globals, Settings and Credentials are passed on with null poller
			// settings; the cast throws InvalidCastException if another result type comes back.
			BasicMemoryResult memoryResult = (BasicMemoryResult)poller.DoPoll(this.Globals, this.Settings, null, this.Credentials);

			// VolumeType here is the string constant of this class, not the VolumeType enum.
			VolumeWmiDetailsResult volumeResult = VolumeWmiDetailsResult.CopyFromMemoryResult(VolumeDescriptor, VolumeType, memoryResult);

			return volumeResult;
		}
	}
}
