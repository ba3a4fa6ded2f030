/*
 * Two Box resource kinds, with file at 0 and folder at 1.
 */
namespace nsoftware.@async.CloudStorage{
	public enum BoxResourceTypes {		
		brtFile = 0,
		brtFolder = 1
	}
}
