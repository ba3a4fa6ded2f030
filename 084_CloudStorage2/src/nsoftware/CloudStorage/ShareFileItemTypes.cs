/*
 * Five ShareFile item kinds, from file at 0 to symbolic link at 4.
 */
namespace nsoftware.CloudStorage{
	public enum ShareFileItemTypes {		
		sfitFile = 0,
		sfitFolder = 1,
		sfitLink = 2,
		sfitNote = 3,
		sfitSymbolicLink = 4
	}
}
