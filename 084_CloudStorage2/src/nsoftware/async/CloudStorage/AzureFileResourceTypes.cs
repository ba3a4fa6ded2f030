/*
 * Two Azure File resource kinds, with file at 0 and folder at 1.
 */
namespace nsoftware.@async.CloudStorage{
	public enum AzureFileResourceTypes {		
		afrtFile = 0,
		afrtFolder = 1
	}
}
