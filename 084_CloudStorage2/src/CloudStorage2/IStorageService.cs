namespace CloudStorage2
{
	/// <summary>Receives the fragment events of an object-store engine.</summary>
	internal interface IStorageService
	{
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
	}
}
