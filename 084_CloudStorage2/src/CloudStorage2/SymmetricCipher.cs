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
			// Matching is case-insensitive and culture-independent. Unknown names throw before any
			// key or parameter is applied.
			string name = algorithm.ToLower(CultureInfo.InvariantCulture);
			if (name.Equals("aes")) {
				bew = new AesCipher();
			} else if (name.Equals("3des") || name.Equals("tripledes")) {
				bew = new TripleDesEngine();
			} else if (name.Equals("des")) {
				bew = new DesEngine();
			} else if (name.Equals("rc2")) {
				bew = new Rc2Engine();
			} else if (name.Equals("cast5") || name.Equals("cast128")) {
				bew = new Cast5Engine();
			} else if (name.Equals("blowfish")) {
				bew = new BlowfishEngine();
			} else if (name.Equals("twofish")) {
				bew = new TwofishEngine();
			} else if (name.Equals("idea")) {
				bew = new IdeaEngine();
			} else if (name.Equals("rc4") || name.Equals("arcfour")) {
				bew = new Rc4Engine();
			} else if (name.Equals("tea")) {
				bew = new TeaEngine();
			} else if (name.Equals("xtea") || name.Equals("blocktea")) {
				bew = new XteaEngine();
			} else if (name.Equals("xxtea") || name.Equals("correctedblocktea")) {
				bew = new XxteaEngine();
			} else if (name.Equals("rijndael")) {
				bew = new RijndaelEngine();
			} else if (name.Equals("aes-gcm")) {
				bew = new AesGcmEngine();
			} else if (name.Equals("aes-ccm")) {
				bew = new CcmCore();
			} else if (name.Equals("aes-ocb")) {
				bew = new AeadCore();
			} else if (name.Equals("chacha20")) {
				bew = new ChaCha20Engine();
			} else if (name.Equals("chacha20-poly1305")) {
				bew = new ChaCha20Poly1305Engine();
			} else if (name.Equals("salsa20")) {
				bew = new SymmetricStreamCipher();
			} else {
				throw new CryptographicException("Could not create symmetric algorithm: \"" + algorithm + "\" not supported.");
			}

			//algo specific parameters
			int feedbackSize = 0;
			long AESXTSInitialTweak = 0;
			int AESXTSDataUnitLength = 0;
			// algorithmParams has the form "name=value,name=value". Entries without exactly one
			// '=' are skipped, and a parameter that does not apply to the chosen engine is
			// ignored.
			if (algorithmParams.Length > 0) {
				string[] additionalParams = StringUtil.H(algorithmParams, ",");
				for (int i = 0; i < additionalParams.Length; i++ ) {
					string[] keyValue = StringUtil.H(additionalParams[i], "=");
					if (keyValue.Length != 2) continue;
					
					TextBuilder3 paramName = new TextBuilder3();
					TextBuilder3 paramValue = new TextBuilder3();
					paramName.y(keyValue[0]);
					paramValue.y(keyValue[1]);

					// The XTS values are only stored here. They are applied after the transform
					// exists, because they are set on the transform, not on the algorithm.
					if (paramName.J("AESXTSInitialTweak")) {
						AESXTSInitialTweak = paramValue.C();
					} else if (paramName.J("AESXTSDataUnitLength")) {
						AESXTSDataUnitLength = paramValue.v();
					} else if (paramName.J("ChaChaInitialCounter")) {
						if(bew is ChaCha20Engine) {
							((ChaCha20Engine)bew).M(paramValue.C());
						} else if(bew is ChaCha20Poly1305Engine) {
							((ChaCha20Poly1305Engine)bew).G(paramValue.C());
						}
					} else if (paramName.J("Salsa20Algorithm")) {
						if(bew is SymmetricStreamCipher) {
							((SymmetricStreamCipher)bew).SetStreamOffset(paramValue.v());
						}
					} else if (paramName.J("SalsaRounds")) {
						if(bew is SymmetricStreamCipher) {
							((SymmetricStreamCipher)bew).SetRounds(paramValue.v());
						}
					} else if (paramName.J("TeaRounds")) {
						if(bew is TeaEngine) {
							((TeaEngine)bew).D(paramValue.v());
						} else if(bew is XteaEngine) {
							((XteaEngine)bew).o(paramValue.v());
						}
					} else if (paramName.J("XTEAAlgorithm")) {
						if(bew is XteaEngine) {
							((XteaEngine)bew).b(paramValue.v());
						}
					} else if (paramName.J("BlockSize")) {
						// BlockSize is applied immediately, before the key and IV are set.
						bew.BlockSize = paramValue.v();
					} else if (paramName.J("FeedbackSize")) {
						feedbackSize = paramValue.v();
					}
				}
			}

			((CipherBase)bew).SetKey(key); // key
			if (iv.Length != 0) { // iv
				((CipherBase)bew).SetIV(iv);
			}

			//set rest of algo parameters
			if (feedbackSize > 0) bew.FeedbackSize = feedbackSize; //block/feedback size
			// A zero mode or padding value keeps the algorithm's default instead of overwriting
			// it.
			if (mode > 0) bew.Mode = mode; // mode
			if (padding > 0) bew.Padding = padding; // padding

			//create a primitive wrapper
			m = decrypt;
			// The transform is created only after the key, IV, mode, padding and feedback size are
			// set, so it picks all of them up.
			if (m) {
				bex = bew.CreateDecryptor();
			} else {
				bex = bew.CreateEncryptor();
			}
			
			//we may need to initiate additional algorithm-specific properties
			if(bex is AesCmacCtrTransform) {
				// A tweak or data-unit length of zero or less leaves the transform's defaults
				// unchanged.
				if(AESXTSInitialTweak>0) {
					((AesCmacCtrTransform)bex).SetCounter(AESXTSInitialTweak);
				}
				if(AESXTSDataUnitLength>0) {
					((AesCmacCtrTransform)bex).SetStreamBlockSize(AESXTSDataUnitLength);
				}
			}
		}
	}
}
