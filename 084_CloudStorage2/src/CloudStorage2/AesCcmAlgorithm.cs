/*
 * Exposes AES in CCM form, with a 128-bit default tag and 11-byte random nonces. Neither transform
 * emits output while data streams in: AccumulateBlock only appends to a ByteBuffer3.
 * TransformFinalBlock appends the last piece and hands the whole buffer to CcmCore.ProcessCcm,
 * together with the key, nonce, associated data and tag held in a CcmParameters object. It then
 * returns the buffer's bytes, which ProcessCcm has rewritten in place. On decryption ProcessCcm
 * also checks the tag and throws on a mismatch.
 */
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal class AesCcmAlgorithm : AeadCipher	// AesCcm
	{
		public AesCcmAlgorithm()
		{
			LegalBlockSizesValue = new KeySizes[1] { new KeySizes(128, 128, 0) };
			LegalKeySizesValue = new KeySizes[1] { new KeySizes(128, 256, 64) };
			allowedTagSizes = new KeySizes[1] {new KeySizes(8, 128, 8)};
			KeySizeValue = 256;
			BlockSizeValue = 128;
			FeedbackSizeValue = 128;
			this.ChangeTagSize(128);
		}

		public override ICryptoStreamTransform CreateCcmEncryptor(byte[] key, byte[] nonce, byte[] associatedData)
		{
			return new AesCcmAlgorithm.CcmEncryptor(key, nonce, associatedData, CurrentTagSize(), FeedbackSizeValue);
		}

		public override ICryptoStreamTransform CreateCcmDecryptor(byte[] key, byte[] nonce, byte[] associatedData, byte[] tag)
		{
			return new AesCcmAlgorithm.CcmDecryptor(key, nonce, associatedData, tag, CurrentTagSize(), FeedbackSizeValue);
		}

		public override void GenerateKey()
		{
			SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8));
		}

		public override void GenerateIV()
		{
			SetIV(CryptoHelpers.GenerateRandomBytes(11));
		}


		internal sealed class CcmParameters
		{
            public byte[] Key = null;
			public byte[] Nonce = null;
            public byte[] AssociatedData = null;
            public byte[] Tag = null;
			/// <summary>
			/// The default of 12 bytes is replaced in both constructors by tagBits / 8.
			/// </summary>
			public int TagSize = 12;
		}


		internal sealed class CcmEncryptor : AeadEncryptor, ICryptoStreamTransform
		{
			private readonly ByteBuffer3 buffer = new ByteBuffer3();
			private readonly AesCcmAlgorithm.CcmParameters parameters = new AesCcmAlgorithm.CcmParameters();

			internal CcmEncryptor(byte[] key, byte[] nonce, byte[] associatedData, int tagBits, int feedbackSize) : base(nonce, 16, 16, CipherMode.CBC, PaddingMode.None, feedbackSize)
			{
				keyLoaded = true;
				canReuse = true;
				wholeDataMode = true;
				parameters.Nonce = nonce;
				parameters.Key = key;
				parameters.AssociatedData = associatedData;
				// For example, the default tag size of 128 bits gives 16 bytes.
				parameters.TagSize = tagBits / 8;
			}
			protected override void ProcessBlock()
			{
			}

			public byte[] GetTag()
			{
				return parameters.Tag;
			}

			public void SetAdditionalData(byte[] value)
			{
				parameters.Tag = value;
			}


			protected override void AccumulateBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
			{
				// Nothing is written to outputBuffer. The CCM header needs the total length, so
				// all data waits for TransformFinalBlock.
				buffer.Write(inputBuffer, inputOffset, inputCount);
			}

			public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
			{
				buffer.Write(inputBuffer, inputOffset, inputCount);
				// ProcessCcm rejects a tag whose length differs from TagSize, so a zeroed array of
				// exactly that size is allocated for it to fill.
				parameters.Tag = new byte[parameters.TagSize];
				CcmCore.ProcessCcm(parameters, buffer.RawBuffer(), 0, buffer.Size(), true);
				return buffer.ToBytes();
			}
		}


		internal sealed class CcmDecryptor : AeadDecryptor, ICryptoStreamTransform
		{
			private readonly ByteBuffer3 buffer = new ByteBuffer3();
			private readonly AesCcmAlgorithm.CcmParameters parameters = new AesCcmAlgorithm.CcmParameters();

			internal CcmDecryptor(byte[] key, byte[] nonce, byte[] associatedData, byte[] tag, int tagBits, int feedbackSize) : base(nonce, 16, 16, CipherMode.CBC, PaddingMode.None, feedbackSize)
			{
				keyLoaded = true;
				canReuse = true;
				wholeDataMode = true;
				parameters.Nonce = nonce;
				parameters.Key = key;
				parameters.AssociatedData = associatedData;
				parameters.TagSize = tagBits / 8;
				// The caller's tag must be exactly TagSize bytes long, or ProcessCcm throws on the
				// final call.
				parameters.Tag = tag;
			}

			protected override void ProcessBlock()
			{
			}

			public byte[] GetTag()
			{
				return parameters.Tag;
			}

			public void SetAdditionalData(byte[] value)
			{
				parameters.Tag = value;
			}


			protected override void AccumulateBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
			{
				buffer.Write(inputBuffer, inputOffset, inputCount);
			}

			public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
			{
				buffer.Write(inputBuffer, inputOffset, inputCount);
				CcmCore.ProcessCcm(parameters, buffer.RawBuffer(), 0, buffer.Size(), false);
				return buffer.ToBytes();
			}
		}
	}
}
