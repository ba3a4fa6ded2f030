/*
 * Encrypts DES data block by block, using a key schedule built once in the constructor and the
 * chaining handled by BlockTransformBase.
 */
namespace CloudStorage2 {
	using System.Security.Cryptography;


	internal sealed class DesEncryptor: BlockTransformBase
	{
		private uint[] keySchedule = new uint[32];
									
		internal
		DesEncryptor(byte[] key, byte[] iv, System.Security.Cryptography.CipherMode mode,
		System.Security.Cryptography.PaddingMode padding, int feedbackSize) :
			base(iv, 8, 8, mode, padding, feedbackSize)
		{
			// The schedule is built once here; EncryptBlock reuses it on every dataBlock, and
			// setting isReusable marks the transform as usable again.
			DesCipher.BuildKeySchedule(key, 0, this.keySchedule);
			this.isKeyed = true;
			this.isReusable = true;
		} // !DesEncryptor

		protected override void EncryptBlock()
		{
			DesCipher.EncryptBlock(dataBlock, keySchedule);
		} // !EncryptBlock
	}
}
