/*
 * Lists storage volumes over SNMP by walking the index column of the hrStorage table, then reading
 * type and description for each index with a GET. DoInventory resets DiscoveredElements, which
 * IterateVolumesTable raises per added volume so progress can be read while the walk runs. A
 * NoSuchObject error from the table becomes an empty successful result. Partial walks, failing
 * rows and a lone volume are each handled so that an error is thrown when no volume could be read,
 * while rows that did load are kept.
 */
using System;
using System.Collections.Generic;
using ValteMex.Common.Snmp;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.Pollers.Volumes.Results;

namespace ValteMex.Orion.Core.Pollers.Volumes
{
	public class VolumesSnmpInventory : SnmpInventoryBase, IInventoryProgress
	{
		/// <summary>
		/// Counts volumes added in the current inventory; it is reset in DoInventory and again when
		/// the walk yields no rows.
		/// </summary>
		public int DiscoveredElements { get; private set; }

		protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			this.DiscoveredElements = 0;
			var result = new VolumesSnmpInventoryResult();
			
			try
			{
				result.Volumes = this.IterateVolumesTable();
				result.Outcome = ResultState.Success;
			}
			catch (SnmpResponseException ex)
			{
				// Some device like Advantech  ARK-3580P don't have supported volumes table in MIB and  return "Unsupported object" error (31002u) on attempt to get volumes table data.
				// Handle this case gracefully.
				if (ex.ErrorNumber != SnmpPollerBase.V2_EXCEPTION_NOSUCHOBJECT)
				{
					throw;
				}

				// Other SNMP errors are rethrown above, so callers get a list, an empty list, or
				// an exception.
				result.Volumes = new List<DiscoveredVolume>();
				result.Outcome = ResultState.Success;
			}

			return result;
		}

		protected override InventoryResultBase CreateResultInstance()
		{
			return new VolumesSnmpInventoryResult();
		}

		protected List<DiscoveredVolume> IterateVolumesTable()
		{
			// Index and mask values are appended to form row OIDs: index 3 gives ...1.2.3 for type
			// and ...1.3.3 for description.
			const string HRSTORAGETYPE_INDEX_OID = "1.3.6.1.2.1.25.2.3.1.1.";
			const string HRSTORAGETYPE_OID_MASK = "1.3.6.1.2.1.25.2.3.1.2.";
			const string HRSTORAGEDESCR_OID_MASK = "1.3.6.1.2.1.25.2.3.1.3.";
			
			log.Debug("Volumes iteraion started");
			var volumes = new List<DiscoveredVolume>();
			List<COID> COIDList = null;
			SnmpResponseException subTreeException = null;

			try
			{
                log.Debug("Sending request to get volume indexes from SNMP volumes table");
				COIDList = this.GetSubTree(HRSTORAGETYPE_INDEX_OID);
			}
			catch (SnmpSubTreeResponseException ex)
			{
				// A walk that fails midway still yields the rows read before the failure; they are
				// used, and the error is kept to throw later if nothing loads.
				COIDList = ex.PartialResult;
				subTreeException = ex;
			}

			if (COIDList == null || COIDList.Count == 0)
			{
				// With no rows, a kept walk error is thrown; without one, the empty list is a
				// normal result.
				if (subTreeException != null)
				{
					throw subTreeException;
				}
				this.DiscoveredElements = 0;
				return volumes;
			}

			log.Debug("Sending request to get volume details from SNMP volumes table");
			int volumeIndex = 0;

			foreach (var volumeIndexCOID in COIDList)
			{
				try
				{
					// The index comes from each walked row's value, not from its OID suffix;
					// negative values are skipped.
					volumeIndex = Convert.ToInt32(volumeIndexCOID.NumberValue);

					if (volumeIndex < 0) 
					{
						continue;
					}

					string index = volumeIndex.ToString();

					// coids is read by position below, so this list must keep type first and
					// description second.
					List<COID> coids = this.GetOids(new List<string>
					{
						HRSTORAGETYPE_OID_MASK + index,
						HRSTORAGEDESCR_OID_MASK + index
					});

					volumes.Add(
						new DiscoveredVolume
						{
							DiscoveredNodeID = 0,
							VolumeIndex = volumeIndex,
							VolumeType = DecodeVolumeType(coids[0].Value),
							VolumeDescription = coids[1].Value
						}
					);

					this.DiscoveredElements += 1;
				}
				catch (SnmpResponseException ex)
				{
					if (log.IsWarnEnabled)
					{
						log.WarnFormat("Unable to get volume information. VolumeIndex = {0}, ErrorCode = {1}", volumeIndex, ex.ErrorNumber);
					}
					// A failing row is logged and skipped; its error replaces any walk error and
					// is thrown after the loop only if no volume was added.
					subTreeException = ex;

					continue;
				}
			}

			log.DebugFormat("Loaded information about {0} volumes", volumes.Count);

			if (subTreeException != null && volumes.Count == 0)
			{
				throw subTreeException;
			}

			// For exactly one volume, a GET on the storage-used value at index 1 checks it:
			// NoSuchInstance discards the list, other errors propagate, success keeps it.
			if (volumes.Count == 1)
			{
				// Check that there at least something on this volume, Advantech ARK-3580P have only 1 volume with incorrect information.
				log.Debug("Sends request to check whether volume has valid  information and if do it skip result otherwise skip whole volumes info");
				try
				{
					const string HRSTORAGEUSED_OID_MASK = ".1.3.6.1.2.1.25.2.3.1.6.1";
					this.GetOids(new List<string> { HRSTORAGEUSED_OID_MASK });
				}
				catch (SnmpResponseException ex)
				{
					if (ex.ErrorNumber == SnmpPollerBase.V2_EXCEPTION_NOSUCHINSTANCE)
					{ 
                        return new List<DiscoveredVolume> { };
					}

					throw;
				}
			}

			return volumes;
		}

		/// <summary>
		/// Matches the returned type OID as an exact string; any other value, including one with a
		/// leading dot, gives Unknown.
		/// </summary>
		private VolumeType DecodeVolumeType(string oid)
		{
			switch (oid)
			{
				case "1.3.6.1.2.1.25.2.1.1":
					return VolumeType.Other;

				case "1.3.6.1.2.1.25.2.1.2":
					return VolumeType.RAM;

				case "1.3.6.1.2.1.25.2.1.3":
					return VolumeType.VirtualMemory;

				case "1.3.6.1.2.1.25.2.1.4":
					return VolumeType.FixedDisk;

				case "1.3.6.1.2.1.25.2.1.5":
					return VolumeType.RemovableDisk;

				case "1.3.6.1.2.1.25.2.1.6":
					return VolumeType.FloppyDisk;

				case "1.3.6.1.2.1.25.2.1.7":
					return VolumeType.CompactDisk;

				case "1.3.6.1.2.1.25.2.1.8":
					return VolumeType.RAMDisk;

				case "1.3.6.1.2.1.25.2.1.9":
					return VolumeType.FlashMemory;

				case "1.3.6.1.2.1.25.2.1.10":
					return VolumeType.NetworkDisk;
			}

			return VolumeType.Unknown;
		}
	}
}
