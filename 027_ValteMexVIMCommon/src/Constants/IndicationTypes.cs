/*
 * Holds the indication type names for managed-status and threshold changes as fixed strings.
 */
namespace ValteMex.VIM.Common.Constants
{
    public static  class IndicationTypes
    {
        public static readonly string EvteToManagedStatusChanged = "Orion.VIM.EvteToManagedStatusChanged";

        public static readonly string EvteToThresholdChanged = "Orion.VIM.EvteToThresholdChanged";
    }
}
