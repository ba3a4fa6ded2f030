/*
 * Four Box sync states; Undefined at 0 is the value an unset field of this type holds.
 */
namespace nsoftware.@async.CloudStorage{
	public enum BoxResourceSyncStates {		
		ssUndefined = 0,
		ssSynced = 1,
		ssNotSynced = 2,
		ssPartiallySynced = 3
	}
}
