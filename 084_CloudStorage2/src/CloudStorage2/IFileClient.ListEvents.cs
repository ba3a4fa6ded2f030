namespace CloudStorage2
{
	internal partial interface IFileClient
	{
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FireResourceList(string id, string name, string path, int resourceType, string modifiedTime, long size, int status, string revision, string hash, bool deleted);
		void FireSharedLinkList(string id, string name, string path, string url, int visibility, int count, string expires);
	}
}
