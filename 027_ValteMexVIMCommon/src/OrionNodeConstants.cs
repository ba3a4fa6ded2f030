/*
 * String constants naming entity types, machine types, vendors and icon files for virtualization
 * nodes and ordinary nodes. Two further constants name the discovery indication properties.
 */
namespace ValteMex.VIM.Common
{
    public class OrionNodeConstants
    {
		/// <summary>
		/// These are const, so their values are copied into calling assemblies at build time;
		/// changing one requires those assemblies to be rebuilt.
		/// </summary>
		public const string VMHostEntityType = "Orion.VIM.Hosts";
		public const string VMVCenterEntityType = "Orion.VIM.VCenters";

		public const string EvtetoVCenterMachineType = "EvteTo vCenter Server";
		public const string EvtetoEsxMachineType = "EvteTo ESX Server";

		public const string VMNodeVendor = "EvteTo Inc.";
		public const string VMNodeVendorIcon = "6876.gif";

    	public const string NormalNodeEntityType = "Orion.Nodes";
    	public const string NormalNodeVendor = "";
    	public const string NormalNodeVendorIcon = "Unknown.gif";
    	public const string NormalNodeMachineType = "Unknown";

		public const string WindowsMachineType = "Windows";

    	/// <summary>
    	/// The two discovery property names are meant to be read together; the second adds an
    	/// "Items" variant.
    	/// </summary>
    	public const string DiscoveryIndicationPropertyName = "VimImportProfileID";
		public const string DiscoveryIndicationPropertyNameItems = "VimItems";
    }
}
