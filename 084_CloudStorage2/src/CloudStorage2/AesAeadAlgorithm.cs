/*
 * Exposes an AES-based authenticated cipher with a 96-bit default tag and 11-byte random nonces.
 * Its encryptor and decryptor hand all block work to AeadCore through one AeadState per transform.
 * The constructor, or a later SetAuthData, calls AeadCore.Begin to reset that state with the key,
 * nonce, associated data and tag size. AccumulateBlock then streams data through
 * AeadCore.ProcessBlocks, and TransformFinalBlock copies the last input and lets AeadCore.Finish
 * complete the message and compute a tag. The encryptor keeps that tag for GetTag; the decryptor
 * compares it with the expected tag and throws if they differ.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal class AesAeadAlgorithm : AeadCipher	// AesOcb
	{
		public AesAeadAlgorithm()
		{
			LegalBlockSizesValue = new KeySizes[1] { new KeySizes(128, 128, 0) };
			LegalKeySizesValue = new KeySizes[1] { new KeySizes(128, 256, 64) };
			// Tags may be 8 to 128 bits, in whole bytes.
			allowedTagSizes = new KeySizes[1] { new KeySizes(8, 128, 8) };
			KeySizeValue = 256;
			BlockSizeValue = 128;
			FeedbackSizeValue = 128;
			// 96 bits is 12 bytes, the same as the default of AeadState.tagLength.
			this.ChangeTagSize(96);
		}

		public override ICryptoStreamTransform CreateAeadEncryptor(byte[] key, byte[] nonce, byte[] associatedData)
		{
			return new AesAeadAlgorithm.AeadEncryptor(key, nonce, associatedData, CurrentTagSize(), FeedbackSizeValue);
		}

		public override ICryptoStreamTransform CreateAeadDecryptor(byte[] key, byte[] nonce, byte[] associatedData, byte[] tag)
		{
			return new AesAeadAlgorithm.AeadDecryptor(key, nonce, associatedData, tag, CurrentTagSize(), FeedbackSizeValue);
		}

		public override void GenerateKey()
		{
			SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8));
		}

		public override void GenerateIV()
		{
			// The nonce is 11 bytes, not a block length.
			SetIV(CryptoHelpers.GenerateRandomBytes(11));
		}


		/// <summary>
		/// Holds the working state for one message. SetAuthData starts it again through AeadCore.Begin.
		/// </summary>
		internal sealed class AeadState
		{
            public bool finalized = false;
			public byte[] tag = null;
			public int tagLength = 12;
			public uint[] roundKeysEncrypt = null;
			public uint[] roundKeysDecrypt = null;
            public int blockIndex = 0;
            public byte[] pendingData = null;
            public byte[] lStar = new byte[16];
            public ByteBuffer3 buffer = null;
            public byte[] nonce = new byte[24];
            public byte[] checksum = new byte[16];
            public byte[] offset = new byte[16];
            public byte[] headerBlock = null;
            public byte[] headerData = null;
            public byte[] keyStream = null;
            public byte[] tagBuffer = null;
            public byte[] delta = new byte[16];
            public int blockCounter = 0;
            public long totalLength = 0L;
            public long aadLength = 0L;
            public int rounds = 0;
            public bool decrypting = false;
            public System.Collections.Generic.List<byte[]> lTable = new System.Collections.Generic.List<byte[]>();
		}


		internal sealed class AeadEncryptor : global::CloudStorage2.AeadEncryptor, ICryptoStreamTransform
		{
			private readonly byte[] key;
			private readonly AesAeadAlgorithm.AeadState state = new AesAeadAlgorithm.AeadState();

			internal AeadEncryptor(byte[] cipherKey, byte[] nonce, byte[] associatedData, int tagBits, int feedbackSize) : base(nonce, 16, 16, CipherMode.CBC, PaddingMode.None, feedbackSize)
			{
				keyLoaded = true;
				canReuse = true;
				wholeDataMode = true;
				// The key is kept so that SetAuthData can run Begin again without being given the
				// key.
				this.key = cipherKey;
				AeadCore.Begin(this.state, true, cipherKey, nonce, associatedData, tagBits);
			}

			public override void SetAuthData(byte[] nonce, byte[] associatedData, int tagBits)
			{
				AeadCore.Begin(this.state, true, this.key, nonce, associatedData, tagBits);
			}


			/// <summary>
			/// This is empty because all data work happens in AccumulateBlock and
			/// TransformFinalBlock through AeadCore.
			/// </summary>
			protected override void ProcessBlock()
			{
			}

			protected override void AccumulateBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
			{
				AeadCore.ProcessBlocks(this.state, inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
			}

			public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
			{
				byte[] data = new byte[inputCount];
				// The tag array is sized from state.tagLength as Begin left it. Finish writes into
				// this array, and GetTag later returns the same array.
				this.state.tag = new byte[this.state.tagLength];
				Array.Copy(inputBuffer, inputOffset, data, 0, inputCount);
				// Finish works on the copy, so the caller's input buffer is left as it was and the
				// copy is what gets returned.
				AeadCore.Finish(this.state, data, this.state.tag);
				return data;
			}

			public byte[] GetTag()
			{
				return this.state.tag;
			}

			public void SetAdditionalData(byte[] value)
			{
			}
		}


		internal sealed class AeadDecryptor : global::CloudStorage2.AeadDecryptor, ICryptoStreamTransform
		{
			private readonly byte[] key;
			private readonly AesAeadAlgorithm.AeadState state = new AesAeadAlgorithm.AeadState();

			internal AeadDecryptor(byte[] cipherKey, byte[] nonce, byte[] associatedData, byte[] tag, int tagBits, int feedbackSize) : base(nonce, 16, 16, CipherMode.CBC, PaddingMode.None, feedbackSize)
			{
				keyLoaded = true;
				canReuse = true;
				wholeDataMode = true;
				key = cipherKey;
				// The expected tag is stored before Begin runs, and TransformFinalBlock later
				// compares against it.
				state.tag = tag;
				AeadCore.Begin(state, false, cipherKey, nonce, associatedData, tagBits);
			}

			public override void SetAuthData(byte[] nonce, byte[] associatedData, byte[] tag, int tagBits)
			{
				state.tag = tag;
				AeadCore.Begin(state, false, key, nonce, associatedData, tagBits);
			}

			protected override void ProcessBlock()
			{
			}

			protected override void AccumulateBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
			{
				AeadCore.ProcessBlocks(state, inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
			}

			public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
			{
				// An empty expected tag is rejected unless the tag length is zero. A tag of the
				// wrong length fails with the same 2001 error as a bad tag; for example, with
				// tagLength 12 a 16-byte tag throws here before any data is processed.
				if (state.tag.Length == 0 && state.tagLength != 0) {
					throw new CodecException("Tag must be specified.");
				}
				var message = "Failed to decrypt: invalid cipher/tag.";
				if (state.tagLength != state.tag.Length) {
					throw new CodecException(2001, message);
				}
				byte[] data = new byte[inputCount];
				byte[] computedTag = new byte[state.tagLength];
				Array.Copy(inputBuffer, inputOffset, data, 0, inputCount);
				AeadCore.Finish(state, data, computedTag);
				// Each byte pair is XORed and ORed into difference with no early exit, so the loop
				// always runs tagLength times. Any nonzero bit means failure.
				int difference = 0;
				for (Int32 index = 0; index < state.tagLength; index++) {
					difference |= computedTag[index] ^ state.tag[index];
				}
				if (difference != 0) {
					throw new CodecException(2001, message);
				}
				return data;
			}

			public byte[] GetTag()
			{
				return state.tag;
			}

			public void SetAdditionalData(byte[] value)
			{
				// Replaces the expected tag that TransformFinalBlock will check.
				state.tag = value;
			}
		}
    }
}
