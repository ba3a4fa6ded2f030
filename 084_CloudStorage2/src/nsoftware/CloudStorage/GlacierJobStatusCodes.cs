/*
 * Glacier job status codes, numbered from None at 0 to Failed at 3.
 */
namespace nsoftware.CloudStorage{
	public enum GlacierJobStatusCodes {		
		jsNone = 0,
		jsInProgress = 1,
		jsSucceeded = 2,
		jsFailed = 3
	}
}
