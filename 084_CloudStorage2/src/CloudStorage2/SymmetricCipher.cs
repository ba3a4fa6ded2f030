/*
 * Configure creates the cipher object named by algorithm, applies optional settings from a
 * comma-separated name=value string, then sets key, IV, feedback size, mode and padding. Last, it
 * creates the encrypting or decrypting transform. Most settings are applied as they are parsed.
 * Feedback size is applied after the key and IV. The two AESXTS values are applied only once the
 * transform exists, since they go to the transform rather than the algorithm.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// Class used for encrypting and decrypting with the library's own algorithms.
	/// </summary>
	internal sealed class SymmetricCipher : CipherProviderBase {

		/// <summary>
		/// Initiates the cryptor context to an encrypting or decrypting state.
		/// </summary>
		/// <param name="algorithm">Name of encryption algorithm.</param>
		/// <param name="key">Key to be used in encryption/decryption operations.</param>
		/// <param name="iv">IV to be used in encryption/decryption operations.</param>
		/// <param name="decrypt">Whether the context should be decrypting rather than encrypting.</param>
		/// <param name="mode">Encryption/decryption mode.</param>
		/// <param name="padding">Padding mode.</param>
		/// <param name="algorithmParams">Additional algorithm specific configuration.</param>
		/// <exception cref="System.Exception">Throws exception when the encryption algorithm isn't supported.</exception>
		public override void Configure(string algorithm, byte[] key, byte[] iv, bool decrypt, CipherMode mode, PaddingMode padding, string algorithmParams) {
			// The name is lower-cased with the invariant culture, so "AES" and "aes" select the
			// same class. An unmatched name throws before any setting is read.
			string name = algorithm.ToLower(CultureInfo.InvariantCulture);
			if (name.Equals("aes")) {
				symmetricAlgorithm = new AesCipher();
			} else if (name.Equals("3des") || name.Equals("tripledes")) {
				symmetricAlgorithm = new TripleDesEngine();
			} else if (name.Equals("des")) {
				symmetricAlgorithm = new DesEngine();
			} else if (name.Equals("rc2")) {
				symmetricAlgorithm = new Rc2Engine();
			} else if (name.Equals("cast5") || name.Equals("cast128")) {
				symmetricAlgorithm = new Cast5Engine();
			} else if (name.Equals("blowfish")) {
				symmetricAlgorithm = new BlowfishEngine();
			} else if (name.Equals("twofish")) {
				symmetricAlgorithm = new TwofishEngine();
			} else if (name.Equals("idea")) {
				symmetricAlgorithm = new IdeaEngine();
			} else if (name.Equals("rc4") || name.Equals("arcfour")) {
				symmetricAlgorithm = new Rc4Engine();
			} else if (name.Equals("tea")) {
				symmetricAlgorithm = new TeaEngine();
			} else if (name.Equals("xtea") || name.Equals("blocktea")) {
				symmetricAlgorithm = new XteaEngine();
			} else if (name.Equals("xxtea") || name.Equals("correctedblocktea")) {
				symmetricAlgorithm = new XxteaEngine();
			} else if (name.Equals("rijndael")) {
				symmetricAlgorithm = new RijndaelEngine();
			} else if (name.Equals("aes-gcm")) {
				symmetricAlgorithm = new AesGcmEngine();
			} else if (name.Equals("aes-ccm")) {
				symmetricAlgorithm = new CcmCore();
			} else if (name.Equals("aes-ocb")) {
				symmetricAlgorithm = new AeadCore();
			} else if (name.Equals("chacha20")) {
				symmetricAlgorithm = new ChaCha20Engine();
			} else if (name.Equals("chacha20-poly1305")) {
				symmetricAlgorithm = new ChaCha20Poly1305Engine();
			} else if (name.Equals("salsa20")) {
				symmetricAlgorithm = new SymmetricStreamCipher();
			} else {
				throw new CryptographicException("Could not create symmetric algorithm: \"" + algorithm + "\" not supported.");
			}

			//algo specific parameters
			int feedbackSize = 0;
			// Zero in these locals means not given; at the end, only positive values are applied.
			long AESXTSInitialTweak = 0;
			int AESXTSDataUnitLength = 0;
			if (algorithmParams.Length > 0) {
				// Example: "SalsaRounds=12,FeedbackSize=8" yields two entries. SalsaRounds is
				// applied at once, while FeedbackSize is held until after the key and IV.
				string[] additionalParams = StringUtil.SplitText(algorithmParams, ",");
				for (int i = 0; i < additionalParams.Length; i++ ) {
					string[] keyValue = StringUtil.SplitText(additionalParams[i], "=");
					// Entries with no '=' or with more than one, such as "BlockSize=8=1", split
					// into other than two parts and are skipped.
					if (keyValue.Length != 2) continue;
					
					TextBuilder3 paramName = new TextBuilder3();
					TextBuilder3 paramValue = new TextBuilder3();
					paramName.SetTo(keyValue[0]);
					paramValue.SetTo(keyValue[1]);

					// Names not listed here are ignored. A setting aimed at a different class than
					// the one chosen is also ignored.
					if (paramName.EqualsExactly("AESXTSInitialTweak")) {
						AESXTSInitialTweak = paramValue.ParseLong();
					} else if (paramName.EqualsExactly("AESXTSDataUnitLength")) {
						AESXTSDataUnitLength = paramValue.ParseInt();
					} else if (paramName.EqualsExactly("ChaChaInitialCounter")) {
						if(symmetricAlgorithm is ChaCha20Engine) {
							((ChaCha20Engine)symmetricAlgorithm).SetCounter(paramValue.ParseLong());
						} else if(symmetricAlgorithm is ChaCha20Poly1305Engine) {
							((ChaCha20Poly1305Engine)symmetricAlgorithm).SetCounter(paramValue.ParseLong());
						}
					} else if (paramName.EqualsExactly("Salsa20Algorithm")) {
						if(symmetricAlgorithm is SymmetricStreamCipher) {
							((SymmetricStreamCipher)symmetricAlgorithm).SetStreamOffset(paramValue.ParseInt());
						}
					} else if (paramName.EqualsExactly("SalsaRounds")) {
						if(symmetricAlgorithm is SymmetricStreamCipher) {
							((SymmetricStreamCipher)symmetricAlgorithm).SetRounds(paramValue.ParseInt());
						}
					} else if (paramName.EqualsExactly("TeaRounds")) {
						if(symmetricAlgorithm is TeaEngine) {
							((TeaEngine)symmetricAlgorithm).SetCycles(paramValue.ParseInt());
						} else if(symmetricAlgorithm is XteaEngine) {
							((XteaEngine)symmetricAlgorithm).SetCycles(paramValue.ParseInt());
						}
					} else if (paramName.EqualsExactly("XTEAAlgorithm")) {
						if(symmetricAlgorithm is XteaEngine) {
							((XteaEngine)symmetricAlgorithm).SetVariant(paramValue.ParseInt());
						}
					} else if (paramName.EqualsExactly("BlockSize")) {
						// BlockSize goes straight to the algorithm, before the key and IV are set
						// below.
						symmetricAlgorithm.BlockSize = paramValue.ParseInt();
					} else if (paramName.EqualsExactly("FeedbackSize")) {
						feedbackSize = paramValue.ParseInt();
					}
				}
			}

			((CipherBase)symmetricAlgorithm).SetKey(key); // key
			// The key cast above requires every chosen class to derive from CipherBase. The IV is
			// set only when non-empty; otherwise the algorithm keeps the IV it already has.
			if (iv.Length != 0) { // iv
				((CipherBase)symmetricAlgorithm).SetIV(iv);
			}

			//set rest of algo parameters
			if (feedbackSize > 0) symmetricAlgorithm.FeedbackSize = feedbackSize; //block/feedback size
			// CipherMode and PaddingMode values start at 1, so 0 keeps the algorithm's default.
			// Mode goes through the CipherBase override, which stores values 1 to 7 without the
			// base check and passes other values to the base setter.
			if (mode > 0) symmetricAlgorithm.Mode = mode; // mode
			if (padding > 0) symmetricAlgorithm.Padding = padding; // padding

			//create a primitive wrapper
			decrypting = decrypt;
			// The transform is built from everything set above, so every setting must be applied
			// before this point.
			if (decrypting) {
				cryptoTransform = symmetricAlgorithm.CreateDecryptor();
			} else {
				cryptoTransform = symmetricAlgorithm.CreateEncryptor();
			}
			
			//we may need to initiate additional algorithm-specific properties
			if(cryptoTransform is AesCmacCtrTransform) {
				// The AESXTS values reach only an AesCmacCtrTransform; for any other transform
				// they are dropped.
				if(AESXTSInitialTweak>0) {
					((AesCmacCtrTransform)cryptoTransform).SetCounter(AESXTSInitialTweak);
				}
				if(AESXTSDataUnitLength>0) {
					((AesCmacCtrTransform)cryptoTransform).SetStreamBlockSize(AESXTSDataUnitLength);
				}
			}
		}
	}
}
