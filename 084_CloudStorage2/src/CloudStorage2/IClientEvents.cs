namespace CloudStorage2
{
	/// <summary>Receives the listing events of a site engine.</summary>
	internal interface IClientEvents
	{
		void FireDocumentLibraryList(string id, string name, string description, string webUrl, string created);
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FireResourceList(string id, string name, string path, int resourceType, string parentId, string modifiedTime, long size, string webUrl, bool deleted);
		void FireSiteList(string id, string name, string webUrl);
	}
}
