/*
 * Three Azure blob kinds: block at 0, page at 1, append at 2.
 */
namespace nsoftware.CloudStorage{
	public enum AzureBlobTypes {		
		abtBlockBlob = 0,
		abtPageBlob = 1,
		abtAppendBlob = 2
	}
}
