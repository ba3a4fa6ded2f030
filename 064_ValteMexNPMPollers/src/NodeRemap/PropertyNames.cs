/*
 * Defines internal string keys for interface properties. Each constant's value equals its own
 * identifier.
 */
namespace ValteMex.NPM.Pollers.NodeRemap
{
	internal static class PropertyNames
	{
		internal const string IfIndex = "IfIndex";
		internal const string IfDescr = "IfDescr";
		internal const string IfType = "IfType";
		internal const string IfPhysAddress = "IfPhysAddress";
		internal const string IfName = "IfName";
		internal const string IfSubType = "IfSubType";
	}
}
