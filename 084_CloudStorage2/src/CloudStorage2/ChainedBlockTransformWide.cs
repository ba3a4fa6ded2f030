using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// The decrypting transform base under the newer generation's names: dataBlock is the block,
	/// cipherChainMode the mode, isKeyed/isReusable/processesWholeData the flags; the subclass transforms the block in DecryptBlock (or the
	/// whole data in DecryptFinalBlock when processesWholeData is set).
	/// </summary>
	internal abstract class ChainedBlockTransformWide : AeadDecryptor
	{
		protected ChainedBlockTransformWide(byte[] iv, int inputBlockSize, int outputBlockSize, CipherMode mode, PaddingMode padding, int feedbackSize)
			: base(iv, inputBlockSize, outputBlockSize, mode, padding, feedbackSize)
		{
		}

		protected internal byte[] dataBlock { get { return transformBlock; } set { transformBlock = value; } }
		protected internal CipherMode cipherChainMode { get { return chainMode; } }
		protected internal bool isKeyed { get { return keyLoaded; } set { keyLoaded = value; } }
		protected internal bool isReusable { get { return canReuse; } set { canReuse = value; } }
		protected internal bool processesWholeData { get { return wholeDataMode; } set { wholeDataMode = value; } }

		protected override void ProcessBlock() { DecryptBlock(); }
		protected virtual void DecryptBlock() { }
		protected override void TransformData() { DecryptFinalBlock(); }
		protected virtual void DecryptFinalBlock() { }
		protected override void FlushBlock() { FlushEncryptBuffer(); }
		protected virtual void FlushEncryptBuffer() { }

		/// <summary>Starts an AEAD message with the nonce, associated data, expected tag and tag size.</summary>
		public virtual void EncryptBlock(byte[] iv, byte[] aad, byte[] tag, int tagBitSize) { SetAuthData(iv, aad, tag, tagBitSize); }
		public void BeginMessage(byte[] iv, byte[] aad, byte[] tag, int tagBitSize) { EncryptBlock(iv, aad, tag, tagBitSize); }
	}
}
