/*
 * Exposes AES-GCM, with a 96-bit default tag and 12-byte random nonces. Each constructor expands
 * the key into a GcmState. Each block call runs AesGcmEngine, first feeding the nonce and
 * associated data when the state's stage calls for it. TransformFinalBlock processes the last
 * bytes and then has AesGcmEngine.FinishTag produce the tag. The encryptor stores that tag for
 * GetTag; the decryptor compares it with the expected tag and throws before returning the final
 * plaintext if they differ.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal class AesGcmAlgorithm : AeadCipher	// AesGcm
	{
		public AesGcmAlgorithm()
		{
			LegalBlockSizesValue = new KeySizes[1] { new KeySizes(128, 128, 0) };
			// Key sizes here step by 8 bits, and tags must be at least 96 bits.
			LegalKeySizesValue = new KeySizes[1] { new KeySizes(128, 256, 8) };
			allowedTagSizes = new KeySizes[1] { new KeySizes(96, 128, 8) };
			KeySizeValue = 256;
			BlockSizeValue = 128;
			FeedbackSizeValue = 128;
			this.ChangeTagSize(96);
		}

		public override void GenerateKey()
		{
			SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8));
		}

		public override void GenerateIV()
		{
			// The nonce is 12 random bytes.
			SetIV(CryptoHelpers.GenerateRandomBytes(12));
		}

		public override ICryptoStreamTransform CreateGcmEncryptor(byte[] key, byte[] nonce, byte[] associatedData)
		{
			return new AesGcmAlgorithm.GcmEncryptor(key, nonce, associatedData, CurrentTagSize(), FeedbackSizeValue);
		}

		public override ICryptoStreamTransform CreateGcmDecryptor(byte[] key, byte[] nonce, byte[] associatedData, byte[] tag)
		{
			return new AesGcmAlgorithm.GcmDecryptor(key, nonce, associatedData, tag, CurrentTagSize(), FeedbackSizeValue);
		}


		internal sealed class GcmEncryptor : AeadEncryptor, ICryptoStreamTransform
		{
			private readonly GcmState state = new GcmState();
			private byte[] nonce = null;
			private byte[] associatedData = null;
			private int tagBits = 96;

			internal GcmEncryptor(byte[] key, byte[] iv, byte[] aad, int tagSize, int feedbackSize) : base(iv, 16, 16, CipherMode.CBC, PaddingMode.None, feedbackSize)
			{
				keyLoaded = true;
				canReuse = true;
				wholeDataMode = true;
				state.RoundKeys = new uint[64];
				nonce = iv;
				associatedData = aad;
				tagBits = tagSize;
				state.Rounds = AesCipher.ExpandKey(key, 0, key.Length, state.RoundKeys, new uint[64]);
			}

			/// <summary>
			/// Only stores the new values; they are used the next time EncryptBlocks runs its setup
			/// branch.
			/// </summary>
			public override void SetAuthData(byte[] iv, byte[] aad, int tagSize)
			{
				nonce = iv;
				associatedData = aad;
				tagBits = tagSize;
			}

			protected override void ProcessBlock()
			{
				// Each block call returns a new array, and that array replaces transformBlock.
				transformBlock = this.EncryptBlocks(transformBlock);
			}

			protected byte[] EncryptBlocks(byte[] data)
			{
				// The nonce and associated data are fed in only while state.Stage is not 2, so this
				// setup runs before the first data block.
				if (state.Stage != 2) {
					AesGcmEngine.Begin(state);
					AesGcmEngine.SetNonce(state, nonce);
					AesGcmEngine.AddAssociatedData(state, associatedData);
				}
				byte[] output = new byte[data.Length];
				AesGcmEngine.Process(state, data, output, true);
				return output;
			}

			protected byte[] EncryptFinal(byte[] input, int offset, int count)
			{
				// An offset and count that run past the array are reported with a plain Exception
				// before any copying.
				if (offset + count > input.Length) {
					throw new Exception("Offset and length combination goes beyond bounds of array.");
				}
				byte[] result = new byte[count];
				byte[] block = new byte[count];
				Array.Copy(input, offset, block, 0, count);
				// Going through EncryptBlocks means the setup still runs here when no earlier
				// block call ran it.
				result = this.EncryptBlocks(block);
				// The tag length comes from tagBits: the default of 96 gives 12 bytes.
				byte[] tag = new byte[tagBits / 8];
				AesGcmEngine.FinishTag(state, tag);
				state.Tag = tag;
				return result;
			}

			public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
			{
				return this.EncryptFinal(inputBuffer, inputOffset, inputCount);
			}

			public byte[] GetTag()
			{
				return state.Tag;
			}

			public void SetAdditionalData(byte[] value)
			{
			}
		}


		internal sealed class GcmDecryptor : AeadDecryptor, ICryptoStreamTransform
		{
			private readonly GcmState state = new GcmState();
			private byte[] nonce = null;
			private byte[] associatedData = null;
			private byte[] tag = null;
			private int tagBits = 96;

			internal GcmDecryptor(byte[] key, byte[] iv, byte[] aad, byte[] expectedTag, int tagSize, int feedbackSize) : base(iv, 16, 16, CipherMode.CBC, PaddingMode.None, feedbackSize)
			{
				keyLoaded = true;
				canReuse = true;
				wholeDataMode = true;
				state.RoundKeys = new uint[64];
				nonce = iv;
				associatedData = aad;
				tag = expectedTag;
				tagBits = tagSize;
				state.Rounds = AesCipher.ExpandKey(key, 0, key.Length, state.RoundKeys, new uint[64]);
			}

			public override void SetAuthData(byte[] iv, byte[] aad, byte[] expectedTag, int tagSize)
			{
				nonce = iv;
				associatedData = aad;
				tag = expectedTag;
				tagBits = tagSize;
			}

			protected override void ProcessBlock()
			{
				transformBlock = DecryptBlocks(transformBlock);
			}

			protected byte[] DecryptBlocks(byte[] data)
			{
				if (state.Stage != 2) {
					AesGcmEngine.Begin(state);
					AesGcmEngine.SetNonce(state, nonce);
					AesGcmEngine.AddAssociatedData(state, associatedData);
				}
				byte[] output = new byte[data.Length];
				AesGcmEngine.Process(state, output, data, false);
				return output;
			}

			protected byte[] DecryptFinal(byte[] input, int offset, int count)
			{
				if (offset + count > input.Length) {
					throw new Exception("Offset and length combination goes beyond bounds of array.");
				}
				// An empty expected tag is refused unless tagBits is zero. A tag whose length is
				// not tagBits / 8 fails with the same 2001 error as a wrong tag; for example,
				// tagBits 128 with a 12-byte tag throws here.
				if (tag.Length == 0 && tagBits != 0) {
					throw new CodecException("Tag must be specified.");
				}
				var message = "Failed to decrypt: invalid cipher/tag.";
				if (tagBits / 8 != tag.Length) {
					throw new CodecException(2001, message);
				}
				byte[] result;
				byte[] block = new Byte[count];
				Array.Copy(input, offset, block, 0, count);
				result = DecryptBlocks(block);
				// The computed tag takes the expected tag's length, which the check above has tied
				// to tagBits / 8.
				byte[] computedTag = new byte[tag.Length];
				AesGcmEngine.FinishTag(state, computedTag);
				// Every byte is compared with no early exit, and the decrypted final data is
				// returned only when all bytes match.
				int difference = 0;
				for (Int32 index = 0; index < tag.Length; index++) {
					difference |= computedTag[index] ^ tag[index];
				}
				if (difference != 0) {
					throw new CodecException(2001, message);
				}
				return result;
			}

			public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
			{
				return DecryptFinal(inputBuffer, inputOffset, inputCount);
			}

			public byte[] GetTag()
			{
				return tag;
			}

			public void SetAdditionalData(byte[] value)
			{
				// Replaces the expected tag that DecryptFinal checks.
				tag = value;
			}
		}
	}
}
