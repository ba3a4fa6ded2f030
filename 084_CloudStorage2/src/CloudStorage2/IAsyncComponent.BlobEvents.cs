namespace CloudStorage2
{
	internal partial interface IAsyncComponent
	{
		void FireBlobList(string name, string snapshot, int blobType, string contentType, long contentLength, string contentMD5, string eTag, string lastModified, string leaseState, bool isCurrentVersion, bool isDeleted, int accessTier);
		void FireBlockList(string name, int size, int blockType);
		void FireContainerList(string name, string lastModified, string eTag, bool hasLegalHold, int leaseState);
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FireMetadataList(string name, string value, string blobName, string containerName, string snapshot);
		void FirePrefixList(string name);
	}
}
