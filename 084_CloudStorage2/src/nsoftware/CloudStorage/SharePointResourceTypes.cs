/*
 * Two SharePoint resource kinds, with file at 0 and folder at 1.
 */
namespace nsoftware.CloudStorage{
	public enum SharePointResourceTypes {		
		sprtFile = 0,
		sprtFolder = 1
	}
}
