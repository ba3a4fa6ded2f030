/*
 * Holds one TLS extension as a type and a raw payload, and decodes three formats: the client's
 * supported_versions list, the server's selected version and the ALPN protocol list. Each decoder
 * returns an empty result for any other type and throws CodecException on bad lengths.
 */
namespace CloudStorage2
{
	internal sealed class TlsExtension2
	{
		public int ExtensionType = 0;

		public byte[] Data = CryptoProviderBase.emptyBytes;

		public int[] GetSupportedVersionList()
		{
			checked
			{
				int[] result;
				if (this.ExtensionType == 43)
				{
					PacketBuffer reader = new PacketBuffer(Data);
					if (reader.Remaining() < 1)
					{
						throw new CodecException("Malformed handshake message.");
					}
					int listLength = reader.ReadByte();
					if (listLength > reader.Remaining())
					{
						throw new CodecException("Malformed handshake message.");
					}
					// Each version is 2 bytes, so a list length of 5 bytes reads 2 entries.
					int[] array = new int[listLength / 2 - 1 + 1];
					int num = 0;
					int num2 = array.Length - 1;
					int i = num;
					while (i <= num2)
					{
						// Masking turns the signed 16-bit read into its unsigned value, so -1
						// becomes 65535.
						array[i] = reader.ReadInt16() & 65535;
						i++;
					}
					result = array;
				}
				else
				{
					result = new int[0];
				}
				return result;
			}
		}

		public int GetSelectedVersion()
		{
			int result;
			if (this.ExtensionType == 43)
			{
				if (this.Data == null || this.Data.Length < 2)
				{
					throw new CodecException("Malformed handshake message.");
				}
				// Big-endian version, so bytes 03 04 give 772.
				result = ((int)this.Data[0] & 255) << 8 | (int)this.Data[1];
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public string GetProtocolList()
		{
			checked
			{
				string result;
				if (this.ExtensionType == 16)
				{
					string text = "";
					PacketBuffer reader = new PacketBuffer(this.Data);
					if (reader.Remaining() < 2)
					{
						throw new CodecException("Malformed handshake message.");
					}
					int bytesLeft = reader.ReadUInt16();
					if (bytesLeft > reader.Remaining())
					{
						throw new CodecException("Malformed handshake message.");
					}
					// Each name is a 1-byte length followed by its bytes; names "h2" and
					// "http/1.1" produce "h2,http/1.1".
					while (bytesLeft > 0)
					{
						int nameLength = reader.ReadByte();
						if (nameLength > bytesLeft - 1 || nameLength > reader.Remaining())
						{
							throw new CodecException("Malformed handshake message.");
						}
						if (text.Length > 0)
						{
							text += ",";
						}
						text += StringUtil.Utf8Text(reader.ReadBytes(nameLength));
						bytesLeft = bytesLeft - nameLength - 1;
					}
					result = text;
				}
				else
				{
					result = "";
				}
				return result;
			}
		}
	}
}
