/*
 * Two Glacier job kinds, with archive retrieval at 0 and inventory retrieval at 1.
 */
namespace nsoftware.CloudStorage{
	public enum GlacierJobTypes {		
		jtArchiveRetrieval = 0,
		jtInventoryRetrieval = 1
	}
}
