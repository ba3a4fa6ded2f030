/*
 * Maps product name strings to a display device type or an entity type name by case-insensitive
 * substring search, testing "ESX" before "vCenter".
 */
using System;

namespace ValteMex.VIM.Common.Helpers
{
	public static class VimHelper
	{
		public static string GetEvtetoDeviceType(string evtetoProductName)
		{
			if (evtetoProductName == null)
				throw new ArgumentNullException("evtetoProductName");

			// Because ESX is tested first, a name containing both, such as "vCenter ESX", yields
			// the ESX result.
			if (evtetoProductName.IndexOf("ESX", StringComparison.InvariantCultureIgnoreCase) != -1)
				return "EvteTo ESX Server";

			if (evtetoProductName.IndexOf("vCenter", StringComparison.InvariantCultureIgnoreCase) != -1)
				return "EvteTo vCenter Server";

			// Unrecognised names pass through unchanged, unlike GetEvtetoEntityType.
			return evtetoProductName;
		}

		/// <summary>
		/// Uses the same matching order as GetEvtetoDeviceType, but returns null for unrecognised
		/// products, so callers must handle null.
		/// </summary>
		public static string GetEvtetoEntityType(string evtetoProductName)
		{
			if (evtetoProductName == null)
				throw new ArgumentNullException("evtetoProductName");

			if (evtetoProductName.IndexOf("ESX", StringComparison.InvariantCultureIgnoreCase) != -1)
				return "Orion.VIM.Hosts";

			if (evtetoProductName.IndexOf("vCenter", StringComparison.InvariantCultureIgnoreCase) != -1)
				return "Orion.VIM.VCenters";

			return null;
		}
	}
}
