/*
 * Two Box download targets, with file content at 0 and thumbnail at 1.
 */
namespace nsoftware.@async.CloudStorage{
	public enum BoxDownloadTypes {		
		bdtFileContent = 0,
		bdtFileThumbnail = 1
	}
}
