/*
 * Wraps one ObjectList of entries, created new with each instance.
 */
namespace CloudStorage2 {
	internal sealed class EntryList {
		public ObjectList  Entries    = new ObjectList();
	}
}
