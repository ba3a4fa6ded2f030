/*
 * Four ShareFile link access levels, from anonymous at 0 to employees only at 3.
 */
namespace nsoftware.CloudStorage{
	public enum ShareFileLinkAccessLevels {		
		sflalAnonymous = 0,
		sflalUserInfo = 1,
		sflalEmployeesAndClients = 2,
		sflalEmployeesOnly = 3
	}
}
