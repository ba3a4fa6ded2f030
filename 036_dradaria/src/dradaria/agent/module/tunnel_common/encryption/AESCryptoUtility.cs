using System;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Engines;

namespace dradaria.agent.module.tunnel_common.encryption
{
	public class AESCryptoUtility
	{
		virtual public Org.BouncyCastle.Crypto.Parameters.KeyParameter RandomAESKey
		{
			get
			{
				try
				{
					sbyte[] aeskey = new sbyte[AES_KEY_LENGTH];
					aeskey = secureRandom.NextBytes(SupportClass.ToByteArray(aeskey));
					return new Org.BouncyCastle.Crypto.Parameters.KeyParameter(SupportClass.ToByteArray(aeskey));
				}
				catch (System.Exception e)
				{
					SupportClass.WriteStackTrace(e, System.Console.Error);
					return null;
				}
			}
			
		}
		
		private int AES_KEY_LENGTH;
		private SupportClass.SecureRandomSupport secureRandom;
		private Org.BouncyCastle.Crypto.BufferedBlockCipher bufferedBlockCipherForEncrypt;
		private Org.BouncyCastle.Crypto.BufferedBlockCipher bufferedBlockCipherForDecrypt;
		
		public AESCryptoUtility(int keyLength)
		{
			AES_KEY_LENGTH = keyLength;
			secureRandom = new SupportClass.SecureRandomSupport();
			bufferedBlockCipherForEncrypt = new Org.BouncyCastle.Crypto.BufferedBlockCipher(new Org.BouncyCastle.Crypto.Engines.AesFastEngine());
			bufferedBlockCipherForDecrypt = new Org.BouncyCastle.Crypto.BufferedBlockCipher(new Org.BouncyCastle.Crypto.Engines.AesFastEngine());
		}
		
		public virtual byte[] encrypt(byte[] message, Org.BouncyCastle.Crypto.Parameters.KeyParameter aesKeyForEncrypt)
		{
			byte[] cipherText = null;
			bool forEncryption = true;
			try
			{
				bufferedBlockCipherForEncrypt.Init(forEncryption, aesKeyForEncrypt);
				cipherText = new byte[bufferedBlockCipherForEncrypt.GetOutputSize(message.Length)];
				int encLength = bufferedBlockCipherForEncrypt.ProcessBytes(message, 0, message.Length, cipherText, 0);
				bufferedBlockCipherForEncrypt.DoFinal(cipherText, encLength);
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
			return cipherText;
		}
		
		public virtual byte[] decrypt(byte[] ciphertext, Org.BouncyCastle.Crypto.Parameters.KeyParameter aesKeyToDecrypt)
		{
			byte[] deciphered = null;
			bool forEncryption = false;
			try
			{
				
				bufferedBlockCipherForDecrypt.Init(forEncryption, aesKeyToDecrypt);
				deciphered = new byte[bufferedBlockCipherForDecrypt.GetOutputSize(ciphertext.Length)];
				int decLength = bufferedBlockCipherForDecrypt.ProcessBytes(ciphertext, 0, ciphertext.Length, deciphered, 0);
				bufferedBlockCipherForDecrypt.DoFinal(deciphered, decLength);
				bufferedBlockCipherForDecrypt.Reset();
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
			
			return deciphered;
		}
	}
}
