/*
 * Glacier notification choices, with Both at 0 followed by each single event.
 */
namespace nsoftware.CloudStorage{
	public enum GlacierNotifyEventTypes {		
		etBoth = 0,
		etArchiveRetrievalCompleted = 1,
		etInventoryRetrievalCompleted = 2
	}
}
