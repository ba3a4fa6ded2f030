/*
 * Seven Google Storage access policies; ptNone sits last at 6, so the zero default is ptPrivate.
 */
namespace nsoftware.CloudStorage{
	public enum GoogleStorageAccessPolicies {		
		ptPrivate = 0,
		ptPublicRead = 1,
		ptPublicReadWrite = 2,
		ptAuthenticatedRead = 3,
		ptBucketOwnerRead = 4,
		ptBucketOwnerFullControl = 5,
		ptNone = 6
	}
}
