namespace CloudStorage2
{
	internal abstract partial class IAeadCipher
	{
		public int TagSize() { return tagSize; }
		public byte[] AssociatedData() { return associatedData; }
		public byte[] ExpectedTag() { return expectedTag; }
		public void UseAssociatedData(byte[] value) { SetAssociatedData(value); }
		public void UseExpectedTag(byte[] value) { SetExpectedTag(value); }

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
