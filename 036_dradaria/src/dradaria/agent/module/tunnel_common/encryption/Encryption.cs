using System;

namespace dradaria.agent.module.tunnel_common.encryption
{
	public class Encryption
	{
		virtual public byte[] EncryptionKey
		{
			get
			{
				return encryptionKey;
			}
			
			set
			{
				this.encryptionKey = value;
			}
			
		}
		virtual public TunnelDataEncryptor TunnelDataEncryptor
		{
			get
			{
				return tunnelDataEncryptor;
			}
			
		}
		private byte[] encryptionKey;
		private TunnelDataEncryptor tunnelDataEncryptor;
		private AESCryptoUtility aesCryptoUtility;
		
		public Encryption(byte[] IN_encryptionKey, int numberOfBitsForEnc)
		{
			
			this.encryptionKey = IN_encryptionKey;
			this.aesCryptoUtility = new AESCryptoUtility(numberOfBitsForEnc);
			
			try
			{
				readKey();
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
		
		/// <summary> This constructor can be used for testing only and gets test ENC_KEY</summary>
		public Encryption(byte[] IN_key)
		{
			if (IN_key == null)
			{
				encryptionKey = EcncryptionConstants.TEST_KEY;
			}
			else
			{
				this.encryptionKey = IN_key;
			}
			
			this.aesCryptoUtility = new AESCryptoUtility(EcncryptionConstants.NUMBER_OF_BITS_FOR_ENC);
			
			
			try
			{
				readKey();
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
		
		
		private void  readKey()
		{
			Org.BouncyCastle.Crypto.Parameters.KeyParameter aesKey = new Org.BouncyCastle.Crypto.Parameters.KeyParameter(encryptionKey);
			tunnelDataEncryptor = new TunnelDataEncryptor(aesKey, this.aesCryptoUtility);
		}
	}
}
