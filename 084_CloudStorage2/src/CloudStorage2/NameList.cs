/*
 * Holds a count starting at 0 and an initially zero-length string array.
 */
namespace CloudStorage2 {
	internal sealed class NameList {
		public int  Count = 0;
		public string[] Labels = new string[0];
	}
}
