using Cyleno.Backup.Interaction.CatalogClient;

namespace VBRCatalogTools
{
    /// <summary>
    /// Tells the catalog store helper that offline backup search is turned off.
    /// </summary>
    class CFakeCatFeaturesAccessibility : ICatFeaturesAccessibility
    {
        bool ICatFeaturesAccessibility.OfflineBackupSearch
        {
            get
            {
                // If false offline backups wont be be added to catalog searcher.
                return false;
            }
        }
    }
}
