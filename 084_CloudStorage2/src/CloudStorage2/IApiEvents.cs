namespace CloudStorage2
{
	/// <summary>The component that owns a B2 engine; the engine keeps it to report to.</summary>
	internal interface IApiEvents
	{
		void FireAppKeyList(string keyId, string keyName, string capabilities, string bucketId, string namePrefix, long expirationTimestamp);
		void FireBucketList(string bucketId, string bucketName, string bucketType, long revision);
		void FireFileList(string fileId, string fileName, string bucketId, long size, string contentType, long uploadTimestamp, long uploadSequence, string action, string contentSha1);
		void FireMetadataList(string fileId, string fileName, string name, string value);
		void FirePartList(int partNumber, string fileId, long size, long uploadTimestamp, string contentSha1);
	}
}
