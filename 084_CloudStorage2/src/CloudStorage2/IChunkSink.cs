namespace CloudStorage2
{
	/// <summary>Receives the fragment and part events of an object-store engine.</summary>
	internal interface IChunkSink
	{
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FirePartList(int partNumber, string eTag, string lastModified, long size, string uploadId, string objectName, string data);
	}
}
