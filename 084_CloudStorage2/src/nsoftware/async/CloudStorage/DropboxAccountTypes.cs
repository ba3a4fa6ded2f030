/*
 * Dropbox account types: basic at 0, pro at 1, business at 2.
 */
namespace nsoftware.@async.CloudStorage{
	public enum DropboxAccountTypes {		
		atBasic = 0,
		atPro = 1,
		atBusiness = 2
	}
}
