namespace CloudStorage2
{
	/// <summary>The state of one AES-GCM message (SP 800-38D) as AesGcmEngine runs it.</summary>
	internal sealed class GcmState
	{
		/// <summary>The AES encryption round keys.</summary>
		public uint[] RoundKeys;
		/// <summary>The number of AES rounds.</summary>
		public int Rounds;
		/// <summary>0 before a message, 1 once the nonce is in, 2 once the associated data is in.</summary>
		public int Stage;
		/// <summary>The tag of the last message.</summary>
		public byte[] Tag;

		internal byte[] HashKey = new byte[16];
		internal byte[] InitialCounter = new byte[16];
		internal byte[] Counter = new byte[16];
		internal byte[] Hash = new byte[16];
		internal byte[] Pending = new byte[16];
		internal int PendingCount;
		internal byte[] Keystream = new byte[16];
		internal int KeystreamUsed = 16;
		internal long AssociatedLength;
		internal long DataLength;
	}
}
