namespace CloudStorage2
{
	/// <summary>Receives the list events of a drive engine.</summary>
	internal interface IDriveApi
	{
		void FireDriveList(string id, string name, string driveType, int state, string owner, string quota);
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FireResourceList(string id, string name, string path, string parentId, int resourceType, string modifiedTime, string mimeType, long size, string etag, bool deleted);
	}
}
