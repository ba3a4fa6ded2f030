/*
 * Windows-only factory that picks a cipher by name, applies comma-separated name=value options,
 * sets the key, IV, mode and padding, and creates one encrypting or decrypting transform. It also
 * provides static helpers that add and remove block padding. BlockSize and FeedbackSize options
 * are applied before the key and IV are set and the transform is created.
 */
using System;

using System.Security.Cryptography;

namespace CloudStorage2 {
	internal sealed class CngSymmetricAlgorithm : CipherProviderBase {
		public override void Initialize(string algorithm, byte[] key, byte[] iv, bool decrypt, CipherMode mode, PaddingMode padding, string options) {
			if (!CryptoProviderBase.IsWindows()) throw new CryptographicException("CNG implementation is only applicable on Windows.");
			
			cipherAlgorithm = null;
			
			// Names are matched case-insensitively, and an unknown name throws before any option
			// is parsed.
			string name = algorithm.ToLower();
			if ( name.Equals( "aes" ) ) {
				cipherAlgorithm = new CngAes();
			} else if ( name.Equals( "aes-gcm" ) ) {
				cipherAlgorithm = new CngAesGcm();
			} else if ( name.Equals( "3des" ) || name.Equals( "tripledes" ) ) {
				cipherAlgorithm = new XtsAesAlgorithm();
			} else {
                throw new CryptographicException("Could not create symmetric algorithm: \"" + algorithm + "\" not supported.");
			}
			
			long initialTweak = 0;
			int dataUnitLength = 0;
			// An option string such as "BlockSize=128,AESXTSDataUnitLength=512" is split on commas
			// and then on '='. Pairs that do not split into exactly two parts are skipped, and
			// unknown names are ignored. options must be non-null.
			if (options.Length > 0) {
				string[] pairs = StringUtil.Split(options,",");
				for(int index = 0; index < pairs.Length; index++) {
					string[] parts = StringUtil.Split(pairs[index],"=");
					if (parts.Length != 2) continue; 
					TextBuilder3 optionName = new TextBuilder3();
					TextBuilder3 optionValue = new TextBuilder3();
					optionName.Append(parts[0]);
					optionValue.Append(parts[1]);
					if (optionName.EqualsIgnoreCase("AESXTSInitialTweak")) {
						initialTweak = optionValue.ToLong();
					} else if (optionName.EqualsIgnoreCase("AESXTSDataUnitLength")) {
						dataUnitLength = optionValue.ToInt();
					} else if (optionName.EqualsIgnoreCase("BlockSize")) {
						cipherAlgorithm.BlockSize = optionValue.ToInt();
					} else if (optionName.EqualsIgnoreCase("FeedbackSize")) {
						cipherAlgorithm.FeedbackSize = optionValue.ToInt();
					} 
				}
			}
			((CipherBase)(object)cipherAlgorithm).SetKey(key);
			if (iv.Length != 0) ((CipherBase)(object)cipherAlgorithm).SetIV(iv);
			// A mode or padding value that is not positive leaves the algorithm's default in
			// place, for example CBC with no padding for CngAes.
			if (mode > 0) cipherAlgorithm.Mode = mode;
			if (padding > 0) cipherAlgorithm.Padding = padding;
			isDecrypting = decrypt;
			if (decrypt) {
				cipherTransform = cipherAlgorithm.CreateDecryptor();
			}
			else {
				cipherTransform = cipherAlgorithm.CreateEncryptor();	
			}
			// Tweak and data-unit length reach only transforms of type CngSymmetricTransform; for
			// any other transform they are dropped.
			if ((object)cipherTransform is CngSymmetricTransform) {
				if (initialTweak > 0) ((CngSymmetricTransform)(object)cipherTransform).SetInitialTweak(initialTweak);
				if (dataUnitLength > 0) ((CngSymmetricTransform)(object)cipherTransform).SetFeedbackSize(dataUnitLength);
			}
		}

		/// <summary>
		/// Writes count pad bytes starting at offset. With count 5, PKCS7 writes five 0x05 bytes,
		/// ANSIX923 writes four zeros then 0x05, ISO10126 writes four random bytes then 0x05, and
		/// Zeros writes five zeros. Other modes write nothing.
		/// </summary>
		public static void AddPadding(byte[] buffer, int offset, int count, PaddingMode padding) {
			if (count <= 0) return;
			switch (padding) {
				case PaddingMode.ISO10126:
					 CryptoHelpers.FillRandomSegment(buffer, offset, count - 1);
					 buffer[offset + count - 1] = (byte) (count & 0xff);
					 break;
				case PaddingMode.ANSIX923:
					 for (int i = 0; i < count - 1; i++) buffer[offset + i] = 0;
					 buffer[offset + count - 1] = (byte) (count & 0xff);
					 break;
				case PaddingMode.Zeros:
					 for(int i = 0; i < count; i++) buffer[offset + i] = 0;
					 break;
				case PaddingMode.PKCS7:
					 for(int i = 0; i < count; i++) buffer[offset + i] = (byte) (count & 0xff);
					 break;
			}
		}

		/// <summary>
		/// Takes the pad length from the last byte, or counts trailing zeros for Zeros, and returns
		/// the first count - padLength bytes. A pad length above count throws code 1002. For
		/// example, 16 bytes ending in 0x04 under PKCS7 return 12 bytes. Other modes, and a count
		/// of 0, remove nothing.
		/// </summary>
		public static byte[] RemovePadding(byte[] buffer, int offset, int count, PaddingMode padding) {
			int padLength = 0;
			if (count > 0) {
				switch (padding) {
					case PaddingMode.ISO10126:
						padLength = buffer[offset + count - 1];
						break;
					case PaddingMode.ANSIX923:
						padLength = buffer[offset + count - 1];
						break;
					case PaddingMode.Zeros:
						while(count > padLength && buffer[offset + count - padLength - 1] == 0) padLength++;
						break;
					case PaddingMode.PKCS7:
						padLength = buffer[offset + count - 1];
						break;
				}
				if (padLength > count) throw new CodecException(1002,"Invalid padding. This may be an indication that the key is incorrect.");
			}
			byte[] result = new byte[count - padLength];
			Array.Copy(buffer, offset, result, 0, result.Length);
			return result;
		}
	}
}
