namespace CloudStorage2
{
	internal abstract partial class AeadCipher
	{
		/// <summary>The nonce: any length the mode takes (12 bytes for GCM), not only one block.</summary>
		public override byte[] IV
		{
			get
			{
				if (IVValue == null) GenerateIV();
				return (byte[])IVValue.Clone();
			}
			set
			{
				if (value == null) throw new System.ArgumentNullException("value");
				IVValue = (byte[])value.Clone();
			}
		}
	}
}
