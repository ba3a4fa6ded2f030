/*
 * Authenticated AES on the Windows BCrypt primitive provider. The constructor opens an AES
 * algorithm handle, SetKey imports the key as a key-data blob into a native key object, and
 * CreateEncryptor or CreateDecryptor wraps a CngCipherTransform whose BCryptNative.CipherState
 * carries the IV, associated data and tag. The algorithm handle and key handle belong to the
 * cipher and are used by every transform it creates, so the cipher must outlive them and a key
 * must be set before any data is processed. Unless the cipher is marked persistent, transforms
 * stream: they hold back partial blocks and clear the streaming flag only on the final call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace CloudStorage2 {
	internal abstract class CngAesBase : AeadCipher {
		private IntPtr keyHandle = IntPtr.Zero;
		private IntPtr keyObject = IntPtr.Zero;
		protected IntPtr nativeAlgHandle = IntPtr.Zero;
		/// <summary>
		/// Bit flags kept in CipherState.Flags; in this class only FlagStreaming is ever set or
		/// cleared.
		/// </summary>
		internal static int FlagNone = 0;
		internal static int FlagStreaming = 1;
		internal static int FlagFinal = 2;
		public static string ProviderName = "Microsoft Primitive Provider";
		/// <summary>
		/// Nothing in this class reassigns this, so as written HasChainingMode returns true and the
		/// GCM tag check in TransformFinalBlock applies to decryption.
		/// </summary>
		private string chainingMode = BCryptNative.ChainModeGcm;
		/// <summary>
		/// When true, transforms run bufferless: they never set the streaming flag, never hold back
		/// bytes, and return nothing for empty input without a native call.
		/// </summary>
		private bool persistent = false;
		
		public CngAesBase() {	
			LegalBlockSizesValue = new KeySizes[1] {
				new KeySizes(128, 128, 0),
			};
			LegalKeySizesValue = new KeySizes[1] {
				new KeySizes(128, 256, 64),
			};
			legalTagSizes = new KeySizes[1] {
				new KeySizes(96, 128, 8),
			};
			BlockSizeValue = 128;
			KeySizeValue = 128;
			FeedbackSizeValue = 128;
			// A CryptographicException from SetTagSize is swallowed so that construction still
			// goes on to open the provider.
			try {
				SetTagSize(128);
			}
			catch (CryptographicException)
			{
			}
			// The algorithm handle is used by key import and by every transform; a nonzero status
			// aborts construction with code 1003.
			int status = BCryptNative.OpenAlgorithmProvider(out nativeAlgHandle,"AES",ProviderName,0);
			if (status != 0) {
				throw new CodecException(1003,"Cannot open AES algorithm provider.");
			}
		}

		public bool HasChainingMode() {
			return this.chainingMode != BCryptNative.ChainModeNone;
		}

		public bool IsPersistent() {
			return persistent;
		}

		public void SetPersistent(bool value) {
			persistent = value;
		}

		/// <summary>
		/// Null arguments keep the values already on the cipher, so an earlier key is reused; the
		/// new transform reads IV, associated data and tag size when it is constructed.
		/// </summary>
		public override ICryptoStreamTransform CreateEncryptor(byte[] key, byte[] iv, byte[] associatedData) {
			if (key != null) SetKey(key);
			if (iv != null) SetIV(iv);
			if (associatedData != null) SetAssociatedData(associatedData);
			return new CngEncryptor(this);
		}

		/// <summary>
		/// Like CreateEncryptor, plus the expected tag, which the decrypting transform places in
		/// its CipherState.
		/// </summary>
		public override ICryptoStreamTransform CreateDecryptor(byte[] key, byte[] iv, byte[] associatedData, byte[] tag) {
			if (key != null) SetKey(key);
			if (iv != null) SetIV(iv);
			if (associatedData != null) SetAssociatedData(associatedData);
			if (tag != null) SetExpectedTag(tag);
			return new CngDecryptor(this);
		}

		public override void GenerateKey() {
			SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8));
		}

		/// <summary>
		/// The import has to follow base.SetKey because ImportSymmetricKey reads the Key property;
		/// it replaces any earlier native key.
		/// </summary>
		public override void SetKey(byte[] key) {
			base.SetKey(key);
			ImportSymmetricKey();
		}

		/// <summary>
		/// The key handle is destroyed before the memory that backs it is freed. Zeroing both
		/// fields makes a repeated call do nothing.
		/// </summary>
		private void ReleaseKey() {
			if (keyHandle != IntPtr.Zero) {
				BCryptNative.DestroyKey(keyHandle);
				keyHandle = IntPtr.Zero;
			}
			if (keyObject != IntPtr.Zero) {
				Marshal.FreeHGlobal(keyObject);
				keyObject = IntPtr.Zero;
			}
		}

		~CngAesBase() {
			Dispose(false);
		}

		/// <summary>
		/// Called from both Dispose and the finalizer. The key is released first because it was
		/// created from the algorithm handle, which is closed afterwards.
		/// </summary>
		protected override void Dispose(bool disposing) {
			ReleaseKey();
			if (nativeAlgHandle != IntPtr.Zero) {
				BCryptNative.CloseAlgorithmProvider(nativeAlgHandle, 0);
				nativeAlgHandle = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Builds a key-data blob made of the magic, a 4-byte version, a 4-byte key length and the
		/// raw key. If the magic is 4 bytes long, a 16-byte key gives a 4 + 4 + 4 + 16 = 28-byte
		/// blob. The provider's ObjectLength property sizes the unmanaged key object, which must
		/// stay allocated while keyHandle is in use.
		/// </summary>
		private void ImportSymmetricKey() {
			byte[] objectLengthBytes = BCryptNative.GetProperty(nativeAlgHandle, BCryptNative.ObjectLengthProperty);
			int objectLength = BitConverter.ToInt32(objectLengthBytes, 0);
			// Frees any earlier key before allocating a new object, so repeated SetKey calls do
			// not pile up native memory.
			ReleaseKey();
			keyObject = Marshal.AllocHGlobal(objectLength);
			int versionSize = 4;
			int lengthSize = 4;
			byte[] keyBlob = new byte[BCryptNative.KeyDataBlobMagic.Length + versionSize + lengthSize + Key.Length];
			int offset = 0;
			NetHelpers.CopyBytes(BCryptNative.KeyDataBlobMagic, 0, keyBlob, offset, BCryptNative.KeyDataBlobMagic.Length);
			offset += BCryptNative.KeyDataBlobMagic.Length;
			// The version is 1, written into the first byte; the other three bytes of the field
			// stay zero from allocation.
			keyBlob[offset] = 1;
			offset += versionSize;
			byte[] keyLength = BitConverter.GetBytes(Key.Length);
			NetHelpers.CopyBytes(keyLength, 0, keyBlob, offset, lengthSize);
			offset += lengthSize;
			NetHelpers.CopyBytes(Key, 0, keyBlob, offset, Key.Length);
			uint status = BCryptNative.ImportKey(nativeAlgHandle, IntPtr.Zero, BCryptNative.KeyDataBlobType, out keyHandle, keyObject, objectLength, keyBlob, keyBlob.Length, 0);
			if (status != 0) {
				throw new CodecException(1004, string.Format("Cannot import key, status code:{0}", status));
			}
		}

		/// <summary>
		/// Adapts CngCipherTransform to the AeadEncryptor base. Blocks collected by the base are
		/// flushed through the native transform in place, and GetTag copies the tag that BCrypt
		/// wrote into the state.
		/// </summary>
		internal sealed class CngEncryptor : AeadEncryptor, ICryptoStreamTransform {
			private CngAesBase.CngCipherTransform transform = null;

			/// <summary>
			/// The base is given one-block buffers with CBC and no padding; the actual chaining is
			/// whatever mode is set on the native algorithm handle.
			/// </summary>
			public CngEncryptor(CngAesBase owner) : base(owner.IV, owner.BlockSize / 8, owner.BlockSize / 8, CipherMode.CBC, PaddingMode.None, owner.FeedbackSize)  {
				this.transform = new CngAesBase.CngCipherTransform(owner, true);
				isInitialized = true;
				transform.SetBufferless(owner.IsPersistent());
			}

			/// <summary>
			/// Starts a new message under the same key: it clears the finalized flag and rebuilds
			/// the state with an empty tag of tagSize bits.
			/// </summary>
			public override void ProcessBlock(byte[] iv, byte[] associatedData, int tagSize) {
				transform.Reinitialize(iv, associatedData, CryptoProviderBase.emptyBytes, tagSize);
			}

			protected override void FlushBlock() {
				// With a 16-byte blockBuffer the streaming remainder is zero, so the whole buffer
				// is processed and overwritten in place.
				transform.TransformBlock(blockBuffer, 0, blockBuffer.Length, blockBuffer, 0);
			}

			public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
				return transform.TransformFinalBlock(inputBuffer, inputOffset, inputCount);
			}

			public byte[] GetTag() {
				return transform.GetTag();
			}

			public void SetAdditionalData(byte[] cipherTag) {
			}
		}

		internal sealed class CngDecryptor : AeadDecryptor, ICryptoStreamTransform {
			private CngAesBase.CngCipherTransform transform = null;

			public CngDecryptor(CngAesBase owner) : base(owner.IV, owner.BlockSize / 8, owner.BlockSize / 8, CipherMode.CBC, PaddingMode.None, owner.FeedbackSize) {
				this.transform = new CngAesBase.CngCipherTransform(owner, false);
				isInitialized = true;
				this.transform.SetBufferless(owner.IsPersistent());
			}

			/// <summary>
			/// The value named cipherText is handed to Reinitialize in the associated-data
			/// position, and cipherTag becomes the state's tag.
			/// </summary>
			public override void ProcessBlock(byte[] iv, byte[] cipherText, byte[] cipherTag, int tagSize) {
				this.transform.Reinitialize(iv, cipherText, cipherTag, tagSize);
			}

			protected override void FlushBlock() {
				this.transform.TransformBlock(blockBuffer, 0, blockBuffer.Length, blockBuffer, 0);
			}

			public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
				return this.transform.TransformFinalBlock(inputBuffer, inputOffset, inputCount);
			}

			public byte[] GetTag() {
				throw new NotSupportedException();
			}

			/// <summary>
			/// Replaces the associated data held in the current state.
			/// </summary>
			public void SetAdditionalData(byte[] associatedData) {
				this.transform.SetAdditionalData(associatedData);
			}
		}

		/// <summary>
		/// Holds one BCrypt cipher state per message and passes data to BCryptNative.Encrypt or
		/// Decrypt using the owner's key handle. In streaming mode it carries partial blocks over
		/// to the next call in pendingBytes.
		/// </summary>
		private sealed class CngCipherTransform : ICryptoStreamTransform {
			private CngAesBase owner = null;
			private bool encrypting = false;
			private bool finalized = false;
			private BCryptNative.CipherState state;
			/// <summary>
			/// Sized to the provider's maximum tag length and passed to every native call.
			/// </summary>
			private byte[] macBuffer;
			public void SetBufferless(bool value) {
				bufferless = value;
			}
			private byte[] pendingBytes = null;
			private bool bufferless = false;

			public CngCipherTransform(CngAesBase cipher, bool encrypt) {
				owner = cipher;
				encrypting = encrypt;
				if (encrypt)
				{
					Setup(cipher.IV, cipher.GetAssociatedData(), CryptoProviderBase.emptyBytes, cipher.GetTagSize());
				}
				else
				{
					Setup(cipher.IV, cipher.GetAssociatedData(), cipher.GetExpectedTag(), cipher.GetTagSize());
				}
			}

			/// <summary>
			/// Reads the AuthTagLength property and takes bytes 4 to 7 as the maximum tag length,
			/// which sizes macBuffer and the state. A missing tag becomes zero bytes of tagSize /
			/// 8, so 128 bits gives 16. The old state is disposed before it is replaced, and on any
			/// failure the transform disposes itself and rethrows.
			/// </summary>
			private void Setup(byte[] iv, byte[] associatedData, byte[] tag, int tagSize) {
				try {
					byte[] tagLengths = BCryptNative.GetProperty(owner.nativeAlgHandle, BCryptNative.AuthTagLengthProperty);
					int maxTagLength = BitConverter.ToInt32(new byte[]{ tagLengths[4], tagLengths[5], tagLengths[6], tagLengths[7]}, 0);
					macBuffer = new byte[maxTagLength];
					if (tag == null || tag.Length == 0) {
						tag = new byte[tagSize / 8];
					}
					this.state.Dispose();
					this.state = new BCryptNative.CipherState(iv, associatedData, tag, maxTagLength);
					if (owner.HasChainingMode()) {
						// Bufferless transforms never set this flag, so Process never holds bytes
						// back for them.
						if (!bufferless) {
							this.state.Flags |= CngAesBase.FlagStreaming;
						}
					}
				} catch {
					Dispose();
					throw;
				}
			}

			public byte[] GetTag() {
				byte[] tag = new byte[this.state.TagSize];
				Marshal.Copy(this.state.TagPointer, tag, 0, this.state.TagSize);
				return tag;
			}

			public void SetAdditionalData(byte[] associatedData) {
				this.state.SetAuthData(associatedData);
			}

			public bool CanReuseTransform {
				get {
					return false;
				}
			}

			public bool CanTransformMultipleBlocks {
				get {
					return true;
				}
			}

			public int InputBlockSize {
				get {
					return owner.BlockSize;
				}
			}

			public int OutputBlockSize {
				get {
					return owner.BlockSize;
				}
			}

			/// <summary>
			/// When the owner has no chaining mode, this writes nothing and returns 0.
			/// </summary>
			public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
				if (owner.HasChainingMode()) {
					byte[] processed = Process(inputBuffer, inputOffset, inputCount);
					Array.Copy(processed, 0, outputBuffer, outputOffset, processed.Length);
					return processed.Length;
				}
				else{
					return 0;
				}
			}

			/// <summary>
			/// A second call returns an empty array, so flushing twice does not repeat the native
			/// call. Clearing FlagStreaming before Process makes this the last BCrypt call of the
			/// message, and it also sends any pendingBytes.
			/// </summary>
			public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
				if (finalized) {
					return CryptoProviderBase.emptyBytes;
				}
				finalized = true;
				if (!encrypting) {
					if (owner.chainingMode == BCryptNative.ChainModeGcm) {
						string message = "Failed to decrypt: invalid cipher/tag.";
						// For GCM decryption, the owner's tag size in bytes must match the length
						// of the state's tag, so 128 bits needs a 16-byte tag; otherwise code 2001
						// is thrown.
						if (owner.GetTagSize() / 8 != GetTag().Length) {
							throw new CodecException(2001,message);
						}
					}
				}
				state.Flags &= ~CngAesBase.FlagStreaming;
				return Process(inputBuffer, inputOffset, inputCount);
			}

			/// <summary>
			/// Puts pendingBytes in front of the input, then in streaming mode keeps only whole
			/// blocks. With 16-byte blocks and 37 bytes of input, 37 % 16 = 5, so 32 bytes go to
			/// BCrypt and 5 wait for the next call. A fresh copy is made when the offset or length
			/// differ from the input array.
			/// </summary>
			private byte[] Process(byte[] input, int offset, int count) {
				if (!bufferless) {
					if (pendingBytes != null && pendingBytes.Length != 0) {
						byte[] combined = new byte[pendingBytes.Length + count];
						Array.Copy(pendingBytes,combined,pendingBytes.Length);
						Array.Copy(input,offset,combined,pendingBytes.Length,count);
						pendingBytes = null;
						input = combined;
						offset = 0;
						count = input.Length;
					}
				}
				byte[] data = null;
				try {
					data = input;
					if ((state.Flags & CngAesBase.FlagStreaming) == CngAesBase.FlagStreaming) {
						int remainder = count % (owner.BlockSize / 8);
						if (remainder > 0) {
							count -= remainder;
							pendingBytes = StringUtil.SubArray(data, offset + count, remainder);
						}
					}
					if (offset > 0 || count != input.Length) {
						data = new byte[count];
						Array.Copy(input, offset, data, 0, data.Length);
					}
					// A bufferless call with nothing to process returns an empty array without
					// touching the native state.
					if (bufferless && count == 0) {
						return CryptoProviderBase.emptyBytes;
					}
					if (encrypting) {
						return BCryptNative.Encrypt(owner.keyHandle, data, macBuffer, ref state);
					}
					return BCryptNative.Decrypt(owner.keyHandle, data, macBuffer, ref state);
				} finally {
					// Only the temporary copy is cleared; the caller's buffer is left intact.
					if (data != input) {
						Array.Clear(data, 0, data.Length);
					}
				}
			}

			~CngCipherTransform() {
				Dispose(false);
			}

			public void Dispose() {
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			private void Dispose(bool disposing) {
				this.state.Dispose();
			}

			/// <summary>
			/// Prepares the transform for a new message and records tagSize on the owner, which the
			/// final-block GCM check compares against.
			/// </summary>
			public void Reinitialize(byte[] iv, byte[] associatedData, byte[] tag, int tagSize) {
				this.finalized = false;
				Setup(iv, associatedData, tag, tagSize);
				owner.SetTagSize(tagSize);
			}
		}
	}
}
