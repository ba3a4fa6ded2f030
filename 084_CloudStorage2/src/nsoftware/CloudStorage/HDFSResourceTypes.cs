/*
 * HDFS resource kinds: file at 0, directory at 1, symbolic link at 2.
 */
namespace nsoftware.CloudStorage{
	public enum HDFSResourceTypes {		
		hrtFile = 0,
		hrtDirectory = 1,
		hrtSymLink = 2
	}
}
