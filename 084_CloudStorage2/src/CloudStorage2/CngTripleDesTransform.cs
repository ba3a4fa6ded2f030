/*
 * Wraps a native 3DES key behind a block-transform interface. Initialize makes the key 24 bytes
 * and records the mode and padding. It then opens the provider, sets the chaining mode (and the
 * feedback size for CFB), builds a key blob and imports it into an unmanaged buffer. EncryptBlocks
 * and DecryptBlocks pass whole blocks to native calls and apply or remove padding only on the
 * final call. The native handles and the key buffer are shared state that ReleaseKey and Dispose
 * free, and Initialize must run before either transform method.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
namespace CloudStorage2 {
	internal sealed class CngTripleDesTransform{
		/// <summary>
		/// Holds 8 bytes in every mode except ECB, where it is null; both transform methods pass
		/// this same array to each native call.
		/// </summary>
		private byte[] iv;
		private int ivLength;
		private CipherMode cipherMode;
		private PaddingMode paddingMode;
		/// <summary>
		/// Stays 8 in every mode except CFB, where Initialize sets it to the feedback size in
		/// bytes.
		/// </summary>
		private int blockSize = 8; //transform block size
		private IntPtr algorithmHandle = IntPtr.Zero;
		private IntPtr keyHandle = IntPtr.Zero;
		/// <summary>
		/// Unmanaged buffer sized from the length the provider reports, handed to the key import
		/// and freed by ReleaseKey.
		/// </summary>
		private IntPtr keyObject = IntPtr.Zero;
		~CngTripleDesTransform() {
			Dispose(false);
		}
		public void Initialize(byte[] rgbKey, byte[] rgbIV, bool eMode, CipherMode cm, PaddingMode pm, int bits){
			int rc = 0;
			this.paddingMode=pm;
			this.cipherMode=cm;
			// A 16-byte key K1||K2 becomes 24 bytes K1||K2||K1: bytes 0-15 are copied, then bytes
			// 0-7 again into positions 16-23. Keys of any other length pass through unchanged.
			if(rgbKey.Length==16) {
				byte[] sk=new byte[24];
				System.Array.Copy(rgbKey, 0, sk, 0, 16);
				System.Array.Copy(rgbKey, 0, sk, 16, 8);
				rgbKey=sk;
			}
			
			if(cm == CipherMode.ECB) {
				this.iv = null;
				this.ivLength=0;
			}
			else {
				this.iv=new byte[8];
				this.ivLength=8;
				// rgbIV.Length is read here, so outside ECB a null IV fails before any native
				// call.
				ThreadWaiter.CopyArray(rgbIV, 0, this.iv, 0, rgbIV.Length);
			}
			// Any nonzero status counts as failure and is raised as error 1003.
			rc = NativeCng.D(out algorithmHandle, "3DES", null, 0);
			if(rc!=0) {
				throw new CryptoException(1003, "Cannot open 3DES algorithm provider.");
			}
			byte[] ciphermode;
			if(cm == CipherMode.CBC) {
				ciphermode= System.Text.Encoding.Unicode.GetBytes(NativeCng.osd);
			}
			else if(cm == CipherMode.ECB) {
				ciphermode=System.Text.Encoding.Unicode.GetBytes(NativeCng.F);
			}
			else if(cm == CipherMode.CFB) {
				ciphermode=System.Text.Encoding.Unicode.GetBytes(NativeCng.ose);
			}
			else if(cm == (CipherMode)6) {
				ciphermode=System.Text.Encoding.Unicode.GetBytes(NativeCng.F);
			}
			else {
				throw new CryptoException(1001, "Invalid cipher mode.");
			}
			NativeCng.D(this.algorithmHandle, NativeCng.osg, ciphermode);
			// The feedback size in bits becomes bytes (bits=8 gives blockSize 1, bits=64 gives 8),
			// and that count is sent as a 4-byte value.
			if(cm==CipherMode.CFB) {
				this.blockSize=bits/8;
				byte[] buffer=BitConverter.GetBytes(blockSize);
				rc = NativeCng.H(algorithmHandle, NativeCng.a, buffer, 0);
				// This status is fatal only when blockSize is 8; for any other size Initialize
				// continues with the computed blockSize.
				if(rc == -1073741637) {
					//STATUS_NOT_SUPPORTED
					if(blockSize==8) {
						throw new CryptoException(1001, "CFB 128 cipher mode is not supported.");
					}
				}
				else if(rc != 0) {
					throw new CryptoException(1001, "Failed to set cipher mode. Error code: "+rc.ToString());
				}
			}
			else {
				this.blockSize=8;
			}
			// Frees any key left by an earlier Initialize before a new key buffer is allocated.
			ReleaseKey();

			// The reported object size arrives as 4 bytes and is read as an Int32 to size the
			// unmanaged buffer.
			byte[] objectLen = NativeCng.H(algorithmHandle, NativeCng.c);
			int objectLength = BitConverter.ToInt32(objectLen, 0);
			this.keyObject = Marshal.AllocHGlobal(objectLength);
			
			//Key blob format:
			//  BCRYPT_KEY_DATA_BLOB_MAGIC KeyFormat (x4)
			//  KeyLength (x4)
			//  Key
			byte[] keyBlob = new byte[NativeCng.h.Length+4+4+rgbKey.Length];
			// For a 24-byte key the blob is the NativeCng.h header, then a 4-byte field whose
			// first byte is 1 and whose other bytes stay zero from array creation, then the length
			// 24 as 4 bytes, then the 24 key bytes.
			int offset=0;
			ThreadWaiter.CopyArray(NativeCng.h, 0, keyBlob, offset, NativeCng.h.Length);
			offset+=NativeCng.h.Length;
			keyBlob[offset]=0x01;
			offset+=4;
			byte[] skLen = BitConverter.GetBytes(rgbKey.Length);
			ThreadWaiter.CopyArray(skLen, 0, keyBlob, offset, 4);
			offset+=4;
			
			ThreadWaiter.CopyArray(rgbKey, 0, keyBlob, offset, rgbKey.Length);
			// keyObject and objectLength go in with the blob, so the key handle is tied to that
			// buffer; a nonzero status throws error 1004.
			rc = (int)NativeCng.o(algorithmHandle, IntPtr.Zero, NativeCng.osq, out keyHandle, this.keyObject, objectLength, keyBlob,keyBlob.Length,0);
			if(rc!=0) {
				throw new CryptoException(1004, "Cannot import key. Error code: "+rc.ToString());
			}
		}
		public CipherMode GetCipherMode() {
			return this.cipherMode;
		}
		public PaddingMode GetPaddingMode() {
			return this.paddingMode;
		}
		public int GetInputBlockSize() {
			return this.blockSize;
		}
		/// <summary>
		/// Returns the number of ciphertext bytes written at outputOffset. A non-final call accepts
		/// only multiples of 8 bytes; a padded final call adds one extra 8-byte block.
		/// </summary>
		public int EncryptBlocks(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset, bool isFinal) {
			int rc = 0;
			int totalNumBytesAvailable;
			if(paddingMode==PaddingMode.None&&blockSize==1) {
				// a one-byte block without padding leaves no partial block
				totalNumBytesAvailable=0;
			}
			else {
				// Counts the trailing bytes past the last whole 8-byte block: inputCount 20 gives
				// 4, leaving 16 bytes of content.
				totalNumBytesAvailable=inputCount%8;
			}
			if(isFinal) {
				if(totalNumBytesAvailable>0&&paddingMode==PaddingMode.None) {
					throw new CryptoException(1002, "Length is not a multiple of InputBlockSize and Padding is set to None.");
				}
				else if(paddingMode!=PaddingMode.None&&outputBuffer.Length-outputOffset<inputCount+blockSize-totalNumBytesAvailable) {
					throw new CryptoException(1005, "The output buffer is too small.");
				}
			}
			else if(totalNumBytesAvailable>0) {
				throw new CryptoException(1005, "Length must be a multiple of InputBlockSize.");
			}
			int totalNumBytesProcessed=0;
			int numBytesProcessed = 0;
			int contentLen=inputCount-totalNumBytesAvailable;
			byte[] lastBlock;
			// The loop advances both offsets by the byte count the native call reports and
			// requests the rest until the content is consumed.
			while(contentLen>totalNumBytesProcessed) {
				contentLen=inputCount-totalNumBytesAvailable-totalNumBytesProcessed;
				byte[] curBlock;
				// A nonzero offset copies the input into a fresh array from that offset; at offset
				// 0 the caller's buffer goes straight in and contentLen limits the read.
				if(inputOffset>0) {
					curBlock=new byte[contentLen];
					System.Array.Copy(inputBuffer, inputOffset, curBlock, 0, curBlock.Length);
				}
				else {
					curBlock=inputBuffer;
				}
				// With a nonzero outputOffset the result lands in a temporary array and is copied
				// into place after the call.
				if(outputOffset>0) {
					lastBlock=new byte[contentLen];
				}
				else {
					lastBlock=outputBuffer;
				}
				
				rc = NativeCng.b(keyHandle, curBlock, contentLen, IntPtr.Zero, iv, this.ivLength, lastBlock, lastBlock.Length, out numBytesProcessed, 0);
				if(rc!=0) {
					throw new CryptoException(1005, "Encrypt Error: "+rc.ToString());
				}
				if(outputOffset>0) {
					System.Array.Copy(lastBlock, 0, outputBuffer, outputOffset, numBytesProcessed);
				}
				totalNumBytesProcessed+=numBytesProcessed;
				inputOffset+=numBytesProcessed;
				outputOffset+=numBytesProcessed;
			}
			if(isFinal && paddingMode!=PaddingMode.None) {
				// The n trailing bytes go into a fresh 8-byte block and AddPadding fills the other
				// 8 - n bytes, so 4 data bytes get 4 padding bytes and n = 0 gives a whole block
				// of padding.
				lastBlock=new byte[8];
				System.Array.Copy(inputBuffer, inputOffset, lastBlock, 0, totalNumBytesAvailable);
				PrimitiveSymmetricProvider.AddPadding(lastBlock, totalNumBytesAvailable, 8-totalNumBytesAvailable, paddingMode);
				// The padded block is encrypted in place with the same iv array and copied to
				// outputOffset, which the loop has already moved past the content.
				rc = NativeCng.b(keyHandle, lastBlock, lastBlock.Length, IntPtr.Zero, iv, this.ivLength, lastBlock, lastBlock.Length, out numBytesProcessed, 0);
				if(rc!=0) {
					throw new CryptoException(1005, "Encrypt Error: "+rc.ToString());
				}
				System.Array.Copy(lastBlock, 0, outputBuffer, outputOffset, numBytesProcessed);
				totalNumBytesProcessed+=numBytesProcessed;
			}
			return totalNumBytesProcessed;
		}
		/// <summary>
		/// Returns the plaintext bytes written; on a padded final call this is the length after
		/// RemovePadding.
		/// </summary>
		public int DecryptBlocks(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset, bool isFinal) {
			// Empty input returns 0 before any checks, even on a final call, so no padding is
			// removed.
			if(inputCount==0) {
				return 0;
			}
			int rc=0;
			if(isFinal && outputBuffer.Length - outputOffset < blockSize) {
				throw new CryptoException(1005, "The output buffer is too small.");
			}
			// Ciphertext must be whole blocks; for CFB with blockSize 1, input of any length
			// passes this check.
			if(inputCount%blockSize>0) {
				throw new CryptoException(1005, "Length must be a multiple of InputBlockSize.");
			}
			int totalNumBytesProcessed=0;
			int numBytesProcessed = 0;
			byte[] tinputBuffer;
			byte[] toutputBuffer;
			int tcontentLen = inputCount;
			while(tcontentLen>totalNumBytesProcessed) {
				tcontentLen = inputCount-totalNumBytesProcessed;
				if(inputOffset>0) {
					tinputBuffer=new byte[tcontentLen];
					System.Array.Copy(inputBuffer, inputOffset, tinputBuffer, 0, tinputBuffer.Length);
				}
				else {
					tinputBuffer=inputBuffer;
				}
				if(outputOffset>0) {
					toutputBuffer=new byte[tcontentLen];
				}
				else {
					toutputBuffer=outputBuffer;
				}
				rc = NativeCng.R(this.keyHandle, tinputBuffer, tcontentLen, IntPtr.Zero, this.iv, this.ivLength, toutputBuffer, toutputBuffer.Length, out numBytesProcessed, 0);
				if(rc!=0) {
					throw new CryptoException(1005, "Decrypt Error: "+rc.ToString());
				}
				if(outputOffset>0) {
					// outputOffset is not advanced, so each chunk lands at outputOffset plus the
					// bytes already written.
					System.Array.Copy(toutputBuffer, 0, outputBuffer, outputOffset+totalNumBytesProcessed, numBytesProcessed);
				}
				totalNumBytesProcessed+=numBytesProcessed;
				inputOffset+=numBytesProcessed;
			}
			if(isFinal && !(this.paddingMode==PaddingMode.None)) {
				// remove padding bytes from buffer
				toutputBuffer=PrimitiveSymmetricProvider.RemovePadding(outputBuffer, outputOffset, totalNumBytesProcessed, this.paddingMode);
				// RemovePadding reads the decrypted bytes from outputBuffer, so its result is
				// copied back over the same place and the count shrinks to its length.
				System.Array.Copy(toutputBuffer, 0, outputBuffer, outputOffset, toutputBuffer.Length);
				// new length of bytes
				totalNumBytesProcessed=toutputBuffer.Length;
			}
			return totalNumBytesProcessed;
		}
		public void Dispose() {
			Dispose(true);
			// After explicit disposal the finalizer no longer runs Dispose(false).
			System.GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Shared by Dispose and the finalizer; each handle is zeroed after release, so repeated
		/// calls skip anything already freed.
		/// </summary>
		private void Dispose(bool explicitDisposing) {
			//free up key
			ReleaseKey();
			//free provider
			if(this.algorithmHandle!=IntPtr.Zero) {
				NativeCng.n(this.algorithmHandle, 0);
				this.algorithmHandle=IntPtr.Zero;
			}
		}
		private void ReleaseKey() {
			//free up key
			if(this.keyHandle!=IntPtr.Zero) {
				// The key handle is released before the buffer it was imported into is freed.
				NativeCng.b(this.keyHandle);
				this.keyHandle=IntPtr.Zero;
			}
			//free key buffer
			if(this.keyObject!=IntPtr.Zero) {
				Marshal.FreeHGlobal(this.keyObject);
				this.keyObject=IntPtr.Zero;
			}
		}
	}
}
