/*
 * Encrypts or decrypts with tweaked AES in the XTS pattern. Each 16-byte block is XORed with a
 * tweak, run through AES and XORed with the tweak again, after which the tweak is multiplied by x
 * in GF(2^128). The key is split in half: the first half encrypts data, and the second produces
 * tweaks by encrypting a counter. The counter advances after each unit of streamBlockBits / 16
 * blocks. A final input whose length is not a multiple of 16 uses ciphertext stealing, so the
 * output is as long as the input. Counter and tweak persist between calls, so data must be passed
 * in order.
 */
using System;

namespace CloudStorage2
{
	internal sealed class AesCmacCtrTransform : System.Security.Cryptography.ICryptoTransform, IDisposable
    {
		long counter;
		bool encrypting;
        uint[] encryptRoundKeys = new uint[64];
        uint[] decryptRoundKeys = new uint[64];
        int rounds = 10;
        uint[] tweakRoundKeys = null;
		byte[] tweak = null;
		protected byte[] workBlock = null;
		/// <summary>
		/// This is divided by 16 to get blocks per unit: 512 gives 32 blocks, which is 512 bytes.
		/// </summary>
		public int streamBlockBits = 512;
        bool disposed = false;
        internal AesCmacCtrTransform(byte[] key)
		{
			// For example, a 64-byte key gives two 32-byte AES keys, and a 32-byte key gives two
			// 16-byte ones.
			Int32 half = (Int32)(key.Length / 2);
			tweakRoundKeys = new uint[64];
			uint[] unusedRoundKeys = new uint[64];
			workBlock = new byte[16];
            this.rounds = AesCipher.ExpandKey(key, 0, half, this.encryptRoundKeys, this.decryptRoundKeys);
            AesCipher.ExpandKey(key, half, half, tweakRoundKeys, unusedRoundKeys);
		}

		internal AesCmacCtrTransform(byte[] key, System.Boolean encrypt) : this(key) { encrypting = encrypt; }

		public bool IsReusable() { return true; }

		public bool IsMultiBlock() { return true; }

		public int GetInputBlockSize() { return 16; }

		public int GetOutputBlockSize() { return 16; }

		public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
		{
			// A non-final call takes only whole blocks and reports that count, so any remainder is
			// left for the caller to pass again.
			inputCount = inputCount / 16 * 16;
			ProcessData(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, false);
			return inputCount;
		}

		public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
		{
			var output = new byte[inputCount];
			ProcessData(inputBuffer, inputOffset, inputCount, output, 0, true);
			return output;
		}

		/// <summary>
		/// Setting the counter recomputes the tweak at once, which lets a caller start at a chosen
		/// unit.
		/// </summary>
		public void SetCounter(long value){
			counter = value;
			tweak = new byte[16];
			UpdateTweak();
		}
		
		public void SetStreamBlockSize(int value)
		{
			streamBlockBits = value;
		}

		void UpdateTweak()
		{
			StringUtil.CopyLong(counter, tweak, 0, 16);
			AesCipher.EncryptBlock(tweak, tweakRoundKeys, rounds);
		}
		
		void MultiplyTweak()
		{
			byte carryIn = 0;
			byte carryOut = 0;

			// Shifts the 128-bit value left by one bit, with byte 0 least significant. A bit
			// carried out of byte 15 is folded back by XORing 135 into byte 0; for example, if
			// only the top bit of tweak[15] is set, the result is all zeros except tweak[0] = 135.
			for (int index = 0; index < 16; index++) {
				carryOut = (byte)(tweak[index] >> 7 & 1);
				tweak[index] = (byte)((tweak[index] << 1) + carryIn & 255);
				carryIn = carryOut;
			}
			
			if (carryOut != 0) tweak[0] ^= 135;
		}
		
		void CryptBlock()
		{
			if (encrypting) AesCipher.EncryptBlock(workBlock, encryptRoundKeys, rounds);
			else AesCipher.DecryptBlock(workBlock, decryptRoundKeys, rounds);
		}
		
