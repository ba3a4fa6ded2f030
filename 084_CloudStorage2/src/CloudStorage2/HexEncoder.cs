/*
 * Turns byte arrays into uppercase hex text, and ToStorageIndex only passes its bound on to
 * CryptoEngine2.NextRandomBelow.
 */
namespace CloudStorage2
{
	internal sealed class HexEncoder
	{
			private static char[] HexDigits = new char[]
			{
				'0',
				'1',
				'2',
				'3',
				'4',
				'5',
				'6',
				'7',
				'8',
				'9',
				'A',
				'B',
				'C',
				'D',
				'E',
				'F'
			};

			public static int ToStorageIndex(int a)
			{
				return CryptoEngine2.NextRandomBelow(a);
			}

			public static string ToHexString(byte[] a)
			{
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				// Each byte becomes two characters with the high nibble first, so { 0x3C, 0x05 }
				// gives "3C05" and an empty array gives "".
				for (int i = 0; i < a.Length; i++)
				{
					stringBuilder.Append(HexEncoder.HexDigits[((int)a[i] & 255) >> 4]);
					stringBuilder.Append(HexEncoder.HexDigits[(int)(a[i] & 15)]);
				}
				return stringBuilder.ToString();
			}
	}
}
