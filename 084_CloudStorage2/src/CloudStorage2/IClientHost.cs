namespace CloudStorage2
{
	/// <summary>Receives the list events of a share-service engine.</summary>
	internal interface IClientHost
	{
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FireItemList(string id, string name, string path, string parentId, string creator, int itemType, string creationDate, string description, string hash, string modifiedDate, long size);
		void FireLinkList(string id, string uri, string expiration, int accessLevel, int maxDownloads, string name, string description, bool notifyOnAccess, int downloads, int views, bool requireLogin);
		void FirePermissionList(string userId, string userEmail, bool canDownload, bool canUpload, bool canDelete, bool canView, bool canManage, bool notifyOnUpload, bool notifyOnDownload, bool isOwner);
		void FireUserList(string id, string email, string firstName, string lastName, string company, string userType);
	}
}