		void ProcessData(byte[] input, int inputOffset, int count, byte[] output, int outputOffset, bool final)
		{
			if (count == 0) return;
			// Stealing needs at least one full block to borrow from, so a final input of 1 to 15
			// bytes is refused.
			if (count < 16) throw new System.Security.Cryptography.CryptographicException("Invalid Input.");
			int blockCount = count / 16;
			int tail = count % 16;
			if (!final && tail > 0) throw new System.Security.Cryptography.CryptographicException("Invalid Input.");
			// When there is a tail, the last full block is held back for stealing. For example,
			// count 40 gives blockCount 2, tail 8 and fullBlocks 1, so block 0 goes through the
			// loop and bytes 16 to 39 through the stealing code.
			int fullBlocks = tail == 0 ? blockCount : blockCount - 1;
			if (tweak == null) {
				tweak = new byte[16];
				UpdateTweak();
			}
			int block;
			int remaining = count;
			for (block = 0; block < fullBlocks && remaining > 0; block++) {
				Array.Copy(input, inputOffset, workBlock, 0, 16);
				inputOffset += 16;
				// Block positions are counted from the start of this call. Every streamBlockBits /
				// 16 blocks, the counter advances and the tweak is recomputed.
				if (block % (streamBlockBits / 16) == 0 && block != 0) {
					counter++;
					UpdateTweak();
				}
				for (int index = 0; index < 16; index++) {
					workBlock[index] ^= tweak[index];
				}
				CryptBlock();
				for (int index = 0; index < 16; index++) {
					workBlock[index] ^= tweak[index];
				}
				MultiplyTweak();
				Array.Copy(workBlock, 0, output, outputOffset, 16);
				outputOffset += 16;
				remaining -= 16;
			}
			// If the call ends exactly on a unit boundary, the counter advances here so that the
			// next call begins the new unit.
			if (block % (streamBlockBits / 16) == 0 && block != 0) {
				counter++;
				UpdateTweak();
			}
			
			if (tail > 0) {
				byte[] savedTweak = new byte[16];
				// Decryption must undo the second-to-last block with the later tweak and the
				// combined last block with the earlier one. So the current tweak is saved and
				// advanced first, then restored before the last block.
				if (!encrypting) {
					Array.Copy(tweak, 0, savedTweak, 0, 16);
					MultiplyTweak();
				}
				Array.Copy(input, inputOffset, workBlock, 0, 16);
				inputOffset += 16;
				for (int index = 0; index < 16; index++) {
					workBlock[index] ^= tweak[index];
				}
				CryptBlock();
				for (int index = 0; index < 16; index++) {
					workBlock[index] ^= tweak[index];
				}
				if (encrypting) {
					MultiplyTweak();
				}
				// The first tail bytes of this output become the short final block. Those bytes
				// are then overwritten by the input tail, and the rest of workBlock keeps its
				// output bytes to fill the block.
				byte[] stolen = new byte[tail];
				Array.Copy(workBlock, 0, stolen, 0, tail);
				Array.Copy(input, inputOffset, workBlock, 0, tail);
				if (!encrypting) {
					Array.Copy(savedTweak, 0, tweak, 0, 16);
				}
				for (int index = 0; index < 16; index++) {
					workBlock[index] ^= tweak[index];
				}
				CryptBlock();
				for (int index = 0; index < 16; index++) {
					workBlock[index] ^= tweak[index];
				}
				Array.Copy(workBlock, 0, output, outputOffset, 16);
				outputOffset += 16;
				Array.Copy(stolen, 0, output, outputOffset, tail);
			}
		}

		public bool CanReuseTransform { get {
				return IsReusable();
			}
		}

		public bool CanTransformMultipleBlocks { get {
				return IsMultiBlock();
			}
		}

		public int InputBlockSize { get {
				return GetInputBlockSize();
			}
		}

		public int OutputBlockSize { get {
				return GetOutputBlockSize();
			}
		}

		protected void DisposeCore(bool disposing)    // Released
        {
            if (disposed) return;
            disposed = true;
        }

		~AesCmacCtrTransform()
        {
            DisposeCore(false);
        }

		public void Dispose()
        {
			DisposeCore(true);
		}
	}
}
