/*
 * S3 compression methods, with none at 0 followed by deflate, zlib and gzip.
 */
namespace nsoftware.CloudStorage{
	public enum S3CompressionMethods {		
		cmNone = 0,
		cmDeflate = 1,
		cmZlib = 2,
		cmGzip = 3
	}
}
