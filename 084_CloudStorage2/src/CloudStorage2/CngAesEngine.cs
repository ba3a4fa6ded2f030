/*
 * Wraps native AES calls made through NativeCng into a block engine for ECB, CBC, CFB, a counter
 * mode and XTS. The last two are picked by CipherMode values beyond the enum's named members.
 * Initialize or InitializeXts must run first: they open the algorithm handle, import the key into
 * unmanaged key objects and reset per-stream state. EncryptBlocks and DecryptBlocks then send each
 * call to a native chaining mode, to ProcessCounter (which builds the counter keystream one block
 * at a time) or to ProcessData for XTS. Counter position, keystream and the XTS sector number
 * persist between calls, so one instance serves one stream at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using nsoftware.Sys.Internal;
using nsoftware.Sys.Internal.Public;

namespace CloudStorage2
{
	internal sealed class CngAesEngine{
		/// <summary>
		/// Values 6 and 7 lie beyond CipherMode's named members; they act as markers that route
		/// work to ProcessCounter or ProcessData instead of a native chaining mode.
		/// </summary>
		private const CipherMode CtrMode = (CipherMode)6;
		private const CipherMode XtsMode = (CipherMode)7;

		/// <summary>
		/// Set once by the static constructor: true only when its final probe call on the AES
		/// handle returns status zero.
		/// </summary>
		public static Boolean IsSupported = false;
		/// <summary>
		/// When true, XTS goes to the native XTS-AES provider; when false, InitializeXts and
		/// ProcessData build XTS in software from two AES keys.
		/// </summary>
		private static Boolean nativeXtsSupported = false;
		/// <summary>
		/// Probes the platform once per type load. Opening "XTS-AES" decides nativeXtsSupported,
		/// and the AES probe decides IsSupported; each probe handle is closed at once, so none is
		/// kept.
		/// </summary>
		static CngAesEngine() {
			IntPtr handle = IntPtr.Zero;
			int status = NativeCng.D(out handle, "XTS-AES", null, 0);
			nativeXtsSupported = (status == 0);
			if(handle != IntPtr.Zero) {
				NativeCng.n(handle, 0);
				handle = IntPtr.Zero;
			}
			NativeCng.D(out handle, "AES", null, 0);
			NativeCng.D(handle, NativeCng.osg, Encoding.Unicode.GetBytes(NativeCng.ose));
			status = NativeCng.H(handle, NativeCng.a, BitConverter.GetBytes(16), 0);
			IsSupported = (status == 0);
			if(handle != IntPtr.Zero) {
				NativeCng.n(handle, 0);
				handle = IntPtr.Zero;
			}
		}
		
		~CngAesEngine() {
			this.Dispose(false);
		}
		
		/// <summary>
		/// Starts a new stream: padding, mode and the counter keystream position are replaced, so
		/// any half-used keystream block from a previous message is dropped. XTS is delegated with
		/// a 512-byte data unit; every other mode gets a fresh AES handle, a mode property and an
		/// imported key.
		/// </summary>
		public void Initialize(byte[] key, byte[] iv, Boolean encrypting, CipherMode mode, PaddingMode padding, int feedbackSize) {
			int status = 0;
			this.paddingMode = padding;
			this.cipherMode = mode;
			this.counterOffset = 0;
			if(this.cipherMode == XtsMode) {
				this.InitializeXts(key, 512);
			}
			else {
				// ECB uses no IV. Other modes copy the caller's IV into a fresh 16-byte buffer,
				// which counter mode also uses as its running counter.
				if(mode == CipherMode.ECB) {
					this.ivBuffer = null;
					this.ivLength = 0;
				}
				else {
					this.ivBuffer = new byte[16];
					this.ivLength = 16;
					ThreadWaiter.CopyArray(iv, 0, this.ivBuffer, 0, iv.Length);
				}
				status = NativeCng.D(out this.algorithmHandle, "AES", null, 0);
				if(status != 0) throw new CryptoException(1003, "Cannot open AES algorithm provider.");
				byte[] modeName;
				// Counter mode gets the same mode name as ECB because ProcessCounter encrypts each
				// counter block on its own and applies the XOR itself.
				if(mode == CipherMode.CBC) modeName = Encoding.Unicode.GetBytes(NativeCng.osd);
				else if(mode == CipherMode.ECB) modeName = Encoding.Unicode.GetBytes(NativeCng.F);
				else if(mode == CipherMode.CFB) modeName = Encoding.Unicode.GetBytes(NativeCng.ose);
				else if(mode == CtrMode) modeName = Encoding.Unicode.GetBytes(NativeCng.F);
				else throw new CryptoException(1001, "Invalid cipher mode.");
				NativeCng.D(this.algorithmHandle, NativeCng.osg, modeName);
				if(mode == CipherMode.CFB) {
					// The feedback size in bits becomes the step in bytes: 8 gives 1, the case
					// EncryptBlocks treats as a byte stream, and 128 gives 16.
					this.blockSize = feedbackSize / 8;
					byte[] sizeBytes = BitConverter.GetBytes(this.blockSize);
					status = NativeCng.H(this.algorithmHandle, NativeCng.a, sizeBytes, 0);
					// A status of -1073741637 raises an error only when blockSize is 16; for other
					// sizes the code continues with the handle as it is.
					if(status == -1073741637) {
						if(this.blockSize == 16) throw new CryptoException(1001, "CFB 128 cipher mode is not supported.");
					}
					else if(status != 0) {
						throw new CryptoException(1001, "Failed to set cipher mode. Error code: " + status.ToString());
					}
				}
				else {
					this.blockSize = 16;
				}
				// Keys from a previous Initialize are released before a new key object is
				// allocated, so reinitializing does not keep the old unmanaged memory.
				this.FreeKeys();
				// The provider reports the size the key object needs. That many bytes are
				// allocated unmanaged and stay owned by this instance until FreeKeys.
				byte[] objectLengthBytes = NativeCng.H(this.algorithmHandle, NativeCng.c);
				int objectLength = BitConverter.ToInt32(objectLengthBytes, 0);
				this.keyObject = Marshal.AllocHGlobal(objectLength);
				// Blob layout: the NativeCng.h header, a 4-byte field whose first byte is 1, the
				// key length as a 4-byte integer in host byte order, then the key. A 32-byte key
				// gives h.Length + 40 bytes.
				byte[] keyBlob = new byte[NativeCng.h.Length + 4 + 4 + key.Length];
				int position = 0;
				ThreadWaiter.CopyArray(NativeCng.h, 0, keyBlob, position, NativeCng.h.Length);
				position += NativeCng.h.Length;
				keyBlob[position] = 1;
				position += 4;
				byte[] keyLengthBytes = BitConverter.GetBytes(key.Length);
				ThreadWaiter.CopyArray(keyLengthBytes, 0, keyBlob, position, 4);
				position += 4;
				ThreadWaiter.CopyArray(key, 0, keyBlob, position, key.Length);
				status = (int)NativeCng.o(this.algorithmHandle, IntPtr.Zero, NativeCng.osq, out this.keyHandle, this.keyObject, objectLength, keyBlob, keyBlob.Length, 0);
				if(status != 0) {
					throw new CryptoException(1004, "Cannot import key. Error code: " + status.ToString());
				}
			}
		}
		
		/// <summary>
		/// Prepares XTS with the given data unit size in bytes, after releasing any earlier keys.
		/// With native support, the whole key goes to the XTS-AES provider and the unit size is set
		/// on the key. Otherwise the key is split in half: the first half encrypts data and the
		/// second encrypts tweaks, so a 64-byte key yields two 32-byte AES keys.
		/// </summary>
		public void InitializeXts(byte[] key, int dataUnitSize) {
			this.FreeKeys();
			this.cipherMode = XtsMode;
			this.dataUnitSize = dataUnitSize;
			if(nativeXtsSupported) {
				int status = NativeCng.D(out this.algorithmHandle, "XTS-AES", null, 0);
				if(status != 0) throw new CryptoException(1003, "Cannot open XTS-AES algorithm provider.");
				status = NativeCng.A(this.algorithmHandle, out this.keyHandle, null, 0, key, key.Length, 0);
				if(status != 0) throw new CryptoException(1004, "Failed to generate symmetric key.");
				byte[] unitSizeBytes = BitConverter.GetBytes(dataUnitSize);
				status = NativeCng.H(this.keyHandle, NativeCng.a, unitSizeBytes, unitSizeBytes.Length, 0);
				if(status != 0) throw new CryptoException(1005, "Failed to set MessageBlockLength property.");
			}
			else {
				byte[] dataKey = ByteArrayHelper.CopyBytes(key, 0, key.Length / 2);
				byte[] tweakKey = ByteArrayHelper.CopyBytes(key, key.Length / 2, key.Length / 2);
				int status = NativeCng.D(out this.algorithmHandle, "AES", null, 0);
				if(status != 0) throw new CryptoException(1003, "Cannot open AES algorithm provider.");
				NativeCng.D(this.algorithmHandle, NativeCng.osg, Encoding.Unicode.GetBytes(NativeCng.F));
				int objectLength = BitConverter.ToInt32(NativeCng.H(this.algorithmHandle, NativeCng.c), 0);
				this.keyObject = Marshal.AllocHGlobal(objectLength);
				// Both blobs follow the layout used in Initialize, and each key gets its own key
				// object of the same reported size.
				BitWriter dataKeyBlob = new BitWriter();
				dataKeyBlob.Add(NativeCng.h);
				dataKeyBlob.Add(new byte[]{1, 0, 0, 0});
				dataKeyBlob.WriteRange(BitConverter.GetBytes(dataKey.Length), 0, 4);
				dataKeyBlob.WriteRange(dataKey, 0, dataKey.Length);
				status = (int)NativeCng.o(this.algorithmHandle, IntPtr.Zero, NativeCng.osq, out this.keyHandle, this.keyObject, objectLength, dataKeyBlob.GetBytes(), dataKeyBlob.GetLength(), 0);
				if(status != 0) throw new CryptoException(1004, "Cannot import key. Error code: " + status.ToString());
				this.tweakKeyObject = Marshal.AllocHGlobal(objectLength);
				BitWriter tweakKeyBlob = new BitWriter();
				tweakKeyBlob.Add(NativeCng.h);
				tweakKeyBlob.Add(new byte[]{1, 0, 0, 0});
				tweakKeyBlob.WriteRange(BitConverter.GetBytes(tweakKey.Length), 0, 4);
				tweakKeyBlob.WriteRange(tweakKey, 0, tweakKey.Length);
				status = (int)NativeCng.o(this.algorithmHandle, IntPtr.Zero, NativeCng.osq, out this.tweakKeyHandle, this.tweakKeyObject, objectLength, tweakKeyBlob.GetBytes(), tweakKeyBlob.GetLength(), 0);
				if(status != 0) throw new CryptoException(1004, "Cannot import key. Error code: " + status.ToString());
			}
		}

		public CipherMode GetCipherMode() {
			return this.cipherMode;
		}
		
		public PaddingMode GetPaddingMode() {
			return this.paddingMode;
		}
		
		public int GetBlockSize() {
			return this.blockSize;
		}
		
		/// <summary>
		/// Returns the number of bytes written to output. Non-final calls must supply whole 16-byte
		/// blocks unless the mode is a 1-byte CFB stream or unpadded counter mode. With padding on,
		/// the final call may carry a partial block, which is padded and encrypted as one extra
		/// block.
		/// </summary>
		public int EncryptBlocks(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset, Boolean isFinal) {
			if(this.cipherMode == XtsMode) {
				return this.ProcessData(input, inputOffset, inputCount, output, outputOffset, this.sectorNumber, true, isFinal);
			}
			else {
				Boolean isCounter = (this.cipherMode == CtrMode);
				// Unpadded counter mode is a pure stream: it accepts any length and keeps its
				// keystream position across calls.
				if(isCounter && this.paddingMode == System.Security.Cryptography.PaddingMode.None) {
					return this.ProcessCounter(input, inputOffset, inputCount, output, outputOffset);
				}
				else {
					int status = 0;
					int remainder;
					// With a 1-byte CFB step and no padding, every length is whole, so nothing is
					// held back. Otherwise bytes past the last 16-byte boundary are held back for
					// the padded final block; for example, 37 bytes leave a remainder of 5.
					if(this.paddingMode == System.Security.Cryptography.PaddingMode.None && this.blockSize == 1) {
						remainder = 0;
					}
					else {
						remainder = inputCount % 16;
					}
					if(isFinal) {
						if(remainder > 0 && this.paddingMode == System.Security.Cryptography.PaddingMode.None && !isCounter) throw new CryptoException(1002, "Length is not a multiple of InputBlockSize and Padding is set to None.");
						// Padded output needs room for the input rounded up past the remainder: 37
						// bytes need 37 + 16 - 5 = 48.
						if(this.paddingMode != System.Security.Cryptography.PaddingMode.None && output.Length - outputOffset < inputCount + this.blockSize - remainder) throw new CryptoException(1005, "The output buffer is too small.");
					}
					else if(remainder > 0) throw new CryptoException(1005, "Length must be a multiple of InputBlockSize.");
					int total = 0;
					int processed = 0;
					// Only whole blocks go through the loop. For 37 bytes that is 32, done in one
					// pass, after which chunkLength no longer exceeds total and the loop ends.
					// Under 16 bytes, chunkLength is 0 and the loop is skipped.
					int chunkLength = inputCount - remainder;
					byte[] source = input;
					byte[] target = output;
					while(chunkLength > total) {
						chunkLength = inputCount - remainder - total;
						if(isCounter) {
							processed = this.ProcessCounter(input, inputOffset, chunkLength, output, outputOffset);
						}
						else {
							// The native call takes arrays from index 0, so a nonzero offset
							// forces a copy through a temporary buffer on the way in and again on
							// the way out.
							if(inputOffset > 0) {
								source = new byte[chunkLength];
								Array.Copy(input, inputOffset, source, 0, source.Length);
							}
							if(outputOffset > 0) target = new byte[chunkLength];
							status = NativeCng.b(this.keyHandle, source, chunkLength, IntPtr.Zero, this.ivBuffer, this.ivLength, target, target.Length, out processed, 0);
							if(status != 0) throw new CryptoException(1005, "Encrypt Error: " + status.ToString());
							if(outputOffset > 0) Array.Copy(target, 0, output, outputOffset, processed);
						}
						total += processed;
						inputOffset += processed;
						outputOffset += processed;
					}
					// The held-back bytes are padded inside a 16-byte block: a remainder of 5 gets
					// 11 padding bytes, and a remainder of 0 still yields a whole block of
					// padding. The block is written where the loop left outputOffset, and its
					// length is added to total.
					if(isFinal && this.paddingMode != System.Security.Cryptography.PaddingMode.None) {
						source = new byte[16];
						Array.Copy(input, inputOffset, source, 0, remainder);
						PrimitiveSymmetricProvider.AddPadding(source, remainder, 16 - remainder, this.paddingMode);
						if(isCounter) {
							processed = this.ProcessCounter(source, 0, source.Length, source, 0);
						}
						else {
							status = NativeCng.b(this.keyHandle, source, source.Length, IntPtr.Zero, this.ivBuffer, this.ivLength, source, source.Length, out processed, 0);
							if(status != 0) throw new CryptoException(1005, "Encrypt Error: " + status.ToString());
						}
						Array.Copy(source, 0, output, outputOffset, processed);
						total += processed;
					}
					return total;
				}
			}
		}
		
		/// <summary>
		/// Mirrors EncryptBlocks, but every call must supply whole blocks of blockSize bytes.
		/// Padding is stripped only on the final call, and the returned count is the length after
		/// stripping; 48 decrypted bytes ending in 11 padding bytes report 37.
		/// </summary>
		public int DecryptBlocks(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset, Boolean isFinal) {
			if(this.cipherMode == XtsMode) {
				return this.ProcessData(input, inputOffset, inputCount, output, outputOffset, this.sectorNumber, false, isFinal);
			}
			else {
				// Empty input returns 0 before the size checks, so an empty final call succeeds
				// whatever the output space.
				if(inputCount == 0) return 0;
				Boolean isCounter = (this.cipherMode == CtrMode);
				if(isCounter && this.paddingMode == System.Security.Cryptography.PaddingMode.None) {
					return this.ProcessCounter(input, inputOffset, inputCount, output, outputOffset);
				}
				else {
					int status = 0;
					if(isFinal && output.Length - outputOffset < this.blockSize) throw new CryptoException(1005, "The output buffer is too small.");
					if(inputCount % this.blockSize > 0) throw new CryptoException(1005, "Length must be a multiple of InputBlockSize.");
					int total = 0;
					int processed = 0;
					int chunkLength = inputCount;
					byte[] source = input;
					byte[] target = output;
					// Unlike EncryptBlocks, outputOffset stays fixed and writes go to outputOffset
					// + total, the same region RemovePadding later reads.
					while(chunkLength > total) {
						chunkLength = inputCount - total;
						if(isCounter) {
							processed = this.ProcessCounter(input, inputOffset, chunkLength, output, outputOffset + total);
						}
						else {
							if(inputOffset > 0) {
								source = new byte[chunkLength];
								Array.Copy(input, inputOffset, source, 0, source.Length);
							}
							if(outputOffset > 0) target = new byte[chunkLength];
							status = NativeCng.R(this.keyHandle, source, chunkLength, IntPtr.Zero, this.ivBuffer, this.ivLength, target, target.Length, out processed, 0);
							if(status != 0) throw new CryptoException(1005, "Decrypt Error: " + status.ToString());
							if(outputOffset > 0) Array.Copy(target, 0, output, outputOffset + total, processed);
						}
						total += processed;
						inputOffset += processed;
					}
					if(isFinal && this.paddingMode != System.Security.Cryptography.PaddingMode.None) {
						// The unpadded bytes are copied back over the start of the decrypted
						// region; bytes after them in output are left as they were.
						target = PrimitiveSymmetricProvider.RemovePadding(output, outputOffset, total, this.paddingMode);
						Array.Copy(target, 0, output, outputOffset, target.Length);
						total = target.Length;
					}
					return total;
				}
			}
		}

		/// <summary>
		/// XORs count bytes with a keystream made by encrypting the counter in ivBuffer under the
		/// key with no IV. counterOffset records how much of the current keystream block is used,
		/// so a call can end mid-block. With counterOffset 10 and count 20, 6 bytes finish the
		/// block, the counter increments, and 14 bytes of a new block are used, leaving
		/// counterOffset 14. Each byte is read before its output slot is written, so input and
		/// output may share one array and offset.
		/// </summary>
		private int ProcessCounter(byte[] input, int inputOffset, int count, byte[] output, int outputOffset) {
			int total = 0;
			while(count > 0) {
				if(this.counterOffset == 0) {
					int written = 0;
					Array.Copy(this.ivBuffer, 0, this.keyStream, 0, 16);
					int status = NativeCng.b(this.keyHandle, this.keyStream, 16, IntPtr.Zero, null, 0, this.keyStream, 16, out written, 0);
					if(status != 0) throw new CryptoException(1005, "ProcessCTR Error: " + status.ToString());
				}
				int start = this.counterOffset;
				int length = 16 - start;
				// When the request ends exactly at the block end, the else branch runs, so the
				// counter advances and the next call starts a fresh keystream block.
				if(length > count) {
					length = count;
					this.counterOffset += length;
				}
				else {
					this.IncrementCounter(this.ivBuffer, 1);
					this.counterOffset = 0;
				}
				int end = start + length;
				for(int index = start;index < end;index++) {
					output[outputOffset++] = (byte)(this.keyStream[index] ^ input[inputOffset++]);
				}
				count -= length;
				total += length;
			}
			return total;
		}
		
		/// <summary>
		/// Adds amount to counter as a big-endian number, carrying from the last byte toward the
		/// first and dropping any carry out of the first byte. With amount 1, a tail of 00 FF FF
		/// becomes 01 00 00. The general branch adds one byte of amount per position and folds any
		/// carry back into amount: a last byte of F0 plus 20 becomes 10 and carries 1 into the byte
		/// before.
		/// </summary>
		private void IncrementCounter(byte[] counter, int amount) {
			if(amount == 1) {
				for(int index = counter.Length - 1;!(index < 0);index--) {
					if((counter[index] & 0xff) == 0xff) {
						counter[index] = 0;
					}
					else {
						counter[index] = (byte)(counter[index] + 1);
						break;
					}
				}
			}
			else {
				for(int index = counter.Length - 1;!(index < 0);index--) {
					int addend = amount & 0xff;
					amount >>= 8;
					int current = counter[index];
					if(current + addend > 0xff) {
						counter[index] = (byte)((current + addend) & 0xff);
						amount++;
					}
					else {
						counter[index] = (byte)(counter[index] + addend);
						if(amount == 0) {
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Sets the sector ProcessData uses for its starting tweak on the next XTS call;
		/// ProcessData advances it afterwards.
		/// </summary>
		public void SetCounter(long value) {
			this.sectorNumber = value;
		}
		
		/// <summary>
		/// Changes the XTS data unit size. On the native path the key handle must already exist, so
		/// InitializeXts has to run first.
		/// </summary>
		public void SetBlockLength(int length) {
			this.dataUnitSize = length;
			if(nativeXtsSupported) {
				byte[] lengthBytes = BitConverter.GetBytes(length);
				int status = NativeCng.H(this.keyHandle, NativeCng.a, lengthBytes, lengthBytes.Length, 0);
				if(status != 0) throw new CryptoException(1005, "Failed to set MessageBlockLength property.");
			}
		}

		/// <summary>
		/// Encrypts or decrypts XTS data starting at the given sector and returns the bytes
		/// produced. Input must be at least 16 bytes, and a trailing partial block is accepted only
		/// on the final call, where ciphertext stealing handles it. Afterwards sectorNumber
		/// advances by whole data units: 2048 bytes with 512-byte units add 4, while 40 bytes add
		/// 0.
		/// </summary>
		public int ProcessData(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset, long sector, Boolean encrypt, Boolean isFinal) {
			if(inputCount == 0) return 0;
			if(inputCount < 16) throw new CryptoException(1005, "Invalid Input.");
			int processed = 0;
			byte[] source = input;
			byte[] target = output;
			if(inputOffset > 0) {
				source = new byte[inputCount];
				Array.Copy(input, inputOffset, source, 0, source.Length);
			}
			if(outputOffset > 0) {
				target = new byte[inputCount];
			}
			if(nativeXtsSupported) {
				// The sector is handed to the provider as 8 bytes in host byte order.
				byte[] tweakBytes = BitConverter.GetBytes(sector);
				int result;
				if(encrypt) {
					result = NativeCng.b(this.keyHandle, source, inputCount, IntPtr.Zero, tweakBytes, tweakBytes.Length, target, inputCount, out processed, 0);
				}
				else {
					result = NativeCng.R(this.keyHandle, source, inputCount, IntPtr.Zero, tweakBytes, tweakBytes.Length, target, inputCount, out processed, 0);
				}
				if(result != 0) throw new CryptoException(1005, "Encrypt Error: " + result.ToString());
				if(outputOffset > 0) Array.Copy(target, 0, output, outputOffset, inputCount);
				this.sectorNumber += processed / this.dataUnitSize;
				return processed;
			}
			else {
				long currentSector = sector;
				int status = 0;
				int total = 0;
				int blockCount = inputCount / 16;
				int tailLength = inputCount % 16;
				if(tailLength > 0 && !isFinal) throw new CryptoException(1005, "Length is not a multiple of InputBlockSize.");
				// With a partial tail, the last whole block is held back for stealing: 40 bytes
				// give blockCount 2, tailLength 8 and fullBlocks 1.
				int fullBlocks = tailLength == 0 ? blockCount : blockCount - 1;
				byte[] tweak = new byte[16];
				// Reserves one 16-byte tweak slot per block, counting the partial one, so 40 bytes
				// reserve 48.
				byte[] tweaks = new byte[((inputCount + 16 - 1) / 16) * 16];
				int index = 0;
				for(;index < blockCount || index == 0;index++) {
					// A new tweak starts every dataUnitSize / 16 blocks (32 for 512-byte units).
					// It is zeroed, given the sector number little-endian in its first 8 bytes and
					// encrypted with the tweak key, and the sector is then incremented. Between
					// boundaries, each block's tweak is the previous one passed through
					// MultiplyTweak.
					if(index % (this.dataUnitSize / 16) == 0) {
						Array.Clear(tweak, 0, 16);
						ByteArrayHelper.PutLittleEndian(currentSector++, tweak, 0, 8);
						status = NativeCng.b(this.tweakKeyHandle, tweak, tweak.Length, IntPtr.Zero, null, 0, tweak, tweak.Length, out processed, 0);
						if(status != 0) throw new CryptoException(1005, "Encrypt Error: " + status.ToString());
					}
					Array.Copy(tweak, 0, tweaks, index * 16, 16);
					this.MultiplyTweak(tweak);
				}
				// The tweak following the last whole block is stored for the tail; for 40 bytes
				// that is slot 2.
				if(tailLength > 0) {
					Array.Copy(tweak, 0, tweaks, index * 16, 16);
				}
				index = 0;
				// Whole blocks are XORed with their tweaks, transformed together in one call with
				// the data key, then XORed with the same tweaks again.
				for(;index < fullBlocks;index++) {
					int offset = index * 16;
					target[offset] = (byte)(source[offset] ^ tweaks[offset]);
					target[1 + offset] = (byte)(source[1 + offset] ^ tweaks[1 + offset]);
					target[2 + offset] = (byte)(source[2 + offset] ^ tweaks[2 + offset]);
					target[3 + offset] = (byte)(source[3 + offset] ^ tweaks[3 + offset]);
					target[4 + offset] = (byte)(source[4 + offset] ^ tweaks[4 + offset]);
					target[5 + offset] = (byte)(source[5 + offset] ^ tweaks[5 + offset]);
					target[6 + offset] = (byte)(source[6 + offset] ^ tweaks[6 + offset]);
					target[7 + offset] = (byte)(source[7 + offset] ^ tweaks[7 + offset]);
					target[8 + offset] = (byte)(source[8 + offset] ^ tweaks[8 + offset]);
					target[9 + offset] = (byte)(source[9 + offset] ^ tweaks[9 + offset]);
					target[10 + offset] = (byte)(source[10 + offset] ^ tweaks[10 + offset]);
					target[11 + offset] = (byte)(source[11 + offset] ^ tweaks[11 + offset]);
					target[12 + offset] = (byte)(source[12 + offset] ^ tweaks[12 + offset]);
					target[13 + offset] = (byte)(source[13 + offset] ^ tweaks[13 + offset]);
					target[14 + offset] = (byte)(source[14 + offset] ^ tweaks[14 + offset]);
					target[15 + offset] = (byte)(source[15 + offset] ^ tweaks[15 + offset]);
				}
				if(encrypt) {
					status = NativeCng.b(this.keyHandle, target, (fullBlocks * 16), IntPtr.Zero, null, 0, target, (fullBlocks * 16), out processed, 0);
				}
				else {
					status = NativeCng.R(this.keyHandle, target, (fullBlocks * 16), IntPtr.Zero, null, 0, target, (fullBlocks * 16), out processed, 0);
				}
				if(status != 0) throw new CryptoException(1005, "Encrypt Error: " + status.ToString());
				total += processed;
				index = 0;
				for(;index < fullBlocks;index++) {
					int offset = index * 16;
					target[offset] ^= tweaks[offset];
					target[1 + offset] ^= tweaks[1 + offset];
					target[2 + offset] ^= tweaks[2 + offset];
					target[3 + offset] ^= tweaks[3 + offset];
					target[4 + offset] ^= tweaks[4 + offset];
					target[5 + offset] ^= tweaks[5 + offset];
					target[6 + offset] ^= tweaks[6 + offset];
					target[7 + offset] ^= tweaks[7 + offset];
					target[8 + offset] ^= tweaks[8 + offset];
					target[9 + offset] ^= tweaks[9 + offset];
					target[10 + offset] ^= tweaks[10 + offset];
					target[11 + offset] ^= tweaks[11 + offset];
					target[12 + offset] ^= tweaks[12 + offset];
					target[13 + offset] ^= tweaks[13 + offset];
					target[14 + offset] ^= tweaks[14 + offset];
					target[15 + offset] ^= tweaks[15 + offset];
				}
				if(tailLength != 0) {
					byte[] block = new byte[16];
					int firstTweakOffset;
					int secondTweakOffset;
					// Encryption uses the earlier tweak for the held-back block and the later
					// tweak for the final block. Decryption swaps them because the stolen block
					// was encrypted last.
					if(encrypt) {
						firstTweakOffset = fullBlocks * 16;
						secondTweakOffset = (fullBlocks + 1) * 16;
					}
					else {
						secondTweakOffset = fullBlocks * 16;
						firstTweakOffset = (fullBlocks + 1) * 16;
					}
					for(int position = 0;position < 16;position++) {
						target[position + fullBlocks * 16] = (byte)(source[position + fullBlocks * 16] ^ tweaks[position + firstTweakOffset]);
					}
					Array.Copy(target, fullBlocks * 16, block, 0, 16);
					if(encrypt) {
						status = NativeCng.b(this.keyHandle, block, 16, IntPtr.Zero, null, 0, block, block.Length, out processed, 0);
					}
					else {
						status = NativeCng.R(this.keyHandle, block, 16, IntPtr.Zero, null, 0, block, block.Length, out processed, 0);
					}
					if(status != 0) throw new CryptoException(1005, "Encrypt Error: " + status.ToString());
					total += processed;
					for(int position = 0;position < 16;position++) {
						target[position + fullBlocks * 16] = (byte)(block[position] ^ tweaks[position + firstTweakOffset]);
					}
					byte[] lastBlock = block;
					index = 0;
					// For 40 bytes, the first 8 bytes of the transformed block 1 move to bytes 32
					// to 39, and a new block is built from the 8 tail bytes plus bytes 8 to 15 of
					// that result.
					for(;index < tailLength;index++) {
						lastBlock[index] = source[index + (fullBlocks + 1) * 16];
						target[index + (fullBlocks + 1) * 16] = target[index + fullBlocks * 16];
					}
					index = tailLength;
					for(;index < 16;index++) {
						lastBlock[index] = target[index + fullBlocks * 16];
					}
					for(int position = 0;position < 16;position++) {
						lastBlock[position] ^= tweaks[position + secondTweakOffset];
					}
					if(encrypt) {
						status = NativeCng.b(this.keyHandle, lastBlock, 16, IntPtr.Zero, null, 0, lastBlock, 16, out processed, 0);
					}
					else {
						status = NativeCng.R(this.keyHandle, lastBlock, 16, IntPtr.Zero, null, 0, lastBlock, 16, out processed, 0);
					}
					if(status != 0) throw new CryptoException(1005, "Encrypt Error: " + status.ToString());
					// Only tailLength is counted here, so 40 input bytes report 16 + 16 + 8 = 40.
					total += tailLength;
					for(int position = 0;position < 16;position++) {
						target[position + fullBlocks * 16] = (byte)(lastBlock[position] ^ tweaks[position + secondTweakOffset]);
					}
				}
				this.sectorNumber += total / this.dataUnitSize;
				if(outputOffset > 0) Array.Copy(target, 0, output, outputOffset, inputCount);
				return total;
			}
		}
		
		/// <summary>
		/// Prepares the tweak for the next block of the same data unit by handing it to
		/// SystemCrypto.Mul2.
		/// </summary>
		private void MultiplyTweak(byte[] tweak) {
			SystemCrypto.Mul2(tweak);
		}

		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases keys before closing the algorithm handle they came from. Fields are reset to
		/// zero, so later calls find nothing left to free.
		/// </summary>
		private void Dispose(Boolean disposing) {
			this.FreeKeys();
			if(this.algorithmHandle != IntPtr.Zero) {
				NativeCng.n(this.algorithmHandle, 0);
				this.algorithmHandle = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Each key handle is released before the unmanaged key object it lives in is freed.
		/// </summary>
		private void FreeKeys() {
			if(this.keyHandle != IntPtr.Zero) {
				NativeCng.b(this.keyHandle);
				this.keyHandle = IntPtr.Zero;
			}
			if(this.keyObject != IntPtr.Zero) {
				Marshal.FreeHGlobal(this.keyObject);
				this.keyObject = IntPtr.Zero;
			}
			if(this.tweakKeyHandle != IntPtr.Zero) {
				NativeCng.b(this.tweakKeyHandle);
				this.tweakKeyHandle = IntPtr.Zero;
			}
			if(this.tweakKeyObject != IntPtr.Zero) {
				Marshal.FreeHGlobal(this.tweakKeyObject);
				this.tweakKeyObject = IntPtr.Zero;
			}
		}
		private CipherMode cipherMode;
		private PaddingMode paddingMode;
		/// <summary>
		/// Holds the IV for chaining modes and the running counter in counter mode; null in ECB.
		/// </summary>
		private byte[] ivBuffer;
		private int ivLength;
		/// <summary>
		/// Bytes per step: 16, or feedbackSize / 8 in CFB.
		/// </summary>
		private int blockSize = 16;
		private IntPtr algorithmHandle = IntPtr.Zero;
		private IntPtr keyHandle = IntPtr.Zero;
		private IntPtr keyObject = IntPtr.Zero;
		/// <summary>
		/// Set only on the software XTS path.
		/// </summary>
		private IntPtr tweakKeyHandle = IntPtr.Zero;
		private IntPtr tweakKeyObject = IntPtr.Zero;
		/// <summary>
		/// Current counter-mode keystream block; regenerated whenever counterOffset is 0.
		/// </summary>
		private byte[] keyStream = new byte[16];
		/// <summary>
		/// Bytes of keyStream already used, from 0 to 15.
		/// </summary>
		private int counterOffset = 0;
		/// <summary>
		/// Next XTS sector, advanced by ProcessData after each call.
		/// </summary>
		private long sectorNumber;
		/// <summary>
		/// XTS data unit size in bytes; 512 when Initialize selects XTS.
		/// </summary>
		private int dataUnitSize;
	}
}
