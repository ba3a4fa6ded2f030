/*
 * Azure container public access levels: none at 0, blobs at 1, container at 2.
 */
namespace nsoftware.CloudStorage{
	public enum AzureContainerPublicAccess {		
		acpaNone = 0,
		acpaBlobs = 1,
		acpaContainer = 2
	}
}
