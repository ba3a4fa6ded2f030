/*
 * Cloud service choices coded 0 to 14 with code 5 skipped, so casting the integer 5 yields an
 * unnamed value.
 */
namespace nsoftware.CloudStorage{
	public enum CloudFilesServiceProviders {		
		cspAmazonS3 = 0,
		cspBox = 1,
		cspDropbox = 2,
		cspGoogleDrive = 3,
		cspOneDrive = 4,
		cspAzureBlob = 6,
		cspWasabi = 7,
		cspDigitalOcean = 8,
		cspGoogleStorage = 9,
		cspHadoopDFS = 10,
		cspAzureFile = 11,
		cspBackblazeB2 = 12,
		cspIBMStorage = 13,
		cspLinode = 14
	}
}
