namespace CloudStorage2
{
	/// <summary>The component that owns an object-store engine.</summary>
	internal interface ICloudStorage2
	{
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FirePartList(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName);
	}
}
