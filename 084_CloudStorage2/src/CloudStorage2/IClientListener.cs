namespace CloudStorage2
{
	/// <summary>Receives the events of a file-service engine.</summary>
	internal interface IClientListener
	{
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FireMetadataList(string name, string value, int valueType, string templateKey, string templateScope, string templateId);
		void FireResourceList(string id, string name, string path, int resourceType, string parentId, string modifiedTime, long size, string mimeType, string owner, string etag, bool shared, string other);
	}
}
