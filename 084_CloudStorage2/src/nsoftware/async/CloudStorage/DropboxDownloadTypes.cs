/*
 * Dropbox download targets: file content at 0, thumbnail at 1, preview at 2.
 */
namespace nsoftware.@async.CloudStorage{
	public enum DropboxDownloadTypes {		
		ddtFileContent = 0,
		ddtFileThumbnail = 1,
		ddtFilePreview = 2
	}
}
