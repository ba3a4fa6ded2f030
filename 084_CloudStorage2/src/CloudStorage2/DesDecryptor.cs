/*
 * Decrypts DES data block by block, using a key schedule built once in the constructor and the
 * chaining machinery of ChainedBlockTransformWide.
 */
namespace CloudStorage2 {
	using System.Security.Cryptography;


	internal sealed class DesDecryptor : ChainedBlockTransformWide {
		/// <summary>
		/// Holds 32 words filled by DesCipher.BuildKeySchedule and reused for every block.
		/// </summary>
		private uint[] keySchedule = new uint[32];
									
		internal DesDecryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding, int feedbackSize) :
				base(iv, 8, 8, mode, padding, feedbackSize) {
			DesCipher.BuildKeySchedule(key, 0, this.keySchedule);
			isKeyed = true;
			isReusable = true;
		} // !DesDecryptor


		protected override void DecryptBlock() {
			// In CFB and OFB the keystream comes from encrypting the feedback register, so
			// decryption runs the forward DES function; the other modes run the inverse.
			if (cipherChainMode == CipherMode.CFB || cipherChainMode == CipherMode.OFB) {
				DesCipher.EncryptBlock(dataBlock, keySchedule);
			} else {
				DesCipher.DecryptBlock(dataBlock, keySchedule);
			}
		} // !DecryptBlock
	}
}
