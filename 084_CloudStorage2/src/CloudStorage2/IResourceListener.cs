namespace CloudStorage2
{
	/// <summary>Receives the listing events of a WebHDFS engine.</summary>
	internal interface IResourceListener
	{
		void FireResourceList(string name, string path, int resourceType, long accessTime, long modifiedTime, long size, string owner, string group, string permission, int replication);
	}
}
