/*
 * Runs AES through the CNG API via the BCryptNative wrappers: CBC, ECB and CFB use CNG's own
 * chaining, while CTR and XTS are built partly in managed code. Initialize opens an AES provider,
 * sets its chaining mode and imports a key blob, or hands XTS keys to SetKey. Encrypt and Decrypt
 * then pass whole blocks to CNG and add or strip padding on the final call. CTR runs in
 * ProcessCTR, which ECB-encrypts a counter block and XORs it into the data, keeping unused
 * keystream between calls. XTS goes to ProcessXts, which uses the native XTS-AES provider when the
 * static constructor found one and otherwise derives tweaks with a second ECB key; Close or the
 * finalizer frees every handle.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Text;

using nsoftware.Sys.Internal.Public; // General static helpers and constants

namespace CloudStorage2 {
	/// <summary>
	/// AES cipher on top of CNG. Supports CBC, ECB, CFB, CTR and XTS modes. If XTS-AES is not
	/// available from CNG, XTS is computed with two AES keys in ECB mode.
	/// </summary>
	internal sealed class CngCipher {
		/// <summary>
		/// CipherMode defines no members with these values, so they act here as private tags for
		/// CTR and XTS, stored in m_mode and compared against it.
		/// </summary>
		private const CipherMode CtrMode = (CipherMode)6;
		private const CipherMode XtsMode = (CipherMode)7;
		/// <summary>
		/// Compared with the status returned when the CFB message block length is set, to tell an
		/// unsupported feedback size apart from other failures.
		/// </summary>
		private const int STATUS_NOT_SUPPORTED = -1073741637;

		private CipherMode m_mode;
		private PaddingMode m_padding;
		private nint m_algorithm = IntPtr.Zero;
		private nint m_key = IntPtr.Zero;
		private nint m_key_object = IntPtr.Zero;
		private nint m_xts_key = IntPtr.Zero;
		private nint m_xts_key_object = IntPtr.Zero;
		/// <summary>
		/// Holds the current encrypted counter block, the keystream; m_ctr_iv_bcount is how many of
		/// its 16 bytes are used up. Zero means a fresh block must be computed, and both persist
		/// across calls so CTR data can be split at any byte.
		/// </summary>
		private byte[] m_ctr_encrypted_iv = new byte[16];
		private int m_ctr_iv_bcount = 0;
		/// <summary>
		/// 16-byte IV, or the counter in CTR mode; null with length 0 for ECB.
		/// </summary>
		private byte[] m_iv;
		private int m_iv_length;
		/// <summary>
		/// Sector number for XTS: SetStreamPosition sets it, each XTS call starts its tweaks from
		/// it, and the call then advances it by the whole sections it processed.
		/// </summary>
		private long m_counter;
		/// <summary>
		/// XTS section size in bytes; ProcessXts starts a fresh tweak every m_blockLength / 16
		/// blocks and divides the byte count by it to advance m_counter.
		/// </summary>
		private int m_blockLength;
		/// <summary>
		/// CFB feedback size in bytes, otherwise 16. GetBlockSize returns it, Decrypt requires
		/// input lengths to be multiples of it, and Encrypt's output-size check uses it.
		/// </summary>
		private int m_ctr_bytes = 16;
		
		public static bool SupportsFullBlockCfb = false;
		private static bool m_xts_supported = false;
		
		/// <summary>
		/// Probes the provider once per process. XTS support means XTS-AES opened with status 0.
		/// Full-block CFB support means an AES provider in CFB mode accepted a 16-byte message
		/// block length. Both probe handles are closed afterwards.
		/// </summary>
		static CngCipher() {
			nint p = IntPtr.Zero;
			int status;
			
			status = BCryptNative.AlgOpen(out p, "XTS-AES", null, 0);
			
			m_xts_supported = status == 0;
			
			if (p != IntPtr.Zero) {
				BCryptNative.CloseAlg(p, 0);
				p = IntPtr.Zero;
			}
			
			BCryptNative.AlgOpen(out p, "AES", null, 0);
			
			BCryptNative.Set(p, BCryptNative.BCRYPT_CHAINING_MODE, Encoding.Unicode.GetBytes(BCryptNative.BCRYPT_CHAIN_MODE_CFB));
			
			status = BCryptNative.SetProperty(p, BCryptNative.BCRYPT_MESSAGE_BLOCK_LENGTH, BitConverter.GetBytes(16), 0);
			
			SupportsFullBlockCfb = status == 0;
			
			if (p != IntPtr.Zero) {
				BCryptNative.CloseAlg(p, 0);
				p = IntPtr.Zero;
			}
		}
		
		/// <summary>
		/// Frees the unmanaged key buffers and CNG handles if Close was never called.
		/// </summary>
		~CngCipher() {
			Dispose(false);
		}
		
		/// <summary>
		/// Must precede any Encrypt or Decrypt. For modes other than ECB and XTS, iv is copied into
		/// a 16-byte buffer: a shorter IV leaves the rest zero, and a longer one makes BlockCopy
		/// throw.
		/// </summary>
		public void Initialize(byte[] key, byte[] iv, bool encrypt, CipherMode mode, PaddingMode padding, int feedback) {
			int status = 0;
			
			m_padding = padding;
			m_mode = mode;
			
			// XTS takes the whole key in SetKey with a default section size of 512 bytes;
			// SetMessageBlockLength can change it later.
			if (m_mode == XtsMode) {
				SetKey(key, 512);
			} else {
				if (mode == CipherMode.ECB) {
					m_iv = null;
					m_iv_length = 0;
				} else {
					m_iv = new byte[16];
					m_iv_length = 16;
					Buffer.BlockCopy(iv, 0, m_iv, 0, iv.Length);
				}
				
				status = BCryptNative.AlgOpen(out m_algorithm, "AES", null, 0);
				
				if (status != 0) throw new CodecException(1003, "Cannot open AES algorithm provider.");
				
				byte[] mode_bytes;
				if (mode == CipherMode.CBC) mode_bytes = Encoding.Unicode.GetBytes(BCryptNative.BCRYPT_CHAIN_MODE_CBC);
				else if (mode == CipherMode.ECB) mode_bytes = Encoding.Unicode.GetBytes(BCryptNative.BCRYPT_CHAIN_MODE_ECB);
				else if (mode == CipherMode.CFB) mode_bytes = Encoding.Unicode.GetBytes(BCryptNative.BCRYPT_CHAIN_MODE_CFB);
				else if (mode == CtrMode) mode_bytes = Encoding.Unicode.GetBytes(BCryptNative.BCRYPT_CHAIN_MODE_ECB);
				else throw new CodecException(1001, "Invalid cipher mode.");
				
				BCryptNative.Set(m_algorithm, BCryptNative.BCRYPT_CHAINING_MODE, mode_bytes);
				
				if (mode == CipherMode.CFB) {
					// Feedback is given in bits: 8 becomes 1 byte (CFB8) and 128 becomes 16. If
					// the provider reports the size as unsupported, only 16 raises an error; other
					// sizes carry on.
					m_ctr_bytes = feedback / 8;
					byte[] feedback_bytes = BitConverter.GetBytes(m_ctr_bytes);
					status = BCryptNative.SetProperty(m_algorithm, BCryptNative.BCRYPT_MESSAGE_BLOCK_LENGTH, feedback_bytes, 0);
					
					if (status == STATUS_NOT_SUPPORTED) {
						if (m_ctr_bytes == 16) throw new CodecException(1001, "CFB 128 cipher mode is not supported.");
					} else if (status != 0) {
						throw new CodecException(1001, "Failed to set cipher mode. Error code: " + status.ToString());
					}
				} else {
					m_ctr_bytes = 16;
				}
				
				int key_size;
				byte[] key_size_bytes;
				
				// Frees any key from an earlier Initialize before new key memory is allocated.
				DestroyKeyHandles();
				
				// CNG reports how much memory a key object needs. That buffer is handed to
				// ImportKey and must stay allocated as long as m_key exists; DestroyKeyHandles
				// frees it.
				key_size_bytes = BCryptNative.GetProperty(m_algorithm, BCryptNative.BCRYPT_OBJECT_LENGTH);
				key_size = BitConverter.ToInt32(key_size_bytes, 0);
				
				m_key_object = Marshal.AllocHGlobal(key_size);
				
				// Blob layout: magic, then a 4-byte version, a 4-byte key length and the raw key.
				// For a 16-byte key that is the magic's length plus 24 bytes.
				byte[] key_blob = new byte[BCryptNative.BCRYPT_KEY_DATA_BLOB_MAGIC.Length + 4 + 4 + key.Length];
				int key_blob_tracker = 0;
				
				Buffer.BlockCopy(BCryptNative.BCRYPT_KEY_DATA_BLOB_MAGIC, 0, key_blob, key_blob_tracker, BCryptNative.BCRYPT_KEY_DATA_BLOB_MAGIC.Length);
				key_blob_tracker += BCryptNative.BCRYPT_KEY_DATA_BLOB_MAGIC.Length;
				// Writes version 1 little-endian: the low byte is set here and the other three
				// stay zero from array creation.
				key_blob[key_blob_tracker] = 0x1;
				key_blob_tracker += 4;
				
				byte[] key_length_size = BitConverter.GetBytes(key.Length);
				Buffer.BlockCopy(key_length_size, 0, key_blob, key_blob_tracker, 4);
				key_blob_tracker += 4;
				
				Buffer.BlockCopy(key, 0, key_blob, key_blob_tracker, key.Length);

				status = (int)BCryptNative.ImportKey(m_algorithm, IntPtr.Zero, BCryptNative.AesBlob, out m_key, m_key_object, key_size, key_blob, key_blob.Length, 0);
				
				if (status != 0) {
					throw new CodecException(1004, "Cannot import key. Error code: " + status.ToString());
				}
			}
		}
		
		/// <summary>
		/// Switches this object to XTS and installs the key. With native XTS-AES, the whole key
		/// goes to the provider and sectionSize becomes its message block length. Otherwise the key
		/// is split in half: the first half becomes m_key for data blocks and the second m_xts_key
		/// for tweaks, so a 64-byte key gives two 32-byte AES keys.
		/// </summary>
		public void SetKey(byte[] key, int sectionSize) {
			int status;
			DestroyKeyHandles();

			m_mode = XtsMode;
			m_blockLength = sectionSize;
			
			if (m_xts_supported) {
				status = BCryptNative.AlgOpen(out m_algorithm, "XTS-AES", null, 0);
				if (status != 0) throw new CodecException(1003, "Cannot open XTS-AES algorithm provider.");
				status = BCryptNative.GenerateSymmetricKey(m_algorithm, out m_key, (byte[])null, 0, key, key.Length, 0);
				if (status != 0) throw new CodecException(1004, "Failed to generate symmetric key.");
				// Set the chunk size we will be using for data block.
				byte[] block_size_bytes = BitConverter.GetBytes(sectionSize);
				status = BCryptNative.Set(m_key, BCryptNative.BCRYPT_MESSAGE_BLOCK_LENGTH, block_size_bytes, block_size_bytes.Length, 0);
				if (status != 0) throw new CodecException(1005, "Failed to set MessageBlockLength property.");
				return;
			}
			
			// Fall back to using two AES keys in ECB mode.
			byte[] key1 = StringUtil.SubBytes(key, 0, key.Length / 2);
			byte[] key2 = StringUtil.SubBytes(key, key.Length / 2, key.Length / 2);

			status = BCryptNative.AlgOpen(out m_algorithm, "AES", null, 0);
			
			if (status != 0) throw new CodecException(1003, "Cannot open AES algorithm provider.");
			
			BCryptNative.Set(m_algorithm, BCryptNative.BCRYPT_CHAINING_MODE, Encoding.Unicode.GetBytes(BCryptNative.BCRYPT_CHAIN_MODE_ECB));
			
			// Both fallback keys come from the same provider, so one object size serves both
			// buffers; each key still gets its own buffer.
			int key_size = BitConverter.ToInt32(BCryptNative.GetProperty(m_algorithm, BCryptNative.BCRYPT_OBJECT_LENGTH), 0);
			m_key_object = Marshal.AllocHGlobal(key_size);
			
			ByteBuffer3 buffer = new ByteBuffer3();
			
			buffer.Append(BCryptNative.BCRYPT_KEY_DATA_BLOB_MAGIC);
			buffer.Append(new byte[]{0x1, 0x0, 0x0, 0x0});
			buffer.Append(BitConverter.GetBytes(key1.Length), 0, 4);
			buffer.Append(key1, 0, key1.Length);
				
			status = (int)BCryptNative.ImportKey(m_algorithm, IntPtr.Zero, BCryptNative.AesBlob, out m_key, m_key_object, key_size,
				buffer.GetBytes(), buffer.GetLength(), 0);

			if (status != 0) {
				throw new CodecException(1004, "Cannot import key. Error code: " + status.ToString());
			}
			
			m_xts_key_object = Marshal.AllocHGlobal(key_size);
			
			ByteBuffer3 xts_buffer = new ByteBuffer3();
				
			xts_buffer.Append(BCryptNative.BCRYPT_KEY_DATA_BLOB_MAGIC);
			xts_buffer.Append(new byte[]{0x1, 0x0, 0x0, 0x0});
			xts_buffer.Append(BitConverter.GetBytes(key2.Length), 0, 4);
			xts_buffer.Append(key2, 0, key2.Length);
				
			status = (int)BCryptNative.ImportKey(m_algorithm, IntPtr.Zero, BCryptNative.AesBlob, out m_xts_key, m_xts_key_object, key_size,
				xts_buffer.GetBytes(), xts_buffer.GetLength(), 0);

			if (status != 0) {
				throw new CodecException(1004, "Cannot import key. Error code: " + status.ToString());
			}
		}
		
		/// <summary>
		/// The accessors below let a wrapping transform inspect the mode, the padding and the CFB
		/// block size.
		/// </summary>
		public CipherMode GetCipherMode() {
			return m_mode;
		}
		
		public PaddingMode GetPaddingMode() {
			return m_padding;
		}

		/// <summary>
		/// Returns the CFB feedback size in bytes, or 16 for every other mode.
		/// </summary>
		public int GetBlockSize() {
			return m_ctr_bytes;
		}
		
		/// <summary>
		/// XTS uses ProcessXts from the current sector, and unpadded CTR accepts any length through
		/// ProcessCTR. Otherwise non-final calls must be whole 16-byte blocks. On a padded final
		/// call, a 20-byte input encrypts 16 bytes, then pads the 4-byte tail to a block and
		/// returns 32. A 32-byte input gets a full extra pad block and returns 48.
		/// </summary>
		public int Encrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset, bool final) {
			if (m_mode == XtsMode) return ProcessXts(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, m_counter, true, final);
			
			bool ctr = m_mode == CtrMode;
			
			if (ctr && m_padding == PaddingMode.None) {
				return ProcessCTR(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
			}
			
			int status = 0;
			
			int left_over = 0;
			
			// With CFB8 and no padding, every length is whole, so no tail is held back.
			if (m_padding == PaddingMode.None && m_ctr_bytes == 1) {
				left_over = 0;
			} else {
				left_over = inputCount % 16;
			}
			
			if (final) {
				if (left_over > 0 && m_padding == PaddingMode.None && !ctr)
					throw new CodecException(1002, "Length is not a multiple of InputBlockSize and Padding is set to None.");
				// Needs room for the whole blocks plus one m_ctr_bytes block for the padded tail.
				if (m_padding != PaddingMode.None && outputBuffer.Length - outputOffset < (inputCount + m_ctr_bytes) - left_over)
					throw new CodecException(1005, "The output buffer is too small.");
			} else {
				if (left_over > 0)
					throw new CodecException(1005, "Length must be a multiple of InputBlockSize.");
			}
			
			int bytesProcessed = 0, amount_encrypted = 0;
			int remaining = inputCount - left_over;
			
			byte[] sb_in = inputBuffer;
			byte[] sb_out = outputBuffer;
			
			// Repeats until CNG has taken all the whole-block bytes, moving both offsets forward
			// by the amount it reports.
			while (remaining > bytesProcessed) {
				remaining = inputCount - left_over - bytesProcessed;
				
				if (ctr) {
					// Process as CTR mode.
					amount_encrypted = ProcessCTR(inputBuffer, inputOffset, remaining, outputBuffer, outputOffset);
				} else {
					// The CNG wrapper takes arrays without an offset, so data at a nonzero offset
					// is copied into a temporary array. At offset 0 the caller's arrays are used
					// directly.
					if (inputOffset > 0) {
						sb_in = new byte[remaining];
						Array.Copy(inputBuffer, inputOffset, sb_in, 0, sb_in.Length);
					}

					if (outputOffset > 0) sb_out = new byte[remaining];

					status = BCryptNative.Encrypt(m_key, sb_in, remaining, IntPtr.Zero, m_iv, m_iv_length, sb_out, sb_out.Length, out amount_encrypted, 0);

					if (status != 0) {
						throw new CodecException(1005, "Encrypt Error: " + status.ToString());
					}
				
					if (outputOffset > 0) Array.Copy(sb_out, 0, outputBuffer, outputOffset, amount_encrypted); 
				}
				
				bytesProcessed += amount_encrypted;
				inputOffset += amount_encrypted;
				outputOffset += amount_encrypted;
			}
			
			// Need to pad if the last chunk < 16.
			if (final && m_padding != PaddingMode.None) {
				// The tail of left_over bytes goes into a zeroed 16-byte block; AddPadding fills
				// bytes left_over through 15, and the block is encrypted in place.
				sb_in = new byte[16];
				Array.Copy(inputBuffer, inputOffset, sb_in, 0, left_over);
				CngSymmetricAlgorithm.AddPadding(sb_in, left_over, 16 - left_over, m_padding);
				
				if (ctr) {
					// Works in place because ProcessCTR reads each byte before it writes the same
					// index.
					amount_encrypted = ProcessCTR(sb_in, 0, sb_in.Length, sb_in, 0);
				} else {
					status = BCryptNative.Encrypt(m_key, sb_in, sb_in.Length, IntPtr.Zero, m_iv, m_iv_length, sb_in, sb_in.Length, out amount_encrypted, 0);
					
					if (status != 0) {
						throw new CodecException(1005, "Encrypt Error: " + status.ToString());
					}
				}
				
				Array.Copy(sb_in, 0, outputBuffer, outputOffset, amount_encrypted); 
				bytesProcessed += amount_encrypted;
			}

			return bytesProcessed;
		}
		
		/// <summary>
		/// Input must be a multiple of m_ctr_bytes: 16 for CBC, ECB and padded CTR, and the
		/// feedback size for CFB. On a padded final call, the decrypted bytes lose their padding in
		/// place and the shorter length is returned.
		/// </summary>
		public int Decrypt(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset, bool final) {
			if (m_mode == XtsMode) return ProcessXts(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, m_counter, false, final);
			
			if (inputCount == 0) return 0;
			
			bool ctr = m_mode == CtrMode;
			
			if (ctr && m_padding == PaddingMode.None) {
				return ProcessCTR(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
			}
			
			int status = 0;

			// Only checks that one block of output space remains after outputOffset.
			if (final && outputBuffer.Length - outputOffset < (m_ctr_bytes))
				throw new CodecException(1005, "The output buffer is too small.");
			if (inputCount % m_ctr_bytes > 0)
				throw new CodecException(1005, "Length must be a multiple of InputBlockSize.");

			int bytesProcessed = 0, amount_encrypted = 0;
			int remaining = inputCount;
			
			byte[] sb_in = inputBuffer;
			byte[] sb_out = outputBuffer;
			while (remaining > bytesProcessed) {
				remaining = inputCount - bytesProcessed;
				
				if (ctr) {
					// Process as CTR mode.
					amount_encrypted = ProcessCTR(inputBuffer, inputOffset, remaining, outputBuffer, outputOffset + bytesProcessed);
				} else {
					if (inputOffset > 0) {
						sb_in = new byte[remaining];
						Array.Copy(inputBuffer, inputOffset, sb_in, 0, sb_in.Length);
					}

					if (outputOffset > 0) sb_out = new byte[remaining];

					status = BCryptNative.Decrypt(m_key, sb_in, remaining, IntPtr.Zero, m_iv, m_iv_length, sb_out, sb_out.Length, out amount_encrypted, 0);

					if (status != 0) {
						throw new CodecException(1005, "Decrypt Error: " + status.ToString());
					}
				
					if (outputOffset > 0) Array.Copy(sb_out, 0, outputBuffer, outputOffset + bytesProcessed, amount_encrypted); 
				}

				bytesProcessed += amount_encrypted;
				inputOffset += amount_encrypted;
			}
			
			// Padding
			if (final && m_padding != PaddingMode.None) {
				// RemovePadding returns the unpadded plaintext as a new array, which is copied
				// back over the start of the output.
				sb_out = CngSymmetricAlgorithm.RemovePadding(outputBuffer, outputOffset, bytesProcessed, m_padding);
				Array.Copy(sb_out, 0, outputBuffer, outputOffset, sb_out.Length); 
				bytesProcessed = sb_out.Length;
			}

			return bytesProcessed;
		}
		
		/// <summary>
		/// Processes data in CTR mode by encrypting the counter block with the AES key and
		/// XORing the result into the data.
		/// </summary>
		private int ProcessCTR(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			int bytesProcessed = 0;
			
			while (inputCount > 0) {
				if (m_ctr_iv_bcount == 0) {
					// Calculate next CTR block.
					int encrypted = 0;
					// Encrypts a copy so m_iv keeps the counter value that IncrementCounter
					// advances.
					Array.Copy(m_iv, 0, m_ctr_encrypted_iv, 0, 16);
					
					int status = BCryptNative.Encrypt(m_key, m_ctr_encrypted_iv, 16, IntPtr.Zero, null, 0, m_ctr_encrypted_iv, 16, out encrypted, 0);
					
					if (status != 0) {
						throw new CodecException(1005, "ProcessCTR Error: " + status.ToString());
					}
				}
				
				int start = m_ctr_iv_bcount;
				int len = 16 - start;
				
				// The data ends inside this keystream block, so the block is kept and its position
				// recorded for the next call.
				if (len > inputCount) {
					len = inputCount;
					m_ctr_iv_bcount += len;
				} else {
					IncrementCounter(m_iv, 1);
					m_ctr_iv_bcount = 0;
				}
				
				int last = start + len;
				
				for (int i = start; i < last; i++) {
					outputBuffer[outputOffset++] = (byte)(m_ctr_encrypted_iv[i] ^ inputBuffer[inputOffset++]);
				}
				
				inputCount -= len;
				bytesProcessed += len;
			}

			return bytesProcessed;
		}
		
		/// <summary>
		/// Adds amount to a big-endian counter, with the last byte least significant. Adding 1 to
		/// 00 FF gives 01 00. Adding 0x1FF to 00 01 gives 02 00: the low byte sum 0x100 stores 00
		/// and carries into the shifted amount, which becomes 2. Adding 1 when every byte is FF
		/// wraps to all zero.
		/// </summary>
		private void IncrementCounter(byte[] counter, int amount) {
			if (amount == 1) {
				for (int i = counter.Length - 1; i >= 0; i--) {
					if ((counter[i] & 0xFF) == 0xFF) {
						counter[i] = 0;
					} else {
						counter[i]++;
						break;
					}
				}
			} else {
				for (int i = counter.Length - 1; i >= 0; i--) {
					int v = amount & 0xFF;
					amount >>= 8;
					int b1 = (int)counter[i];
					if (b1 + v > 255) {
						counter[i] = (byte)((b1 + v) & 0xFF);
						amount += 1;
					} else {
						// Now add this to the current byte
						counter[i] = (byte)(counter[i] + v);
						if (amount == 0) {
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the sector number the next XTS call starts from.
		/// </summary>
		public void SetStreamPosition(long counter) {
			m_counter = counter;
		}
		
		/// <summary>
		/// Changes the XTS section size. With native XTS-AES, the new size is also set on m_key, so
		/// SetKey must come first. In the fallback, a value under 16 makes m_blockLength / 16 zero
		/// and the modulo in ProcessXts throws.
		/// </summary>
		public void SetMessageBlockLength(int blockLength) {
			m_blockLength = blockLength;
			
			if (m_xts_supported) {
				// Set the chunk size we will be using for data block.
				byte[] block_size_bytes = BitConverter.GetBytes(blockLength);
				int status = BCryptNative.Set(m_key, BCryptNative.BCRYPT_MESSAGE_BLOCK_LENGTH, block_size_bytes, block_size_bytes.Length, 0);
				if (status != 0) throw new CodecException(1005, "Failed to set MessageBlockLength property.");
			}
		}
		
		/// <summary>
		/// Returns bytes processed. For whole sections that equals inputCount; it is also used to
		/// advance m_counter. Input under one 16-byte block is rejected.
		/// </summary>
		public int ProcessXts(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset, long counter, bool encrypt, bool final) {
			if (inputCount == 0) return 0;
			
			if (inputCount < 16) throw new CodecException(1005, "Invalid Input.");
			
			int bytesProcessed = 0;
			byte[] sb_in = inputBuffer;
			byte[] sb_out = outputBuffer;
			
			if (inputOffset > 0) {
				sb_in = new byte[inputCount];
				Array.Copy(inputBuffer, inputOffset, sb_in, 0, sb_in.Length);
			}
			
			if (outputOffset > 0) {
				sb_out = new byte[inputCount];
			}
			
			if (m_xts_supported) {
				// The native provider takes the sector number as the IV: 8 bytes in machine byte
				// order.
				byte[] counter_bytes = BitConverter.GetBytes(counter);
				int status;
				
				if (encrypt) {
					status = BCryptNative.Encrypt(m_key, sb_in, inputCount, IntPtr.Zero, counter_bytes, counter_bytes.Length, sb_out, inputCount, out bytesProcessed, 0);
				} else {
					status = BCryptNative.Decrypt(m_key, sb_in, inputCount, IntPtr.Zero, counter_bytes, counter_bytes.Length, sb_out, inputCount, out bytesProcessed, 0);
				}

				if (status != 0) {
					throw new CodecException(1005, "Encrypt Error: " + status.ToString());
				}
				
				if (outputOffset > 0) Array.Copy(sb_out, 0, outputBuffer, outputOffset, inputCount);
				
				// Advances by whole sections only: 1040 bytes with 512-byte sections adds 2.
				m_counter += bytesProcessed / m_blockLength;
				return bytesProcessed;	
			}
			
			long current_counter = counter;
			int status2 = 0;
			int i = 0;
			int bytes = 0;
			
			int block_count = inputCount / 16;
			int remainder = inputCount % 16;
			
			if (remainder > 0 && !final) throw new CodecException(1005, "Length is not a multiple of InputBlockSize.");
			
			// With a partial tail, the last full block is held back for ciphertext stealing. For
			// 40 bytes, block_count is 2, remainder 8 and len_minus 1, so block 0 is processed
			// normally while block 1 and the 8-byte tail are handled together.
			int len_minus = remainder == 0 ? block_count : block_count - 1;
			
			byte[] tweak = new byte[16];
			// One tweak per block, rounded up: 40 bytes give 48.
			byte[] tweaks = new byte[(inputCount + 16 - 1) / 16 * 16];
			
			// Encrypt the sector counter using the xts key to get the tweaks.
			for (i = 0; i < block_count || i == 0; i++) {
				if (i % (m_blockLength / 16) == 0) {
					Array.Clear(tweak, 0, 16);
					StringUtil.CopyLong(current_counter++, tweak, 0, 8);
					status2 = BCryptNative.Encrypt(m_xts_key, tweak, tweak.Length, IntPtr.Zero, null, 0, tweak, tweak.Length, out bytes, 0);
					if (status2 != 0) throw new CodecException(1005, "Encrypt Error: " + status2.ToString());
				}
				
				Array.Copy(tweak, 0, tweaks, i * 16, 16);
				
				Multiple(tweak);
			}
			
			// After the loop, tweak already holds the next value, which becomes the tweak of the
			// partial final block.
			if (remainder > 0) {
				Array.Copy(tweak, 0, tweaks, i * 16, 16);
			}
			
			for (i = 0; i < len_minus; i++) {
				int offset = i * 16;
				sb_out[offset] = (byte)(sb_in[offset] ^ tweaks[offset]);
				sb_out[1 + offset] = (byte)(sb_in[1 + offset] ^ tweaks[1 + offset]);
				sb_out[2 + offset] = (byte)(sb_in[2 + offset] ^ tweaks[2 + offset]);
				sb_out[3 + offset] = (byte)(sb_in[3 + offset] ^ tweaks[3 + offset]);
				sb_out[4 + offset] = (byte)(sb_in[4 + offset] ^ tweaks[4 + offset]);
				sb_out[5 + offset] = (byte)(sb_in[5 + offset] ^ tweaks[5 + offset]);
				sb_out[6 + offset] = (byte)(sb_in[6 + offset] ^ tweaks[6 + offset]);
				sb_out[7 + offset] = (byte)(sb_in[7 + offset] ^ tweaks[7 + offset]);
				sb_out[8 + offset] = (byte)(sb_in[8 + offset] ^ tweaks[8 + offset]);
				sb_out[9 + offset] = (byte)(sb_in[9 + offset] ^ tweaks[9 + offset]);
				sb_out[10 + offset] = (byte)(sb_in[10 + offset] ^ tweaks[10 + offset]);
				sb_out[11 + offset] = (byte)(sb_in[11 + offset] ^ tweaks[11 + offset]);
				sb_out[12 + offset] = (byte)(sb_in[12 + offset] ^ tweaks[12 + offset]);
				sb_out[13 + offset] = (byte)(sb_in[13 + offset] ^ tweaks[13 + offset]);
				sb_out[14 + offset] = (byte)(sb_in[14 + offset] ^ tweaks[14 + offset]);
				sb_out[15 + offset] = (byte)(sb_in[15 + offset] ^ tweaks[15 + offset]);
			}
			
			// ECB handles each block on its own, so every masked block is encrypted or decrypted
			// in one call, between two tweak XORs.
			if (encrypt) {
				status2 = BCryptNative.Encrypt(m_key, sb_out, len_minus * 16, IntPtr.Zero, null, 0, sb_out, len_minus * 16, out bytes, 0);
			} else {
				status2 = BCryptNative.Decrypt(m_key, sb_out, len_minus * 16, IntPtr.Zero, null, 0, sb_out, len_minus * 16, out bytes, 0);
			}
			
			if (status2 != 0) throw new CodecException(1005, "Encrypt Error: " + status2.ToString());
			
			bytesProcessed += bytes;
			
			for (i = 0; i < len_minus; i++) {
				int offset = i * 16;
				sb_out[offset] ^= tweaks[offset];
				sb_out[1 + offset] ^= tweaks[1 + offset];
				sb_out[2 + offset] ^= tweaks[2 + offset];
				sb_out[3 + offset] ^= tweaks[3 + offset];
				sb_out[4 + offset] ^= tweaks[4 + offset];
				sb_out[5 + offset] ^= tweaks[5 + offset];
				sb_out[6 + offset] ^= tweaks[6 + offset];
				sb_out[7 + offset] ^= tweaks[7 + offset];
				sb_out[8 + offset] ^= tweaks[8 + offset];
				sb_out[9 + offset] ^= tweaks[9 + offset];
				sb_out[10 + offset] ^= tweaks[10 + offset];
				sb_out[11 + offset] ^= tweaks[11 + offset];
				sb_out[12 + offset] ^= tweaks[12 + offset];
				sb_out[13 + offset] ^= tweaks[13 + offset];
				sb_out[14 + offset] ^= tweaks[14 + offset];
				sb_out[15 + offset] ^= tweaks[15 + offset];
			}
			
			if (remainder != 0) {
				byte[] cc = new byte[16];
				int offset_me;
				int offset_cc;

				// Encryption uses the earlier tweak on the last full block and the later one on
				// the stolen block. Decryption reverses this, because that ciphertext block was
				// produced with the later tweak.
				if (encrypt) {
					offset_me = len_minus * 16;
					offset_cc = (len_minus + 1) * 16;
				} else {
					offset_cc = len_minus * 16;
					offset_me = (len_minus + 1) * 16;
				}
				
				for (i = 0; i < 16; i++) {
					sb_out[i + len_minus * 16] = (byte)(sb_in[i + len_minus * 16] ^ tweaks[i + offset_me]);
				}
				
				Array.Copy(sb_out, len_minus * 16, cc, 0, 16);

				if (encrypt) {
					status2 = BCryptNative.Encrypt(m_key, cc, 16, IntPtr.Zero, null, 0, cc, cc.Length, out bytes, 0);
				} else {
					status2 = BCryptNative.Decrypt(m_key, cc, 16, IntPtr.Zero, null, 0, cc, cc.Length, out bytes, 0);
				}
								
				if (status2 != 0) throw new CodecException(1005, "Encrypt Error: " + status2.ToString());
				bytesProcessed += bytes;
				
				for (i = 0; i < 16; i++) {
					sb_out[i + len_minus * 16] = (byte)(cc[i] ^ tweaks[i + offset_me]);
				}
				
				// cc is reused as the final block: the input tail plus the bytes of cc's result
				// that the short tail does not replace.
				byte[] last_m = cc;
				
				for (i = 0; i < remainder; i++) {
					last_m[i] = sb_in[i + (len_minus + 1) * 16];
					// The short final output takes the first remainder bytes of the processed full
					// block.
					sb_out[i + (len_minus + 1) * 16] = sb_out[i + len_minus * 16];
				}
				
				for (i = remainder; i < 16; i++) {
					last_m[i] = sb_out[i + len_minus * 16];
				}
				
				for (i  = 0; i < 16; i++) {
					last_m[i] ^= tweaks[i + offset_cc];
				}
				
				if (encrypt) {
					status2 = BCryptNative.Encrypt(m_key, last_m, 16, IntPtr.Zero, null, 0, last_m, 16, out bytes, 0);
				} else {
					status2 = BCryptNative.Decrypt(m_key, last_m, 16, IntPtr.Zero, null, 0, last_m, 16, out bytes, 0);
				}
				if (status2 != 0) throw new CodecException(1005, "Encrypt Error: " + status2.ToString());
				// Counts only the tail bytes, so the total is len_minus * 16 + 16 + remainder,
				// which is inputCount.
				bytesProcessed += remainder;
				
				for (i = 0; i < 16; i++) {
					sb_out[i + len_minus * 16] = (byte)(last_m[i] ^ tweaks[i + offset_cc]);
				}
			}
			
			m_counter += bytesProcessed / m_blockLength;
			
			if (outputOffset > 0) Array.Copy(sb_out, 0, outputBuffer, outputOffset, inputCount);
				
			return bytesProcessed;
		}
		
		private void Multiple(byte[] tweak) {
			// Multiplies the tweak by x in GF(2^128).
			SystemCrypto.Mul2(tweak);
		}

		/// <summary>
		/// Frees handles now and stops the finalizer from freeing them again.
		/// </summary>
		public void Close() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		private void Dispose(bool disposing) {
			DestroyKeyHandles();
			
			if (m_algorithm != IntPtr.Zero) {
				BCryptNative.CloseAlg(m_algorithm, 0);
				m_algorithm = IntPtr.Zero;
			}
		}
		
		/// <summary>
		/// Each key handle is destroyed before the key-object memory it lives in is freed. Each
		/// field is reset to zero, so repeat calls do nothing.
		/// </summary>
		private void DestroyKeyHandles() {
			if (m_key != IntPtr.Zero) {
				BCryptNative.DestroyKey(m_key);
				m_key = IntPtr.Zero;
			}
			
			if (m_key_object != IntPtr.Zero) {
				Marshal.FreeHGlobal(m_key_object);
				m_key_object = IntPtr.Zero;
			}
			
			if (m_xts_key != IntPtr.Zero) {
				BCryptNative.DestroyKey(m_xts_key);
				m_xts_key = IntPtr.Zero;
			}
			
			if (m_xts_key_object != IntPtr.Zero) {
				Marshal.FreeHGlobal(m_xts_key_object);
				m_xts_key_object = IntPtr.Zero;
			}
		}
	}
}
