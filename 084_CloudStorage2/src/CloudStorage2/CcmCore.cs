/*
 * Runs CCM over a buffer in place. A CBC-MAC over a header block, the length-prefixed associated
 * data and the plaintext gives the MAC. AES in counter mode encrypts that MAC with the starting
 * counter block, then the data with the following counters. Encryption takes the first TagSize
 * bytes of the encrypted MAC as the tag. Decryption decrypts the supplied tag and the data,
 * recomputes the MAC over the recovered plaintext, and throws if the first TagSize bytes differ.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class CcmCore : AesCcmAlgorithm	// Crypt
	{
		internal static void ProcessCcm(AesCcmAlgorithm.CcmParameters parameters, byte[] data, int offset, int count, bool encrypt)
		{
			// Nonces of 7 to 13 bytes are accepted.
			if (parameters.Nonce == null || !(parameters.Nonce.Length >= 7) || parameters.Nonce.Length > 13) {
				throw new CryptographicException("Invalid nonce.");
			}
			if (parameters.Tag == null || !(parameters.Tag.Length == parameters.TagSize)) {
				throw new CryptographicException("Invalid parameter: tag.");
			}
			// These are the bytes left for the counter and length field. A 13-byte nonce leaves 2,
			// so count must stay below 65536; a nonce of 11 bytes or fewer leaves at least 4, and
			// no limit is checked.
			Int32 lengthSize = 15 - parameters.Nonce.Length;
			if (lengthSize < 4 && count >= 1 << 8 * lengthSize) {
				throw new CryptographicException("The data is too large.");
			}
			byte[] counterBlock = new byte[16];
			// The flags byte holds lengthSize - 1, the nonce follows it, and the remaining counter
			// bytes start at zero.
			counterBlock[0] = (byte)((lengthSize - 1) & 7);
			Array.Copy(parameters.Nonce, 0, counterBlock, 1, parameters.Nonce.Length);
			var cipher = new AesCipher();
			cipher.SetKey(parameters.Key);
			cipher.SetIV(counterBlock);
			cipher.Mode = AesCbcAlgorithm.CtrMode;
			cipher.Padding = PaddingMode.None;
			var mac = new CbcMacHash(new AesCipher(), parameters.Key);
			mac.Initialize();
			int position = offset;
			int blockSize = cipher.GetBlockSize() / 8;
			if (encrypt) {
				var encryptor = cipher.CreateEncryptor();
				byte[] macBlock = ComputeCbcMac(parameters, mac, data, offset, count);
				try {
					// The first counter block is used up on the MAC, so the data is encrypted with
					// the counters after it.
					encryptor.TransformBlock(macBlock, 0, macBlock.Length, macBlock, 0);
				}
				catch (Exception ex) {
					throw new CryptographicException(ex.ToString());
				}
				Array.Copy(macBlock, 0, parameters.Tag, 0, parameters.TagSize);
				// The loop stops while at least one block remains, so the last 1 to 16 bytes
				// always go through TransformFinalBlock. For example, count 40 runs at positions 0
				// and 16, leaving 8 bytes from position 32.
				while (position < offset + count - blockSize) {
					try {
						encryptor.TransformBlock(data, position, macBlock.Length, data, position);
					}
					catch (Exception ex) {
						throw new CryptographicException(ex.ToString());
					}
					position += blockSize;
				}
				int remaining = count + offset - position;
				byte[] transformFinalBlock;
				if (remaining > 0) {
					// The tail is zero-padded to a full block and transformed, and only the tail
					// length is copied back.
					transformFinalBlock = new byte[blockSize];
					Array.Copy(data, position, transformFinalBlock, 0, count + offset - position);
				} else {
					transformFinalBlock = new byte[0];
				}
				try {
					transformFinalBlock = encryptor.TransformFinalBlock(transformFinalBlock, 0, transformFinalBlock.Length);
				}
				catch (Exception ex) {
					throw new CryptographicException(ex.ToString());
				}
				Array.Copy(transformFinalBlock, 0, data, position, count + offset - position);
				return;
			}
			var decryptor = cipher.CreateDecryptor();
			// Decrypting the zero-padded tag under the first counter block recovers the leading
			// TagSize bytes of the MAC, which are compared below.
			byte[] tagBlock = new byte[blockSize];
			try {
				Array.Copy(parameters.Tag, 0, tagBlock, 0, parameters.TagSize);
				decryptor.TransformBlock(tagBlock, 0, tagBlock.Length, tagBlock, 0);
				position += decryptor.TransformBlock(data, offset, count, data, offset);
				int remaining = count - position + offset;
				byte[] lastBlock = new byte[blockSize];
				Array.Copy(data, position, lastBlock, 0, remaining);
				byte[] lastOutput = decryptor.TransformFinalBlock(lastBlock, 0, blockSize);
				Array.Copy(lastOutput, 0, data, position, remaining);
			}
			catch (Exception ex) {
				throw new CryptographicException(ex.ToString());
			}
			// The MAC is computed over the plaintext just recovered, so the same function serves
			// both directions.
			byte[] computedMac = ComputeCbcMac(parameters, mac, data, offset, count);
			var valid = true;
			for (Int32 index = 0; index < parameters.TagSize; index++) {
				if (computedMac[index] != tagBlock[index]) {
					valid = false;
				}
			}
			if (!valid) {
				throw new CryptographicException("Failed to decrypt. Invalid Mac.");
			}
		}
		
		internal static byte[] ComputeCbcMac(AesCcmAlgorithm.CcmParameters parameters, CbcMacHash mac, byte[] data, int offset, int count)
		{
			byte[] header = new byte[16];
			var hasAssociatedData = ((parameters.AssociatedData != null) && (parameters.AssociatedData.Length != 0));
			if (hasAssociatedData) {
				header[0] |= 64;
			}
			// For example, TagSize 12 puts (12 - 2) / 2 = 5 in bits 3 to 5, and an 11-byte nonce
			// puts 3 in bits 0 to 2. Bit 6 marks that associated data is present.
			header[0] |= (byte)(((parameters.TagSize - 2) / 2 & 7) << 3);
			header[0] |= (byte)((15 - parameters.Nonce.Length - 1 & 7) << 0);
			Array.Copy(parameters.Nonce, 0, header, 1, parameters.Nonce.Length);
			int length = count;
			int index = 1;
			// The message length is written big-endian, from the last byte backwards, into the
			// bytes after the nonce.
			while (length > 0) {
				header[header.Length - index] = (byte)(length & 255);
				length >>= 8;
				index++;
			}
			mac.TransformBlock(header, 0, header.Length, null, 0);
			if (hasAssociatedData) {
				Int32 headerLength;
				// Lengths below 65280 take a two-byte prefix; larger ones take 255, 254 and then
				// four length bytes.
				if (parameters.AssociatedData.Length < 65280) {
					headerLength = 2;
					mac.AddByte((byte)(parameters.AssociatedData.Length >> 8));
					mac.AddByte((byte)(parameters.AssociatedData.Length));
				} else {
					headerLength = 6;
					mac.AddByte(255);
					mac.AddByte(254);
					mac.AddByte((byte)(parameters.AssociatedData.Length >> 24));
					mac.AddByte((byte)(parameters.AssociatedData.Length >> 16));
					mac.AddByte((byte)(parameters.AssociatedData.Length >> 8));
					mac.AddByte((byte)(parameters.AssociatedData.Length));
				}
				mac.TransformBlock(parameters.AssociatedData, 0, parameters.AssociatedData.Length, null, 0);
				// The prefix and associated data are zero-padded to a 16-byte boundary. For
				// example, 20 bytes of data plus the 2-byte prefix is 22, the remainder is 6, and
				// 10 zero bytes follow.
				headerLength = (headerLength + parameters.AssociatedData.Length) % 16;
				if (headerLength != 0) {
					for (Int32 pad = headerLength; pad != 16; pad++) {
						mac.AddByte(0);
					}
				}
			}
			mac.TransformFinalBlock(data, offset, count);
			return mac.Hash;
		}
	}
}
