/*
 * Four OneDrive drive states, running from normal at 0 to exceeded at 3.
 */
namespace nsoftware.CloudStorage{
	public enum OneDriveDriveStates {		
		dsNormal = 0,
		dsNearing = 1,
		dsCritical = 2,
		dsExceeded = 3
	}
}
