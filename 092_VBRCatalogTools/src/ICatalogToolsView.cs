/*
 * Declares the progress setters a view implements for the tracker, and the enum of services the
 * tool controls.
 */
namespace VBRCatalogTools
{
    internal interface ICatalogToolsView
    {
        void SetCurerntProcessedVm(string vmName);
        void SetProcessedVms(int vmsCount, int processedVmsCount);
        void SetProcessedRestorePoints(int totalPointsCount, int processedPointsCount);
    }

    internal enum WellKnownServices { EnterpriseMngrSvc, CatalogDataSvc }
}
