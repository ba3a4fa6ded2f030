/*
 * Box metadata value types: string at 0, number at 1, multi-select at 2.
 */
namespace nsoftware.@async.CloudStorage{
	public enum BoxMetadataTypes {		
		mtString = 0,
		mtNumber = 1,
		mtMultiSelect = 2
	}
}
