/*
 * Supplies fixed catalog store settings: a backup server catalog, not an enterprise one, with a
 * 60-month retention.
 */
using Cyleno.Backup.Interaction.CatalogClient;

namespace VBRCatalogTools
{
    class CFakeCatalogCfg : ICatStoreCfg
    {
        bool ICatStoreCfg.IsEnterpriseCatalog
        {
            get
            {
                // backup server catalog
                return false;
            }
        }

        int ICatStoreCfg.CatRetentionInMonths
        {
            get
            {
                // Return big value.
                return 60;
            }
        }
    }
}
