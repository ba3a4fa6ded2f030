/*
 * Azure block list filters: committed at 0, uncommitted at 1, latest at 2.
 */
namespace nsoftware.@async.CloudStorage{
	public enum AzureBlockTypes {		
		abktCommitted = 0,
		abktUncommitted = 1,
		abktLatest = 2
	}
}
