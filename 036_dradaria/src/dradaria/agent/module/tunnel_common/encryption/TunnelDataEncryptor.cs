using System;
using dradaria.agent.module.tunnel_common.session;
using Org.BouncyCastle.Crypto.Parameters;

namespace dradaria.agent.module.tunnel_common.encryption
{
	/// <summary>
	/// Encrypts and decrypts the payload of packets with AES under one key. The payload is padded with
	/// zero bytes to whole 16-byte blocks; the packet's NumberOfPaddedBits says how many were added.
	/// </summary>
	public class TunnelDataEncryptor
	{
		private const int BLOCK_SIZE = 16;

		private readonly KeyParameter key;
		private readonly AESCryptoUtility aesCryptoUtility;
		private readonly object cipherLock = new object();

		public TunnelDataEncryptor(KeyParameter IN_key, AESCryptoUtility IN_aesCryptoUtility)
		{
			key = IN_key;
			aesCryptoUtility = IN_aesCryptoUtility;
		}

		public virtual void encrypt(TunnelData tunnelData)
		{
			byte[] plain = SupportClass.ToByteArray(tunnelData.Buffer);
			int padding = (BLOCK_SIZE - plain.Length % BLOCK_SIZE) % BLOCK_SIZE;
			byte[] padded = new byte[plain.Length + padding];
			Array.Copy(plain, padded, plain.Length);
			byte[] cipherText;
			lock (cipherLock)
			{
				cipherText = aesCryptoUtility.encrypt(padded, key);
			}
			tunnelData.NumberOfPaddedBits = padding;
			tunnelData.Buffer = SupportClass.ToSByteArray(cipherText);
		}

		public virtual void decrypt(TunnelData tunnelData)
		{
			byte[] deciphered;
			lock (cipherLock)
			{
				deciphered = aesCryptoUtility.decrypt(SupportClass.ToByteArray(tunnelData.Buffer), key);
			}
			if (deciphered == null || tunnelData.NumberOfPaddedBits < 0 || tunnelData.NumberOfPaddedBits > deciphered.Length)
			{
				throw new Exception("Failed to decrypt packet " + tunnelData.getTunnelDataUUID);
			}
			byte[] plain = new byte[deciphered.Length - tunnelData.NumberOfPaddedBits];
			Array.Copy(deciphered, plain, plain.Length);
			tunnelData.NumberOfPaddedBits = 0;
			tunnelData.Buffer = SupportClass.ToSByteArray(plain);
		}
	}
}
