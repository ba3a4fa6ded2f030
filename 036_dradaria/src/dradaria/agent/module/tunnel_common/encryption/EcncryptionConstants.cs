namespace dradaria.agent.module.tunnel_common.encryption
{
	public class EcncryptionConstants
	{
		public static byte[] TEST_KEY = SupportClass.ToByteArray("abcdefghijklmnop");
		public static int NUMBER_OF_BITS_FOR_ENC = 16;
		
		public static string generateRandomKey()
		{
			string keyValues = new System.Text.StringBuilder("QAa0bcLdUK2eHfJgTP8XhiFj61DOklNm9nBoI5pGqYVrs3CtSuMZvwWx4yE7zR").ToString();
			System.Text.StringBuilder key = new System.Text.StringBuilder();
			using (System.Security.Cryptography.RandomNumberGenerator r = new System.Security.Cryptography.RNGCryptoServiceProvider())
			{
				byte[] randomByte = new byte[1];
				int index = 0;
				
				for (int i = 0; i < NUMBER_OF_BITS_FOR_ENC; i++)
				{
					do
					{
						r.GetBytes(randomByte);
					}
					while (randomByte[0] >= 248);
					index = randomByte[0] % 62;
					key.Append(keyValues[index]);
				}
			}
			
			return key.ToString();
		}
	}
}
