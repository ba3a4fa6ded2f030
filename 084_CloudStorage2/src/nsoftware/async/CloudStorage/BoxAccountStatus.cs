/*
 * Four Box account status codes, from active at 0 to no delete, edit or upload at 3.
 */
namespace nsoftware.@async.CloudStorage{
	public enum BoxAccountStatus {		
		asActive = 0,
		asInactive = 1,
		asNoDeleteOrEdit = 2,
		asNoDeleteEditOrUpload = 3
	}
}
