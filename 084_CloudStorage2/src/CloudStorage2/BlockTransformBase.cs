using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// The encrypting transform base under the newer generation's names: dataBlock is the block,
	/// cipherChainMode the mode, isKeyed/isReusable/processesWholeData the flags; the subclass encrypts the block in EncryptBlock (or the
	/// whole data in EncryptFinalBlock when processesWholeData is set).
	/// </summary>
	internal abstract class BlockTransformBase : AeadEncryptor
	{
		protected BlockTransformBase(byte[] iv, int inputBlockSize, int outputBlockSize, CipherMode mode, PaddingMode padding, int feedbackSize)
			: base(iv, inputBlockSize, outputBlockSize, mode, padding, feedbackSize)
		{
		}

		protected internal byte[] dataBlock { get { return transformBlock; } set { transformBlock = value; } }
		protected internal CipherMode cipherChainMode { get { return chainMode; } }
		protected internal bool isKeyed { get { return keyLoaded; } set { keyLoaded = value; } }
		protected internal bool isReusable { get { return canReuse; } set { canReuse = value; } }
		protected internal bool processesWholeData { get { return wholeDataMode; } set { wholeDataMode = value; } }

		protected override void ProcessBlock() { EncryptBlock(); }
		protected virtual void EncryptBlock() { }
		protected override void TransformData() { EncryptFinalBlock(); }
		protected virtual void EncryptFinalBlock() { }
		protected override void FlushBlock() { FlushDecryptBuffer(); }
		protected virtual void FlushDecryptBuffer() { }

		/// <summary>Starts an AEAD message with the nonce, associated data and tag size.</summary>
		public virtual void DecryptBlock(byte[] iv, byte[] aad, int tagBitSize) { SetAuthData(iv, aad, tagBitSize); }
		public void BeginMessage(byte[] iv, byte[] aad, int tagBitSize) { DecryptBlock(iv, aad, tagBitSize); }
	}
}
