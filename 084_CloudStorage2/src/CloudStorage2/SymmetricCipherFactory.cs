/*
 * Builds a cipher transform from an algorithm name, key, IV, mode, padding and an option string.
 * Initialize creates the algorithm object in t and applies the options. It then sets the key, IV,
 * feedback size, mode and padding in that order, and finally stores a decryptor or an encryptor in
 * v according to decrypt. The two AES-XTS options are held until the transform exists and are
 * applied only if it is an AesCmacCtrTransform.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class SymmetricCipherFactory : SymmetricAlgorithmBase2
	{
		public override void Initialize(string algorithmName, byte[] key, byte[] iv, bool decrypt, CipherMode mode, PaddingMode padding, string options)
		{
			// Names match case-insensitively, with aliases such as "tripledes" and "arcfour". An
			// unknown name throws before anything else is set.
			string text = algorithmName.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			if (text.Equals("aes"))
			{
				this.t = new AesAlgorithm();
			}
			else if (text.Equals("3des") || text.Equals("tripledes"))
			{
				this.t = new TripleDesAlgorithm();
			}
			else if (text.Equals("des"))
			{
				this.t = new DesAlgorithm();
			}
			else if (text.Equals("rc2"))
			{
				this.t = new Rc2Algorithm();
			}
			else if (text.Equals("cast5") || text.Equals("cast128"))
			{
				this.t = new Cast5Algorithm();
			}
			else if (text.Equals("blowfish"))
			{
				this.t = new BlowfishAlgorithm();
			}
			else if (text.Equals("twofish"))
			{
				this.t = new TwofishAlgorithm();
			}
			else if (text.Equals("idea"))
			{
				this.t = new IdeaAlgorithm();
			}
			else if (text.Equals("rc4") || text.Equals("arcfour"))
			{
				this.t = new ArcfourAlgorithm();
			}
			else if (text.Equals("tea"))
			{
				this.t = new TeaAlgorithm();
			}
			else if (text.Equals("xtea") || text.Equals("blocktea"))
			{
				this.t = new XteaAlgorithm();
			}
			else if (text.Equals("xxtea") || text.Equals("correctedblocktea"))
			{
				this.t = new XxteaAlgorithm();
			}
			else if (text.Equals("rijndael"))
			{
				this.t = new RijndaelAlgorithm();
			}
			else if (text.Equals("aes-gcm"))
			{
				this.t = new AesGcmAlgorithm2();
			}
			else if (text.Equals("aes-ccm"))
			{
				this.t = new AesCcmAlgorithm2();
			}
			else if (text.Equals("aes-ocb"))
			{
				this.t = new AesOcbAlgorithm();
			}
			else if (text.Equals("chacha20"))
			{
				this.t = new ChaCha20Algorithm();
			}
			else if (text.Equals("chacha20-poly1305"))
			{
				this.t = new ChaCha20Poly1305Algorithm();
			}
			else if (text.Equals("salsa20"))
			{
				this.t = new Salsa20Cipher();
			}
			else
			{
				throw new CryptographicException("Could not create symmetric algorithm: \"" + algorithmName + "\" not supported.");
			}
			int num = 0;
			long num2 = 0L;
			int num3 = 0;
			// Options are comma-separated name=value pairs, for example
			// "FeedbackSize=8,TeaRounds=32", and options must not be null. An entry that does not
			// split into exactly two parts is skipped, as is an unknown name or one that does not
			// apply to the chosen algorithm.
			if (options.Length > 0)
			{
				string[] array = ByteArrayHelper.SplitAt(options, ",");
				for (int i = 0; i < array.Length; i++)
				{
					string[] array2 = ByteArrayHelper.SplitAt(array[i], "=");
					if (array2.Length == 2)
					{
						TextBuffer name = new TextBuffer();
						TextBuffer value = new TextBuffer();
						name.SetTo(array2[0]);
						value.SetTo(array2[1]);
						// The tweak and the data unit length only go into locals here, because the
						// transform they configure is created later.
						if (name.EqualsExactly("AESXTSInitialTweak"))
						{
							num2 = value.ParseLong();
						}
						else if (name.EqualsExactly("AESXTSDataUnitLength"))
						{
							num3 = value.ParseInt();
						}
						else if (name.EqualsExactly("ChaChaInitialCounter"))
						{
							if (this.t is ChaCha20Algorithm)
							{
								((ChaCha20Algorithm)this.t).SetCounter(value.ParseLong());
							}
							else if (this.t is ChaCha20Poly1305Algorithm)
							{
								((ChaCha20Poly1305Algorithm)this.t).SetCounter(value.ParseLong());
							}
						}
						else if (name.EqualsExactly("Salsa20Algorithm"))
						{
							if (this.t is Salsa20Cipher)
							{
								((Salsa20Cipher)this.t).SetBlockCounterBits(value.ParseInt());
							}
						}
						else if (name.EqualsExactly("SalsaRounds"))
						{
							if (this.t is Salsa20Cipher)
							{
								((Salsa20Cipher)this.t).SetRounds(value.ParseInt());
							}
						}
						else if (name.EqualsExactly("TeaRounds"))
						{
							if (this.t is TeaAlgorithm)
							{
								((TeaAlgorithm)this.t).SetCycles(value.ParseInt());
							}
							else if (this.t is XteaAlgorithm)
							{
								((XteaAlgorithm)this.t).SetCycles(value.ParseInt());
							}
						}
						else if (name.EqualsExactly("XTEAAlgorithm"))
						{
							if (this.t is XteaAlgorithm)
							{
								((XteaAlgorithm)this.t).SetVariant(value.ParseInt());
							}
						}
						else if (name.EqualsExactly("BlockSize"))
						{
							// BlockSize is applied at once, before the key and IV, while
							// FeedbackSize waits until after them.
							this.t.BlockSize = value.ParseInt();
						}
						else if (name.EqualsExactly("FeedbackSize"))
						{
							num = value.ParseInt();
						}
					}
				}
			}
			((SymmetricAlgorithmBase)this.t).SetKey(key);
			// The chosen class must derive from SymmetricAlgorithmBase for these casts to succeed.
			// An empty IV leaves the algorithm's own IV in place.
			if (iv.Length != 0)
			{
				((SymmetricAlgorithmBase)this.t).SetIV(iv);
			}
			if (num > 0)
			{
				this.t.FeedbackSize = num;
			}
			// Zero is not a defined CipherMode or PaddingMode value, so a 0 here keeps the
			// algorithm's default.
			if (mode > 0)
			{
				this.t.Mode = mode;
			}
			if (padding > 0)
			{
				this.t.Padding = padding;
			}
			this.S = decrypt;
			if (this.S)
			{
				this.v = this.t.CreateDecryptor();
			}
			else
			{
				this.v = this.t.CreateEncryptor();
			}
			if (this.v is AesCmacCtrTransform)
			{
				// Only positive values are applied; 0 or a negative value leaves the transform's
				// setting as it was.
				if (num2 > 0L)
				{
					((AesCmacCtrTransform)this.v).SetCounter(num2);
				}
				if (num3 > 0)
				{
					((AesCmacCtrTransform)this.v).SetStreamBlockSize(num3);
				}
			}
		}
	}
}
