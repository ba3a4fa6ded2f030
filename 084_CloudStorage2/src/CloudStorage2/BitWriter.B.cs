namespace CloudStorage2
{
	internal sealed partial class BitWriter
	{
		/// <summary>Whether the data begins with the prefix's bytes.</summary>
		public static bool StartsWith(byte[] data, byte[] prefix)
		{
			if (data == null || prefix == null || data.Length < prefix.Length) return false;
			for (int i = 0; i < prefix.Length; i++)
				if (data[i] != prefix[i]) return false;
			return true;
		}
	}
}
