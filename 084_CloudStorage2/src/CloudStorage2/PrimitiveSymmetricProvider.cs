/*
 * Picks and configures a symmetric cipher from a name and an options string, and supplies helpers
 * that add and strip block padding. PrimitiveCipherBase opens a native AES algorithm provider and
 * imports its key as a blob. Its nested CipherCore keeps the per-message state (IV, associated
 * data, tag) in a NativeCng.CipherState and carries partial blocks over between calls.
 * DecryptorTransform and EncryptorTransform plug that core into the block-transform base classes.
 * PrimitiveGcmCipher changes the provider's chaining mode after construction, while
 * PrimitiveAesCipher hands out PrimitiveCryptoTransform, which drives a CngAesEngine and handles
 * unaligned CFB final blocks.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2 {
	internal sealed class PrimitiveSymmetricProvider : SymmetricAlgorithmBase2 {
		/// <summary>
		/// Runs in a fixed order: choose the cipher by its lower-cased name ("aes", "aes-gcm",
		/// "3des" or "tripledes", otherwise throw), apply options, then key, IV, mode and padding,
		/// and only then create the transform so it sees the final settings. options and iv must be
		/// non-null, because their Length is read.
		/// </summary>
		public override void ConfigureCipher(string algorithm, byte[] key, byte[] iv, bool decrypt, CipherMode mode, PaddingMode padding, string options) {
			if (!CryptoBase.IsWindowsPlatform()) throw new CryptographicException("CNG implementation is only applicable on Windows.");

			this.t = null;
			string name = algorithm.ToLower();
			if (name.Equals("aes")) {
				this.t = new PrimitiveAesCipher();
			} else if (name.Equals("aes-gcm")) {
				this.t = new PrimitiveGcmCipher();
			} else if (name.Equals("3des") || name.Equals("tripledes")) {
				this.t = new TripleDesCipher();
			} else {
				throw new CryptographicException("Could not create symmetric algorithm: \"" + algorithm + "\" not supported.");
			}
				
			long initialTweak = 0;
			int dataUnitLength = 0;
			// options is a comma-separated list of name=value pairs. For example,
			// "AESXTSInitialTweak=5,AESXTSDataUnitLength=512" sets the tweak to 5 and the data
			// unit length to 512. A piece that does not split into exactly two parts is skipped,
			// and unknown names are ignored.
			if (options.Length > 0) {
				string[] pairs = ByteArrayHelper.SplitAt(options, ",");
				for (int index = 0; index < pairs.Length; index++) {
					string[] pair = ByteArrayHelper.SplitAt(pairs[index], "=");
					if (pair.Length != 2) {
						continue;
					}

					TextBuffer optionName = new TextBuffer();
					TextBuffer optionValue = new TextBuffer();
					optionName.SetTo(pair[0]);
					optionValue.SetTo(pair[1]);
					if (optionName.EqualsExactly("AESXTSInitialTweak")) {
						initialTweak = optionValue.ParseLong();
					} else if (optionName.EqualsExactly("AESXTSDataUnitLength")) {
						dataUnitLength = optionValue.ParseInt();
					} else if (optionName.EqualsExactly("BlockSize")) {
						t.BlockSize = optionValue.ParseInt();
					} else if (optionName.EqualsExactly("FeedbackSize")) {
						t.FeedbackSize = optionValue.ParseInt();
					}
				}
			}

			((SymmetricAlgorithmBase)t).SetKey(key);
			
			// An empty IV leaves the cipher's current IV in place.
			if (iv.Length != 0) {
				((SymmetricAlgorithmBase)t).SetIV(iv);
			}

			// The CipherMode and PaddingMode members start at 1, so a value of 0 means "keep the
			// cipher's default".
			if (mode > 0) {
				t.Mode = mode;
			}

			if (padding > 0) {
				t.Padding = padding;
			}

			S = decrypt;
			v = decrypt ? t.CreateDecryptor() : t.CreateEncryptor();
			// The tweak and data-unit options reach only PrimitiveCryptoTransform, that is, the
			// "aes" path. Each is applied only when above 0.
			if (v is PrimitiveCryptoTransform) {
				if (initialTweak > 0)
					((PrimitiveCryptoTransform)v).SetInitialTweak(initialTweak);
				if (dataUnitLength > 0)
					((PrimitiveCryptoTransform)v).SetFeedbackSize(dataUnitLength);
			}
		}
	
		/// <summary>
		/// Fills count bytes starting at offset. With count 3: PKCS7 gives 03 03 03, ANSIX923 gives
		/// 00 00 03, ISO10126 gives two random bytes then 03, and Zeros gives 00 00 00. Any other
		/// mode, or a count of 0, leaves the buffer untouched. The length byte keeps only the low 8
		/// bits of count.
		/// </summary>
		public static void AddPadding(byte[] buffer, int offset, int count, PaddingMode padding) {
			if (count > 0) {
				switch (padding) {
				case System.Security.Cryptography.PaddingMode.ISO10126:
					CryptoUtilities.FillRandomRange(buffer, offset, count - 1);
					buffer[offset + count - 1] = (byte) (count & 0xFF);
					break;
				case System.Security.Cryptography.PaddingMode.ANSIX923:
					for (int i = 0; i < count - 1; i++)
						buffer[offset + i] = 0;
					buffer[offset + count - 1] = (byte) (count & 0xFF);
					break;
				case System.Security.Cryptography.PaddingMode.Zeros:
					for (int k = 0; k < count; k++)
						buffer[offset + k] = 0;
					break;
				case System.Security.Cryptography.PaddingMode.PKCS7:
					for (int m = 0; m < count; m++)
						buffer[offset + m] = (byte) (count & 0xFF);
					break;
				}
			}
		}
	
		/// <summary>
		/// Returns a new array without the padding. For PKCS7, ANSIX923 and ISO10126 only the last
		/// byte is read as the pad length: with count 16 and a last byte of 4, 12 bytes come back.
		/// Zeros counts trailing zero bytes, so 41 00 00 gives 41. A count of 0 gives an empty
		/// array.
		/// </summary>
		public static byte[] RemovePadding(byte[] buffer, int offset, int count, PaddingMode padding) {
			int padLength = 0;
			if (count > 0) {
				switch (padding) {
				case System.Security.Cryptography.PaddingMode.ISO10126:
					padLength = (int) buffer[offset + count - 1];
					break;
				case System.Security.Cryptography.PaddingMode.ANSIX923:
					padLength = (int) buffer[offset + count - 1];
					break;
				case System.Security.Cryptography.PaddingMode.Zeros:
					while (count > padLength && (int) buffer[offset + count - padLength - 1] == 0) padLength++;
					break;
				case System.Security.Cryptography.PaddingMode.PKCS7:
					padLength = (int) buffer[offset + count - 1];
					break;
				}
				// Rejects a pad length greater than count before the result array is sized.
				if (padLength > count) throw new CryptoException(0x3ea, "Invalid padding. This may be an indication that the key is incorrect.");
			}

			byte[] result = new byte[count - padLength];
			Array.Copy(buffer, offset, result, 0, result.Length);
			return result;
		}
	}

	#region "Native AES/CNG classes"

	internal abstract class PrimitiveCipherBase : IAeadCipher {
		/// <summary>
		/// Bit values for CipherState.InfoFlags. FlagPartialBlock makes Process hold back
		/// incomplete blocks.
		/// </summary>
		internal static int FlagNone = 0;
		internal static int FlagPartialBlock = 1;
		internal static int FlagFinalBlock = 2;

		protected IntPtr nativeProvider = IntPtr.Zero;
		public static string ProviderName = "Microsoft Primitive Provider";
		private IntPtr keyHandle = IntPtr.Zero;
		private IntPtr keyObject = IntPtr.Zero;
		private string chainingMode = NativeCng.B;
		[System.Runtime.CompilerServices.SpecialName]
		public bool IsAuthenticatedMode() { return chainingMode != NativeCng.i; }
		/// <summary>
		/// Copied into each new transform's core through SetNoPadding. When true, partial blocks
		/// are not held back, and zero-length input returns an empty array without a native call.
		/// </summary>
		private bool stateFlag = false;
		public bool GetStateFlag() { return stateFlag; }
		public void SetStateFlag(bool value) { stateFlag = value; }

		/// <summary>
		/// One core per transform, and it cannot be reused (CanReuseTransform is false). The
		/// finished flag makes TransformFinalBlock effective only once until Reinitialize.
		/// </summary>
		private sealed class CipherCore : IStreamCryptoTransform {
			private NativeCng.CipherState state;

			private byte[] workBuffer;
			public void SetNoPadding(bool value) {
				noPadding = value;
			}
			
			private PrimitiveCipherBase owner = null;
			private bool encrypting = false;
			private bool finished = false;
			private byte[] remainder = null;
			private bool noPadding = false;

			public CipherCore(PrimitiveCipherBase cipher, bool encrypt) {
				owner = cipher;
				encrypting = encrypt;

				if (encrypt) {
					// Encryption starts with an empty tag, which Setup replaces with a zeroed
					// buffer; decryption starts from the cipher's expected tag.
					Setup(cipher.IV, cipher.AssociatedData(), CryptoBase.EmptyBytes, cipher.TagSize());
				} else {
					Setup(cipher.IV, cipher.AssociatedData(), cipher.ExpectedTag(), cipher.TagSize());
				}
			}

			/// <summary>
			/// workBuffer is sized from bytes 4 to 7 of a provider property, read as an Int32, and
			/// that value is also passed to the state. The previous state is disposed before it is
			/// replaced, so Reinitialize can call this again. If any step throws, the core is
			/// disposed and the exception rethrown.
			/// </summary>
			private void Setup(byte[] iv, byte[] aad, byte[] tag, int tagBitSize) {
				try {
					byte[] buff = NativeCng.H(owner.nativeProvider, NativeCng.osf);

					int cipherMode = System.BitConverter.ToInt32(new byte[] {buff[4], buff[5], buff[6], buff[7]}, 0);
					workBuffer = new byte[cipherMode];
	
					if (tag == null || tag.Length == 0) {
						// An empty tag becomes a zeroed buffer of tagBitSize/8 bytes; 128 bits
						// gives 16 bytes.
						tag = new byte[tagBitSize/8];
					}
					state.Dispose();
					state = new NativeCng.CipherState(iv, aad, tag, cipherMode);
					
					if (owner.IsAuthenticatedMode()) {
						if (!noPadding) {
							state.InfoFlags |= PrimitiveCipherBase.FlagPartialBlock;
						}
					}
				} catch {
					Dispose();
					throw;
				}
			}

			/// <summary>
			/// Copies TagLength bytes from the state's native tag buffer into a new managed array.
			/// </summary>
			public byte[] GetTag() {
				byte[] rgbTag = new byte[state.TagLength];
				System.Runtime.InteropServices.Marshal.Copy(state.TagBuffer, rgbTag, 0, state.TagLength);
				return rgbTag;
			}

			public void SetAdditionalData(byte[] data) {
				state.ReplaceAuthData(data);
			}

            #region "ICryptoTransform "
            public bool CanReuseTransform { get { return false; } }
			public bool CanTransformMultipleBlocks { get { return true; } }
            public int InputBlockSize { get { return owner.BlockSize; } }
            public int OutputBlockSize { get { return owner.BlockSize; } }
            /// <summary>
            /// Produces output only in authenticated mode, and otherwise writes nothing and returns
            /// 0. The output can be shorter than the input, because a trailing partial block is
            /// held for the next call.
            /// </summary>
            public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
				if (owner.IsAuthenticatedMode()) {
					byte[] output = Process(inputBuffer, inputOffset, inputCount);
					Array.Copy(output, 0, outputBuffer, outputOffset, output.Length);
					return output.Length;
				}
				return 0;
            }

			public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
				if (finished) {
					return CryptoBase.EmptyBytes;
				}

				// Set before processing, so a second call returns empty even if this one throws.
				finished = true;
				if (!encrypting) { //DECRYPT
					if (owner.chainingMode == NativeCng.B) { //GCM
						string message = "Failed to decrypt: invalid cipher/tag.";
						// A tag whose length differs from TagSize()/8 bytes is rejected before any data
						// is processed.
						if ((owner.TagSize() / 8) != GetTag().Length) {
							throw new CryptoException(0x7d1, message);
						}
					}
				}

				// Clearing the partial-block flag makes Process pass everything, both the held
				// remainder and the final input, to the native call.
				state.InfoFlags &= ~(PrimitiveCipherBase.FlagPartialBlock);
				return Process(inputBuffer, inputOffset, inputCount);
			}
			#endregion " ICryptoTransform "

			/// <summary>
			/// Example with 16-byte blocks: 5 held bytes plus 30 new bytes make 35. 35 % 16 = 3, so
			/// 32 bytes are processed and 3 are held back in remainder.
			/// </summary>
			private byte[] Process(byte[] input, int offset, int count) {
				if (!noPadding) {
					// we need to store the remaining block (if present) and add it
					// to the next input buffer.
					if (remainder != null && remainder.Length > 0) {
						byte[] combined = new byte[remainder.Length + count];
						ThreadWaiter.CopyArray(remainder, 0, combined, 0, remainder.Length);
						ThreadWaiter.CopyArray(input, offset, combined, remainder.Length, count);
						remainder = null;
						input = combined;
						offset = 0;
						count = input.Length;
					}
				}

				byte[] data = null;
				try {
					data = input;
					// We only pass complete blocks to the
					// native algorithm
					if ((state.InfoFlags & PrimitiveCipherBase.FlagPartialBlock) == PrimitiveCipherBase.FlagPartialBlock) {
						int blockSize = owner.BlockSize / 8;
						int rem = count % blockSize;
						if (rem > 0) {
							count -= rem;
							remainder = ByteArrayHelper.CopyBytes(data, offset + count, rem);
						}
					}

					// Makes a separate array whenever only part of the input is processed, so the
					// native call gets exactly count bytes.
					if (offset > 0 || count != input.Length) {
						data = new byte[count];
						Array.Copy(input, offset, data, 0, data.Length);
					}

					if (noPadding) {
						if (count == 0) {
							return CryptoBase.EmptyBytes;
						}
					}

					if (encrypting) {
						return NativeCng.J(owner.keyHandle, data, workBuffer, ref state);
					} else {
						return NativeCng.u(owner.keyHandle, data, workBuffer, ref state);
					}
				} finally {
					// Only arrays created here for slicing are zeroed; the caller's buffer is left
					// as it is.
					if (data != input) {
						Array.Clear(data, 0, data.Length);
					}
				}
			}

			#region "IDisposable"
			~CipherCore() { Release(false); }
			public void Dispose() {
				Release(true);
				GC.SuppressFinalize(this);
			}
			private void Release(bool disposing) {
				state.Dispose();
			}
			#endregion "IDisposable"

            /// <summary>
            /// Resets finished so the same core can handle another message, and records the new tag
            /// size on the owner.
            /// </summary>
            public void Reinitialize(byte[] iv, byte[] aad, byte[] tag, int tagBitSize) {
				finished = false;
				Setup(iv, aad, tag, tagBitSize);
				owner.SetTagSize(tagBitSize);
            }
        }

		#region "Native AES/CNG methods"

		public override void GenerateKey() {
			// KeySizeValue/8 random bytes; the default of 128 bits gives 16 bytes.
			SetKey(CryptoUtilities.GenerateRandomBytes(KeySizeValue / 8));
		}

		/// <summary>
		/// The key is stored by the base class first, because ImportKey reads it back through Key.
		/// </summary>
		public override void SetKey(byte[] key) {
			base.SetKey(key);
			ImportKey();
		}

		private void ReleaseKey() {
			if (keyHandle != IntPtr.Zero) {
				NativeCng.b(keyHandle);
				keyHandle = IntPtr.Zero;
			}

			if (keyObject != IntPtr.Zero) {
				System.Runtime.InteropServices.Marshal.FreeHGlobal(keyObject);
				keyObject = IntPtr.Zero;
			}
		}

		~PrimitiveCipherBase() { Dispose(false); }
		/// <summary>
		/// The key handle and key object memory are released before the provider is closed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			ReleaseKey();
			if (nativeProvider != IntPtr.Zero) {
				NativeCng.n(nativeProvider, 0);
				nativeProvider = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Asks the provider for the key object length (the first four bytes of the property),
		/// frees any old key, and allocates that much unmanaged memory. The blob is the NativeCng.h
		/// header, a 4-byte field whose first byte is 1, the key length as a 4-byte integer, and
		/// then the key bytes; a 32-byte key gives h.Length + 8 + 32 bytes.
		/// </summary>
		private void ImportKey() {
			byte[] buff = NativeCng.H(nativeProvider, NativeCng.c);

			int objLen = BitConverter.ToInt32(buff, 0);
			
			ReleaseKey(); //release key handle and allocate key blob memory

			keyObject = System.Runtime.InteropServices.Marshal.AllocHGlobal(objLen);

			// have to do this case native stct member is an array
			int t3 = 4;
			int t2 = 4;
			byte[] blob = new byte[NativeCng.h.Length + t3 + t2 + Key.Length];
			int t1 = 0;
			ThreadWaiter.CopyArray(NativeCng.h, 0, blob, t1, NativeCng.h.Length);
			t1+=NativeCng.h.Length;
			blob[t1] = 0x01;
			t1+=t3;
			byte[] keyLength = System.BitConverter.GetBytes((int)Key.Length);
			ThreadWaiter.CopyArray(keyLength, 0, blob, t1, t2);
			t1+=t2;
			ThreadWaiter.CopyArray(Key, 0, blob, t1, Key.Length);

			uint status;
			status = NativeCng.o(nativeProvider, IntPtr.Zero, NativeCng.osq, out keyHandle, keyObject, objLen, blob, blob.Length, 0);
			if (status != 0) {
				throw new CryptoException(0x3ec, string.Format("Cannot import key, status code:{0}", status));
			}
		}

		#endregion "Native AES/CNG methods"

		/// <summary>
		/// The provider is opened after the defaults are set. A CryptographicException from SetTagSize(128)
		/// is ignored, but failing to open the provider throws.
		/// </summary>
		public PrimitiveCipherBase() {
			// Block size is fixed at 128 bits, keys may be 128, 192 or 256 bits, and tags run from
			// 96 to 128 bits in steps of 8.
			LegalBlockSizesValue = new System.Security.Cryptography.KeySizes[] { new System.Security.Cryptography.KeySizes(128, 128, 0) };
			LegalKeySizesValue = new System.Security.Cryptography.KeySizes[] { new System.Security.Cryptography.KeySizes(128, 256, 64) };
			legalTagSizes = new System.Security.Cryptography.KeySizes[] { new System.Security.Cryptography.KeySizes(96, 128, 8) };

            BlockSizeValue = 128;
			KeySizeValue = 128;
			FeedbackSizeValue = 128;

			int lStatus;
			try {
				SetTagSize(128);
			} catch (CryptographicException) {
			}

			lStatus = NativeCng.D(out nativeProvider, "AES", ProviderName, 0);
			if (lStatus != 0) {
				throw new CryptoException(0x3eb, "Cannot open AES algorithm provider.");
			}
		}

        #region "IAeadCipher methods"
		/// <summary>
		/// A null argument keeps the cipher's current key, IV or tag; only non-null values replace
		/// them.
		/// </summary>
		public override IStreamCryptoTransform CreateDecryptorCore(byte[] key, byte[] iv, byte[] tag) {
			if (key != null) SetKey(key);
			if (iv != null) SetIV(iv);
			if (tag != null) this.UseExpectedTag(tag);

			return new DecryptorTransform(this);
		}

		/// <summary>
		/// Same rules as CreateDecryptorCore, plus optional associated data applied before the
		/// transform reads it in its constructor.
		/// </summary>
		public override IStreamCryptoTransform CreateEncryptorCore(byte[] key, byte[] iv, byte[] tag, byte[] additionalData) {
			if (key != null) SetKey(key);
			if (iv != null) SetIV(iv);
			if (tag != null) this.UseExpectedTag(tag);
			if (additionalData != null) this.UseAssociatedData(additionalData);

			return new EncryptorTransform(this);
		}
		#endregion "IAeadCipher methods"

		#region "Transform implementations"

		internal sealed class DecryptorTransform : BlockTransformBase, IStreamCryptoTransform {
			private CipherCore core = null; 

	        public DecryptorTransform(PrimitiveCipherBase cipher) : base(cipher.IV, cipher.BlockSize / 8, cipher.BlockSize / 8, CipherMode.CBC, PaddingMode.None, cipher.FeedbackSize) {
				core = new CipherCore(cipher, true);
				processesWholeData = true;
				// The cipher's state flag decides, once at construction, whether the core buffers
				// partial blocks.
				core.SetNoPadding(cipher.GetStateFlag());
			}

            #region "SymmetricDecryptor"
			public override void DecryptBlock(byte[] iv, byte[] aad, int tagBitSize) {
				// Restarts the core with an empty tag, which Setup turns into a zeroed buffer of
				// the given size.
				core.Reinitialize(iv, aad, CryptoBase.EmptyBytes, tagBitSize);
			}

			protected override void FlushDecryptBuffer() {
				core.TransformBlock(dataBlock, 0, dataBlock.Length, dataBlock, 0);
			}

			public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
				return core.TransformFinalBlock(inputBuffer, inputOffset, inputCount);
			}

			public byte[] GetTag() { return core.GetTag(); }
			public void SetAdditionalData(byte[] data) {}
			#endregion "SymmetricDecryptor"
		}

		internal sealed class EncryptorTransform : ChainedBlockTransformWide, IStreamCryptoTransform {
			private CipherCore core = null; 

	        public EncryptorTransform(PrimitiveCipherBase cipher) : base(cipher.IV, cipher.BlockSize / 8, cipher.BlockSize / 8, CipherMode.CBC, PaddingMode.None, cipher.FeedbackSize) {
				core = new CipherCore(cipher, false);
				processesWholeData = true;
				core.SetNoPadding(cipher.GetStateFlag());
			}

            #region "SymmetricEncryptor"
			public override void EncryptBlock(byte[] iv, byte[] aad, byte[] tag, int tagBitSize) {
				// Restarts the core for a new message with a fresh IV, associated data and tag
				// size.
				core.Reinitialize(iv, aad, tag, tagBitSize);
			}

			protected override void FlushEncryptBuffer() {
				core.TransformBlock(dataBlock, 0, dataBlock.Length, dataBlock, 0);
			}

			public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
				return core.TransformFinalBlock(inputBuffer, inputOffset, inputCount);
			}

			public byte[] GetTag() { throw new NotSupportedException(); }
			/// <summary>
			/// Replaces the associated data in the current core state; it does not reinitialize the
			/// core.
			/// </summary>
			public void SetAdditionalData(byte[] data) { core.SetAdditionalData(data); }
			#endregion "SymmetricEncryptor"
		}

		#endregion "Transform implementations"
	}

	internal sealed class PrimitiveGcmCipher : PrimitiveCipherBase {
		/// <summary>
		/// Runs after the base constructor has opened the provider, and sets its chaining-mode
		/// property to the UTF-16 bytes of NativeCng.B.
		/// </summary>
		public PrimitiveGcmCipher() {
			byte[] mode = System.Text.Encoding.Unicode.GetBytes(NativeCng.B);
			NativeCng.D(nativeProvider, NativeCng.osg, mode);
		}

		public override void GenerateIV() {
			// The GCM IV is 12 random bytes, whatever the block size.
			SetIV(CryptoUtilities.GenerateRandomBytes(12));
		}
	}

	internal sealed class PrimitiveAesCipher : SymmetricAlgorithmBase {
        #region "Constructor"
		/// <summary>
		/// Defaults are a 256-bit key, 128-bit block, CBC mode and no padding. ConfigureCipher may
		/// override mode and padding afterwards.
		/// </summary>
		public PrimitiveAesCipher() {
			LegalKeySizesValue = new System.Security.Cryptography.KeySizes[] { new System.Security.Cryptography.KeySizes(128, 256, 64) };
			LegalBlockSizesValue = new System.Security.Cryptography.KeySizes[] { new System.Security.Cryptography.KeySizes(128, 128, 0) };

            BlockSizeValue = 128;
			FeedbackSizeValue = 128;
			KeySizeValue = 256;
			ModeValue = CipherMode.CBC;
			PaddingValue = PaddingMode.None;
        }
        #endregion "Constructor"

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV) {
			// Each call builds a new transform with its own engine, using the cipher's current
			// mode, padding and feedback size.
			return new PrimitiveCryptoTransform(rgbKey, rgbIV, false, ModeValue, PaddingValue, FeedbackSize);
        }

        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV) {
			return new PrimitiveCryptoTransform(rgbKey, rgbIV, true, ModeValue, PaddingValue, FeedbackSize);
        }

		public override void GenerateIV() {
			SetIV(CryptoUtilities.GenerateRandomBytes(BlockSizeValue / 8)); //IV must be the same size as block size
		}
		
		public override void GenerateKey() {
			SetKey(CryptoUtilities.GenerateRandomBytes(KeySizeValue / 8));
		}
    }
	#endregion "Native AES/CNG classes"

	#region "SymmetricCryptoProvider classes"

	internal sealed class PrimitiveCryptoTransform : ICryptoTransform {
		private bool encrypting;
        public int InputBlockSize
        {
            get { return 128; }
        }

        public int OutputBlockSize
        {
            get { return 128; }
        }

        public bool CanTransformMultipleBlocks
        {
            get { return true; }
        }

        public bool CanReuseTransform
        {
            get { return true; }
        }

		private CngAesEngine engine = new CngAesEngine();
        public PrimitiveCryptoTransform(byte[] key, byte[] iv, bool encrypt, CipherMode mode, PaddingMode padding, int feedbackSize) {
			encrypting = encrypt;
			engine.Initialize(key, iv, encrypt, mode, padding, feedbackSize);
        }

        /// <summary>
        /// Never treated as the final block; padding handling is left to TransformFinalBlock.
        /// </summary>
        public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			if (encrypting) return engine.EncryptBlocks(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, false);
			return engine.DecryptBlocks(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, false);
        }

        public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
            int count;
			byte[] buffer, result;

			// Unaligned CFB input without padding is zero-filled up to the next block boundary,
			// processed, and cut back. With a block length of 16 and 20 input bytes, 32 bytes are
			// processed and 20 returned.
			if ((engine.GetCipherMode() == CipherMode.CFB) && (engine.GetPaddingMode() == PaddingMode.None)) {
				int blockLength = engine.GetBlockSize();

				if (inputCount % blockLength != 0) {
					byte[] padded = new byte[(inputCount / blockLength + 1) * blockLength];
					Array.Copy(inputBuffer, inputOffset, padded, 0, inputCount);
					buffer = new byte[padded.Length];
					if (encrypting) {
						count = engine.EncryptBlocks(padded, 0, padded.Length, buffer, 0, true);
					} else {
						count = engine.DecryptBlocks(padded, 0, padded.Length, buffer, 0, true);
					}
					result = new byte[inputCount];
					Array.Copy(buffer, 0, result, 0, inputCount);
				
					return result;
				}
			}

			if (encrypting) {
                // Encryption gets 16 spare bytes so that a padding block fits. The result is then
                // trimmed to the count the engine reports.
                buffer = new byte[inputCount + 16];
				count = engine.EncryptBlocks(inputBuffer, inputOffset, inputCount, buffer, 0, true);
            } else {
                buffer = new byte[inputCount];
				count = engine.DecryptBlocks(inputBuffer, inputOffset, inputCount, buffer, 0, true);
            }

			result = new byte[count];
			Array.Copy(buffer, 0, result, 0, count);

			return result;
        }

		/// <summary>
		/// Receives the AESXTSDataUnitLength option from ConfigureCipher and forwards it as the
		/// engine's block length.
		/// </summary>
		public void SetFeedbackSize(int size) {
			engine.SetBlockLength(size);
		}

		/// <summary>
		/// Receives the AESXTSInitialTweak option and sets it as the engine's starting counter.
		/// </summary>
		public void SetInitialTweak(long tweak) {
			engine.SetCounter(tweak);
		}

        public void Dispose() {
			engine.Dispose();
			GC.SuppressFinalize(this);
        }
	}
	#endregion "SymmetricCryptoProvider classes"
}
