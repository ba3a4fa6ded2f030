/*
 * Connection data source that adds nothing to its base class and only declares an empty public
 * constructor.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class PrivateVaultDaldevelOnlineDriveConnectionDataSource : DaldevelOnlineDriveConnectionDataSource
    {
		public PrivateVaultDaldevelOnlineDriveConnectionDataSource()
		{
		}
	}
}
