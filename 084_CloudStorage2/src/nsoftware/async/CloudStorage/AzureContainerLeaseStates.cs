/*
 * Five Azure container lease states, coded 0 (Available) through 4 (Broken).
 */
namespace nsoftware.@async.CloudStorage{
	public enum AzureContainerLeaseStates {		
		aclsAvailable = 0,
		aclsLeased = 1,
		aclsExpired = 2,
		aclsBreaking = 3,
		aclsBroken = 4
	}
}
