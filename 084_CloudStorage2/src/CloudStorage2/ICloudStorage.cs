namespace CloudStorage2
{
	/// <summary>The component that owns a drive engine; the engine keeps it to report to.</summary>
	internal interface ICloudStorage
	{
		void FireChangeList(string changeType, string fileId, bool removed, string time, int index);
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FirePermissionList(string permissionId, int permissionType, int role, string email, string domain, bool allowDiscovery);
		void FireResourceList(string id, string name, string parentIds, string mimeType, int resourceType, string createdTime, string modifiedTime, string checksum, long size, bool trashed);
		void FireSharedDriveList(string id, string name, string createdTime, bool hidden, int index, int count);
	}
}
