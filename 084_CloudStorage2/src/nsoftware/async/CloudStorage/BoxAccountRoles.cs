/*
 * Box account roles, ordered user at 0, coadmin at 1, admin at 2.
 */
namespace nsoftware.@async.CloudStorage{
	public enum BoxAccountRoles {		
		arUser = 0,
		arCoadmin = 1,
		arAdmin = 2
	}
}
