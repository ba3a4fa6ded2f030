/*
 * Five Azure blob lease states, coded 0 (Available) through 4 (Broken).
 */
namespace nsoftware.@async.CloudStorage{
	public enum AzureBlobLeaseStates {		
		ablsAvailable = 0,
		ablsLeased = 1,
		ablsExpired = 2,
		ablsBreaking = 3,
		ablsBroken = 4
	}
}
