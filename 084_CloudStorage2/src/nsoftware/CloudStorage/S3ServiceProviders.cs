/*
 * S3-compatible service choices coded 0 to 12 without gaps, plus Custom set apart at 255.
 */
namespace nsoftware.CloudStorage{
	public enum S3ServiceProviders {		
		spAmazonS3 = 0,
		spDigitalOcean = 1,
		spGoogleStorage = 2,
		spWasabi = 3,
		spBackblazeB2 = 4,
		spHuawei = 5,
		spAlibaba = 6,
		spIBM = 7,
		spOracle = 8,
		spLinode = 9,
		spCloudflareR2 = 10,
		spSeagateLyveCloud = 11,
		spOortDSS = 12,
		spCustom = 255
	}
}
