/*
 * Seven Box metadata change operations, with opNone at 0 and opTest last at 6.
 */
namespace nsoftware.CloudStorage{
	public enum BoxMetadataModOps {		
		opNone = 0,
		opAdd = 1,
		opReplace = 2,
		opCopyFrom = 3,
		opMoveFrom = 4,
		opRemove = 5,
		opTest = 6
	}
}
