using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// The decrypting transform base under the newer generation's names: ovd is the block,
	/// ove the mode, ouz/ova/j the flags; the subclass transforms the block in DecryptBlock (or the
	/// whole data in DecryptFinalBlock when j is set).
	/// </summary>
	internal abstract class ChainedBlockTransformWide : AeadDecryptor
	{
		protected ChainedBlockTransformWide(byte[] iv, int inputBlockSize, int outputBlockSize, CipherMode mode, PaddingMode padding, int feedbackSize)
			: base(iv, inputBlockSize, outputBlockSize, mode, padding, feedbackSize)
		{
		}

		protected internal byte[] ovd { get { return bfd; } set { bfd = value; } }
		protected internal CipherMode ove { get { return bff; } }
		protected internal bool ouz { get { return bez; } set { bez = value; } }
		protected internal bool ova { get { return bfa; } set { bfa = value; } }
		protected internal bool j { get { return bfh; } set { bfh = value; } }

		protected override void ProcessBlock() { DecryptBlock(); }
		protected virtual void DecryptBlock() { }
		protected override void TransformData() { DecryptFinalBlock(); }
		protected virtual void DecryptFinalBlock() { }
		protected override void FlushBlock() { FlushEncryptBuffer(); }
		protected virtual void FlushEncryptBuffer() { }

		/// <summary>Starts an AEAD message with the nonce, associated data, expected tag and tag size.</summary>
		public virtual void EncryptBlock(byte[] iv, byte[] aad, byte[] tag, int tagBitSize) { SetAuthData(iv, aad, tag, tagBitSize); }
		public void Lj(byte[] iv, byte[] aad, byte[] tag, int tagBitSize) { EncryptBlock(iv, aad, tag, tagBitSize); }
	}
}
