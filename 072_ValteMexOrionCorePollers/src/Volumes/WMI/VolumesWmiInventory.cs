/*
 * Discovers a Windows node's volumes over WMI, along with the volume pollers it supports.
 * DoInventory resets the shared discoveredVolumes counter and runs a native-volume query. Unless
 * the version is Windows 2000 or below, it also runs a mount-point query. The rows become
 * discovered volumes, preceded by fixed Physical Memory and Virtual Memory entries. Poller
 * detection runs afterwards. Query and detection failures are logged rather than thrown, and the
 * result's Outcome is set to Success regardless.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using ValteMex.Common.Snmp;
using ValteMex.Logging;
using ValteMex.Net.WMI;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
	public class VolumesWmiInventory : WmiInventoryBase, IInventoryProgress
	{
		/// <summary>
		/// Passed by ref to both ReadAllPollResults calls and read back through DiscoveredElements.
		/// </summary>
		private int discoveredVolumes = 0;

		public int DiscoveredElements
		{
			get { return this.discoveredVolumes; }
		}

		internal List<VolumePollerBase> DetectPollers = new List<VolumePollerBase>
		{
			new VolumeDetailsPoller(),
			new VolumeStatisticsPoller(),
			new VolumeStatusPoller()
		};

		protected override InventoryResultBase DoInventory( InventorySettingsBase inventorySettings )
		{
			// Reset first so a reused instance does not report the previous run's count.
			this.discoveredVolumes = 0;
			var result = new VolumesWmiInventoryResult();
			
			var wmiSettings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>(inventorySettings);

			result.Volumes = IterateVolumesTable(wmiSettings);

			// Uses the unvalidated settings. If detection throws, this receives a Failed result,
			// and that result's PollerTypes is copied as is.
			var supportedPollers = this.GetSupportedPollers(inventorySettings);
			result.PollerTypes = supportedPollers.PollerTypes;

			result.Outcome = ResultState.Success;
			return result;
		}

		protected override InventoryResultBase CreateResultInstance()
		{
			return new VolumesWmiInventoryResult();
		}

		protected List<DiscoveredVolume> IterateVolumesTable(WmiInventorySettings settings)
		{
			log.Debug("Wmi Volumes iteraion started");

			var iterationResult = this.RunPoll(settings);

			var discoveryVolumes = this.GetDiscoveryVolumes(iterationResult);

			log.Debug("Wmi Volumes iteraion Ended");

			return discoveryVolumes;
		}

		private List<VolumeWmiDetailsResult> RunPoll(WmiInventorySettings settings)
		{
			var listPolledDetails = new List<VolumeWmiDetailsResult>();

			try
			{
				var selectQuery = NativeVolumeDetailsPoller.GetVolumeDetailsQuery();
				var volumesRequestWmi = CreateWmiRequest(selectQuery);

				using (IDataReader reader = Manager.Query(volumesRequestWmi))
				{
					// Each query has its own try block, so a failed native query is logged and the
					// mount-point query still runs.
					listPolledDetails.AddRange(NativeVolumeDetailsPoller.ReadAllPollResults(reader, ref discoveredVolumes));
				}

			}
			catch (Exception e)
			{
				log.Error("Error in native volume detection", e);
			}

			// Windows 2000 or below stops here and returns only native volumes.
			if (OSVersionHelper.IsWindows2000OrBelow(settings.WindowsVersion))
				return listPolledDetails;

			try
			{
				var selectQuery = MountPointDetailsPoller.GetVolumeDetailsQuery();
				var volumesRequestWmi = CreateWmiRequest(selectQuery);

				using (IDataReader reader = Manager.Query(volumesRequestWmi))
				{
					listPolledDetails.AddRange(MountPointDetailsPoller.ReadAllPollResults(reader, ref discoveredVolumes));
				}
			}
			catch (Exception e)
			{
				log.Error("Error in mount point volume detection", e);
			}
			return listPolledDetails;
		}

		private List<DiscoveredVolume> GetDiscoveryVolumes(List<VolumeWmiDetailsResult> listPolledDetails)
		{
			// Start at base 1.
			int counter = 1;

			// Generate discovery volumes
			var discoveredVolumesList = new List<DiscoveredVolume>(listPolledDetails.Count);
			// Indexes start at 1: Physical Memory takes 1, Virtual Memory takes 2, and polled
			// volumes follow in list order. With two polled volumes, they get 3 and 4. The list
			// capacity is only a starting size, so the two extra entries just grow it.
			discoveredVolumesList.Add(new DiscoveredVolume
			{
				DiscoveredNodeID = 0,
				IsSelected = true,
				VolumeDescription = "Physical Memory",
				VolumeIndex = counter++,
				VolumeType = VolumeTypeHelper.GetVolumeTypeFromName("RAM")
			});
			discoveredVolumesList.Add(new DiscoveredVolume
			{
				DiscoveredNodeID = 0,
				IsSelected = true,
				VolumeDescription = "Virtual Memory",
				VolumeIndex = counter++,
				VolumeType = VolumeTypeHelper.GetVolumeTypeFromName("VirtualMemory")
			});

			foreach (var pollResultDetails in listPolledDetails)
			{
				// Every entry gets DiscoveredNodeID 0 and is pre-selected, and its type is looked
				// up from the polled VolumeType name.
				var match = new DiscoveredVolume
				{
					DiscoveredNodeID = 0,
					IsSelected = true,
					VolumeDescription = pollResultDetails.NewVolumeDescriptor,
					VolumeIndex = counter++,
					VolumeType = VolumeTypeHelper.GetVolumeTypeFromName(pollResultDetails.VolumeType)
				};
				discoveredVolumesList.Add(match);
			}

			return discoveredVolumesList;
		}

		private InventoryPollersResult GetSupportedPollers(InventorySettingsBase inventorySettings)
		{
			try
			{
				// Exceptions are logged at Debug with the target IP and turned into a Failed
				// result instead of propagating.
				return DetectSupportedPollers<VolumePollerBase>(DetectPollers, inventorySettings, true);
			}
			catch (Exception ex)
			{
				log.Debug(string.Format("WmiVolume Pollers detection failed for IP {0}", Settings.TargetIP), ex);
				return new InventoryPollersResult() { Outcome = ResultState.Failed };
			}
		}
	}
}
